/*
 * Replaces edge results that fall outside a strip with new results interpolated at the strip's
 * start and end positions. Get asks the parameter builder for one parameter set per qualifying
 * edge and turns each set into one response. For each edge, the strip calculator gives a start and
 * end position. Results at or beyond those bounds are marked for removal. Then, for each group the
 * grouper forms, two results are built at the bounds, start first, from the nearest neighbours on
 * either side.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Results;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    public sealed class OutOfBoundsResultsQuery : IOutOfBoundsResultsQuery
    {
        private readonly IResultGrouper resultGrouper;
        private readonly IOutOfBoundsResultsInterpolationParametersBuilder parameterBuilder;
        private readonly IResultsMagnitudesInterpolator resultsInterpolator;
        private readonly IStripPointsToSectionsCalculator stripPointsToSectionsCalculator;
        private readonly IResultBuilder resultBuilder;

        public OutOfBoundsResultsQuery(IResultGrouper resultGrouper, IOutOfBoundsResultsInterpolationParametersBuilder parameterBuilder,
            IResultsMagnitudesInterpolator resultsInterpolator,
            IResultBuilder resultBuilder,
            IStripPointsToSectionsCalculator stripPointsToSectionsCalculator)
        {
            this.resultGrouper = resultGrouper;
            this.parameterBuilder = parameterBuilder;
            this.resultsInterpolator = resultsInterpolator;
            this.stripPointsToSectionsCalculator = stripPointsToSectionsCalculator;
            this.resultBuilder = resultBuilder;
        }

        public IReadOnlyList<OutOfBoundsResultsResponse> Get(AnalysisModel model, IReadOnlyDictionary<string, IReadOnlyList<Curve<StructuralPointConnection>>> originalSurfaceEdgeStartPoints)
        {
            IReadOnlyList<OutOfBoundsResultsInterpolationParameters> interpolationParameters = parameterBuilder.BuildInterpolationParameters(model, originalSurfaceEdgeStartPoints);

            return interpolationParameters.Select(GetStripResultsForEdge).ToArray();
        }

        private OutOfBoundsResultsResponse GetStripResultsForEdge(OutOfBoundsResultsInterpolationParameters parameters)
        {
            // The start and end positions computed here drive both the removal test and the
            // positions of the new results.
            OutOfBoundsResultsStripSections sectionPoints = stripPointsToSectionsCalculator.Calculate(parameters);

            IReadOnlyList<ResultAnalysis2DInternalForces> resultsToRemove = GetResultsToRemove(parameters.ResultsForEdge, sectionPoints);

            IReadOnlyList<ResultAnalysis2DInternalForces> resultsToAdd = GetResultsToAdd(parameters.ResultsForEdge, sectionPoints, resultsToRemove);

            return new OutOfBoundsResultsResponse(resultsToAdd, resultsToRemove);
        }

        private IReadOnlyList<ResultAnalysis2DInternalForces> GetResultsToRemove(IEnumerable<ResultAnalysis2DInternalForces> resultsForEdge, OutOfBoundsResultsStripSections sectionPoints)
        {
            // Both bounds are inclusive. With a start of 0.5 m and an end of 2.5 m, results at 0.5
            // m and 3.0 m are removed and a result at 1.0 m is kept.
            return resultsForEdge
                .Where(result => result.Section <= sectionPoints.StartPosition || result.Section >= sectionPoints.EndPosition)
                .ToArray();
        }

        private IReadOnlyList<ResultAnalysis2DInternalForces> GetResultsToAdd(IReadOnlyList<ResultAnalysis2DInternalForces> resultsForEdge, OutOfBoundsResultsStripSections sectionPoints, IReadOnlyList<ResultAnalysis2DInternalForces> resultsToRemove)
        {
            // Each group yields exactly two new results, start then end, so the list holds twice
            // as many entries as there are groups.
            return resultGrouper.Group(resultsForEdge)
                .Select(resultsForLoadGroup => new[] {
                    InterpolateResultForEdgeLoad(resultsForLoadGroup, sectionPoints.StartPosition, true, resultsToRemove),
                    InterpolateResultForEdgeLoad(resultsForLoadGroup, sectionPoints.EndPosition, false, resultsToRemove)
                })
                .SelectMany(result => result)
                .ToArray();
        }

        private ResultAnalysis2DInternalForces InterpolateResultForEdgeLoad(IReadOnlyList<ResultAnalysis2DInternalForces> resultForLoad, UnitsNet.Length stripPosition, bool useFirstIndex, 
            IReadOnlyList<ResultAnalysis2DInternalForces> resultsToRemove)
        {
            var orderedResultsForLoad = resultForLoad.OrderBy(result => result.Section).ToArray();
            // Falls back to the first result when the position lies before all sections. With
            // sections 0, 1 and 2 m and a position of 1.5 m, the lower neighbour is 1 m.
            var firstResultBeforeStripPoint = orderedResultsForLoad.LastOrDefault(result => result.Section <= stripPosition) ?? orderedResultsForLoad.First();
            // Falls back to the last result when the position lies beyond all sections, so both
            // neighbours can be the same result. An empty group would throw, because First and
            // Last need at least one element.
            var firstResultAfterStripPoint = orderedResultsForLoad.FirstOrDefault(result => result.Section >= stripPosition) ?? orderedResultsForLoad.Last();
            // Start results get index 0. End results get the number of the group's kept results
            // plus one, so a group of 5 with 2 removed gives 4.
            var oldResultIndex = useFirstIndex ? 0 : resultForLoad.Count(result => !resultsToRemove.Contains(result)) + 1;
            // The lower neighbour is passed as the template, along with its edge, the chosen index
            // and the strip position. The result is then given to the interpolator with both
            // neighbours before it is returned.
            ResultAnalysis2DInternalForces newResult = resultBuilder.Build(firstResultBeforeStripPoint, firstResultBeforeStripPoint.Edge, oldResultIndex, stripPosition);
            resultsInterpolator.InterpolateBeTweenResults(newResult, firstResultBeforeStripPoint, firstResultAfterStripPoint, stripPosition);

            return newResult;
        }
    }
}
