/*
 * Models arithmetic and comparison expressions over IDocumentValue operands as a tree of wrapper
 * objects. Most nodes answer every query by recursing into their operands. Value joins the
 * operands' value text into LaTeX, and TeXAbbrevitation does the same with their symbolic
 * abbreviations. LengthOfValue and LengthOfDescription add fixed per-operator widths to the
 * operands' own counts, and ConvertedValue evaluates the number. Unary wrappers keep their operand
 * in the value field of DocumentOperator, while sums, differences, products and quotients hold
 * their own operand fields. The comparison classes implement IDocumentOperator and add
 * CompareValues for checks with a tolerance.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using IxveTix;

namespace MelnoVex
{
    /// <summary>
    /// Base for expression nodes; value holds the single operand of unary wrappers such as roots,
    /// powers and brackets.
    /// </summary>
    public abstract class DocumentOperator
    {
        protected IDocumentValue value;
    }

    /// <summary>
    /// Renders a sum of two or three operands, where a null third operand means a two-term sum.
    /// </summary>
    public class DocumentLaTeXPlus : DocumentOperator, IDocumentValue
    {
        private readonly IDocumentValue first;
        private readonly IDocumentValue second;
        private readonly IDocumentValue third;
        public DocumentLaTeXPlus(IDocumentValue first, IDocumentValue second)
        {
            this.first = first;
            this.second = second;
            this.third = null;
        }

        public DocumentLaTeXPlus(IDocumentValue first, IDocumentValue second, IDocumentValue third)
        {
            this.first = first;
            this.second = second;
            this.third = third;
        }

        public string Value
        {
            get
            {
                string result;
                // When the second operand is judged to display a leading minus, the plus sign is
                // dropped and the operand's own text supplies the sign. For example, "a" and "-3"
                // give "a-3" rather than "a+-3".
                if (IsNegativeInDisplay(second))
                {
                    result = first.Value + second.Value;
                }
                else
                {
                    result = first.Value + "+" + second.Value;
                }

                if (third == null)
                {
                    return result;
                }

                // The same sign rule applies to the optional third term.
                if (IsNegativeInDisplay(third))
                {
                    return result + third.Value;
                }

                return result + "+" + third.Value;
            }
        }

        /// <summary>
        /// Decides whether a value's text will start with a minus sign. Only DocumentDoubleValue
        /// operands are checked, and every other type counts as not negative.
        /// </summary>
        private static bool IsNegativeInDisplay(IDocumentValue docValue)
        {
            if (docValue is DocumentDoubleValue doc)
            {
                DocumentValue docVal = docValue as DocumentValue;

                if (docVal != null)
                {
                    // When a unit and a digit count are available, the comparison with zero uses a
                    // margin of half the last displayed digit. For example, Numdigits 2 gives 0.5
                    // × 10^-2 = 0.005.
                    if (docVal.DependentValue?.Unit != null)
                    {
                        // This is half the precison required to guarantee output of - sign forced by double to string conversion
                        double marginOfError = 0.5 * Math.Pow(10, -(docVal.DependentValue.Numdigits));
                        return Precision.IsLess(docVal.ConvertedValue, 0.0, marginOfError);
                    }
                }

                // When there is no DependentValue, or it has no unit, a plain sign test on
                // ConvertedValue decides.
                return docValue.ConvertedValue < 0.0;  // Used for TExVariables which do not have a DependentValue
            }

            return false;
        }

        /// <summary>
        /// Unlike Value, the abbreviation always joins with "+" and checks no sign.
        /// </summary>
        public string TeXAbbrevitation
        {
            get
            {
                if (third != null)
                {
                    return first.TeXAbbrevitation + "+" + second.TeXAbbrevitation + "+" + third.TeXAbbrevitation; ;
                }
                return first.TeXAbbrevitation + "+" + second.TeXAbbrevitation;
            }
        }

        /// <summary>
        /// Three characters are counted for each joined operator on top of the operands' own
        /// widths. For example, operands of width 4 and 5 give 4 + 3 + 5 = 12.
        /// </summary>
        public int LengthOfValue
        {
            get
            {

                if (third != null)
                {
                    return first.LengthOfValue + 3 + second.LengthOfValue + 3 + third.LengthOfValue;
                }
                return first.LengthOfValue + 3 + second.LengthOfValue;
            }
        }

        public int LengthOfDescription
        {
            get
            {

                if (third != null)
                {
                    return first.LengthOfDescription + 3 + second.LengthOfDescription + 3 + third.LengthOfDescription;
                }
                return first.LengthOfDescription + 3 + second.LengthOfDescription;
            }
        }

        /// <summary>
        /// Returns the plain numeric sum, which the display sign handling in Value does not affect.
        /// </summary>
        public double ConvertedValue
        {
            get
            {
                if (third != null)
                {
                    return first.ConvertedValue + second.ConvertedValue + third.ConvertedValue;
                }
                return first.ConvertedValue + second.ConvertedValue;
            }
        }
    }

    /// <summary>
    /// Renders a difference of two or three operands, where a null third operand means two terms.
    /// ConvertedValue subtracts each later term from the first.
    /// </summary>
    public class DocumentLaTeXMinus : DocumentOperator, IDocumentValue
    {
        private readonly IDocumentValue first;
        private readonly IDocumentValue second;
        private readonly IDocumentValue third;

        public DocumentLaTeXMinus(IDocumentValue first, IDocumentValue second)
        {
            this.first = first;
            this.second = second;
            this.third = null;
        }

        public DocumentLaTeXMinus(IDocumentValue first, IDocumentValue second, IDocumentValue third)
        {
            this.first = first;
            this.second = second;
            this.third = third;
        }

        public string Value
        {
            get
            {
                // Unlike the sum, no sign check is made; each later operand's text follows a
                // literal minus.
                string A = first.Value + "-" + second.Value;
                if (third == null)
                {
                    return A;
                }
                return A + "-" + third.Value;
            }
        }

        public string TeXAbbrevitation
        {
            get
            {
                if (third != null)
                {
                    return first.TeXAbbrevitation + "-" + second.TeXAbbrevitation + "-" + third.TeXAbbrevitation;
                }
                return first.TeXAbbrevitation + "-" + second.TeXAbbrevitation;
            }
        }

        public int LengthOfValue
        {
            get
            {
                if (third != null)
                {
                    return first.LengthOfValue + 3 + second.LengthOfValue + 3 + third.LengthOfValue;
                }
                return first.LengthOfValue + 3 + second.LengthOfValue;
            }
        }
        public int LengthOfDescription
        {
            get
            {
                if (third != null)
                {
                    return first.LengthOfDescription + 3 + second.LengthOfDescription + 3 + third.LengthOfDescription;
                }
                return first.LengthOfDescription + 3 + second.LengthOfDescription;
            }
        }

        public double ConvertedValue
        {
            get
            {
                if (third != null)
                {
                    // For example, 10, 3 and 2 give 10 - 3 - 2 = 5.
                    return first.ConvertedValue - second.ConvertedValue - third.ConvertedValue;
                }
                return first.ConvertedValue - second.ConvertedValue;
            }
        }
    }

    /// <summary>
    /// Renders an inline quotient with a slash and evaluates the nominator divided by the
    /// denominator.
    /// </summary>
    public class DocumentLaTeXDivide : DocumentOperator, IDocumentValue
    {
        private readonly IDocumentValue nominator;
        private readonly IDocumentValue denominator;
        public DocumentLaTeXDivide(IDocumentValue nominator, IDocumentValue denominator)
        {
            this.nominator = nominator;
            this.denominator = denominator;
        }

        public string Value
        {
            get
            {
                return JoinDivide(nominator.Value, denominator.Value);
            }
        }

        public string TeXAbbrevitation
        {
            get
            {
                return JoinDivide(nominator.TeXAbbrevitation, denominator.TeXAbbrevitation);
            }
        }

        /// <summary>
        /// An empty side is dropped along with the slash. ("a", "") gives "a", ("", "b") gives "b",
        /// and ("a", "b") gives "a/b". When both sides are empty the nominator's text is returned.
        /// </summary>
        private static string JoinDivide(string n, string d)
        {
            if (string.IsNullOrEmpty(d))
            {
                return n;
            }

            if (string.IsNullOrEmpty(n))
            {
                return d;
            }

            return n + "/" + d;
        }

        public int LengthOfValue
        {
            get
            {
                // The width covers both sides plus three for the separator.
                return nominator.LengthOfValue + 3 + denominator.LengthOfValue;
            }
        }

        public int LengthOfDescription
        {
            get
            {
                return nominator.LengthOfDescription + 3 + denominator.LengthOfDescription;
            }
        }

        public double ConvertedValue
        {
            get
            {
                // Plain double division is used, so a zero denominator yields infinity or NaN
                // rather than an exception.
                return nominator.ConvertedValue / denominator.ConvertedValue;
            }
        }
    }

    /// <summary>
    /// Relational symbol node: Value and TeXAbbrevitation both give the less-than TeX symbol, both
    /// widths count as one, and ConvertedValue reads the inherited value field.
    /// </summary>
    public class DocumentLaTeXLess : DocumentOperator, IDocumentOperator
    {
        public DocumentLaTeXLess(IDocumentValue documentValue)
        {
        }

        public DocumentLaTeXLess()
        {

        }

        public string Value
        {
            get
            {
                return Symbols.LessThan.Tex;
            }
        }

        public string TeXAbbrevitation
        {
            get
            {
                return Symbols.LessThan.Tex;
            }
        }

        public int LengthOfValue
        {
            get
            {
                return 1;
            }
        }

        public int LengthOfDescription
        {
            get
            {
                return 1;
            }
        }

        public double ConvertedValue
        {
            get
            {
                return value.ConvertedValue;
            }
        }
        /// <summary>
        /// A strict comparison that returns true only when ConvertedValue is below value.
        /// </summary>
        public bool CompareValues(double value, double precission)
        {
            return ConvertedValue < value;
        }
    }

    /// <summary>
    /// Greater-than counterpart of the less-than node, built the same way around the greater-than
    /// symbol.
    /// </summary>
    public class DocumentLaTeXGreater : DocumentOperator, IDocumentOperator
    {
        public DocumentLaTeXGreater()
        {

        }

        public string Value
        {
            get
            {
                return Symbols.GreaterThan.Tex;
            }
        }

        public string TeXAbbrevitation
        {
            get
            {
                return Symbols.GreaterThan.Tex;
            }
        }

        public int LengthOfValue
        {
            get
            {
                return 1;
            }
        }

        public int LengthOfDescription
        {
            get
            {
                return 1;
            }
        }

        public double ConvertedValue
        {
            get
            {
                return value.ConvertedValue;
            }
        }
        /// <summary>
        /// Returns true only when ConvertedValue strictly exceeds value.
        /// </summary>
        public bool CompareValues(double value, double precission)
        {
            return ConvertedValue > value;
        }
    }

    public class DocumentLaTeXLessThanOrEqualTo : DocumentOperator, IDocumentOperator
    {
        public DocumentLaTeXLessThanOrEqualTo()
        {

        }

        public string Value
        {
            get
            {
                return Symbols.LessThanOrEqualTo.Tex;
            }
        }

        public string TeXAbbrevitation
        {
            get
            {
                return Symbols.LessThanOrEqualTo.Tex;
            }
        }

        public int LengthOfValue
        {
            get
            {
                return 1;
            }
        }

        public int LengthOfDescription
        {
            get
            {
                return 1;
            }
        }

        public double ConvertedValue
        {
            get
            {
                return value.ConvertedValue;
            }
        }
        /// <summary>
        /// Counts as less-or-equal when ConvertedValue is below value, or above it by less than
        /// precission. For example, 5.0000001 against 5 with precission 1e-6 gives a difference of
        /// 1e-7, so the result is true.
        /// </summary>
        public bool CompareValues(double value, double precission)
        {
            return ConvertedValue < value || ConvertedValue - value < precission;
        }
    }

    public class DocumentLaTeXGreaterThanOrEqualTo : DocumentOperator, IDocumentOperator
    {
        public DocumentLaTeXGreaterThanOrEqualTo()
        {

        }

        public string Value
        {
            get
            {
                return Symbols.GreaterThanOrEqualTo.Tex;
            }
        }

        public string TeXAbbrevitation
        {
            get
            {
                return Symbols.GreaterThanOrEqualTo.Tex;
            }
        }

        /// <summary>
        /// The HTML form of the same symbol, alongside the TeX form above.
        /// </summary>
        public string HtmlAbbrevitation
        {
            get
            {
                return Symbols.GreaterThanOrEqualTo.Html;
            }
        }

        public int LengthOfValue
        {
            get
            {
                return 1;
            }
        }

        public int LengthOfDescription
        {
            get
            {
                return 1;
            }
        }

        public double ConvertedValue
        {
            get
            {
                return value.ConvertedValue;
            }
        }
        public bool CompareValues(double value, double precission)
        {
            // Accepts values above the bound, or below it by less than precission. For example,
            // 9.9995 against 10 with 0.001 gives a shortfall of 0.0005, so the result is true.
            return ConvertedValue > value || value - ConvertedValue < precission;
        }
    }
    /// <summary>
    /// A comparison node that holds both sides itself rather than using an inherited field, and
    /// renders them as "left\geqslant right".
    /// </summary>
    public class DocumentLaTeXGreaterThanOrEqualToTwo : IDocumentOperator
    {
        private readonly IDocumentValue valueL;
        private readonly IDocumentValue valueR;

        public DocumentLaTeXGreaterThanOrEqualToTwo(IDocumentValue valueL, IDocumentValue valueR)
        {
            this.valueL = valueL;
            this.valueR = valueR;
        }

        public string Value
        {
            get
            {
                // The trailing space after \geqslant stops LaTeX from reading the right operand's
                // leading letters as part of the command name.
                return valueL.Value + "\\geqslant " + valueR.Value;
            }
        }
        public string TeXAbbrevitation
        {
            get
            {
                return valueL.TeXAbbrevitation + "\\geqslant " + valueR.TeXAbbrevitation;
            }
        }
        public int LengthOfValue
        {
            get
            {
                return valueL.LengthOfValue + 3 + valueR.LengthOfValue;
            }
        }
        public int LengthOfDescription
        {
            get
            {
                return valueL.LengthOfDescription + 3 + valueR.LengthOfDescription;
            }
        }
        /// <summary>
        /// A relation has no number of its own; the check is done by CompareValues.
        /// </summary>
        public double ConvertedValue => double.NaN;

        public bool CompareValues(double value, double precission)
        {
            // Compares the two stored operands with each other and lets the left side fall short
            // by up to precission. For example, 4.995 against 5 with 0.01 checks 4.995 >= 4.99,
            // which is true.
            return valueL.ConvertedValue >= valueR.ConvertedValue - precission;
        }
    }

    /// <summary>
    /// Raises the operand to a fixed rational exponent, numerator over denominator, shown as a TeX
    /// fraction in a superscript.
    /// </summary>
    public class DocumentLaTeXPowerIntInt : DocumentOperator, IDocumentValue
    {
        private readonly Int32 numerator;
        private readonly Int32 denominator;

        public DocumentLaTeXPowerIntInt(IDocumentValue value, Int32 numerator, Int32 denominator)
        {
            this.value = value;
            this.numerator = numerator;
            this.denominator = denominator;
        }

        public string TeXAbbrevitation
        {
            get
            {
                // For example, numerator 1 and denominator 2 append "^{\frac{1}{2}}".
                return value.TeXAbbrevitation + "^{\\frac{" + numerator.ToString() + "}{" + denominator.ToString() + "}}";
            }
        }

        public string Value
        {
            get
            {
                return value.Value + "^{\\frac{" + numerator.ToString() + "}{" + denominator.ToString() + "}}";
            }
        }

        public int LengthOfValue
        {
            get
            {
                // The width adds one plus the length of the longer exponent digit string. For
                // example, 1/12 adds 1 + 2 = 3.
                return value.LengthOfValue + 1 + Math.Max(numerator.ToString().Length, denominator.ToString().Length);
            }
        }

        public int LengthOfDescription
        {
            get
            {
                return value.LengthOfDescription + 1 + Math.Max(numerator.ToString().Length, denominator.ToString().Length);
            }
        }

        public Double ConvertedValue
        {
            get
            {
                // The cast before dividing keeps the fraction; integer division would turn 1/2
                // into 0 and make every such power 1.
                double x = (double)numerator / denominator;
                return Math.Pow(value.ConvertedValue, x);
            }
        }
    }

    /// <summary>
    /// Places "exp" between the base's text and the power's text, and evaluates the base raised to
    /// the power with Math.Pow.
    /// </summary>
    public class DocumentLaTeXExp : DocumentOperator, IDocumentValue
    {
        private readonly IDocumentValue power;
        public DocumentLaTeXExp(IDocumentValue documentValue, IDocumentValue power)
        {
            this.power = power;
            value = documentValue;
        }

        public string Value
        {
            get
            {
                return value.Value + "exp" + power.Value;
            }
        }

        public string TeXAbbrevitation
        {
            get
            {
                return value.TeXAbbrevitation + "exp" + power.TeXAbbrevitation;
            }
        }

        public int LengthOfValue
        {
            get
            {
                return value.LengthOfValue + 5 + power.LengthOfValue;
            }
        }

        public int LengthOfDescription
        {
            get
            {
                return value.LengthOfDescription + 1 + power.LengthOfDescription;
            }
        }

        public double ConvertedValue
        {
            get
            {
                return Math.Pow(value.ConvertedValue, power.ConvertedValue);
            }
        }
    }

    /// <summary>
    /// Renders base^{power} and evaluates it with Math.Pow.
    /// </summary>
    public class DocumentLaTeXPower : DocumentOperator, IDocumentValue
    {
        private readonly IDocumentValue power;
        public DocumentLaTeXPower(IDocumentValue documentValue, IDocumentValue power)
        {
            this.power = power;
            value = documentValue;
        }

        public string Value
        {
            get
            {
                // Braces are needed because TeX applies ^ to a single token; "x^{10}" keeps both
                // digits raised.
                return value.Value + "^{" + power.Value + "}";
            }
        }

        public string TeXAbbrevitation
        {
            get
            {
                return value.TeXAbbrevitation + "^{" + power.TeXAbbrevitation + "}";
            }
        }

        public int LengthOfValue
        {
            get
            {
                return value.LengthOfValue + 1 + power.LengthOfValue;
            }
        }

        public int LengthOfDescription
        {
            get
            {
                return value.LengthOfDescription + 1 + power.LengthOfValue;
            }
        }

        public double ConvertedValue
        {
            get
            {
                return Math.Pow(value.ConvertedValue, power.ConvertedValue);
            }
        }
    }

    /// <summary>
    /// Renders and evaluates like DocumentLaTeXPower but counts seven extra characters in both
    /// widths.
    /// </summary>
    public class DocumentLaTeXPowerDouble : DocumentOperator, IDocumentValue
    {
        private readonly IDocumentValue power;
        public DocumentLaTeXPowerDouble(IDocumentValue documentValue, IDocumentValue power)
        {
            this.power = power;
            value = documentValue;
        }

        public string Value
        {
            get
            {
                return value.Value + "^{" + power.Value + "}";
            }
        }

        public string TeXAbbrevitation
        {
            get
            {
                return value.TeXAbbrevitation + "^{" + power.TeXAbbrevitation + "}";
            }
        }

        public int LengthOfValue
        {
            get
            {
                return value.LengthOfValue + 7 + power.LengthOfValue;
            }
        }

        public int LengthOfDescription
        {
            get
            {
                return value.LengthOfDescription + 7 + power.LengthOfDescription;
            }
        }

        public double ConvertedValue
        {
            get
            {
                return Math.Pow(value.ConvertedValue, power.ConvertedValue);
            }
        }

    }

    /// <summary>
    /// Renders a square root with \sqrt and evaluates it as the power 0.5, so a negative operand
    /// gives NaN.
    /// </summary>
    public class DocumentLaTeXSqrt : DocumentOperator, IDocumentValue
    {
        public DocumentLaTeXSqrt(IDocumentValue documentValue)
        {
            value = documentValue;
        }

        public string Value
        {
            get
            {
                return "\\sqrt{" + value.Value + "}";
            }
        }

        public string TeXAbbrevitation
        {
            get
            {
                return "\\sqrt{" + value.TeXAbbrevitation + "}";
            }
        }

        public int LengthOfValue
        {
            get
            {
                return value.LengthOfValue + 1;
            }
        }

        public int LengthOfDescription
        {
            get
            {
                return value.LengthOfDescription + 1;
            }
        }

        public double ConvertedValue
        {
            get
            {
                return Math.Pow(value.ConvertedValue, 0.5);
            }
        }
    }

    /// <summary>
    /// Renders e raised to the negated operand and evaluates Math.Exp of the negated value. For
    /// example, a power of 1 gives about 0.3679.
    /// </summary>
    public class DocumentLaTeXExpMinusPower : DocumentOperator, IDocumentValue
    {
        private readonly IDocumentValue power;
        public DocumentLaTeXExpMinusPower(IDocumentValue power)
        {
            this.power = power;
        }

        public string Value
        {
            get
            {
                // The minus sign is part of the template, so the operand supplies only the
                // magnitude of the exponent.
                return "e^{ { -" + power.Value + "} }";
            }
        }

        public string TeXAbbrevitation
        {
            get
            {
                return "e^{ { -" + power.TeXAbbrevitation + "} }";
            }
        }

        public int LengthOfValue
        {
            get
            {
                return 8 + power.LengthOfValue;
            }
        }

        public int LengthOfDescription
        {
            get
            {
                return 8 + power.LengthOfDescription;
            }
        }

        public double ConvertedValue
        {
            get
            {
                return Math.Exp(-power.ConvertedValue);
            }
        }
    }
    /// <summary>
    /// Wraps the operand in square brackets; evaluation passes straight through.
    /// </summary>
    public class DocumentLaTeXbrack : DocumentOperator, IDocumentValue
    {
        public DocumentLaTeXbrack(IDocumentValue value)
        {
            this.value = value;
        }

        public string Value
        {
            get
            {
                // \left and \right make the brackets grow with the content, and the outer spaces
                // keep neighbouring tokens apart.
                return " \\left[ " + value.Value + " \\right] ";
            }
        }

        public string TeXAbbrevitation
        {
            get
            {
                return " \\left[ " + value.TeXAbbrevitation + " \\right] ";
            }
        }

        public int LengthOfValue
        {
            get
            {
                return value.LengthOfValue + 6;
            }
        }

        public int LengthOfDescription
        {
            get
            {
                return value.LengthOfDescription + 6;
            }
        }

        public double ConvertedValue
        {
            get
            {
                return value.ConvertedValue;
            }
        }
    }

    /// <summary>
    /// Wraps the operand in auto-sized parentheses; both widths equal the operand's own, with
    /// nothing added for the parentheses.
    /// </summary>
    public class DocumentLaTeXparen : DocumentOperator, IDocumentValue
    {
        public DocumentLaTeXparen(IDocumentValue value)
        {
            this.value = value;
        }

        public string Value
        {
            get
            {
                return " \\left( " + value.Value + " \\right) ";
            }
        }

        public string TeXAbbrevitation
        {
            get
            {
                return " \\left( " + value.TeXAbbrevitation + " \\right) ";
            }
        }

        public int LengthOfValue
        {
            get
            {
                return value.LengthOfValue;
            }
        }

        public int LengthOfDescription
        {
            get
            {
                return value.LengthOfDescription;
            }
        }

        public double ConvertedValue
        {
            get
            {
                return value.ConvertedValue;
            }
        }
    }

    /// <summary>
    /// Renders absolute-value bars with \lvert and \rvert and evaluates with Math.Abs. For example,
    /// -2.5 gives 2.5.
    /// </summary>
    public class DocumentLaTeXAbs : DocumentOperator, IDocumentValue
    {
        public DocumentLaTeXAbs(IDocumentValue value)
        {
            this.value = value;
        }

        public string Value
        {
            get
            {
                return " \\lvert " + value.Value + " \\rvert ";
            }
        }

        public string TeXAbbrevitation
        {
            get
            {
                return " \\lvert " + value.TeXAbbrevitation + " \\rvert ";
            }
        }

        public int LengthOfValue
        {
            get
            {
                return value.LengthOfValue + 6;
            }
        }

        public int LengthOfDescription
        {
            get
            {
                return value.LengthOfDescription + 6;
            }
        }

        public double ConvertedValue
        {
            get
            {
                return Math.Abs(value.ConvertedValue);
            }
        }
    }

    /// <summary>
    /// Product of two to four operands; unfilled trailing slots stay null.
    /// </summary>
    public class DocumentLaTeXTimes : DocumentOperator, IDocumentValue
    {
        protected readonly IDocumentValue first;
        protected readonly IDocumentValue second;
        protected readonly IDocumentValue third;
        protected readonly IDocumentValue fourth;

        public DocumentLaTeXTimes(IDocumentValue first, IDocumentValue second)
        {
            this.first = first;
            this.second = second;
            this.third = null;
        }

        public DocumentLaTeXTimes(IDocumentValue first, IDocumentValue second, IDocumentValue third)
        {
            this.first = first;
            this.second = second;
            this.third = third;
        }

        public DocumentLaTeXTimes(IDocumentValue first, IDocumentValue second, IDocumentValue third, IDocumentValue fourth)
        {
            this.first = first;
            this.second = second;
            this.third = third;
            this.fourth = fourth;
        }

        public virtual string Value
        {
            get
            {
                // Null slots are skipped, each operand is formatted by GetFormattedString, and
                // empty texts are removed before joining with \times, so no doubled sign appears.
                // For example, 2, -3 and x give 2 \times, then -3 in auto-sized parentheses, then
                // \times x.
                IEnumerable<string> formattedStrings = new[] { first, second, third, fourth }
                    .Where(v => v != null)
                    .Select(GetFormattedString)
                    .Where(s => !string.IsNullOrEmpty(s));

                return string.Join(" \\times ", formattedStrings);
            }
        }

        public virtual string TeXAbbrevitation
        {
            get
            {
                // Abbreviations are joined with a single space, which writes the product as
                // juxtaposition with no \times.
                IEnumerable<string> abbrevs = new[] { first, second, third, fourth }
                    .Where(v => v != null)
                    .Select(v => v.TeXAbbrevitation)
                    .Where(s => !string.IsNullOrEmpty(s));

                return string.Join(" ", abbrevs);
            }
        }

        public int LengthOfValue
        {
            get
            {
                // The width adds a fixed one, two or three for the two-, three- or four-operand
                // forms.
                if (fourth != null)
                {
                    return first.LengthOfValue + 3 + second.LengthOfValue + third.LengthOfValue + fourth.LengthOfValue;
                }

                if (third != null)
                {
                    return first.LengthOfValue + 2 + second.LengthOfValue + third.LengthOfValue;
                }

                return first.LengthOfValue + 1 + second.LengthOfValue;
            }
        }

        public int LengthOfDescription
        {
            get
            {
                if (fourth != null)
                {
                    return first.LengthOfDescription + 3 + second.LengthOfDescription + third.LengthOfDescription +
                           fourth.LengthOfDescription;

                }
                if (third != null)
                {
                    return first.LengthOfDescription + 2 + second.LengthOfDescription + third.LengthOfDescription;
                }
                return first.LengthOfDescription + 1 + second.LengthOfDescription;
            }
        }

        /// <summary>
        /// Negative numeric constants of the three listed types are wrapped in auto-sized
        /// parentheses, so a minus never follows \times bare. A value within 1e-12 of zero, such as
        /// -1e-15, is left bare, as are all other operand types.
        /// </summary>
        private string GetFormattedString(IDocumentValue value)
        {
            if (value.ConvertedValue < 0)
            {
                if (value is DocumentDoubleValue || value is DocumentKConstantValue || value is DocumentConstantValue)
                {
                    if (!Precision.IsZero(value.ConvertedValue, 1.0E-12))
                    {
                        return " \\left( " + value.Value + " \\right) ";
                    }
                }
            }

            return value.Value;
        }

        public double ConvertedValue
        {
            get
            {
                double res = 0;

                // The formula is chosen by the highest filled slot, checking fourth before third.
                if (fourth != null)
                {
                    res = first.ConvertedValue * second.ConvertedValue * third.ConvertedValue * fourth.ConvertedValue;
                }

                else if (third != null)
                {
                    res = first.ConvertedValue * second.ConvertedValue * third.ConvertedValue;
                }
                else
                {
                    res = first.ConvertedValue * second.ConvertedValue;
                }

                return res;
            }
        }
    }

    /// <summary>
    /// Product of two constants whose abbreviation keeps an explicit \times between the symbols
    /// instead of the plain space the base class uses.
    /// </summary>
    public class DocumentLaTeXTimesTwoConstants : DocumentLaTeXTimes
    {
        public DocumentLaTeXTimesTwoConstants(IDocumentValue first, IDocumentValue second)
            : base(first, second)
        {
        }

        public override string TeXAbbrevitation
        {
            get
            {
                return first.TeXAbbrevitation + " \\times " + second.TeXAbbrevitation;
            }
        }
    }

    /// <summary>
    /// Stacked fraction rendered with \dfrac, evaluated as nominator divided by denominator.
    /// </summary>
    public class DocumentLaTeXfraction : DocumentOperator, IDocumentValue
    {
        private readonly IDocumentValue nominator;
        private readonly IDocumentValue denominator;
        public DocumentLaTeXfraction(IDocumentValue nominator, IDocumentValue denominator)
        {
            this.nominator = nominator;
            this.denominator = denominator;
        }

        public string Value
        {
            get
            {
                string n = nominator.Value;
                string d = denominator.Value;

                // An empty side drops the fraction: an empty denominator returns the nominator
                // text, and an empty nominator returns the denominator text.
                if (string.IsNullOrEmpty(d))
                {
                    return n;
                }

                if (string.IsNullOrEmpty(n))
                {
                    return d;
                }

                return " \\dfrac{" + n + "}{" + d + "}";
            }
        }

        /// <summary>
        /// This property and the two after it return empty strings whatever the operands are.
        /// </summary>
        public string HtmlAbbrevitation
        {
            get
            {
                return string.Empty;
            }
        }

        public string Explanation
        {
            get
            {
                return string.Empty;
            }
        }

        public string TeXUnitAbbrevitation
        {
            get
            {
                return string.Empty;
            }
        }

        public string TeXAbbrevitation
        {
            get
            {
                string n = nominator.TeXAbbrevitation;
                string d = denominator.TeXAbbrevitation;

                if (string.IsNullOrEmpty(d))
                {
                    return n;
                }

                if (string.IsNullOrEmpty(n))
                {
                    return d;
                }

                return " \\dfrac{" + n + "}{" + d + "}";
            }
        }

        public int LengthOfValue
        {
            get
            {
                // The width is the wider of the two sides; sides of 4 and 7 give 7.
                return Math.Max(nominator.LengthOfValue, denominator.LengthOfValue);
            }
        }

        public int LengthOfDescription
        {
            get
            {
                return Math.Max(nominator.LengthOfDescription, denominator.LengthOfDescription);
            }
        }

        public double ConvertedValue
        {
            get
            {
                // Plain double division: a zero denominator gives infinity or NaN.
                return nominator.ConvertedValue / denominator.ConvertedValue;
            }
        }
    }
}
