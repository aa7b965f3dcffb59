// Stand-ins for Unity's UI and scene manager, written from the scripts' calls; not Unity's code.
using System;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public override string ToString() => $"image {sprite?.name}";
    }

    public class Button : Component
    {
        public Image image => GetComponent<Image>();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action<int> sceneBuilder;

        /// <summary>
        /// Builds the scene at once, unlike Unity, which finishes loading on the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.objects.Clear();
            sceneBuilder(sceneBuildIndex);
        }
    }
}
