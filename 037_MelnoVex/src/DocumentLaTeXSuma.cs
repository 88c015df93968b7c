/*
 * Prefixes an operand with the LaTeX summation sign " \sum " in both text forms and adds 3 to its
 * lengths, while ConvertedValue returns the operand's converted value unchanged, so no summing
 * happens in this class and the number shown is the operand's own.
 */
namespace MelnoVex
{
    // сумма
    public class DocumentLaTeXSuma : DocumentOperator, IDocumentValue
    {
        // конструктор
        public DocumentLaTeXSuma(IDocumentValue value)
        {
            this.value = value;
        }

        // строка числового значения
        public string Value
        {
            get { return " \\sum" + " " + value.Value; }
        }

        // строка символа LaTeX
        public string TeXAbbrevitation
        {
            get { return " \\sum" + " " + value.TeXAbbrevitation; }
        }

        // длина строки значения
        public int LengthOfValue
        {
            get { return value.LengthOfValue + 3; }
        }

        // длина строки пояснения
        public int LengthOfDescription
        {
            get { return value.LengthOfDescription + 3; }
        }

        // численное значение суммы
        public double ConvertedValue
        {
            get
            {
                return value.ConvertedValue;
            }
        }
    }
}
