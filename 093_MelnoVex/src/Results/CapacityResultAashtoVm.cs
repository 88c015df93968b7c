/*
 * AASHTO capacity result that reports to the capacity chapter and adds AASHTO second-order effect
 * results, null by default. Its only force row is Pp_Ed.
 */
using MelnoVex.Document;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    public class CapacityResultAashtoVm : CapacityResultVm
    {
        public CapacityResultAashtoVm() : base()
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

        public SecondOrderEffectResultAASHTOVM SecondOrderResults { get; set; }

        /// <summary>
        /// Builds a new one-item list on each read and marks Pp_Ed for flexure. When Pp_Ed returns
        /// a restraint-reduced copy, the setting is applied to that copy in the list and not to the
        /// stored value.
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
