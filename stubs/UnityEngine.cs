// A stand-in for the Unity engine: the members that src/ calls, and the engine's own part
// (Awake on AddComponent; Start, due Invokes and Update in each frame) so the scripts run as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// This has an empty body here, while in Unity it keeps the object alive across scene
        /// loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>
        /// Unity's conversion also gives false for a destroyed object, but this stub only checks
        /// for null.
        /// </summary>
        public static implicit operator bool(Object exists)
        {
            return !ReferenceEquals(exists, null);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            component.transform = transform;
            MonoBehaviour.behaviours.Add(component);
            component.Call("Awake");
            return component;
        }
    }

    public class MonoBehaviour : Object
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static float clock;
        public Transform transform;
        bool started;
        readonly List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

        public void Invoke(string methodName, float time)
        {
            invokes.Add(new KeyValuePair<string, float>(methodName, clock + time));
        }

        // The engine's frame, as the host runs it: Start once, then each Invoke that is due, then Update.
        public static void RunFrame(float seconds)
        {
            clock += seconds;
            // Unity smooths this value over recent frames, but the stub sets it to exactly this
            // frame's length.
            Time.smoothDeltaTime = seconds;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                foreach (KeyValuePair<string, float> invoke in behaviour.invokes.ToArray())
                {
                    if (invoke.Value <= clock)
                    {
                        behaviour.invokes.Remove(invoke);
                        behaviour.Call(invoke.Key);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                behaviour.Call("Update");
        }

        internal void Call(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(this, null);
        }
    }

    public class Transform : Object
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }
    }

    public static class Time
    {
        public static float smoothDeltaTime { get; internal set; }
    }

    // The screen of the device the game runs on; the host may set it.
    public static class Screen
    {
        /// <summary>
        /// Unity reports the real display size, but here it stays 1920 by 1080 unless something
        /// assigns it.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void Save()
        {
        }
    }

    public class AudioSource : Object
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AudioClip : Object
    {
    }

    public enum TextAnchor
    {
        UpperCenter,
        LowerCenter
    }
}
