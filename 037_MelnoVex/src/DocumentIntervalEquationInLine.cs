/*
 * Chains three values with two operators into one inline expression. Both its plain value and its
 * TeX form are built by joining the five parts in that fixed order. It has no unit text and no
 * numeric result.
 */
using IxveTix;

namespace MelnoVex
{
    public class DocumentIntervalEquationInLine : DocumentEquation
    {
        private readonly IDocumentValue _left;
        private readonly IDocumentOperator _betweenLeftAndMiddle;
        private readonly IDocumentValue _middle;
        private readonly IDocumentOperator _betweenMiddleAndRight;
        private readonly IDocumentValue _right;

        public DocumentIntervalEquationInLine
        (
            IDocumentValue left, IDocumentOperator betweenLeftAndMiddle,
            IDocumentValue middle, IDocumentOperator betweenMiddleAndRight,
            IDocumentValue right, UnitSystem unitSystem = UnitSystem.NONE
        ) : base(unitSystem)
        {
            _left = left;
            _betweenLeftAndMiddle = betweenLeftAndMiddle;
            _middle = middle;
            _betweenMiddleAndRight = betweenMiddleAndRight;
            _right = right;
        }

        public override string Value =>
            _left.Value + _betweenLeftAndMiddle.Value + _middle.Value + _betweenMiddleAndRight.Value + _right.Value;

        public override string TeXAbbrevitation =>
            _left.TeXAbbrevitation + _betweenLeftAndMiddle.TeXAbbrevitation +
            _middle.TeXAbbrevitation + _betweenMiddleAndRight.TeXAbbrevitation + _right.TeXAbbrevitation;

        public override string TeXUnitAbbrevitation => string.Empty;

        /// <summary>
        /// The chained expression has no single number, so NaN is returned instead of a converted
        /// value.
        /// </summary>
        public override double ConvertedValue => double.NaN;

        /// <summary>
        /// Always reports converted, so this part never fails the check in
        /// HtmlEquation.CheckItselfConverted and never turns the equation red.
        /// </summary>
        public override bool CheckItselfConverted() => true;

        public override string GetStringEquation()
        {
            // Output is the TeX form, then a formatted separator, then the plain value, then a TeX
            // semicolon, so both renderings appear one after the other.
            return TeXAbbrevitation + Symbols.FormattedSemicolon + Value+ Symbols.Semicolon.Tex;
        }
    }
}
