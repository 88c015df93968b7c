using System;
using IxveTix;

namespace MelnoVex
{
    /// <summary>
    /// One equation line: the result symbol, the formula in symbols, the formula with the values
    /// substituted and the result value, e.g. "V_{Rd} = k \cdot A ; = 2 \cdot 3 = 6 kN".
    /// </summary>
    public class DocumentEquationInLine : DocumentEquation
    {
        protected readonly IDocumentValue result;
        protected readonly IDocumentValue body;

        public DocumentEquationInLine(IDocumentValue result, IDocumentValue body, UnitSystem unitSystem = UnitSystem.NONE)
            : base(unitSystem)
        {
            this.result = result;
            this.body = body;
        }

        /// <summary>
        /// The substituted formula.
        /// </summary>
        public override string Value => body.Value;

        /// <summary>
        /// The symbol of the result.
        /// </summary>
        public override string TeXAbbrevitation => result.TeXAbbrevitation;

        public override string TeXUnitAbbrevitation => (result as DocumentValue)?.TeXUnitAbbrevitation ?? string.Empty;

        public override double ConvertedValue => result.ConvertedValue;

        public override int LengthOfValue => body.LengthOfValue + result.LengthOfValue;

        public override int LengthOfDescription => result.LengthOfDescription + body.LengthOfDescription;

        /// <summary>
        /// The printed result must equal the printed formula within the rounding of the shown
        /// values (1 %); a formula without a single value (NaN) is not checked.
        /// </summary>
        public override bool CheckItselfConverted()
        {
            double expected = result.ConvertedValue;
            double computed = body.ConvertedValue;
            if (double.IsNaN(expected) || double.IsNaN(computed) || double.IsInfinity(expected) || double.IsInfinity(computed))
            {
                return true;
            }

            return Math.Abs(expected - computed) <= 0.01 * Math.Max(1.0, Math.Abs(expected));
        }

        /// <summary>
        /// For a formula with a calibrated constant: the factor the constant must be scaled by so
        /// that the printed formula gives the printed result; null when they already agree.
        /// </summary>
        public double? SpecialConstantEquation()
        {
            double computed = body.ConvertedValue;
            if (CheckItselfConverted() || computed == 0.0 || double.IsNaN(computed))
            {
                return null;
            }

            return result.ConvertedValue / computed;
        }

        public override string GetStringEquation()
        {
            return result.TeXAbbrevitation + Symbols.Equal.Tex + body.TeXAbbrevitation + Symbols.FormattedSemicolon
                + body.Value + Symbols.Equal.Tex + result.Value + Symbols.Semicolon.Tex;
        }
    }

    /// <summary>
    /// Only the result symbol and the substituted formula, without the symbolic formula.
    /// </summary>
    public class DocumentEquationAbbValue : DocumentEquationInLine
    {
        public DocumentEquationAbbValue(IDocumentValue result, IDocumentValue body, UnitSystem unitSystem = UnitSystem.NONE)
            : base(result, body, unitSystem)
        {
        }

        public override string GetStringEquation()
        {
            return result.TeXAbbrevitation + Symbols.Equal.Tex + body.Value + Symbols.Semicolon.Tex;
        }
    }

    /// <summary>
    /// The result compared with a limit: "symbol = value" of the result only, the limit being
    /// shown in its own line.
    /// </summary>
    public class DocumentEquationOnlyResult : DocumentEquationInLine
    {
        public DocumentEquationOnlyResult(IDocumentValue result, IDocumentValue body, UnitSystem unitSystem = UnitSystem.NONE)
            : base(result, body, unitSystem)
        {
        }

        public override bool CheckItselfConverted() => true;

        public override string GetStringEquation()
        {
            return result.TeXAbbrevitation + Symbols.Equal.Tex + result.Value + Symbols.Semicolon.Tex;
        }
    }

    /// <summary>
    /// The formula in symbols and the result value, without the substitution.
    /// </summary>
    public class DocumentEquationOnlyValue : DocumentEquationInLine
    {
        public DocumentEquationOnlyValue(IDocumentValue result, IDocumentValue body, UnitSystem unitSystem = UnitSystem.NONE)
            : base(result, body, unitSystem)
        {
        }

        public override bool CheckItselfConverted() => true;

        public override string GetStringEquation()
        {
            return result.TeXAbbrevitation + Symbols.Equal.Tex + body.TeXAbbrevitation + Symbols.Equal.Tex + result.Value + Symbols.Semicolon.Tex;
        }
    }

    /// <summary>
    /// A value stated on its own: "symbol = value unit".
    /// </summary>
    public class DocumentExpressValue : DocumentEquation
    {
        private readonly IDocumentValue _value;

        public DocumentExpressValue(IDocumentValue value, UnitSystem unitSystem = UnitSystem.NONE) : base(unitSystem)
        {
            _value = value;
        }

        public override string Value => _value.Value;

        public override string TeXAbbrevitation => _value.TeXAbbrevitation;

        public override string TeXUnitAbbrevitation => (_value as DocumentValue)?.TeXUnitAbbrevitation ?? string.Empty;

        public override double ConvertedValue => _value.ConvertedValue;

        public override bool CheckItselfConverted() => true;

        public override string GetStringEquation()
        {
            return _value.TeXAbbrevitation + Symbols.Equal.Tex + _value.Value;
        }
    }
}
