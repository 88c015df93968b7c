/*
 * Reports a value repeated from another row. For field Code, value 7 and row 3, the text reads:
 * The field 'Code' with value '7' has the same value as on row #3.
 */
using System.Collections.Generic;

namespace GarveNor.Validation.Messages
{
    public class UniqueValueErrorMessage : ValidationMessageBase
    {
        public UniqueValueErrorMessage(string fieldName, object value, int rowNumber)
            : base(fieldName, $"The field '{fieldName}' with value '{value}' has the same value as on row #{rowNumber}",
                  MessageType.UniqueValue.ToString(), new Dictionary<string, object>
                  {
                      {"fieldName", fieldName},
                      {"value", value},
                      {"rowNumber", rowNumber}
                  })
        {
        }
    }
}
