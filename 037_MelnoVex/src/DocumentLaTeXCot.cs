/*
 * Represents the cotangent of one operand raised to a whole-number power. Value and
 * TeXAbbrevitation build the same LaTeX shape from the operand's Value or TeXAbbrevitation, the
 * two length properties add a fixed overhead to the operand's lengths, and ConvertedValue
 * multiplies the reciprocal of the tangent together power times.
 */
using System;

namespace MelnoVex
{
    // котангенс
    public class DocumentLaTeXCot : DocumentOperator, IDocumentValue
    {
        // степень
        private readonly int power;

        // конструктор
        public DocumentLaTeXCot(IDocumentValue value, int power = 1)
        {
            this.power = power;
            this.value = value;
        }

        // строка числового значения
        public string Value
        {
            get
            {
                // A power of 1 or less writes no exponent; power 2 writes "{cot}^2 \left( x
                // \right) ".
                if (power <= 1)
                {
                    return "cot \\left( " + value.Value + " \\right) ";
                }
                return "{cot}^" + power.ToString() + " \\left( " + value.Value + " \\right) ";
            }
        }

        // строка символа LaTeX
        public string TeXAbbrevitation
        {
            get
            {
                if (power <= 1)
                {
                    return "cot \\left( " + value.TeXAbbrevitation + " \\right) ";
                }
                return "{cot}^" + power.ToString() + " \\left( " + value.TeXAbbrevitation + " \\right) ";
            }
        }

        // длина строки значения
        public int LengthOfValue
        {
            get
            {
                if (power <= 1)
                {
                    return value.LengthOfValue + 5;
                }
                return value.LengthOfValue + 5 + power.ToString().Length;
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
                // The description overhead is 8 without an exponent and 9 plus its digit count
                // with one, e.g. 10 for power 2.
                return value.LengthOfDescription + 9 + power.ToString().Length;
            }
        }

        // численное значение котангенса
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
                    // An angle whose tangent is exactly 0 yields positive infinity here, since
                    // double division by zero does not throw; at π/4 each factor is about 1, so
                    // any power gives about 1.
                    convertedValue *= 1.0 / Math.Tan(angularValue);
                }
                return convertedValue;
            }
        }
    }
}
