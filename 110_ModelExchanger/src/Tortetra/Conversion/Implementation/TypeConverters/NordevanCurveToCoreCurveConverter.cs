/*
 * AutoMapper converter that rebuilds a Nordevan node curve as a core curve. Its nodes are core
 * structural point connections already resolved through the mapping context and matched by name,
 * and the geometrical shape is carried over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using GarveNor.Converters;
using GarveNor.Extensions;
using DataModelDataAccess;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using AnalysisDataModel = ModelExchanger.AnalysisDataModel;

namespace Tortetra.Conversion.Implementation.TypeConverters {
  public class NordevanCurveToCoreCurveConverter:ITypeConverter<Curve, AnalysisDataModel.Subtypes.Curve<AnalysisDataModel.StructuralElements.StructuralPointConnection>> {

    #region ITypeConverter<Curve,AnalysisDataModel.Subtypes.Curve<AnalysisDataModel.StructuralElements.StructuralPointConnection>>

    public AnalysisDataModel.Subtypes.Curve<AnalysisDataModel.StructuralElements.StructuralPointConnection> Convert(Curve source, AnalysisDataModel.Subtypes.Curve<AnalysisDataModel.StructuralElements.StructuralPointConnection> destination, ResolutionContext context) {

      // Names are de-duplicated before the lookup, so a closed curve that repeats its first node
      // asks for it once.
      IReadOnlyList<AnalysisDataModel.StructuralElements.StructuralPointConnection> nodes = context.GetItemsFor<AnalysisDataModel.StructuralElements.StructuralPointConnection>(source.Nodes.Select(x => x.Name).Distinct().ToArray());
      var resultStructuralNodes = new List<AnalysisDataModel.StructuralElements.StructuralPointConnection>();
      // The result follows source node order, repeats included; nodes A, B, A give a lookup of A
      // and B and a curve of A, B, A.
      foreach (NordevanStructuralPointConnection nordevanNode in source.Nodes) {
        // Single throws if no resolved node, or more than one, has the name, so every node name
        // must resolve to exactly one node.
        var node = nodes.Single(x => x.Name == nordevanNode.Name);
        resultStructuralNodes.Add(node);
      }
      var node1 = new AnalysisDataModel.Subtypes.Curve<AnalysisDataModel.StructuralElements.StructuralPointConnection>(
                source.GeometricalShape,
                resultStructuralNodes
                );
        return node1;

    }

    #endregion
  }
}
