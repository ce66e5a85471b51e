// Stand-in for the Unity engine (not the engine itself): the vector and rotation types, on
// System.Numerics.
using System;
using Num = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);

        /// <summary>
        /// In this stub, any axis other than 0 or 1 gives z and the indexer cannot be set, unlike
        /// Unity, which throws outside 0 to 2 and allows setting.
        /// </summary>
        public float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : default;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        internal Num.Vector3 ToNumerics() => new Num.Vector3(x, y, z);
        internal static Vector3 From(Num.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    /// <summary>
    /// In this stub, ToString prints where the forward axis points, unlike Unity, which prints the
    /// four components.
    /// </summary>
    public struct Quaternion
    {
        public float x, y, z, w;

        Quaternion(Num.Quaternion q)
        {
            x = q.X; y = q.Y; z = q.Z; w = q.W;
        }

        Num.Quaternion ToNumerics() => new Num.Quaternion(x, y, z, w);

        public static Quaternion identity => new Quaternion(Num.Quaternion.Identity);

        /// <summary>Degrees about z, then x, then y.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            const float radians = (float)(Math.PI / 180);
            return new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians));
        }

        /// <summary>Turns the forward axis (0, 0, 1) toward the direction, keeping up upward.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.normalized;
            if (f.magnitude == 0)
                return identity;
            return new Quaternion(Num.Quaternion.CreateFromYawPitchRoll((float)Math.Atan2(f.x, f.z), -(float)Math.Asin(f.y), 0));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion(Num.Quaternion.Slerp(a.ToNumerics(), b.ToNumerics(), Math.Clamp(t, 0, 1)));

        public static Vector3 operator *(Quaternion rotation, Vector3 point) =>
            Vector3.From(Num.Vector3.Transform(point.ToNumerics(), rotation.ToNumerics()));

        /// <summary>Where the forward axis points.</summary>
        public override string ToString() => "facing " + this * Vector3.forward;
    }
}
