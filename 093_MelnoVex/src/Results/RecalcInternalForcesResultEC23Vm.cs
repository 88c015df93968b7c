/*
 * Result object for an EC23 recalculated-internal-forces chapter. It gathers input forces with the
 * flexure setting, exposes no Forces of its own, and holds an optional SecondOrderResults that
 * starts null.
 */
using System.Collections.Generic;

namespace MelnoVex.Results
{
    public class RecalcInternalForcesResultEC23Vm:BaseCheckResultVM
    {
        public RecalcInternalForcesResultEC23Vm()
        {
            SecondOrderResults = null;
        }

        public override Document.OutputType OutputType => Document.OutputType.RecalcInternalForcesChapter;

        public SecondOrderEffectResultEC23VM SecondOrderResults { get; set; }

        public override List<InputInternalForcesVM> GetAllInputInternalForces() => GetAllInputInternalForces(InternalForcesSettings.eFlexure);

        /// <summary>
        /// Each read returns a new empty list. System.Text.Json serialization skips it.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces => new List<InternalForcesVM>();
    }
}
