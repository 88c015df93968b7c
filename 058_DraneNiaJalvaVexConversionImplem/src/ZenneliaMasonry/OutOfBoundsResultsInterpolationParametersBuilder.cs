/*
 * Works out, for each surface edge that has been re-split, which original edge it lies on and
 * which 2D internal-force results belong to it, so that out-of-bounds results can later be
 * interpolated. Surfaces are first narrowed to those whose name is a key in the supplied
 * dictionary of original edges. Each edge of such a surface is matched to the first original edge
 * whose line contains both of its end nodes. Only edges whose two end nodes have equal Z under the
 * injected length comparer, and that have a match, yield a parameter set. Each set holds the
 * original edge, the new edge's end points and the results whose Edge equals the edge's position.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Extensions;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Results;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using UnitsNet;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    public sealed class OutOfBoundsResultsInterpolationParametersBuilder : IOutOfBoundsResultsInterpolationParametersBuilder
    {
        private readonly IResultsModelQuery resultsModelQuery;
        private readonly IStructuralAnalysisModelQuery modelQuery;
        /// <summary>
        /// Decides when two Z coordinates count as equal, and is the only test that filters edges
        /// by height.
        /// </summary>
        private readonly IEqualityComparer<Length> lengthComparer;

        public OutOfBoundsResultsInterpolationParametersBuilder(IResultsModelQuery resultsModelQuery,
            IProxyServiceAdm<IStructuralAnalysisModelQuery> modelQueryProxy, IEqualityComparer<Length> lengthComparer)
        {
            this.resultsModelQuery = resultsModelQuery;
            // The proxy is resolved once here and kept, so every later model query uses this one
            // service.
            this.modelQuery = modelQueryProxy.GetServiceProxy();
            this.lengthComparer = lengthComparer;
        }

        public IReadOnlyList<OutOfBoundsResultsInterpolationParameters> BuildInterpolationParameters(AnalysisModel model, IReadOnlyDictionary<string, IReadOnlyList<Curve<StructuralPointConnection>>> originalSurfaceEdgeStartPoints)
        {
            // The dictionary indexer cannot miss here because GetValidSurfaces kept only surfaces
            // whose name is a key.
            return GetValidSurfaces(model, originalSurfaceEdgeStartPoints)
                .SelectMany(surface => GetEdgeParameters(model, surface, originalSurfaceEdgeStartPoints[surface.Name]))
                .ToArray();
        }

        private IReadOnlyList<StructuralSurfaceMember> GetValidSurfaces(AnalysisModel model, IReadOnlyDictionary<string, IReadOnlyList<Curve<StructuralPointConnection>>> originalSurfaceEdgeStartPoints)
        {
            // Surfaces with no entry in the dictionary are dropped here, so they add no parameters
            // at all.
            IReadOnlyList<StructuralSurfaceMember> surfaces = modelQuery.OfType<StructuralSurfaceMember>(model.StructuralAnalysisModel)
                .Where(surface => originalSurfaceEdgeStartPoints.ContainsKey(surface.Name))
                .ToArray();
            return surfaces;
        }

        private IReadOnlyList<ResultAnalysis2DInternalForces> GetResultsForSurface(AnalysisModel model, StructuralSurfaceMember surface)
        {
            // All 2D internal-force results of the model are fetched, then matched to the surface
            // by member name.
            return resultsModelQuery.GetResultAnalysis2DInternalForces(model)
                .Where(result => result.Member2D.Name == surface.Name)
                .ToArray();
        }

        private static IReadOnlyList<ResultAnalysis2DInternalForces> GetResultsForSurfaceEdge(IEnumerable<ResultAnalysis2DInternalForces> results, int edgeIndex)
        {
            // edgeIndex is the zero-based position of the edge in surface.Edges and is compared
            // directly with result.Edge.
            return results.Where(result => result.Edge == edgeIndex).ToArray();
        }

        private IReadOnlyList<OutOfBoundsResultsInterpolationParameters> GetEdgeParameters(AnalysisModel model, StructuralSurfaceMember surface,
            IReadOnlyList<Curve<StructuralPointConnection>> originalEdges)
        {
            // The edge's array position is captured before any filtering, so a skipped edge does
            // not shift the index used to pick results for later edges.
            return surface.Edges
                .Select((newEdge, edgeArrayIndex) => (newEdge, edgeArrayIndex))
                .Select(edgeWithIndex => new {
                    edgeWithIndex,
                    originalEdge = GetOriginalEdge(edgeWithIndex.newEdge, originalEdges)
                })
                .Select(x => new
                {
                    x,
                    resultsForSurface = GetResultsForSurface(model, surface).ToArray()
                })
                .Where(x => lengthComparer.Equals(x.x.edgeWithIndex.newEdge.NodeStart.Z, x.x.edgeWithIndex.newEdge.NodeEnd.Z))
                .Where(x => x.x.originalEdge != null)
                .Select(x => new OutOfBoundsResultsInterpolationParameters(x.x.originalEdge,
                    x.x.edgeWithIndex.newEdge.NodeStart.ToGeometryPoint(),
                    x.x.edgeWithIndex.newEdge.NodeEnd.ToGeometryPoint(),
                    GetResultsForSurfaceEdge(x.resultsForSurface, x.x.edgeWithIndex.edgeArrayIndex)))
                .ToArray();
        }

        /// <summary>
        /// Returns the first original edge that contains both end nodes of the new edge, or null if
        /// none does. When several originals qualify, their list order picks the winner.
        /// </summary>
        private Curve<StructuralPointConnection> GetOriginalEdge(Curve<StructuralPointConnection> newEdge, IReadOnlyList<Curve<StructuralPointConnection>> originalEdges)
        {
            return originalEdges
                .FirstOrDefault(oldEdge =>
                {
                    // Node coordinates are converted to metres, because the geometry line takes
                    // plain numbers.
                    Infrastructure.Geometry.Curves.Line infrastructureEdge =
                        new Infrastructure.Geometry.Curves.Line(
                            new Infrastructure.Geometry.Point(oldEdge.NodeStart.X.Meters, oldEdge.NodeStart.Y.Meters, oldEdge.NodeStart.Z.Meters),
                            new Infrastructure.Geometry.Point(oldEdge.NodeEnd.X.Meters, oldEdge.NodeEnd.Y.Meters, oldEdge.NodeEnd.Z.Meters));

                    return infrastructureEdge.IsPointOn(newEdge.NodeStart.ToGeometryPoint()) &&
                           infrastructureEdge.IsPointOn(newEdge.NodeEnd.ToGeometryPoint());
                });
        }
    }
}
