// Stand-in for the Unity engine: sprites, colliders, UI text and scene loading, with only the
// members that the scripts call.
namespace UnityEngine
{
    /// <summary>
    /// Art is not drawn; a Sprite is a blank placeholder.
    /// </summary>
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    /// <summary>
    /// A box centred on the object's position, 1 by 1 unless set.
    /// </summary>
    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene loads at the end of the frame; the last one asked for wins.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.nextScene = sceneName;
        }
    }
}
