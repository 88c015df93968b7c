/*
 * Bit flags picking force and label columns of a forces table; bits combine with |, and named sets
 * bundle common picks, e.g. eShear = 6 and eFlexure = 49.
 */
using System;

namespace MelnoVex.Results
{
    /// <summary>
    /// Which columns a forces table shows: force components, names and the force kinds.
    /// </summary>
    [Flags]
    public enum InternalForcesSettings
    {
        eN = 1 << 0,
        eVy = 1 << 1,
        eVz = 1 << 2,
        eMx = 1 << 3,
        eMy = 1 << 4,
        eMz = 1 << 5,
        eShearEC23 = 1 << 6,
        eNcr = 1 << 7,
        eMycr = 1 << 8,
        eMzcr = 1 << 9,
        eStress = 1 << 10,
        eTemperature = 1 << 11,
        eInitial = 1 << 12,
        ePrestressElasticAfterLTL = 1 << 13,
        ePrestressUltimateResidual = 1 << 14,
        eCombiName = 1 << 15,
        eExtremeName = 1 << 16,
        eAddForceName = 1 << 17,
        eEmpty = 1 << 18,
        e2Empty = 1 << 19,
        eShear = eVy | eVz,
        eFlexure = eN | eMy | eMz,
        eBrittleFailure = eFlexure,
        eBrittleFailureCr = eNcr | eMycr | eMzcr,
        /// <summary>
        /// Sums to 98367: the six components (63) plus eCombiName and eExtremeName; eAddForceName
        /// and the other bits stay off.
        /// </summary>
        eAll = eN | eVy | eVz | eMx | eMy | eMz | eCombiName | eExtremeName
    }
}
