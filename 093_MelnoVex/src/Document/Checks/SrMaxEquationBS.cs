/*
 * Changes the Sr_max block from SrMaxEquationEc2 in one way. For formula 7.11 it uses the nominal
 * cover Cnom in place of C and cites "7.3.4 (101)" instead of "7.3.4 (3)". Formula 7.14 and the
 * choice between formulas come unchanged from the base class.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class SrMaxEquationBS : SrMaxEquationEc2
    {
        /// <summary>
        /// The constructor body is empty. All work happens in the base constructor, which calls the
        /// override below.
        /// </summary>
        public SrMaxEquationBS(CrackWidthResultEc2VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(crackWidthResultVM, documentSettings, variables)
        {

        }

        /// <summary>
        /// This override is called from the SrMaxEquationEc2 constructor before this class's
        /// constructor body runs. It must therefore rely only on its argument and on members of the
        /// base class. It renders Sr_max = k3 · Cnom + k1 · k2 · k4 · Fieq / (Ro_p_eff / Beta).
        /// </summary>
        protected override void SrMaxFormula_7_11(CrackWidthResultEc2VM crackWidthResultVM)
        {
            DocumentEquationInLine documentEquationInLine =
                new DocumentEquationInLine(
                                      new DocumentDoubleValue(Variables.Variable(EnumVariable.Sr_max), crackWidthResultVM.Sr_max),
                                      new DocumentLaTeXPlus(
                                          new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.k3), crackWidthResultVM.K3),
                                                                 new DocumentDoubleValue(Variables.Variable(EnumVariable.CNOM), crackWidthResultVM.Cnom)),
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

            // The reference replaces the base one. Base.SrMaxFormula_7_11 is not called, so only
            // this equation and this reference are added.
            AddReference("1-1", "7.3.4 (101)");
        }
    }
}
