// The start: does the Unity engine's part for the scripts in src/ through the plain stand-in in stubs/UnityEngine.
// It builds the three scenes in code, runs frames and takes the player's input as typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Name of the scene that Build last built. Show prints it, and the tests read it to see which
    /// scene a menu click or a restart loaded.
    /// </summary>
    public static string scene;

    public static void Main()
    {
        Console.WriteLine("PlayerPrefs are kept in " + PlayerPrefs.path);
        Open("Main");
        string line;
        // The conditions are checked in order: a script has called Application.Quit, input has
        // ended (ReadLine gives null), or the trimmed line is "quit". The quit flag is checked
        // before each read, so a click that quits ends the program without waiting for another
        // line.
        while (!Application.quitCalled && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Run(line);
        }
    }

    public static void Open(string sceneName)
    {
        // Engine.Load calls sceneBuilder directly, so Build must be in place before the first
        // Load. Setting it on every Open lets the tests open scenes without going through Main.
        Engine.sceneBuilder = Build;
        Engine.Load(sceneName);
    }

    public static void Run(string line)
    {
        // RemoveEmptyEntries folds repeated spaces, so "frames  3" still gives two words. A blank
        // line gives none, and FirstOrDefault then yields null.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                return;
            // Each when clause checks the word count and parses the arguments. Any failure falls
            // through the switch to the usage message, as with "frames x" or "frames 1 2". A
            // negative count still parses; it runs no frames but still prints the screen.
            case "frames" when words.Length == 2 && int.TryParse(words[1], out int count):
                for (int i = 0; i < count; i++)
                {
                    Engine.RunFrame();
                }
                // The screen is printed once, after the whole batch of frames.
                Show();
                return;
            case "mouse" when words.Length == 3 && Number(words[1], out float x) && Number(words[2], out float y):
                // Screen pixels that stay in place until the next mouse command. The screen's
                // centre is (400, 300).
                Input.mousePosition = new Vector3(x, y, 0);
                return;
            // Enum.TryParse also accepts digits, so "key 7" parses to a value that is not a
            // KeyCode; IsDefined rejects it.
            case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key) && Enum.IsDefined(key):
                Input.PressKey(key);
                return;
            case "swipe" when words.Length == 3 && Number(words[1], out float from) && Number(words[2], out float to):
                // Both touches sit at mid-screen height, 300 pixels. They are queued, so the Began
                // touch is seen in the next frame and the Ended touch in the one after; a swipe
                // needs at least two frames.
                Input.QueueTouch(new Touch { phase = TouchPhase.Began, position = new Vector2(from, Screen.height / 2f) });
                Input.QueueTouch(new Touch { phase = TouchPhase.Ended, position = new Vector2(to, Screen.height / 2f) });
                return;
            case "click" when words.Length == 3:
                // Find prints a message and returns null for an unknown name, and ?. then skips
                // the call. The method runs at once, outside any frame.
                Find(words[1])?.SendMessage(words[2]);
                return;
            case "hit" when words.Length == 3:
                // b is looked up only when a was found, so a bad first name prints one message.
                // The pair is queued only when both exist and touches in the next frame.
                GameObject a = Find(words[1]), b = a == null ? null : Find(words[2]);
                if (b != null)
                {
                    Engine.Touch(a, b);
                }
                return;
        }
        Console.WriteLine("Can't read \"" + line + "\": try frames N, mouse X Y, key A, key D, swipe X1 X2, click OBJECT METHOD, hit OBJECT OBJECT or quit");
    }

    /// <summary>
    /// The invariant culture reads "1.5" the same in every locale. NumberStyles.Float also allows a
    /// sign and an exponent.
    /// </summary>
    static bool Number(string word, out float value) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    static GameObject Find(string name)
    {
        // Inactive objects match too. With duplicate names, the first object created wins.
        var found = Engine.objects.FirstOrDefault(o => o.name == name);
        if (found == null)
        {
            Console.WriteLine("No object named " + name);
        }
        return found;
    }

    // What the screen shows: each active object, its position and what an inspector shows of its parts.
    static void Show()
    {
        Console.WriteLine("Scene " + scene);
        foreach (var o in Engine.objects.Where(o => o.activeSelf))
        {
            var at = o.transform.position;
            // GetComponents<Component> includes the Transform, which Inspect turns into an empty
            // string, so each part's text follows the position directly.
            Console.WriteLine(o.name + " (" + Format(at.x) + ", " + Format(at.y) + ")" + string.Concat(o.GetComponents<Component>().Select(Inspect)));
        }
    }

    static string Inspect(Component part)
    {
        if (part is Text text)
        {
            return " Text \"" + text.text + "\"";
        }
        if (part is Slider slider)
        {
            return " Slider " + Format(slider.value);
        }
        // Transforms, bodies, colliders, trails and cameras print nothing.
        if (!(part is MonoBehaviour))
        {
            return "";
        }
        // A public field shows as name=value when it holds a float, and as its bare name when it
        // holds true. False, null and every other type give null and are dropped, so a script with
        // none of these prints as Name[].
        var shown = part.GetType().GetFields().Select(f => f.GetValue(part) is float value ? f.Name + "=" + Format(value) : Equals(f.GetValue(part), true) ? f.Name : null);
        return " " + part.GetType().Name + "[" + string.Join(" ", shown.Where(s => s != null)) + "]";
    }

    /// <summary>
    /// Up to three decimals, with trailing zeros dropped: 2.5f prints "2.5", 1f prints "1", and
    /// 0.12345f prints "0.123".
    /// </summary>
    static string Format(float value) => value.ToString("0.###", CultureInfo.InvariantCulture);

    static void Build(string sceneName)
    {
        // Set before the objects are built. Any other name builds an empty scene but is still
        // recorded and announced.
        scene = sceneName;
        Console.WriteLine("Scene loaded: " + sceneName);
        if (sceneName == "Main")
        {
            new GameObject("Menu").AddComponent<MainM>();
        }
        else if (sceneName == "lvl1")
        {
            BuildLevel();
        }
        else if (sceneName == "NewMod!")
        {
            BuildNewMode();
        }
    }

    static GameObject Make(string name, float x = 0, float y = 0, bool active = true, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, 0);
        // Inactive objects get no frames, so their scripts do not start until they are activated.
        made.SetActive(active);
        return made;
    }

    // A blank map section, kept out of the scene as a prefab is.
    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        // The GameObject constructor adds every object to Engine.objects, so the prefab is taken
        // out again. It then gets no frames and serves only as a template; its copies made by
        // Instantiate join the scene.
        Engine.objects.Remove(prefab);
        return prefab;
    }

    // The death menu with its script, the death sound and the splash, hidden until a death shows them.
    static (GameObject, GameObject, GameObject) DeathObjects<T>() where T : MonoBehaviour, new()
    {
        // All three start hidden. They come back as menu, sound and splash, in the order the
        // callers deconstruct them.
        var menu = Make("DeathMenu", active: false);
        menu.AddComponent<T>();
        return (menu, Make("DeathSound", active: false), Make("DeathSplash", active: false));
    }

    // The camera, and the marker that its map spawner keeps ahead of it.
    static GameObject MainCamera(out GameObject marker)
    {
        // The marker starts 4 units above the origin. The tests expect the first map section once
        // the camera passes it.
        marker = Make("CamReach", 0, 4);
        var camera = Make("MainCamera", tag: "MainCamera");
        // Make puts the camera at z 0, and it is then moved back to z -10.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        return camera;
    }

    static void BuildLevel()
    {
        // Player and TestPlayer share one menu, sound and splash, so either death shows the same
        // three objects.
        var (menu, sound, splash) = DeathObjects<DeathMenu>();

        var player = Make("Player");
        var climber = player.AddComponent<Player>();
        // With these values, the tests expect the speed to go 2, 3, 4.5 and 6.75 as the player
        // passes y 3, 6 and 10.5.
        climber.MovSpeed = 2;
        climber.SpeedMultiplier = 1.5f;
        climber.SpeedIncreaseMileStons = 3;
        climber.smoothTime = 0.3f;
        climber.menuUp = menu;
        climber.SoundOfDeath = sound;
        climber.DeathSplash = splash;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<TrailRenderer>();
        player.AddComponent<Collider2D>();

        var testPlayer = Make("TestPlayer");
        var tester = testPlayer.AddComponent<Playertest2>();
        tester.MovSpeed = 2;
        tester.SpeedMultiplier = 1.5f;
        tester.SpeedIncreaseMileStons = 3;
        tester.smoothTime = 0.3f;
        tester.menuUp = menu;
        tester.SoundOfDeath = sound;
        tester.DeathSplash = splash;
        // The slider sits on TestPlayer itself, with a range of 0 to 2.
        tester.MOVS = testPlayer.AddComponent<Slider>();
        tester.MOVS.maxValue = 2;
        testPlayer.AddComponent<Rigidbody2D>();
        testPlayer.AddComponent<TrailRenderer>();
        testPlayer.AddComponent<Collider2D>();

        var oldPlayer = Make("OldPlayer");
        var old = oldPlayer.AddComponent<NewOldContMov>();
        old.BallSpeed = 2;
        old.smoothTime = 0.3f;
        oldPlayer.AddComponent<Rigidbody2D>();

        var camera = MainCamera(out GameObject marker);
        var follow = camera.AddComponent<CAMFOLLOW>();
        // Only Player is followed; TestPlayer and OldPlayer are not.
        follow.target = player.transform;
        follow.yMax = 1000;
        var spawner = camera.AddComponent<Spawnmap>();
        spawner.TheMap = new[] { Prefab("MapA"), Prefab("MapB") };
        // One marker serves as both camReach and SpawnPooint.
        spawner.camReach = spawner.SpawnPooint = marker;
        spawner.DistanceBetween = 6;

        var timer = Make("Timer");
        var clock = timer.AddComponent<Timer>();
        // Both texts are on the same object. GetComponents returns them in the order they were
        // added, so index 0 is the running time and index 1 the best time.
        clock.TimerText = timer.AddComponent<Text>();
        clock.BestTime = timer.AddComponent<Text>();

        var point = Make("Point", 0, 2);
        // Given the Player script, not TestPlayer's.
        point.AddComponent<Points>().PLayerClaas = climber;
        point.AddComponent<Collider2D>();

        var energy = Make("Energy");
        var bar = energy.AddComponent<Slider>();
        bar.maxValue = 2;
        var drain = energy.AddComponent<slidermainess>();
        drain.slider = bar;
        drain.PlayerD = player;
        drain.SoundOFDeath = sound;
        drain.Window = menu;

        var fuel = Make("Fuel", 1, 3);
        // The pickup holds the energy script, not the slider.
        fuel.AddComponent<PickUpTheF>().SlPOS = drain;
        fuel.AddComponent<Collider2D>();

        Make("Enemy", -1, 5, tag: "Enemy").AddComponent<Collider2D>();
    }

    static void BuildNewMode()
    {
        var (menu, sound, splash) = DeathObjects<NewModDeathM>();

        var player = Make("Player");
        var runner = player.AddComponent<midLR>();
        // All three lane scripts start in the middle lane, matching their start at x 0.
        runner.IsMiddle = true;
        runner.Speed = 2;
        runner.NewmenuUp = menu;
        runner.SoundOfDeath = sound;
        runner.splass = splash;
        player.AddComponent<Collider2D>();

        var lanePlayer = Make("LanePlayer");
        var lanes = lanePlayer.AddComponent<PlayerNewMod>();
        lanes.IsMiddle = true;
        lanes.MovSpeed = 2;
        lanes.SpeedMultiplier = 1.5f;
        lanes.SpeedIncreaseMileStons = 3;
        lanes.NewmenuUp = menu;
        lanes.SoundOfDeath = sound;
        lanes.splass = splash;
        lanePlayer.AddComponent<Rigidbody2D>();
        lanePlayer.AddComponent<Collider2D>();

        Make("SwipePlayer").AddComponent<SwipeMove>().IsMiddle = true;

        var button = Make("Button", 0, -1).AddComponent<LEFTBUTT>();
        button.IsMiddle = true;
        button.speed = 60;

        var camera = MainCamera(out GameObject marker);
        // The camera follows the runner named Player, not LanePlayer. The background below follows
        // it too.
        camera.AddComponent<tar>().target = player.transform;
        var spawner = camera.AddComponent<mapS>();
        spawner.MapS = new[] { Prefab("MapA"), Prefab("MapB") };
        // As in the level, one marker serves as both camReach and PosSpawn.
        spawner.camReach = spawner.PosSpawn = marker;
        spawner.Distance = 6;

        Make("Background").AddComponent<tar2>().target = player.transform;

        var timer = Make("Timer");
        var clock = timer.AddComponent<TimeBestC>();
        // Same order as in the level: index 0 is the running time and index 1 the best time.
        clock.TimerTextNew = timer.AddComponent<Text>();
        clock.BestTimeNew = timer.AddComponent<Text>();

        Make("Enemy", 1, 8, tag: "Enemy").AddComponent<Collider2D>();
    }
}
