using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Json;
using DraneNia.Kernel.Common.Contracts.MathHelp;
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DraneNia.Kernel.Common.Implementation.Json
{
    /// <summary>
    /// The json text help.
    /// </summary>
    public sealed class JsonTextImprover : IJsonTextImprover
    {
        private INumberParser numberParser;

        /// <summary>
        /// Initializes a new instance of the <see cref="JsonTextImprover"/> class.
        /// </summary>
        /// <param name="numberParser">
        /// The number parser.
        /// </param>
        public JsonTextImprover(INumberParser numberParser)
        {
            this.numberParser = numberParser;
        }

        /// <inheritdoc />
        public string RoundDoublesInJson(string jsonInput, int precission)
        {
            // Null, empty or whitespace input is returned unchanged.
            if(string.IsNullOrWhiteSpace(jsonInput))
            {
                return jsonInput;
            }

            // Matches string literals, which are kept as they are, and numbers; only numbers with a
            // fraction are rounded. An exponent is matched separately: "1.5e10" yields "1.5" and "10".
            const string DoublePattern = @"""(?:[^""\\]|\\.)*""|-?\d+(?:\.\d+)?";

            var output = Regex.Replace(jsonInput, DoublePattern, match =>
                {
                    if (match.Value[0] == '"' || match.Value.IndexOf('.') < 0)
                    {
                        return match.Value;
                    }

                    return RoundDouble(match.Value, precission);
                });

            return output;
        }

        /// <inheritdoc />
        public string RoundDouble(string doubleString, int precission)
        {
            var input = this.numberParser.ParseDouble(doubleString);
            // double.MaxValue is the parser's failure marker, so unparsable text is kept as it
            // was.
            if (input == double.MaxValue)
            {
                return doubleString;
            }

            if (input == 0.0)
            {
                // Zero is written as "0.0", so it keeps a decimal point.
                return input.ToString("N1", CultureInfo.InvariantCulture);
            }

            // With precision 2, "3.14159" becomes "3.14" and "2.50" becomes "2.5". Precision
            // outside 0 to 15 makes Math.Round throw.
            input = Math.Round(input, precission);
            return input.ToString(CultureInfo.InvariantCulture);
        }
    }
}
