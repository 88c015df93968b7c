/*
 * Facet collections and an STL document that writes itself in the binary STL layout: an 80-byte
 * header, a 32-bit unsigned facet count, then each facet written by Facet.Write. The extension
 * methods change facets and vertices in place by walking them with a null-tolerant ForEach.
 * Equality pairs facets by index through an index-aware All overload. Normal is a Vertex whose
 * components can be negated and which prints in invariant culture as "normal x y z".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Text;
using System.Text.Json.Serialization;
using System.Drawing.Drawing2D;
using System.Text.Json;

namespace QuantumConcepts.Formats.StereoLithography
{
    public static class Extensions
    {
        public static void Shift(this IEnumerable<Facet> facets, float x, float y, float z)
        {
            facets.Shift(new Vertex(x, y, z));
        }

        public static void Shift(this IEnumerable<Facet> facets, Vertex shift)
        {
            facets.ForEach(f => f.Shift(shift));
        }

        public static void Shift(this IEnumerable<Vertex> vertices, float x, float y, float z)
        {
            vertices.Shift(new Vertex(x, y, z));
        }

        public static void Shift(this IEnumerable<Vertex> vertices, Vertex shift)
        {
            vertices.ForEach(v => v.Shift(shift));
        }

        /// <summary>
        /// Only each facet's normal is negated; the facet's vertices and their order stay as they
        /// are.
        /// </summary>
        public static void Invert(this IEnumerable<Facet> facets)
        {
            facets.ForEach(f => f.Normal.Invert());
        }

        /// <summary>
        /// A null sequence is treated as empty, so nothing runs.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            if (items != null)
                foreach (var item in items)
                    action(item);
        }

        /// <summary>
        /// Passes each item's zero-based position with it and stops at the first false; a null or
        /// empty sequence yields true. The two-argument predicate keeps such calls from binding to
        /// LINQ's All.
        /// </summary>
        public static bool All<T>(this IEnumerable<T> items, Func<int, T, bool> predicate)
        {
            if(items != null)
            {
                var i = 0;
                foreach (var item in items)
                    if (!predicate(i++, item))
                        return false;
            }
            
            return true;
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static string Interpolate(this string format, params object[] args)
        {
            return format.Interpolate(CultureInfo.InvariantCulture, args);
        }

        public static string Interpolate(this string format, CultureInfo culture, params object[] args)
        {
            // A null format yields null instead of an exception from string.Format.
            return format != null ? string.Format(culture, format, args) : null;
        }
    }

    public class Normal : Vertex
    {
        public Normal() { }
        public Normal(float x, float y, float z) : base(x, y, z) { }

        public void Invert()
        {
            X *= -1;
            Y *= -1;
            Z *= -1;
        }
       
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "normal {0} {1} {2}", X, Y, Z);
        }

        /// <summary>
        /// Hides Vertex.Read so the result is typed as Normal; a null from Vertex.Read stays null
        /// through FromVertex.
        /// </summary>
        public static new Normal Read(StreamReader reader)
        {
            return FromVertex(Vertex.Read(reader));
        }

        public static new Normal Read(BinaryReader reader)
        {
            return FromVertex(Vertex.Read(reader));
        }

        public static Normal FromVertex(Vertex vertex)
        {
            return vertex == null ? null : new Normal { X = vertex.X, Y = vertex.Y, Z = vertex.Z };
        }
    }

    public sealed class STLDocument : IEquatable<STLDocument>, IEnumerable<Facet>
    {
        public IList<Facet> Facets { get; set; }

        public STLDocument()
        {
            Facets = new List<Facet>();
        }

        public void WriteBinary(Stream stream, byte[] header = null)
        {
            // leaveOpen is true, so the caller's stream stays open after the writer is disposed.
            using (var writer = new BinaryWriter(stream, Encoding.ASCII, true))
            {
                if (header == null) header = Encoding.ASCII.GetBytes("");

                var output = new Byte[80];
                // A header shorter than 80 bytes is padded with zeros, and a longer one is cut to
                // 80.
                Buffer.BlockCopy(header, 0, output, 0, Math.Min(header.Length, output.Length) );
                writer.Write(output);
                // The count goes out as a 4-byte unsigned integer, ahead of the facet records.
                writer.Write((uint)Facets.Count);
                Facets.ForEach(o => o.Write(writer));
            }
        }

        public void SaveAsBinary(string path, byte[] header = null)
        {
            // Null or empty paths are rejected up front; a missing parent directory is created,
            // and File.Create replaces any existing file.
            if (path.IsNullOrEmpty()) throw new ArgumentNullException("path");
            var directory = Path.GetDirectoryName(path);
            if (!directory.IsNullOrEmpty()) Directory.CreateDirectory(directory);
            using (Stream stream = File.Create(path))
                WriteBinary(stream, header);
        }

        public bool Equals(STLDocument other)
        {
            // Counts are compared first so the indexed lookup into other.Facets cannot run past
            // its end.
            return (Facets.Count == other.Facets.Count)
                && Facets.All((i, o) => o.Equals(other.Facets[i]));
        }

        public IEnumerator<Facet> GetEnumerator()
        {
            return Facets.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
