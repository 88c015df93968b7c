/*
 * Brittle-failure result for the AASHTO path. It holds a capacity result, the moment type that
 * decided the check (NotDone until set), and a three-row ForcesTable whose middle row may be null.
 * Forces and GetAllInputInternalForces both stamp the rows with brittle-failure settings, using
 * the Cr variant for the middle row, before returning them. The rows are therefore changed in
 * place on every read.
 */
using MelnoVex.Document;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    public class BrittleFailureResultAASHTOVM : BrittleFailureResultVM
    {
        public BrittleFailureResultAASHTOVM()
          : base()
        {
            this.CapacityResult = null;
            this.ForcesTable = null;
            this.MomentType = BrittleFailureMomentType.NotDone;
        }

        public override OutputType OutputType
        {
            get
            {
                return OutputType.BrittleFailureChapter;
            }
        }

        public BrittleFailureMomentType MomentType { get; set; }

        public CapacityResultAashtoVm CapacityResult { get; set; }

        public List<InternalForcesVM> ForcesTable { get; set; }

        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                // Rows 0 and 2 must be present here. Row 1 may be null, and Where leaves null rows
                // out of the sequence it returns.
                this.ForcesTable[0].Settings = InternalForcesSettings.eBrittleFailure;


                if (this.ForcesTable[1] != null)
                {
                    this.ForcesTable[1].Settings = InternalForcesSettings.eBrittleFailureCr;
                }
                this.ForcesTable[2].Settings = InternalForcesSettings.eBrittleFailure;
                return this.ForcesTable.Where((c => c != null));
            }
        }

        /// <summary>
        /// Starts from the stored InputInternalForces stamped eBrittleFailure, then appends
        /// wrappers for rows 1 and 2 when they exist, row 1 with the Cr setting. Row 0 is not added
        /// here. Each wrapper passes null for every other constructor argument.
        /// </summary>
        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            List<InputInternalForcesVM> allInputInternalForces = GetAllInputInternalForces(InternalForcesSettings.eBrittleFailure);
            if (allInputInternalForces != null)
            {
                if (this.ForcesTable[1] != null)
                {
                    this.ForcesTable[1].Settings = InternalForcesSettings.eBrittleFailureCr;
                    InputInternalForcesVM forces = new InputInternalForcesReinfCssVM(null, this.ForcesTable[1], null, null, null);
                    forces.Settings = InternalForcesSettings.eBrittleFailureCr;
                    allInputInternalForces.Add(forces);
                }
                if (this.ForcesTable[2] != null)
                {
                    this.ForcesTable[2].Settings = InternalForcesSettings.eBrittleFailure;
                    InputInternalForcesVM forces = new InputInternalForcesReinfCssVM(null, this.ForcesTable[2], null, null, null);
                    forces.Settings = InternalForcesSettings.eBrittleFailure;
                    allInputInternalForces.Add(forces);
                }
            }

            return allInputInternalForces;
        }
    }
}
