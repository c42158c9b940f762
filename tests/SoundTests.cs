using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class SoundTests
{
    [Fact]
    public void BgmFadesTheFirstTuneInAndTheNextOneAfterIt()
    {
        Play.New();
        Play.Camera();
        AudioClip a = Play.Clip("a", 5), b = Play.Clip("b", 3);
        // The first tune fades in from silence: volume 0 right away, about 0.5 after half a
        // second, and full with the state back to Stay after 1.1 seconds.
        BGM.Play("a");
        AudioSource music = BGM.BGMObject.GetComponent<AudioSource>();
        Assert.Equal(0, music.volume);
        Assert.Equal(AudioControl.State.Uping, BGM.nowState);
        Host.Run(0.5f);
        Assert.Equal(0.5f, music.volume, 1);
        Host.Run(0.6f);
        Assert.Equal(1, music.volume);
        Assert.Equal(AudioControl.State.Stay, BGM.nowState);
        // A change of tune fades the old one out first. The clip is still "a" half a second in and
        // has become "b" by 1.1 seconds, played from near its start while fading up. The same
        // single "BGM" object is reused throughout.
        BGM.Play("b");
        Assert.Equal(AudioControl.State.Downing, BGM.nowState);
        Host.Run(0.5f);
        Assert.Same(a, music.clip);
        Host.Run(0.6f);
        Assert.Same(b, music.clip);
        Assert.InRange(music.time, 0, 0.2f);
        Assert.Equal(AudioControl.State.Uping, BGM.nowState);
        Assert.Single(Host.Objects, g => g.name == "BGM");
        // StrongPlay switches at once, with no fade, and restarts from time 0 with looping on.
        BGM.StrongPlay("a");
        Assert.Same(a, music.clip);
        Assert.Equal(0, music.time);
        Assert.True(music.loop);
        Assert.False(BGM.IsAlready);
        // With looping off, IsAlready turns true only after the 5-second clip has run out.
        music.loop = false;
        Host.Run(5);
        Assert.True(BGM.IsAlready);
    }

    [Fact]
    public void SoundPlaysNamedSourcesUnderTheListener()
    {
        Play.New();
        GameObject listener = Play.Camera();
        AudioClip hit = Play.Clip("hit", 1);
        // The 0.5 multiplier shows up as the volume of every source below, whichever overload
        // created it.
        sound.Volume_MultiplyType = 0.5f;
        AudioSource byName = sound.Play("hit");
        AudioSource byClip = sound.Play(hit, "named");
        AudioSource bgm = sound.PlayBGM("hit", "music");
        AudioSource easy = sound.PlayEasy(hit);
        // By-name plays get a "sound_" prefix, explicit names are kept, and PlayEasy uses the
        // clip's own name but plays a clone of it.
        Assert.Equal(new[] { "sound_hit", "named", "music", "hit" }, new[] { byName, byClip, bgm, easy }.Select(s => s.name));
        Assert.True(new[] { byName, byClip, bgm, easy }.All(s => s.transform.parent == listener.transform && s.volume == 0.5f && s.isPlaying));
        Assert.Equal("hit(Clone)", easy.clip.name);
        Host.Run(1.1f);
        // After the one-second clip ends, the one-shot sources and the cloned clip are gone. The
        // PlayBGM source and the original asset survive.
        Assert.False(byName || byClip || easy || easy.clip);
        Assert.True(bgm && hit);
    }

    [Fact]
    public void PeersKeepTheOwnersMusicTime()
    {
        Play.New();
        GameObject prefab = Host.Put("peer", new GameObject("peer"));
        prefab.AddComponent<NetworkView>();
        SameWorkMusic same = prefab.AddComponent<SameWorkMusic>();
        same.Music = prefab.AddComponent<AudioSource>();
        same.Music.clip = Play.Clip("song", 10);
        same.InOkDistance = 0.5f;
        GameObject mine = UnionScene.Add(prefab);
        // The second copy is made to look like a remote peer of the first: not mine, a named
        // owner, and the same view ID.
        GameObject other = UnionScene.AddUnder(prefab, Play.Make("peers", 2, 0));
        NetworkView view = other.GetComponent<NetworkView>();
        view.isMine = false;
        view.owner = new NetworkPlayer { guid = "owner" };
        view.viewID = mine.GetComponent<NetworkView>().viewID;
        mine.GetComponent<AudioSource>().Play();
        Host.Run(1);
        // One second after the owner starts, the peer's time lies within InOkDistance (0.5) of the
        // owner's.
        Assert.InRange(other.GetComponent<AudioSource>().time, 0.5f, 1);
        DALLETROBase me = mine.AddComponent<DALLETROBase>();
        Assert.True(me.CreateByI);
        Assert.NotEmpty(me.Creater.guid);
        DALLETROBase peer = other.AddComponent<DALLETROBase>();
        Assert.False(peer.CreateByI);
        Assert.Equal("owner", peer.Creater.guid);
        // Removal is not immediate; the object is gone only after the next step.
        UnionScene.Remove(other);
        Host.Step(0.1f);
        Assert.False(other);
    }

    [Fact]
    public void HitEffectShakesFromHalfASecondAndPutsAllBackAt1_7()
    {
        Play.New();
        Play.Camera();
        GameObject g = Play.Make("hero", 1, 2);
        EffectManager effect = g.AddComponent<EffectManager>();
        effect.aShack = g.AddComponent<Shack>();
        effect.aShack.enabled = false;
        effect.characterAnimator = g.AddComponent<Animator>();
        effect.noise = g.AddComponent<NoiseAndGrain>();
        effect.noise.enabled = false;
        effect.sfxClip = Play.Clip("boom", 1);
        effect.bgm = g.AddComponent<AudioSource>();
        sound.Volume_MultiplyType = 0.3f;
        effect.PlayEffect();
        Assert.Equal(0, effect.bgm.volume);
        Assert.True(effect.noise.enabled);
        // The hit sound plays at full volume even though the multiplier is 0.3.
        Assert.Equal(1, GameObject.Find("sound_boom").GetComponent<AudioSource>().volume);
        Assert.True(effect.characterAnimator.playing);
        // Shaking has not begun at 0.45 seconds but has by 0.65, and it moves the object.
        Host.Run(0.45f);
        Assert.False(effect.aShack.enabled);
        Host.Run(0.2f);
        Assert.True(effect.aShack.enabled);
        Assert.NotEqual(new Vector3(1, 2, 0), g.transform.position);
        // At 1.75 seconds in total, shaking stops, the position and music volume are restored, and
        // the noise is off.
        Host.Run(1.1f);
        Assert.False(effect.aShack.enabled);
        Assert.Equal(new Vector3(1, 2, 0), g.transform.position);
        Assert.Equal(1, effect.bgm.volume);
        Assert.False(effect.noise.enabled);
        // The rest position is read at each call, so after a move the effect returns to (3, 4)
        // instead of (1, 2).
        g.transform.position = new Vector3(3, 4, 0);
        effect.PlayEffect();
        Host.Run(1.75f);
        Assert.Equal(new Vector3(3, 4, 0), g.transform.position);
    }

    [Fact]
    public void ImageBlurLeavesCopiesThatGoBackToTheCache()
    {
        Play.New();
        Host.StateLengths["fade"] = 0.25f;
        GameObject top = Play.Make("top");
        ImageBlur blur = Play.Make("blur", 3, 0).AddComponent<ImageBlur>();
        blur.image = blur.gameObject.AddComponent<Image>();
        blur.animator = blur.gameObject.AddComponent<Animator>();
        blur.animator.state = "fade";
        blur.RemainTimer.Cycle = 0.1f;
        blur.ParentTop = top.transform;
        // A single 0.05-second step is enough for a copy to appear under ParentTop. The copy is
        // disabled, plays the animation, shares the cycle and keeps the original's position.
        Host.Step(0.05f);
        Assert.False(blur.animator.playing);
        ImageBlur copy = top.transform.GetChild(0).GetComponent<ImageBlur>();
        Assert.False(copy.enabled);
        Assert.True(copy.animator.playing);
        Assert.Same(blur.cycle, copy.cycle);
        Assert.Equal(new Vector3(3, 0, 0), copy.transform.position);
        Host.Run(2);
        // Over two seconds with a 0.1 cycle and 0.25-second fades, only a few copies are alive at
        // once.
        Assert.InRange(top.transform.childCount, 2, 4);
        copy.Clear();
    }

    [Fact]
    public void TimedRemovals()
    {
        Play.New();
        Play.Camera();
        DontKillQuick slow = Play.Make("slow").AddComponent<DontKillQuick>();
        KillSelf self = Play.Make("self").AddComponent<KillSelf>();
        ClickToDeath clicked = Play.Make("clicked", 1, 1).AddComponent<ClickToDeath>();
        clicked.gameObject.AddComponent<BoxCollider2D>();
        DelayDo delay = Play.Make("delay").AddComponent<DelayDo>();
        delay.timer.Cycle = 1;
        delay.targetBehaviour = Play.Make("fire").AddComponent<Fire>();
        delay.targetBehaviour.enabled = false;
        slow.SlowDestroy();
        self.Destroy();
        // With 60 pixels a unit, the screen centre (400, 300) maps to the origin, so (460, 360)
        // lands on the collider at (1, 1).
        Host.Mouse = new Vector3(460, 360, 0);
        Host.Buttons[0] = true;
        Host.Step(0.1f);
        Assert.False(self || clicked);
        Assert.False(delay.targetBehaviour.enabled);
        Host.Run(1);
        Assert.True(delay.targetBehaviour.enabled);
        Assert.False(delay.enabled);
        // SlowDestroy's object is still present 2.9 seconds in and gone by 3.1 seconds.
        Host.Run(1.8f);
        Assert.True(slow);
        Host.Run(0.2f);
        Assert.False(slow);
    }
}
