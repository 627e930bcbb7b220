// A plain stand-in for the Unity engine's scene part, not the engine: the host builds the scene that is named.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string pending;

        // The loaded scene is replaced at the end of the frame.
        public static void LoadScene(string sceneName) => pending = sceneName;
    }
}
