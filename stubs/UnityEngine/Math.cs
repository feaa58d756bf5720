// Stand-in for the Unity engine: the vector and rotation types and Mathf, as far as the scripts use them.
using System;

namespace UnityEngine
{
    /// <summary>
    /// An empty struct in this stub, unlike Unity's Vector2, which has x and y fields and
    /// arithmetic.
    /// </summary>
    public struct Vector2 { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Quaternion
    {
        /// <summary>
        /// Private here; Unity's Quaternion exposes x, y, z and w as public fields.
        /// </summary>
        readonly float x, y, z, w;
        Quaternion(double x, double y, double z, double w) { this.x = (float)x; this.y = (float)y; this.z = (float)z; this.w = (float)w; }
        internal static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

        /// <summary>Degrees; turns about z, then x, then y, as the engine does.</summary>
        public static Quaternion Euler(float x, float y, float z) =>
            Multiply(Multiply(About(0, 1, 0, y), About(1, 0, 0, x)), About(0, 0, 1, z));

        static Quaternion About(double ax, double ay, double az, double degrees)
        {
            double half = degrees * Math.PI / 360, sin = Math.Sin(half);
            return new Quaternion(ax * sin, ay * sin, az * sin, Math.Cos(half));
        }

        internal static Quaternion Multiply(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        /// <summary>The angles that Euler takes, each 0 to 360.</summary>
        internal Vector3 EulerAngles()
        {
            double m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y),
                m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
            return new Vector3(Degrees(Math.Asin(Math.Clamp(-m12, -1, 1))), Degrees(Math.Atan2(m02, m22)), Degrees(Math.Atan2(m10, m11)));
        }

        static float Degrees(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }
}
