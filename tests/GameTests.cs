/*
 * Drives the game's scenes end to end through scripted steps written as strings (button presses,
 * clicks at screen pixels and waits in seconds). It checks character choice, the typed opening
 * poem, scoring, the meter, music levels, pause, the 30-second clock, restart, and the number and
 * text helpers. Most tests start through Play.Game or Play.Round, then read state back from the
 * objects that Find returns. The few unit tests build an object with Play.New and Play.Make and
 * advance time with Host.Step or Host.Run between setting a field and checking what it drew.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Gives null once no such object is left, which the click test relies on to see that every
    /// kill icon has gone.
    /// </summary>
    static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }

    // The text of the copy that TextShowEffect made last.
    static Text Shown(TextShowEffect e) { return e.transform.GetChild(e.transform.childCount - 1).GetComponent<Text>(); }

    [Fact]
    public void CharacterChoiceCarriesIntoTheRound()
    {
        Play.Game("press ChooseActor Left");
        ChooseActor choose = Find<ChooseActor>();
        // Pressing Left at the first character keeps the index at 0 and leaves the Left button
        // disabled.
        Assert.Equal(0, ChooseActor.gIndex);
        Assert.False(choose.LeftButton.interactable);
        // Three Right presses from index 0 stop at 2, so the last press does not go past the third
        // character; Right is then disabled and Left enabled again.
        Play.Do("press ChooseActor Right", "press ChooseActor Right", "press ChooseActor Right", "wait 2");
        Assert.Equal(2, ChooseActor.gIndex);
        Assert.True(choose.LeftButton.interactable);
        Assert.False(choose.RightButton.interactable);
        // After the 2 s wait the handle has reached x 200 for index 2, compared to whole units.
        Assert.Equal(200, choose.handle.anchoredPosition.x, 0);
        Play.Do("press ChooseActor Next", "press FirstHandle goStart", "wait 3", "press Talk Next 1", "wait 3", "press Talk Next 2", "wait 1.5");
        CharaterSwitch actors = Find<CharaterSwitch>();
        // Only the chosen third actor stays active, and its skill becomes
        // GameSystem.Instance.SkillOK once the talk ends.
        Assert.Equal(new[] { false, false, true }, actors.actorz.Select(a => a.activeSelf));
        Assert.Same(actors.skillz[2], GameSystem.Instance.SkillOK);
    }

    [Fact]
    public void OpeningTypesThePoemThenStartsTheGame()
    {
        Play.Game("press ChooseActor Next");
        FirstHandle first = Find<FirstHandle>();
        // The game controller stays off until the poem and the talk are done.
        Assert.False(first.game.enabled);
        Play.Do("press FirstHandle goStart", "wait 0.5");
        NextTalk talk = Find<NextTalk>();
        Assert.False(first.GameFace.activeSelf);
        Text poem = Shown(talk.aTextShowEffect);
        // Half a second in, the typed text is a single vertical column beginning E, m, b, one
        // character per row; no 'a' has appeared, so neither "wake" nor the second line has been
        // reached.
        Assert.StartsWith("E\nm\nb", poem.text);
        Assert.DoesNotContain("a", poem.text);
        Assert.False(talk.restartButton.activeSelf);
        Play.Do("wait 2.5");
        // After 3 s the whole poem shows: LineReverse puts "and rise" first and LineToCarry turns
        // each line into a column, so the rows begin "aE", "nm", "db".
        Assert.Equal(TextFunction.LineToCarry(TextFunction.LineReverse("Embers wake\nand rise")), poem.text);
        // The restart button appears only once typing has finished.
        Assert.True(talk.restartButton.activeSelf);
        Play.Do("press Talk Next 1", "wait 3");
        Assert.Equal(52, talk.grid.cellSize.x);
        Assert.False(talk.gear.activeSelf);
        Assert.Contains("R", Shown(talk.aTextShowEffect).text);
        Play.Do("press Talk Next 2", "wait 0.9");
        Assert.False(talk.restartButton.activeSelf);
        // The switch to gameplay falls between 0.9 s and 1.1 s after the second Next: GamePlay is
        // still hidden at 0.9 s and shown by 1.1 s.
        Assert.False(first.GamePlay.activeSelf);
        Play.Do("wait 0.2");
        Assert.True(first.GamePlay.activeSelf);
        Assert.False(first.StartPoetry.activeSelf);
        Assert.True(first.game.enabled);
        // The first start plays sound_start; the restart test expects it absent after the same
        // path.
        Assert.NotNull(GameObject.Find("sound_start"));
    }

    [Fact]
    public void ClicksOnFiresScoreAndFlyAKillIconToTheSun()
    {
        GameSystem game = Play.Round();
        Play.Do("click 160 360");
        Assert.Equal(1, game.Score);
        // Each kill adds 0.05 to the meter, the same step the KillOne test adds up to 0.2 after
        // four kills.
        Assert.Equal(0.05f, game.meterControl.Value, 4);
        Assert.Null(GameObject.Find("GamePlay/Fire1"));
        Assert.NotNull(GameObject.Find("ScoreEffect1(Clone)"));
        TurnTo icon = Find<TurnTo>();
        // The kill icon flies toward TargetTo, while the score text lags and reads 1 only a second
        // later.
        Assert.Same(game.TargetTo.transform, icon.Target);
        Play.Do("wait 1");
        Assert.Equal("1", game.ScoreText.text);
        // A click at 610 360 scores nothing; after 5 s Fire4 and every TurnTo icon are gone.
        Play.Do("click 610 360", "wait 5");
        Assert.Equal(1, game.Score);
        Assert.Null(GameObject.Find("GamePlay/Fire4"));
        Assert.Null(Find<TurnTo>());
    }

    [Fact]
    public void KillOneScoresOnlySpecZeroAndSetsTheMusicLevel()
    {
        GameSystem game = Play.Round();
        Target fire = Find<Target>();
        // With flags true and false the fire is destroyed without scoring.
        game.KillOne(fire, true, false);
        Play.Do("wait 0.1");
        // A destroyed object converts to false through Object's bool operator.
        Assert.False(fire);
        Assert.Equal(0, game.Score);
        // Pairs each score set before a kill made with the second flag with the music level
        // expected after it: 8 gives 0, 49 gives 1, 99 gives 2 and 149 gives 3.
        int[] levels = { 0, 1, 2, 3 };
        float[] before = { 8, 49, 99, 149 };
        for (int i = 0; i < levels.Length; i++)
        {
            game.Score = before[i];
            game.KillOne(Play.Make("fire").AddComponent<Target>(), false, true);
            Assert.Equal(levels[i], game.aBGMManger.level);
        }
        Play.Do("wait 0.1");
        // Three of the four loop kills leave a ScoreEffect2Big, and every kill icon has pyou set.
        Assert.Equal(3, Object.FindObjectsOfType<Transform>().Count(t => t.name == "ScoreEffect2Big(Clone)"));
        Assert.True(Object.FindObjectsOfType<TurnTo>().All(t => t.pyou));
        // The four loop kills add 0.05 each, making 0.2, so the first, non-scoring kill added
        // nothing.
        Assert.Equal(0.2f, game.meterControl.Value, 4);
        // With LockShowNumberJump set, a further kill leaves the meter at 0.2.
        game.LockShowNumberJump = true;
        game.KillOne(Play.Make("fire").AddComponent<Target>());
        Assert.Equal(0.2f, game.meterControl.Value, 4);
    }

    [Fact]
    public void MeterPlatesScoreMarksAndTheLabelFollowTheGame()
    {
        GameSystem game = Play.Round();
        float[] meter = { 0.4f, 0.7f, 1 };
        for (int i = 0; i < 3; i++)
        {
            // Meter values 0.4, 0.7 and 1 each light exactly one of the three plates in turn; the
            // full meter also shows the shine.
            game.meterControl.Value = meter[i];
            Play.Do("wait 0.1");
            Assert.Equal(new[] { i == 0, i == 1, i == 2 }, new[] { game.meterPlate1, game.meterPlate2, game.meterPlate3 }.Select(p => p.activeSelf));
        }
        Assert.True(game.shine.activeSelf);
        game.Score = 50;
        Play.Do("wait 0.1");
        Assert.True(game.ScoreGet.activeSelf);
        Assert.False(game.ScoreEffect3Big.activeSelf);
        // The displayed score counts up over time: 0.1 s after setting 50 it still reads less than
        // 50, and 3 s after setting 100 it reads 100.
        Assert.True(float.Parse(game.ScoreText.text) < 50);
        game.Score = 100;
        Play.Do("wait 3");
        Assert.True(game.ScoreEffect3Big.activeSelf);
        Assert.Equal("100", game.ScoreText.text);
        Assert.Equal(1, game.TimeEM.dalletroTime);
        Assert.Equal(100, game.TimeEM.Score);
        // The clock fill runs from 1 down to 0 over a 30-second round; for example, at NowTime 3
        // it would be 0.9.
        Assert.Equal(1 - game.NowTime / 30, game.Clock.fillAmount, 4);
        Vector2 p = game.CreateRandomPointAtBound();
        // Random spawn points lie within x ±6 and y ±4.
        Assert.InRange(p.x, -6, 6);
        Assert.InRange(p.y, -4, 4);
        // OutToDeath keeps (6.9, 4.9) inside but counts (0, 5.1) as out, so the vertical limit
        // lies between 4.9 and 5.1.
        Assert.False(game.OutToDeath(new Vector2(6.9f, 4.9f)));
        Assert.True(game.OutToDeath(new Vector2(0, 5.1f)));
        game.HelpTarget(Find<Target>());
        // HelpTarget plays the fire-destroy sound at volume 0.3.
        Assert.Equal(0.3f, GameObject.Find("sound_destroy_fire").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void PauseStopsTheClockThenTimeRunsOutAndRestartLandsInThePoem()
    {
        GameSystem game = Play.Round();
        SkillA skill = Find<SkillA>();
        // The clock reads 29 after only the 0.1 s that ran before pausing, so the 2 s spent paused
        // did not run it, and a click while paused scores nothing.
        Play.Do("wait 0.1", "press GameSystem TogglePause", "wait 2", "click 160 360");
        Assert.Equal(0, Time.timeScale);
        Assert.True(game.pauseGObj.activeSelf);
        Assert.Equal("29", game.TimeText.text);
        Assert.Equal(0, game.Score);
        // Resuming and waiting 30 s ends the round: the game and SkillA turn off, the poem and its
        // music come up, and the level music is muted.
        Play.Do("press GameSystem TogglePause", "wait 30");
        Assert.True(game.GameOver);
        Assert.False(game.enabled);
        Assert.False(skill.enabled);
        Assert.Equal("0", game.TimeText.text);
        Assert.True(game.mPoetry.activeSelf);
        Assert.True(game.aBGMManger.PoetryBGM.activeSelf);
        Assert.Equal(0, game.aBGMManger.LevelBGM[0].GetComponent<AudioSource>().volume);
        Assert.False(game.GameWord.activeSelf || game.Finger.activeSelf || game.FireBar.activeSelf || game.Skill.activeSelf);
        // After game over, a click on the first fire neither scores nor removes it.
        Play.Do("click 160 360");
        Assert.Equal(0, game.Score);
        Assert.NotNull(GameObject.Find("GamePlay/Fire1"));
        Play.Do("press GameSystem Restart", "wait 0.1");
        FirstHandle first = Find<FirstHandle>();
        // Restart reloads the main scene straight into the poem rather than the title face, and
        // the music is no longer marked as out of game.
        Assert.Equal("main", Application.loadedLevelName);
        Assert.True(first.StartPoetry.activeSelf);
        Assert.False(first.GameFace.activeSelf);
        Assert.False(first.bgm.OutGame);
        Play.Do("wait 3", "press Talk Next 1", "wait 3", "press Talk Next 2", "wait 1.1");
        Assert.True(first.game.enabled);
        // Unlike the first start, the restarted round plays no sound_start.
        Assert.Null(GameObject.Find("sound_start"));
    }

    [Fact]
    public void ScoreCounterDrawsTheScoreInDigits()
    {
        GameSystem game = Play.Round();
        ScoreCounter counter = Find<ScoreCounter>();
        Assert.Equal("none", counter.animator.state);
        Play.Do("click 160 360", "click 310 360");
        // Two clicks move the counter from none to the Add2 state and draw 2: the ones digit shows
        // resource[2] and the two higher digits stay hidden.
        Assert.Equal("Add2", counter.animator.state);
        Assert.True(counter.number.Visible);
        Image[] digits = counter.number.smallRenderer;
        Assert.Same(counter.number.resource[2], digits[0].sprite);
        Assert.Equal(new[] { true, false, false }, digits.Select(d => d.gameObject.activeSelf));
    }

    [Fact]
    public void ImageNumberRendererHidesLeadingZerosUnlessShowZero()
    {
        Play.New();
        ImageNumberRenderer r = Play.Make("number").AddComponent<ImageNumberRenderer>();
        // Twelve sprites: indexes 0 to 9 are digits, 10 is the dot and 11 the minus, as the last
        // two assertions check.
        r.resource = Enumerable.Range(0, 12).Select(i => Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero)).ToArray();
        r.smallRenderer = Enumerable.Range(0, 4).Select(i => Play.Make("d" + i).AddComponent<Image>()).ToArray();
        Host.Step(0.1f);
        // While Visible keeps its default, no digit object is active.
        Assert.True(r.smallRenderer.All(d => !d.gameObject.activeSelf));
        r.Number = 105;
        r.Visible = true;
        Host.Step(0.1f);
        // Digits fill from the ones place: 105 becomes 5, 0, 1 and then a leading zero; the inner
        // 0 shows and the leading one is hidden.
        Assert.Equal(new[] { 5, 0, 1, 0 }, r.smallRenderer.Select(d => System.Array.IndexOf(r.resource, d.sprite)));
        Assert.Equal(new[] { true, true, true, false }, r.smallRenderer.Select(d => d.gameObject.activeSelf));
        r.ShowZero = true;
        Host.Step(0.1f);
        // ShowZero shows the leading zeros as well.
        Assert.True(r.smallRenderer.All(d => d.gameObject.activeSelf));
        r.ShowZero = false;
        r.Number = 0;
        Host.Step(0.1f);
        // Number 0 without ShowZero disables every image, the ones digit included.
        Assert.True(r.smallRenderer.All(d => !d.enabled));
        Assert.Same(r.resource[10], r.GetImageDot());
        Assert.Same(r.resource[11], r.GetImageMinus());
    }

    [Fact]
    public void ComboShowsItsCountThenGoes()
    {
        Play.New();
        Combo combo = Play.Make("combo").AddComponent<Combo>();
        combo.text = combo.gameObject.AddComponent<Text>();
        combo.SetCombo(5);
        Assert.Equal("Combo5", combo.text.text);
        // The combo object still exists at 4.9 s and is destroyed by 5.1 s.
        Host.Run(4.9f);
        Assert.True(combo);
        Host.Run(0.2f);
        Assert.False(combo);
    }

    [Fact]
    public void LevelMusicPlaysTheLayersUpToTheLevel()
    {
        Play.Game("press ChooseActor Next", "press FirstHandle goStart", "wait 0.1");
        BGMManger bgm = Find<BGMManger>();
        Assert.True(bgm.StartBGM.activeSelf);
        // Before PlayGame only the start music plays, and the level layers are silent.
        Assert.Equal(0, bgm.LevelBGM[0].GetComponent<AudioSource>().volume);
        Play.Do("press BGMManger PlayGame");
        bgm.level = 2;
        Play.Do("wait 0.1");
        Assert.False(bgm.StartBGM.activeSelf);
        // Level 2 raises layers 0 to 2 to full volume and leaves layer 3 at 0.
        Assert.Equal(new float[] { 1, 1, 1, 0 }, bgm.LevelBGM.Select(g => g.GetComponent<AudioSource>().volume));
        bgm.level = 9;
        Play.Do("wait 0.1");
        // A level above the top is clamped to 3.
        Assert.Equal(3, bgm.level);
        bgm.PlayPoetry();
        Play.Do("wait 0.1");
        // PlayPoetry mutes every level layer and shows the poetry music.
        Assert.True(bgm.LevelBGM.All(g => g.GetComponent<AudioSource>().volume == 0));
        Assert.True(bgm.PoetryBGM.activeSelf);
    }

    [Fact]
    public void TextFunctionSetsLinesInColumnsFromTheRight()
    {
        // LineReverse reverses the order of the lines.
        Assert.Equal("c\nb\na", TextFunction.LineReverse("a\nb\nc"));
        // LineToCarry makes each input line a column: row k holds the k-th character of every
        // line, padded with a space where a line is shorter, so "abc" and "d" give "ad", "b ", "c
        // ".
        Assert.Equal("ad\nb \nc ", TextFunction.LineToCarry("abc\nd"));
        // An empty string stays empty.
        Assert.Equal("", TextFunction.LineToCarry(""));
    }
}
