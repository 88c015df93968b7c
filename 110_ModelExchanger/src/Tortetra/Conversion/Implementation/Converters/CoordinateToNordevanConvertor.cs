/*
 * Converts a core Coordinate into a Nordevan coordinate, copying the name and writing each Length
 * as its value in metres; a null source gives null.
 */
using GarveNor.Converters;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Subtypes;
using AnalysisDataModel = ModelExchanger.AnalysisDataModel;

namespace Tortetra.Conversion.Implementation.Converters {
  public class CoordinateToNordevanConvertor:IModelConverter<AnalysisDataModel.Subtypes.Coordinate, NordevanCoordinate> {
    #region Implementation of IModelConverter<Coordinate,NordevanCoordinate>

    public NordevanCoordinate Convert(AnalysisDataModel.Subtypes.Coordinate source, NordevanCoordinate destination) {
      if (source == null) {
        return null;
      }

      // Values are converted to metres whatever unit they hold, so a Length of 1500 millimetres is
      // stored as 1.5.
      NordevanCoordinate nordevanCoordinate = new NordevanCoordinate {
        Name = source.Name,
        X = source.X.Meters,
        Y = source.Y.Meters,
        Z = source.Z.Meters
      };
      return nordevanCoordinate;
    }

    #endregion
  }
}
