// Stand-in for SlimDX (the Direct3D renderer binding): only the value types and flags that the 3D display glue
// (076) fills for the renderer. Nothing is drawn.
using System;

namespace SlimDX
{
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    /// <summary>A 4x4 matrix handed to the renderer; compared by value.</summary>
    public struct Matrix : IEquatable<Matrix>
    {
        public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;

        public bool Equals(Matrix other)
        {
            return M11 == other.M11 && M12 == other.M12 && M13 == other.M13 && M14 == other.M14
                && M21 == other.M21 && M22 == other.M22 && M23 == other.M23 && M24 == other.M24
                && M31 == other.M31 && M32 == other.M32 && M33 == other.M33 && M34 == other.M34
                && M41 == other.M41 && M42 == other.M42 && M43 == other.M43 && M44 == other.M44;
        }

        public override bool Equals(object obj) { return obj is Matrix && Equals((Matrix)obj); }

        public override int GetHashCode() { return M11.GetHashCode() ^ M22.GetHashCode() ^ M33.GetHashCode() ^ M41.GetHashCode(); }

        public static bool operator ==(Matrix left, Matrix right) { return left.Equals(right); }

        public static bool operator !=(Matrix left, Matrix right) { return !left.Equals(right); }
    }
}

namespace SlimDX.Direct3D9
{
    /// <summary>Direct3D 9 flexible vertex format flags (D3DFVF values).</summary>
    [Flags]
    public enum VertexFormat
    {
        None = 0,
        Position = 0x002,
        Normal = 0x010,
        Diffuse = 0x040,
        Texture1 = 0x100,
    }
}
