/*
 * Declares a query that reads an analysis model and returns, under each string key, a read-only
 * list of curves whose points are StructuralPointConnection nodes.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="SurfaceEdgesStartPointsQuery"/>.
    /// </summary>
    public interface ISurfaceEdgesStartPointsQuery
    {
        /// <summary>
        /// This dictionary type is the one IResultsUpdater.Update takes as its third argument.
        /// </summary>
        IReadOnlyDictionary<string, IReadOnlyList<Curve<StructuralPointConnection>>> Get(AnalysisModel model);
    }
}
