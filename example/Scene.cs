// The game's scene, built in code as the scene file would hold it: the objects the scripts find by
// name, with their components, children and inspector values; blank placeholder assets under the
// Resources paths; and the UI events (the loading slider, the buttons) wired to the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>The buttons by the name a player taps, each with the object that catches the click.</summary>
    public static readonly Dictionary<string, (GameObject button, Action click)> buttons = new Dictionary<string, (GameObject, Action)>();

    public static void Load()
    {
        Host.Reset();
        buttons.Clear();

        Host.Register("cs", new Material("Sprites/Default") { name = "cs" });
        for (int i = 0; i < 7; i++)
        {
            Host.Register("pifu/pifu" + i, new Sprite { name = "pifu" + i });
        }
        Host.Register("base1", Ground("base1", 12));
        Host.Register("base2", Ground("base2", 5));
        // The pickups sit at y = 2, where the ball rolls, from the heights MapC gives each piece.
        Host.Register("pt1", Piece("pt1", 0.4f, typeof(StarPickupA), typeof(StarPickupA), typeof(StarPickupA)));
        Host.Register("pt2", Piece("pt2", 0.15f, typeof(StarPickupB), typeof(StarPickupB), typeof(StarPickupB), typeof(EnergyPickupBasic), typeof(EnergyPickupBasic), typeof(EnergyPickupBasic)));
        Host.Register("pt3", Piece("pt3", -0.6f, typeof(EnergyPickupBoost), typeof(EnergyPickupBoost), typeof(EnergyPickupBoost)));
        GameObject pt4 = Piece("pt4", -2, typeof(FengForce));
        pt4.transform.GetChild(1).GetComponent<BoxCollider2D>().size = new Vector2(1.5f, 4);
        Host.Register("pt4", pt4);
        Host.Register("pt5", Piece("pt5", -0.8f, typeof(EnergyPickupSpawner), typeof(EnergyPickupSpawner), typeof(EnergyPickupSpawner)));
        GameObject comet = Hazard("liuxing", typeof(liuxing), true);
        GameObject meteor = Hazard("yunshi", typeof(yunshi), false);
        GameObject fire = Host.Prefab("fire");
        GameObject[] effects = Enumerable.Range(1, 5).Select(i => Host.Prefab("xsuili" + i)).ToArray();
        foreach (GameObject e in effects)
        {
            e.AddComponent<DerGo>();
        }

        GameObject camera = new GameObject("Main Camera", typeof(Camera));
        camera.transform.position = new Vector3(4, 4, -10);
        GameObject backdrop = Child(camera, "Backdrop", typeof(Renderer));
        backdrop.transform.localPosition = new Vector3(0, 0, 20);
        backdrop.AddComponent<BoxCollider>().size = new Vector3(40, 20, 1);
        GameObject glow = new GameObject("Glow", typeof(SpriteRenderer));
        GameObject planet = new GameObject("Planet", typeof(SpriteRenderer));
        GameObject flag = Child(planet, "Flag", typeof(SpriteRenderer));
        GameObject light = new GameObject("Light");
        GameObject manager = new GameObject("Manager");

        // The stand-in has no collision response, so the ball has no gravity and keeps its height.
        GameObject player = new GameObject("player", typeof(Rigidbody2D));
        player.GetComponent<Rigidbody2D>().gravityScale = 0;
        player.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        player.transform.position = new Vector3(-3, 2, 0);
        for (int i = 0; i < 7; i++)
        {
            GameObject role = Child(player, "role" + i);
            Child(i == 0 ? role : Child(role, "body"), "trail", typeof(TrailRenderer));
        }

        GameObject loading = Panel("StartLoadPanel", 1);
        Slider slider = Ui(Ui(loading, "Bar"), "Slider", typeof(Slider)).GetComponent<Slider>();
        GameObject init = Panel("InitGamePanel", 0);
        GameObject startButton = Ui(init, "StartButton", typeof(Image));
        GameObject hint = Ui(init, "TapHint", typeof(Image));
        GameObject title = Ui(init, "Title");
        Ui(init, "RoleLogo", typeof(Image));
        GameObject egg = Ui(init, "Egg", typeof(Image));
        GameObject explain = Panel("ExplainPanel", 0);
        GameObject playButton = Ui(explain, "PlayButton");
        GameObject game = Panel("GamePanel", 0);
        Ui(game, "Score", typeof(Text));
        GameObject energy = Ui(game, "Energy", typeof(Image));
        Ui(Ui(energy, "Frame"), "Fill", typeof(Image));
        GameObject pauseButton = Ui(game, "PauseButton");
        GameObject pause = Panel("PausePanel", 0);
        GameObject continueButton = Ui(pause, "ContinueButton");
        GameObject again = Panel("AgainPanel", 0);
        GameObject[] icons = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            GameObject slot = Ui(again, "Select" + i);
            Ui(slot, "Frame", typeof(Image));
            icons[i] = Ui(slot, "Icon", typeof(Image), typeof(Toggle), typeof(CanvasGroup));
            icons[i].GetComponent<CanvasGroup>().alpha = 0;
            icons[i].GetComponent<CanvasGroup>().blocksRaycasts = false;
            icons[i].AddComponent<UiRotation>().enabled = false;
            Ui(slot, "Lock", typeof(CanvasGroup));
        }
        Ui(again, "ScoreText", typeof(Text));
        Ui(again, "BestText", typeof(Text));
        Ui(again, "MoneyText", typeof(Text));
        GameObject unlock = Ui(again, "JieSuo", typeof(CanvasGroup));
        unlock.GetComponent<CanvasGroup>().alpha = 0;
        unlock.GetComponent<CanvasGroup>().blocksRaycasts = false;
        GameObject againButton = Ui(again, "AgainButton");
        GameObject bg = Ui(null, "BgPanel");
        for (int i = 0; i < 210; i++)
        {
            Ui(bg, "star" + i, typeof(SpriteRenderer), typeof(PulseFadeLimited)).SetActive(false);
        }

        // The scripts, in an order where each Awake finds what it looks for.
        GameManager gameManager = manager.AddComponent<GameManager>();
        gameManager.cam = camera.transform;
        gameManager.liuxing = comet;
        gameManager.yunshi = meteor;
        PoolManager pool = manager.AddComponent<PoolManager>();
        pool.xsuili1 = effects[0];
        pool.xsuili2 = effects[1];
        pool.xsuili3 = effects[2];
        pool.xsuili4 = effects[3];
        pool.xsuili5 = effects[4];
        manager.AddComponent<RoleManager>().nowPlayer = player;
        manager.AddComponent<UiManager>();
        manager.AddComponent<LineManager>();
        AudioManager audio = manager.AddComponent<AudioManager>();
        audio.bgm = new[] { new AudioClip { name = "menu" }, new AudioClip { name = "game" } };
        audio.sounds = new[] { new AudioClip { name = "pickup" }, new AudioClip { name = "gameover" } };
        StartLoadUIPanel loader = loading.AddComponent<StartLoadUIPanel>();
        slider.onValueChanged += v => loader.IsAccomplish();
        InitGamePanel initPanel = init.AddComponent<InitGamePanel>();
        ExplainPanel explainPanel = explain.AddComponent<ExplainPanel>();
        GamePanel gamePanel = game.AddComponent<GamePanel>();
        energy.AddComponent<jinggao>();
        PausePanel pausePanel = pause.AddComponent<PausePanel>();
        AgainPanel againPanel = again.AddComponent<AgainPanel>();
        bg.AddComponent<BgPanel>();
        player.AddComponent<Role>();
        egg.AddComponent<MenuRoleRotation>();
        startButton.AddComponent<UiScale>();
        hint.AddComponent<UiHuxi>();
        title.AddComponent<FloatingAnimation>();
        glow.AddComponent<PulseGlow>();
        planet.AddComponent<GORotation>();
        flag.AddComponent<RotationZero>();
        light.AddComponent<LigthRotation>();
        backdrop.AddComponent<UV_Rotate>().texture = new Texture { name = "stars" };
        backdrop.AddComponent<RandomRotation>();
        backdrop.AddComponent<FireParticles4>().ParticleA = fire;

        buttons["start"] = (startButton, initPanel.NextPanel);
        buttons["play"] = (playButton, explainPanel.NextPanel);
        buttons["pause"] = (pauseButton, gamePanel.Pause);
        buttons["continue"] = (continueButton, pausePanel.Continue);
        buttons["again"] = (againButton, againPanel.AgainGame);
        buttons["unlock"] = (unlock, againPanel.JieSuoRole);
        for (int i = 0; i < 7; i++)
        {
            string n = i.ToString();
            Toggle toggle = icons[i].GetComponent<Toggle>();
            buttons["select" + n] = (icons[i], () =>
            {
                toggle.isOn = true;
                againPanel.SelectRole(n);
            });
        }
    }

    /// <summary>Whether the button catches a click: shown, and no CanvasGroup on its way up blocks it.</summary>
    public static bool Catches(string name)
    {
        GameObject button = buttons[name].button;
        for (Transform t = button.transform; t != null; t = t.parent)
        {
            CanvasGroup group = t.GetComponent<CanvasGroup>();
            if (group != null && !group.blocksRaycasts) return false;
        }
        return button.activeInHierarchy;
    }

    /// <summary>A player's tap on the button; false when it does not catch the click.</summary>
    public static bool Tap(string name)
    {
        if (!buttons.ContainsKey(name) || !Catches(name)) return false;
        buttons[name].click();
        return true;
    }

    static GameObject Child(GameObject parent, string name, params Type[] types)
    {
        GameObject go = new GameObject(name, types.Where(t => t == typeof(RectTransform)).ToArray());
        go.transform.parent = parent == null ? null : parent.transform;
        foreach (Type t in types.Where(t => t != typeof(RectTransform)))
        {
            go.AddComponent(t);
        }
        return go;
    }

    static GameObject Ui(GameObject parent, string name, params Type[] types) => Child(parent, name, types.Prepend(typeof(RectTransform)).ToArray());

    static GameObject Panel(string name, float alpha)
    {
        GameObject panel = Ui(null, name, typeof(CanvasGroup));
        panel.GetComponent<CanvasGroup>().alpha = alpha;
        panel.GetComponent<CanvasGroup>().blocksRaycasts = alpha > 0;
        return panel;
    }

    static GameObject Ground(string name, float width)
    {
        GameObject ground = Host.Prefab(name);
        ground.AddComponent<BoxCollider2D>().size = new Vector2(width, 1);
        return ground;
    }

    // Child 0 is the platform; children 1.. hold the pickups, 0.8 apart, with trigger boxes.
    static GameObject Piece(string name, float y, params Type[] pickups)
    {
        GameObject piece = Host.Prefab(name);
        GameObject platform = Child(piece, "platform", typeof(BoxCollider2D));
        platform.transform.localPosition = new Vector3(0, -0.3f, 0);
        platform.GetComponent<BoxCollider2D>().size = new Vector2(2.5f, 0.3f);
        for (int i = 0; i < pickups.Length; i++)
        {
            GameObject pickup = Child(piece, pickups[i].Name, typeof(SpriteRenderer), pickups[i], typeof(BoxCollider2D));
            pickup.transform.localPosition = new Vector3((i - (pickups.Length - 1) / 2f) * 0.8f, y, 0);
            pickup.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
            pickup.GetComponent<BoxCollider2D>().isTrigger = true;
        }
        return piece;
    }

    static GameObject Hazard(string name, Type script, bool trigger)
    {
        GameObject hazard = Host.Prefab(name);
        hazard.AddComponent(script);
        hazard.AddComponent<Rigidbody2D>().gravityScale = 0;
        BoxCollider2D box = hazard.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.6f, 0.6f);
        box.isTrigger = trigger;
        Child(hazard, "glow", typeof(SpriteRenderer));
        return hazard;
    }
}
