/*
 * Equality comparer for edge keys. Two nulls are equal, a single null is not, and otherwise it
 * defers to the edge's direction-free Equals and GetHashCode. Null hashes to 0.
 */
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    public class NordevanSolid3DEdgeKeyComparer : IEqualityComparer<NordevanSolid3DEdge>
    {
        public bool Equals(NordevanSolid3DEdge first, NordevanSolid3DEdge second)
        {
            bool firstIsNull = first == null, secondIsNull = second == null;

            if (firstIsNull && secondIsNull)
            {
                return true;
            }

            if (firstIsNull || secondIsNull)
            {
                return false;
            }

            return first.Equals(second);
        }

        public int GetHashCode(NordevanSolid3DEdge obj)
        {
            if (obj == null)
            {
                return 0;
            }

            return obj.GetHashCode();
        }
    }
}
