// Stand-in for the Unity engine (not the real one): scenes, which the host builds in code.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect after the current frame: the old scene goes, the new one is built.</summary>
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);

        /// <summary>The host names the code that lays out a scene.</summary>
        public static void Register(string sceneName, Action build) => Engine.builders[sceneName] = build;
    }
}
