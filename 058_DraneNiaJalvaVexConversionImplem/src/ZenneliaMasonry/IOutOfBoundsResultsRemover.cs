/*
 * Declares an in-place change to an analysis model that returns nothing. Its input is the same
 * string-to-curve-list dictionary that IOutOfBoundsResultsQuery reads from, so its effect shows
 * only in the model.
 */
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.AnalysisDataModel.Results;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using System.Linq;
using System.Collections.Generic;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="OutOfBoundsResultsRemover"/>.
    /// </summary>
    public interface IOutOfBoundsResultsRemover
    {
        void Remove(AnalysisModel model, IReadOnlyDictionary<string, IReadOnlyList<Curve<StructuralPointConnection>>> originalSurfaceEdgeStartPoints);
    }
}
