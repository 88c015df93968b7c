/*
 * Builds the AASHTO torsional resistance line: Tr equals the resistance factor times the nominal
 * Tn, both read from TorsionResultAASHTOVM. It adds one clause reference.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class TrEquation : HtmlEquation
    {
        public TrEquation(TorsionResultAASHTOVM torsionResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // Values are printed as given; UnitSystem.NONE means no unit conversion is
            // shown in this line.
            var documentEquationInLine = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Tr_sw),
                                                                                                                     torsionResultVM.Tr),
                                                                                      new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.T_Factor),
                                                                                                                                  torsionResultVM.ResistanceFactor),
                                                                                                         new DocumentDoubleValue(Variables.Variable(EnumVariable.Tn),
                                                                                                                               torsionResultVM.Tn)), UnitSystem.NONE);
            AddEquation(documentEquationInLine);
            // This passes a single reference argument, whereas the deflection lines pass an empty
            // string plus the clause. For example, factor 0.9 and Tn 100 would show 0.9 × 100
            // beside a Tr of 90.
            AddReference("5.7.2.1-2");
        }
    }
}
