using IxveTix;

namespace MelnoVex
{
    /// <summary>
    /// A comparison line "left op right", each side in symbols and with its values, e.g.
    /// "\lambda = 12.3 \leqslant \lambda_{lim} = 25.0".
    /// </summary>
    public class DocumentInequationInLine : DocumentEquation
    {
        protected readonly IDocumentValue left;
        protected readonly IDocumentOperator comparison;
        protected readonly IDocumentValue right;

        public DocumentInequationInLine(IDocumentValue left, IDocumentOperator comparison, IDocumentValue right, UnitSystem unitSystem = UnitSystem.NONE)
            : base(unitSystem)
        {
            this.left = left;
            this.comparison = comparison;
            this.right = right;
        }

        public override string Value => left.Value + comparison.Value + right.Value;

        public override string TeXAbbrevitation => left.TeXAbbrevitation + comparison.TeXAbbrevitation + right.TeXAbbrevitation;

        /// <summary>
        /// A comparison has no single value.
        /// </summary>
        public override double ConvertedValue => double.NaN;

        public override bool CheckItselfConverted() => true;

        public override string GetStringEquation()
        {
            return SideString(left) + comparison.Value + SideString(right) + Symbols.Semicolon.Tex;
        }

        /// <summary>
        /// An equation side prints itself; a value prints "symbol = value", a constant only its
        /// value.
        /// </summary>
        protected static string SideString(IDocumentValue side)
        {
            if (side is DocumentEquation equation)
            {
                return equation.GetStringEquation().TrimEnd(';');
            }

            if (side is DocumentConstantValue || string.IsNullOrEmpty(side.TeXAbbrevitation) || side.TeXAbbrevitation == side.Value)
            {
                return side.Value;
            }

            return side.TeXAbbrevitation + Symbols.Equal.Tex + side.Value;
        }
    }

    /// <summary>
    /// A comparison line followed by a text, e.g. the verdict "the section is cracked".
    /// </summary>
    public class DocumentInequationInLineWithSuffix : DocumentInequationInLine
    {
        private readonly VALTETIAString _suffix;

        public DocumentInequationInLineWithSuffix(IDocumentValue left, IDocumentOperator comparison, IDocumentValue right, VALTETIAString suffix, UnitSystem unitSystem = UnitSystem.NONE)
            : base(left, comparison, right, unitSystem)
        {
            _suffix = suffix;
        }

        public override string GetStringEquation()
        {
            return SideString(left) + comparison.Value + SideString(right) + Symbols.Space.Tex + "\\text{" + _suffix?.Value + "}" + Symbols.Semicolon.Tex;
        }
    }
}
