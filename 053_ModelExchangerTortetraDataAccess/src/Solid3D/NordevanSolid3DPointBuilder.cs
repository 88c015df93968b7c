/*
 * Builds NordevanSolid3DPoint models by creating an empty point and then setting its X, Y and Z
 * from the builder's coordinates, which WithXYZ replaces together.
 */
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Solid3D
{
    public class NordevanSolid3DPointBuilder : BuilderBase<NordevanSolid3DPoint, NordevanSolid3DPointBuilder>
    {
        #region Overrides of BuilderBase<NordevanSolid3DPoint>

        protected override string NamePrefix => "Point";

        /// <summary>
        /// The default point is (1.0, 2.0, 3.0).
        /// </summary>
        private double coordinateX = 1.0;
        private double coordinateY = 2.0;
        private double coordinateZ = 3.0;

        /// <summary>
        /// Each call creates a new point and copies the three stored doubles into it through the
        /// setters, so changing the builder later does not change points already built.
        /// </summary>
        protected override NordevanSolid3DPoint CreateModel()
        {
            var model = new NordevanSolid3DPoint();
            model.SetX(coordinateX);
            model.SetY(coordinateY);
            model.SetZ(coordinateZ);

            return model;
        }

        #endregion

        public NordevanSolid3DPointBuilder WithXYZ(double coordinateX, double coordinateY, double coordinateZ)
        {
            this.coordinateX = coordinateX;
            this.coordinateY = coordinateY;
            this.coordinateZ = coordinateZ;

            return this;
        }
    }
}
