/*
 * Converts one TORTETRA solid point into an analysis-model coordinate carrying the point's three
 * unit values.
 */
using GarveNor.Converters;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D
{
    /// <summary>
    /// Converter from <see cref="NordevanSolid3DPoint"/> to <see cref="ICoordinate"/>
    /// </summary>
    public class Solid3DPointToICoordinateConverter : ISolid3DPointToICoordinateConverter
    {
        /// <inheritdoc cref="IModelConverterService{TSour, TDest}.Convert(TSour)"/>
        public Coordinate Convert(NordevanSolid3DPoint source)
        {
            // A null point yields null instead of a Guard failure.
            if (source == null)
            {
                return null;
            }

            return new Coordinate("Solid coordinate", source.UnitX, source.UnitY, source.UnitZ);
        }
    }
}
