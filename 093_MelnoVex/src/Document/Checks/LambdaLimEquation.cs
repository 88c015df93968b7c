/*
 * Renders the limiting slenderness formula for one direction. The result Lambda_lim is shown equal
 * to 20·A·B·C divided by the square root of n. A, C and the result come from the chosen direction,
 * while B and n are shared by the whole result. The symbol labels follow the main-axis flag and
 * the direction. The equation is added first and then the subclass's reference hook runs.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class LambdaLimEquationEc : LambdaLimEquation
    {
        public LambdaLimEquationEc(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            AddEquation(secondOrderEffectResultVM, direction);
        }
        protected override void AddReference()
        {
            AddReference("1-1", "5.8.3.1 (1)");
        }
    }

    public class LambdaLimEquationEc23 : LambdaLimEquation
    {
        public LambdaLimEquationEc23(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            AddEquation(secondOrderEffectResultVM, direction);
        }
        protected override void AddReference()
        {
            AddReference("", "O.6 (1)");
        }
    }

    public abstract class LambdaLimEquation : HtmlEquation
    {
        protected abstract void AddReference();

        protected LambdaLimEquation(DocumentSettings documentSettings, Variables variables): base(documentSettings, variables) { }

        protected void AddEquation(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var result = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ;
            var calculationInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;
            // The defaults are the Y labels outside main-axis mode.
            var enumLambdaLim = EnumVariable.Lambda_lim;
            var enumA = EnumVariable.A;
            var enumC = EnumVariable.C;

            // In main-axis mode each label takes its Y or Z main-axis variant. Outside that mode
            // only Z switches, to Lambda_lim_z, A_z and C_z.
            if (calculationInMainAxis)
            {
                enumLambdaLim = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.LambdaLimYMainAxis : EnumVariable.LambdaLimZMainAxis;
                enumA = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.A_yMainAxis : EnumVariable.A_zMainAxis;
                enumC = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.C_yMainAxis : EnumVariable.C_zMainAxis;
            }
            else if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                enumLambdaLim = EnumVariable.Lambda_lim_z;
                enumA = EnumVariable.A_z;
                enumC = EnumVariable.C_z;
            }

            // The tree is Divide(Times(Times(20, A, B), C), Sqrt(n)). The 20 is a constant node
            // labelled OmegaA2. B and SecondOrder_n are read from the whole result, so both
            // directions print the same values for them. Lambda_lim on the left is read from the
            // result, not evaluated from these nodes.
            var equat = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(enumLambdaLim), result.Lambda_lim), new DocumentLaTeXDivide(new DocumentLaTeXTimes(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.OmegaA2), 20), new DocumentDoubleValue(Variables.Variable(enumA), result.A), new DocumentDoubleValue(Variables.Variable(EnumVariable.B), secondOrderEffectResultVM.B)), new DocumentDoubleValue(Variables.Variable(enumC), result.C)), new DocumentLaTeXSqrt(new DocumentDoubleValue(Variables.Variable(EnumVariable.SecondOrder_n), secondOrderEffectResultVM.SecondOrder_n))));
            AddEquation(equat);

            // The reference is added only after the equation, so it appears after it.
            AddReference();
        }
    }
}
