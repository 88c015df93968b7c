using System;
using System.Collections.Generic;
using System.Linq;

using GarveNor.CodeContracts;

namespace Infrastructure.Geometry
{
    /// <summary>
    /// Represents a face, defined by vertices indexes and represents a polygon.
    /// </summary>
    public sealed class Face : IEquatable<Face>
    {
        /// <summary>
        /// The first array is always the outer loop. Any later arrays are inner loops (holes),
        /// added in order.
        /// </summary>
        private readonly List<int[]> vertexIndexes;

        /// <summary>
        /// Face vertexes indexes in an ordered list.
        /// </summary>
        public IReadOnlyList<int> VertexIndexes => this.vertexIndexes.SelectMany(index => index).ToList().AsReadOnly();

        /// <summary>
        /// Face vertexes grouped in loops.
        /// </summary>
        public IReadOnlyList<int[]> Loops => this.vertexIndexes.AsReadOnly();

        /// <summary>
        /// Constructs the face from n-number of vertex numbers.
        /// </summary>
        /// <param name="vertexIndexes">Indexes of vertices to be used to construct the face</param>
        public Face(IReadOnlyList<int> vertexIndexes)
        {
            Guard.IsNotNull(vertexIndexes, nameof(vertexIndexes));
            // The outer loop needs at least 3 vertices. Inner loops only require 1.
            Guard.HasAtLeastNElements(vertexIndexes, 3, nameof(vertexIndexes));
            
            this.vertexIndexes = new List<int[]> { vertexIndexes.ToArray() };
        }

        /// <summary>
        /// Adds an inner loop to the Face definition (a "hole")
        /// </summary>
        /// <param name="vertexIndexes">Indexes of vertexes that define the inner (hole) loop.</param>
        public void AddLoop(params int[] vertexIndexes)
        {
            Guard.IsNotNull(vertexIndexes, nameof(vertexIndexes));
            Guard.HasAtLeastNElements(vertexIndexes, 1, nameof(vertexIndexes));

            // The array is stored by reference, so changing it afterwards also changes this face.
            this.vertexIndexes.Add(vertexIndexes);
        }

        /// <summary>
        /// Adds an inner loop to the Face definition (a "hole")
        /// </summary>
        /// <param name="vertexIndexes">Indexes of vertexes that define the inner (hole) loop.</param>
        public void AddLoop(IReadOnlyList<int> vertexIndexes) => AddLoop(vertexIndexes.ToArray());

        /// <summary>
        /// Adds an inner loop to the Face definition (a "hole") and reverse the order of the vertexes.
        /// </summary>
        /// <param name="vertexIndexes">Indexes of vertexes that define the inner (hole) loop.</param>
        public void AddLoopReversed(params int[] vertexIndexes)
        {
            Guard.IsNotNull(vertexIndexes, nameof(vertexIndexes));
            Guard.HasAtLeastNElements(vertexIndexes, 1, nameof(vertexIndexes));

            // Reversing lets a hole be given with the same winding as the outer loop and still be
            // stored in the opposite winding.
            this.vertexIndexes.Add(vertexIndexes.Reverse().ToArray());
        }

        /// <summary>
        /// Adds an inner loop to the Face definition (a "hole") and reverse the order of the vertexes.
        /// </summary>
        /// <param name="vertexIndexes">Indexes of vertexes that define the inner (hole) loop.</param>
        public void AddLoopReversed(IReadOnlyList<int> vertexIndexes) => AddLoopReversed(vertexIndexes.ToArray());

        /// <summary>
        /// Replaces the indexes for a particular loop with new ones.
        /// </summary>
        /// <param name="loopIndex">Index of the loop.</param>
        /// <param name="vertexIndexes">Indexes of vertexes that define the loop.</param>
        public void ReplaceVertices(int loopIndex, int[] vertexIndexes)
        {
            Guard.IsNotNull(vertexIndexes, nameof(vertexIndexes));
            Guard.HasAtLeastNElements(vertexIndexes, 1, nameof(vertexIndexes));
            // Loop 0 is the outer loop, so replacing it replaces the boundary.
            Guard.IsInRange(loopIndex, 0, this.vertexIndexes.Count, nameof(loopIndex));

            this.vertexIndexes[loopIndex] = vertexIndexes;
        }

        /// <inheritdoc/>
        public static bool operator ==(Face face, Face other)
        {
            if (face is null)
            {
                return other is null;
            }

            return face.Equals(other);
        }

        /// <inheritdoc/>
        public static bool operator !=(Face face, Face other)
        {
            if (face is null)
            {
                return !(other is null);
            }

            return !(face == other);
        }

        /// <inheritdoc/>
        public bool Equals(Face other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Faces are equal only if they have the same loops in the same order with identical
            // vertex order. A rotated start index or a reversed winding makes them unequal.
            bool equals = Loops.Count == other.Loops.Count;
            for (int i = 0; i < Loops.Count && equals; i++)
            {
                int[] thisLoop = this.Loops[i];
                int[] otherLoop = other.Loops[i];
                equals = thisLoop.SequenceEqual(otherLoop);
            }

            return equals;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return this.Equals((Face)obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            int result = 0;

            for (var i = 0; i < Loops.Count; i++)
            {
                int[] loop = Loops[i];
                // The loop index is mixed in so that moving indexes between loops changes the
                // hash. Overflow wraps silently because the code is unchecked by default.
                result = result * 23 + i.GetHashCode();
                foreach (int index in loop)
                {
                    result = result * 23 + index.GetHashCode();
                }
            }

            return result;
        }

        public override string ToString()
        {
            return string.Join(",", this.vertexIndexes.Select(index => $"({string.Join(",", index)})")) ?? "";
        }
    }
}
