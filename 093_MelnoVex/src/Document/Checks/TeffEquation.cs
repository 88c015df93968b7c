/*
 * Adds the effective thickness Teff of the EC23 result either as the full max expression or as a
 * bare value, then adds the reference. When AslDistance is NaN, nothing at all is added.
 */
using System;
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class TeffEquation : HtmlEquation
    {
        public TeffEquation(TorsionResultEC23VM torsionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            PresentTeffFormula(torsionResultVM);
        }

        private void PresentTeffFormula(TorsionResultEC23VM torsionResultVM)
        {
            // A NaN AslDistance returns before the reference too, which leaves the equation block
            // empty.
            if (double.IsNaN(torsionResultVM.AslDistance))
            {
                return;
            }
            // Example: an Area of 200000 and a Perimeter of 2000 give 100, and an AslDistance of
            // 60 gives 120, so the default is 120.
            double defaltTef = Math.Max(torsionResultVM.Area / torsionResultVM.Perimeter, 2*torsionResultVM.AslDistance);
            // The max formula is shown only when the stored Teff matches that default within
            // 1e-06; any other Teff, such as 150, is printed on its own.
            if (Numeric.AreEquals(torsionResultVM.Teff, defaltTef, 1e-06))
            {
                var fraction = new DocumentLaTeXfraction(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.ConcreteArea), torsionResultVM.Area), new DocumentDoubleValue(this.Variables.Variable(EnumVariable.ConcretePerimeter), torsionResultVM.Perimeter));
                var convert = new DocumentLaTeXTimes(fraction, new DocumentKConstantValue(this.Variables.Variable(EnumVariable.Constant), "1000000", true));
                var twoAslDistance = new DocumentLaTeXTimes(new DocumentConstantValue(this.Variables.Variable(EnumVariable.Constant), 2, 0), new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Asl_distance), torsionResultVM.AslDistance));
                DocumentEquationInLine std = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Teff), defaltTef), new DocumentLaTeXMax(convert, twoAslDistance), UnitSystem.NONE);
                AddEquation(std);
            } else
            {
                DocumentExpressValue expression = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Teff), torsionResultVM.Teff), UnitSystem.NONE);
                AddEquation(expression);
            }
            // Both branches reach this line, so each shown form gets the reference.
            AddReference(string.Empty);
        }
    }
}
