/*
 * Answers queries over a model. StructuralAnalysisModelQuery lists items of one type.
 * AnalysisModelQuery finds the items that reach a given item by Id through properties, lists or
 * nested parts, and the delete service uses that to remove an item and, recursively, whatever
 * refers to it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;

namespace ModelExchanger.AnalysisDataModel.Services
{
    public sealed class StructuralAnalysisModelQuery : IStructuralAnalysisModelQuery
    {
        public IReadOnlyList<T> OfType<T>(StructuralAnalysisModel model) where T : IAnalysisObject
        {
            Guard.IsNotNull(model, nameof(model));
            // ToList copies the matches, so the model can change while the result is used.
            return model.Model.OfType<T>().ToList();
        }
    }

    /// <summary>
    /// An object refers to another through a property, a list, or a part (curve, reference...) that holds it.
    /// </summary>
    public sealed class AnalysisModelQuery : IAnalysisModelQuery
    {
        private const int MaxDepth = 4;

        public bool IsReferencedByOtherObjects(AnalysisModel model, IAnalysisObject item) => GetReferencingObjects(model, item).Any();

        public IReadOnlyList<IAnalysisObject> GetReferencingObjects(AnalysisModel model, IAnalysisObject item)
        {
            Guard.IsNotNull(model, nameof(model));
            Guard.IsNotNull(item, nameof(item));
            // The item itself is excluded, and matches are made by Id, not by instance.
            return model.Where(other => other.Id != item.Id && Refers(other, item, 0)).ToList();
        }

        private static bool Refers(object owner, IAnalysisObject item, int depth)
        {
            // Unlike the validator, read-only properties are inspected too.
            foreach (var property in owner.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                var value = property.GetValue(owner);
                if (IsReferenceTo(value, item, depth))
                {
                    return true;
                }
            }

            return false;
        }

        private static bool IsReferenceTo(object value, IAnalysisObject item, int depth)
        {
            if (value is IAnalysisObject reference)
            {
                // A referenced object is compared by Id and never entered.
                return reference.Id == item.Id;
            }

            // The depth limit is checked before lists and parts are entered, so a match nested
            // deeper than 4 levels is not found.
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum || depth >= MaxDepth)
            {
                return false;
            }

            if (value is IEnumerable list)
            {
                // Each list element costs one level of depth here, which the validator does not
                // count.
                return list.Cast<object>().Any(element => IsReferenceTo(element, item, depth + 1));
            }

            var type = value.GetType();
            // A part is entered only when its namespace begins with the first segment of
            // AnalysisModel's namespace.
            return type.Namespace != null && type.Namespace.StartsWith(typeof(AnalysisModel).Namespace.Split('.')[0]) && Refers(value, item, depth + 1);
        }
    }

    public sealed class AnalysisModelItemDeleteService : IAnalysisModelItemDeleteService
    {
        private readonly IAnalysisModelQuery query;
        private readonly IAnalysisModelService modelService;

        public AnalysisModelItemDeleteService(IAnalysisModelQuery query, IAnalysisModelService modelService)
        {
            this.query = Guard.IsNotNull(query, nameof(query));
            this.modelService = Guard.IsNotNull(modelService, nameof(modelService));
        }

        public void CascadingRemoveItemFromModel(AnalysisModel model, IAnalysisObject item)
        {
            // Removing first keeps the item out of the next query, so a cycle such as A referring
            // to B and B to A ends after both are removed.
            modelService.RemoveItemFromModel(model, item);
            // The referrer list is built once before the loop, so an object reached through two
            // paths can be passed again.
            foreach (var referencing in query.GetReferencingObjects(model, item))
            {
                CascadingRemoveItemFromModel(model, referencing);
            }
        }
    }
}
