/*
 * Declares splitting a read-only list of results into a read-only list of groups, each group
 * itself a read-only list of results.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Results;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="ResultGrouper"/>.
    /// </summary>
    public interface IResultGrouper
    {
        IReadOnlyList<IReadOnlyList<ResultAnalysis2DInternalForces>> Group(IReadOnlyList<ResultAnalysis2DInternalForces> results);
    }
}
