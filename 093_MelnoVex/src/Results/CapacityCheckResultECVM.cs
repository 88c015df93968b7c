/*
 * Detailing result lines for capacity-based checks: a cracking-moment check and a brittle-failure
 * minimum reinforcement check, which differ only in the check type they hand to the shared
 * abstract base. Each line carries a capacity result and two force sets, the calculated forces and
 * the cracking forces. The two force sets are assigned after construction, and AllForces labels
 * them and formats them for display each time it is read.
 */
using System.Collections.Generic;
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public abstract class CapacityCheckResultECVM : OneDetailingRulesLineVM
    {
        /// <summary>
        /// Value and limit are passed as 0 and the item as DetailingItemVM(0), so the meaningful
        /// data is checkValue plus the three properties set afterwards; all three start as null.
        /// </summary>
        protected CapacityCheckResultECVM(double checkValue, EDetailingRuleCheckType checkType)
            : base(0, 0, checkValue, checkType, new DetailingItemVM(0))
        {
            OriginalInternalForces = null;
            CapacityResult = null;
            CrackingInternalForces = null;
        } 

        public CapacityResultEcVm CapacityResult { get; set; }
        public InternalForcesVM OriginalInternalForces { get; set; }
        public InternalForcesVM CrackingInternalForces { get; set; }
        
        /// <summary>
        /// Each read builds a new two-element list, calculated forces first and cracking forces
        /// second, but it also overwrites the label and display settings on the two stored objects,
        /// so repeated reads change shared state. Both force properties must be set before reading.
        /// </summary>
        public List<InternalForcesVM> AllForces
        {
            get
            {
                var list = new List<InternalForcesVM>();
                // The calculated forces are shown with the flexure settings.
                OriginalInternalForces.AddForceString = new VALTETIAStringTranslate("GUI_Calculated");
                OriginalInternalForces.Settings = InternalForcesSettings.eFlexure;
                list.Add(OriginalInternalForces);

                // The cracking forces show normal force, both moments and their added name,
                // combined as bit flags.
                CrackingInternalForces.AddForceString = new VALTETIAStringTranslate("GUI_BrittleFailureCrackingForces");
                CrackingInternalForces.Settings = InternalForcesSettings.eN |
                              InternalForcesSettings.eMy |
                              InternalForcesSettings.eMz |
                              InternalForcesSettings.eAddForceName;
                list.Add(CrackingInternalForces);

                return list;
            }
        }
    }

    public class CrackingMomentCheckECVM : CapacityCheckResultECVM
    {
        public CrackingMomentCheckECVM(double checkValue)
            : base(checkValue, EDetailingRuleCheckType.eCrackingMomentCheck) { }
    }

    public class MinAsBrittleFailureCheckECVM : CapacityCheckResultECVM
    {
        public MinAsBrittleFailureCheckECVM(double checkValue)
            : base(checkValue, EDetailingRuleCheckType.eMinLongReinfAsBrittleFailure) { }
    }
}
