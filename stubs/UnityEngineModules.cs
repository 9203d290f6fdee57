// Stand-ins for the engine's UI and scene modules, and for the HOTween tweening library, which
// src/ imports and calls nothing in.
namespace UnityEngine.UI
{
    public class Button : Component { public bool interactable = true; }
    public class Image : Component { public Sprite sprite; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
        public static void LoadSceneAsync(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}

namespace Holoville.HOTween { }
