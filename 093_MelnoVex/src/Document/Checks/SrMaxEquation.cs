/*
 * Provides a shared builder for the maximum crack spacing, Sr_max. It chooses one of two
 * expressions from the result's SrMaxFormulaValue and returns the equation and its reference
 * through out parameters instead of adding them. Derived classes supply the two reference tuples
 * and then add the returned equation and reference themselves. The constructor is protected, so
 * the class is only used through subclasses.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;
using System;

namespace MelnoVex.Document.Checks
{
    public class SrMaxEquation : HtmlEquation
    {
        /// <summary>
        /// Only the base HtmlEquation is set up here, and no equation is added.
        /// </summary>
        protected SrMaxEquation(DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
        }

        /// <summary>
        /// Both outputs start as null, and any formula value other than the two handled cases
        /// leaves them null. The caller chooses which reference tuple belongs to each formula. This
        /// method reads variables from its parameter rather than from the Variables property.
        /// </summary>
        public void PresentSrMaxEquation(CrackWidthResultEc2VM crackWidthResultVM, Tuple<string, string> srMax_7_11, Tuple<string, string> srMax_7_14, out DocumentEquationInLine documentEquationInLine, out Tuple<string, string> reference, Variables variables)
        {
            documentEquationInLine = null;
            reference = null;
            switch (crackWidthResultVM.SrMaxFormulaValue)
            {
                case CrackWidthResultEc2VM.SrMaxFormula.eSrMax_7_11:
                    {
                        // This renders Sr_max as a fraction with Fieq over (3.6 · (Ro_p_eff /
                        // Beta)). The constant uses one-digit formatting.
                        documentEquationInLine =
                            new DocumentEquationInLine(
                                                  new DocumentDoubleValue(variables.Variable(EnumVariable.Sr_max), crackWidthResultVM.Sr_max),
                                                  new DocumentLaTeXfraction(
                                                      new DocumentDoubleValue(variables.Variable(EnumVariable.FCTIEFF), crackWidthResultVM.Fieq),
                                                      new DocumentLaTeXparen(
                                                          new DocumentLaTeXTimes(
                                                              new DocumentConstantValue(variables.Variable(EnumVariable.ALPHA_LOWER), 3.6, (int)Constants.OneDigit),
                                                              new DocumentLaTeXDivide(
                                                                   new DocumentDoubleValue(variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff),
                                                                                     new DocumentDoubleValue(variables.Variable(EnumVariable.BETA), crackWidthResultVM.Beta)
                                                                                            )
                                                                              )
                                                              )
                                                            ),
                                                  UnitSystem.NONE);

                        // The reference is the caller's tuple as passed, not a copy built here.
                        reference = srMax_7_11;
                    }
                    break;
                case CrackWidthResultEc2VM.SrMaxFormula.eSrMax_7_14:
                    {
                        // This renders Sr_max = 1.3 · (H − X). For example, H = 400 and X = 100
                        // give 1.3 · 300 = 390.
                        documentEquationInLine =
                            new DocumentEquationInLine(
                                                  new DocumentDoubleValue(variables.Variable(EnumVariable.Sr_max), crackWidthResultVM.Sr_max),
                                                  new DocumentLaTeXTimes(new DocumentConstantValue(variables.Variable(EnumVariable.ALPHA_LOWER), 1.3, (int)Constants.OneDigit),
                                                                         new DocumentLaTeXparen(new DocumentLaTeXMinus(
                                                                             new DocumentDoubleValue(variables.Variable(EnumVariable.H), crackWidthResultVM.H),
                                                                             new DocumentDoubleValue(variables.Variable(EnumVariable.X), crackWidthResultVM.X)))),
                                                  UnitSystem.NONE);


                        reference = srMax_7_14;
                    }
                    break;
            }
        }
    }
}
