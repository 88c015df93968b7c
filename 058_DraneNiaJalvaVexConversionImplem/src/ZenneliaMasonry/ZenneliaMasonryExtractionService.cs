/*
 * Cuts an analysis model down to a selected masonry wall and its neighbours by running four steps
 * in order on the same model in place. Members not in the selection are removed first. Surface
 * edge start points are then captured, node geometry is updated to the new selection, and finally
 * results are updated.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    public sealed class ZenneliaMasonryExtractionService : IZenneliaMasonryExtractionService
    {
        private readonly INonSelectedMembersRemover nonSelectedMembersRemover;
        private readonly ISurfaceEdgesStartPointsQuery surfaceEdgesStartPointsQuery;
        private readonly INodesGeometryUpdater nodesGeometryUpdater;
        private readonly IResultsUpdater resultsUpdater;

        public ZenneliaMasonryExtractionService(INonSelectedMembersRemover nonSelectedMembersRemover, ISurfaceEdgesStartPointsQuery surfaceEdgesStartPointsQuery, INodesGeometryUpdater nodesGeometryUpdater, IResultsUpdater resultsUpdater)
        {
            this.nonSelectedMembersRemover = nonSelectedMembersRemover;
            this.surfaceEdgesStartPointsQuery = surfaceEdgesStartPointsQuery;
            this.nodesGeometryUpdater = nodesGeometryUpdater;
            this.resultsUpdater = resultsUpdater;
        }
        
        public void Extract(AnalysisModel model, IReadOnlyList<Member2DGeometry> newGeometrySelection)
        {
            nonSelectedMembersRemover.Remove(model, newGeometrySelection);
            // This is taken after removal but before the node geometry update. The edge start
            // points passed to resultsUpdater therefore reflect the geometry as it was before
            // nodesGeometryUpdater changes it.
            IReadOnlyDictionary<string, IReadOnlyList<Curve<StructuralPointConnection>>> surfaceEdgesStartPoints = surfaceEdgesStartPointsQuery.Get(model);
            nodesGeometryUpdater.Update(model, newGeometrySelection);
            resultsUpdater.Update(model, newGeometrySelection, surfaceEdgesStartPoints);
        }
    }
}
