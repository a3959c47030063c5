// Stand-in for the engine's UI components: each holds only the state the scripts set and read.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    /// <summary>
    /// Holds only two sprites; Unity's SpriteState also has selected and disabled ones.
    /// </summary>
    public struct SpriteState
    {
        public Sprite highlightedSprite;
        public Sprite pressedSprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public SpriteState spriteState;
    }

    public class InputField : Behaviour
    {
        public string text = string.Empty;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize;
        public Vector2 spacing;
    }
}
