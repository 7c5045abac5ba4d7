// Stand-in for the Unity engine's player loop: behaviours, coroutines, time, and scenes from a build list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> running = new();
        bool awake, started;
        public bool enabled = true;

        public static void print(object message) => Console.WriteLine(message);

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) running.Add((this, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal void Call(string method, object value = null)
        {
            var found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            found?.Invoke(this, found.GetParameters().Length == 0 ? null : new[] { value });
        }

        // One frame: Awake once on each active behaviour, Start once before its first Update, Update,
        // then the coroutines that are due; game time grows by seconds times timeScale.
        public static void Frame(float seconds)
        {
            // Disabled behaviours get no Awake here, unlike Unity, which calls Awake on a disabled
            // script of an active GameObject.
            for (List<MonoBehaviour> fresh; (fresh = Live().FindAll(b => !b.awake)).Count > 0;)
                fresh.ForEach(b => { b.awake = true; b.Call("Awake"); });
            Live().FindAll(b => !b.started).ForEach(b => { b.started = true; b.Call("Start"); });
            Live().ForEach(b => { if (b.gameObject.activeInHierarchy) b.Call("Update"); });
            foreach (var due in running.Where(c => c.at <= Time.time).ToList())
            {
                running.Remove(due);
                if (GameObject.scene.Contains(due.owner.gameObject)) due.owner.StartCoroutine(due.routine);
            }
            Time.time += seconds * Time.timeScale;
        }

        static List<MonoBehaviour> Live() => GameObject.scene.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float timeScale = 1, time;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static readonly Dictionary<int, Action> buildList = new();
        static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int buildIndex)
        {
            // The scene is replaced at once here, unlike Unity's LoadScene, which loads it in the
            // next frame.
            GameObject.scene.Clear();
            active.buildIndex = buildIndex;
            Console.WriteLine($"scene {buildIndex} loaded");
            GameObject.building = true;
            buildList.GetValueOrDefault(buildIndex)?.Invoke();
            GameObject.building = false;
        }
    }
}
