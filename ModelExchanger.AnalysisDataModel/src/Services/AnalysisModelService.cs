/*
 * Edits an AnalysisModel in place. Objects are added one at a time or from a sequence, replaced or
 * removed at the index that model.IndexOf gives for their Id, and validation is left to the model.
 * Because lookup goes by Id, the object passed to Update may be a different instance that only
 * shares the stored object's Id.
 */
using System;
using System.Collections.Generic;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;

namespace ModelExchanger.AnalysisDataModel.Services
{
    /// <summary>
    /// Changes the objects of an analysis model; Update and RemoveItemFromModel find the object by its Id.
    /// </summary>
    public sealed class AnalysisModelService : IAnalysisModelService
    {
        public void AddItemToModel(AnalysisModel model, IAnalysisObject item)
        {
            Guard.IsNotNull(model, nameof(model));
            Guard.IsNotNull(item, nameof(item));
            model.Add(item);
        }

        public void AddItemsToModel(AnalysisModel model, IEnumerable<IAnalysisObject> items)
        {
            // Only items is checked here, and model is checked once per item inside
            // AddItemToModel. An empty sequence therefore changes nothing and leaves model
            // unchecked, and items added before a rejected one stay in the model.
            Guard.IsNotNull(items, nameof(items));
            foreach (var item in items)
            {
                AddItemToModel(model, item);
            }
        }

        public void Update(AnalysisModel model, IAnalysisObject item)
        {
            Guard.IsNotNull(model, nameof(model));
            Guard.IsNotNull(item, nameof(item));
            var index = model.IndexOf(item.Id);
            if (index < 0)
            {
                throw new InvalidOperationException($"The model holds no object with the id {item.Id} ({item.Name}).");
            }

            model.Replace(index, item);
        }

        public void RemoveItemFromModel(AnalysisModel model, IAnalysisObject item)
        {
            Guard.IsNotNull(model, nameof(model));
            Guard.IsNotNull(item, nameof(item));
            var index = model.IndexOf(item.Id);
            // An Id the model does not hold is ignored here, whereas Update throws for it.
            if (index >= 0)
            {
                model.RemoveAt(index);
            }
        }

        public void ValidateModel(AnalysisModel model)
        {
            Guard.IsNotNull(model, nameof(model));
            model.Validate();
        }
    }
}
