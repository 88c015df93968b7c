/*
 * Turns a core-model coordinate curve into a Nordevan coordinate curve. It copies the geometrical
 * shape and passes each node through the injected item converter, so the unit handling lives in
 * that converter rather than here.
 */
using System;
using System.Linq;
using GarveNor.CodeContracts;
using GarveNor.Converters;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Subtypes;
using AnalysisDataModel = ModelExchanger.AnalysisDataModel;

namespace Tortetra.Conversion.Implementation.Converters {
  public class CoordinateCurveToNordevanConvertor:IModelConverter<AnalysisDataModel.Subtypes.Curve<Coordinate>, NordevanCoordinateCurve> {

    #region Private readonly fields

    private readonly IModelConverter<AnalysisDataModel.Subtypes.Coordinate, NordevanCoordinate> _itemConvertor;

    #endregion

    #region Ctor

    public CoordinateCurveToNordevanConvertor(IModelConverter<AnalysisDataModel.Subtypes.Coordinate, NordevanCoordinate> itemConvertor) {
      _itemConvertor = itemConvertor.IsNotNull(nameof(itemConvertor));
    }

    #endregion

    #region IModelConverter<Curve<Coordinate>,NordevanCoordinateCurve>

    public NordevanCoordinateCurve Convert(AnalysisDataModel.Subtypes.Curve<Coordinate> source, NordevanCoordinateCurve destination) {
      // A null source gives null; otherwise the destination argument is not read and a new curve
      // is built.
      if (source == null) {
        return null;
      }

      NordevanCoordinateCurve res = new NordevanCoordinateCurve {
        GeometricalShape = source.GeometricalShape,
        Nodes = source.Nodes.Select(item => _itemConvertor.Convert(item, null)).ToList()
      };
      return res;
    }

    #endregion



  }
}
