/*
 * Validates a snapshot of model items in its constructor. A reflective walk reports each
 * referenced analysis object whose Id is missing from the model, following parts declared in this
 * assembly. A second pass reports each repeated name within one runtime type. Warnings stay empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GarveNor;
using GarveNor.FluentValidation;
using GarveNor.Validation.Messages;

namespace ModelExchanger.AnalysisDataModel.Models
{
    /// <summary>
    /// Checks the objects of a model: names are unique per type, and every object that an object refers to,
    /// directly or through its curves, references and other parts, is itself in the model.
    /// </summary>
    internal sealed class AnalysisModelValidator
    {
        /// <summary>
        /// Top-level properties are at depth 0 and parts are entered down to depth 4; references
        /// read at depth 4 are still checked, but nothing deeper is entered.
        /// </summary>
        private const int MaxDepth = 4;
        private readonly HashSet<Guid> ids;

        public AnalysisModelValidator(IReadOnlyCollection<IAnalysisObject> items)
        {
            // Membership is by Id alone, so a different instance that carries a known Id passes.
            ids = new HashSet<Guid>(items.Select(item => item.Id));
            var errors = new List<ValidationResult>();
            foreach (var item in items)
            {
                var messages = new List<IValidationMessage>();
                // The empty path makes field names plain property names; nested ones read like
                // "Edges.Nodes", with no list index.
                CheckReferences(item, item.GetType().GetProperties(), string.Empty, messages, 0);
                AddResult(errors, item, messages);
            }

            // Unnamed items are skipped, and grouping by exact runtime type lets two types share a
            // name.
            foreach (var group in items.Where(item => item.Name != null).GroupBy(item => item.GetType()))
            {
                var firstRows = new Dictionary<string, int>();
                // Row is the 1-based position among the named items of this type, in model order:
                // if items 1 and 3 are both named "B1", item 3 gets a message citing row 1.
                var row = 0;
                foreach (var item in group)
                {
                    row++;
                    if (firstRows.TryGetValue(item.Name, out var firstRow))
                    {
                        AddResult(errors, item, new[] { new UniqueValueErrorMessage(nameof(IHasName.Name), item.Name, firstRow) });
                    }
                    else
                    {
                        // Only the first occurrence is stored, so every later duplicate cites that
                        // row.
                        firstRows.Add(item.Name, row);
                    }
                }
            }

            // Reference results are added before name results, so an item can appear in two
            // results.
            Errors = errors;
        }

        public IReadOnlyList<ValidationResult> Errors { get; }

        public IReadOnlyList<ValidationResult> Warnings { get; } = new ValidationResult[0];

        private static void AddResult(List<ValidationResult> results, IAnalysisObject item, IReadOnlyCollection<IValidationMessage> messages)
        {
            if (messages.Count > 0)
            {
                results.Add(new ValidationResult(new ValidationIdentifier(item.GetType().Name, item.Name, item.Id.ToString()), messages));
            }
        }

        private void CheckReferences(object owner, PropertyInfo[] properties, string path, List<IValidationMessage> messages, int depth)
        {
            // Read-only and indexer properties are not checked.
            foreach (var property in properties.Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                // An item's own Id and Name are not references and are skipped at the top level
                // only.
                if (depth == 0 && (property.Name == nameof(IHasId.Id) || property.Name == nameof(IHasName.Name)))
                {
                    continue;
                }

                var value = property.GetValue(owner);
                var fieldName = path + property.Name;
                // Strings are excluded because they enumerate chars; list elements are checked at
                // the same depth as the list.
                if (value is IEnumerable sequence && !(value is string))
                {
                    foreach (var element in sequence)
                    {
                        CheckValue(element, fieldName, messages, depth);
                    }
                }
                else
                {
                    CheckValue(value, fieldName, messages, depth);
                }
            }
        }

        private void CheckValue(object value, string fieldName, List<IValidationMessage> messages, int depth)
        {
            if (value is IAnalysisObject referenced)
            {
                if (!ids.Contains(referenced.Id))
                {
                    messages.Add(new ReferenceErrorMessage(fieldName, referenced.Name, referenced.GetType().Name, null));
                }

                // A referenced object is not entered; its own references are checked when it is
                // walked as an item.
                return;
            }

            // Parts of an object (curves, structural references, constraints...) are followed into.
            var type = value?.GetType();
            // Only class instances declared in this assembly are followed into.
            if (type != null && type.IsClass && type.Assembly == typeof(AnalysisModel).Assembly && depth < MaxDepth)
            {
                CheckReferences(value, type.GetProperties(), fieldName + ".", messages, depth + 1);
            }
        }
    }
}
