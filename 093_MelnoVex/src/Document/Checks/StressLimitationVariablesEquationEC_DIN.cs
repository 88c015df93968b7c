/*
 * Adds tendon material values for the DIN variant of the Eurocode stress-limitation report, after
 * the base StressLimitationVariablesEquationEC has added its own. For the first DIN result line it
 * finds the post-tensioned tendon with matching component and owner ids. It shows Fpk as FtkTdm
 * unless a k5 line exists, then shows Fp01k. The two constructors do the same work, one from a
 * result view model and one from a bare list of result lines. Any missing piece ends the
 * constructor with nothing added here.
 */
using System.Collections.Generic;
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class StressLimitationVariablesEquationEC_DIN : StressLimitationVariablesEquationEC
    {
        public StressLimitationVariablesEquationEC_DIN(ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            StressLimitationResultVM stressLimitationResultVM,
            DocumentSettings documentSettings, Variables variables) : base(reinforcedCrossSectionVM,
            stressLimitationResultVM, documentSettings, variables)
        {
            // When the result is an ECVM with a MaximumStressingForce, this constructor adds
            // nothing beyond what the base produced.
            if (stressLimitationResultVM is StressLimitationResultECVM ec &&
                ec.MaximumStressingForce != null)
                return;
            // Only the first line of type StressLimitationResultsLineEC_DIN_VM is used; with none,
            // nothing is added.
            var resultLine = stressLimitationResultVM.ResultTable
                    .Find(x => x is StressLimitationResultsLineEC_DIN_VM) as
                StressLimitationResultsLineEC_DIN_VM;

            if (resultLine != null)
            {
                //Выбираем конструктивный элемент
                var tendon = reinforcedCrossSectionVM.PostTendons.Find(c =>
                    c.Id == resultLine.IdCompoment && c.OwnerId == resultLine.OwnerId);

                // The tendon must match on both Id and OwnerId. No match, or a material that is
                // not TendonMaterialEcVm, ends the constructor.
                if (tendon == null)
                    return;
                
                var tendonMaterial = tendon.Material as TendonMaterialEcVm;

                if (tendonMaterial == null)
                    return;

                DocumentExpressValue docTensionValue = null;
                
                // When a k5 line is present, K5_Equation shows FtkTdm through its back-computed
                // value. Fpk is therefore added here only when no such line exists, so the
                // variable does not appear twice.
                if (stressLimitationResultVM.ResultTable.Find(x =>
                        x is StressLimitationResultsLineECVM &&
                        (x as StressLimitationResultsLineECVM).CheckType ==
                        EStressLimitCheckTypeEC.e7_2_5_k5) == null)
                {
                    //Нормативное значение ndash;прочности на растяжение напрягаемой арматуры
                    docTensionValue = new DocumentExpressValue(
                        new DocumentDoubleValue(
                            Variables.Variable(EnumVariable.FtkTdm), tendonMaterial.Fpk));
                    AddEquation(docTensionValue);
                }
                
                //Нормативное значение 0,1 %-го условного предела текучести напрягаемой арматуры
                docTensionValue = new DocumentExpressValue(
                    new DocumentDoubleValue(
                        Variables.Variable(EnumVariable.Fp01k), tendonMaterial.Fp01k));
                // Fp01k is added in either case, after FtkTdm when that one is shown.
                AddEquation(docTensionValue);
            }
        }

        public StressLimitationVariablesEquationEC_DIN(ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            List<StressLimitationResultsLineVM> resultTable,
            DocumentSettings documentSettings, Variables variables) : base(resultTable, documentSettings, variables)
        {
            // Follows the same steps as the first constructor but skips the MaximumStressingForce
            // check. It also accepts a null reinforcedCrossSectionVM, in which case nothing is
            // added beyond the base.
            var resultLine = resultTable.Find(x => x is StressLimitationResultsLineEC_DIN_VM) as
                StressLimitationResultsLineEC_DIN_VM;

            if (resultLine != null && reinforcedCrossSectionVM != null)
            {
                //Выбираем конструктивный элемент
                var tendon = reinforcedCrossSectionVM.PostTendons.Find(c =>
                    c.Id == resultLine.IdCompoment && c.OwnerId == resultLine.OwnerId);

                if (tendon == null)
                    return;

                var tendonMaterial = tendon.Material as TendonMaterialEcVm;
                if (tendonMaterial == null)
                    return;

                DocumentExpressValue docTensionValue = null;

                // The k5 test looks in the same list, so Fpk is shown here only when no e7_2_5_k5
                // line exists.
                if (resultTable.Find(x =>
                        x is StressLimitationResultsLineECVM &&
                        (x as StressLimitationResultsLineECVM).CheckType ==
                        EStressLimitCheckTypeEC.e7_2_5_k5) == null)
                {
                    //Нормативное значение ndash;прочности на растяжение напрягаемой арматуры
                    docTensionValue = new DocumentExpressValue(
                        new DocumentDoubleValue(
                            Variables.Variable(EnumVariable.FtkTdm), tendonMaterial.Fpk));
                    AddEquation(docTensionValue);
                }

                //Нормативное значение 0,1 %-го условного предела текучести напрягаемой арматуры
                docTensionValue = new DocumentExpressValue(
                    new DocumentDoubleValue(
                        Variables.Variable(EnumVariable.Fp01k), tendonMaterial.Fp01k));
                AddEquation(docTensionValue);
            }
        }
    }
}
