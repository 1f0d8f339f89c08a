// Stand-in for Unity's UI components and SceneManager (not Unity itself): Text, Image and Slider
// keep what is set on them; LoadScene builds a scene that the host registered with Engine.Scenes.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
        public Font font { get; set; }
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Slider : MonoBehaviour
    {
        public float value { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the named scene;
        /// called during a frame, it loads once the frame ends.</summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}
