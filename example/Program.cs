// The host program: loads the scene and plays the engine's part, taking the device's input as
// lines on standard input and printing the screen as text after each line.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scene.Load();
        Console.Write(Show());
        string line;
        while (!Host.quitting && (line = Console.ReadLine()) != null)
        {
            Run(line);
            Console.Write(Show());
        }
    }

    /// <summary>One line of input: frames N, tap BUTTON, down X Y, move X Y, up X Y (screen pixels), key escape.</summary>
    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float At(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w.FirstOrDefault())
        {
            case null:
                return;
            case "frames":
                for (int i = int.Parse(w[1]); i > 0 && !Host.quitting; i--)
                {
                    Host.Frame();
                }
                return;
            case "tap":
                if (!Scene.Tap(w[1])) Console.WriteLine(w[1] + ": nothing catches the tap");
                break;
            case "down":
                Host.MouseDown(At(1), At(2));
                break;
            case "move":
                Host.MouseMove(At(1), At(2));
                break;
            case "up":
                Host.MouseUp(At(1), At(2));
                break;
            case "key" when w.Length > 1 && w[1] == "escape":
                Host.KeyPress(KeyCode.Escape);
                break;
            default:
                Console.WriteLine("unknown input: " + line);
                return;
        }
        Host.Frame();
    }

    /// <summary>The screen as text: what shows, and the numbers a player reads off it.</summary>
    public static string Show()
    {
        var s = new StringBuilder($"-- frame {Time.frameCount}, {Time.time:0.00} s{(Time.timeScale == 0 ? ", time frozen" : "")}\n");
        string[] panels = { "StartLoadPanel", "InitGamePanel", "ExplainPanel", "GamePanel", "PausePanel", "AgainPanel" };
        s.AppendLine("panels: " + string.Join(", ", panels.Where(Shows)));
        s.AppendLine("buttons: " + string.Join(", ", Scene.buttons.Keys.Where(Scene.Catches)));
        AudioSource music = GameObject.Find("Manager").GetComponent<AudioSource>();
        s.AppendLine("music: " + (music != null && music.isPlaying ? music.clip.name : "none"));
        if (Shows("StartLoadPanel"))
        {
            s.AppendLine($"loading: {GameObject.Find("Slider").GetComponent<Slider>().value * 100:0}%");
        }
        if (Shows("GamePanel"))
        {
            float fill = GameObject.Find("Fill").GetComponent<Image>().fillAmount;
            s.AppendLine($"score: {GameObject.Find("Score").GetComponent<Text>().text}  energy: {fill * 100:0}%");
            s.AppendLine($"ball: {GameObject.Find("player").transform.position}  camera: {GameObject.Find("Main Camera").transform.position}");
            LineRenderer line = GameObject.Find("line").GetComponent<LineRenderer>();
            s.AppendLine($"line: {line.GetPosition(0)} to {line.GetPosition(1)}");
        }
        if (Shows("AgainPanel"))
        {
            s.AppendLine($"game over: score {Text("ScoreText")}, best {Text("BestText")}, crystals {Text("MoneyText")}");
        }
        return s.ToString();
    }

    static bool Shows(string panel)
    {
        GameObject go = GameObject.Find(panel);
        return go != null && go.GetComponent<CanvasGroup>().alpha > 0;
    }

    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
}
