/*
 * Result identifier whose identity is its IXEP_ResultContext: ToString, hashing and equality all
 * delegate to the context. Two IDs built on equal contexts are equal and hash the same, so they
 * work as dictionary keys.
 */
using XEP_SectionCheckInterfaces.Sdf.ResultContext;
using System;

namespace XEP_SectionCheckInterfaces.Sdf.Results
{
    /// <summary>
    /// Clc result identifier.
    /// Key is the result context.
    /// </summary>
    public class XEP_SDFResultID : IXEP_SDFResultID, IEquatable<XEP_SDFResultID>
    {
        /// <summary>
        /// Context is not null-checked, and ToString, GetHashCode and Equals all dereference it, so
        /// it must not be null.
        /// </summary>
        public XEP_SDFResultID(IXEP_ResultContext context)
        {
            Context = context;
        }

        public IXEP_ResultContext Context { get; private set; }

        #region Compare

        public override string ToString()
        {
            
            return Context.ToString();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var objAsPart = obj as XEP_SDFResultID;

            if (objAsPart == null)
            {
                return false;
            }

            return Equals(objAsPart);
        }

        /// <summary>
        /// Returns the context's hash, matching Equals so equal IDs land in the same bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return Context.GetHashCode();
        }

        public bool Equals(XEP_SDFResultID other)
        {
            if (other == null)
            {
                return false;
            }

            // The cast to object calls the virtual Equals(object); for an XEP_ResultContext that
            // accepts only another XEP_ResultContext, so a context of another IXEP_ResultContext
            // type compares unequal here.
            return Context.Equals((object)other.Context);
        }
        #endregion
    }
}
