/*
 * Renders the shear resistance as VRd equal to one chosen resistance term plus Vccd plus Vtd,
 * using substituted values from the detailed shear result. It also adds a reference to 6.2.1 (2)
 * of part 1-1. Which term comes first depends on the result's resistance type.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class VRdEquation : HtmlEquation
    {
        public VRdEquation(ShearResultVM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            IDocumentValue lastResistance;

            // Vrdc shows VRdc, Vrdmax shows VRdmax and Vrds shows VRds. Any other type falls back
            // to VRdc, so the equation always has three terms.
            switch (shearResultVM.ShearCheckVM.ShearDetailedResult.ResistanceType)
            {
                case EResistanceType.Vrdc:
                    lastResistance = new DocumentDoubleValue(Variables.Variable(EnumVariable.VRdc), shearResultVM.ShearCheckVM.ShearDetailedResult.VRdc);
                    break;
                case EResistanceType.Vrdmax:
                    lastResistance = new DocumentDoubleValue(Variables.Variable(EnumVariable.VRdmax), shearResultVM.ShearCheckVM.ShearDetailedResult.VRdmax);
                    break;
                case EResistanceType.Vrds:
                    lastResistance = new DocumentDoubleValue(Variables.Variable(EnumVariable.VRds), shearResultVM.ShearCheckVM.ShearDetailedResult.VRds);
                    break;
                default:
                    lastResistance = new DocumentDoubleValue(Variables.Variable(EnumVariable.VRdc), shearResultVM.ShearCheckVM.ShearDetailedResult.VRdc);
                    break;
            }

            // The sum nests to the left as (resistance + Vccd) + Vtd. The left side shows the
            // stored VRd; the right side is built for display only and is not added up here.
            var equation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.VRd), shearResultVM.ShearCheckVM.ShearDetailedResult.VRd),
                new DocumentLaTeXPlus(new DocumentLaTeXPlus(lastResistance, new DocumentDoubleValue(Variables.Variable(EnumVariable.Vccd), shearResultVM.ShearCheckVM.ShearDetailedResult.Vccd)),
                                                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Vtd), shearResultVM.ShearCheckVM.ShearDetailedResult.Vtd)));

            AddEquation(equation);
            AddReference("1-1", "6.2.1 (2)");
        }
    }
}
