// Stand-in for the Unity engine's UI, events and scene management (UnityEngine.UI,
// UnityEngine.Events, UnityEngine.SceneManagement).
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// A bare field here: Unity's Slider clamps value between its minValue and maxValue and
        /// raises onValueChanged when it changes.
        /// </summary>
        public float value;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
            => new Scene { buildIndex = StandInEngine.activeScene, name = StandInEngine.scenes[StandInEngine.activeScene].Key };

        /// <summary>Swaps the scene at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) { StandInEngine.pendingScene = sceneBuildIndex; }
        public static void LoadScene(string sceneName)
        {
            StandInEngine.pendingScene = StandInEngine.scenes.FindIndex(s => s.Key == sceneName);
        }
    }
}
