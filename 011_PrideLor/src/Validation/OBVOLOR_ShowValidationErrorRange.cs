using System;
using System.Windows.Data;
using PrideLor.Extensions;
using PrideLor.Math;
using PrideLor.ResTrans;

namespace PrideLor.Validation
{
    /// <summary>
    /// Tool for showing validation errors with Range validator
    /// </summary>
    public class OBVOLOR_ShowValidationErrorRange : IXEP_ShowValidationErrorRange, IXEP_ShowValidationError
    {
        #region Properties

        /// <summary>
        /// Used for convertion min and max
        /// </summary>
        /// <remarks>It could be null if min and max are raw values</remarks>
        public IValueConverter Conventor { get; set; }

        /// <summary>
        /// First line of the message that Show builds.
        /// </summary>
        public string SuperTitle { get; set; }

        /// <summary>
        /// Property name
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// Maxiamal value allowed
        /// </summary>
        public double Max { get; set; }

        /// <summary>
        /// Minimal value allowed
        /// </summary>
        public double Min { get; set; }
        #endregion Properties

        #region Construction
        /// <summary>
        /// Simple constructor
        /// </summary>
        public OBVOLOR_ShowValidationErrorRange()
        {
            // With these defaults, Show gives two blank lines and then a range of 0 to 0.
            SuperTitle = string.Empty;
            PropertyName = string.Empty;
            Min = 0;
            Max = 0;
        }
        #endregion Construction

        ///<inheritdoc cref="OBVOLOR_ShowValidationErrorRange" />
        public string Show()
        {
            // Layout is SuperTitle, PropertyName, then the range sentence on a third line. Without
            // a converter the bounds are rounded with "F0" in the current culture, for example Min
            // 2.4 and Max 99.6 print as "2" and "100".
            string superTitle = SuperTitle;
            superTitle += Environment.NewLine;
            superTitle += PropertyName;
            superTitle += Environment.NewLine;
            superTitle += Language.VALUE_HAS_TO_BE_IN_RANGE;
            superTitle += " ";
            superTitle += Language.FROM;
            superTitle += " ";

            if (Conventor == null)
            {
                superTitle += Min.ToString("F0");
            }
            else
            {
                // With a converter only the displayed text changes.
                superTitle += Conventor.ConvertEasy<string>(Min);
            }
            superTitle += " ";
            superTitle += Language.TO;
            superTitle += " ";

            if (Conventor == null)
            {
                superTitle += Max.ToString("F0");
            }
            else
            {
                superTitle += Conventor.ConvertEasy<string>(Max);
            }

            return superTitle;
        }

        ///<inheritdoc cref="OBVOLOR_ShowValidationErrorRange" />
        public bool Validate(double value)
        {
            // Validate compares against the raw Min and Max, never the converted text, and passes
            // a tolerance of 1e-06.
            return XEP_MathUtils.IsOnInterval(value, Min, Max, 1e-06);
        }

        #region Convertors
        #endregion Convertors
    }
}
