/*
 * Shows a constant as a subscripted k in HTML by overriding TeXAbbrevitation, formatting the
 * stored number with a fixed count of decimals in the dependent value's culture.
 */
namespace MelnoVex
{
    public class DocumentKConstantValueHtml : DocumentKConstantValue
    {

        public DocumentKConstantValueHtml(DependentValue dependentValue, double value, int numberofDigits, bool suppressible = false)
            : base(dependentValue, value, numberofDigits, suppressible)
        { }

        public DocumentKConstantValueHtml(DependentValue dependentValue, string stringNumber, bool suppressible = false)
          : base(dependentValue, stringNumber, suppressible)
        { }
        public override string TeXAbbrevitation
        {
            get
            {
                if (IsSuppressed) return string.Empty;

                string stringValue;
                // With value 1.5 and numberofDigits 2 the format string is "F2", giving "1.50", so
                // the result is k<sub>1.50</sub>.
                stringValue = value.ToString("F" + numberofDigits, DependentValue.DocumentCultureInfo);
                return "k<sub>" + stringValue + "</sub>";
            }
        }
    }
}
