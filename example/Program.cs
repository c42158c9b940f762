// The host's part, as Unity would play it: blank placeholder assets, the scenes "select" and "main"
// built in code as their scene files would hold them, then frames of 1/60 s and typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// These prefabs are built once in Setup. Host.Put marks them as assets, so Host.Load, which
    /// destroys only Host.Objects, keeps them across scene loads, and every BuildMain run hands on
    /// the same ones.
    /// </summary>
    static GameObject whenKillOne, scoreEffect1, scoreEffect2Big, poem1, poem2;
    static Sprite[] digits;

    /// <summary>
    /// Setup has to run before Host.Load, because Load looks up the builders that Setup registers.
    /// One frame is stepped so the select scene's scripts get Start and Update before the first
    /// command. Reading stops once Host.Quitted is set, and if input ends first, Application.Quit
    /// is called.
    /// </summary>
    static void Main()
    {
        Setup();
        Host.Load("select");
        Host.Step(1 / 60f);
        string line;
        while (!Host.Quitted && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Command(line);
        }
        if (!Host.Quitted) Application.Quit();
    }

    // Placeholder assets and prefabs, and the scenes by name.
    public static void Setup()
    {
        // The Animator stub takes a state's length from StateLengths: 1 s for "rShowPoetry" and
        // 0.3 s for "Add2". Any other state gets 0.
        Host.StateLengths["rShowPoetry"] = 1;
        Host.StateLengths["Add2"] = 0.3f;
        digits = "0123456789.-".Select(c => Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero)).ToArray();
        whenKillOne = Prefab("WhenKillOne");
        // TurnTo goes on the prefab, so each copy made from it carries its own TurnTo, since
        // Host.Copy recreates every component.
        whenKillOne.AddComponent<TurnTo>();
        scoreEffect1 = Prefab("ScoreEffect1");
        scoreEffect2Big = Prefab("ScoreEffect2Big");
        poem1 = PoemText("PoemText1");
        poem2 = PoemText("PoemText2");
        Host.AddScene("select", BuildSelect);
        Host.AddScene("main", BuildMain);
    }

    public static void Command(string line)
    {
        string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // Each command parses its numbers before it changes any input or steps a frame, so a bad
        // number only prints the message.
        try { Command(w); }
        catch (FormatException) { Console.WriteLine("could not read the numbers in: " + line); }
    }

    static void Command(string[] w)
    {
        // Empty input switches on "", and a known word with the wrong count of arguments fails its
        // when clause; both end in default.
        switch (w.Length > 0 ? w[0] : "")
        {
            // The button is held for one frame and released on the next. Host.Step sees a down
            // edge, and the click raycast at Mouse (screen pixels), then an up edge. Mouse keeps
            // its position afterwards.
            case "click" when w.Length == 3:
                Host.Mouse = new Vector3(Num(w[1]), Num(w[2]), 0);
                Host.Buttons[0] = true;
                Host.Step(1 / 60f);
                Host.Buttons[0] = false;
                Host.Step(1 / 60f);
                break;
            // This is the same two-frame edge for a key by Unity key name, e.g. "key space": down
            // on the first frame, released on the second.
            case "key" when w.Length == 2:
                Host.Keys.Add(w[1]);
                Host.Step(1 / 60f);
                Host.Keys.Remove(w[1]);
                Host.Step(1 / 60f);
                break;
            // The optional fourth word is sent as an int argument, else no argument is sent. A
            // missing object prints a message and steps no frame.
            case "press" when w.Length == 3 || w.Length == 4:
                GameObject target = GameObject.Find(w[1]);
                if (target == null) { Console.WriteLine("no active object named " + w[1]); return; }
                target.SendMessage(w[2], w.Length == 4 ? (object)int.Parse(w[3], CultureInfo.InvariantCulture) : null);
                Host.Step(1 / 60f);
                break;
            // Host.Run rounds seconds times 60 to whole frames: "wait 0.5" steps 30 frames, and
            // "wait 0.005" steps none.
            case "wait" when w.Length == 2:
                Host.Run(Num(w[1]));
                break;
            case "show":
                Show();
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Console.WriteLine("unknown command: " + string.Join(" ", w) + " (click X Y, key NAME, press OBJECT METHOD [INT], wait SECONDS, show, quit)");
                break;
        }
    }

    static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    // The scene's name, then every active object at its screen position, with its text.
    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName);
        Camera cam = Camera.main;
        foreach (GameObject g in Host.Objects.Where(g => g.activeInHierarchy))
        {
            // The offset from the camera is scaled by k pixels per world unit, the orthographic
            // size being half the view's height in units. With a screen 600 high and size 5, k is
            // 60, so an object at (1, 2) with the camera at x, y 0 prints at (width/2 + 60, 420).
            // Depth is dropped.
            Vector3 p = g.transform.position - cam.transform.position;
            float k = Screen.height / (2 * cam.orthographicSize);
            Text text = g.GetComponent<Text>();
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} ({1:0}, {2:0}){3}", g.name,
                Screen.width / 2f + p.x * k, Screen.height / 2f + p.y * k, text == null ? "" : " \"" + text.text.Replace("\n", "|") + "\""));
        }
    }

    /// <summary>
    /// The object is stored under "prefabs/NAME" for Resources.Load. Host.Put marks it and its
    /// children as assets, which keeps them out of Host.Objects and out of the host's search for
    /// active objects.
    /// </summary>
    static GameObject Prefab(string name) { return Host.Put("prefabs/" + name, new GameObject(name)); }

    static GameObject PoemText(string name)
    {
        GameObject g = Prefab(name);
        // TextShowEffect.SetOrigin looks up LimitText on each copy of this prefab, and
        // TextShowEffect.Update reads its Over, so the prefab must carry one.
        LimitText limit = g.AddComponent<LimitText>();
        limit.Shower = g.AddComponent<Text>();
        limit.ShowOneTextPerSecond = 10;
        return g;
    }

    static GameObject Make(string name, Transform parent, float x, float y)
    {
        GameObject g = new GameObject(name);
        // worldPositionStays is false and localPosition comes after it, so x and y are relative to
        // the parent. With a null parent they are world coordinates.
        g.transform.SetParent(parent, false);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static T Make<T>(string name, Transform parent, float x, float y) where T : Component
    {
        return Make(name, parent, x, y).AddComponent<T>();
    }

    static Text Label(string name, Transform parent, float x, float y, string text)
    {
        Text t = Make<Text>(name, parent, x, y);
        t.text = text;
        return t;
    }

    static AudioSource Music(string name, Transform parent, float seconds)
    {
        AudioSource a = Make<AudioSource>(name, parent, 0, 0);
        // The clip has seconds times 44100 samples at 44100 Hz, so it is that many seconds long: 8
        // gives 352800 samples, which is 8 s.
        a.clip = AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
        a.loop = true;
        // The source plays from build time. The host advances only AudioSources on active objects,
        // so one under an inactive object stands still until it is activated.
        a.Play();
        return a;
    }

    static void MakeCamera()
    {
        GameObject cam = Make("MainCamera", null, 0, 0);
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioListener>();
    }

    static void BuildSelect()
    {
        MakeCamera();
        ChooseActor choose = Make<ChooseActor>("ChooseActor", null, 0, 0);
        choose.Positions = new float[] { -200, 0, 200 };
        // The cast to RectTransform works only because the RectTransform type is given when the
        // object is created.
        choose.handle = (RectTransform)new GameObject("Handle", typeof(RectTransform)).transform;
        choose.LeftButton = Make<Button>("Left", null, -4, -3);
        choose.RightButton = Make<Button>("Right", null, 4, -3);
    }

    /// <summary>
    /// Poem, GamePlay, Pause and EndPoem start inactive. Host.Load awakens only active objects and
    /// Host.Step skips inactive ones, so nothing under them gets Awake, Start or Update at load.
    /// </summary>
    static void BuildMain()
    {
        MakeCamera();
        GameSystem game = Make<GameSystem>("GameSystem", null, 0, 0);
        game.gameObject.AddComponent<MultiMouseDown>();
        BGMManger bgm = Make<BGMManger>("BGMManger", null, 0, 0);
        bgm.LevelBGM = Enumerable.Range(0, 4).Select(i => Music("Level" + i, bgm.transform, 8).gameObject).ToArray();
        bgm.StartBGM = Music("StartBGM", bgm.transform, 8).gameObject;
        bgm.StartBGM.SetActive(false);
        bgm.PoetryBGM = Music("PoetryBGM", bgm.transform, 8).gameObject;
        bgm.PoetryBGM.SetActive(false);
        Make<SaveBox1>("SaveBox1", null, 0, 0);

        Transform title = Label("Title", null, 0, 2, "Fires").transform;
        GameObject poem = Make("Poem", null, 0, 0);
        poem.SetActive(false);
        Animator poetryAnimator = poem.AddComponent<Animator>();
        GridLayoutGroup grid = Make<GridLayoutGroup>("Grid", poem.transform, 0, 1);
        grid.cellSize = new Vector2(40, 40);
        TextShowEffect show = grid.gameObject.AddComponent<TextShowEffect>();
        show.makeObject = poem1;
        show.Origin = "Embers wake\nand rise";
        GameObject next = Label("NextButton", poem.transform, 4, -4, "Next").gameObject;
        next.SetActive(false);
        // The button starts inactive; TextShowEffect.Update turns it on once the LimitText of its
        // copy reports Over.
        show.RestartButton = next;
        NextTalk talk = Make<NextTalk>("Talk", poem.transform, 0, 0);
        talk.aTextShowEffect = show;
        talk.newText = poem2;
        talk.OriginNext = "Rain comes\nputs them out";
        talk.Index = 1;
        talk.grid = grid;
        talk.restartButton = next;
        talk.gear = Make("Gear", poem.transform, -4, -4);

        GameObject play = Make("GamePlay", null, 0, 0);
        play.SetActive(false);
        float[] xs = { -4, -1.5f, 1, 3.5f };
        for (int i = 0; i < xs.Length; i++)
        {
            Target fire = Make<Target>("Fire" + (i + 1), play.transform, xs[i], 1);
            fire.Spec = i == 3 ? 1 : 0;
            // The 2D collider is what Physics2D.Raycast can hit when Host.Step handles a click.
            fire.gameObject.AddComponent<BoxCollider2D>();
            fire.gameObject.AddComponent<Fire>();
        }
        game.ScoreText = Label("Score", play.transform, -5, 4, "0");
        game.TimeText = Label("Time", play.transform, 5, 4, "30");
        game.Clock = Make<Image>("Clock", play.transform, 5, 3);
        game.meterPlate1 = Make("Meter1", play.transform, -5, -4);
        game.meterPlate2 = Make("Meter2", play.transform, -5, -4);
        game.meterPlate3 = Make("Meter3", play.transform, -5, -4);
        game.shine = Make("Shine", play.transform, -5, -4);
        game.shine.SetActive(false);
        game.ScoreGet = Make("ScoreGet", play.transform, 0, 3);
        game.ScoreGet.SetActive(false);
        game.ScoreEffect3Big = Make("ScoreEffect3Big", play.transform, 0, 3);
        game.ScoreEffect3Big.SetActive(false);
        game.Finger = Make("Finger", play.transform, 0, -2);
        game.FireBar = Make("FireBar", play.transform, 0, -4);
        game.Skill = Make("Skill", play.transform, 4, -4);
        game.GameWord = Label("GameWord", play.transform, 0, 4, "Put out the fires").gameObject;
        game.TargetTo = Make("Sun", play.transform, 6, 4);
        game.pauseGObj = Label("Pause", null, 0, 0, "Paused").gameObject;
        game.pauseGObj.SetActive(false);
        game.mPoetry = Label("EndPoem", null, 0, 0, "Ash and quiet").gameObject;
        game.mPoetry.SetActive(false);
        game.WhenKillOne = whenKillOne;
        game.ScoreEffect1 = scoreEffect1;
        game.ScoreEffect2Big = scoreEffect2Big;
        // Both boxes share the centre, and DeathRange reaches 1 unit further than MoveRange on
        // each side in x and y.
        game.MoveRange = Make<BoxCollider>("MoveRange", null, 0, 0);
        game.MoveRange.GetComponent<BoxCollider>().size = new Vector3(12, 8, 1);
        game.DeathRange = Make<BoxCollider>("DeathRange", null, 0, 0);
        game.DeathRange.GetComponent<BoxCollider>().size = new Vector3(14, 10, 1);
        game.TimeEM = Make<TimeEffectManager>("TimeEffectManager", null, 0, 0);
        game.aBGMManger = bgm;
        // 22050 samples at 44100 Hz make a 0.5 s clip; the start sound near the end is 44100
        // samples, which is 1 s.
        game.destroy_fire = AudioClip.Create("destroy_fire", 22050, 1, 44100, false);

        CharaterSwitch actors = Make<CharaterSwitch>("Actors", play.transform, -5, -2);
        actors.actorz = Enumerable.Range(0, 3).Select(i => Make("Actor" + i, actors.transform, 0, 0)).ToArray();
        actors.skillz = actors.actorz.Select(a => Make<SkillA>("SkillA", a.transform, 0, 0).gameObject).ToArray();

        ScoreCounter counter = Make<ScoreCounter>("ScoreCounter", play.transform, -5, 3);
        counter.animator = counter.gameObject.AddComponent<Animator>();
        counter.number = counter.gameObject.AddComponent<ImageNumberRenderer>();
        counter.number.resource = digits;
        // The three digit images step 0.3 to the left: Digit0 is rightmost at x 0 and Digit2 sits
        // at -0.6, relative to the counter.
        counter.number.smallRenderer = Enumerable.Range(0, 3).Select(i => Make<Image>("Digit" + i, counter.transform, -0.3f * i, 0)).ToArray();

        FirstHandle first = Make<FirstHandle>("FirstHandle", null, 0, 0);
        first.PoetryAr = poetryAnimator;
        first.StartPoetry = poem;
        first.GameFace = title.gameObject;
        first.GamePlay = play;
        first.game = game;
        first.bgm = bgm;
        first.StartSound = AudioClip.Create("start", 44100, 1, 44100, false);
        talk.aFirstHandle = first;
    }
}
