/*
 * Builds NordevanDisplacementMagnitude0D models that all carry the same seven numbers and an
 * Extreme of "UxExtreme". No setters exist, so a caller can change the result only after it is
 * built.
 */
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD.Magnitudes;


namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Results.ZeroD.Magnitudes
{
    public sealed class NordevanDisplacementMagnitude0DBuilder : BuilderBase<NordevanDisplacementMagnitude0D, NordevanDisplacementMagnitude0DBuilder>
    {

        #region Overrides of BuilderBase<NordevanDisplacementMagnitude0D>

        protected override string NamePrefix => "DisplacementMagnitude0D";

        protected override NordevanDisplacementMagnitude0D CreateModel()
        {
            // Every call constructs a new model from literal values; neither Name nor Id is passed
            // in.
            var model = new NordevanDisplacementMagnitude0D(1.1, 2.1, 3.1, 4.1, 5.1, 6.1, 7.1)
                            {
                                Extreme = "UxExtreme",
                            };
            return model;
        }
        #endregion
    }
}
