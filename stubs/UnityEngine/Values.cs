// Stand-in for the Unity 4 engine, not Unity itself: the value types and math helpers that this game's scripts use.
using System;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Rect {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Bounds {
        public Vector3 size;
    }

    public static class Mathf {
        public static int RoundToInt(float f) {
            return (int)Math.Round(f);
        }
    }

    public static class Random {
        static readonly System.Random generator = new System.Random();

        /// <summary>
        /// Max is never returned here, since NextDouble stays below 1, unlike Unity, whose float
        /// Range can return max.
        /// </summary>
        public static float Range(float min, float max) {
            return min + (float)generator.NextDouble() * (max - min);
        }

        // The maximum is left out, as in Unity.
        public static int Range(int min, int max) {
            return generator.Next(min, max);
        }
    }
}
