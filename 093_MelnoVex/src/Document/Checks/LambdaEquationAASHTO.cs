/*
 * Renders the slenderness check as one inline inequation, λ = l0 / r, and compares it with one of
 * three right-hand sides. The first is a fixed 100. The second, for braced systems, is 34 −
 * 12·M1/M2. The third, otherwise, is the stored limit slenderness. The l0 and r symbols are passed
 * in by the caller, and every number shown is a stored result value that is not recomputed here.
 */
using IxveTix;
using MelnoVex.Results;
namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Show equation to calculate lambda
    /// </summary>
    public class LambdaEquationAASHTO : HtmlEquation
    {
        public LambdaEquationAASHTO(Results.SecondOrderEffectResultDirectionAASHTOVM directionResultVM,
            EnumVariable l0, EnumVariable r, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The left side displays Slenderness as λ and shows it equal to EffectiveLength over
            // RatioOfGyration, using the l0 and r symbols supplied by the caller.
            var firstPart = new DocumentEquationAbbValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.lambda), directionResultVM.Slenderness),
             new DocumentLaTeXfraction(new DocumentDoubleValue(this.Variables.Variable(l0), directionResultVM.EffectiveLength),
                new DocumentDoubleValue(this.Variables.Variable(r), directionResultVM.RatioOfGyration)), UnitSystem.NONE);
            // Every branch below assigns this before AddEquation, so exactly one inequation is
            // added.
            DocumentInequationInLine equation;
            // This test runs first, so a slenderness of 100 or more is shown against 100 whatever
            // the bracing. For example, λ = 120 displays "≥ 100".
            if (Numeric.IsMoreOrEqual(directionResultVM.Slenderness, 100.0))
            {
                var documentValuePhi = new DocumentConstantValue(Variables.Variable(EnumVariable.phi), 100, 1);
                equation = new DocumentInequationInLine(firstPart, new DocumentLaTeXGreaterThanOrEqualTo(),
                            documentValuePhi, UnitSystem.NONE);
            }
            else if (directionResultVM.BracesSystem == EBracedSystem.Braced)
            {
                // ()
                var documentValueDividePart = new DocumentLaTeXMinus(new DocumentConstantValue(Variables.Variable(EnumVariable.phi), 34, 1), new DocumentLaTeXTimes
                  (new DocumentConstantValue(Variables.Variable(EnumVariable.phi), 12, 1),
                  new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.M01), directionResultVM.M1),
                  new DocumentDoubleValue(Variables.Variable(EnumVariable.M02), directionResultVM.M2))));
                // The relation sign comes from comparing Slenderness with LimitSlenderness. The
                // right side, however, displays the expression 34 − 12·M1/M2, built from the
                // stored M1 and M2 and not evaluated here.
                if (Numeric.IsLess(directionResultVM.Slenderness, directionResultVM.LimitSlenderness))
                {
                    equation = new DocumentInequationInLine(firstPart, new DocumentLaTeXLess(), documentValueDividePart, UnitSystem.NONE);
                }
                else
                {
                    equation = new DocumentInequationInLine(firstPart, new DocumentLaTeXGreaterThanOrEqualTo(), documentValueDividePart, UnitSystem.NONE);
                }
            }
            else
            {
                // {[]}
                var documentValueDividePart = new DocumentConstantValue(Variables.Variable(EnumVariable.phi), directionResultVM.LimitSlenderness, 0);
                // For systems that are not braced, the right side is LimitSlenderness itself, so
                // the displayed number and the tested limit are the same value.
                if (Numeric.IsLess(directionResultVM.Slenderness, directionResultVM.LimitSlenderness))
                {
                    equation = new DocumentInequationInLine(firstPart, new DocumentLaTeXLess(), documentValueDividePart, UnitSystem.NONE);
                }
                else
                {
                    equation = new DocumentInequationInLine(firstPart, new DocumentLaTeXGreaterThanOrEqualTo(), documentValueDividePart, UnitSystem.NONE);
                }
            }
            AddEquation(equation);
            // The reference is added once, after whichever inequation was chosen.
            AddReference("5.6.4.3");
        }
    }
}
