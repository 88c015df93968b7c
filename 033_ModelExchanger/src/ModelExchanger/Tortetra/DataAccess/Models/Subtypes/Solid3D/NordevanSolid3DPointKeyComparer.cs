/*
 * Equality comparer for point keys. Two nulls are equal, a single null is not, and otherwise it
 * defers to the point's tolerance-based Equals and rounded GetHashCode. Null hashes to 0.
 */
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    public class NordevanSolid3DPointKeyComparer : IEqualityComparer<NordevanSolid3DPoint>
    {
        public bool Equals(NordevanSolid3DPoint first, NordevanSolid3DPoint second)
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

        public int GetHashCode(NordevanSolid3DPoint obj)
        {
            if (obj == null)
            {
                return 0;
            }

            return obj.GetHashCode();
        }
    }
}
