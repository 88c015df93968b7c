/*
 * Renders the slenderness equation lambda = L0 / i for a single direction. All three numbers come
 * from that direction's result, and the printed symbols depend on the main-axis flag and on the
 * direction. The abstract base builds and adds the equation, then calls the abstract AddReference
 * hook. The two subclasses therefore differ only in the pair of reference strings they pass.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class LambdaEquationEc : LambdaEquation
    {
        public LambdaEquationEc(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            AddEquation(secondOrderEffectResultVM, direction);
        }

        protected override void AddReference()
        {
            AddReference("1-1", "5.8.3.2 (1)");
        }
    }

    public class LambdaEquationEc23 : LambdaEquation
    {
        public LambdaEquationEc23(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            AddEquation(secondOrderEffectResultVM, direction);
        }
        protected override void AddReference()
        {
            AddReference("", "O.6 (1)");
        }
    }

    public abstract class LambdaEquation : HtmlEquation
    {
        /// <summary>
        /// Called by AddEquation right after the equation is added, so the reference always follows
        /// the equation. Each subclass forwards its own two strings to the base AddReference
        /// overload.
        /// </summary>
        protected abstract void AddReference();

        protected LambdaEquation(DocumentSettings documentSettings, Variables variables):base(documentSettings, variables) { }

        protected void AddEquation(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            // Any direction other than Y selects DirZ.
            var result = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ;
            var calculationInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;
            // These defaults are the symbols for the Y direction outside main-axis mode. Only the
            // branches below replace them.
            var enumLambda = EnumVariable.Lambda;
            var enumL0 = EnumVariable.L0YCssAxis;
            var enumI = EnumVariable.Gyration_i;

            // In main-axis mode every symbol takes its Y or Z main-axis variant. Outside that mode
            // only Z needs its own symbols: for example, Z gives Lambdaz, L0ZCssAxis and
            // Gyration_iz.
            if (calculationInMainAxis)
            {
                enumLambda = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.LambdaYMainAxis : EnumVariable.LambdaZMainAxis;
                enumL0 = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.L0YMainAxis : EnumVariable.L0ZMainAxis;
                enumI = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.Gyration_i_yMainAxis : EnumVariable.Gyration_i_zMainAxis;
            }
            else if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                enumLambda = EnumVariable.Lambdaz;
                enumL0 = EnumVariable.L0ZCssAxis;
                enumI = EnumVariable.Gyration_iz;
            }

            // The left side shows result.Lambda and the right side shows result.L0 over
            // result.Gyration_i. The quotient is printed as stored and is not recomputed from the
            // two operands.
            var equat = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(enumLambda), result.Lambda), new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(enumL0), result.L0), new DocumentDoubleValue(Variables.Variable(enumI), result.Gyration_i)));
            AddEquation(equat);
            AddReference();
        }
    }
}
