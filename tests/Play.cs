using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a save folder of its own and the example's scene, and plays it with the example's
/// input lines.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly string saveDir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected Play() => Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saveDir);

    public void Dispose()
    {
        if (Directory.Exists(saveDir)) Directory.Delete(saveDir, true);
    }

    protected string SaveFile => Path.Combine(saveDir, "role", "roleInfo.dd");

    protected void Launch(params string[] save)
    {
        if (save.Length > 0)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SaveFile));
            File.WriteAllLines(SaveFile, save);
        }
        Scene.Load();
    }

    protected void ToMenu(params string[] save)
    {
        Launch(save);
        for (int i = 0; i < 2000 && Alpha("InitGamePanel") < 1; i++) Host.Frame();
    }

    protected void StartRun(params string[] save)
    {
        ToMenu(save);
        Run("tap start", "tap play");
    }

    /// <summary>Ends the run with the ball fallen below the level, then shows the game-over panel.</summary>
    protected static void Fall()
    {
        Player.transform.position = new Vector3(Player.transform.position.x, -2, 0);
        Run("frames 2");
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines) Program.Run(line);
    }

    protected static GameManager Game => GameManager.instance;
    protected static GameObject Player => GameObject.Find("player");
    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static float Alpha(string name) => Get<CanvasGroup>(name).alpha;
    protected static string Text(string name) => Get<Text>(name).text;
    protected static AudioSource Music => Get<AudioSource>("Manager");
    protected static AudioClip Shot => GameObject.Find("Manager").GetComponents<AudioSource>()[1].oneShot;

    /// <summary>A level piece from the pool, placed away from the level with its pickups shown, as MapC does.</summary>
    protected static GameObject Piece(int id, float x, float y = 0)
    {
        GameObject piece = PoolManager.instance.GetObject(id);
        piece.transform.position = new Vector3(x, y, 0);
        piece.SetActive(true);
        for (int i = 1; i < piece.transform.childCount; i++) piece.transform.GetChild(i).gameObject.SetActive(true);
        return piece;
    }

    /// <summary>Puts the ball on the object, still, for one frame.</summary>
    protected static void Touch(GameObject target)
    {
        Player.transform.position = target.transform.position;
        Player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Host.Frame();
    }
}
