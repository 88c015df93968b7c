/*
 * Builds a NordevanReinforcementDesignMagnitude1D test value from seventeen fixed numbers passed
 * to its constructor, with no With methods to change them.
 */
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD.Magnitudes;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Results.OneD.Magnitudes
{
    public sealed class NordevanReinforcementDesignMagnitude1DBuilder : BuilderBase<NordevanReinforcementDesignMagnitude1D, NordevanReinforcementDesignMagnitude1DBuilder>
    {
        protected override string NamePrefix => "ReinforcementMagnitude1D";

        protected override NordevanReinforcementDesignMagnitude1D CreateModel()
        {
            // Arguments are passed in constructor order; the numbers run 1.1 to 1.9, then 1.1,
            // then 1.11 to 1.17.
            var magnitude = new NordevanReinforcementDesignMagnitude1D(1.1, 1.2, 1.3, 1.4, 1.5, 1.6, 1.7, 1.8, 1.9, 1.1, 1.11,
                                                                  1.12, 1.13, 1.14, 1.15, 1.16, 1.17);

            return magnitude;
        }
    }
}
