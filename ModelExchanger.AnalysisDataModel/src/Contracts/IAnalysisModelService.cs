using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Models;

namespace ModelExchanger.AnalysisDataModel.Contracts
{
    /// <summary>
    /// Changes the objects of an analysis model and validates it.
    /// </summary>
    public interface IAnalysisModelService
    {
        void AddItemToModel(AnalysisModel model, IAnalysisObject item);

        void AddItemsToModel(AnalysisModel model, IEnumerable<IAnalysisObject> items);

        /// <summary>
        /// Puts the item in place of the model's object with the same Id.
        /// </summary>
        void Update(AnalysisModel model, IAnalysisObject item);

        void RemoveItemFromModel(AnalysisModel model, IAnalysisObject item);

        /// <summary>
        /// Validates the model; the result stands in its Errors and Warnings.
        /// </summary>
        void ValidateModel(AnalysisModel model);
    }
}

namespace ModelExchanger.AnalysisDataModel.Contracts
{
    using System;

    /// <summary>
    /// Points the references of objects that are added to a model at the model's own objects of the same Id.
    /// </summary>
    public interface IAnalysisModelReferenceFixer
    {
        /// <summary>
        /// False when a referenced object is neither found by <paramref name="findById"/> nor among the items.
        /// </summary>
        bool FixReferences(IReadOnlyCollection<IAnalysisObject> items, Func<Guid, IAnalysisObject> findById);
    }
}
