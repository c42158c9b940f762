/*
 * Plays clips on new child objects of the scene's AudioListener. Each Play overload ends in
 * Play(AudioClip, string), which names the object, adds an AudioSource at Volume_MultiplyType,
 * starts it and destroys the object after the clip's length. PlayBGM leaves out that destroy so
 * its object lasts, and PlayEasy plays a copy of the clip and destroys it too.
 */
using UnityEngine;

public class sound
{
    /// <summary>
    /// Read only when a source starts; changing it later doesn't alter sounds that are already
    /// playing.
    /// </summary>
    public static float Volume_MultiplyType = 1;
    public static AudioListener FindListener()
    {
        // Finds one active AudioListener; the play methods below parent to it and need one to
        // exist.
        AudioListener listener = Object.FindObjectOfType<AudioListener>();
        report.WarnNull(listener);
        return listener;
    }
    //通常的用法 給聲音名稱就行
    public static AudioSource Play(string SoundName)
    {
        // Names the object with GetNormalName, e.g. "hit" becomes "sound_hit".
        return Play(SoundName, GetNormalName(SoundName));
    }
    //命名
    public static AudioSource Play(string SoundName, string NameIt)
    {
        AudioClip HereIsSound = ResourceLoader.GetMusic(SoundName);
        return Play(HereIsSound, NameIt);
    }
    //使用audiosource不建立名字
    public static AudioSource Play(AudioClip SoundName)
    {
        return Play(SoundName, GetNormalName(SoundName.name));
    }
    //full版
    public static AudioSource Play(AudioClip SoundName, string NameIt)
    {
        AudioListener listener = FindListener();
        GameObject gameObject = new GameObject();
        gameObject.name = NameIt;
        // Parented at local zero, so the sound sits at the listener's position.
        gameObject.transform.parent = listener.gameObject.transform;
        gameObject.transform.localPosition = Vector3.zero;
        // 新增新的物件，類型是聲音元件
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = SoundName;
        audioSource.volume = Volume_MultiplyType;
        audioSource.Play();
        // Timed by the clip's length; the returned source is gone after that.
        Object.Destroy(gameObject, audioSource.clip.length);
        return audioSource;
    }
    public static AudioSource PlayBGM(string SoundName, string NameIt)
    {
        AudioListener listener = FindListener();
        GameObject gameObject = new GameObject();
        gameObject.name = NameIt;
        gameObject.transform.parent = listener.gameObject.transform;
        gameObject.transform.localPosition = Vector3.zero;
        // 新增新的物件，類型是聲音元件
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = ResourceLoader.GetMusic(SoundName);
        audioSource.volume = Volume_MultiplyType;
        audioSource.Play();
        return audioSource;
    }
    public static AudioSource PlayEasy(AudioClip Sound)
    {
        AudioListener listener = FindListener();
        GameObject gameObject = new GameObject();
        gameObject.name = Sound.name;
        gameObject.transform.parent = listener.gameObject.transform;
        gameObject.transform.localPosition = Vector3.zero;
        // 新增新的物件，類型是聲音元件
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        // Plays an Instantiate copy, so each call makes a new clip object; it goes with its source.
        audioSource.clip = Object.Instantiate(Sound);
        audioSource.volume = Volume_MultiplyType;
        audioSource.Play();
        Object.Destroy(gameObject, audioSource.clip.length);
        // The copied clip is destroyed at the same time as its object.
        Object.Destroy(audioSource.clip, audioSource.clip.length);
        return audioSource;
    }

    #region 字串轉換
    /// <summary>
    ///輸入的字串到sound的名字轉換
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string GetNormalName(string name)
    {
        return "sound_" + name;
    }
    #endregion
}
