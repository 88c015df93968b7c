/*
 * Key that identifies one result by combination, check (ClcID), layout and combination type. All
 * four fields start at -1 and together drive ToString, equality and hashing, so two contexts with
 * equal fields act as the same dictionary key. Equals(object) accepts only XEP_ResultContext
 * instances and then defers to the interface overload.
 */
using System;

namespace XEP_SectionCheckInterfaces.Sdf.ResultContext
{
    /// <summary>
    /// Class for key in identify specific result.
    /// </summary>
    public class XEP_ResultContext : IXEP_ResultContext
    {
        /// <summary>
        /// -1 marks an unset field; a context built here and never assigned equals any other unset
        /// one.
        /// </summary>
        public XEP_ResultContext()
        {
            CombiID = -1;
            ClcID = -1;
            LayoutID = -1;
            CombiType = -1;
        }

        public int CombiID { get; set; }

        public int ClcID { get; set; }

        public int LayoutID { get; set; }

        public int CombiType { get; set; }

        /// <summary>
        /// E.g. combination 3, check 7, no layout set and type 0 gives "CombiID: 3 ClcID: 7
        /// LayoutID: -1 CombiType: 0".
        /// </summary>
        public override string ToString()
        {
            return "CombiID: " + CombiID.ToString() + " ClcID: " + ClcID.ToString() + " LayoutID: " + LayoutID.ToString() + " CombiType: " + CombiType.ToString();
        }

        #region Compare
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var objAsPart = obj as XEP_ResultContext;
            if (objAsPart == null)
            {
                return false;
            }

            return Equals(objAsPart);
        }

        /// <summary>
        /// Hashes the same four fields Equals compares, so equal contexts hash equal; the fields
        /// have public setters, so changing one while the context is a dictionary key changes its
        /// hash and breaks lookups.
        /// </summary>
        public override int GetHashCode()
        {
            return Tuple.Create(CombiID, ClcID, LayoutID, CombiType).GetHashCode();
        }

        /// <summary>
        /// Compares field by field against any IXEP_ResultContext implementation, not only this
        /// class, and returns false for null; Equals(object) is narrower and rejects other
        /// implementations.
        /// </summary>
        public bool Equals(IXEP_ResultContext other)
        {
            if (other == null)
            {
                return false;
            }

            return ClcID.Equals(other.ClcID) && CombiID.Equals(other.CombiID) && LayoutID.Equals(other.LayoutID) && CombiType.Equals(other.CombiType);
        }
        #endregion
    }
}
