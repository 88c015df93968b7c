/*
 * Contract for converting one NordevanSolid3DPoint into an analysis-model Coordinate.
 */
using GarveNor.Converters;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D
{
    public interface ISolid3DPointToICoordinateConverter
    {
        Coordinate Convert(NordevanSolid3DPoint source);
    }
}
