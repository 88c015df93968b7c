/*
 * Eurocode capacity result whose extra data is a SecondOrderEffectResultECVM, null at
 * construction. Output goes to the capacity chapter.
 */
using MelnoVex.Document;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    public class CapacityResultEcVm : CapacityResultVm
    {
        public CapacityResultEcVm() : base()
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

        public SecondOrderEffectResultECVM SecondOrderResults { get; set; }

        /// <summary>
        /// Returns Pp_Ed alone in a new list after setting its flexure setting. If restraint
        /// handling yields a copy, the stored Pp_Ed keeps its old setting.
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
