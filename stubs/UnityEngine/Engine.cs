// A plain stand-in for the Unity engine, written from what the scripts in src/ call.
// Engine is the host's side: it holds the scenes and runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // Every object of the current scene, prefabs (inactive objects) included.
        public static readonly List<GameObject> sceneObjects = new List<GameObject>();
        // Each object that Destroy was called on, with the game time when it goes.
        internal static readonly List<KeyValuePair<GameObject, float>> destroyTimes = new List<KeyValuePair<GameObject, float>>();
        internal static float time;
        internal static string pendingLevel;
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // Destroys the current scene's objects, builds the named scene and tells its behaviours.
        public static void LoadScene(string name)
        {
            foreach (GameObject go in sceneObjects.ToArray())
            {
                Remove(go);
            }
            pendingLevel = null;
            scenes[name]();
            Application.loadedLevelName = name;
            Send(new List<GameObject>(sceneObjects), "OnLevelWasLoaded");
        }

        // Runs one frame: Start for behaviours not yet started, then Update, then the timed
        // Destroys that are due and a pending LoadLevel. Objects made during it start next frame.
        public static void Frame(float deltaTime, Touch[] touches)
        {
            Time.deltaTime = deltaTime;
            Input.touches = touches;
            time += deltaTime;

            List<GameObject> objects = new List<GameObject>(sceneObjects);
            Send(objects, "Start");
            Send(objects, "Update");

            // A small tolerance keeps float sums of frame times from adding a frame.
            foreach (KeyValuePair<GameObject, float> entry in destroyTimes.FindAll(p => p.Value <= time + 0.0001f))
            {
                Remove(entry.Key);
            }
            if (pendingLevel != null)
            {
                LoadScene(pendingLevel);
            }
        }

        private static void Send(List<GameObject> objects, string message)
        {
            foreach (GameObject go in objects)
            {
                foreach (Component component in go.components)
                {
                    MonoBehaviour behaviour = component as MonoBehaviour;
                    if (behaviour == null || !go.activeSelf) { continue; }
                    if (message == "Start")
                    {
                        if (behaviour.started) { continue; }
                        behaviour.started = true;
                    }

                    // Unity finds these methods by name, private ones included.
                    MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                    if (method != null) { method.Invoke(behaviour, null); }
                }
            }
        }

        // The object leaves the scene and its parent's children and tests false from now on.
        private static void Remove(GameObject go)
        {
            destroyTimes.RemoveAll(p => p.Key == go);
            go.transform.parent = null;
            sceneObjects.Remove(go);
            go.destroyed = true;
            foreach (Component component in go.components)
            {
                component.destroyed = true;
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches { get; internal set; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        // Takes effect at the end of the frame.
        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }
    }

    // Ints kept by key; Save writes them to a plain text file that the first read loads back.
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";
        private static Dictionary<string, int> values;

        private static Dictionary<string, int> Values()
        {
            if (values == null)
            {
                values = new Dictionary<string, int>();
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int split = line.LastIndexOf('=');
                        values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                    }
                }
            }
            return values;
        }

        public static bool HasKey(string key)
        {
            return Values().ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            if (Values().TryGetValue(key, out value)) { return value; }
            return defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> entry in Values())
            {
                lines.Add(entry.Key + "=" + entry.Value);
            }
            File.WriteAllLines(path, lines);
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
        }
    }
}
