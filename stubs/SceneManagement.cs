// A plain stand-in for the Unity engine's scene loading and UI texts, not the real ones.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        static readonly string[] names = { "Start Screen", "Loading Screen", "Game", "Controls Screen" };
        static int active;
        static int? next;

        // Set by the host: builds the objects of the scene with this build index.
        public static Action<int> build;

        public static Scene GetActiveScene() => new Scene { buildIndex = active, name = names[active] };
        public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;
        public static void LoadScene(string sceneName) => next = Array.IndexOf(names, sceneName);

        // Every object goes, static fields stay, and the host builds the new scene.
        internal static void Apply()
        {
            if (next == null)
            {
                return;
            }
            active = next.Value;
            next = null;
            Engine.objects.Clear();
            Engine.invokes.Clear();
            build?.Invoke(active);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
