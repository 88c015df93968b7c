/*
 * Moves the 2D internal force results of an original surface edge onto the matching edge of a
 * surface's new strip geometry. Map takes only horizontal edges, where the start and end Z are
 * equal under the injected length comparer. Update picks the bottom or top pair of strip points
 * and checks that both points lie on the original edge line. RemapToStrippedGeometry then rebuilds
 * each result through the edge changer, reversing the result indices when the comparer reports
 * that the edge directions differ. An edge that is not horizontal or does not overlap gives an
 * empty list.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Geometry;
using ModelExchanger.AnalysisDataModel.Results;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;
using UnitsNet;
using System.Linq;
using Subtypes = ModelExchanger.AnalysisDataModel.Subtypes;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    internal sealed class ResultsToEdgeMappingUpdater : IResultsToEdgeMappingUpdater
    {
        private readonly IResultAnalysis2DInternalForcesEdgeChanger resultAnalysis2DInternalForcesEdgeChanger;
        private readonly IEqualityComparer<Length> lengthEqualityComparer;
        private readonly IOriginalEdgeToNewEdgeDirectionComparer originalEdgeToNewEdgeDirectionComparer;

        public ResultsToEdgeMappingUpdater(IResultAnalysis2DInternalForcesEdgeChanger resultAnalysis2DInternalForcesEdgeChanger,
                                           IEqualityComparer<Length> lengthEqualityComparer,
                                           IOriginalEdgeToNewEdgeDirectionComparer originalEdgeToNewEdgeDirectionComparer)
        {
            this.resultAnalysis2DInternalForcesEdgeChanger = resultAnalysis2DInternalForcesEdgeChanger;
            this.lengthEqualityComparer = lengthEqualityComparer;
            this.originalEdgeToNewEdgeDirectionComparer = originalEdgeToNewEdgeDirectionComparer;
        }

        public IReadOnlyList<ResultAnalysis2DInternalForces> Map(Subtypes.Curve<StructuralPointConnection> originalEdge,
                                                           Member2DGeometry updatedGeometry,
                                                           IReadOnlyList<ResultAnalysis2DInternalForces> resultsOnSameEdgePerLoadCase)
        {
            // Only edges whose two nodes are at the same height take part. A sloped or vertical
            // original edge gives no remapped results.
            if (lengthEqualityComparer.Equals(originalEdge.NodeStart.Z, originalEdge.NodeEnd.Z))
            {
                return Update(originalEdge, updatedGeometry, resultsOnSameEdgePerLoadCase);
            }

            return Array.Empty<ResultAnalysis2DInternalForces>();
        }

        private IReadOnlyList<ResultAnalysis2DInternalForces> Update(Subtypes.Curve<StructuralPointConnection> originalEdge,
                                                                     Member2DGeometry updatedGeometry,
                                                                     IReadOnlyList<ResultAnalysis2DInternalForces> resultsOnSameEdgePerLoadCase)
        {
            // The strip points are read as two edges: points 0 and 1, or points 2 and 3. If the
            // original edge's Z matches Strip[0].Z, the lower pair (edgeIndex 0) is used;
            // otherwise the pair starting at 2 is used.
            var edgeIndex = lengthEqualityComparer.Equals(originalEdge.NodeStart.Z, updatedGeometry.Strip[0].Z) ? 0 : 2;
            // Both ends of the chosen strip edge must lie on the original edge line. Otherwise the
            // results do not belong to this strip edge and nothing is returned.
            if (!OverlapsEdge(updatedGeometry.Strip[edgeIndex], updatedGeometry.Strip[edgeIndex + 1], originalEdge))
            {
                return Array.Empty<ResultAnalysis2DInternalForces>();
            }

            return RemapToStrippedGeometry(originalEdge, updatedGeometry, resultsOnSameEdgePerLoadCase, edgeIndex);
        }

        private List<ResultAnalysis2DInternalForces> RemapToStrippedGeometry(Subtypes.Curve<StructuralPointConnection> originalEdge,
                                                                             Member2DGeometry updatedGeometry,
                                                                             IReadOnlyList<ResultAnalysis2DInternalForces> resultsOnSameEdgePerLoadCase,
                                                                             int edgeIndex)
        {
            var adjustedResults = new List<ResultAnalysis2DInternalForces>();
            // Despite the variable's name, it holds true when the comparer reports different
            // directions between the original edge and the new strip edge.
            var haveSameDirections = originalEdgeToNewEdgeDirectionComparer.HaveDifferentDirections(originalEdge, updatedGeometry.Strip[edgeIndex], updatedGeometry.Strip[edgeIndex + 1]);
            // When the directions differ, the largest Section among the results is passed to the
            // changer; otherwise the smallest is passed.
            var maxLength = haveSameDirections
                            ? resultsOnSameEdgePerLoadCase.Max(item => item.Section)
                            : resultsOnSameEdgePerLoadCase.Min(item => item.Section);
            foreach (var item in resultsOnSameEdgePerLoadCase)
            {
                // When the directions differ, indices are mirrored so the order follows the new
                // edge. With 5 results, Index 0 becomes 4 and Index 4 becomes 0; otherwise each
                // Index is kept.
                var index = haveSameDirections ? resultsOnSameEdgePerLoadCase.Count - item.Index - 1 : item.Index;
                var adjustedResult = resultAnalysis2DInternalForcesEdgeChanger.ChangeEdgeFor(item, edgeIndex, index, maxLength);
                adjustedResults.Add(adjustedResult);
            }

            return adjustedResults;
        }

        private bool OverlapsEdge(Point beginPointOfNewEdge, Point endPointOfNewEdge, Subtypes.Curve<StructuralPointConnection> originalEdge)
        {
            // The original node coordinates are turned into meters so the line is in the same
            // units as the strip points it is tested against.
            var lineOnOriginalEdge = new Infrastructure.Geometry.Curves.Line(
                new Point(originalEdge.NodeStart.X.Meters,
                          originalEdge.NodeStart.Y.Meters,
                          originalEdge.NodeStart.Z.Meters),
                new Point(originalEdge.NodeEnd.X.Meters,
                          originalEdge.NodeEnd.Y.Meters,
                          originalEdge.NodeEnd.Z.Meters));
            return lineOnOriginalEdge.IsPointOn(beginPointOfNewEdge) && lineOnOriginalEdge.IsPointOn(endPointOfNewEdge);
        }
    }
}
