/*
 * Copies a point action on a beam from a core object onto a Nordevan object supplied by the
 * caller. Origin, extent, coordinate definition and repeat are copied as they are, while position
 * and delta X come from the source's GetPosition and GetDeltaX methods rather than from stored
 * properties. A null source or destination gives null and writes nothing.
 */
using GarveNor.Converters;
using ModelExchanger.AnalysisDataModel.Interfaces;

namespace Tortetra.Conversion.Implementation.Converters {
  public class HasPointStructuralActionOnBeamFromCoreConverter:IModelConverter<IHasPointStructuralActionOnBeam, DataModelDataAccess.Interfaces.IHasNordevanPointStructuralActionOnBeam> {
    #region Implementation of IModelConverter<IHasPointStructuralActionOnBeam, IHasNordevanPointStructuralActionOnBeam>

    public DataModelDataAccess.Interfaces.IHasNordevanPointStructuralActionOnBeam Convert(IHasPointStructuralActionOnBeam source, DataModelDataAccess.Interfaces.IHasNordevanPointStructuralActionOnBeam destination) {
      if (source == null || destination == null) {
        return null;
      }
      destination.Origin = source.Origin;
      destination.Extent = source.Extent;
      destination.CoordinateDefinition = source.CoordinateDefinition;
      destination.Repeat = source.Repeat;
      destination.Position = source.GetPosition();
      destination.DeltaX = source.GetDeltaX();
      return destination;
    }

    #endregion
  }
}
