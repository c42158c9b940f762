/*
 * Unit-tests the shared library: resource loading and caches, scene paths, component lookup,
 * coroutine-timed calls, value clamping, triggers, random helpers, string, vector, pixel and
 * screen-measure helpers, colour and texture helpers, GUI wrappers, gizmos and the webcam. Tests
 * that touch objects, time or input start from Play.New and advance time through Host.Step or
 * Host.Run. Pure maths tests call the static helpers directly. The screen-measure expectations
 * rest on the 800×600 screen split into 20 units each way, giving 40 pixels per x unit and 30 per
 * y unit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class LibraryTests
{
    [Fact]
    public void ResourceLoaderGivesWhatIsUnderThePath()
    {
        Play.New();
        AudioClip clip = Play.Clip("music/a", 1);
        Texture2D image = Host.Put("img", new Texture2D(1, 1));
        Material material = Host.Put("mat", new Material());
        GameObject prefab = Host.Put("pre", new GameObject("pre"));
        TextAsset text = Host.Put("txt", new TextAsset("hello"));
        // Each getter returns the asset stored under its path; a path holding another type gives
        // null.
        Assert.Same(clip, ResourceLoader.GetMusic("music/a"));
        Assert.Same(image, ResourceLoader.GetImage("img"));
        Assert.Same(material, ResourceLoader.GetMaterial("mat"));
        Assert.Same(prefab, ResourceLoader.GetGameObject("pre"));
        Assert.Equal("hello", ResourceLoader.GetText("txt").text);
        Assert.Null(ResourceLoader.GetMusic("img"));
        Assert.Null(ResourceLoader.GetData<Material>("none"));
        // GetGameObject hands back the prefab without placing a copy in the scene.
        Assert.Null(GameObject.Find("pre"));
    }

    [Fact]
    public void CachesReuseAndEvict()
    {
        int made = 0;
        // made counts the factory calls.
        ResourceLoader.CycleCache<int> cycle = new ResourceLoader.CycleCache<int>(() => ++made) { Max = 2 };
        cycle.Recycle(10);
        cycle.Recycle(20);
        cycle.Recycle(30);
        // With Max 2 the third recycled value, 30, is dropped, so two Gets return 10 and 20 and
        // the third builds 1 from the factory.
        Assert.Equal(new[] { 10, 20, 1 }, new[] { cycle.Get(), cycle.Get(), cycle.Get() });
        ResourceLoader.ResourceCache<string> cache = new ResourceLoader.ResourceCache<string> { Max = 2 };
        cache["a"] = "1";
        cache["b"] = "2";
        cache.Storage("c", "3");
        // With Max 2, storing c evicts the oldest entry, a, and Get on an evicted key throws
        // KeyNotFoundException.
        Assert.False(cache.Contain("a"));
        Assert.Equal("3", cache["c"]);
        Assert.Throws<KeyNotFoundException>(() => cache.Get("a"));
        ResourceLoader.EasyDictionary<string, int> dic = new ResourceLoader.EasyDictionary<string, int>();
        dic.EasySet("x", 1);
        // EasySet overwrites an existing key instead of throwing.
        dic.EasySet("x", 2);
        bool found;
        Assert.Equal("x", dic.GetKeyByValue(2, out found));
        Assert.True(found);
        dic.GetKeyByValue(5, out found);
        // A value not present leaves found false.
        Assert.False(found);
        dic.RemoveByValue(2);
        // RemoveByValue removes the entry holding that value, leaving the dictionary empty.
        Assert.Empty(dic);
    }

    [Fact]
    public void IndexableListKeepsKeysAndOrder()
    {
        ResourceLoader.IndexableList<string, int> list = new ResourceLoader.IndexableList<string, int>();
        list.Add("a", 1);
        list.Add("b", 2);
        list.Add("c", 3);
        // A duplicate key throws ArgumentException and keeps the three entries.
        Assert.Throws<ArgumentException>(() => list.Add("a", 9));
        Assert.Equal(3, list.Length);
        Assert.Equal(2, list["b"]);
        list.RemoveByKey("a");
        // Removing a by key shifts the rest up, so value 2 is at index 0.
        Assert.Equal(0, list.IndexOf(2));
        list.RemoveAt(0);
        list.RemoveByValue(3);
        Assert.Equal(0, list.Length);
        list.Add("a", 1);
        list.Clear();
        // IndexOf gives −1 for an absent value, here after Clear.
        Assert.Equal(-1, list.IndexOf(1));
    }

    [Fact]
    public void ResourceByUrlDownloadsThroughACoroutine()
    {
        Play.New();
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "downloaded");
        string url = new Uri(file).AbsoluteUri;
        ResourceLoader.WWWResult first = ResourceLoader.GetResourceByURL(url);
        // The first request only starts the download, so its result is not yet usable.
        Assert.False(first.Usable);
        // The download runs outside the frame loop, so each round both steps the host and sleeps
        // real time, for at most 200 rounds.
        for (int i = 0; i < 200 && !ResourceLoader.GetResourceByURL(url).Usable; i++) { Host.Step(0.01f); System.Threading.Thread.Sleep(5); }
        // A later request for the same URL returns a usable result with the text, while the first
        // result object stays unusable.
        Assert.Equal("downloaded", ResourceLoader.GetResourceByURL(url).www.text);
        Assert.False(first.Usable);
        // The download's coroutine runs on an object at system/synchronouser.
        Assert.NotNull(GameObject.Find("system/synchronouser"));
    }

    [Fact]
    public void ScenePathsAndObjects()
    {
        Play.New();
        GameObject b = scene.Keep("a/b");
        // Keep creates the path a/b once and returns the same object afterwards; Get and
        // CreateOrKeep find it too, and b hangs under a.
        Assert.Same(b, scene.Keep("a/b"));
        Assert.Same(b, scene.Get("a/b"));
        Assert.Same(b, scene.CreateOrKeep("a/b"));
        Assert.Equal("a", b.transform.parent.name);
        Assert.Null(scene.Get("a/c"));
        GameObject parent = Play.Make("parent", 5, 0);
        GameObject mother = Play.Make("mother", 1, 0);
        Assert.Equal(new Vector3(0, 0, 0), scene.AddUnder(parent).transform.position);
        // mother's (1, 0, 0) is taken as an offset under parent at (5, 0, 0), giving (6, 0, 0).
        Assert.Equal(new Vector3(6, 0, 0), scene.AddUnder(mother, parent).transform.position);
        // The form that names the parent by string leaves the copy at mother's own (1, 0, 0) and
        // names it mother(Clone).
        GameObject copy = scene.AddUnder(mother, "parent");
        Assert.Equal(new Vector3(1, 0, 0), copy.transform.position);
        Assert.Equal("mother(Clone)", copy.name);
        Assert.Equal("x", scene.Create("x").name);
        scene.Create("x");
        mother.SetActive(false);
        // An inactive object is not found by Contains but is still listed by GetAll.
        Assert.False(scene.Contains("mother"));
        Assert.Contains(mother, scene.GetAll());
        scene.RemoveAllSameName("x");
        scene.RemoveAll("a", "parent");
        scene.Remove(mother);
        Host.Step(0.1f);
        // Removals take effect after a step: both x objects, the a and parent roots and mother are
        // gone.
        Assert.False(scene.Contains("x") || scene.Contains("a") || scene.Contains("parent") || mother);
    }

    [Fact]
    public void SceneLoadingGoesByNameAndAMissingSceneThrowsNothing()
    {
        Play.New();
        int loads = 0;
        Host.AddScene("level", () => { loads++; Play.Make("thing"); });
        Host.Load("level");
        // Loading a scene that was never added throws nothing, and the name stays level.
        scene.LoadScene("missing");
        Host.Step(0.1f);
        Assert.Equal("level", scene.Name);
        Assert.NotNull(GameObject.Find("thing"));
        scene.Restart();
        Host.Step(0.1f);
        Assert.Equal(2, loads);
        // Restart runs the level's setup again, and the objects of the first load are gone,
        // leaving one.
        Assert.Single(Host.Objects);
    }

    [Fact]
    public void ComponentHelpersFindKeepAndLocate()
    {
        Play.New();
        // Get gives null when no such component exists.
        Assert.Null(ComponentFinder.Get<AudioSource>());
        GameObject g = Play.Make("holder", 1, 2);
        AudioSource a = ComponentFinder.Keep<AudioSource>(g);
        // Keep adds the component only once and then returns the same one.
        Assert.Same(a, ComponentFinder.Keep<AudioSource>(g));
        Assert.Same(a, ComponentFinder.Get<AudioSource>());
        Assert.Same(a, ComponentFinder.GetFrom<AudioSource>("holder"));
        // GetFrom gives null for a missing component type or an unknown object name.
        Assert.Null(ComponentFinder.GetFrom<Animator>("holder"));
        Assert.Null(ComponentFinder.GetFrom<AudioSource>("nobody"));
        AdventureScript script = g.AddComponent<AdventureScript>();
        // AdventureLocator.dalletro points at the AdventureScript added last; after the first is
        // destroyed, a new one takes its place.
        Assert.Same(script, AdventureLocator.dalletro);
        Object.Destroy(script);
        Host.Step(0.1f);
        AdventureScript next = Play.Make("next").AddComponent<AdventureScript>();
        Assert.Same(next, AdventureLocator.dalletro);
        // The destroyed script still finds the AudioSource on its object.
        Assert.Same(a, script.GetComponentOf<AudioSource>());
        next.Position2D = new Vector2(3, 4);
        next.RotateZ(30);
        // Position2D sets x and y with z 0, and RotateZ(30) gives 30° about z.
        Assert.Equal(new Vector3(3, 4, 0), next.transform.position);
        Assert.Equal(30, next.transform.eulerAngles.z, 3);
        GameObject clone = next.Clone();
        Assert.Equal(new Vector3(3, 4, 0), clone.transform.position);
        // Clone copies the object at its position, with a separate AdventureScript.
        Assert.NotSame(next, clone.GetComponent<AdventureScript>());
    }

    [Fact]
    public void SynchronousCallsWaitTheirTurn()
    {
        Play.New();
        // Every call below runs on this behaviour, so StopAllCoroutines on it ends them.
        MonoBehaviour here = synchronous.behaviour;
        int now = 0, later = 0, loop = 0, until = 0, timed = 0;
        synchronous.Call(here, () => now++);
        // Call runs the action at once.
        Assert.Equal(1, now);
        synchronous.CallAfterTime(here, () => later++, 0.5f);
        synchronous.CallLoop(here, () => loop++);
        synchronous.CallLoopWithOver(here, () => until++, () => until >= 3);
        synchronous.CallLoopTimeWithOver(here, () => timed++, () => timed >= 2, 0.3f);
        Time.timeScale = 0;
        Host.Run(1);
        // With timeScale 0 for a second the 0.5 s delay does not elapse, so CallAfterTime counts
        // scaled time.
        Assert.Equal(0, later);
        Time.timeScale = 1;
        Host.Run(1);
        Assert.Equal(1, later);
        // loop counted in both seconds, the paused one included, to reach 121; until stopped when
        // its condition held at 3, and the timed loop stopped at 2.
        Assert.Equal(121, loop);
        Assert.Equal(3, until);
        Assert.Equal(2, timed);
        here.StopAllCoroutines();
        Host.Run(0.1f);
        // After StopAllCoroutines the loop count stays at 121.
        Assert.Equal(121, loop);
    }

    [Fact]
    public void ValueControlKeepsValuesInTheirRange()
    {
        // Range includes both ends.
        Assert.True(ValueControl.Range(1, 1, 2) && !ValueControl.Range(2.1f, 1, 2));
        Assert.Equal(0.5f, ValueControl.Lock01no1(0.5f));
        Assert.Equal(0, ValueControl.Lock01(-3));
        Assert.Equal(5, ValueControl.Lock(7, 0, 5));
        // Bounds given as 3 and 2 still clamp −1 to 2.
        Assert.Equal(2, ValueControl.Lock(-1, 3, 2));
        // Ring wraps 10 to 0 and −1 to 9, yet returns 9.5 unchanged.
        Assert.Equal(0, ValueControl.Ring(10, 0, 9));
        Assert.Equal(9, ValueControl.Ring(-1, 0, 9));
        Assert.Equal(9.5f, ValueControl.Ring(9.5f, 0, 9));
        // Mirror reflects at the ends: 12 is 2 past 10 and becomes 8, and −3 becomes 3.
        Assert.Equal(8, ValueControl.Mirror(12, 0, 10));
        Assert.Equal(3, ValueControl.Mirror(-3, 0, 10));
        // Values far outside the range throw UnityException.
        Assert.Throws<UnityException>(() => ValueControl.Ring(1e6f, 0, 9));
        Assert.Throws<UnityException>(() => ValueControl.Mirror(1e6f, 0, 10));
        float v = -2;
        ValueControl.AbsStaticDirect(ref v);
        Assert.Equal(2, v);
        Assert.Equal(3, ValueControl.AbsStatic(-3));
        // Target steps from the first value toward the third by the second: 3 + 2 stops at 4, 4 −
        // 0.5 gives 3.5, and a step of −1 moves 3 away from 4, to 2.
        Assert.Equal(4, ValueControl.Target(3, 2, 4));
        Assert.Equal(3.5f, ValueControl.Target(4, 0.5f, 3));
        Assert.Equal(2, ValueControl.Target(3, -1, 4));
        Assert.Equal(3, ValueControl.Distance(-1, 2));
        // AngleSign gives −1 for 350 seen from 10, which lies 20° the other way, and 1 for equal
        // angles.
        Assert.Equal(-1, ValueControl.AngleSign(10, 350));
        Assert.Equal(1, ValueControl.AngleSign(10, 10));
    }

    [Fact]
    public void LockFloatLimitsBySetting()
    {
        LockFloat f = new LockFloat();
        f.Value = 2;
        // A new LockFloat caps 2 at 1.
        Assert.Equal(1, f.Value);
        f.SetLock(-1, 3);
        f.mode = LockFloat.Mode.LockSmall;
        // LockSmall applies only the lower bound: 9 is kept and −4 becomes −1; LockBig then lets
        // −4 through.
        f.Value = 9;
        Assert.Equal(9, f.Value);
        f.Value = -4;
        Assert.Equal(-1, f.Value);
        f.mode = LockFloat.Mode.LockBig;
        f.Value = -4;
        Assert.Equal(-4, f.Value);
        // inside_v sets the stored value directly, and Value returns it unchecked.
        f.inside_v = 8;
        Assert.Equal(8, f.Value);
        f.mode = (LockFloat.Mode)7;
        // A mode outside the enum throws Exceed on set.
        Assert.Equal(ExceptionDALLETRO.ErrorType.Exceed, Assert.Throws<ExceptionDALLETRO>(() => f.Value = 0).Error);
    }

    /// <summary>
    /// Equality by n, with a default Level having n 0.
    /// </summary>
    struct Level : IEqualityComparer<Level>
    {
        public int n;
        public bool Equals(Level a, Level b) { return a.n == b.n; }
        public int GetHashCode(Level a) { return a.n; }
    }
    /// <summary>
    /// Reference equality with a constant hash; the default Mark is null.
    /// </summary>
    class Mark : IEqualityComparer<Mark>
    {
        public bool Equals(Mark a, Mark b) { return a == b; }
        public int GetHashCode(Mark a) { return 0; }
    }

    [Fact]
    public void TriggersFireByTimeAndByCount()
    {
        Play.New();
        Trigger.Time timer = new Trigger.Time { Cycle = 0.5f };
        // A time trigger fires at once, then reads as not ready until Cycle 0.5 s has passed; once
        // it fires again, the next call is false.
        Assert.True(timer.Trigger());
        Assert.False(timer.ReadIsTrigger);
        Host.Run(0.5f);
        Assert.True(timer.ReadIsTrigger);
        Assert.True(timer.Trigger());
        Assert.False(timer.Trigger());
        // With AutoRefresh off a fired trigger stays fired, so two calls in a row both return
        // true.
        timer.AutoRefresh = false;
        Host.Run(0.5f);
        Assert.True(timer.Trigger() && timer.Trigger());
        Trigger.Count count = new Trigger.Count();
        // A count trigger completes on the third add and, with AutoReset, starts over, so the
        // fourth is false; without AutoReset the fourth stays true.
        Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(0, 4).Select(i => count.AddOneAndCheckCompleted()));
        count.AutoReset = false;
        count.ResetCountFromZero();
        Assert.Equal(new[] { false, false, true, true }, Enumerable.Range(0, 4).Select(i => count.AddOneAndCheckCompleted()));
        Trigger.State<Level> state = new Trigger.State<Level>();
        // A State starts from the type's default. new Level() equals that default and gives true,
        // while n 1 differs and gives false. For Mark, the first mark differs from null and gives
        // false, and the same mark again gives true.
        Assert.True(state.SetAndCheckChange(new Level()));
        Assert.False(state.SetAndCheckChange(new Level { n = 1 }));
        Trigger.State<Mark> marks = new Trigger.State<Mark>();
        Mark mark = new Mark();
        Assert.False(marks.SetAndCheckChange(mark));
        Assert.True(marks.SetAndCheckChange(mark));
    }

    [Fact]
    public void TimeControlStepsByItsState()
    {
        Play.New();
        Host.Step(0.5f);
        TimeControl.ResetMyTime();
        TimeControl.MyTimeUpdate();
        TimeControl.myTimeState = TimeControl.MyTimeState.Stop;
        TimeControl.MyTimeUpdate();
        // One Playing update adds the 0.5 s step and the Stop update adds nothing, so the text
        // reads 0.50 with two decimals.
        Assert.Equal("0.50", TimeControl.MyTimeText);
        TimeControl.myTimeState = TimeControl.MyTimeState.Back;
        // delta follows the state: −0.5 backward for the 0.5 s step.
        Assert.Equal(-0.5f, TimeControl.delta);
        TimeControl.myTimeState = (TimeControl.MyTimeState)9;
        // An undefined state throws Imposible, whose message begins with the error type's name.
        Assert.Equal(ExceptionDALLETRO.ErrorType.Imposible, Assert.Throws<ExceptionDALLETRO>(() => TimeControl.delta).Error);
        Assert.StartsWith("Imposible: ", new ExceptionDALLETRO(ExceptionDALLETRO.ErrorType.Imposible).Message);
        TimeControl.myTimeState = TimeControl.MyTimeState.Playing;
        Assert.Equal(0.5f, TimeControl.total);
        TimeControl.print();
    }

    [Fact]
    public void StochasticStaysInItsRanges()
    {
        for (int i = 0; i < 200; i++)
        {
            Assert.InRange(stochastic.MultiplyNearOne(), 0, 1);
            float d = stochastic.DotValue(0.5f, 1.5f);
            Assert.InRange(d, 0.5f, 1.5f);
            // DotValue rounds to four decimals.
            Assert.Equal(d, MathF.Round(d, 4));
            // Value accepts its bounds in either order, and InValue(3) stays within 0 to 2.
            Assert.InRange(stochastic.Value(3, 1), 1, 3);
            Assert.InRange(stochastic.InValue(3), 0, 2);
            Assert.InRange(stochastic.PostiveOrNegativeOrZero(), -1, 1);
            Assert.Contains(stochastic.PostiveOrNegative(), new[] { -1, 1 });
            Assert.InRange(stochastic.Angle360(), 0, 360);
            Assert.True(stochastic.Cicle(2).magnitude <= 2 && stochastic.Ball(2).magnitude <= 2);
            // CicleRing and BallRing give points exactly at the radius, while Cicle and Ball may
            // fall inside.
            Assert.Equal(2, stochastic.CicleRing(2).magnitude, 3);
            Assert.Equal(2, stochastic.BallRing(2).magnitude, 3);
        }
        Assert.Equal(4, stochastic.Value(4, 4));
        // Probability 0 gives false and 1.1 gives true.
        Assert.False(stochastic.Probability(0));
        Assert.True(stochastic.Probability(1.1f));
        Assert.Contains(stochastic.Child(new List<int> { 7, 8 }), new[] { 7, 8 });
        Assert.Equal(8, stochastic.Child(8));
        // MassArray reorders: the same members come back, none lost or duplicated.
        Assert.Equal(new[] { 1, 2, 3 }, stochastic.MassArray(new[] { 3, 1, 2 }).OrderBy(x => x));
        Assert.Equal(2, stochastic.MassArray(new List<int> { 1, 2 }).Distinct().Count());
        // Asking for more distinct children than the list holds throws
        // ArgumentOutOfRangeException.
        Assert.Throws<ArgumentOutOfRangeException>(() => stochastic.NoSameChild(new List<int> { 1 }, 2));
    }

    [Fact]
    public void SmallHelpers()
    {
        int a = 1, b = 2;
        // Give copies by direction: 1 copies b into a, 0 does nothing, and −1 copies a into b.
        basic.Give(ref a, ref b, 1);
        Assert.Equal(2, a);
        basic.Give(ref a, ref b, 0);
        a = 5;
        basic.Give(ref a, ref b, -1);
        Assert.Equal(5, b);
        a = 1;
        basic.Swap(ref a, ref b);
        Assert.Equal(new[] { 5, 1 }, new[] { a, b });
        // DontNull builds a value only for null.
        Assert.Equal("made", basic.DontNull<string>(null, () => "made"));
        Assert.Equal("kept", basic.DontNull("kept", () => "made"));
        // MomentTrigger is true only on a change from false to true.
        Assert.True(logic.MomentTrigger(false, true) && !logic.MomentTrigger(true, true));
        // And of nothing is true, and Or of nothing is false.
        Assert.True(logic.And() && !logic.And(true, false) && !logic.Or() && logic.Or(false, true));
        // Counts without overlap: ab occurs twice in abcab.
        Assert.Equal(2, "abcab".CountOccurrences("ab"));
        // A length past the end is cut to what remains, and a start past the end gives an empty
        // string.
        Assert.Equal("cd", "abcd".SubStringInLength(2, 9));
        Assert.Equal("", "abcd".SubStringInLength(7, 1));
        // The end index is exclusive: 1 to 3 in hello gives el.
        Assert.Equal("el", "hello".SubStringBetween(1, 3));
        Assert.Equal("a b", "a    b".OnlyOneSpace());
        Assert.True(report.isNull(null) && !report.isNull(1) && report.WarnNull(null) && !report.WarnNull(1));
        report.ShowArray(new[] { 1, 2 });
    }

    [Fact]
    public void GeometryAndScreenMeasures()
    {
        // SetLength keeps the direction, and a zero vector stays zero.
        Assert.Equal(new Vector2(0, 2), new Vector2(0, 5).SetLength(2));
        Assert.Equal(new Vector3(0, 0, 0), Vector3.zero.SetLength(2));
        // Angles are degrees counterclockwise from up: up is 0, right is −90, and 90 points left.
        Assert.Equal(0, VectorHelper.GetZRotationAngle(new Vector2(0, 1)), 3);
        Assert.Equal(-90, VectorHelper.GetZRotationAngle(new Vector2(1, 0)), 3);
        Assert.Equal(new Vector2(-1, 0), VectorHelper.GetDirectionUnit(90));
        // SetDirection(0) turns (3, 0) to point up, keeping length 3.
        Assert.Equal(new Vector2(0, 3), new Vector2(3, 0).SetDirection(0));
        // The rotation for (1, 0) turns up onto (1, 0).
        Assert.Equal(new Vector3(1, 0, 0), VectorHelper.GetZRotateQuternin(new Vector2(1, 0)) * new Vector3(0, 1, 0));
        Rect r = geometry.CreateRectByVector(new Vector2(1, 2), new Vector2(3, 4));
        Assert.Equal(new Vector2(1, 2), geometry.GetLocation(r));
        Assert.Equal(new Vector2(3, 4), geometry.GetSize(r));
        geometry.PixelSize s = geometry.ConvertToPixel(new Vector2(2.9f, -2.9f));
        // Pixel conversion truncates toward zero: 2.9 gives 2 and −2.9 gives −2, so the rect (0.6,
        // 1, 1.6, 2) gives (0, 1, 1, 2).
        Assert.Equal(new[] { 2, -2 }, new[] { s.x, s.y });
        geometry.PixelRect p = geometry.ConvertToPixel(new Rect(0.6f, 1, 1.6f, 2));
        Assert.Equal(new[] { 0, 1, 1, 2 }, new[] { p.x, p.y, p.w, p.h });
        // At 40 px per x unit and 30 px per y unit, (10, 5) is (400, 150).
        Assert.Equal(new Vector2(400, 150), measure.MaxToPixel(new Vector2(10, 5)));
        Assert.Equal(new Vector2(10, 5), measure.PixelToMax(new Vector2(400, 150)));
        Assert.Equal(new Rect(40, 30, 400, 300), measure.MaxToPixel(new Rect(1, 1, 10, 10)));
        Assert.Equal(new Rect(1, 1, 10, 10), measure.PixelToMax(new Rect(40, 30, 400, 300)));
        // Flipping y measures from the other edge: 600 − 100 = 500 pixels, and 20 − 3 = 17 units.
        Assert.Equal(new Vector2(3, 500), measure.UpDownY_Pixel(new Vector2(3, 100)));
        Assert.Equal(new Vector2(1, 17), measure.UpDownY_MaxType(new Vector2(1, 3)));
        Assert.Equal(20, measure.FullScreen_MaxType.width);
        Assert.Equal(new[] { 40f, 30f, 1f, 1f }, new[] { measure.MaxToPixel_X(1), measure.MaxToPixel_Y(1), measure.PixelToMax_X(40), measure.PixelToMax_Y(30) });
    }

    [Fact]
    public void MouseAndKeysCountOnTheirFrame()
    {
        Play.New();
        Host.Buttons[2] = true;
        Host.Keys.Add("space");
        Host.Step(0.1f);
        // DownMoment holds only on the step a button or key goes down, while pressing stays set as
        // long as the button is held.
        Assert.True(mouse.button.DownMoment.Middle && mouse.button.pressing.Middle && keyboard.DownMoment["space"]);
        Assert.False(mouse.button.DownMoment.Left || mouse.button.DownMoment.Right || keyboard.DownMoment["d"]);
        Host.Step(0.1f);
        Assert.False(mouse.button.DownMoment.Middle || keyboard.DownMoment["space"]);
        Host.Buttons[2] = false;
        Host.Step(0.1f);
        // UpMoment holds on the step the button is released.
        Assert.True(mouse.button.UpMoment.Middle && !mouse.button.UpMoment.Left && !mouse.button.UpMoment.Right);
        Assert.False(mouse.wheel.Rolling);
    }

    [Fact]
    public void ColoursAndTextures()
    {
        Color c = new Color(0, 0, 0, 0.5f);
        // AlphaSet clamps 3 to 1, and AlphaUp adds −1 to 0.5 and clamps the result to 0.
        Assert.Equal(1, c.AlphaSet(3).a);
        Assert.Equal(0, c.AlphaUp(-1).a);
        // MoveTowards moves by colour distance: 0.1√3 along the grey diagonal is 0.1 on each
        // channel.
        Assert.Equal(new Color(0.1f, 0.1f, 0.1f, 1).r, EffectProccess.ColorControl.MoveTowards(new Color(0, 0, 0, 1), new Color(1, 1, 1, 1), 0.1f * MathF.Sqrt(3)).r, 4);
        Texture2D g = EffectProccess.TextureCreate.GetGradually(new Color(0, 0, 0), new Color(1, 1, 1), new geometry.PixelSize { x = 4, y = 2 });
        // The gradient raises red by 1/4 per column from 0 without reaching 1, and both rows
        // repeat it.
        Assert.Equal(new[] { 0, 0.25f, 0.5f, 0.75f, 0, 0.25f, 0.5f, 0.75f }, g.GetPixels().Select(p => p.r));
        Texture2D cut = g.Cut(new geometry.PixelRect { x = 1, y = 1, w = 2, h = 1 });
        // Cut takes row 1, columns 1 and 2 (0.25 and 0.5), and applies the new texture.
        Assert.Equal(new[] { 0.25f, 0.5f }, cut.GetPixels().Select(p => p.r));
        Assert.True(cut.applied);
    }

    [Fact]
    public void GuiGizmoAppAndWebCamera()
    {
        Play.New();
        dalletroGUI gui = Play.Make("gui").AddComponent<dalletroGUI>();
        string text = "typed";
        gui.TextArea_ReadWrite(ref text);
        gui.TextField_ReadWrite(ref text);
        Vector2 scroll = new Vector2(0, 3);
        int inside = 0;
        gui.ScrollBar_Controlable(ref scroll, () => inside++);
        gui.Verti(() => inside++);
        gui.Hori(() => inside++);
        Assert.Equal("typed", text);
        // The read-write wrappers leave the text unchanged when nothing is typed, and the three
        // layout wrappers together ran their bodies 3 times.
        Assert.Equal(3, inside);
        dalletroGUI.GUIData data = new dalletroGUI.GUIData();
        // GUIData starts at 200×150 pixels, which is 5×5 units; 40×30 pixels at (40, 30) is one
        // unit at (1, 1).
        Assert.Equal(new Rect(0, 0, 200, 150), data.PixelBounds);
        data.PixelBounds = new Rect(40, 30, 40, 30);
        Assert.Equal(new Rect(1, 1, 1, 1), data.Bounds);
        GameObject gizmo = Play.Make("gizmo", 1, 2);
        gizmo.AddComponent<dalletroGizmo>();
        gizmo.SendMessage("OnDrawGizmos");
        // The gizmo draws a 0.2 cube at the object's position.
        Assert.Equal(new Vector3(1, 2, 0), Gizmos.drawn[0].center);
        Assert.Equal(new Vector3(0.2f, 0.2f, 0.2f), Gizmos.drawn[0].size);
        Texture screen = null;
        WebCamera.SetWebCameraAt(ref screen);
        // SetWebCameraAt fills the texture with a playing WebCamTexture.
        Assert.True(((WebCamTexture)screen).isPlaying);
        gizmo.AddComponent<WebCameraUser>();
        Host.Step(0.1f);
        // Without host permission the request leaves CanUseWebCam false; once permission is given,
        // a second request sets it true.
        Assert.False(WebCamera.CanUseWebCam);
        Host.WebCamAllowed = true;
        gizmo.AddComponent<WebCameraUser>();
        Host.Step(0.1f);
        Assert.True(WebCamera.CanUseWebCam);
        GameApp.Quit();
        // GameApp.Quit reaches the host's quit.
        Assert.True(Host.Quitted);
    }
}

// Asks for the webcam as a script would, through a coroutine.
class WebCameraUser : MonoBehaviour
{
    /// <summary>
    /// Start runs when the component starts, so the request begins on the host step after
    /// AddComponent, which is why the test steps before checking.
    /// </summary>
    void Start() { StartCoroutine(WebCamera.Asynchronous_GetUserPower()); }
}
