/*
 * Builds a NordevanDeformationMagnitude1D test value from seven fixed numbers, 1.1 through 7.7,
 * with Extreme set to UxExtreme; nothing about it can be configured.
 */
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD.Magnitudes;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Results.OneD.Magnitudes
{
    public sealed class NordevanDeformationMagnitude1DBuilder : BuilderBase<NordevanDeformationMagnitude1D, NordevanDeformationMagnitude1DBuilder>
    {
        /// <summary>
        /// nameof yields the type name itself, NordevanDeformationMagnitude1D.
        /// </summary>
        protected override string NamePrefix => nameof(NordevanDeformationMagnitude1D);

        protected override NordevanDeformationMagnitude1D CreateModel()
        {
            var magnitude = new NordevanDeformationMagnitude1D(1.1, 2.2, 3.3, 4.4, 5.5, 6.6, 7.7) { Extreme = "UxExtreme" };

            return magnitude;
        }
    }
}
