/*
 * Lists the characteristic material values behind the EC23 stress-limitation checks, each added as
 * its own METRIC expression. These are Fyk for a reinforcement table 9.1 line, Fpk and Fp01k for a
 * tendon table 9.1 line, and Fcm for a concrete 9.1 (4) creep line. Each group uses only the first
 * matching line of resultTable. GetStringEquation then joins the collected entries into one
 * string.
 */
using MelnoVex.Results;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
    class StressLimitationVariablesEquationEC23 : HtmlEquation
    {
        public StressLimitationVariablesEquationEC23(List<StressLimitationResultsLineVM> resultTable, ReinforcedCrossSectionVM reinforcedCrossSectionVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            {
                // Reused for each expression; every value is added right after it is built, so the
                // variable only holds the latest one.
                DocumentExpressValue formula = null;

                // The reinforcement material is requested directly by component and owner id and
                // must be a ReinforcementMaterialEcVM.
                var stressLimitationLineResultReinfEC23 = resultTable.Find(x => x is StressLimitationResultsLineEC23VM && ((StressLimitationResultsLineEC23VM)x).CheckType == EStressLimitCheckTypeEC23.eReinf_table_9_1) as StressLimitationResultsLineEC23VM;
                if (stressLimitationLineResultReinfEC23 != null)
                {
                    var componentReinfEC23 = reinforcedCrossSectionVM.GetReinfMaterial(stressLimitationLineResultReinfEC23.IdCompoment, stressLimitationLineResultReinfEC23.OwnerId);
                    // These returns leave the whole constructor, so a missing component or
                    // material in one group also drops every group after it; entries already added
                    // stay.
                    if (componentReinfEC23 == null) return;

                    var materialReinfEC23VM = componentReinfEC23 as ReinforcementMaterialEcVM;

                    if (materialReinfEC23VM == null) return;
                    formula =
                        new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyk), materialReinfEC23VM.Fyk)
                        , IxveTix.UnitSystem.METRIC);


                    AddEquation(formula);
                }

                //add tendon params
                var stressLimitationLineResultTendonEC23 = resultTable.Find(x => x is StressLimitationResultsLineEC23VM && ((StressLimitationResultsLineEC23VM)x).CheckType == EStressLimitCheckTypeEC23.eTendon_table_9_1) as StressLimitationResultsLineEC23VM;
                if (stressLimitationLineResultTendonEC23 != null)
                {
                    // The tendon group adds two entries, Fpk first and then Fp01k.
                    var componentTendonEC23 = reinforcedCrossSectionVM.GetTendonVM(stressLimitationLineResultTendonEC23.IdCompoment, stressLimitationLineResultTendonEC23.OwnerId);
                    if (componentTendonEC23 == null) return;

                    var materialTendonEC23VM = componentTendonEC23.Material as TendonMaterialEcVm;

                    if (materialTendonEC23VM == null) return;
                    formula = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fpk), materialTendonEC23VM.Fpk)
                        , IxveTix.UnitSystem.METRIC);

                    AddEquation(formula);

                    formula =
                      new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fp01k), materialTendonEC23VM.Fp01k),
                          IxveTix.UnitSystem.METRIC);

                    AddEquation(formula);
                }
                //add concrete params
                var stressLimitationLineResultConcreteEC23 = resultTable.Find(x => x is StressLimitationResultsLineEC23VM && ((StressLimitationResultsLineEC23VM)x).CheckType == EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep) as StressLimitationResultsLineEC23VM;

                if (stressLimitationLineResultConcreteEC23 != null)
                {
                    var resultLineFcm = stressLimitationLineResultConcreteEC23 as StressLimitationResultsLineEC23VM;
                    if (resultLineFcm == null) return;
                    // The concrete component is searched in Components by its Id alone, without
                    // the owner id used in the other lookups, and its material must be
                    // ConcreteMaterialEc23Vm.
                    var componentFcm = reinforcedCrossSectionVM.Components.Find(c => c.Id == resultLineFcm.IdCompoment);
                    if (componentFcm == null) return;

                    var materialEC23VM = componentFcm.Material as ConcreteMaterialEc23Vm;

                    if (materialEC23VM == null) return;
                    formula =
                        new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fcm), materialEC23VM.Fcm)
                        , IxveTix.UnitSystem.METRIC);

                    AddEquation(formula);
                }
            }
        }

        /// <summary>
        /// Joins the added entries: two become the first, a TeX semicolon and space, then the
        /// second; one is returned alone; any other count, including none or three and more, gives
        /// an empty string. For example, only a tendon line present yields the Fpk and Fp01k
        /// entries joined this way.
        /// </summary>
        public override string GetStringEquation()
        {
            if (equations.Count == 2)
                return equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[1].GetStringEquation();
            else if (equations.Count == 1)
                return equations[0].GetStringEquation();
            else return string.Empty;
        }
    }
}
