// Stand-in for Unity's assets, audio and animation: blank placeholders that keep only their numbers.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        // What the host put under the path, else null.
        public static T Load<T>(string path) where T : Object
        {
            Object o;
            return Host.assets.TryGetValue(path, out o) ? o as T : null;
        }
        public static T[] FindObjectsOfTypeAll<T>() where T : Object { return Host.Find<T>(true); }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // Channels, stream and the samples are not kept, only the name and the length (samples
            // over frequency), as in Unity.
            return new AudioClip { name = name, length = lengthSamples / (float)frequency };
        }
    }

    // Time runs while playing: it wraps when looping and stops at the clip's end otherwise.
    public class AudioSource : Behaviour
    {
        AudioClip audioClip;
        // A new clip stops the source; it plays from its start.
        public AudioClip clip { get { return audioClip; } set { audioClip = value; time = 0; isPlaying = false; } }
        public float volume = 1;
        public bool loop;
        public float time;
        public bool isPlaying;
        public void Play()
        {
            if (clip != null && time >= clip.length) time = 0;
            isPlaying = true;
        }
        internal void Advance(float dt)
        {
            if (!isPlaying || clip == null) return;
            time += dt;
            if (time < clip.length) return;
            if (loop && clip.length > 0) time %= clip.length;
            else { time = clip.length; isPlaying = false; }
        }
    }
    public class AudioListener : Behaviour { }

    public struct AnimatorStateInfo
    {
        public float length;
    }
    // Plays nothing: it keeps the state's name, and its length comes from Host.StateLengths.
    public class Animator : Behaviour
    {
        public string state = "";
        public bool playing;
        public void Play(string stateName) { state = stateName; playing = true; }
        /// <summary>
        /// The hash is ignored and state stays as it was, so the length read afterwards is the old
        /// state's. Unity switches to the hashed state.
        /// </summary>
        public void Play(int stateNameHash) { playing = true; }
        public void Stop() { playing = false; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            float l;
            return new AnimatorStateInfo { length = Host.StateLengths.TryGetValue(state, out l) ? l : 0 };
        }
    }

    public class Texture : Object
    {
        public int width, height;
    }
    // Pixels are counted from the bottom left, row by row.
    public class Texture2D : Texture
    {
        Color[] pixels;
        public bool applied;
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            return Enumerable.Range(0, blockWidth * blockHeight)
                .Select(i => pixels[(y + i / blockWidth) * width + x + i % blockWidth]).ToArray();
        }
        public void SetPixels(Color[] colors)
        {
            if (colors.Length != pixels.Length) throw new ArgumentException("Array size must be at least width*height");
            pixels = (Color[])colors.Clone();
            applied = false;
        }
        public void Apply() { applied = true; }
    }
    public class WebCamTexture : Texture
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect textureRect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The pivot is ignored here, whereas Unity keeps it on the sprite.
            return new Sprite { texture = texture, textureRect = rect };
        }
    }

    public class TextAsset : Object
    {
        public string text { get; private set; }
        public TextAsset(string text) { this.text = text; }
    }
    public class Material : Object { }
}
