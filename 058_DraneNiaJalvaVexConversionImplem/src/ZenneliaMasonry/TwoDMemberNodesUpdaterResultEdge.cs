/*
 * Wraps another ITwoDMemberNodesUpdater so that, after a surface's nodes are rebuilt, its results
 * are moved from the old edges to the new geometry.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Extensions;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    internal sealed class TwoDMemberNodesUpdaterResultEdge : ITwoDMemberNodesUpdater
    {
        private readonly ITwoDMemberNodesUpdater decorated;
        private readonly IResultsEdgeUpdater resultsEdgeUpdater;

        public TwoDMemberNodesUpdaterResultEdge(ITwoDMemberNodesUpdater decorated, IResultsEdgeUpdater resultsEdgeUpdater)
        {
            this.decorated = decorated;
            this.resultsEdgeUpdater = resultsEdgeUpdater;
        }

        public void UpdateNodesOfSurface(AnalysisModel model, StructuralSurfaceMember surfaceToUpdate, IReadOnlyList<Member2DGeometry> newGeometrySelection, NamingCounter namingCounter)
        {
            // The old edges must be read before the wrapped call, because that call assigns new
            // Edges to the same surface.
            var currentEdges = surfaceToUpdate.Edges;
            decorated.UpdateNodesOfSurface(model, surfaceToUpdate, newGeometrySelection, namingCounter);
            // The surface name must match exactly one geometry here too, or Single throws after
            // the nodes have already been rebuilt.
            resultsEdgeUpdater.UpdateEdges(model, currentEdges, newGeometrySelection.Single(item => item.Name == surfaceToUpdate.Name));
        }
    }
}
