// Stand-in for the Unity engine: vectors, time, random numbers and keys, with only the members
// that the scripts call.
using System.Collections.Generic;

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

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator -(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x - b.x, a.y - b.y);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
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

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    /// <summary>
    /// No rotation is simulated; only identity exists.
    /// </summary>
    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public static class Mathf
    {
        public static float Sqrt(float f)
        {
            return (float)System.Math.Sqrt(f);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts 1/60 s.
        /// </summary>
        public static float deltaTime
        {
            // This is fixed, whatever time actually passes, unlike Unity, which measures each
            // frame.
            get { return 1f / 60f; }
        }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// 0 or more and under 1.
        /// </summary>
        public static float value
        {
            // This never reaches 1, unlike Unity's value, which can return 1, so Range never
            // returns its maximum.
            get { return (float)random.NextDouble(); }
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + value * (maxInclusive - minInclusive);
        }
    }

    public enum KeyCode
    {
        W,
        A,
        S,
        D,
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow,
        Space,
        Escape
    }

    /// <summary>
    /// Keys that the host holds and releases; see Engine.Hold and Engine.Release.
    /// </summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }
    }
}
