/*
 * Renders the inequality lambda < lambda_lim for one direction, using the values stored in that
 * direction's result. The symbols are chosen the same way as in the slenderness equation: by
 * main-axis flag, then by direction. The subclasses accept the narrower result types
 * SecondOrderEffectResultECVM and SecondOrderEffectResultEC23VM but pass them to CreateEquation,
 * which reads only base members. After adding the inequality, CreateEquation calls the abstract
 * AddReference hook.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class LambdaLessLambdaLimEquationEc : LambdaLessLambdaLimEquation
    {
        public LambdaLessLambdaLimEquationEc(SecondOrderEffectResultECVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            CreateEquation(secondOrderEffectResultVM, direction);
        }
        protected override void AddReference()
        {
            base.AddReference("1-1", "5.8.3.1 (1)");
        }
    }

    public class LambdaLessLambdaLimEquationEc23 : LambdaLessLambdaLimEquation
    {
        public LambdaLessLambdaLimEquationEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            CreateEquation(secondOrderEffectResultVM, direction);
        }
        protected override void AddReference()
        {
            AddReference("", "O.6 (1)");
        }
    }

    public abstract class LambdaLessLambdaLimEquation : HtmlEquation
    {
        /// <summary>
        /// Invoked at the end of CreateEquation, so whatever reference a subclass adds appears
        /// after the inequality.
        /// </summary>
        protected abstract void AddReference();

        protected LambdaLessLambdaLimEquation(DocumentSettings documentSettings, Variables variables): base(documentSettings, variables) { }

        protected void CreateEquation(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var result = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ;
            var calculationInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;
            // The defaults apply to Y outside main-axis mode. For Z outside that mode they become
            // Lambdaz and Lambda_lim_z.
            var enumLambda = EnumVariable.Lambda;
            var enumLambdaLim = EnumVariable.Lambda_lim;

            // For example, main-axis mode with Z gives LambdaZMainAxis and LambdaLimZMainAxis.
            if (calculationInMainAxis)
            {
                enumLambda = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.LambdaYMainAxis : EnumVariable.LambdaZMainAxis;
                enumLambdaLim = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.LambdaLimYMainAxis : EnumVariable.LambdaLimZMainAxis;
            }
            else if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                enumLambda = EnumVariable.Lambdaz;
                enumLambdaLim = EnumVariable.Lambda_lim_z;
            }

            // The less-than node sits between result.Lambda and result.Lambda_lim. The two values
            // are printed as stored and are not compared here.
            var equat = new DocumentInequationInLine(new DocumentDoubleValue(Variables.Variable(enumLambda), result.Lambda), new DocumentLaTeXLess(), new DocumentDoubleValue(Variables.Variable(enumLambdaLim), result.Lambda_lim));
            AddEquation(equat);
            AddReference();
        }
    }
}
