// The start: loads the main scene on the stand-in engine and plays it from typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Play
{
    /// <summary>
    /// Show checks these names one by one and lists a name only while GameObject.Find returns an
    /// object for it. The (Clone) names are instances of registered prefabs.
    /// </summary>
    static readonly string[] Panels =
    {
        "Menu", "ShopPanel", "Shop(Clone)", "ShipPrice", "Ready", "MapPrice", "MapReady", "AdOverlay", "DetectClicks",
        "PauseButtons", "RepeatButtons", "RateApp(Clone)", "NewRecord(Clone)"
    };

    public static void Main()
    {
        // The scene must be loaded before any command runs. Reading stops when input ends and
        // ReadLine returns null.
        Load();
        Console.WriteLine("Commands: tap NAME, drag NAME DX, left, right, release, escape, wait SECONDS, show");
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>
    /// Build runs first, so every object and prefab exists when Host.Load is called.
    /// </summary>
    public static void Load()
    {
        MainScene.Build();
        Host.Load();
    }

    public static void Run(string line)
    {
        // Extra spaces are dropped, so "tap  Start" still gives two words.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        float number = 0;
        // The last word is parsed with the invariant culture, so 1.5 reads the same in any locale.
        // For tap the last word is the name, so hasNumber is then usually false.
        bool hasNumber = words.Length > 1 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        // The key joins the word count and the command, so "drag Ship 0.5" gives "3 drag". Cases
        // are tried from top to bottom, so a drag with a target but an unreadable number matches
        // neither drag case and reaches default.
        switch (words.Length + " " + words[0])
        {
            // One step after the press and another after the release put the two in separate
            // steps.
            case "2 tap" when target != null:
                Host.Press(target);
                Host.Step();
                Host.Release(target);
                Host.Step();
                break;
            case "3 drag" when target != null && hasNumber:
                Host.Press(target);
                Host.Drag(target, number);
                Host.Release(target);
                Host.Step();
                break;
            case "2 tap":
            case "3 drag" when target == null:
                Console.WriteLine("no active object named " + words[1]);
                break;
            case "1 left":
            case "1 right":
            case "1 release":
                Steer(words[0]);
                break;
            case "1 escape":
                Host.Key(KeyCode.Escape);
                Host.Step();
                break;
            // A negative or unreadable time falls through to default.
            case "2 wait" when hasNumber && number >= 0:
                Host.Run(number);
                break;
            case "1 show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + line.Trim());
                break;
        }
    }

    static void Steer(string command)
    {
        // DetectClicks starts inactive and carries ButtonControll, so steering is refused until
        // that object is shown.
        if (!MainScene.Controls.activeInHierarchy)
        {
            Console.WriteLine("the steering buttons are not shown");
            return;
        }
        ButtonControll steering = MainScene.Controls.GetComponent<ButtonControll>();
        if (command == "left") steering.MouseDownLeft();
        else if (command == "right") steering.MouseDownRight();
        else steering.MouseUp();
    }

    static void Show()
    {
        Transform ship = MainScene.Ship.transform;
        Console.WriteLine("score " + MainScene.Score.text + ", diamonds " + MainScene.Diamonds.text
            + ", ship x " + ship.position.x.ToString("F2", CultureInfo.InvariantCulture)
            + " tilt " + ship.rotation.eulerAngles.z.ToString("F1", CultureInfo.InvariantCulture)
            + " sprite " + ship.GetComponent<SpriteRenderer>().sprite.name
            + ", lost " + ShipCollision.isLost + ", stratosphere " + _MakeScene.isStratosphere + ", map " + _MakeScene.map);
        List<string> active = Panels.Where(name => GameObject.Find(name) != null).ToList();
        if (Buttons.isOpen) active.Add("settings open");
        Console.WriteLine("panels: " + string.Join(", ", active));
        if (GameObject.Find("GameOver") != null)
            Console.WriteLine("game over: score " + GameObject.Find("FinalScore").GetComponent<Text>().text
                + ", best " + GameObject.Find("BestScore").GetComponent<Text>().text);
        if (GameObject.Find("Shop(Clone)") != null)
            Console.WriteLine("shop: ship " + SelectShip.nname + (GameObject.Find("Price") != null ? " price " + GameObject.Find("Price").GetComponent<TextMesh>().text : "")
                + ", map " + SelectOther.nname);
        // Objects with the same name are counted together, so three clouds show as cloud x3.
        Console.WriteLine("scene: " + string.Join(", ", Host.Scene.GroupBy(go => go.name).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key)));
        Console.WriteLine("prefs: " + string.Join(", ", Host.Prefs.Select(p => p.Key + "=" + p.Value)));
    }
}
