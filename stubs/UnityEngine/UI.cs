// Stand-in for Unity UI and Standard Assets' NoiseAndGrain: plain components that keep their values.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }
    public class Button : Behaviour
    {
        public bool interactable = true;
    }
    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize = new Vector2(100, 100);
    }
}

namespace UnityStandardAssets.ImageEffects
{
    // An image effect: nothing is rendered here.
    public class NoiseAndGrain : MonoBehaviour { }
}
