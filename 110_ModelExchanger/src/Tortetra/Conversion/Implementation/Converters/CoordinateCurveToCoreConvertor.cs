/*
 * Turns a Nordevan coordinate curve into a core-model curve of coordinates. It copies the
 * geometrical shape and rebuilds each node from its name and its X, Y and Z, read as metres.
 */
using System;
using System.Linq;
using GarveNor.CodeContracts;
using GarveNor.Converters;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Subtypes;
using UnitsNet;
using AnalysisDataModel = ModelExchanger.AnalysisDataModel;

namespace Tortetra.Conversion.Implementation.Converters {
  public class CoordinateCurveToCoreConvertor:
    IModelConverter<NordevanCoordinateCurve, AnalysisDataModel.Subtypes.Curve<Coordinate>> {

    #region Private readonly fields

    private readonly IModelConverter<NordevanCoordinate, AnalysisDataModel.Subtypes.Coordinate> _itemConvertor;

    #endregion

    #region Ctor

    public CoordinateCurveToCoreConvertor(IModelConverter<NordevanCoordinate, AnalysisDataModel.Subtypes.Coordinate> itemConvertor) {
      // The item converter is checked with IsNotNull before it is stored.
      _itemConvertor = itemConvertor.IsNotNull(nameof(itemConvertor));
    }

    #endregion
    #region IModelConverter<NordevanCoordinateCurve,ModelExchanger.AnalysisDataModel.Subtypes.Curve<ModelExchanger.AnalysisDataModel.Subtypes.Coordinate>>

    public AnalysisDataModel.Subtypes.Curve<Coordinate> Convert(NordevanCoordinateCurve source, AnalysisDataModel.Subtypes.Curve<Coordinate> destination) {
      // A null source curve gives null rather than an exception.
      if (source == null) {
        return null;
      }
      // Nodes keep their source order and are built directly here rather than through the stored
      // item converter; a node with X of 2.5 becomes a Coordinate whose X is
      // Length.FromMeters(2.5), that is 2.5 m.
      var nodes = source.Nodes.Select(item => new Coordinate(item.Name, Length.FromMeters(item.X), Length.FromMeters(item.Y), Length.FromMeters(item.Z))).ToList();

      // The destination argument is not read; each call returns a newly built curve.
      var res = new AnalysisDataModel.Subtypes.Curve<Coordinate>(source.GeometricalShape, nodes);
      return res;
    }

    #endregion
  }
}
