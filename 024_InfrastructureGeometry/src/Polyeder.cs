/*
 * Stores a colored polygon mesh as deduplicated vertices and faces, each keyed in a dictionary to
 * its insertion index, so adding an equal point or face returns the index already assigned. Faces
 * refer to vertices by those indexes, and AddFace rejects indexes not yet stored, so vertices must
 * be added before the faces that use them. The copying constructor, Merge and AddOffSet all go
 * through RemapIndexes, which translates input positions into stored indexes; face indexes are
 * then rewritten to match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;
using UnitsNet;

namespace Infrastructure.Geometry
{
    public sealed class Polyeder
    {
        public Polyeder(uint color)
        {
            vertices = new Dictionary<Point, int>();
            faces = new Dictionary<Face, int>();
            Color = color;
        }

        /// <summary>
        /// Builds from raw lists that may contain duplicates: vertex i of existingVertices ends up
        /// at vertexIndexRemapping[i], and each face copy's loops are rewritten through that map
        /// before the face is hashed, so two faces that become equal after remapping are stored
        /// once.
        /// </summary>
        public Polyeder(uint color, IReadOnlyList<Point> existingVertices,
            IReadOnlyList<Face> existingFaces)
        {
            Color = color;
            vertices = new Dictionary<Point, int>();
            var vertexIndexRemapping = RemapIndexes(existingVertices, vertices);
            faces = new Dictionary<Face, int>();
            // Copies of the faces are changed by ReplaceVertices before being hashed into the
            // dictionary, so the Face instances passed in stay as they are.
            RemapIndexes(existingFaces.Select(existingFace =>
            {
                var copy = new Face(existingFace.Loops[0]);
                foreach (var loop in existingFace.Loops.Skip(1))
                {
                    copy.AddLoop(loop);
                }

                return copy;
            }).ToList(), faces, face =>
            {
                for (var loopIndex = 0; loopIndex < face.Loops.Count; loopIndex++)
                {
                    var vertexIndexes = face.Loops[loopIndex];
                    var replaceVertexIndexes = vertexIndexes.Select(vertexIndex => vertexIndexRemapping[vertexIndex])
                        .ToArray();

                    face.ReplaceVertices(loopIndex, replaceVertexIndexes);
                }
            });
        }

        /// <summary>
        /// Adds each item in order and returns a map from its position in itemsToRemap to its index
        /// in existing; operation runs before the lookup so the key hashed is the modified item.
        /// Example: items [A, B, A] into an empty dictionary store A→0 and B→1 and return {0→0,
        /// 1→1, 2→0}.
        /// </summary>
        private IDictionary<int, int> RemapIndexes<T>(IReadOnlyList<T> itemsToRemap,
            Dictionary<T, int> existing,
            Action<T> operation = null)
        {
            var vertexIndexRemapping = new Dictionary<int, int>();

            for (var vertexIndex = 0; vertexIndex < itemsToRemap.Count; vertexIndex++)
            {
                var vertex = itemsToRemap[vertexIndex];
                operation?.Invoke(vertex);

                // A new item gets the next free index, which equals the count because indexes are
                // assigned consecutively from zero.
                var newIndex = existing.Count;
                if (existing.ContainsKey(vertex))
                {
                    newIndex = existing[vertex];
                }
                else
                {
                    existing.Add(vertex, newIndex);
                }

                vertexIndexRemapping.Add(vertexIndex, newIndex);
            }

            return vertexIndexRemapping;
        }

        public uint Color { get; }

        private Dictionary<Point, int> vertices { get; set; }

        public int VerticesCount => vertices.Count;
        /// <summary>
        /// Builds a new list on each access; Merge and AddOffSet read position i in it as vertex
        /// index i.
        /// </summary>
        public IReadOnlyList<Point> Vertices => vertices.Keys.ToList().AsReadOnly();

        private Dictionary<Face, int> faces { get; }
        public int FacesCount => faces.Count;
        public IReadOnlyList<Face> Faces => faces.Keys.ToList().AsReadOnly();

        /// <summary>
        /// Add multiple vertices to the <see cref="Polyeder"/>
        /// </summary>
        /// <param name="vertices">The <see cref="Point"/> vertices to be added</param>
        /// <returns>The indexes of the added vertices</returns>

        public IReadOnlyList<int> AddVertex(params Point[] vertices)
        {
            var vertexIndexes = new List<int>();
            foreach (var vertex in vertices)
            {
                var vertexIndex = AddVertex(vertex);
                vertexIndexes.Add(vertexIndex);
            }

            return vertexIndexes.ToArray();
        }

        public int AddVertex(double x, double y, double z)
        {
            var point = new Point(x, y, z);
            return AddVertex(point);
        }

        public int AddVertex(Length x, Length y, Length z)
        {
            var point = new Point(x, y, z);
            return AddVertex(point);
        }

        /// <summary>
        /// Returns the existing index for an equal point, otherwise appends it, so the vertex count
        /// grows only for points not yet stored.
        /// </summary>
        public int AddVertex(Point point)
        {
            if (vertices.ContainsKey(point))
            {
                return vertices[point];
            }
            else
            {
                var newIndex = VerticesCount;
                vertices.Add(point, newIndex);
                return newIndex;
            }
        }

        /// <summary>
        /// Requires at least three indexes, each already a stored vertex (0 to VerticesCount - 1),
        /// and builds a single-loop face; an equal face already present returns its earlier index
        /// instead of being added twice.
        /// </summary>
        public int AddFace(IReadOnlyList<int> vertexIndexes)
        {
            Guard.HasAtLeastNElements(vertexIndexes, 3, nameof(vertexIndexes));
            foreach (var vertexIndex in vertexIndexes)
            {
                Guard.IsInRange(vertexIndex, 0, VerticesCount - 1, nameof(vertexIndex));
            }

            var face = new Face(vertexIndexes.ToList());
            if (faces.ContainsKey(face))
            {
                return faces[face];
            }
            else
            {
                var newIndex = FacesCount;
                faces.Add(face, newIndex);
                return newIndex;
            }
        }

        /// <summary>
        /// Checks every index in face.VertexIndexes against the current vertex count, then
        /// deduplicates like the list overload; the passed instance itself becomes the dictionary
        /// key.
        /// </summary>
        public int AddFace(Face face)
        {
            Guard.IsNotNull(face, nameof(face));
            foreach (var vertexIndex in face.VertexIndexes)
            {
                Guard.IsInRange(vertexIndex, 0, VerticesCount - 1, nameof(vertexIndex));
            }

            if (faces.ContainsKey(face))
            {
                return faces[face];
            }
            else
            {
                var newIndex = FacesCount;
                faces.Add(face, newIndex);
                return newIndex;
            }
        }

        /// <summary>
        /// Adds the <see cref="Vertices"/> and <see cref="Faces"/> from the passed in <see cref="Polyeder"/> to the current instance.
        /// </summary>
        /// <param name="mergeWith">The <see cref="Polyeder"/> to merge into the current instance</param>
        public void Merge(Polyeder mergeWith)
        {
            Guard.IsNotNull(mergeWith, nameof(mergeWith));
            // Example: if this mesh has three vertices and mergeWith's vertex 0 equals this mesh's
            // vertex 2, the map sends 0→2, while mergeWith's unmatched vertices get 3, 4 and so
            // on.
            var vertexIndexRemapping = RemapIndexes(mergeWith.Vertices, vertices);

            for (var faceIndex = 0; faceIndex < mergeWith.FacesCount; faceIndex++)
            {
                var face = mergeWith.Faces[faceIndex];
                // Each loop, the outer one first and then any further loops, is translated through
                // the map so the merged face points at this mesh's indexes; AddFace returns the
                // existing index if an equal face is already stored.
                var remappedFace = new Face(face.Loops[0]
                    .Select(vertexIndex => vertexIndexRemapping[vertexIndex]).ToList());
                foreach (var loop in face.Loops.Skip(1))
                {
                    remappedFace.AddLoop(loop.Select(vertexIndex => vertexIndexRemapping[vertexIndex]).ToArray());
                }

                AddFace(remappedFace);
            }
        }

        /// <summary>
        /// Returns a new mesh; the original is left as it is. Shifted points that become equal are
        /// merged, and the faces are remapped to match.
        /// </summary>
        public static Polyeder AddOffSet(Polyeder originalPolyeder, Vector offset)
        {
            // Vertices are shifted in index order, so position i in this list still matches the
            // indexes used by originalPolyeder.Faces, which the constructor then remaps; Color
            // carries over unchanged.
            var vertices = new List<Point>(originalPolyeder.VerticesCount);

            for (var vertexIndex = 0; vertexIndex < originalPolyeder.VerticesCount; vertexIndex++)
            {
                var vertex = originalPolyeder.Vertices[vertexIndex];
                var shiftedVertex = new Point(vertex.X + offset.X, vertex.Y + offset.Y, vertex.Z + offset.Z);
                vertices.Add(shiftedVertex);
            }

            return new Polyeder(originalPolyeder.Color, vertices, originalPolyeder.Faces);
        }
    }
}
