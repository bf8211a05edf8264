// Stand-in of the Unity engine, which cannot run here: the player loop. Reset and Run are host calls, not
// engine API; the host builds the scene in code, since no scene file is loaded.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // The scene, for the host as well.
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // Host call: an empty scene, with time and sound as at the start.
        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            Physics.Reset();
            Time.timeScale = 1;
            AudioListener.volume = 1;
        }

        // Host call: runs frames of 1/50 s for the given time.
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 50); i++) Frame();
        }

        static void Frame()
        {
            Input.down = Input.pressed;
            Input.pressed = new List<KeyCode>();
            var live = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (!(c is MonoBehaviour m)) continue;
                    bool active = g.activeInHierarchy;
                    if (active && !m.wasActive)
                    {
                        if (!m.awoken) Send(m, "Awake");
                        m.awoken = true;
                        Send(m, "OnEnable");
                    }
                    m.wasActive = active;
                    if (active) live.Add(m);
                }
            }
            foreach (MonoBehaviour m in live)
            {
                if (!m.started) Send(m, "Start");
                m.started = true;
            }
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour m in live) Send(m, "FixedUpdate");
                Physics.Step();
            }
            foreach (MonoBehaviour m in live) Send(m, "Update");
            foreach (Object o in doomed)
            {
                if (o is GameObject g) Kill(g);
                else if (o is Component c) c.gameObject.components.Remove(c);
                o.destroyed = true;
            }
            doomed.Clear();
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (Transform child in g.transform.children) Kill(child.gameObject);
        }

        internal static void SendAll(GameObject g, string message, object argument)
        {
            foreach (Component c in g.components.ToArray()) Send(c, message, argument);
        }

        // An exception thrown in a message is written to the console and the frame goes on.
        static void Send(Component c, string message, object argument = null)
        {
            if (!messages.TryGetValue((c.GetType(), message), out MethodInfo method))
            {
                messages[(c.GetType(), message)] = method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (method == null || !(c is MonoBehaviour) || !c.gameObject.activeInHierarchy) return;
            try
            {
                method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + c.GetType().Name + "." + message);
            }
        }
    }
}
