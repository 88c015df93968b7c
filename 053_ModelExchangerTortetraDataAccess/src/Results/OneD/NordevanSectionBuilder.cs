/*
 * Builds a NordevanSection from an X position and a magnitude of type TMagnitude, which the 1D
 * result builders use to wrap their magnitudes.
 */
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Results;
using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Results.OneD
{
    public sealed class NordevanSectionBuilder<TMagnitude> : BuilderBase<NordevanSection, NordevanSectionBuilder<TMagnitude>>
        where TMagnitude : INordevanMagnitude, new()
    {
        /// <summary>
        /// Relies on the new() constraint; a fresh magnitude per builder is used unless
        /// WithMagnitude supplies one.
        /// </summary>
        private TMagnitude magnitude = new TMagnitude();
        /// <summary>
        /// Defaults to 0 when WithXPosition is not called.
        /// </summary>
        private double positionX;

        protected override string NamePrefix => "Section";

        protected override NordevanSection CreateModel()
        {
            return new NordevanSection(positionX, magnitude);
        }

        public NordevanSectionBuilder<TMagnitude> WithMagnitude(TMagnitude magnitude)
        {
            this.magnitude = magnitude;
            return this;
        }

        public NordevanSectionBuilder<TMagnitude> WithXPosition(double positionX)
        {
            this.positionX = positionX;
            return this;
        }
    }
}
