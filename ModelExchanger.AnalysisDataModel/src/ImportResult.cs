using System.Collections.Generic;
using GarveNor.FluentValidation;
using ModelExchanger.AnalysisDataModel.Models;

namespace ModelExchanger.AnalysisDataModel
{
    /// <summary>
    /// A model read from a file, with the messages of reading it (Infos) and of the model's own validation
    /// (Errors, Warnings).
    /// </summary>
    public class ImportResult
    {
        public ImportResult(AnalysisModel model, IReadOnlyList<ValidationResult> validationResults)
        {
            Model = model;
            ValidationResults = validationResults ?? new ValidationResult[0];
        }

        public AnalysisModel Model { get; }

        /// <summary>
        /// The messages of reading the file.
        /// </summary>
        public IReadOnlyList<ValidationResult> ValidationResults { get; }

        public IReadOnlyList<ValidationResult> Errors => Model?.Errors;

        public IReadOnlyList<ValidationResult> Warnings => Model?.Warnings;

        public IReadOnlyList<ValidationResult> Infos => ValidationResults;
    }
}
