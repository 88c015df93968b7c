/*
 * Builds NordevanDisplacementInNodes0D models from the inherited Name, a fixed load definition
 * text, the Live load group, the Local coordinate system and a nested displacement magnitude.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Enums.Results;
using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Results.ZeroD
{
    public sealed class NordevanDisplacementInNodes0DBuilder : BuilderBase<NordevanDisplacementInNodes0D, NordevanDisplacementInNodes0DBuilder>
    {
        #region Overrides of BuilderBase<NordevanDisplacementInNodes0D>

        protected override string NamePrefix => "N";

        protected override NordevanDisplacementInNodes0D CreateModel()
        {
            // The magnitude comes from the static Create on the magnitude builder's base type,
            // called again inside each build, so two built node results do not share one magnitude
            // from this method.
            return new NordevanDisplacementInNodes0D(Name, "Snow LoadDefinition", LoadGroup.Live, CoordinateSystem.Local, BuilderBase<Models.Results.ZeroD.Magnitudes.NordevanDisplacementMagnitude0D, Magnitudes.NordevanDisplacementMagnitude0DBuilder>.Create());
        }
        #endregion
    }
}
