/*
 * Holds a validation message's field name, default text, code and substitution fields, and
 * serializes them to JSON with Newtonsoft.
 */
using GarveNor.CodeContracts;
using GarveNor.FluentValidation;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GarveNor.Validation.Messages
{
    public class ValidationMessageBase : IValidationMessage
    {
        public ValidationMessageBase(
            string fieldName,
            string defaultErrorMessage,
            string errorMessageCode,
            IDictionary<string, object> messageFields)
        {
            Guard.IsNotNullOrWhiteSpace(fieldName, nameof(fieldName));
            Guard.IsNotNullOrWhiteSpace(defaultErrorMessage, nameof(defaultErrorMessage));
            Guard.IsNotNull(messageFields, nameof(messageFields));

            // Writes into the caller's dictionary. With the default case-sensitive comparer, this
            // key sits beside the subclasses' lowercase "fieldName" key rather than replacing it.
            messageFields["FieldName"] = fieldName;

            FieldName = fieldName;
            DefaultErrorMessage = defaultErrorMessage;
            // A null or whitespace code becomes ERR_UNKNOWN.
            ErrorMessageCode = string.IsNullOrWhiteSpace(errorMessageCode) ? "ERR_UNKNOWN" : errorMessageCode;
            MessageFields = messageFields;
        }

        public string ToJson() => JsonConvert.SerializeObject(this);

        public string DefaultErrorMessage { get; }

        public string ErrorMessageCode { get; }

        public string FieldName { get; }

        public IDictionary<string, object> MessageFields { get; }

        /// <summary>
        /// Returns null both for a missing name and for a name stored with a null value.
        /// </summary>
        private object GetFieldValue(string name)
        {
            if (!MessageFields.TryGetValue(name, out var value))
            {
                return null;
            }

            return value;
        }
    }
}
