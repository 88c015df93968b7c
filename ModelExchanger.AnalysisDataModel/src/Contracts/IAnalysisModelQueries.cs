using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Models;

namespace ModelExchanger.AnalysisDataModel.Contracts
{
    /// <summary>
    /// The structural objects of a model by their type.
    /// </summary>
    public interface IStructuralAnalysisModelQuery
    {
        /// <summary>
        /// A copy of the list, so the model may be changed while it is walked.
        /// </summary>
        IReadOnlyList<T> OfType<T>(StructuralAnalysisModel model) where T : IAnalysisObject;
    }

    /// <summary>
    /// Which objects of a model refer to an object.
    /// </summary>
    public interface IAnalysisModelQuery
    {
        bool IsReferencedByOtherObjects(AnalysisModel model, IAnalysisObject item);

        IReadOnlyList<IAnalysisObject> GetReferencingObjects(AnalysisModel model, IAnalysisObject item);
    }

    /// <summary>
    /// Removes an object with every object that refers to it (a member with its loads and results...).
    /// </summary>
    public interface IAnalysisModelItemDeleteService
    {
        void CascadingRemoveItemFromModel(AnalysisModel model, IAnalysisObject item);
    }
}
