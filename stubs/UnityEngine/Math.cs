// A plain stand-in for the Unity engine, not the engine: the vectors and number helpers that src/ uses.
using System;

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

        public static Vector2 up => new Vector2(0, 1);

        public static Vector2 left => new Vector2(-1, 0);

        public static Vector2 right => new Vector2(1, 0);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        // One frame of a critically damped spring toward target, per axis.
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            return new Vector3(Damp(current.x, target.x, ref currentVelocity.x, smoothTime),
                Damp(current.y, target.y, ref currentVelocity.y, smoothTime),
                Damp(current.z, target.z, ref currentVelocity.z, smoothTime));
        }

        static float Damp(float current, float target, ref float velocity, float smoothTime)
        {
            float omega = 2f / Math.Max(0.0001f, smoothTime);
            float t = Time.deltaTime;
            float decay = MathF.Exp(-omega * t);
            float offset = current - target;
            float pull = (velocity + omega * offset) * t;
            velocity = (velocity - omega * pull) * decay;
            return target + (offset + pull) * decay;
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// The struct has no components, so unlike Unity's identity it holds no (0, 0, 0, 1).
        /// Instantiate here ignores it anyway.
        /// </summary>
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

        public static float Round(float f) => MathF.Round(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The max is excluded.
        public static int Range(int min, int max) => random.Next(min, max);
    }
}
