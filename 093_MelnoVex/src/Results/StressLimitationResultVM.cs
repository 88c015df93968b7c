using System.Collections.Generic;
using System.Linq;
using MelnoVex.Document;
using IxveTix;

namespace MelnoVex.Results
{
    public class StressLimitationResultVM : BaseCheckResultVM
    {
        public override OutputType OutputType => OutputType.None;

        public override IEnumerable<InternalForcesVM> Forces => Enumerable.Empty<InternalForcesVM>();

        public override List<InputInternalForcesVM> GetAllInputInternalForces() => GetAllInputInternalForces(InternalForcesSettings.eAll);
    }

    public class StressLimitationResultAASHTOVM : BaseCheckResultVM
    {
        public override OutputType OutputType => OutputType.None;

        public override IEnumerable<InternalForcesVM> Forces => Enumerable.Empty<InternalForcesVM>();

        public override List<InputInternalForcesVM> GetAllInputInternalForces() => GetAllInputInternalForces(InternalForcesSettings.eAll);
    }

    public class StressLimitationResultsLineEC_MaxStressForce_VM
    {
    }

    public class StressLimitationResultsLineEC23VM
    {
    }

    public class StressLimitationTendonResultsLineAASHTOVM
    {
    }

    public class StressLimitationResultsLineEC_MaxPrestressForce_VM
    {
    }

    public class StressLimitationConcreteTensResultsBeforeLossesLineAASHTOVM
    {
    }

    public class StressLimitationConcreteResultsLineAASHTOVM
    {
    }

    public class StressLimitationConcreteResultsBeforeLossesLineAASHTOVM
    {
    }

    public class StressLimitationConcretePrincipalStressLineAASHTOVM
    {
    }

    public class StressLimitationResultsLineEC_MaxStressForce_DIN_VM
    {
    }

    public class StressLimitationResultsLineAASHTOVM
    {
    }

    public class StressLimitationConcreteTensResultsLineAASHTOVM
    {
    }

    public class StressLimitationConcretePressResultsLineAASHTOVM
    {
    }

}
