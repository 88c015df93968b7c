/*
 * Splits a flat list of 2D internal-force results into groups that share the same load case and
 * load combination pair, so each group can be processed on its own.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Results;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

public sealed class ResultGrouper : IResultGrouper
{
    /// <summary>
    /// The tuple key compares both members, so results with an equal load case but different
    /// combinations land in separate groups. Groups keep the order in which their first item
    /// appears, and an empty input yields an empty array.
    /// </summary>
    public IReadOnlyList<IReadOnlyList<ResultAnalysis2DInternalForces>> Group(IReadOnlyList<ResultAnalysis2DInternalForces> results) => results.GroupBy(item =>
                                                                                                                                                           (item.LoadCase, item.LoadCombination))
                                                                                                                                                       .Select(item =>
                                                                                                                                                                   item.ToArray()
                                                                                                                                                                 )
                                                                                                                                                       .ToArray();
}
