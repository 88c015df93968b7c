using System.Collections.Generic;
using System.Linq;
using GarveNor.FluentValidation;
using ModelExchanger.AnalysisDataModel.Models;

namespace ModelExchanger.AnalysisDataModel
{
    /// <summary>
    /// A model read from a file, with the messages of reading it (Infos), the errors of reading it (unknown
    /// references) and of the model's own validation (Errors), and its warnings.
    /// </summary>
    public class ImportResult
    {
        private readonly IReadOnlyList<ValidationResult> readErrors;

        public ImportResult(AnalysisModel model, IReadOnlyList<ValidationResult> validationResults, IReadOnlyList<ValidationResult> readErrors = null)
        {
            Model = model;
            ValidationResults = validationResults ?? new ValidationResult[0];
            this.readErrors = readErrors ?? new ValidationResult[0];
        }

        public AnalysisModel Model { get; }

        /// <summary>
        /// The messages of reading the file.
        /// </summary>
        public IReadOnlyList<ValidationResult> ValidationResults { get; }

        public IReadOnlyList<ValidationResult> Errors => Model == null ? null : readErrors.Concat(Model.Errors).ToList();

        public IReadOnlyList<ValidationResult> Warnings => Model?.Warnings;

        public IReadOnlyList<ValidationResult> Infos => ValidationResults;
    }
}
