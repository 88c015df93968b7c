/*
 * Prints the lower limit τRdcmin. When Fyd or D is exactly zero, the constructor adds only the
 * stored value and returns early. Otherwise it builds one expression, a constant over γV times the
 * square root of (fck/fyd)·(dg/d), and uses it in a metric equation and, with an extra 0.145
 * factor, in an imperial one. Both paths end with the same clause reference.
 */
using IxveTix;
using MelnoVex.Results;
using MelnoVex.Document;


namespace MelnoVex.Document.Checks
{
    public class TauRdcminEquation : HtmlEquation
    {
        public TauRdcminEquation(ShearResultEC23VM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            ShearItemResultDetailedEC23VM shearItemResultDetailedVM = shearResultVM.ShearCheckVM.ShearDetailedResult;
            // Fyd and D are the denominators of the two fractions inside the root, so this exact
            // equality test keeps a zero denominator out of the printed formula. A tiny non-zero
            // value still takes the full path.
            if (shearItemResultDetailedVM.Fyd == 0 || shearItemResultDetailedVM.D == 0)
            {
                DocumentExpressValue valueresult = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRdcmin), shearResultVM.ShearCheckVM.ShearDetailedResult.TauRdcmin));
                AddEquation(valueresult);
                AddReference("", "8.2.1 (4)");
                return;
            }

            // This single node is shared by both equations below; its leading constant is built
            // from the value 11.0.
            IDocumentValue Taurdcmincalc =
                new DocumentLaTeXTimes(
                    new DocumentLaTeXfraction(
                        new DocumentConstantValue(Variables.Variable(EnumVariable.k_0_66), 11.0, 0),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.GammaV), shearResultVM.ShearCheckVM.ShearDetailedResult.GammaV)),
                    new DocumentLaTeXSqrt(
                       new DocumentLaTeXTimes(
                         new DocumentLaTeXfraction(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Fck), shearResultVM.ShearCheckVM.ShearDetailedResult.Fck),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyd), shearResultVM.ShearCheckVM.ShearDetailedResult.Fyd)),
                         new DocumentLaTeXfraction(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.dg), shearResultVM.ShearCheckVM.ShearDetailedResult.Ddg),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.D), shearResultVM.ShearCheckVM.ShearDetailedResult.D))))
                    );

            // Equation in SI
            DocumentEquationInLine equation = new DocumentEquationInLine(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRdcmin), shearResultVM.ShearCheckVM.ShearDetailedResult.TauRdcmin),
               Taurdcmincalc, UnitSystem.METRIC);
            AddEquation(equation);

            // Equation in USCS
            DocumentEquationInLine equationImp = new DocumentEquationInLine(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRdcmin), shearResultVM.ShearCheckVM.ShearDetailedResult.TauRdcmin),
                new DocumentLaTeXTimes(Taurdcmincalc,
                      new DocumentKConstantValue(Variables.Variable(EnumVariable.k_0_145), "0.145", true)), UnitSystem.IMPERIAL);
            AddEquation(equationImp);
            AddReference("", "8.2.1 (4)");
        }
    }
}
