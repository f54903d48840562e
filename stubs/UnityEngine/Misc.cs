// Stands in for Unity's engine: time, input, logging, the application and its data folder, and the
// attributes that the scripts carry. Only the members that the game and its host call.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Engine.Time; } }
        public static float deltaTime { get { return Engine.FrameTime; } }
        public static float timeSinceLevelLoad { get { return (float)(Engine.Time - Engine.levelLoadTime); } }
    }

    public enum KeyCode
    {
        Escape, Space
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mousePosition; } }

        public static bool GetMouseButton(int button) { return Engine.held[button]; }

        public static bool GetMouseButtonUp(int button) { return Engine.up[button]; }

        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }

        public static float GetAxis(string axisName) { return Engine.axes.TryGetValue(axisName, out float v) ? v : 0; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log(message?.ToString() ?? "Null"); }
    }

    public static class Application
    {
        /// <summary>A folder that exists: Engine.DataPath when the host sets it, else one in the user's local data.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Engine.DataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "HackerAgent");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void Quit() { Engine.QuitRequested = true; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public abstract class PropertyAttribute : Attribute { }

    public class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;

        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
}
