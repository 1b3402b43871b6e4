/*
 * Drives the game end to end and checks what each step leaves behind. Each test opens the game
 * from ten save lines, reaches the menu or starts a run, then feeds frames, taps, pointer presses,
 * drags and key presses through Run or single Host.Frame calls. Assertions read scene objects
 * found by name, the Game, Player and RoleManager state, the save file on disk and the stubbed
 * audio, physics and time values. The save lines are positional: first the crystal count, then the
 * chosen character, then the record, and lines four to ten mark characters 0 to 6 as unlocked with
 * "1".
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job in JOBS.md, numbered as there.</summary>
public class JobTests : Play
{
    [Fact]
    public void Job01_LoadingBarFillsThenTheStartScreenShowsTheSavedSkinWithMenuMusic()
    {
        // These lines give 0 crystal, character 2 chosen, record 0, and characters 0 and 2
        // unlocked; twenty frames in, the loading slider must sit strictly between empty and full
        // while the start panel is still hidden.
        Launch("0", "2", "0", "1", "0", "1", "0", "0", "0", "0");
        Run("frames 20");
        float bar = Get<Slider>("Slider").value;
        Assert.InRange(bar, 0.01f, 0.99f);
        Assert.Equal(0, Alpha("InitGamePanel"));

        ToMenu();
        Assert.Null(GameObject.Find("StartLoadPanel"));
        // The skin sprite name follows the second save line: character 2 shows pifu2 here, and
        // character 3 shows pifu3 in Job02.
        Assert.Equal("pifu2", Get<Image>("RoleLogo").sprite.name);
        Assert.True(Music.isPlaying);
        Assert.Equal("menu", Music.clip.name);
    }

    [Fact]
    public void Job02_FirstLaunchWritesTenDefaultLinesAndALaterLaunchReadsThem()
    {
        // With no save lines given, one frame is enough for the game to write the ten default
        // lines: zero crystal, character 0, record 0 and only character 0 unlocked.
        Launch();
        Host.Frame();
        Assert.Equal(new[] { "0", "0", "0", "1", "0", "0", "0", "0", "0", "0" }, File.ReadAllLines(SaveFile));

        // The second launch reads the lines back: 7000 crystal, character 3 shown as pifu3, record
        // 42, and roleInfo index 6, the line for character 3, unlocked.
        ToMenu("7000", "3", "42", "1", "0", "0", "1", "0", "0", "0");
        Assert.Equal(7000, RoleManager.instance.crystal);
        Assert.Equal(42, RoleManager.instance.record);
        Assert.Equal("1", RoleManager.instance.roleInfo[6]);
        Assert.Equal("pifu3", Get<Image>("RoleLogo").sprite.name);
    }

    [Fact]
    public void Job03_ScreenTurnsLandscape()
    {
        Launch();
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.False(Screen.autorotateToPortrait);
    }

    [Fact]
    public void Job04_StartScreenLeadsThroughTheInstructionsIntoAFreshRun()
    {
        ToMenu();
        Run("tap start");
        Assert.Equal(1, Alpha("ExplainPanel"));
        Assert.Equal(0, Alpha("InitGamePanel"));

        // Scene.Tap returns true here, and false in later tests for a locked or already spent
        // button; the asserts after it check the fresh run before any frame passes, and one frame
        // later the game panel shows a score of 0.
        Assert.True(Scene.Tap("play"));
        Assert.Equal(0, Game.score);
        Assert.Equal(30, Game.energy);
        // The comet threshold starts at 20 points and the meteor threshold at 30; Job10 shows both
        // rising once reached.
        Assert.Equal((20, 30), (Game.isLiuxing, Game.isyunshi));
        Assert.Equal(new Vector3(4, 4, -10), Game.cam.position);
        Assert.Equal(new Vector3(-3, 2, 0), Player.transform.position);
        Assert.True(Player.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(Player.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(4, Player.transform.GetChild(0).GetChild(0).GetComponent<TrailRenderer>().time);
        Assert.Equal("game", Music.clip.name);
        Host.Frame();
        Assert.Equal(1, Alpha("GamePanel"));
        Assert.Equal("0", Text("Score"));
    }

    [Fact]
    public void Job05_LevelSegmentsComeFromThePoolAndTheOldestGoesBack()
    {
        StartRun();
        GameObject[] first = Game.map1.ToArray();
        Assert.NotEmpty(first);
        Assert.All(first, p => Assert.True(p.activeSelf));

        for (int i = 0; i < 3; i++)
        {
            // Each pass sets the ball 19 units before scene1Value, which the test relies on to
            // make the manager lay the next segment, three times in all.
            Player.transform.position = new Vector3(Game.scene1Value - 19, 2, 0);
            Host.Frame();
        }
        // The oldest segment's pieces went back to the pool, so the newest is made from them.
        Assert.All(first, p => Assert.Equal(Game.map3.Contains(p), p.activeSelf));
        Assert.Contains(Game.map3, first.Contains);
        var kept = Game.map1.Concat(Game.map2).Concat(Game.map3).ToList();
        Transform pool = GameObject.Find("Manager").transform;
        var shown = Enumerable.Range(0, pool.childCount).Select(pool.GetChild).Where(t => t.gameObject.activeSelf).Select(t => t.gameObject);
        // Ordering both sides by hash code compares them as sets: every active pool child must
        // belong to one of the three kept segments, and every kept piece must be an active pool
        // child.
        Assert.Equal(kept.OrderBy(p => p.GetHashCode()), shown.OrderBy(p => p.GetHashCode()));
    }

    [Fact]
    public void Job06_MapManagerKeepsThreeChunksOfFivePoolPieces()
    {
        ToMenu();
        // A MapManager added by hand is driven here without starting a run, so its own lists are
        // checked, not Game's.
        MapManager map = new GameObject("Map").AddComponent<MapManager>();
        Host.Frame();
        GameObject[] first = map.map1.ToArray();
        Assert.Equal(5, first.Length);
        Assert.All(first, p => Assert.Equal(-5, p.transform.position.y));

        var later = new System.Collections.Generic.List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            // Each step puts the ball at sceneValue*15 - 14, for example x = 16 when sceneValue is
            // 2, which the test relies on to make the manager lay one more chunk.
            Player.transform.position = new Vector3(map.sceneValue * 15 - 14, 2, 0);
            Host.Frame();
            // After the third step the first chunk has been recycled: each of its pieces is active
            // only if map3 took it back.
            if (i == 2) Assert.All(first, p => Assert.Equal(map.map3.Contains(p), p.activeSelf));
            later.AddRange(map.map3);
        }
        Assert.Equal(new[] { 5, 5, 5 }, new[] { map.map1.Count, map.map2.Count, map.map3.Count });
        // Across the five new chunks at least one piece is not base1, so the pool hands out more
        // than one kind of piece.
        Assert.Contains(later, p => p.name != "base1");
    }

    [Fact]
    public void Job07_CameraFollowsTheBallAndCamOperDoesTheSame()
    {
        StartRun();
        Transform cam = Game.cam;
        float x = cam.position.x;
        Host.Frame();
        // The camera's step per frame depends on where it stands against the ball: 0.015 from the
        // start position, 0.02 when one unit ahead and 0.04 when one unit behind, compared to four
        // decimal places.
        Assert.Equal(x + 0.015f, cam.position.x, 4);
        cam.position = new Vector3(Player.transform.position.x + 1, 4, -10);
        x = cam.position.x;
        Host.Frame();
        Assert.Equal(x + 0.02f, cam.position.x, 4);
        cam.position = new Vector3(Player.transform.position.x - 1, 4, -10);
        x = cam.position.x;
        Host.Frame();
        Assert.Equal(x + 0.04f, cam.position.x, 4);

        // A second CamOper given its own transform, five units ahead of the ball, must move it by
        // the same 0.015 as the main camera's first step.
        Transform other = new GameObject("OtherCamera").transform;
        other.position = Player.transform.position + new Vector3(5, 0, 0);
        new GameObject("CamOper").AddComponent<CamOper>().cam = other;
        x = other.position.x;
        Host.Frame();
        Assert.Equal(x + 0.015f, other.position.x, 4);
    }

    [Fact]
    public void Job08_DrawnLineCostsTwiceItsLengthAndLaysItsCollider()
    {
        StartRun();
        // The drag starts at the screen centre, 640 by 360 of the default 1280 by 720 screen, and
        // ends at 768, 432; the line costs twice its world length, and the bar's fill is energy
        // over the full 30.
        Run("down 640 360", "move 700 400", "up 768 432");
        LineRenderer line = Get<LineRenderer>("line");
        Vector3 a = line.GetPosition(0), b = line.GetPosition(1);
        float length = Vector2.Distance(a, b);
        Assert.Equal(30 - 2 * length, Game.energy, 3);
        Assert.Equal(Game.energy / 30, Get<Image>("Fill").fillAmount, 3);

        BoxCollider2D col = Get<BoxCollider2D>("lineCol");
        Assert.Equal(length, col.size.x, 3);
        Assert.Equal((a + b) / 2, col.transform.position);
        // The collider spans the line: its width is the line's length, it sits at the midpoint,
        // and its local x axis turned by its rotation points along b - a, compared in degrees to
        // two decimals.
        Assert.Equal(Angle(b - a), Angle(col.transform.rotation * Vector3.right), 2);

        float energy = Game.energy;
        // A second, much longer stroke held across the screen changes no energy, shrinks the
        // collider to zero width and collapses the line to one point; releasing it still changes
        // neither.
        Run("down 100 100", "move 1200 700");
        Assert.Equal((energy, 0f), (Game.energy, col.size.x));
        Assert.Equal(line.GetPosition(0), line.GetPosition(1));
        Run("up 1200 700");
        Assert.Equal((energy, 0f), (Game.energy, col.size.x));
    }

    /// <summary>
    /// Direction of v in the x-y plane in degrees: (0, 1) gives 90 and (-1, 0) gives 180.
    /// </summary>
    internal static double Angle(Vector3 v) => Math.Atan2(v.y, v.x) * 180 / Math.PI;

    [Fact]
    public void Job09_BallIsPushedRightUpToSpeedTwo()
    {
        StartRun();
        Rigidbody2D ball = Player.GetComponent<Rigidbody2D>();
        // Right after the start the ball already moves right but slower than 1; 50 frames later
        // its x speed is exactly 2 and it has passed x = -2, a unit beyond its start at -3.
        Assert.InRange(ball.velocity.x, 0.01f, 1);
        Run("frames 50");
        Assert.Equal(2, ball.velocity.x);
        Assert.True(Player.transform.position.x > -2);
    }

    [Fact]
    public void Job10_StarScoresLightsABackdropStarAndBringsCometsAndMeteors()
    {
        StartRun();
        GameObject piece = Piece(3, 5000);
        Game.energy = 10;
        Touch(piece.transform.GetChild(1).gameObject);
        // One star gives one point and one energy: 10 becomes 11 and the bar fills to 11/30;
        // exactly one backdrop star is lit, and the star touched is hidden.
        Assert.Equal((1, 11f), (Game.score, Game.energy));
        Assert.Equal("1", Text("Score"));
        Assert.Equal(11 / 30f, Get<Image>("Fill").fillAmount, 4);
        Assert.Equal("pickup", Shot.name);
        Assert.NotNull(GameObject.Find("xsuili1"));
        Transform bg = GameObject.Find("BgPanel").transform;
        Assert.Single(Enumerable.Range(0, bg.childCount), i => bg.GetChild(i).gameObject.activeSelf);
        Assert.False(piece.transform.GetChild(1).gameObject.activeSelf);

        // With score at 19 the next star makes 20, the comet threshold, which then rises to 40 and
        // adds one comet to lXList.
        Game.score = 19;
        Touch(piece.transform.GetChild(2).gameObject);
        Assert.Equal(40, Game.isLiuxing);
        Assert.Equal("liuxing", Assert.Single(Game.lXList).name);

        // Likewise 29 plus one reaches the meteor threshold of 30, which rises to 70.
        Game.score = 29;
        Touch(piece.transform.GetChild(3).gameObject);
        Assert.Equal(70, Game.isyunshi);
        Assert.Equal("yunshi", Game.lXList.Last().name);
        Host.Frame();
        Assert.Equal(0.2f, Get<Image>("Energy").color.g);
    }

    [Fact]
    public void Job11_CometEndsTheRunUnlessItMeetsTheLineThenDrops()
    {
        StartRun();
        Run("down 640 360", "up 700 420");
        // The comet is placed on the drawn line's collider; after one frame its children are gone,
        // ten frames later it has dropped by more than 0.1, and touching it no longer ends the
        // run.
        GameObject comet = UnityEngine.Object.Instantiate(Game.liuxing, GameObject.Find("lineCol").transform.position, Quaternion.identity);
        Host.Frame();
        Assert.Equal(0, comet.transform.childCount);
        float y = comet.transform.position.y;
        Run("frames 10");
        Assert.True(comet.transform.position.y < y - 0.1f);
        Touch(comet);
        Assert.True(Game.isGame);

        // A second comet 1.5 units right of the ball, with no line in between, ends the run within
        // 30 frames; the again panel shows one frame later.
        GameObject second = UnityEngine.Object.Instantiate(Game.liuxing, Player.transform.position + new Vector3(1.5f, 0, 0), Quaternion.identity);
        Run("frames 30");
        Assert.False(Game.isGame);
        Run("frames 1");
        Assert.Equal(1, Alpha("AgainPanel"));
    }

    [Fact]
    public void Job11_MeteorEndsTheRunOnTheBallAndBreaksOnAnythingButBase2()
    {
        StartRun();
        GameObject base2 = Piece(2, 5000);
        // Meteors placed at height 0.7 over piece 2 and piece 1 show both outcomes within four
        // frames: on base2 one keeps its child and stays solid; on base1 the other loses it, turns
        // into a trigger with gravity 1 and leaves an xsuili2 effect.
        GameObject intact = UnityEngine.Object.Instantiate(Game.yunshi, new Vector3(5000, 0.7f, 0), Quaternion.identity);
        GameObject base1 = Piece(1, 5100);
        GameObject broken = UnityEngine.Object.Instantiate(Game.yunshi, new Vector3(5100, 0.7f, 0), Quaternion.identity);
        Run("frames 4");
        Assert.Equal(1, intact.transform.childCount);
        Assert.False(intact.GetComponent<BoxCollider2D>().isTrigger);
        Assert.Equal(0, broken.transform.childCount);
        Assert.True(broken.GetComponent<BoxCollider2D>().isTrigger);
        Assert.Equal(1, broken.GetComponent<Rigidbody2D>().gravityScale);
        Assert.NotNull(GameObject.Find("xsuili2"));
        Assert.True(Game.isGame);

        // A meteor 1.2 above the ball ends the run within 20 frames.
        UnityEngine.Object.Instantiate(Game.yunshi, Player.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
        Run("frames 20");
        Assert.False(Game.isGame);
    }

    [Fact]
    public void Job12_WindPushesTheBallUpOnlyWhileInside()
    {
        StartRun();
        // The wind is child 1 of piece 6; touching it and five frames give the ball an upward
        // speed, and once the ball is moved 3 units away, two frames in a row leave velocity.y
        // unchanged.
        GameObject wind = Piece(6, 5000, 4).transform.GetChild(1).gameObject;
        Touch(wind);
        Run("frames 5");
        Rigidbody2D ball = Player.GetComponent<Rigidbody2D>();
        Assert.True(ball.velocity.y > 0.1f);
        Player.transform.position += new Vector3(3, 0, 0);
        Host.Frame();
        float up = ball.velocity.y;
        Host.Frame();
        Assert.Equal(up, ball.velocity.y);
    }

    [Fact]
    public void Job13_GameOverCreditsTheScoreOnceShowsThePanelAndSaves()
    {
        StartRun("100", "0", "5", "1", "0", "0", "0", "0", "0", "0");
        Game.score = 7;
        // Two end checks hold in the same step.
        Game.cam.position = Player.transform.position + new Vector3(10, 0, -10);
        // Although both end checks hold at once, the score of 7 is credited once: crystal goes
        // from 100 to 107, not 114, and the record rises from 5 to 7.
        Fall();
        Assert.Equal(107, RoleManager.instance.crystal);
        Assert.Equal(new[] { "107", "0", "7" }, File.ReadAllLines(SaveFile).Take(3));
        Assert.Equal(0, Player.transform.GetChild(0).GetChild(0).GetComponent<TrailRenderer>().time);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(("menu", "gameover"), (Music.clip.name, Shot.name));
        Assert.Equal((1f, 0f), (Alpha("AgainPanel"), Alpha("GamePanel")));
        Assert.Equal(("7", "7", "107"), (Text("ScoreText"), Text("BestText"), Text("MoneyText")));
        // Select0, the only unlocked character, shows its icon at full alpha, and the locked
        // Select1 at zero.
        Assert.Equal(1, GameObject.Find("Select0").transform.GetChild(1).GetComponent<CanvasGroup>().alpha);
        Assert.Equal(0, GameObject.Find("Select1").transform.GetChild(1).GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void Job14_PauseFreezesTheRunAndContinueResumesIt()
    {
        StartRun();
        Run("tap pause");
        Assert.Equal((0f, 1f), (Time.timeScale, Alpha("PausePanel")));
        float x = Player.transform.position.x;
        Run("frames 10");
        // With the time scale at 0, ten frames leave the ball's x unchanged; after continue, ten
        // frames move it on.
        Assert.Equal(x, Player.transform.position.x);
        Run("tap continue", "frames 10");
        Assert.Equal((1f, 0f), (Time.timeScale, Alpha("PausePanel")));
        Assert.True(Player.transform.position.x > x);
    }

    [Fact]
    public void Job15_PlayAgainClearsTheOldRun()
    {
        StartRun();
        GameObject[] pieces = Game.map1.ToArray();
        Game.score = 19;
        Touch(Piece(3, 5000).transform.GetChild(1).gameObject);
        GameObject comet = Assert.Single(Game.lXList);
        // The comet comes from raising the score to 20 with one star; after again, the pieces are
        // off, the comet object reads false, the score, energy and time scale are reset, and a
        // frame later the panels swap.
        Fall();

        Assert.True(Scene.Tap("again"));
        Assert.All(pieces, p => Assert.False(p.activeSelf));
        Assert.False(comet);
        Assert.Equal((0, 30f, 1f), (Game.score, Game.energy, Time.timeScale));
        Host.Frame();
        Assert.Equal((0f, 1f), (Alpha("AgainPanel"), Alpha("GamePanel")));
        Assert.True(Game.isGame);
    }

    [Fact]
    public void Job16_UnlockSpendsFiveThousandOnARandomLockedCharacter()
    {
        StartRun("5000", "0", "0", "1", "0", "0", "0", "0", "0", "0");
        Fall();
        Assert.Equal(1, Alpha("JieSuo"));
        Run("tap unlock");
        Assert.Equal(0, RoleManager.instance.crystal);
        string[] save = File.ReadAllLines(SaveFile);
        // IndexOf from index 4 skips character 0's "1" at index 3, so it finds the newly unlocked
        // character; a "1" at index 6 gives n = 3. The chosen line becomes n, crystal 5000 drops
        // to 0, exactly one of characters 1 to 6 is unlocked, and a second unlock tap does
        // nothing.
        int n = Array.IndexOf(save, "1", 4) - 3;
        Assert.InRange(n, 1, 6);
        Assert.Equal(new[] { "0", n.ToString() }, save.Take(2));
        Assert.Single(save.Skip(4), "1");
        Assert.Equal(1, GameObject.Find("Select" + n).transform.GetChild(1).GetComponent<CanvasGroup>().alpha);
        Assert.False(Scene.Tap("unlock"));
    }

    [Fact]
    public void Job17_ChosenCharacterShowsInTheNextRunAndIsSaved()
    {
        // Index 6 unlocks character 3 only, so select4 fails while select3 sets its toggle; the
        // next run shows child 3 of the ball with trail time 4, and its end saves "3" as the
        // chosen line and zeroes that trail.
        StartRun("0", "0", "0", "1", "0", "0", "1", "0", "0", "0");
        Fall();
        Assert.False(Scene.Tap("select4"));
        Run("tap select3");
        Assert.True(GameObject.Find("Select3").transform.GetChild(1).GetComponent<Toggle>().isOn);
        Run("tap again");
        Assert.True(Player.transform.GetChild(3).gameObject.activeSelf);
        Assert.False(Player.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(4, Player.transform.GetChild(3).GetChild(0).GetChild(0).GetComponent<TrailRenderer>().time);
        Fall();
        Assert.Equal("3", File.ReadAllLines(SaveFile)[1]);
        Assert.Equal(0, Player.transform.GetChild(3).GetChild(0).GetChild(0).GetComponent<TrailRenderer>().time);
    }

    [Fact]
    public void Job18_BackKeyQuits()
    {
        ToMenu();
        Assert.False(Host.quitting);
        // On the menu the first Escape does not quit and the second does; in a run, two presses 60
        // frames apart leave the game running.
        Run("key escape");
        Assert.False(Host.quitting);
        Run("key escape");
        Assert.True(Host.quitting);

        StartRun();
        Run("key escape", "frames 60", "key escape");
        Assert.False(Host.quitting);
    }

    [Fact]
    public void Job19_BreathingGlowPulsesAndScalePulse()
    {
        ToMenu();
        Time.timeScale = 1; // time runs, as in a run
        Transform bg = GameObject.Find("BgPanel").transform;
        // PlayXX lights exactly one backdrop star, which Single picks out below.
        UiManager.instance.bgPanel.GetComponent<BgPanel>().PlayXX();
        GameObject star = Enumerable.Range(0, bg.childCount).Select(i => bg.GetChild(i).gameObject).Single(g => g.activeSelf);
        Image hint = Get<Image>("TapHint");
        SpriteRenderer glow = Get<SpriteRenderer>("Glow");
        Transform button = GameObject.Find("StartButton").transform;
        float hintLow = 1, hintHigh = 0, glowLow = 1, scaleLow = 1, scaleHigh = 1;
        // Over 120 frames the loop keeps the extremes: the tap hint's alpha swings from under 0.1
        // to 1, the glow's alpha bottoms out between 0.57 and 0.6, and the start button's scale
        // goes under 0.9 and just above 1.1.
        for (int i = 0; i < 120; i++)
        {
            Host.Frame();
            (hintLow, hintHigh) = (Math.Min(hintLow, hint.color.a), Math.Max(hintHigh, hint.color.a));
            glowLow = Math.Min(glowLow, glow.color.a);
            (scaleLow, scaleHigh) = (Math.Min(scaleLow, button.localScale.x), Math.Max(scaleHigh, button.localScale.x));
        }
        Assert.True(hintLow < 0.1f && hintHigh >= 1);
        Assert.InRange(glowLow, 0.57f, 0.6f);
        Assert.True(scaleLow < 0.9f && scaleHigh > 1.1f && scaleHigh < 1.11f);
        Assert.True(star.activeSelf);
        // The lit star then fades below 0.1 alpha and is switched off within 600 frames.
        for (int i = 0; i < 600 && star.activeSelf; i++) Host.Frame();
        Assert.False(star.activeSelf);
        Assert.True(star.GetComponent<SpriteRenderer>().color.a < 0.1f);
    }

    [Fact]
    public void Job19_SpinsAndUpright()
    {
        StartRun();
        Quaternion planet = GameObject.Find("Planet").transform.rotation, light = GameObject.Find("Light").transform.rotation;
        Transform egg = GameObject.Find("Egg").transform;
        Quaternion eggBefore = egg.rotation;
        Run("frames 30");
        // Thirty frames turn the planet 30 degrees about z and the light 30 about x, turn the egg
        // back 30 about z, and leave the flag upright.
        Assert.Equal(30, Degrees(planet, GameObject.Find("Planet").transform.rotation, Vector3.forward), 1);
        Assert.Equal(30, Degrees(light, GameObject.Find("Light").transform.rotation, Vector3.right), 1);
        Assert.Equal(-30, Degrees(eggBefore, egg.rotation, Vector3.forward), 1);
        Assert.Equal(0, Degrees(Quaternion.identity, GameObject.Find("Flag").transform.rotation, Vector3.forward), 3);
        Fall();
        Transform icon = GameObject.Find("Select0").transform.GetChild(1);
        Quaternion iconBefore = icon.rotation;
        Run("frames 10");
        // After Fall the time scale is 0, as Job13 shows, so the icon's 10 degrees in 10 frames
        // mean it turns whatever the time scale.
        Assert.Equal(10, Degrees(iconBefore, icon.rotation, Vector3.forward), 1);
    }

    // The turn from one rotation to another about an axis, in degrees.
    static double Degrees(Quaternion from, Quaternion to, Vector3 axis)
    {
        // q is the turn left after undoing from; for a turn of θ about the axis its vector part is
        // sin(θ/2) times the axis and w is cos(θ/2), so atan2 gives θ/2 and doubling gives θ: for
        // 30 degrees, atan2(0.259, 0.966) = 15, times 2 = 30.
        Quaternion q = Quaternion.Inverse(from) * to;
        return 2 * Math.Atan2(Vector3.Dot(new Vector3(q.x, q.y, q.z), axis), q.w) * 180 / Math.PI;
    }

    [Fact]
    public void Job19_BobbingAndZoomTweensAndEffectRemoval()
    {
        ToMenu();
        Time.timeScale = 1; // time runs, as in a run
        FloatingAnimation title = Get<FloatingAnimation>("Title");
        title.Play();
        Run("frames 30");
        // The title reaches y 2 after 30 frames and y 3 after 105, and stays at 3 once stopped.
        Assert.Equal(2, title.transform.localPosition.y, 2);
        Run("frames 75");
        Assert.Equal(3, title.transform.localPosition.y, 2);
        title.Stop();
        Run("frames 10");
        Assert.Equal(3, title.transform.localPosition.y, 2);

        RectTransform logo = (RectTransform)GameObject.Find("RoleLogo").transform;
        // A zoom to (2, 2, 1) over 1 is at scale x 1.5 after 25 frames and exactly on the target
        // after 55.
        UiManager.instance.UiZoom(logo, new Vector3(2, 2, 1), 1);
        Run("frames 25");
        Assert.Equal(1.5f, logo.localScale.x, 2);
        Run("frames 30");
        Assert.Equal(new Vector3(2, 2, 1), logo.localScale);

        // The star's effect is still there after 147 frames and gone after 153, which brackets its
        // removal within six frames.
        Touch(Piece(3, 5000).transform.GetChild(1).gameObject);
        GameObject effect = GameObject.Find("xsuili1");
        Run("frames 147");
        Assert.True(effect);
        Run("frames 6");
        Assert.False(effect);
    }

    [Fact]
    public void Job20_ClickSpawnsFireWhereTheRayHitsForTwelveSeconds()
    {
        ToMenu();
        Time.timeScale = 1; // time runs, as in a run
        // The click maps to the centre of the camera view, since 640/1280*2 - 1 = 0 and 360/720*2
        // - 1 = 0, so the fire keeps the camera's x and y and lies 19.5 ahead in z.
        Run("down 640 360");
        GameObject fire = GameObject.Find("fire");
        Vector3 cam = Game.cam.position;
        Assert.Equal(new Vector3(cam.x, cam.y, cam.z + 19.5f), fire.transform.position);
        // Still there after 598 frames and gone after 602, so it is removed at about frame 600.
        Run("frames 598");
        Assert.True(fire);
        Run("frames 4");
        Assert.False(fire);
    }

    [Fact]
    public void Job21_BackdropStartsTurnedAndItsTextureRotates()
    {
        StartRun();
        GameObject backdrop = GameObject.Find("Backdrop");
        Quaternion turn = backdrop.transform.localRotation;
        // Only the y part of the local rotation is nonzero, so the backdrop is turned about y
        // alone.
        Assert.NotEqual(0, turn.y);
        Assert.Equal((0f, 0f), (turn.x, turn.z));
        Run("frames 49");
        Material material = backdrop.GetComponent<Renderer>().material;
        Assert.Equal("stars", material.mainTexture.name);
        Matrix4x4 m = material.GetMatrix("_Rotation");
        Assert.Equal(1.0f, Time.time, 3);
        // With Time.time at 1.0, the _Rotation matrix's first column is (cos 30°, sin 30°) =
        // (0.866, 0.5), a 30-degree texture turn at that time.
        Assert.Equal(Math.Cos(Math.PI / 6), m[0, 0], 3);
        Assert.Equal(Math.Sin(Math.PI / 6), m[1, 0], 3);
    }
}
