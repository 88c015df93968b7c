/*
 * Shows the minimum eccentricity for one direction, but only when the direction result marks it as
 * used; otherwise nothing is added, not even a reference. If the result carries nonconformity
 * N501, only the stored value is shown, tagged for metric. Otherwise the equation max(h/30, 0.02)
 * is shown with the stored value on the left.
 */
using IxveTix;

using System.Linq;

namespace MelnoVex.Document.Checks
{
    public class EdMinEquationEc23 : HtmlEquation
    {
        public EdMinEquationEc23(Results.SecondOrderEffectResultVM secondOrderEffectResultVM,
            Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
            DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            var varEdmin = EnumVariable.SecondOrderEdmin;
            var varH = EnumVariable.SectionSizeHeight;
            // Y is the default; for Z both the symbols and the direction result are replaced. The
            // direction result must be the EC23 subtype for IsEdMinUsed, EdMin and CssHeight.
            var secondOrderEffectResultDirVm = secondOrderEffectResultVM.DirY as Results.SecondOrderEffectResultDirectionEC23VM;
            if (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                varEdmin = EnumVariable.SecondOrderEdmin_Z;
                varH = EnumVariable.SectionSizeHeight_Z;
                secondOrderEffectResultDirVm = secondOrderEffectResultVM.DirZ as Results.SecondOrderEffectResultDirectionEC23VM;
            }
            
            var secondOrderEffectResultDirEc23Vm = secondOrderEffectResultDirVm;
            if (!secondOrderEffectResultDirEc23Vm.IsEdMinUsed)
                return;

            if (secondOrderEffectResultVM.Nonconformities.Any(c => c.Id == Nonconformities.ENonconformityId.N501))
            {
                var equEdmin = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(varEdmin),
                    secondOrderEffectResultDirEc23Vm.EdMin), UnitSystem.METRIC);
                AddEquation(equEdmin);

            }
            else
            {
                // Example: h = 0.45 gives 0.45/30 = 0.015, so the max picks 0.02. With h = 0.9 it
                // gives 0.03, which exceeds 0.02.
                var equEdmin = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(varEdmin),
                        secondOrderEffectResultDirEc23Vm.EdMin),
                    new DocumentLaTeXMax(
                        new DocumentLaTeXDivide(
                            new DocumentDoubleValue(Variables.Variable(varH),
                                secondOrderEffectResultDirEc23Vm.CssHeight),
                            new DocumentConstantValue(Variables.Variable(EnumVariable.Thousand), 30)),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Constant_0_02), 0.02)));
                AddEquation(equEdmin);
            }
            // Both branches reach this line, so the reference follows either form.
            AddReference("", "8.1.1 (5)");
        }
    }
}
