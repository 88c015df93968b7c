/*
 * Builds the Sr_max report block and picks the expression from the result's SrMaxFormulaValue. The
 * constructor dispatches at once, so the equation exists as soon as the object is built. Formula
 * 7.11 goes through a virtual method that subclasses can replace, while formula 7.14 is built
 * inline and cannot be overridden. Both paths cite "7.3.4 (3)" under "1-1". Any other formula
 * value adds nothing.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class SrMaxEquationEc2 : HtmlEquation
    {
        public SrMaxEquationEc2(CrackWidthResultEc2VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // This dispatch runs inside the constructor, so an override of SrMaxFormula_7_11
            // executes before any derived constructor body.
            PresentSrMaxFormula(crackWidthResultVM);
        }

        private void PresentSrMaxFormula(CrackWidthResultEc2VM crackWidthResultVM)
        {
            CrackWidthResultEc2VM.SrMaxFormula srMaxFormula = crackWidthResultVM.SrMaxFormulaValue;
            switch (srMaxFormula)
            {
                case CrackWidthResultEc2VM.SrMaxFormula.eSrMax_7_11:
                    SrMaxFormula_7_11(crackWidthResultVM);
                    break;
                // This renders Sr_max = 1.3 · (H − X) and adds its own reference.
                case CrackWidthResultEc2VM.SrMaxFormula.eSrMax_7_14:
                    {
                        DocumentEquationInLine documentEquationInLine =
                        new DocumentEquationInLine(
                                              new DocumentDoubleValue(Variables.Variable(EnumVariable.Sr_max), crackWidthResultVM.Sr_max),
                                              new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.ALPHA_LOWER), 1.3, (int)Constants.OneDigit),
                                                                      new DocumentLaTeXparen(new DocumentLaTeXMinus(
                                                                          new DocumentDoubleValue(Variables.Variable(EnumVariable.H), crackWidthResultVM.H),
                                                                          new DocumentDoubleValue(Variables.Variable(EnumVariable.X), crackWidthResultVM.X)))),
                                              UnitSystem.NONE);

                        AddEquation(documentEquationInLine);

                        AddReference("1-1", "7.3.4 (3)");
                    }
                    break;
            }
        }

        /// <summary>
        /// This renders Sr_max = k3 · C + k1 · k2 · k4 · Fieq / (Ro_p_eff / Beta). For example, k3
        /// = 3.4, C = 25, k1 = 0.8, k2 = 0.5, k4 = 0.425, Fieq = 16, Ro_p_eff = 0.02 and Beta = 1
        /// give 85 + 0.17 · 800 = 221.
        /// </summary>
        protected virtual void SrMaxFormula_7_11(CrackWidthResultEc2VM crackWidthResultVM)
        {
            DocumentEquationInLine documentEquationInLine =
                new DocumentEquationInLine(
                                      new DocumentDoubleValue(Variables.Variable(EnumVariable.Sr_max), crackWidthResultVM.Sr_max),
                                      new DocumentLaTeXPlus(
                                          new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.k3), crackWidthResultVM.K3),
                                                                 new DocumentDoubleValue(Variables.Variable(EnumVariable.C), crackWidthResultVM.C)),
                                          new DocumentLaTeXTimes(
                                              new DocumentLaTeXTimes(
                                                  new DocumentDoubleValue(Variables.Variable(EnumVariable.K1), crackWidthResultVM.K1),
                                                  new DocumentDoubleValue(Variables.Variable(EnumVariable.k2), crackWidthResultVM.K2),
                                                  new DocumentDoubleValue(Variables.Variable(EnumVariable.k4), crackWidthResultVM.K4)
                                                  ),
                                              new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(EnumVariable.FCTIEFF), crackWidthResultVM.Fieq),
                                                                      new DocumentLaTeXparen(
                                                                          new DocumentLaTeXDivide(
                                                                              new DocumentDoubleValue(Variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff),
                                                                              new DocumentDoubleValue(Variables.Variable(EnumVariable.BETA), crackWidthResultVM.Beta))))
                                              )),
                                      UnitSystem.NONE);


            AddEquation(documentEquationInLine);

            AddReference("1-1", "7.3.4 (3)");
        }
    
    }
}
