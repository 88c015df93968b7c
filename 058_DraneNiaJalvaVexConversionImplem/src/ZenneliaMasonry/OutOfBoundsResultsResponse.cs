/*
 * Pairs the 2D internal-force results to add to a model with those to remove from it, as one query
 * response.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Results;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

public sealed record OutOfBoundsResultsResponse(
    IReadOnlyList<ResultAnalysis2DInternalForces> ResultsToAdd,
    IReadOnlyList<ResultAnalysis2DInternalForces> ResultsToRemove);
