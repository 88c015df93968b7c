/*
 * Parses text to double by trying three formats in turn, and to int with the current culture.
 * Failure returns MaxValue of the type rather than throwing.
 */
using System.Globalization;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.MathHelp;

namespace DraneNia.Kernel.Common.Implementation.MathHelp
{
    internal sealed class NumberParser : INumberParser
    {
        public double ParseDouble(string value)
        {
            // Null or blank input is rejected by the guard before any parsing.
            Guard.IsNotNullOrWhiteSpace(value, nameof(value));
            double number;

            // With a dot, commas count as thousands separators: "1,234.5" gives 1234.5. Without a
            // dot they are refused, so "1,5" fails here.
            var firstStyles = value.Contains(".") ? NumberStyles.Any : NumberStyles.Any & ~NumberStyles.AllowThousands;
            if (double.TryParse(value, firstStyles, CultureInfo.InvariantCulture, out number))
            {
                return number;
            }

            // Second try treats commas as decimal points: "1,5" becomes "1.5" and gives 1.5.
            var valueWithDots = value.Replace(",", ".");
            if (double.TryParse(valueWithDots, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
            {
                return number;
            }
            return SwitchCulture(value);
        }

        private static double SwitchCulture(string value)
        {
            var invariant = CultureInfo.InvariantCulture;
            var colonCountry = (CultureInfo)invariant.Clone();
            // The clone swaps separators: decimal becomes "," and group becomes ".". So "1.234,5",
            // which fails both earlier tries, parses as 1234.5.
            colonCountry.NumberFormat.NumberDecimalSeparator = invariant.NumberFormat.NumberDecimalSeparator == "," ? "." : ",";
            colonCountry.NumberFormat.NumberGroupSeparator = invariant.NumberFormat.NumberGroupSeparator == "." ? "," : ".";
            if (double.TryParse(value, NumberStyles.Number, colonCountry, out var colonNumber))
            {
                return colonNumber;
            }
            // double.MaxValue is the failure value; RoundDouble in JsonTextImprover checks for it
            // and returns the input text unchanged.
            return double.MaxValue;
        }

        public int ParseInt(string value)
        {
            Guard.IsNotNullOrWhiteSpace(value, nameof(value));
            var number = 0;
            // int.TryParse uses the current culture. Text such as "1.5" or "abc" fails and yields
            // int.MaxValue.
            if (int.TryParse(value, out number))
            {
                return number;
            }
            return int.MaxValue;
        }
    }
}
