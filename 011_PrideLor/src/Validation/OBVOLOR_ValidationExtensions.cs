using System.Windows.Data;

namespace PrideLor.Validation
{
    /// <summary>
    /// Help validation extensions
    /// </summary>
    public static class OBVOLOR_ValidationExtensions
    {
        /// <summary>
        /// Prepare validator
        /// </summary>
        /// <param name="validator"></param>
        /// <param name="superTitle"></param>
        /// <param name="propName"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="conventor"></param>
        /// <returns></returns>
        public static IXEP_ShowValidationErrorRange PrepareValidator(this IXEP_ShowValidationErrorRange validator, string superTitle, string propName, double min, double max, IValueConverter conventor = null)
        {
            // All five members are overwritten, and Conventor becomes null when omitted. The same
            // instance is returned, so calls can be chained.
            validator.SuperTitle = superTitle;
            validator.PropertyName = propName;
            validator.Min = min;
            validator.Max = max;
            validator.Conventor = conventor;

            return validator;
        }
    }
}
