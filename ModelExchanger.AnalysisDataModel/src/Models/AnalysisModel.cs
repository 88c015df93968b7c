using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarveNor.Exceptions;
using GarveNor.FluentValidation;

namespace ModelExchanger.AnalysisDataModel.Models
{
    /// <summary>
    /// The analysis model: its objects in the order they were added, and the result of the last validation.
    /// Objects are added, updated and removed through IAnalysisModelService.
    /// </summary>
    public class AnalysisModel : IReadOnlyCollection<IAnalysisObject>
    {
        private readonly List<IAnalysisObject> items = new List<IAnalysisObject>();

        public AnalysisModel()
        {
            StructuralAnalysisModel = new StructuralAnalysisModel(this);
        }

        public ModelInformation ModelInformation => items.OfType<ModelInformation>().FirstOrDefault();

        public StructuralAnalysisModel StructuralAnalysisModel { get; }

        public int Count => items.Count;

        /// <summary>
        /// Errors found by the last validation.
        /// </summary>
        public IReadOnlyList<ValidationResult> Errors { get; private set; } = new ValidationResult[0];

        /// <summary>
        /// Warnings found by the last validation.
        /// </summary>
        public IReadOnlyList<ValidationResult> Warnings { get; private set; } = new ValidationResult[0];

        /// <summary>
        /// Validates the model and tells whether it has no errors.
        /// </summary>
        public bool IsModelValid()
        {
            Validate();
            return Errors.Count == 0;
        }

        /// <summary>
        /// The messages of the last validation, one line each, errors first.
        /// </summary>
        public string GetValidationMessages()
        {
            var text = new StringBuilder();
            AppendMessages(text, "Error", Errors);
            AppendMessages(text, "Warning", Warnings);
            return text.ToString();
        }

        /// <summary>
        /// Throws when the last validation found errors.
        /// </summary>
        public void EnforceModelValidity()
        {
            if (Errors.Count > 0)
            {
                throw new ModelExchangerException("The analysis model is not valid:" + Environment.NewLine + GetValidationMessages());
            }
        }

        public IEnumerator<IAnalysisObject> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal void Validate()
        {
            var validator = new AnalysisModelValidator(items);
            Errors = validator.Errors;
            Warnings = validator.Warnings;
        }

        internal void Add(IAnalysisObject item) => items.Add(item);

        internal void RemoveAt(int index) => items.RemoveAt(index);

        internal int IndexOf(Guid id) => items.FindIndex(item => item.Id == id);

        internal void Replace(int index, IAnalysisObject item) => items[index] = item;

        private static void AppendMessages(StringBuilder text, string severity, IEnumerable<ValidationResult> results)
        {
            foreach (var result in results)
            {
                foreach (var message in result.ValidationResults)
                {
                    text.AppendLine($"{severity}: {result.Identifier.ObjectGrouping} '{result.Identifier.ObjectName}': {message.DefaultErrorMessage}");
                }
            }
        }
    }
}
