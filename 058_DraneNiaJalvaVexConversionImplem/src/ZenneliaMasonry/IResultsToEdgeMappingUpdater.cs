/*
 * Declares an internal mapping step that takes an original edge curve, that edge's updated 2D
 * member geometry and the results on the edge for each load case, and returns a read-only result
 * list.
 */
using Subtypes = ModelExchanger.AnalysisDataModel.Subtypes;
using System;
using System.Collections.Generic;
using Infrastructure.Geometry;
using ModelExchanger.AnalysisDataModel.Results;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;
using UnitsNet;
using System.Linq;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="ResultsToEdgeMappingUpdater"/>.
    /// </summary>
    internal interface IResultsToEdgeMappingUpdater
    {
        /// <summary>
        /// The edge curve's points are StructuralPointConnection nodes, which ties each edge to
        /// model nodes.
        /// </summary>
        IReadOnlyList<ResultAnalysis2DInternalForces> Map(Subtypes.Curve<StructuralPointConnection> originalEdge, Member2DGeometry updatedGeometry, IReadOnlyList<ResultAnalysis2DInternalForces> resultsOnSameEdgePerLoadCase);
    }
}
