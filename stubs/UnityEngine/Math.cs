// Stands in for the Unity engine: its vectors, rotations, colours and random numbers.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static float Distance(Vector3 a, Vector3 b) { return (float)System.Math.Sqrt(Dot(a - b, a - b)); }

        public static Vector3 Normalize(Vector3 value)
        {
            float length = Distance(value, new Vector3());
            return length > 1e-5f ? value * (1 / length) : new Vector3();
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }

        /// <summary>
        /// Internal here; Unity's Vector3.Dot and Vector3.Cross are public.
        /// </summary>
        internal static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

        internal static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    // A rotation, held here as the three axes that it turns x, y and z into.
    public struct Quaternion
    {
        Vector3 right, up, forward;

        public static Quaternion identity { get { return new Quaternion { right = new Vector3(1, 0, 0), up = new Vector3(0, 1, 0), forward = new Vector3(0, 0, 1) }; } }

        public static Quaternion LookRotation(Vector3 forward)
        {
            Quaternion q = new Quaternion { forward = Vector3.Normalize(forward) };
            q.right = Vector3.Normalize(Vector3.Cross(new Vector3(0, 1, 0), q.forward));
            q.up = Vector3.Cross(q.forward, q.right);
            return q;
        }

        public static Vector3 operator *(Quaternion q, Vector3 v) { return q.right * v.x + q.up * v.y + q.forward * v.z; }
    }

    /// <summary>
    /// Holds only alpha, unlike Unity's Color, which also has r, g and b.
    /// </summary>
    public struct Color
    {
        public float a;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        // The maximum is excluded.
        public static int Range(int min, int max) { return generator.Next(min, max); }

        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }
}
