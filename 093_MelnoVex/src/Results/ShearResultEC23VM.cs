/*
 * Holds the EC23 shear-chapter result. Its Forces readout is the inherited InternalForces tagged
 * with eShearEC23. Its input forces come from InputInternalForcesTable, filtered and tagged the
 * same way.
 */
using MelnoVex.Document;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    public class ShearResultEC23VM : BaseCheckResultVM
    {
        public ShearResultEC23VM() { }

        public override OutputType OutputType => OutputType.ShearChapter;

        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                List<InternalForcesVM> forces = new List<InternalForcesVM>();
                // Writes the setting onto the InternalForces object itself, so every read of
                // Forces re-tags that shared instance.
                InternalForces.Settings = InternalForcesSettings.eShearEC23;
                forces.Add(InternalForces);
                return forces;
            }
        }

        public List<InputInternalForcesVM> InputInternalForcesTable { get; set; }

        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            List<InputInternalForcesVM> InputInternalForcesVMs = new List<InputInternalForcesVM>();
            // InputInternalForcesTable must be set before this call, because foreach over null
            // throws NullReferenceException.
            foreach (var item in InputInternalForcesTable)
            {
                // An item is kept only when ExistInputInternalForcesInList finds no match in the
                // list built so far, and kept items are tagged in place.
                if (ExistInputInternalForcesInList(item, InputInternalForcesVMs) == false)
                {
                    item.Settings = InternalForcesSettings.eShearEC23;
                    InputInternalForcesVMs.Add(item);
                }
            }
            return InputInternalForcesVMs;
        }

        public ShearCheckResultEC23VM ShearCheckVM { get; set; }
    }
}
