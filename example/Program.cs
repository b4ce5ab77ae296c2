// The host: plays the device for the game. It builds each scene as the Unity editor would have saved it (the
// objects that the scripts look up and the values of the inspector, with blank placeholder art), runs the
// frames and feeds the typed commands of standard input, printing the screen after each. See README.md.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program {
    public static void Main() {
        Run(Console.In);
    }

    /// <summary>
    /// Reads commands until the input ends or a script sets Engine.quit, which is checked before
    /// each read, then saves PlayerPrefs once, whichever way the loop ended.
    /// </summary>
    public static void Run(TextReader input) {
        Start();
        string line;
        while (!Engine.quit && (line = input.ReadLine()) != null) Command(line);
        PlayerPrefs.Save();
    }

    // Loads InitializeScene and runs its frame, which opens the menu, and the menu's first frame.
    public static void Start() {
        // The builders must be registered before Engine.Start, whose Load calls scenes[level]() at
        // once; InitializeScene holds only an object named Scripts with an InitializeScript.
        Engine.scenes["InitializeScene"] = () => new GameObject("Scripts").AddComponent<InitializeScript>();
        Engine.scenes["MenuScene"] = MenuScene;
        Engine.scenes["HelpScene"] = HelpScene;
        Engine.scenes["GameScene"] = GameScene;
        Engine.Start("InitializeScene");
        Frames(2);
        PrintScreen();
    }

    // One typed command; a tap, a key or a hit takes a frame, and one more to show what it did.
    public static void Command(string line) {
        // Only the first space splits, so the argument keeps its inner spaces, as touch needs for
        // "x y"; an empty line gives the command "" and is reported as unknown.
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0]) {
            case "wait":
                // Seconds become frames of 0.02 s each: "wait 1.5" runs 75 frames and "wait 0.1"
                // runs 5; a negative time runs none.
                Frames((int)Math.Round(Number(arg) * 50));
                break;
            case "tap":
                // Engine.Frame clears GUI.tapped right after OnGUI, so only the first frame's
                // buttons can answer the tap; the second frame redraws after whatever the tap
                // changed.
                GUI.tapped = arg;
                Frames(2);
                break;
            case "key":
                // The name must match a KeyCode member exactly or Enum.Parse throws; Input.down is
                // cleared after each frame, so the key counts as down in the first frame only.
                Input.down.Add((KeyCode)Enum.Parse(typeof(KeyCode), arg));
                Frames(2);
                break;
            case "touch":
                string[] xy = arg.Split(' ');
                // touch, release and axis run no frame: they only set input that stays until
                // changed, so a wait or another command must follow for scripts to read it. Fewer
                // than two numbers throws.
                Input.touches = new[] { new Touch { position = new Vector2(Number(xy[0]), Number(xy[1])) } };
                break;
            case "release":
                Input.touches = new Touch[0];
                break;
            case "axis":
                Input.vertical = Number(arg);
                break;
            case "hit":
                // Names are split on the comma and trimmed, as in "hit spacecraft,
                // asteroid(Clone)"; Find takes the first scene object with that name and never a
                // prefab.
                GameObject[] pair = arg.Split(',').Select(n => GameObject.Find(n.Trim())).ToArray();
                if (pair.Length != 2 || pair.Contains(null)) {
                    Console.WriteLine("no such pair of objects: " + arg);
                    break;
                }
                // Collide delivers OnCollisionEnter2D to both objects at once, outside any frame;
                // the two frames after it let the scripts react and redraw.
                Engine.Collide(pair[0], pair[1]);
                Frames(2);
                break;
            case "look":
                // Lists each scene object with a SpriteRenderer, its world position to two
                // decimals with a dot as separator whatever the system culture.
                foreach (GameObject o in Engine.objects.Where(o => o.GetComponent<SpriteRenderer>() != null)) {
                    Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} at ({1:F2}, {2:F2}), sprite {3}", o.name, o.transform.position.x, o.transform.position.y, o.GetComponent<SpriteRenderer>().sprite.name));
                }
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
        PrintScreen();
    }

    /// <summary>
    /// Invariant culture, so "0.5" reads as one half on any system; text that is not a number
    /// throws FormatException.
    /// </summary>
    static float Number(string text) {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Frames(int count) {
        // Stops as soon as a frame sets Engine.quit, so the rest of the count never runs.
        for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
    }

    static void PrintScreen() {
        // GUI.drawn is cleared before each OnGUI, so the line shows the scene name and only what
        // the last frame drew, each item after one space.
        Console.WriteLine("== " + Application.loadedLevelName + string.Concat(GUI.drawn.Select(d => " " + d)));
    }

    static GUIStyle Font() {
        return new GUIStyle { fontSize = 24 };
    }

    /// <summary>
    /// The scene's camera also carries the music; the AudioSource is returned, and the Camera is
    /// reached through that source's GetComponent, as GameScene does.
    /// </summary>
    static AudioSource Camera() {
        GameObject camera = new GameObject("Main Camera");
        camera.transform.localPosition = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        return camera.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Width and height become the sprite's bounds in world units; the sprite takes the object's
    /// name, which look prints.
    /// </summary>
    static GameObject Sprite(string name, float width, float height) {
        GameObject o = new GameObject(name);
        o.AddComponent<SpriteRenderer>().sprite = new Sprite(name, width, height);
        return o;
    }

    // The two background layers; each leapfrogs back to its start once it has scrolled its width to the left.
    static void Background<T>(Action<T, float, string> set) where T : MonoBehaviour, new() {
        set(Sprite("stars", 20.48f, 10.24f).AddComponent<T>(), 0.01f, "stars");
        set(Sprite("planets", 20.48f, 10.24f).AddComponent<T>(), 0.02f, "planets");
    }

    static void MenuBackground() {
        // Both layers sit at z 10; planets get twice the speed value of stars.
        Background<MenuScrollScript>((s, speed, layer) => { s.speed = speed; s.layername = layer; s.positionvector = new Vector3(0, 0, 10); });
    }

    static void MenuScene() {
        AudioSource music = Camera();
        MenuGUIScript menu = new GameObject("Scripts").AddComponent<MenuGUIScript>();
        menu.gameskin = new GUISkin();
        menu.bigFont = Font();
        menu.bgmusic = music;
        menu.play = new Texture("play");
        menu.exit = new Texture("exit");
        menu.musicon = new Texture("musicon");
        menu.musicoff = new Texture("musicoff");
        menu.help = new Texture("help");
        menu.playgames = new Texture("playgames");
        menu.back = new Texture("back");
        MenuBackground();
    }

    static void HelpScene() {
        AudioSource music = Camera();
        HelpGUIScript help = new GameObject("Scripts").AddComponent<HelpGUIScript>();
        help.gameskin = new GUISkin();
        help.bigFont = Font();
        help.bgmusic = music;
        help.back = new Texture("back");
        MenuBackground();
    }

    static void GameScene() {
        AudioSource music = Camera();
        GameObject scripts = new GameObject("Scripts");
        GUIScript gui = scripts.AddComponent<GUIScript>();
        ScoreScript score = scripts.AddComponent<ScoreScript>();
        SpawnScript spawn = scripts.AddComponent<SpawnScript>();
        new GameObject("Foreground");
        Background<ScrollScript>((s, speed, layer) => { s.speed = speed; s.layername = layer; s.positionvector = new Vector3(0, 0, 10); });

        // Built by Debris, the ship also has a Rigidbody2D and a DebrisScript on layer 0; turned
        // 270 degrees about z, its transform.right is (0, -1), pointing down the screen.
        GameObject ship = Debris("spacecraft", 0);
        ship.transform.localPosition = new Vector3(-6.739387f, 0, 0);
        ship.transform.localEulerAngles = new Vector3(0, 0, 270);
        ControlScript control = ship.AddComponent<ControlScript>();
        control.speed = new Vector2(0, 5);
        // Camera() returned the AudioSource, so the Camera is fetched from the same object;
        // GUIScript is handed this same camera below.
        control.maincamera = music.GetComponent<Camera>();
        control.guiscript = gui;
        control.spacecraft_destroyed = new Sprite("spacecraft_destroyed", 1, 1);
        // The particle systems are children of the ship, so they keep their place on it as it
        // moves and turns.
        control.RCS1 = Particles("RCS1", ship);
        control.RCS2 = Particles("RCS2", ship);
        control.explosion1 = Particles("explosion1", ship);
        control.explosion2 = Particles("explosion2", ship);

        gui.maincamera = control.maincamera;
        gui.spacecraft = ship.transform;
        gui.scoreScript = score;
        gui.gameskin = new GUISkin();
        gui.bigFont = Font();
        gui.smallFont = Font();
        gui.play = new Texture("play");
        gui.pause = new Texture("pause");
        gui.restart = new Texture("restart");
        gui.menu = new Texture("menu");
        score.controlScript = control;
        score.guiScript = gui;

        spawn.cubesat = Spawned("cubesat");
        spawn.comsat = Spawned("comsat", Part("comsatdish", 0.5f, 0, true));
        spawn.station = Spawned("module1");
        spawn.scrap1 = Spawned("scrapmetal1");
        spawn.scrap2 = Spawned("scrapmetal2");
        spawn.scrap3 = Spawned("scrapmetal3");
        spawn.scrap4 = Spawned("scrapmetal4");
        spawn.asteroid = Spawned("asteroid");
        spawn.asteroid2 = Spawned("asteroid2");
        spawn.rocket = Spawned("rocket");
        spawn.sat2 = Spawned("sat2", Part("solar panel left", 0, 0.6f, false), Part("solar panel right", 0, -0.6f, false));
        spawn.tank = Spawned("tank");
        spawn.dish = Spawned("dish");
        spawn.bigsat = Spawned("bigsat");
        spawn.sputnik = Spawned("sputnik", Part("sputnik_antenna", -0.5f, 0, true));
    }

    static GameObject Debris(string name, int layer) {
        GameObject o = Sprite(name, 1, 1);
        o.layer = layer;
        o.AddComponent<Rigidbody2D>();
        o.AddComponent<DebrisScript>();
        return o;
    }

    static GameObject Particles(string name, GameObject parent) {
        GameObject o = new GameObject(name);
        o.AddComponent<ParticleSystem>();
        o.transform.SetParent(parent.transform);
        return o;
    }

    // A part held on by a joint, on layer 8, that debris can knock off; a light blinks on some.
    static GameObject Part(string name, float x, float y, bool light) {
        // The part is made top-level first; its (x, y) becomes an offset from the debris once
        // Spawned sets the parent, since the internal SetParent keeps local values: comsatdish
        // ends at world (12.5, 0).
        GameObject part = Debris(name, 8);
        part.transform.localPosition = new Vector3(x, y, 0);
        Particles("Small Explosion", part);
        // Play marks the Light system as playing; Instantiate clones components field by field, so
        // every copy starts out playing too.
        if (light) Particles("Light", part).particleSystem.Play();
        return part;
    }

    /// <summary>
    /// Builds one prefab: a Debris at (12, 0) with a RandomizeScript, holding its parts as
    /// children, to serve as a template for Object.Instantiate.
    /// </summary>
    static GameObject Spawned(string name, params GameObject[] parts) {
        GameObject o = Debris(name, 0);
        o.transform.localPosition = new Vector3(12, 0, 0);
        o.AddComponent<RandomizeScript>();
        foreach (GameObject part in parts) part.transform.SetParent(o.transform);
        // Prefab takes the object and its children out of Engine.objects, so GameObject.Find and
        // the frame loop skip them; only copies made by Instantiate join the scene.
        return Engine.Prefab(o);
    }
}
