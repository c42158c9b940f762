// Stand-in for Unity's log, application, prefs, WWW, legacy network, GUI, gizmos and cursor:
// nothing is shown or sent; what would be drawn is recorded.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public enum UserAuthorization { WebCam = 1, Microphone = 2 }

    public static class Application
    {
        static readonly HashSet<UserAuthorization> granted = new HashSet<UserAuthorization>();
        public static string loadedLevelName { get; internal set; }
        /// <summary>
        /// This is always false in this stub, while Unity gives true when the game runs inside the
        /// Editor. So code that is guarded by it never takes its editor-only path here.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static bool isWebPlayer { get { return false; } }
        // Taken at the end of the frame.
        public static void LoadLevel(string name) { Host.pendingLevel = name; }
        public static void Quit() { Host.Quit(); }
        // Answered at once with what the host set: refused unless Host.WebCamAllowed.
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
        {
            if (Host.WebCamAllowed) granted.Add(mode); else granted.Remove(mode);
            return new AsyncOperation();
        }
        public static bool HasUserAuthorization(UserAuthorization mode) { return granted.Contains(mode); }
    }

    // Kept in a JSON file at Host.PrefsPath that the next run reads.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> data;
        static Dictionary<string, string> Data
        {
            get
            {
                if (data == null)
                    data = File.Exists(Host.PrefsPath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Host.PrefsPath)) : new Dictionary<string, string>();
                return data;
            }
        }
        internal static void Reload() { data = null; }
        static string Get(string key, char type)
        {
            string v;
            return Data.TryGetValue(key, out v) && v[0] == type ? v.Substring(1) : null;
        }
        public static int GetInt(string key) { string v = Get(key, 'i'); return v == null ? 0 : int.Parse(v, CultureInfo.InvariantCulture); }
        public static float GetFloat(string key) { string v = Get(key, 'f'); return v == null ? 0 : float.Parse(v, CultureInfo.InvariantCulture); }
        public static string GetString(string key) { return Get(key, 's') ?? ""; }
        public static void SetInt(string key, int value) { Data[key] = "i" + value.ToString(CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Data[key] = "f" + value.ToString("R", CultureInfo.InvariantCulture); }
        public static void SetString(string key, string value) { Data[key] = "s" + value; }
        public static bool HasKey(string key) { return Data.ContainsKey(key); }
        public static void DeleteKey(string key) { Data.Remove(key); }
        public static void DeleteAll() { Data.Clear(); }
        public static void Save() { File.WriteAllText(Host.PrefsPath, JsonSerializer.Serialize(Data)); }
    }

    // Downloads in the background; a coroutine that yields it resumes when it is done.
    public class WWW : YieldInstruction
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<byte[]> task;
        public WWW(string url)
        {
            task = url.StartsWith("file://") ? Task.Run(() => File.ReadAllBytes(new Uri(url).LocalPath)) : client.GetByteArrayAsync(url);
        }
        public bool isDone { get { return task.IsCompleted; } }
        public byte[] bytes { get { return task.IsCompletedSuccessfully ? task.Result : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public string error { get { return task.IsFaulted ? task.Exception.InnerException.Message : null; } }
    }

    public struct NetworkPlayer
    {
        public string guid;
    }
    public struct NetworkMessageInfo { }
    public class NetworkView : Behaviour
    {
        public bool isMine = true;
        public NetworkPlayer owner;
        public int viewID;
    }
    // Writes on the owner, reads on the other views of the same viewID.
    public class BitStream
    {
        internal readonly Queue<float> values = new Queue<float>();
        public bool isWriting;
        public void Serialize(ref float value)
        {
            if (isWriting) values.Enqueue(value);
            else value = values.Dequeue();
        }
    }
    // Acts on this machine only: its copies are owned by this machine's player.
    public static class Network
    {
        static readonly NetworkPlayer player = new NetworkPlayer { guid = Guid.NewGuid().ToString() };
        /// <summary>
        /// The group argument is ignored here, whereas Unity uses it as the network group for
        /// sending the creation to peers. Every copy gets a fresh viewID from Host.lastViewID, and
        /// this machine's player is its owner.
        /// </summary>
        public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
        {
            GameObject g = (GameObject)Object.Instantiate(prefab);
            g.transform.position = position;
            g.transform.rotation = rotation;
            foreach (NetworkView v in g.components.FindAll(c => c is NetworkView))
            {
                v.isMine = true;
                v.owner = player;
                v.viewID = ++Host.lastViewID;
            }
            return g;
        }
        public static void Destroy(GameObject g) { Object.Destroy(g); }
    }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }
    public static class GUI
    {
        public static readonly List<KeyValuePair<Rect, Texture>> drawn = new List<KeyValuePair<Rect, Texture>>();
        public static void DrawTexture(Rect position, Texture image) { drawn.Add(new KeyValuePair<Rect, Texture>(position, image)); }
    }
    // Hands back what it was given, as a user who types nothing.
    public static class GUILayout
    {
        public static string TextArea(string text) { return text; }
        public static string TextField(string text) { return text; }
        public static Vector2 BeginScrollView(Vector2 scroll) { return scroll; }
        public static void EndScrollView() { }
        public static void BeginVertical() { }
        public static void EndVertical() { }
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
    }
    public static class Gizmos
    {
        public static readonly List<Bounds> drawn = new List<Bounds>();
        public static void DrawCube(Vector3 center, Vector3 size) { drawn.Add(new Bounds(center, size)); }
    }

    public enum CursorMode { Auto, ForceSoftware }
    public static class Cursor
    {
        public static bool visible = true;
        public static Texture2D texture;
        /// <summary>
        /// Only the texture is kept; the hotspot and mode are dropped. In Unity, the hotspot sets
        /// the click point within the image, and the mode chooses hardware or software drawing.
        /// </summary>
        public static void SetCursor(Texture2D tex, Vector2 hotspot, CursorMode mode) { texture = tex; }
    }
}
