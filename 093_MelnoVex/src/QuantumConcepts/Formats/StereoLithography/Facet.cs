using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace QuantumConcepts.Formats.StereoLithography
{
    /// <summary>
    /// A point of an STL model.
    /// </summary>
    public class Vertex : IEquatable<Vertex>
    {
        public Vertex()
        {
        }

        public Vertex(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }

        public void Shift(Vertex shift)
        {
            X += shift.X;
            Y += shift.Y;
            Z += shift.Z;
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(X);
            writer.Write(Y);
            writer.Write(Z);
        }

        public bool Equals(Vertex other) => other != null && X.Equals(other.X) && Y.Equals(other.Y) && Z.Equals(other.Z);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "vertex {0} {1} {2}", X, Y, Z);

        /// <summary>
        /// Reads "vertex x y z" (or "normal x y z") from a text STL; null at the end of the file.
        /// </summary>
        public static Vertex Read(StreamReader reader)
        {
            var line = reader.ReadLine();
            if (line == null)
            {
                return null;
            }

            var parts = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            var numbers = parts.Skip(parts.Length - 3).Select(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray();
            return new Vertex(numbers[0], numbers[1], numbers[2]);
        }

        public static Vertex Read(BinaryReader reader)
        {
            return new Vertex(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        }
    }

    /// <summary>
    /// A triangle of an STL model: its normal, three vertices and the attribute word.
    /// </summary>
    public class Facet : IEquatable<Facet>
    {
        public Normal Normal { get; set; } = new Normal();

        public IList<Vertex> Vertices { get; set; } = new List<Vertex>();

        public ushort AttributeByteCount { get; set; }

        public void Shift(Vertex shift)
        {
            Vertices.ForEach(v => v.Shift(shift));
        }

        /// <summary>
        /// Binary STL facet: normal, three vertices (12 floats) and the 16-bit attribute.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            Normal.Write(writer);
            Vertices.ForEach(v => v.Write(writer));
            writer.Write(AttributeByteCount);
        }

        public bool Equals(Facet other) =>
            other != null && Normal.Equals(other.Normal) && AttributeByteCount == other.AttributeByteCount
            && Vertices.Count == other.Vertices.Count && Vertices.All((i, v) => v.Equals(other.Vertices[i]));
    }
}
