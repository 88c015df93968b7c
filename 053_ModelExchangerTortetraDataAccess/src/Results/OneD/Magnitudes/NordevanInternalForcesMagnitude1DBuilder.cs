/*
 * Builds a NordevanInternalForcesMagnitude1D test value from six fixed numbers, 1 to 6, with
 * Extreme set to UxExtreme and no way to change them.
 */
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD.Magnitudes;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Results.OneD.Magnitudes
{
    public sealed class NordevanInternalForcesMagnitude1DBuilder : BuilderBase<NordevanInternalForcesMagnitude1D, NordevanInternalForcesMagnitude1DBuilder>
    {
        /// <summary>
        /// A string literal here, unlike the nameof prefix of the deformation magnitude builder.
        /// </summary>
        protected override string NamePrefix => "InternalForcesMagnitude1D";

        protected override NordevanInternalForcesMagnitude1D CreateModel()
        {
            var magnitude = new NordevanInternalForcesMagnitude1D(1, 2, 3, 4, 5, 6) { Extreme = "UxExtreme" };

            return magnitude;
        }
    }
}
