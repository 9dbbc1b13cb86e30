// Stand-in for the Unity engine, written from the scripts' calls: the frame, time, input, screen and
// application. Engine is the host's side: it runs one frame a call and clears the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly Dictionary<Object, float> destroys = new Dictionary<Object, float>();
        internal static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        internal static List<IEnumerator> endOfFrame = new List<IEnumerator>();
        internal static float time;
        internal static float fixedTime;

        // The physics step: FixedUpdate's period and the time that AddForce acts for.
        internal const float fixedStep = 0.02f;

        // One frame of the given length in seconds, before Time.timeScale.
        public static void Frame(float seconds = 0.02f)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            GUI.labels.Clear();
            List<MonoBehaviour> scripts = scene.Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(started.Add).ToList())
            {
                Call(script, "Start");
            }
            // FixedUpdate runs once for each fixed step of game time passed: none in a shorter
            // frame, several in a longer one.
            fixedTime += Time.deltaTime;
            int steps = (int)Math.Floor(fixedTime / fixedStep + 0.0001f);
            fixedTime -= steps * fixedStep;
            foreach (string message in Enumerable.Repeat("FixedUpdate", steps).Concat(new[] { "Update", "OnGUI" }))
            {
                foreach (MonoBehaviour script in scripts.Where(s => s.gameObject.active))
                {
                    Call(script, message);
                }
            }
            List<IEnumerator> waiting = endOfFrame;
            endOfFrame = new List<IEnumerator>();
            endOfFrame.AddRange(waiting.Where(routine => routine.MoveNext()).ToList());
            foreach (Object due in destroys.Where(d => d.Value <= time).Select(d => d.Key).ToList())
            {
                destroys.Remove(due);
                due.destroyed = true;
                if (due is GameObject gameObject)
                {
                    scene.Remove(gameObject);
                    gameObject.components.ForEach(c => c.destroyed = true);
                }
                else if (due is Component component)
                {
                    component.gameObject.components.Remove(component);
                }
            }
            Input.down.Clear();
            Input.up.Clear();
        }

        // Empties the scene and sets time, input and screen as at launch.
        public static void Reset()
        {
            scene.Clear();
            destroys.Clear();
            started.Clear();
            endOfFrame.Clear();
            time = 0;
            fixedTime = 0;
            Time.timeScale = 1;
            Input.held.Clear();
            Input.down.Clear();
            Input.up.Clear();
            Input.axes.Clear();
            GUI.skin = null;
            GUI.builtInSkin = new GUISkin();
            Gizmos.wireSpheres.Clear();
            Application.openedURL = null;
            Screen.width = 1280;
            Screen.height = 720;
        }

        internal static void Call(object target, string method, object argument = null)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                info?.Invoke(target, info.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }

        public static float smoothDeltaTime
        {
            get { return deltaTime; }
        }
    }

    public enum KeyCode
    {
        LeftShift,
        R,
        Z,
        Print
    }

    // The host holds and releases controls: a button's name, a KeyCode, or mouse button 0. Down and
    // up last for the frame that follows.
    public static class Input
    {
        internal static readonly HashSet<object> held = new HashSet<object>();
        internal static readonly HashSet<object> down = new HashSet<object>();
        internal static readonly HashSet<object> up = new HashSet<object>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        // The pointer in GUI coordinates: y grows downward from the top of the screen.
        public static Vector3 pointer;

        public static void Hold(object control)
        {
            if (held.Add(control))
            {
                down.Add(control);
            }
        }

        public static void Release(object control)
        {
            if (held.Remove(control))
            {
                up.Add(control);
            }
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static bool GetButton(string buttonName)
        {
            return held.Contains(buttonName);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return down.Contains(buttonName);
        }

        public static bool GetButtonUp(string buttonName)
        {
            return up.Contains(buttonName);
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return held.Contains(button);
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Application
    {
        // The address last opened: there is no browser here.
        public static string openedURL;

        public static string dataPath
        {
            get { return Path.Combine(Directory.GetCurrentDirectory(), "Data"); }
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
        }
    }
}
