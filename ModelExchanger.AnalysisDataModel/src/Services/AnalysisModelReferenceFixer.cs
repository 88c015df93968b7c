/*
 * Rebinds references in a set of items. Each analysis object found in a property or list is
 * replaced by the instance findById returns, or by the item with that Id when findById returns
 * null. Parts from this assembly are walked the same way. The result is false at the first
 * reference that cannot be resolved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;

namespace ModelExchanger.AnalysisDataModel.Services
{
    /// <summary>
    /// Walks the properties of each item, into its parts (curves, references...) and lists, and replaces every
    /// referenced object by the one found by its Id.
    /// </summary>
    public sealed class AnalysisModelReferenceFixer : IAnalysisModelReferenceFixer
    {
        private const int MaxDepth = 4;

        public bool FixReferences(IReadOnlyCollection<IAnalysisObject> items, Func<Guid, IAnalysisObject> findById)
        {
            Guard.IsNotNull(items, nameof(items));
            Guard.IsNotNull(findById, nameof(findById));
            // ToDictionary throws when two items share an Id.
            var added = items.ToDictionary(item => item.Id);
            Func<IAnalysisObject, IAnalysisObject> resolve = reference => findById(reference.Id) ?? (added.TryGetValue(reference.Id, out var item) ? item : null);
            // All stops at the first failing item, and replacements already made stay in place.
            return items.All(item => FixObject(item, resolve, 0));
        }

        private static bool FixObject(object owner, Func<IAnalysisObject, IAnalysisObject> resolve, int depth)
        {
            // Read-only properties are read as well, so the contents of a read-only list are still
            // rebound in place.
            foreach (var property in owner.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                var value = property.GetValue(owner);
                if (value is IAnalysisObject reference)
                {
                    var found = resolve(reference);
                    if (found == null) return false;
                    // A read-only single reference is resolved but cannot be replaced.
                    if (property.CanWrite && !ReferenceEquals(found, reference)) property.SetValue(owner, found);
                }
                else if (value is IList list && !(value is string))
                {
                    for (var index = 0; index < list.Count; index++)
                    {
                        if (list[index] is IAnalysisObject element)
                        {
                            var found = resolve(element);
                            if (found == null) return false;
                            if (!ReferenceEquals(found, element)) list[index] = found;
                        }
                        else if (!FixPart(list[index], resolve, depth)) return false;
                    }
                }
                else if (property.CanWrite && !FixPart(value, resolve, depth)) return false;
            }

            return true;
        }

        private static bool FixPart(object value, Func<IAnalysisObject, IAnalysisObject> resolve, int depth)
        {
            var type = value?.GetType();
            // Null, non-class, foreign or too-deep values count as resolved.
            return type == null || !type.IsClass || type.Assembly != typeof(AnalysisModel).Assembly || depth >= MaxDepth || FixObject(value, resolve, depth + 1);
        }
    }
}
