/*
 * Represents the tangent of one operand raised to a whole-number power. Value and TeXAbbrevitation
 * build the same LaTeX shape from the operand's Value or TeXAbbrevitation, the two length
 * properties add a fixed overhead to the operand's lengths, and ConvertedValue multiplies the
 * tangent together power times.
 */
using System;

namespace MelnoVex
{
    // тангенс
    public class DocumentLaTeXTan : DocumentOperator, IDocumentValue
    {
        // степень
        private readonly int power;

        // конструктор
        public DocumentLaTeXTan(IDocumentValue value, int power = 1)
        {
            // The power is stored as given, with no range check here.
            this.power = power;
            this.value = value;
        }

        // строка числового значения
        public string Value
        {
            get
            {
                // A power of 1 or less writes no exponent; power 2 writes "{tan}^2 \left( x
                // \right) ".
                if (power <= 1)
                {
                    return "tan \\left( " + value.Value + " \\right) ";
                }
                return "{tan}^" + power.ToString() + " \\left( " + value.Value + " \\right) ";
            }
        }

        // строка символа LaTeX
        public string TeXAbbrevitation
        {
            get
            {
                if (power <= 1)
                {
                    return "tan \\left( " + value.TeXAbbrevitation + " \\right) ";
                }
                return "{tan}^" + power.ToString() + " \\left( " + value.TeXAbbrevitation + " \\right) ";
            }
        }

        // длина строки значения
        public int LengthOfValue
        {
            get
            {
                if (power <= 1)
                {
                    return value.LengthOfValue + 8;
                }
                // The overhead grows with the exponent's digit count: power 2 adds 10, power 12
                // adds 11.
                return value.LengthOfValue + 9 + power.ToString().Length;
            }
        }

        // длина строки пояснения
        public int LengthOfDescription
        {
            get
            {
                if (power <= 1)
                {
                    return value.LengthOfDescription + 8;
                }
                return value.LengthOfDescription + 9 + power.ToString().Length;
            }
        }

        // численное значение тангенса
        public double ConvertedValue
        {
            get
            {
                double convertedValue = 1.0;
                // A plain value passes its basic value (radians) to Math.Tan; any other operand
                // passes its converted value.
                double angularValue = value is DocumentValueBase plain ? plain.NumberValue : value.ConvertedValue;
                for (int i = 0; i < power; i++)
                {
                    // Power 2 at π/4 gives about 1 × 1 = 1; near π/2 each factor becomes very
                    // large.
                    convertedValue *= Math.Tan(angularValue);
                }
                return convertedValue;
            }
        }
    }
}
