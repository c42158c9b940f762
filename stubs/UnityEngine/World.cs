// Stand-in for Unity's transforms, camera, physics, input, time and screen: plain maths, no engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            bool was = gameObject.activeInHierarchy;
            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) { position = pos; rotation = rot; }
            if (!was && gameObject.activeInHierarchy) Host.Awaken(gameObject);
        }

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.rotation * Vector3.Scale(parentT.lossyScale, localPosition) + parentT.position; }
            set
            {
                if (parentT == null) { localPosition = value; return; }
                Vector3 l = Quaternion.Inverse(parentT.rotation) * (value - parentT.position), s = parentT.lossyScale;
                localPosition = new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
            }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }

        public void Translate(Vector3 v) { Translate(v, Space.Self); }
        public void Translate(Vector3 v, Space relativeTo) { position += relativeTo == Space.Self ? rotation * v : v; }
        public void Rotate(Vector3 euler) { localRotation = localRotation * Quaternion.Euler(euler); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

        public Transform FindChild(string n) { return children.FirstOrDefault(c => c.name == n); }
        public Transform GetChild(int i) { return children[i]; }
        public int childCount { get { return children.Count; } }
        public void SetAsFirstSibling()
        {
            if (parentT == null) return;
            parentT.children.Remove(this);
            parentT.children.Insert(0, this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
    }

    // Orthographic: orthographicSize is half the screen's height in world units.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// Returns any Camera in the scene, unlike Unity, which returns the first enabled camera
        /// tagged MainCamera.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float k = 2 * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            // Ignores the camera's rotation and treats every camera as orthographic, unlike Unity,
            // which applies the camera's full transform and projection.
            return new Vector3(c.x + (p.x - Screen.width / 2f) * k, c.y + (p.y - Screen.height / 2f) * k, c.z + p.z);
        }
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public override Bounds bounds
        {
            get { Vector3 s = Vector3.Scale(size, transform.lossyScale); return new Bounds(transform.position + center, new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z))); }
        }
    }
    public class Collider2D : Behaviour
    {
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);
        public override Bounds bounds
        {
            get { Vector3 s = Vector3.Scale(size, transform.lossyScale); return new Bounds(transform.position + (Vector3)offset, new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), 0)); }
        }
    }
    public class Rigidbody : Component { public Vector3 velocity; }
    public class Rigidbody2D : Component { public Vector2 velocity; }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D h) { return h.collider != null; }
    }
    public static class Physics2D
    {
        // Only a zero direction is used: the hit is the 2D collider holding the point.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // Unity returns the first collider met along the ray; this returns the last enabled 2D
            // collider, in scene order, whose bounds hold the origin.
            Collider2D hit = Object.FindObjectsOfType<Collider2D>().LastOrDefault(c => c.enabled && Holds(c.bounds, origin));
            return new RaycastHit2D { collider = hit };
        }
        static bool Holds(Bounds b, Vector2 p) { return p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    // What the host sets each frame is read here.
    public static class Input
    {
        internal static HashSet<string> keysDown = new HashSet<string>();
        internal static bool[] buttonsDown = new bool[3], buttonsUp = new bool[3];

        public static bool multiTouchEnabled = true;
        public static Vector3 mousePosition { get { return Host.Mouse; } }
        public static bool GetMouseButton(int b) { return Host.Buttons[b]; }
        public static bool GetMouseButtonDown(int b) { return buttonsDown[b]; }
        public static bool GetMouseButtonUp(int b) { return buttonsUp[b]; }
        public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
        /// <summary>
        /// Every axis but the scroll wheel reads 0 here, unlike Unity, where axes such as
        /// Horizontal or Mouse X follow input.
        /// </summary>
        public static float GetAxis(string axis) { return axis == "Mouse ScrollWheel" ? Host.Scroll : 0; }
        public static Touch[] touches { get { return Host.Touches; } }
        public static int touchCount { get { return Host.Touches.Length; } }
        public static bool touchSupported { get { return Host.TouchSupported; } }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 600, unlike Unity, where Screen.width and Screen.height give the real
        /// window size.
        /// </summary>
        public static int width { get { return 800; } }
        public static int height { get { return 600; } }
    }
}
