using System.Collections.Generic;
using System.Linq;
using MelnoVex.Document;
using IxveTix;

namespace MelnoVex.Results
{
    public class TorsionResultVM : BaseCheckResultVM
    {
        public override OutputType OutputType => OutputType.None;

        public override IEnumerable<InternalForcesVM> Forces => Enumerable.Empty<InternalForcesVM>();

        public override List<InputInternalForcesVM> GetAllInputInternalForces() => GetAllInputInternalForces(InternalForcesSettings.eAll);
    }

    public class TorsionResultEC23VM : BaseCheckResultVM
    {
        public override OutputType OutputType => OutputType.None;

        public override IEnumerable<InternalForcesVM> Forces => Enumerable.Empty<InternalForcesVM>();

        public override List<InputInternalForcesVM> GetAllInputInternalForces() => GetAllInputInternalForces(InternalForcesSettings.eAll);
    }

    public class TorsionResultAASHTOVM : BaseCheckResultVM
    {
        public override OutputType OutputType => OutputType.None;

        public override IEnumerable<InternalForcesVM> Forces => Enumerable.Empty<InternalForcesVM>();

        public override List<InputInternalForcesVM> GetAllInputInternalForces() => GetAllInputInternalForces(InternalForcesSettings.eAll);
    }

    public class TorsionModelVM
    {
    }

    public class TorsionModelItemVM
    {
    }

}
