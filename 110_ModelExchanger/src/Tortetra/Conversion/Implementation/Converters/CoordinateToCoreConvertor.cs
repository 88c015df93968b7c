/*
 * Converts a Nordevan coordinate into a core Coordinate with the same name, treating the plain X,
 * Y and Z numbers as metres and wrapping each in a UnitsNet Length; a null source gives null.
 */
using GarveNor.Converters;
using UnitsNet;
using AnalysisDataModel = ModelExchanger.AnalysisDataModel;

namespace Tortetra.Conversion.Implementation.Converters {
  public class CoordinateToCoreConvertor:IModelConverter<DataModelDataAccess.Subtypes.NordevanCoordinate, AnalysisDataModel.Subtypes.Coordinate> {
    #region Implementation of IModelConverter<NordevanCoordinate,Coordinate>

    public AnalysisDataModel.Subtypes.Coordinate Convert(DataModelDataAccess.Subtypes.NordevanCoordinate source, AnalysisDataModel.Subtypes.Coordinate destination) {
      if (source == null) {
        return null;
      }
      // For example, a Z of 3 becomes a Length of 3 m.
      AnalysisDataModel.Subtypes.Coordinate coordinate = new AnalysisDataModel.Subtypes.Coordinate(source.Name, Length.FromMeters(source.X), Length.FromMeters(source.Y), Length.FromMeters(source.Z));
      return coordinate;
    }

    #endregion
  }
}
