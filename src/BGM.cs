/*
 * Keeps one looping background-music object, found in the scene by the name in BGMGameObjectName,
 * and switches its track. Play either creates that object at volume zero and sets its AudioControl
 * to fade up, or hands the new clip to the existing AudioControl and sets it to fade down.
 * StrongPlay creates the object or swaps its clip at once, with no fade. The object comes from
 * sound.PlayBGM, which sets no timed destroy, so it stays for later calls.
 */
using UnityEngine;

public class BGM
{
    //為了讓每次BGM皆會有自己值得注意的名稱
    public readonly static string BGMGameObjectName = "BGM";

    public static GameObject BGMObject
    {
        get { return scene.Get(BGMGameObjectName); }
    }
    public static bool IsAlready
    {
        get
        {
            GameObject o = BGMObject;
            // True once the playback time has reached the clip length; it needs an existing BGM
            // object with an AudioSource and a clip.
            return o.GetComponent<AudioSource>().time >= o.GetComponent<AudioSource>().clip.length;
        }
    }
    /// <summary>
    /// 讀取目前自身的狀態
    /// </summary>
    public static AudioControl.State nowState
    {
        get { return BGMObject.GetComponent<AudioControl>().NowState; }
    }
    /// <summary>
    /// 切換BGM 若已有BGM則淡出後換成新的BGM
    /// </summary>
    /// <param name="Name"></param>
    public static void Play(string Name)
    {
        // AlreadyContain is true exactly when the scene has no BGM object, so this first branch
        // creates one.
        bool AlreadyContain = !scene.Contains(BGMGameObjectName);
        if (AlreadyContain)
        {
            AudioSource Sound = sound.PlayBGM(Name, BGMGameObjectName);
            Sound.volume = 0;//一開始是沒有的
        }
        GameObject BGM = BGMObject;
        AudioControl C = ComponentFinder.Keep<AudioControl>(BGM);
        if (AlreadyContain)
            C.NowState = AudioControl.State.Uping;
        else//若以有物件則於之前的物件抽換名稱
        {
            C.NewSound = ResourceLoader.GetMusic(Name);
            C.NowState = AudioControl.State.Downing;
        }
        BGM.GetComponent<AudioSource>().loop = true;
    }
    /// <summary>
    /// 強制BGM 不播放其餘BGM 啟動時不會淡入
    /// </summary>
    /// <param name="Name"></param>
    public static void StrongPlay(string Name)
    {
        bool AlreadyContain = !scene.Contains(BGMGameObjectName);
        if (AlreadyContain)
        {
            AudioSource Sound = sound.PlayBGM(Name, BGMGameObjectName);
            Sound.loop = true;
        }
        else
        {
            GameObject BGM = BGMObject;
            if (!AlreadyContain)//如果已經有了就直接抽換檔名
            {
                BGM.GetComponent<AudioSource>().clip = ResourceLoader.GetMusic(Name);
                BGM.GetComponent<AudioSource>().Play();
                BGM.GetComponent<AudioSource>().loop = true;
            }
        }
    }
}
