/*
 * Represents the minimum of two or three operands. A null third operand, set by the two-argument
 * constructor, selects the two-operand form in every member: the text forms join operands with
 * Symbols.FormattedSemicolon inside "min \lbrace ... \rbrace ", the lengths add a fixed overhead
 * to the operands' lengths, and ConvertedValue compares the operands' converted values.
 */
using System;
using System.Linq;

namespace MelnoVex
{
    // операция минимум
    public class DocumentLaTeXMin : DocumentOperator, IDocumentValue
    {
        // первый операнд
        private readonly IDocumentValue first;

        // второй операнд
        private readonly IDocumentValue second;

        // третий операнд
        private readonly IDocumentValue third;

        // конструктор
        public DocumentLaTeXMin(IDocumentValue first, IDocumentValue second)
        {
            this.first = first;
            this.second = second;
            this.third = null;
        }

        // конструктор
        public DocumentLaTeXMin(IDocumentValue first, IDocumentValue second, IDocumentValue third)
        {
            this.first = first;
            this.second = second;
            // Passing null as third here behaves exactly like the two-argument constructor.
            this.third = third;
        }

        // строка числового значения
        public string Value
        {
            get
            {
                if (third != null)
                {
                    // Each read builds the string from the operands' current text, so nothing is
                    // cached.
                    return "min \\lbrace " + first.Value + Symbols.FormattedSemicolon + second.Value + Symbols.FormattedSemicolon + third.Value + " \\rbrace ";
                }
                return "min \\lbrace " + first.Value + Symbols.FormattedSemicolon + second.Value + " \\rbrace ";
            }
        }

        // строка символа LaTeX
        public string TeXAbbrevitation
        {
            get
            {
                if (third != null)
                {
                    return "min \\lbrace " + first.TeXAbbrevitation + Symbols.FormattedSemicolon + second.TeXAbbrevitation + Symbols.FormattedSemicolon + third.TeXAbbrevitation + " \\rbrace ";
                }
                return "min \\lbrace " + first.TeXAbbrevitation + Symbols.FormattedSemicolon + second.TeXAbbrevitation + " \\rbrace ";
            }
        }

        // длина строки значения
        public int LengthOfValue
        {
            get
            {
                if (third == null)
                {
                    // The fixed overhead is 8 for two operands and 10 for three; operands of
                    // length 3 and 4 give 3 + 8 + 4 = 15.
                    return first.LengthOfValue + 8 + second.LengthOfValue;
                }
                return first.LengthOfValue + 10 + second.LengthOfValue + third.LengthOfValue;
            }
        }

        // длина строки пояснения
        public int LengthOfDescription
        {
            get
            {
                if (third == null)
                {
                    return first.LengthOfDescription + 8 + second.LengthOfDescription;
                }
                return first.LengthOfDescription + 10 + second.LengthOfDescription + third.LengthOfDescription;
            }
        }

        // численное значение результат операции минимум
        public double ConvertedValue
        {
            get
            {
                // The initial 0.0 is always overwritten below, so it never affects the result,
                // even when every operand is positive.
                double result = 0.0;
                if (third != null)
                {
                    // Nested Math.Min picks the smallest of three: for 3, 7 and 5 it evaluates
                    // Math.Min(3, Math.Min(7, 5)) = 3; a NaN in any operand makes the result NaN.
                    result = Math.Min(first.ConvertedValue, Math.Min(second.ConvertedValue, third.ConvertedValue));
                }
                else
                {
                    result = Math.Min(first.ConvertedValue, second.ConvertedValue);
                }
                return result;
            }
        }
    }
}
