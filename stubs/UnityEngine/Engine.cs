// Stand-in for the Unity engine, written for this project's scripts: the host's part, with the calls that the start and the tests use.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // The program registers a builder for each scene name: it creates the objects that the scene holds.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string Scene { get; private set; }
        public static IReadOnlyList<GameObject> Objects => objects;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string method, long due)> invokes = new List<(MonoBehaviour, string, long)>();
        internal static long frame;
        internal static string next;

        public static void Load(string name)
        {
            SceneManager.LoadScene(name);
            EndFrame();
        }

        // Runs frames for that much game time.
        public static void Run(double seconds)
        {
            for (var n = Math.Round(seconds / Time.deltaTime); n > 0; n--)
            {
                Each("FixedUpdate", false);
                Each("Update", false);
                frame++;
                foreach (var i in invokes.FindAll(i => i.due <= frame))
                {
                    invokes.Remove(i);
                    if (!i.behaviour.gameObject.destroyed) i.behaviour.Send(i.method);
                }
                EndFrame();
            }
        }

        // Clicks an active object of the scene that has a BoxCollider2D; false when there is none by that name.
        public static bool Click(string name)
        {
            var g = GameObject.Find(name);
            if (!g || !g.GetComponent<BoxCollider2D>()) return false;
            foreach (var message in new[] { "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton" })
                foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) b.Send(message);
            EndFrame();
            return true;
        }

        // Takes a built object out of the scene: an asset such as a prefab, never found and never run.
        public static GameObject Prefab(GameObject root)
        {
            foreach (var g in root.Tree()) objects.Remove(g);
            return root;
        }

        static void EndFrame()
        {
            if (next != null)
            {
                foreach (var g in objects.ToList()) if (!g.destroyed) Object.Destroy(g);
                Scene = next;
                next = null;
                Scenes[Scene]();
            }
            Each("Start", true);
        }

        // Sends the message to the enabled behaviours of the active objects: Start to those not started, others to those started.
        static void Each(string message, bool start)
        {
            foreach (var b in objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                if (b.enabled && b.gameObject.activeInHierarchy && b.started != start)
                {
                    b.started = true;
                    b.Send(message);
                }
        }
    }
}
