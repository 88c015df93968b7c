/*
 * Reports a value that could not be read as the expected type. For field Age, value abc and type
 * Int32, the text reads: The field 'Age' with value 'abc' could not be read as 'Int32'.
 */
using System.Collections.Generic;

namespace GarveNor.Validation.Messages
{
    public class InvalidFormatErrorMessage : ValidationMessageBase
    {
        public InvalidFormatErrorMessage(string fieldName, object value, string expectedType)
            : base(fieldName, $"The field '{fieldName}' with value '{value}' could not be read as '{expectedType}'.",
                  MessageType.InvalidFormatError.ToString(), new Dictionary<string, object>
                  {
                      {"fieldName", fieldName},
                      {"value", value},
                      {"expectedType", expectedType}
                  })
        {
        }
    }
}
