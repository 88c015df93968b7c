/*
 * Adds the displayed equation for the maximum crack spacing, in one of two forms chosen by the
 * formula the result records. Each form gets the matching reference supplied by the caller. All
 * values on both sides are read from the result, and nothing is computed here.
 */
using System;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class SrMaxEquationOnormAndDin : HtmlEquation
    {
        public SrMaxEquationOnormAndDin(CrackWidthResultEc2VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables,
            Tuple<string, string> srMax_7_11, Tuple<string, string> srMax_7_14) : base(documentSettings, variables)
        {
            // Any other formula value matches no case, so no equation and no reference are added.
            switch (crackWidthResultVM.SrMaxFormulaValue)
            {
                case CrackWidthResultEc2VM.SrMaxFormula.eSrMax_7_11:
                    // Expression tree: Sr_max equals Fieq over a bracket of the constant 3.6 times
                    // Ro_p_eff divided by Beta.
                    var eq1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.eSrMax), crackWidthResultVM.Sr_max),
                        new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.eFieq), crackWidthResultVM.Fieq),
                            new DocumentLaTeXparen(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.eTheta), 3.6, 1),
                                new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(EnumVariable.ero_pef), crackWidthResultVM.Ro_p_eff), new DocumentDoubleValue(Variables.Variable(EnumVariable.ebeta), crackWidthResultVM.Beta))))));
                    AddEquation(eq1);
                    // The two items of the tuple go to AddReference in order.
                    AddReference(srMax_7_11.Item1, srMax_7_11.Item2);
                    break;
                case CrackWidthResultEc2VM.SrMaxFormula.eSrMax_7_14:
                    // Expression tree: Sr_max equals the constant 1.3 times (H minus X). For
                    // example, H = 0.5 and X = 0.2 give a bracket of 0.3 and a product of 0.39.
                    var eq2 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.eSrMax), crackWidthResultVM.Sr_max),
                        new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.eTheta), 1.3, 1),
                            new DocumentLaTeXparen(new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(EnumVariable.eh), crackWidthResultVM.H), new DocumentDoubleValue(Variables.Variable(EnumVariable.ex), crackWidthResultVM.X)))));
                    AddEquation(eq2);
                    AddReference(srMax_7_14.Item1, srMax_7_14.Item2);
                    break;
            }
        }
    }
}
