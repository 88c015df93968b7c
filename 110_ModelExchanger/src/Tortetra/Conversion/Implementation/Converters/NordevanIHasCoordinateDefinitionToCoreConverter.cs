/*
 * Fills a core object's coordinate definition and its start and end points from a Nordevan object,
 * choosing relative or absolute fields by the copied definition. A null source or destination
 * gives null and nothing is written.
 */
using System;
using GarveNor.Converters;
using DataModelDataAccess.Interfaces;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.AnalysisDataModel.Subtypes;
using UnitsNet;

namespace Tortetra.Conversion.Implementation.Converters {
  public class NordevanIHasCoordinateDefinitionToCoreConverter:IModelConverter<IHasNordevanCoordinateDefinition, ModelExchanger.AnalysisDataModel.Interfaces.IHasCoordinateDefinition> {
    #region Implementation of IModelConverter<IHasNordevanCoordinateDefinition,IHasCoordinateDefinition>

    public ModelExchanger.AnalysisDataModel.Interfaces.IHasCoordinateDefinition Convert(IHasNordevanCoordinateDefinition source, IHasCoordinateDefinition destination) {
      if (source == null || destination == null) {
        return null;
      }

      destination.CoordinateDefinition = source.CoordinateDefinition;
      // Only the pair that matches the definition is filled and the other pair is cleared to null,
      // so values left from the other mode do not survive; relative points pass through as plain
      // numbers.
      if (destination.CoordinateDefinition == ModelExchanger.AnalysisDataModel.Enums.CoordinateDefinition.Relative) {
        destination.StartPointAbsolute = null;
        destination.EndPointAbsolute = null;
        destination.StartPointRelative = source.StartPoint;
        destination.EndPointRelative = source.EndPoint;
      } else {
        destination.StartPointRelative = null;
        destination.EndPointRelative = null;
        // For any other definition the numbers are read as metres, so a start point of 4 becomes 4
        // m.
        destination.StartPointAbsolute = Length.FromMeters(source.StartPoint);
        destination.EndPointAbsolute = Length.FromMeters(source.EndPoint);
      }
      return destination;
    }
    #endregion
  }
}
