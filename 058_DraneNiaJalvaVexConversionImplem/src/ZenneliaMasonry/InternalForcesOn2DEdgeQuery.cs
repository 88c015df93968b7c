/*
 * Gets the 2D internal-force results of one surface and groups them by edge index.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Results;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    internal class InternalForcesOn2DEdgeQuery : IInternalForcesOn2DEdgeQuery
    {
        private readonly IResultsModelQuery modelQuery;

        public InternalForcesOn2DEdgeQuery(IResultsModelQuery modelQuery)
        {
            this.modelQuery = modelQuery;
        }

        public IReadOnlyDictionary<int, IReadOnlyList<ResultAnalysis2DInternalForces>> GetResultsForSurface(AnalysisModel model, string surfaceName)
        {
            var internalForcesOn2DEdge = modelQuery.GetResultAnalysis2DInternalForces(model);
            // Surfaces are matched by exact, case-sensitive name equality. An unknown name yields
            // an empty dictionary.
            var surfaceResults =
                internalForcesOn2DEdge.Where(result => result.Member2D.Name == surfaceName);
            // Each group keeps its results in query order. For example, results on edges 0, 0 and
            // 2 give key 0 with two items and key 2 with one item.
            Dictionary<int, IReadOnlyList<ResultAnalysis2DInternalForces>> result = surfaceResults
                .GroupBy(result => result.Edge)
                .ToDictionary(item => item.Key,
                    item => (IReadOnlyList<ResultAnalysis2DInternalForces>)item.ToArray());
            return result;
        }
    }
}
