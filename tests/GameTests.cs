using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }

    // The text of the copy that TextShowEffect made last.
    static Text Shown(TextShowEffect e) { return e.transform.GetChild(e.transform.childCount - 1).GetComponent<Text>(); }

    [Fact]
    public void CharacterChoiceCarriesIntoTheRound()
    {
        Play.Game("press ChooseActor Left");
        ChooseActor choose = Find<ChooseActor>();
        Assert.Equal(0, ChooseActor.gIndex);
        Assert.False(choose.LeftButton.interactable);
        Play.Do("press ChooseActor Right", "press ChooseActor Right", "press ChooseActor Right", "wait 2");
        Assert.Equal(2, ChooseActor.gIndex);
        Assert.True(choose.LeftButton.interactable);
        Assert.False(choose.RightButton.interactable);
        Assert.Equal(200, choose.handle.anchoredPosition.x, 0);
        Play.Do("press ChooseActor Next", "press FirstHandle goStart", "wait 3", "press Talk Next 1", "wait 3", "press Talk Next 2", "wait 1.5");
        CharaterSwitch actors = Find<CharaterSwitch>();
        Assert.Equal(new[] { false, false, true }, actors.actorz.Select(a => a.activeSelf));
        Assert.Same(actors.skillz[2], GameSystem.Instance.SkillOK);
    }

    [Fact]
    public void OpeningTypesThePoemThenStartsTheGame()
    {
        Play.Game("press ChooseActor Next");
        FirstHandle first = Find<FirstHandle>();
        Assert.False(first.game.enabled);
        Play.Do("press FirstHandle goStart", "wait 0.5");
        NextTalk talk = Find<NextTalk>();
        Assert.False(first.GameFace.activeSelf);
        Text poem = Shown(talk.aTextShowEffect);
        Assert.StartsWith("E\nm\nb", poem.text);
        Assert.DoesNotContain("a", poem.text);
        Assert.False(talk.restartButton.activeSelf);
        Play.Do("wait 2.5");
        Assert.Equal(TextFunction.LineToCarry(TextFunction.LineReverse("Embers wake\nand rise")), poem.text);
        Assert.True(talk.restartButton.activeSelf);
        Play.Do("press Talk Next 1", "wait 3");
        Assert.Equal(52, talk.grid.cellSize.x);
        Assert.False(talk.gear.activeSelf);
        Assert.Contains("R", Shown(talk.aTextShowEffect).text);
        Play.Do("press Talk Next 2", "wait 0.9");
        Assert.False(talk.restartButton.activeSelf);
        Assert.False(first.GamePlay.activeSelf);
        Play.Do("wait 0.2");
        Assert.True(first.GamePlay.activeSelf);
        Assert.False(first.StartPoetry.activeSelf);
        Assert.True(first.game.enabled);
        Assert.NotNull(GameObject.Find("sound_start"));
    }
}
