/*
 * Declares a query that reads an AnalysisModel and returns its 2D internal-force results as a
 * read-only list.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Results;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="ResultsModelQuery"/>.
    /// </summary>
    public interface IResultsModelQuery
    {
        /// <summary>
        /// Callers can index the returned list but cannot add or remove items through this
        /// reference.
        /// </summary>
        IReadOnlyList<ResultAnalysis2DInternalForces> GetResultAnalysis2DInternalForces(AnalysisModel model);
    }
}
