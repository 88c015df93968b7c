/*
 * Declares a single Remove that changes the given analysis model in place and takes no other
 * input.
 */
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="Non2DMemberRemover"/>.
    /// </summary>
    public interface INon2DMemberRemover
    {
        void Remove(AnalysisModel model);
    }
}
