/*
 * Declares a removal from an analysis model, chosen by a type argument. The constraint only
 * accepts IStructuralAnalysisObject types.
 */
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="MemberTypeRemover"/>.
    /// </summary>
    public interface IMemberTypeRemover
    {
        void RemoveAllOfType<TAnalysisObject>(AnalysisModel model) where TAnalysisObject : IStructuralAnalysisObject;
    }
}
