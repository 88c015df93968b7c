using IxveTix;

namespace MelnoVex
{
    /// <summary>
    /// Base of the equation lines that HtmlEquation collects. An equation belongs to a unit system
    /// (NONE: shown in every system) and renders itself as LaTeX.
    /// </summary>
    public abstract class DocumentEquation : IDocumentValue
    {
        protected DocumentEquation(UnitSystem unitSystem = UnitSystem.NONE)
        {
            UnitSystem = unitSystem;
        }

        public UnitSystem UnitSystem { get; }

        /// <summary>
        /// Largest value, in the shown unit, that is still printed in a substitution; set from the
        /// document settings by HtmlEquation.AddEquation.
        /// </summary>
        public int MaxPresentValue { get; set; } = 10;

        public abstract string Value { get; }

        public abstract string TeXAbbrevitation { get; }

        public virtual string TeXUnitAbbrevitation => string.Empty;

        public abstract double ConvertedValue { get; }

        public virtual int LengthOfValue => 0;

        public virtual int LengthOfDescription => 0;

        /// <summary>
        /// False when the printed result does not match the value computed from the printed
        /// substitution.
        /// </summary>
        public abstract bool CheckItselfConverted();

        public abstract string GetStringEquation();
    }
}
