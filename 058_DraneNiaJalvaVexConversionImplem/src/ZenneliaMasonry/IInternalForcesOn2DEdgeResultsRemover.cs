/*
 * Declares an in-place change to an analysis model for a name, returning nothing. Because of
 * params, the edge indexes to keep can be written inline, e.g. Remove(model, name, 0, 2).
 */
using System.Linq;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Results;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="InternalForcesOn2DEdgeResultsRemover"/>.
    /// </summary>
    public interface IInternalForcesOn2DEdgeResultsRemover
    {
        void Remove(AnalysisModel model, string name, params int[] indexesOfEdgesToKeep);
    }
}
