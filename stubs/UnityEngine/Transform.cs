// Stand-in for the Unity engine: Vector3 and Transform, the rotation kept as a quaternion.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";

        internal N.Vector3 Numeric => new N.Vector3(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    public class Transform : Component
    {
        /// <summary>
        /// Unity exposes rotation publicly as its own Quaternion; here it is internal, so outside
        /// code turns an object only through eulerAngles, Rotate, LookAt and RotateAround.
        /// </summary>
        internal N.Quaternion rotation = N.Quaternion.Identity;
        // World position: parent only names the path that GameObject.Find follows
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// Unlike Unity, where later moves of the parent carry the child, no code here reads this
        /// field.
        /// </summary>
        public Transform parent;

        public Vector3 forward => TransformDirection(new Vector3(0, 0, 1));

        // Degrees, applied Z, then X, then Y
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = forward, right = TransformDirection(new Vector3(1, 0, 0)), up = TransformDirection(Vector3.up);
                return new Vector3(Degrees(MathF.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(MathF.Atan2(f.x, f.z)), Degrees(MathF.Atan2(right.y, up.y)));
            }
            set => rotation = N.Quaternion.CreateFromYawPitchRoll(Radians(value.y), Radians(value.x), Radians(value.z));
        }

        // About the object's own axes
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            var turn = N.Quaternion.CreateFromYawPitchRoll(Radians(yAngle), Radians(xAngle), Radians(zAngle));
            rotation = N.Quaternion.Normalize(rotation * turn);
        }

        // Forward toward the point, up kept toward the world's up
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            eulerAngles = new Vector3(Degrees(-MathF.Asin(d.y / d.Numeric.Length())), Degrees(MathF.Atan2(d.x, d.z)), 0);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.Numeric), Radians(angle));
            position = point + Vector3.From(N.Vector3.Transform((position - point).Numeric, turn));
            rotation = N.Quaternion.Normalize(turn * rotation);
        }

        public Vector3 TransformDirection(Vector3 direction) => Vector3.From(N.Vector3.Transform(direction.Numeric, rotation));

        static float Radians(float degrees) => degrees * MathF.PI / 180;
        static float Degrees(float radians) => (radians * 180 / MathF.PI % 360 + 360) % 360;
    }
}
