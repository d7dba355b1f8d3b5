// Stand-in for Unity 4's Input, Screen, Time, SystemInfo and Application: the host feeds the input and sets the
// screen; Application.LoadLevel is carried out by the player loop at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape
    }

    public enum TouchPhase
    {
        Began,
        Moved
    }

    public struct Touch
    {
        internal Vector2 touchPosition;
        internal Vector2 touchDelta;
        internal TouchPhase touchPhase;

        public Vector2 position { get { return touchPosition; } }
        public Vector2 deltaPosition { get { return touchDelta; } }
        public TouchPhase phase { get { return touchPhase; } }
    }

    public static class Input
    {
        internal static Vector3 tilt;
        internal static List<KeyCode> keysDown = new List<KeyCode>();
        internal static List<Touch> touches = new List<Touch>();
        internal static int mouseButton = -1;
        internal static Vector3 mouse;

        public static Vector3 acceleration { get { return tilt; } }
        public static Vector3 mousePosition { get { return mouse; } }
        public static int touchCount { get { return touches.Count; } }

        public static float GetAxis(string axisName)
        {
            // Ignores the axis name and always gives 0, unlike Unity, which returns the current
            // value of the configured axis.
            return 0f;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetKeyDown(string name)
        {
            KeyCode key;
            return Enum.TryParse(name, true, out key) && GetKeyDown(key);
        }

        public static bool GetMouseButton(int button)
        {
            return mouseButton == button;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return mouseButton == button;
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            touches.Clear();
            mouseButton = -1;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed 800 by 480 defaults that the host may overwrite, while Unity reports the
        /// real screen size.
        /// </summary>
        public static int width = 800;
        public static int height = 480;
        public static int sleepTimeout;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1f;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return Environment.MachineName.ToLowerInvariant() + "-" + Environment.UserName.ToLowerInvariant(); }
        }
    }

    public sealed class AsyncOperation
    {
    }

    public static class Application
    {
        public static string persistentDataPath = "playerdata";

        public static void LoadLevel(string name)
        {
            PlayerLoop.pendingLevel = name;
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            PlayerLoop.pendingLevel = levelName;
            return new AsyncOperation();
        }

        public static void OpenURL(string url)
        {
            // Only logs the address, unlike Unity, which opens it in the browser.
            PlayerLoop.Log("open URL " + url);
        }
    }
}
