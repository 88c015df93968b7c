/*
 * Renders a constant given either as a number with a decimal count or as text to parse, written
 * with that many decimals and, in TeX, wrapped as k_{...}. A suppressible value renders as empty
 * whenever the global EquationFormatConfig.ShowUnitsInSubstitution is on, and that setting is read
 * again on each access.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace MelnoVex
{
    public class DocumentKConstantValue : DocumentValue
    {
        protected readonly int numberofDigits;
        protected readonly double value;
        protected readonly bool _suppressible;


        public DocumentKConstantValue(DependentValue dependentValue, double value, int numberofDigits, bool suppressible = false) : base(dependentValue)
        {
            this.value = value;
            this.numberofDigits = numberofDigits;
            this._suppressible = suppressible;
        }


        /// <summary>
        /// Text with any character other than digits, signs, '.' and ',' leaves the value at 0 with
        /// one decimal. Otherwise '.' becomes ',' and the text is parsed with ',' as the decimal
        /// separator. The decimal count is the length of the part after the first comma, e.g.
        /// "2.50" gives 2.5 with 2 decimals and "7" gives 0 decimals. A failed parse leaves 0 with
        /// one decimal. A 100 ms timeout bounds the regex check.
        /// </summary>
        public DocumentKConstantValue(DependentValue dependentValue, string stringNumber, bool suppressible = false) : base(dependentValue)
        {
            _suppressible = suppressible;
            stringNumber = stringNumber.Trim();
            value = 0.0;
            numberofDigits = 1;

            if (!Regex.Replace(stringNumber, "[0-9-+.,]", "", RegexOptions.None, TimeSpan.FromMilliseconds(100)).Any())
            {
                value = 0.0;
                stringNumber = stringNumber.Replace(".", ",");
                var numberFormatUk = (NumberFormatInfo)CultureInfo.InstalledUICulture.NumberFormat.Clone();
                numberFormatUk.NumberDecimalSeparator = ",";

                if (double.TryParse(stringNumber, NumberStyles.Any, numberFormatUk, out value))
                {
                    if (stringNumber.Contains(','))
                    {
                        string[] partsOfString = stringNumber.Split(',');
                        numberofDigits = partsOfString[1].Count();
                    }
                    else
                    {
                        numberofDigits = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Suppression needs both the constructor flag and the global setting; if either is off,
        /// the value stays visible.
        /// </summary>
        internal bool IsSuppressed => _suppressible && EquationFormatConfig.ShowUnitsInSubstitution;

        public override string Value
        {
            get
            {
                if (IsSuppressed)
                {
                    return string.Empty;
                }

                return this.value.ToString("F" + this.numberofDigits.ToString(), this.DependentValue.DocumentCultureInfo);
            }

        }

        public override string TeXAbbrevitation
        {
            get
            {
                if (IsSuppressed)
                {
                    return string.Empty;
                }

                var abbreviateOfValue = this.value.ToString("F" + this.numberofDigits.ToString(), this.DependentValue.DocumentCultureInfo);

                // For example, 1.2 with 2 decimals in a '.' culture gives k_{1.20}.
                return "k_{" + abbreviateOfValue + "}";
            }
        }

        public override int LengthOfValue
        {
            get
            {
                // Measures the text returned by Value, so a suppressed value has length 0.
                return this.Value.Length;
            }
        }

        public override int LengthOfDescription
        {
            get { return this.DependentValue.LengthOfDescription; }
        }

        public override double ConvertedValue => this.value;
    }
}
