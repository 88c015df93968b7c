/*
 * Builds NordevanInternalForcesOn2DEdge test models: each build passes the inherited Name, a fixed
 * load case text, the current position and index, and eight fixed numbers to the model
 * constructor. WithIndex and WithPosition change only the position and index, and they return the
 * builder so calls can chain.
 */
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Results.TwoD;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Results.TwoD
{
    public sealed class NordevanInternalForcesOn2DEdgeBuilder : BuilderBase<NordevanInternalForcesOn2DEdge, NordevanInternalForcesOn2DEdgeBuilder>
    {
        #region Overrides of BuilderBase<NordevanInternalForcesOn2DEdge>

        protected override string NamePrefix => "2D Result";

        /// <summary>
        /// The defaults are the position (5.0, -1.3, 2.0) and index 77; they last until
        /// WithPosition or WithIndex overwrites them on this builder instance.
        /// </summary>
        private double posX = 5.0;
        private double posY = -1.3;
        private double posZ = 2.0;

        private int index = 77;

        protected override NordevanInternalForcesOn2DEdge CreateModel()
        {
            return new NordevanInternalForcesOn2DEdge(Name, "some loadCase", posX, posY, posZ, index, 0.5, -41.3, 6.3, -5.3, -4.2, 7.0, 1.0, 2.0);
        }
        #endregion

        public NordevanInternalForcesOn2DEdgeBuilder WithIndex(int value)
        {
            index = value;
            return this;
        }

        public NordevanInternalForcesOn2DEdgeBuilder WithPosition(double valueX, double valueY, double valueZ)
        {
            posX = valueX;
            posY = valueY;
            posZ = valueZ;

            return this;
        }
    }
}
