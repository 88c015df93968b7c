/*
 * Declares one void method that takes an AnalysisModel and returns nothing, so its work is done on
 * that model in place.
 */
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="UnusedNodesInModelRemover"/>.
    /// </summary>
    public interface IUnusedNodesInModelRemover
    {
        void Remove(AnalysisModel model);
    }
}
