/*
 * Builds NordevanSolid3DEdge models from two endpoint points, which can be replaced together
 * through WithFirstSecond.
 */
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Solid3D
{
    public class NordevanSolid3DEdgeBuilder : BuilderBase<NordevanSolid3DEdge, NordevanSolid3DEdgeBuilder>
    {
        #region Overrides of BuilderBase<NordevanSolid3DEdge>

        protected override string NamePrefix => "Point";

        /// <summary>
        /// Both default endpoints come from the point builder's static Create when this builder is
        /// constructed, not again on each build.
        /// </summary>
        private NordevanSolid3DPoint first = BuilderBase<NordevanSolid3DPoint, NordevanSolid3DPointBuilder>.Create();
        private NordevanSolid3DPoint second = BuilderBase<NordevanSolid3DPoint, NordevanSolid3DPointBuilder>.Create();

        /// <summary>
        /// Hands the same two point references to every edge built until WithFirstSecond replaces
        /// them.
        /// </summary>
        protected override NordevanSolid3DEdge CreateModel()
        {
            var model = new NordevanSolid3DEdge(first, second);
            return model;
        }

        #endregion

        public NordevanSolid3DEdgeBuilder WithFirstSecond(NordevanSolid3DPoint first, NordevanSolid3DPoint second)
        {
            this.first = first;
            this.second = second;

            return this;
        }
    }
}
