/*
 * AutoMapper converter from a core curve of structural point connections to a Nordevan Curve. It
 * looks up each Nordevan node by name through the mapping context, keeps source order and sets the
 * start and end nodes.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using GarveNor.Converters;
using GarveNor.Extensions;
using DataModelDataAccess;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using AnalysisDataModel = ModelExchanger.AnalysisDataModel;

namespace Tortetra.Conversion.Implementation.TypeConverters {
  public class NordevanCurveTypeConverter:ITypeConverter<AnalysisDataModel.Subtypes.Curve<AnalysisDataModel.StructuralElements.StructuralPointConnection>, Curve> {

    #region ITypeConverter<AnalysisDataModel.Subtypes.Curve<AnalysisDataModel.StructuralElements.StructuralPointConnection>,DataModelDataAccess.Subtypes.Curve>

    public Curve Convert(AnalysisDataModel.Subtypes.Curve<AnalysisDataModel.StructuralElements.StructuralPointConnection> source, Curve destination, ResolutionContext context) {
      IReadOnlyList<NordevanStructuralPointConnection> nodes = context.GetItemsFor<NordevanStructuralPointConnection>(source.Nodes.Select(x => x.Name).Distinct().ToArray());
      var curveNodes = new List<NordevanStructuralPointConnection>();
      foreach (AnalysisDataModel.StructuralElements.StructuralPointConnection coreNode in source.Nodes)
      {
        // Single requires exactly one resolved node per name; a missing or duplicated name throws.
        var node = nodes.Single(x => x.Name == coreNode.Name);
        curveNodes.Add(node);
      }
      // An existing destination is filled in place; otherwise a new Curve is created.
      var nordevanCurve = destination ?? new Curve();
      nordevanCurve.GeometricalShape = source.GeometricalShape;
      nordevanCurve.Nodes = curveNodes;
      // First and Last throw on an empty node list, so a curve needs at least one node; for nodes
      // A, B, C the start is A and the end is C.
      nordevanCurve.NodeStart = curveNodes.First();
      nordevanCurve.NodeEnd = curveNodes.Last();
      return nordevanCurve;
    }

    #endregion
  }
}
