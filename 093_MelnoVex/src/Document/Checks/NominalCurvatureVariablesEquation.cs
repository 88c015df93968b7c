/*
 * Lists the input values of the nominal curvature method as separate expressions. Fck comes first,
 * then the One_r0 value for each direction whose flag is set by EvaluateNominalCurvature and for
 * which PresentBaseCurvature agrees. Subclasses decide through PresentBaseCurvature whether a
 * direction's One_r0 is shown, and may extend PresentEquations. GetStringEquation renders the
 * collected equations with the string builder helper.
 */
using MelnoVex;
using MelnoVex.Results;
using MelnoVex.Document;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public abstract class NominalCurvatureVariablesEquation : HtmlEquation
    {
        protected NominalCurvatureVariablesEquation(DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
        }

        /// <summary>
        /// Presents nominal curvature equations  (description).
        /// </summary>
        /// <param name="secondOrderEffectResultVM"></param>
        protected virtual void PresentEquations(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {

            DocumentExpressValue fck = new DocumentExpressValue(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Fck),
                secondOrderEffectResultVM.Fck), UnitSystem.NONE);
            AddEquation(fck);

            // EvaluateNominalCurvature is called once per flag. A direction appears only when its
            // flag is set, so with neither flag set only Fck is shown.
            bool hasDirectionY = secondOrderEffectResultVM.EvaluateNominalCurvature().HasFlag(ENominalCurvatures.DirectionY);
            bool hasDirectionZ = secondOrderEffectResultVM.EvaluateNominalCurvature().HasFlag(ENominalCurvatures.DirectionZ);
            // For a main axis calculation, the labels One_r0_y2 and One_r0_z2 are used instead of
            // One_r0_y and One_r0_z; the values are the same DirY and DirZ One_r0 fields.
            bool l0Base = secondOrderEffectResultVM.CalculationInMainAxis;

            if (hasDirectionY && PresentBaseCurvature(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y))
            {
                fck = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(l0Base ? EnumVariable.One_r0_y2 : EnumVariable.One_r0_y),
                    secondOrderEffectResultVM.DirY.One_r0), UnitSystem.NONE);
                AddEquation(fck);
            }

            if (hasDirectionZ && PresentBaseCurvature(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z))
            {
                fck = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(l0Base ? EnumVariable.One_r0_z2 : EnumVariable.One_r0_z),
                    secondOrderEffectResultVM.DirZ.One_r0), UnitSystem.NONE);
                AddEquation(fck);
            }


        }

        protected abstract bool PresentBaseCurvature(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction);

        public override string GetStringEquation()
        {
            return GetStringEquationUsingStringBuilder(equations);
        }
    }
}
