// A stand-in for the game engine: vectors, time, input, randomness, saved settings and the log,
// with only the members that the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public Vector2 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator *(Vector2 a, Vector2 b) => new Vector2(a.x * b.x, a.y * b.y);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static Vector2 operator /(Vector2 a, Vector2 b) => new Vector2(a.x / b.x, a.y / b.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    // Only the identity rotation is ever asked for.
    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        // Both ends can come out.
        public static float Range(float min, float max) => min + (max - min) * (float)(source.Next() / (double)(int.MaxValue - 1));

        // The max never comes out.
        public static int Range(int min, int max) => source.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.now;
        /// <summary>
        /// Read-only here and tied to the engine's frame, whereas Unity lets scripts set
        /// fixedDeltaTime.
        /// </summary>
        public static float fixedDeltaTime => Engine.frame;
    }

    public enum KeyCode { Space, Escape, R, W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.pressed.Contains(key);
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);

        /// <summary>
        /// Jumps straight to -1, 0 or 1 from the held keys, like Unity's GetAxisRaw, while Unity's
        /// GetAxis eases toward those values. Any name but Horizontal reads as Vertical, while
        /// Unity throws for an axis it doesn't know.
        /// </summary>
        public static float GetAxis(string axis)
        {
            KeyCode[] keys = axis == "Horizontal"
                ? new[] { KeyCode.D, KeyCode.RightArrow, KeyCode.A, KeyCode.LeftArrow }
                : new[] { KeyCode.W, KeyCode.UpArrow, KeyCode.S, KeyCode.DownArrow };
            return (GetKey(keys[0]) || GetKey(keys[1]) ? 1 : 0) - (GetKey(keys[2]) || GetKey(keys[3]) ? 1 : 0);
        }
    }

    // Kept in a file of key=value lines, so that values survive a restart of the program.
    public static class PlayerPrefs
    {
        public static string path = "playerprefs.txt";

        static Dictionary<string, int> Read() => File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            var all = Read();
            all[key] = value;
            File.WriteAllLines(path, all.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        /// <summary>
        /// Only sets a flag for the engine to read, while Unity's Quit closes the player.
        /// </summary>
        public static void Quit() => Engine.quit = true;
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }
}
