/*
 * Prints the stored Ni_1 value from ShearDetailedResult on its own and cites the document and
 * clause that match NiType.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ni1Equation : HtmlEquation
    {
        #region Constructors

        public Ni1Equation(ShearResultVM shearResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            DocumentExpressValue equation = new DocumentExpressValue(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_NI_1), shearResultVM.ShearCheckVM.ShearDetailedResult.Ni_1));

            AddEquation(equation);

            // Each NiType picks a document prefix and a clause. The EN, DIN, BS and UNE Ni1 types
            // cite 6.2.3 (3), Ni1_DIN_2 cites 6.2.3 (103) under DIN 2, and Ni_EN and Ni_DIN cite
            // 6.2.2 (6). There is no default case, so any other NiType value leaves the equation
            // without a reference.
            switch (shearResultVM.ShearCheckVM.ShearDetailedResult.NiType)
            {
                case ENiType.Ni1_EN:
                    AddReference("1-1", "6.2.3 (3)");
                    break;
                case ENiType.Ni1_DIN:
                    AddReference("DIN 1-1", "6.2.3 (3)");
                    break;
                case ENiType.Ni1_DIN_2:
                    AddReference("DIN 2", "6.2.3 (103)");
                    break;
                case ENiType.Ni1_BS:
                    AddReference("BS 1-1", "6.2.3 (3)");
                    break;
                case ENiType.Ni1_UNE:
                    AddReference("UNE 1-1", "6.2.3 (3)");
                    break;
                case ENiType.Ni_EN:
                    AddReference("1-1", "6.2.2 (6)");
                    break;
                case ENiType.Ni_DIN:
                    AddReference("DIN 1-1", "6.2.2 (6)");
                    break;
            }
        }

        #endregion Constructors
    }
}
