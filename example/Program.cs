// Example host: does Unity's part for the cannon game. It builds each scene from plain objects with the real
// scripts, runs frames, and takes typed commands, one a line, for the keyboard, the mouse and the collisions.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        // quitting is checked before each read, so once a command's frame calls Application.Quit
        // no further line is read; end of input also stops the loop.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            // A malformed number, as in frames x, or a missing argument, as in axis Vertical,
            // prints bad command and the loop goes on; other exceptions leave Main.
            try
            {
                Console.Write(Command(line));
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("bad command: " + line);
            }
        }
    }

    // Registers a builder for each scene, by the numbers that the scripts load, and loads the menu.
    public static void Start()
    {
        Application.levels[0] = () => Add<mainMenu>("MainMenu");
        Application.levels[1] = () => Level(1);
        Application.levels[2] = () => Level(2);
        Application.levels[3] = () => Level(3);
        Application.levels[4] = () => Add<highScore>("HighScores");
        Application.LoadLevel(0);
        // LoadLevel only records the index. The first frame runs the old scene once more and
        // builds the menu at its end; the second runs the menu scripts' Start and OnGUI, so
        // GUI.drawn then holds the menu's captions.
        Engine.Frame();
        Engine.Frame();
    }

    // Carries out one command; each but show is followed by one frame. Returns what is to be printed.
    public static string Command(string line)
    {
        // Only the first space splits, so rest keeps its spaces and commas, as in type Ann, the
        // 2nd; args splits rest again for axis and hit. An empty line falls to unknown command.
        var words = line.Trim().Split(' ', 2);
        var rest = words.Length > 1 ? words[1] : "";
        var args = rest.Split(' ');
        switch (words[0])
        {
            // show and the error replies return before any frame; frames runs exactly its count,
            // none for zero or less.
            case "show":
                return Show();
            case "frames":
                for (var i = int.Parse(rest); i > 0; i--)
                    Engine.Frame();
                return "";
            // Frame clears clicked and typed after OnGUI, so each lasts one frame.
            case "click":
                GUI.clicked = rest;
                break;
            case "type":
                GUI.typed = rest;
                break;
            case "press":
                Input.keys.Add(rest);
                break;
            // keysUp is cleared at the end of the next frame, so GetKeyUp is true in that frame
            // only; a pressed key stays held until released.
            case "release":
                Input.keys.Remove(rest);
                Input.keysUp.Add(rest);
                break;
            case "axis":
                Input.axes[args[0]] = float.Parse(args[1], CultureInfo.InvariantCulture);
                break;
            case "hit":
                // a is the newest object with the first tag, such as the ball fired last; b is the
                // first with the second tag in scene order, such as Target1 while it remains.
                var a = Engine.scene.FindLast(obj => obj.tag == args[0]);
                var b = GameObject.FindGameObjectWithTag(args[1]);
                if (a == null || b == null)
                    return "no object tagged " + (a == null ? args[0] : args[1]) + "\n";
                Engine.Collide(a, b);
                break;
            default:
                return "unknown command: " + line + "\n";
        }
        Engine.Frame();
        return "";
    }

    /// <summary>
    /// Numbers print with at most two decimals, so 13.3333 shows as 13.33 and 2 as 2; a renderer
    /// without a material shows an empty name.
    /// </summary>
    static string Show()
    {
        var text = "level " + Application.loadedLevel + "\ngui: " + string.Join(" | ", GUI.drawn) + "\n";
        foreach (var obj in Engine.scene)
        {
            var t = obj.transform;
            text += string.Format(CultureInfo.InvariantCulture, "{0} [{1}] at {2:0.##}, {3:0.##} angle {4:0.##} scale {5:0.##} x {6:0.##}",
                obj.name, obj.tag, t.position.x, t.position.y, t.eulerAngles.z, t.localScale.x, t.localScale.y);
            if (obj.renderer != null)
                text += " material " + obj.renderer.material?.name + (obj.renderer.enabled ? " shown" : " hidden");
            if (obj.rigidbody != null)
                text += string.Format(CultureInfo.InvariantCulture, " force {0:0.##}, {1:0.##}", obj.rigidbody.force.x, obj.rigidbody.force.y);
            text += "\n";
        }
        return text;
    }

    // A level: the cannon on the left, four walls, the level's covers, three targets on the right, and in level 3 a power-up.
    static void Level(int number)
    {
        Add<level>("Level").levelNumber = number;
        Add<playerPrefsx>("PlayerPrefsX", "playerPrefXObject");
        var cannon = Add<cannonController>("Cannon").gameObject;
        cannon.AddComponent<cannonBarrelController>();
        cannon.transform.eulerAngles = new Vector3(0, 0, 270);
        // The ball is a prefab: once taken out of the scene, its scripts never run and hit never
        // picks it, while Object.Instantiate copies it back in with all its components.
        var ball = Add<sphereController>("Ball", "sphere");
        Engine.scene.Remove(ball.gameObject);
        ball.bulletBounce = 10;
        ball.allMaterials = new[] { Art("Ball"), Art("BallLastBounce") };
        ball.gameObject.AddComponent<Renderer>().material = ball.allMaterials[0];
        cannon.AddComponent<cannonShootingController>().sphere = ball.gameObject.AddComponent<Rigidbody>();
        Add<muzzleFlash>("Muzzle", "muzzleFire").gameObject.AddComponent<Renderer>().material = Art("MuzzleFlash");
        Add<TopMargin>("TopMargin", "wall");
        Add<bottomMargin>("BottomMargin", "wall");
        Add<LeftMargin>("LeftMargin", "wall");
        Add<RightMargin>("RightMargin", "wall");
        if (number == 1)
            Add<middle_L1>("MiddleCover", "cover");
        if (number == 2)
        {
            Add<top_L2>("TopCover", "cover");
            Add<bottom_L2>("BottomCover", "cover");
        }
        if (number == 3)
        {
            Add<top_L3>("TopCover", "cover");
            Add<middle_L3>("MiddleCover", "cover");
            Add<bottom_L3>("BottomCover", "cover");
        }
        // Screen x 800 - 100 = 700 and y 150, 300 or 450 become, at 60 pixels a world unit, world
        // x 5 and y -2.5, 0 and 2.5.
        for (var i = 1; i <= 3; i++)
        {
            var aim = Add<target>("Target" + i, "target");
            aim.explision = Art("Explosion");
            aim.gameObject.AddComponent<Renderer>().material = Art("Target");
            aim.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width - 100, Screen.height * i / 4, 4));
        }
        if (number == 3)
        {
            var power = Add<powerUp>("PowerUp", "powerUp");
            power.gameObject.AddComponent<Rigidbody>();
            power.gameObject.AddComponent<Renderer>();
            power.allMaterials = new[] { Art("PowerUpHigh"), Art("PowerUpHit"), Art("PowerUpLow") };
        }
    }

    static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        return new GameObject(name) { tag = tag }.AddComponent<T>();
    }

    /// <summary>
    /// Each call makes a new Material, so materials are told apart by name.
    /// </summary>
    static Material Art(string name)
    {
        return new Material { name = name };
    }
}
