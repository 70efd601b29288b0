// Stand-in for Unity's engine: scene loading. The host registers each scene's layout by name.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }

        internal Scene(string name) { this.name = name; }
    }

    public static class SceneManager
    {
        public static event Action<Scene, Scene> activeSceneChanged;

        /// <summary>
        /// The scene is replaced at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;

        internal static void Changed(Scene old, Scene loaded) => activeSceneChanged?.Invoke(old, loaded);

        internal static void ClearListeners() => activeSceneChanged = null;
    }
}
