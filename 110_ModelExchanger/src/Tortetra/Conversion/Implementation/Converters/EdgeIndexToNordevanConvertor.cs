/*
 * Writes the edge index of a core object onto a Nordevan object supplied by the caller, passing it
 * through an EdgeIndexConverter built with the mapping index => index + 1; a null source or
 * destination gives null.
 */
using System;
using GarveNor.Converters;
using DataModelDataAccess.Interfaces;
using ModelExchanger.AnalysisDataModel.Interfaces;

namespace Tortetra.Conversion.Implementation.Converters {
  public class EdgeIndexToNordevanConvertor:IModelConverter<IHasEdgeIndex, IHasNordevanEdgeIndex> {

    #region Implementation of IModelConverter<IHasEdgeIndex,IHasNordevanEdgeIndex>

    private readonly EdgeIndexConverter _converter = new EdgeIndexConverter(index => index + 1, -1);

    public IHasNordevanEdgeIndex Convert(IHasEdgeIndex source, IHasNordevanEdgeIndex destination) {
      if (source == null || destination == null) {
        return null;
      }
      // When the converter yields null, the edge is set to that converter's InvalidValue instead.
      destination.Edge = _converter.Convert(source.Edge) ?? _converter.InvalidValue;
      return destination;
    }

    #endregion
  }
}
