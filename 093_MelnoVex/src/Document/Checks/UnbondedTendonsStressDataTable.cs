/*
 * Supplies the variable sets for the unbonded-tendon stress table. The EC table maps its columns
 * to SigmaPermanent, DeltaSigmaP, DeltaVariableStress, SigmaPULSLimit, FpEd and FpRd. The EC23
 * table reuses that mapping unchanged, and the AASHTO table maps the same columns to AASHTO
 * variables. Only the labels differ; the rows and their values are built by the base class.
 */
using System.Collections.Generic;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class UnbondedTendonsStressDataTableEC : UnbondedTendonsStressDataTable
    {
        /// <summary>
        /// Passes all arguments to the base unchanged; the getter overrides below are the only part
        /// specific to this table.
        /// </summary>
        public UnbondedTendonsStressDataTableEC(DocumentSettings documentSettings, Variables variables, IList<UnbondedTendonStressDataVM> unbondedTendonsStressDataVM, bool presentDeltaVariableStress, VALTETIAString title) : base(documentSettings, variables, unbondedTendonsStressDataVM, presentDeltaVariableStress, title)
        {
        }

        protected override EnumVariable GetLimitStressVariable()
        {
            return EnumVariable.SigmaPULSLimit;
        }

        protected override EnumVariable GetPermanentStressVariable()
        {
            return EnumVariable.SigmaPermanent;
        }

        protected override EnumVariable GetDeltaStressPVariable()
        {
            return EnumVariable.DeltaSigmaP;
        }

        protected override EnumVariable GetDeltaStressVarVariable()
        {
            return EnumVariable.DeltaVariableStress;
        }

        protected override EnumVariable GetFpEdVariable()
        {
            return EnumVariable.FpEd;
        }

        protected override EnumVariable GetFpRdVariable()
        {
            return EnumVariable.FpRd;
        }
    }
    
    /// <summary>
    /// Overrides nothing, so its rows and labels match the EC table; it differs only as a separate
    /// type.
    /// </summary>
    public class UnbondedTendonsStressDataTableEC23 : UnbondedTendonsStressDataTableEC
    {
        public UnbondedTendonsStressDataTableEC23(DocumentSettings documentSettings, Variables variables, IList<UnbondedTendonStressDataVM> unbondedTendonsStressDataVM, bool presentDeltaVariableStress, VALTETIAString title) : base(documentSettings, variables, unbondedTendonsStressDataVM, presentDeltaVariableStress, title)
        {
        }
        
    }

    public class UnbondedTendonsStressDataTableAASHTO : UnbondedTendonsStressDataTable
    {
        public UnbondedTendonsStressDataTableAASHTO(DocumentSettings documentSettings, Variables variables, IList<UnbondedTendonStressDataVM> unbondedTendonsStressDataVM, bool presentDeltaVariableStress, VALTETIAString title) : base(documentSettings, variables, unbondedTendonsStressDataVM, presentDeltaVariableStress, title)
        {
        }

        /// <summary>
        /// The limit stress column is labelled FpuMax here instead of SigmaPULSLimit.
        /// </summary>
        protected override EnumVariable GetLimitStressVariable()
        {
            return EnumVariable.FpuMax;
        }

        /// <summary>
        /// Permanent stress is labelled FrLimitFpe here; below, the DeltaSigmaPULS column is
        /// labelled MaxStressRange and the delta variable stress column DeltaF.
        /// </summary>
        protected override EnumVariable GetPermanentStressVariable()
        {
            return EnumVariable.FrLimitFpe;
        }

        protected override EnumVariable GetDeltaStressPVariable()
        {
            return EnumVariable.MaxStressRange;
        }

        protected override EnumVariable GetDeltaStressVarVariable()
        {
            return EnumVariable.DeltaF;
        }

        protected override EnumVariable GetFpEdVariable()
        {
            return EnumVariable.FpedAashto;
        }

        protected override EnumVariable GetFpRdVariable()
        {
            return EnumVariable.FpRdAashto;
        }
    }
}
