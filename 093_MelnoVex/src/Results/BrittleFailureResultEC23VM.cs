/*
 * Eurocode brittle-failure variant using the EC23 capacity result and check type. It stores
 * reduced bonded and unbonded areas with their coefficients, a linear response, and two force
 * tables: the full ForcesTable and ForcesTableReduced. Both table getters mark every row for
 * flexure before returning the list, changing the rows in place, so each table must be set before
 * its getter is read.
 */
using MelnoVex.Document;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    public class BrittleFailureResultEC23VM : BrittleFailureResultVM
    {
        public BrittleFailureResultEC23VM() : base()
        {
        }

        public override OutputType OutputType
        {
            get
            {
                return OutputType.BrittleFailureChapter;
            }
        }

        public CapacityResultEC23Vm CapacityResult { get; set; }

        public BrittleFailureEc23CheckType CheckType { get; set; }

        public double ReducedAreaBonded { get; set; }

        public double ReducedAreaCoeffBonded { get; set; }

        public double ReducedAreaUnbonded { get; set; }

        public double ReducedAreaCoeffUnbonded { get; set; }

        public ResponseResultVM ResponseResulLinear { get; set; }

        public List<InternalForcesVM> ForcesTable { get; set; }

        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {


                ForcesTable.ForEach(x => x.Settings = InternalForcesSettings.eFlexure);
                return ForcesTable;
            }
        }

        /// <summary>
        /// Starts from the stored InputInternalForces stamped for flexure and adds a wrapper for
        /// each ForcesTable row from index 1 on; row 0 is skipped. Example: a three-row table adds
        /// two wrappers. A null ForcesTable returns just the stored input forces.
        /// </summary>
        public override List<InputInternalForcesVM>? GetAllInputInternalForces()
        {
            List<InputInternalForcesVM> allInputInternalForces = GetAllInputInternalForces(InternalForcesSettings.eFlexure);
            if (allInputInternalForces != null && ForcesTable != null)
            {
                for (int i = 1; i < ForcesTable.Count; i++)
                {
                    InputInternalForcesVM forces = new InputInternalForcesReinfCssVM(null, ForcesTable[i], null, null, null);
                    forces.Settings = InternalForcesSettings.eFlexure;
                    allInputInternalForces.Add(forces);
                }
            }
            return allInputInternalForces;
        }


        public List<InternalForcesVM>? ForcesTableReduced { get; set; }

        public List<InternalForcesVM>? ForcesReduced
        {
            get
            {


                // ForcesTableReduced must be set before this is read.
                ForcesTableReduced.ForEach(x => x.Settings = InternalForcesSettings.eFlexure);
                return ForcesTableReduced;
            }
        }
    }
}
