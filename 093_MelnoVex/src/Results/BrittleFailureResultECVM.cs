/*
 * Eurocode brittle-failure variant using CapacityResultEcVm and BrittleFailureCheckType. It keeps
 * reduced bonded and unbonded areas with coefficients, a linear response, the full ForcesTable and
 * ForcesTableReduced. Reading Forces or ForcesReduced stamps every row of that table with the
 * flexure setting in place, so the table must be assigned first.
 */
using MelnoVex.Document;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    public class BrittleFailureResultECVM : BrittleFailureResultVM
    {
        public BrittleFailureResultECVM() : base()
        {
        }

        public override OutputType OutputType
        {
            get
            {
                return OutputType.BrittleFailureChapter;
            }
        }

        public CapacityResultEcVm? CapacityResult { get; set; }

        public BrittleFailureCheckType CheckType { get; set; }

        public double ReducedAreaBonded { get; set; }

        public double ReducedAreaCoeffBonded { get; set; }

        public double ReducedAreaUnbonded { get; set; }

        public double ReducedAreaCoeffUnbonded { get; set; }

        public ResponseResultVM ResponseResulLinear { get; set; }

        public List<InternalForcesVM>? ForcesTable { get; set; }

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
        /// The stored input forces come first, followed by wrappers for ForcesTable rows from index
        /// 1 on, all stamped for flexure. Row 0 is not wrapped, and a null ForcesTable adds
        /// nothing.
        /// </summary>
        public override List<InputInternalForcesVM>? GetAllInputInternalForces()
        {
            List<InputInternalForcesVM>? allInputInternalForces = GetAllInputInternalForces(InternalForcesSettings.eFlexure);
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

        [JsonIgnore]
        public List<InternalForcesVM>? ForcesReduced
        {
            get
            {
                // Stamps the reduced rows in place before returning the same list instance.
                ForcesTableReduced.ForEach(x => x.Settings = InternalForcesSettings.eFlexure);
                return ForcesTableReduced;
            }
        }
    }
}
