using System.Collections.Generic;
using System.Linq;

namespace GarveNor.FluentValidation
{
    /// <summary>
    /// The validation messages of one object, with the place the object was read from.
    /// </summary>
    public class ValidationResult
    {
        public ValidationResult(ValidationIdentifier identifier, IEnumerable<IValidationMessage> validationResults)
        {
            Identifier = identifier;
            ValidationResults = validationResults?.ToList() ?? new List<IValidationMessage>();
        }

        public ValidationIdentifier Identifier { get; }

        public IReadOnlyList<IValidationMessage> ValidationResults { get; }
    }

    /// <summary>
    /// Where a validated object was read from: its worksheet or group, its name and its row.
    /// </summary>
    public class ValidationIdentifier
    {
        public ValidationIdentifier(string objectGrouping, string objectName, string objectIdentifier)
        {
            ObjectGrouping = objectGrouping;
            ObjectName = objectName;
            ObjectIdentifier = objectIdentifier;
        }

        public string ObjectGrouping { get; }

        public string ObjectName { get; }

        public string ObjectIdentifier { get; }
    }
}
