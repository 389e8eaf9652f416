/*
 * Stand-in for the Unity engine (not Unity's code): the frame loop, levels, time, input, cursor,
 * resources and the log. The host registers the levels in build order and steps the frames; a
 * frame starts new components, updates all, resumes coroutines, then destroys and loads.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static readonly List<string> s_names = new List<string>();
        static readonly List<Action> s_builds = new List<Action>();
        static int s_pending = -1;

        public static string loadedLevelName { get; private set; }

        public static void LoadLevel(int index)
        {
            s_pending = index;
        }

        public static void LoadLevel(string name)
        {
            s_pending = s_names.IndexOf(name);
        }

        /// <summary>
        /// Host's part: adds a level to the build, or replaces the one of that name. The build
        /// makes the level's objects and sets their fields; they are awoken together after it.
        /// </summary>
        public static void AddLevel(string name, Action build)
        {
            int index = s_names.IndexOf(name);
            if (index < 0)
            {
                s_names.Add(name);
                s_builds.Add(build);
            }
            else
                s_builds[index] = build;
        }

        /// <summary>
        /// Host's part: runs one frame of deltaTime seconds.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.s_time += deltaTime;
            Time.s_frame++;
            Input.s_down = Input.s_pressed;
            Input.s_pressed = new HashSet<string>();
            bool started = true;
            while (started)
            {
                started = false;
                foreach (GameObject go in GameObject.All())
                {
                    foreach (Component component in go.m_components.ToArray())
                    {
                        if (!component.m_started && !component.m_destroyed)
                        {
                            component.m_started = true;
                            component.Call("Start");
                            started = true;
                        }
                    }
                }
            }
            foreach (GameObject go in GameObject.All())
                foreach (Component component in go.m_components.ToArray())
                    if (component.m_started && !component.m_destroyed)
                        component.Call("Update");
            MonoBehaviour.ResumeCoroutines();
            Object.EndFrame();
            Input.s_down.Clear();
            if (s_pending >= 0 && s_pending < s_builds.Count)
            {
                GameObject.Unload();
                loadedLevelName = s_names[s_pending];
                s_builds[s_pending]();
                foreach (GameObject go in GameObject.All())
                    foreach (Component component in go.m_components)
                        component.Call("Awake");
            }
            s_pending = -1;
        }
    }

    public static class Time
    {
        internal static double s_time;
        internal static int s_frame;

        public static float deltaTime { get; internal set; }

        public static float time
        {
            get { return (float)s_time; }
        }
    }

    public static class Input
    {
        internal static HashSet<string> s_pressed = new HashSet<string>();
        internal static HashSet<string> s_down = new HashSet<string>();

        public static bool GetButtonDown(string buttonName)
        {
            return s_down.Contains(buttonName);
        }

        /// <summary>
        /// Host's part: the button is down during the next frame.
        /// </summary>
        public static void Press(string buttonName)
        {
            s_pressed.Add(buttonName);
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState = CursorLockMode.None;
        public static bool visible = true;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// A texture named after the file at that path under Resources/ beside the program, any
        /// extension, else null.
        /// </summary>
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string name = Path.GetFileName(path);
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, name + ".*").Length == 0)
                return null;
            return new Texture { name = name };
        }
    }

    public class WaitForSeconds
    {
        internal readonly float m_seconds;

        public WaitForSeconds(float seconds)
        {
            m_seconds = seconds;
        }
    }
}
