/*
 * Checks the cursor, virtual mouse, saving, sequencer and movement scripts one component at a
 * time. Each test starts a fresh world with Play.New, attaches the component to an object from
 * Play.Make, sets the host's mouse, buttons, keys or scroll, and advances time with Host.Step or
 * Host.Run before reading results. Frame builds a sprite sheet for the cursor frames. Control
 * makes a TransformControl moving 60 units per second, and Key holds a key for one 1/60 s step, so
 * each key press moves a Translate subject one unit. The launch-count test opens the same
 * temporary prefs file twice to act as two launches.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class InputTests
{
    /// <summary>
    /// Builds a 4×2 sheet whose right half (x 2 and 3) has colour c and whose left half is black,
    /// then cuts a 2×2 sprite from the right half, so a frame read from the right place holds only
    /// c.
    /// </summary>
    static Sprite Frame(Color c)
    {
        Texture2D sheet = new Texture2D(4, 2);
        Color[] pixels = new Color[8];
        for (int i = 0; i < 8; i++) pixels[i] = i % 4 >= 2 ? c : new Color(0, 0, 0);
        sheet.SetPixels(pixels);
        return Sprite.Create(sheet, new Rect(2, 0, 2, 2), Vector2.zero);
    }

    [Fact]
    public void CursorDrawsItsAnimationFrameAtTheMouse()
    {
        Play.New();
        CursorLogic logic = Play.Make("cursor").AddComponent<CursorLogic>();
        // Two frames, red then green, let the test see the animation advance.
        logic.machin.AnimationSprites = new[] { Frame(new Color(1, 0, 0)), Frame(new Color(0, 1, 0)) };
        logic.HotPointMultiply = new Vector2(0.5f, 0.5f);
        logic.gameObject.AddComponent<CursorDraw>().CursorLogic = logic;
        Host.Mouse = new Vector3(100, 500, 0);
        Host.Step(0.05f);
        Assert.False(Cursor.visible);
        // The GUI rectangle is measured from the top: y = 600 − 500 = 100, and the 0.5 hot point
        // of the 2-pixel frame moves it back by 1, giving (99, 99, 2, 2).
        Assert.Equal(new Rect(99, 99, 2, 2), GUI.drawn[0].Key);
        Texture2D first = (Texture2D)GUI.drawn[0].Value;
        // Pixel 3 of the drawn texture is red, so the frame came from the coloured half of the
        // sheet and was applied.
        Assert.Equal(new Color(1, 0, 0), first.GetPixels()[3]);
        Assert.True(first.applied);
        Host.Step(0.1f);
        // 0.1 s later the second, green frame is drawn.
        Assert.Equal(new Color(0, 1, 0), ((Texture2D)GUI.drawn[1].Value).GetPixels()[0]);
        logic.UseSystem = true;
        Host.Step(0.1f);
        // UseSystem brings the system cursor back.
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void VirtualMouseEasesToTheMouseAndTheTesterReadsIt()
    {
        Play.New();
        Play.Camera();
        VirtualMouse aim = Play.Make("aim").AddComponent<VirtualMouse>();
        Test.MouseTester tester = aim.gameObject.AddComponent<Test.MouseTester>();
        Host.Mouse = new Vector3(460, 360, 0);
        Host.Buttons[1] = true;
        Host.Scroll = 0.5f;
        Host.Run(1);
        Assert.False(Cursor.visible);
        // On the 800×600 screen, an orthographic camera of size 5 at the origin gives k = 10/600,
        // so the mouse at (460, 360) maps to ((460 − 400)k, (360 − 300)k) = (1, 1). After 1 s the
        // virtual mouse has eased all the way there.
        Assert.Equal(new Vector3(1, 1, 0), aim.transform.position);
        // The tester flips y to count from the top (600 − 360 = 240). It divides by 40 and 30
        // pixels per unit for Max (11.5, 8) and by the screen size for Mul (460/800, 240/600).
        Assert.Equal(new Vector2(460, 240), tester.Pixel);
        Assert.Equal(new Vector2(11.5f, 8), tester.Max);
        Assert.Equal(new Vector2(0.575f, 0.4f), tester.Mul);
        // Button 1 reads as the right button.
        Assert.True(tester.Right && !tester.Left && tester.WheelRolling);
        Assert.Equal(30, tester.Wheel, 3);
        VirtualMouse shown = Play.Make("shown").AddComponent<VirtualMouse>();
        // With ShowSystemMouse set, the system cursor is shown again.
        shown.ShowSystemMouse = true;
        shown.NoCursor = new Texture2D(1, 1);
        Host.Step(0.1f);
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void SaveDataCountsLaunchesAndKeepsTheTimePlayed()
    {
        // A unique temporary prefs file keeps these two launches apart from other tests.
        string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        Play.New(prefs);
        SaveBox1 first = Play.Make("save").AddComponent<SaveBox1>();
        int test1 = MainSave.mainSaveData.test1;
        SaveStorage.InTimeSave = false;
        Assert.Equal(1, first.OpenGameCount);
        Assert.Equal(TimeSpan.Zero.ToString(), first.MaxPlayDateDelta);
        Host.Run(2);
        // Quitting and starting a new world on the same prefs file act as a second launch: the
        // count reaches 2, about 2 s of play is kept, and the gap between launches is above zero.
        Application.Quit();
        Play.New(prefs);
        SaveBox1 second = Play.Make("save").AddComponent<SaveBox1>();
        Assert.True(second.PlayedOne);
        Assert.Equal(2, second.OpenGameCount);
        Assert.Equal(2, second.PlayeingTime, 1);
        Assert.True(TimeSpan.Parse(second.MaxPlayDateDelta) > TimeSpan.Zero);
        // In memory, test1 is one ahead of the stored main record, which keeps the earlier value
        // and five Scorez entries.
        Assert.Equal(test1 + 1, MainSave.mainSaveData.test1);
        Assert.Equal(test1, SaveStorage.LoadData<MainSave.SaveData>("main").test1);
        Assert.Equal(5, SaveStorage.LoadData<MainSave.SaveData>("main").Scorez.Length);
    }

    [Fact]
    public void SaveStorageRoundTripsAndStorageMirrorsItsSettings()
    {
        Play.New();
        Storage mirror = Play.Make("storage").AddComponent<Storage>();
        Host.Step(0.1f);
        // A new Storage mirrors the default settings, with immediate saving on and debug off;
        // writeDebugMode reaches SaveStorage on the next step.
        Assert.True(mirror.InTimeSave && !mirror.DebugMode);
        mirror.writeDebugMode = true;
        Host.Step(0.1f);
        Assert.True(SaveStorage.DebugMode);
        GameObject g = Play.Make("box", 1, 2);
        g.transform.rotation = Quaternion.Euler(0, 0, 90);
        SaveStorage.TransformAndRotation data = new SaveStorage.TransformAndRotation();
        data.From(g);
        SaveStorage.SaveData("box", data);
        SaveStorage.SaveBool("b", true);
        SaveStorage.SaveInt("i", 3);
        SaveStorage.SaveFloat("f", 1.5f);
        SaveStorage.SaveString("s", "text");
        GameObject h = Play.Make("other");
        // TransformAndRotation copies the name, position and rotation of one object, and To
        // applies them to another, so h takes the name box, (1, 2, 0) and 90° about z.
        SaveStorage.LoadData<SaveStorage.TransformAndRotation>("box").To(h);
        Assert.Equal("box", h.name);
        Assert.Equal(new Vector3(1, 2, 0), h.transform.position);
        Assert.Equal(90, h.transform.eulerAngles.z, 3);
        Assert.True(SaveStorage.LoadBool("b"));
        Assert.Equal(3, SaveStorage.LoadInt("i"));
        Assert.Equal(1.5f, SaveStorage.LoadFloat("f"));
        Assert.Equal("text", SaveStorage.LoadString("s"));
        Host.Step(0.1f);
        // The mirror counts five saves (data, bool, int, float, string) and five loads on its next
        // step.
        Assert.Equal(5, mirror.SaveCount);
        Assert.Equal(5, mirror.LoadCount);
        SaveStorage.DeleteByName("s");
        // isExit reports whether a key is still stored.
        Assert.False(SaveStorage.isExit("s"));
        Assert.True(SaveStorage.isExit("i"));
        mirror.writeInTimeSave = false;
        Host.Step(0.1f);
        SaveStorage.intBook["later"] = 4;
        // With immediate saving off, a direct write to intBook stays out of the prefs file until
        // HandSave.
        Assert.DoesNotContain("later", File.ReadAllText(Host.PrefsPath));
        SaveStorage.HandSave();
        Assert.Contains("later", File.ReadAllText(Host.PrefsPath));
        SaveStorage.DeleteAll();
        Assert.False(SaveStorage.isExit("i"));
        // SaveStorage's settings are static, so the test restores them for the tests that follow.
        mirror.writeInTimeSave = true;
        mirror.writeDebugMode = false;
        Host.Step(0.1f);
    }

    [Fact]
    public void SequencerRunsItsCommandsInTurn()
    {
        Play.New();
        Play.Camera();
        Play.Clip("hit", 1);
        Play.Clip("tune", 5);
        bool loaded = false;
        Host.AddScene("next", () => loaded = true);
        WorkSequencer work = Play.Make("work").AddComponent<WorkSequencer>();
        // Commands are text, with arguments after a comma.
        work.WaitToDo.AddRange(new[] { "idle", "wait,0.5", "play_sound,hit", "play_BGM,tune", "go,next" });
        Host.Step(0.1f);
        // After one step the idle command is done and index 1, the 0.5 s wait, is running.
        Assert.Equal(1, work.DoingIndex);
        Host.Run(0.45f);
        Assert.Equal(1, work.DoingIndex);
        Host.Run(0.1f);
        // The wait still runs 0.45 s later. Another 0.1 s finishes it, and the sound and BGM
        // commands follow without waiting, leaving index 4, the scene change, next.
        Assert.Equal(4, work.DoingIndex);
        Assert.NotNull(GameObject.Find("sound_hit"));
        Assert.NotNull(BGM.BGMObject);
        Host.Step(0.1f);
        // The go command loads the named scene on the following step.
        Assert.True(loaded);
        Assert.Equal("next", Application.loadedLevelName);
    }

    [Fact]
    public void SequencerThrowsOnAnUnknownCommand()
    {
        Play.New();
        WorkSequencer work = Play.Make("work").AddComponent<WorkSequencer>();
        work.WaitToDo.Add("jump,2");
        // An unknown command name throws with error type Exceed and leaves the work unfinished.
        Assert.Equal(ExceptionDALLETRO.ErrorType.Exceed, Assert.Throws<ExceptionDALLETRO>(() => work.DoWork()).Error);
        Assert.False(work.IsAllWorkDone);
    }

    static TransformControl Control(TransformControl.ControlType type, TransformControl.MoveType move)
    {
        TransformControl c = Play.Make("mover").AddComponent<TransformControl>();
        c.controleType = type;
        c.moveType = move;
        // At 60 units per second, one 1/60 s step moves one unit.
        c.Speed = 60;
        return c;
    }

    static void Key(string name)
    {
        Host.Keys.Add(name);
        // The key is down for exactly one 1/60 s step.
        Host.Step(1 / 60f);
        Host.Keys.Remove(name);
    }

    [Fact]
    public void KeysMoveTheSubject()
    {
        Play.New();
        TransformControl c = Control(TransformControl.ControlType.PlayerInput, TransformControl.MoveType.Translate);
        Key("d");
        Key("w");
        Key("left shift");
        // d and w move one unit along +x and +y; left shift changes nothing here.
        Assert.Equal(new Vector3(1, 1, 0), c.transform.position);
        c.moveDimesion = TransformControl.Dimension.ThreeD;
        Key("space");
        // In 3D, space moves one unit along −z.
        Assert.Equal(new Vector3(1, 1, -1), c.transform.position);
        c.moveType = TransformControl.MoveType.Rigid;
        Rigidbody2D body = c.gameObject.AddComponent<Rigidbody2D>();
        Key("a");
        // In Rigid mode the key sets velocity instead: a gives (−Speed, 0).
        Assert.Equal(new Vector2(-60, 0), body.velocity);
    }

    [Fact]
    public void FollowAndAwayTrackTheTargetUntilItGoes()
    {
        Play.New();
        TransformControl c = Control(TransformControl.ControlType.Follow, TransformControl.MoveType.Translate);
        c.Target = Play.Make("target", 3, -2).transform;
        Host.Run(0.05f);
        // Follow with Translate reaches the target within 0.05 s.
        Assert.Equal(new Vector3(3, -2, 0), c.transform.position);
        c.controleType = TransformControl.ControlType.Away;
        c.transform.position = new Vector3(2.5f, -1.5f, 0);
        Host.Step(1 / 60f);
        // Away moves each axis one unit (Speed × 1/60) away from the target at (3, −2), so (2.5,
        // −1.5) becomes (1.5, −0.5) rather than a unit-length diagonal step.
        Assert.Equal(new Vector3(1.5f, -0.5f, 0), c.transform.position);
        c.moveType = TransformControl.MoveType.SmoothTranslate;
        c.controleType = TransformControl.ControlType.Follow;
        Host.Run(0.1f);
        // SmoothTranslate eases: after 0.1 s x lies partway between 1.5 and the target's 3, and
        // after 2 s more it is within 0.01 of 3.
        Assert.InRange(c.transform.position.x, 1.6f, 2.9f);
        Host.Run(2);
        Assert.Equal(3, c.transform.position.x, 2);
        c.moveType = TransformControl.MoveType.Rigid;
        Rigidbody2D body = c.gameObject.AddComponent<Rigidbody2D>();
        c.transform.position = new Vector3(-1, -2, 0);
        Host.Step(1 / 60f);
        // Rigid Follow sets velocity toward the target: from (−1, −2) to (3, −2) only x differs,
        // giving (60, 0); Away reverses it.
        Assert.Equal(new Vector2(60, 0), body.velocity);
        c.controleType = TransformControl.ControlType.Away;
        Host.Step(1 / 60f);
        Assert.Equal(new Vector2(-60, 0), body.velocity);
        UnityEngine.Object.Destroy(c.Target.gameObject);
        Host.Run(0.05f);
        // Once the target is destroyed, the control switches itself to Disable.
        Assert.Equal(TransformControl.ControlType.Disable, c.controleType);
    }

    [Fact]
    public void LifeHealsRebirthsOrGoes()
    {
        Play.New();
        Life life = Play.Make("hero", 2, 3).AddComponent<Life>();
        life.AutoCreateRebirthPoint = true;
        life.MaxHeal = 5;
        // The first step records (2, 3) as the rebirth point.
        Host.Step(0.1f);
        life.Heal = 9;
        life.transform.position = new Vector3(7, 7, 0);
        Host.Step(0.1f);
        // Heal above MaxHeal is cut back to 5.
        Assert.Equal(5, life.Heal);
        life.Heal = -1;
        Host.Step(0.1f);
        Assert.Equal(5, life.Heal);
        // Heal below zero rebirths: health refills to MaxHeal and the object moves from (7, 7)
        // back to the rebirth point.
        Assert.Equal(new Vector3(2, 3, 0), life.transform.position);
        Life mortal = Play.Make("mortal").AddComponent<Life>();
        mortal.Heal = 0;
        Host.Step(0.1f);
        // Without a rebirth point, zero health marks the object dead and destroys it.
        Assert.True(mortal.Dead);
        Assert.False(mortal);
    }

    [Fact]
    public void SafeboxSendsWhatEntersBack()
    {
        Play.New();
        Safebox box = Play.Make("box", 5, 0).AddComponent<Safebox>();
        box.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        box.reback = Play.Make("home", -5, 0).transform;
        GameObject ball = Play.Make("ball", 3, 0);
        ball.AddComponent<BoxCollider>();
        ball.AddComponent<Rigidbody>().velocity = new Vector3(10, 0, 0);
        Host.Run(0.2f);
        // The ball starts at x 3 and moves 10 units per second toward the trigger box at x 5. The
        // two unit boxes overlap from x 4, so within 0.2 s the ball enters and is sent to home at
        // −5; the range allows for its later travel.
        Assert.InRange(ball.transform.position.x, -5, -3);
    }

    [Fact]
    public void TransformControl2MovesScalesAndTurnsItsTransform()
    {
        Play.New();
        Transform parent = Play.Make("parent", 1, 0).transform;
        Transform t = Play.Make("child").transform;
        // With worldPositionStays false the local position stays zero, so the child sits at the
        // parent's (1, 0, 0).
        t.SetParent(parent, false);
        TransformControl2.Set(t);
        TransformControl2.xLocalPos = 2;
        TransformControl2.yPos = 3;
        // Local x 2 under the parent at x 1 gives world x 3, while yPos sets world y directly.
        Assert.Equal(new Vector3(3, 3, 0), TransformControl2.Pos);
        TransformControl2.zLocalScale = 4;
        Assert.Equal(new Vector3(1, 1, 4), TransformControl2.LocalScale);
        TransformControl2.RotateZ(90);
        TransformControl2.MoveInSelf(new Vector3(1, 0, 0));
        // After a 90° turn about z, the local x axis points along world +y, so moving (1, 0, 0) in
        // self space adds 1 to y; moving in world space then adds 1 to x.
        Assert.Equal(new Vector3(3, 4, 0), TransformControl2.Pos);
        TransformControl2.MoveInWorld(new Vector3(1, 0, 0));
        Assert.Equal(4, TransformControl2.xPos, 4);
        TransformControl2.yAngle = 0;
        // Setting yAngle to 0 keeps the z angle at 90.
        Assert.Equal(90, TransformControl2.zAngle, 3);
    }
}
