using Svg;
using System;
using System.Collections.Generic;
using System.Text.Json;
using ST = System.Text;
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex
{
    /// <summary>
    /// Compares strain and stress results by Id and by point coordinates, with each coordinate
    /// matched to within 1e-6.
    /// </summary>
    public class StrainStressResultComparer : IEqualityComparer<StrainStressResultVM>
    {
        #region IEqualityComparer<StrainStressResultVM> Members
        /// <summary>
        /// Neither argument may be null, because x.Id and y.Id are read directly and a null throws
        /// NullReferenceException. The final x.Equals(y) must also hold, in addition to the Id and
        /// coordinate checks.
        /// </summary>
        public bool Equals(StrainStressResultVM x, StrainStressResultVM y)
        {
            return x.Id == y.Id && x.Point.X.IsEquals(y.Point.X, 0.000001) && x.Point.Y.IsEquals(y.Point.Y, 0.000001) && x.Equals(y);
        }

        /// <summary>
        /// Only the Id enters the hash: the coordinates are compared within a tolerance, so they
        /// cannot be hashed consistently. A null obj throws.
        /// </summary>
        public int GetHashCode(StrainStressResultVM obj)
        {
            return obj.Id.GetHashCode();
        }
        #endregion IEqualityComparer<StrainStressResultVM> Members
    }
}
