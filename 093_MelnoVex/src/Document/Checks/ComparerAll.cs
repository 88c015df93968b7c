using MelnoVex.Results;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equality used to drop duplicate force rows: all six components must match by IsEquals, the
    /// settings must be identical, and y's extreme name must be contained in x's.
    /// </summary>
    public class ComparerAll : IEqualityComparer<InternalForcesVM>
    {
        public bool Equals(InternalForcesVM x, InternalForcesVM y)
        {
            var numbersAreEqual = x.My.IsEquals(y.My) && x.Mz.IsEquals(y.Mz) && x.N.IsEquals(y.N) && x.Vy.IsEquals(y.Vy) && x.Vz.IsEquals(y.Vz) && x.Mx.IsEquals(y.Mx);
            var extremeName = x.ExtremeName.Value.Contains(y.ExtremeName.Value);
            var setting = x.Settings == y.Settings;
            return numbersAreEqual && extremeName && setting;
        }
        public int GetHashCode(InternalForcesVM obj)
        {
            // Only the settings enter the hash: Equals ignores CombiName, compares numbers with
            // IsEquals and extreme names by containment, so those cannot be hashed consistently.
            return obj.Settings.GetHashCode();
        }
    }
}
