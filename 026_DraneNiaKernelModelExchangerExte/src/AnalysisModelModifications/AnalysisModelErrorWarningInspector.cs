/*
 * Turns validation results from an import or a model into readable text, grouped into Errors,
 * Warnings and Info sections. Each section has its own limit on how many results it lists. ReadAll
 * sets all three limits to one value, reads every section and joins the non-empty ones, each with
 * a trailing newline. The limits are kept as state on the instance, so the separate Read methods
 * use whatever limits were set last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarveNor.FluentValidation;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;
using ModelExchanger.AnalysisDataModel;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.AnalysisModelModifications {
    internal sealed class AnalysisModelErrorWarningInspector : IAnalysisModelErrorWarningInspector {
        /// <summary>
        /// Each limit starts at 1, so unless InspectionAll or a setter changes it, only the first
        /// result of a section is listed.
        /// </summary>
        public int ErrorForInspection { private get; set; }=1;
        public int WarningForInspection { private get; set; }=1;
        public int InfoForInspection { get; set; }=1;
        public void InspectionAll(int countForInspection = Int32.MaxValue) {
            this.ErrorForInspection=countForInspection;
            this.WarningForInspection=countForInspection;
            this.InfoForInspection=countForInspection;
        }
        /// <summary>
        /// Resets all three limits before reading, so a limit set earlier through the properties is
        /// overwritten here. A read that failed before any result (no ImportResult) gives no sections.
        /// </summary>
        public string ReadAll(ImportResult data, int countForInspection = Int32.MaxValue) {
            this.InspectionAll(countForInspection);
            // The sections are read in a fixed order: Errors, Warnings, Info. A null data gives
            // null collections and so empty sections.
            string msg = this.PrepareMsg(this.ReadValidationErrors(data?.Errors));
            msg+=this.PrepareMsg(this.ReadValidationWarnings(data?.Warnings));
            msg+=this.PrepareMsg(this.ReadValidationInfo(data?.Infos));
            return (msg);
            }
        private string PrepareMsg(string msg) {
            // Empty or whitespace text is passed through without a newline, so an empty section
            // adds nothing to the joined message.
            if (string.IsNullOrWhiteSpace(msg)) return msg;
            else return msg+Environment.NewLine;
            }
        public string ReadForErrorCode(IEnumerable<ValidationResult> data, string code) {
            // Scans the results in order and returns the default message of the first validation
            // message whose code matches exactly. If nothing matches, the result is an empty
            // string.
            foreach(ValidationResult result in data) {
                foreach (IValidationMessage validation in result.ValidationResults) {
                    if (validation.ErrorMessageCode==code)
                        return  validation.DefaultErrorMessage;
                    }
                }
            return string.Empty;
            }
        public string ReadValidationErrors(IEnumerable<ValidationResult> data) {
            return ReadValidation(data, this.ErrorForInspection, "Errors:");
            }
        public string ReadValidationWarnings(IEnumerable<ValidationResult> data) {
            return ReadValidation(data, this.WarningForInspection, "Warnings:");
            }
        public string ReadValidationInfo(IEnumerable<ValidationResult> data) {
            return ReadValidation(data, this.InfoForInspection, "Info:");
            }
        private static string ReadValidation(IEnumerable<ValidationResult> validationErrors, int countForInspection, string firstLine) {
            if (validationErrors==null) return string.Empty;
            // The sequence is turned into an array once, so that Any and Take do not enumerate it
            // twice.
            var validationResults = validationErrors as ValidationResult[] ?? validationErrors.ToArray();
            if (validationResults!=null && validationResults.Any()) return ReadValidationResult(validationResults, countForInspection, firstLine);
            return string.Empty;
            }
        private static string ReadValidationResult(ValidationResult[] validationResults, int countForInspection, string firstLine) {
            var msg = new StringBuilder().AppendLine(firstLine);
            // Take caps the listed results: a limit of 2 over 5 results lists only the first two.
            // The header is still written when the limit is 0.
            foreach(var validation in validationResults.Take(countForInspection)){
                msg.AppendLine("Worksheet: '"+validation.Identifier?.ObjectGrouping+"', name: '"+validation.Identifier?.ObjectName+"', row number: "+validation.Identifier?.ObjectIdentifier+" ==>").AppendLine();
                foreach(var val in validation.ValidationResults) msg.Append(val.DefaultErrorMessage).AppendLine();
                msg.AppendLine();
                }
            return msg.ToString();
            }
        }
    }
