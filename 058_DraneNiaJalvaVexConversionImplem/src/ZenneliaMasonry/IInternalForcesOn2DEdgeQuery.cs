/*
 * Declares a query that takes an analysis model and a surface name and returns read-only lists of
 * internal-force results, keyed by an int.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Results;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="InternalForcesOn2DEdgeQuery"/>.
    /// </summary>
    internal interface IInternalForcesOn2DEdgeQuery
    {
        IReadOnlyDictionary<int, IReadOnlyList<ResultAnalysis2DInternalForces>> GetResultsForSurface(AnalysisModel model, string surfaceName);
    }
}
