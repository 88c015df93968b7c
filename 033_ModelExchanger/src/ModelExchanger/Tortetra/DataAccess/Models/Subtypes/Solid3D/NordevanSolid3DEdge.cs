/*
 * An undirected edge of a 3D solid, held as an ordered list of at least two points. Equals counts
 * A→B and B→A as the same edge, and GetHashCode adds the forward and reversed hashes so both
 * directions hash alike. This lets the edge key comparer and the edge map merge reversed
 * duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    using System.Globalization;

    using GarveNor.CodeContracts;

    using ModelExchanger.Shared.Models.Infrastructure;

    public sealed class NordevanSolid3DEdge : IEquatable<NordevanSolid3DEdge>
    {
        /// <summary>
        /// A contract check requires at least two nodes; the list is stored as given, not copied.
        /// </summary>
        public NordevanSolid3DEdge(IReadOnlyList<NordevanSolid3DPoint> nodes)
        {
            nodes.HasAtLeastNElements(2);
            Nodes = nodes;
        }

        public NordevanSolid3DEdge(NordevanSolid3DPoint first, NordevanSolid3DPoint second)
        {
            first.IsNotNull(nameof(first));
            second.IsNotNull(nameof(second));
            Nodes = new List<NordevanSolid3DPoint>() { first, second };
        }

        public IReadOnlyList<NordevanSolid3DPoint> Nodes { get; }

        /// <summary>
        /// LINQ Reverse leaves this edge's Nodes untouched; the new edge equals this one.
        /// </summary>
        public NordevanSolid3DEdge CreateReverseEdge()
        {
            return new NordevanSolid3DEdge(Nodes.Reverse().ToList());
        }

        public override string ToString()
        {
            string result = "";

            foreach (NordevanSolid3DPoint node in Nodes)
            {
                result += node.ToString();

                result += "|";
            }

            if (result.Length > 0)
            {
                result = result.Remove(result.Length - 1);
            }

            // With two nodes this gives "Id:0_X:0_Y:0_Z:0|Id:1_X:1_Y:0_Z:0_hash:N", where N is the
            // same for either direction.
            result += "_hash:" +
                      this.GetHashCode().ToString(CultureInfo.InvariantCulture);

            return result;
        }

        public bool Equals(NordevanSolid3DEdge other) => Equals(other, true);

        public override bool Equals(object obj)
        {
            if (EquatableHelp.CheckObjectReference(this, obj))
            {
                return true;
            }

            return obj is NordevanSolid3DEdge edge && Equals(edge, false);
        }

        /// <summary>
        /// The shared sequence helper must first accept both node lists. The nodes are then
        /// compared pairwise, first forward and, if that fails, against the other list reversed.
        /// </summary>
        private bool Equals(NordevanSolid3DEdge other, bool checkReference)
        {
            if (checkReference && EquatableHelp.CheckObjectReference(this, other))
            {
                return true;
            }

            if (!EquatableHelp.EqualIEnumerable(Nodes, other.Nodes))
            {
                return false;
            }

            return ComparePoints(Nodes, other.Nodes) || ComparePoints(Nodes, other.Nodes.Reverse().ToList());
        }

        private static bool ComparePoints(IReadOnlyList<NordevanSolid3DPoint> first, IReadOnlyList<NordevanSolid3DPoint> second)
        {
            for (int i = 0; i < first.Count; i++)
            {
                if (!first.ElementAt(i).Equals(second.ElementAt(i)))
                {
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            // For nodes P, Q this gives (h(P)*397 ^ h(Q)) + (h(Q)*397 ^ h(P)), the same value as
            // for Q, P.
            return GetHashCodeNodes(Nodes) +
                   GetHashCodeNodes(Nodes.Reverse().ToList());
        }

        private static int GetHashCodeNodes(IReadOnlyList<NordevanSolid3DPoint> first)
        {
            int result = first.First().GetHashCode();
            for (int i = 1; i < first.Count; i++)
            {
                result = (result * 397) ^ first.ElementAt(i).GetHashCode();
            }

            return result;
        }
    }
}
