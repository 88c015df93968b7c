/*
 * Fills a core beam point action from a Nordevan one. Origin, extent, coordinate definition and
 * repeat are copied as they are, then the single position and delta X numbers are split into
 * relative or absolute fields. A null source or destination gives null.
 */
using GarveNor.Converters;
using DataModelDataAccess.Interfaces;
using ModelExchanger.AnalysisDataModel.Interfaces;
using UnitsNet;

namespace Tortetra.Conversion.Implementation.Converters {
  public class NordevanIHasPointStructuralActionOnBeamToCoreConverter:IModelConverter<IHasNordevanPointStructuralActionOnBeam, IHasPointStructuralActionOnBeam> {
    #region Implementation of IModelConverter<IHasNordevanPointStructuralActionOnBeam,IHasPointStructuralActionOnBeam>

    public IHasPointStructuralActionOnBeam Convert(IHasNordevanPointStructuralActionOnBeam source, IHasPointStructuralActionOnBeam destination) {
      if (source == null || destination == null) {
        return null;
      }
      destination.Origin = source.Origin;
      destination.Extent = source.Extent;
      destination.CoordinateDefinition = source.CoordinateDefinition;
      destination.Repeat = source.Repeat;
      // The branch follows the source's definition, and the other pair is set to null so only one
      // representation stays filled.
      if (source.CoordinateDefinition == ModelExchanger.AnalysisDataModel.Enums.CoordinateDefinition.Relative) {
        destination.AbsoluteDeltaX = null;
        destination.AbsolutePositionX = null;
        destination.RelativeDeltaX = source.DeltaX;
        destination.RelativePositionX = source.Position;
      }
      else {
        destination.RelativeDeltaX = null;
        destination.RelativePositionX = null;
        // Absolute values are read as metres; for example, a DeltaX of 0.5 becomes 0.5 m.
        destination.AbsoluteDeltaX = Length.FromMeters(source.DeltaX);
        destination.AbsolutePositionX = Length.FromMeters(source.Position);
      }
      return destination;
    }

    #endregion
  }
}
