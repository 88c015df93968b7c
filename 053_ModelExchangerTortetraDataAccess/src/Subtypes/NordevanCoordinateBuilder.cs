/*
 * Builds named coordinates whose X, Y and Z default to 1, 2 and 3. CreateModel copies the current
 * values into a new NordevanCoordinate on each build.
 */
using GarveNor.DataBuilders;
using DataModelDataAccess.Subtypes;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Subtypes
{
    public class NordevanCoordinateBuilder : BuilderBase<NordevanCoordinate, NordevanCoordinateBuilder>
    {
        private double coordinateX = 1;
        private double coordinateY = 2;
        private double coordinateZ = 3;
        protected override string NamePrefix { get; } = "Coor";

        protected override NordevanCoordinate CreateModel() => new NordevanCoordinate()
        {
            Name = Name,
            X = coordinateX,
            Y = coordinateY,
            Z = coordinateZ,
        };

        /// <summary>
        /// All three axes are replaced together, so changing one axis means passing the other two
        /// again.
        /// </summary>
        public NordevanCoordinateBuilder WithXYZ(double coordinateX, double coordinateY, double coordinateZ)
        {
            this.coordinateX = coordinateX;
            this.coordinateY = coordinateY;
            this.coordinateZ = coordinateZ;
            return this;
        }
    }
}
