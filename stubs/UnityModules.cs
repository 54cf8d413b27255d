// A stand-in for the Unity engine's events, scene loads, UI and text, which these machines lack:
// only the members that src/ and the start call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private Action listeners;

        public void AddListener(Action listener) => listeners += listener;

        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public string name;
        internal readonly List<GameObject> objects = new List<GameObject>();

        public GameObject[] GetRootGameObjects() => objects.Where(o => o.transform.parent == null).ToArray();
    }

    public static class SceneManager
    {
        /// <summary>The build settings: each scene's name and the code that builds it, in build order.</summary>
        public static readonly List<(string name, Action build)> scenesInBuild = new List<(string name, Action build)>();

        private static Scene activeScene = new Scene();
        private static int pending = -1;

        public static bool isLoading => pending >= 0;

        public static Scene GetActiveScene() => activeScene;

        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        public static void LoadScene(string sceneName) => pending = scenesInBuild.FindIndex(scene => scene.name == sceneName);

        internal static void LoadPending()
        {
            if (pending < 0) return;
            (string name, Action build) = scenesInBuild[pending];
            pending = -1;
            activeScene = new Scene { name = name };
            build();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text;
    }
}
