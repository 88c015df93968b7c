/*
 * Reports a value whose referenced entry on another sheet could not be found. When subValue is
 * null or whitespace, the text ends with "it could not be found."; otherwise it ends by naming
 * subValue as the value that could not be found. All four inputs also go into the message fields.
 */
using System.Collections.Generic;

namespace GarveNor.Validation.Messages
{
    public class ReferenceErrorMessage : ValidationMessageBase
    {
        public ReferenceErrorMessage(string fieldName, object value, string destinationWorksheetName, string subValue)
            : base(fieldName,
                  $"The field '{fieldName}' with value '{value}' references an entry on the '{destinationWorksheetName}' sheet in the 'Name' column, but {(string.IsNullOrWhiteSpace(subValue) ? "it could not be found." : $"value '{subValue}' could not be found.")}",
                  MessageType.ReferenceError.ToString(), new Dictionary<string, object>
                  {
                      {"fieldName", fieldName},
                      {"value", value},
                      {"destinationWorksheetName", destinationWorksheetName},
                      {"subValue", subValue}
                  })
        {
        }
    }
}
