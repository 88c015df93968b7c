/*
 * Collects every 2D internal-force result in an analysis model into an array by filtering the
 * model's items on type; a model with none yields an empty array.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Results;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

public sealed class ResultsModelQuery : IResultsModelQuery
{
    public IReadOnlyList<ResultAnalysis2DInternalForces> GetResultAnalysis2DInternalForces(AnalysisModel model) => model.OfType<ResultAnalysis2DInternalForces>().ToArray();
}
