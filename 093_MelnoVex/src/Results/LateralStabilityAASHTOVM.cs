/*
 * Adds nothing to LateralStabilityVM and only gives the result its own type.
 */
namespace MelnoVex.Results
{
    public class LateralStabilityAASHTOVM : LateralStabilityVM
    {
        public LateralStabilityAASHTOVM() : base()
        { }
    }
}
