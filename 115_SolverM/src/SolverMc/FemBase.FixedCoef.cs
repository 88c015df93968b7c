/*
 * Flattens (factor, list of ids) pairs into two parallel arrays, one uint id and one float factor
 * per entry, in list order.
 */
using System;
using System.Collections.Generic;
using CLI;

namespace SolverMc {
    public partial class FemBase {
        internal unsafe static bool TrySetFixedCoef(List<(double, List<int>)> coefs, out uint[] iMac, out float[] macCoef) {
            var succes = false;
            iMac = null;
            macCoef = null;
            if (coefs != null)
            {
                var iMacList = new List<uint>();
                var macCoefList = new List<float>();
                var coefsCount = coefs.Count;
                for (int i = 0; i < coefsCount; i++)
                {
                    var val = coefs[i].Item1;
                    var listLen = coefs[i].Item2.Count;
                    for (int j = 0; j < coefs[i].Item2.Count; j++)
                    {
                        iMacList.Add((uint)coefs[i].Item2[j]);
                        macCoefList.Add(Convert.ToSingle(val));
                    }
                }
                // Both outputs stay null and false is returned for a null list or when no pair
                // holds any id; e.g. [(0.5,[3,4]),(2,[7])] gives ids [3,4,7] and factors
                // [0.5,0.5,2].
                if (iMacList.Count > 0 && macCoefList.Count > 0)
                {
                    iMac = iMacList.ToArray();
                    macCoef = macCoefList.ToArray();
                    succes = true;
                }
            }
            return succes;
        }
    }

}
