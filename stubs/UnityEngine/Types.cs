// Stand-in for the Unity engine, not the engine: values, time, input, logging and resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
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

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return Math.Min(Math.Max(value, min), max);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static float Range(float min, float max)
        {
            // NextDouble stays below 1, so max itself is never returned; Unity's float Range can
            // return max.
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    // Every frame is one fixed step of game time.
    public static class Time
    {
        public static readonly float deltaTime = 0.02f;
    }

    public static class Debug
    {
        // The log goes to standard error, away from what a player sees.
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");

        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(path); return path; }
            set { path = value; }
        }

        public static void Quit()
        {
            // This only sets the flag that stops the command loop in Program.Main once the current
            // command has run; Unity closes the player instead.
            Engine.quit = true;
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        // Reads Resources/<path>.xml beside the program, or gives null where there is none.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
            return File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } : null;
        }
    }

    public enum KeyCode
    {
        Space, A, M, S
    }

    public static class Input
    {
        static Dictionary<KeyCode, int> pressed = new Dictionary<KeyCode, int>();

        // A pressed key is down in the next frame and up in the one after.
        public static void Press(KeyCode key)
        {
            pressed[key] = Engine.frameCount + 1;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.TryGetValue(key, out int frame) && frame == Engine.frameCount;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return pressed.TryGetValue(key, out int frame) && frame + 1 == Engine.frameCount;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AnimationCurve
    {
        float timeStart, valueStart, timeEnd, valueEnd;

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve { timeStart = timeStart, valueStart = valueStart, timeEnd = timeEnd, valueEnd = valueEnd };
        }

        // Outside its keys the curve keeps the value of the nearest key.
        public float Evaluate(float time)
        {
            float t = Mathf.Clamp((time - timeStart) / (timeEnd - timeStart), 0, 1);
            return valueStart + (valueEnd - valueStart) * t;
        }
    }
}
