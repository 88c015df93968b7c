/*
 * Capacity result for the EC23 path that carries SecondOrderEffectResultEC23VM, null until
 * assigned, and reports to the capacity chapter.
 */
using MelnoVex.Document;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    public class CapacityResultEC23Vm : CapacityResultVm
    {
        public CapacityResultEC23Vm() : base()
        {
            this.SecondOrderResults = null;
        }

        public override OutputType OutputType
        {
            get
            {
                return OutputType.CapacityChapter;
            }
        }

        public SecondOrderEffectResultEC23VM SecondOrderResults { get; set; }

        /// <summary>
        /// Each read returns a fresh list holding only Pp_Ed, stamped for flexure. With restraint
        /// handling active, that row is a reduced copy, not the stored value.
        /// </summary>
        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                List<InternalForcesVM> internalForcesVms = new List<InternalForcesVM>();
                this.Pp_Ed.Settings = InternalForcesSettings.eFlexure;
                internalForcesVms.Add(this.Pp_Ed);
                return internalForcesVms;
            }
        }
    }
}
