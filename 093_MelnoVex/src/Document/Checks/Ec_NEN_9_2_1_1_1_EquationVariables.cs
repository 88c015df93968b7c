/*
 * Lists the three area values of a MinReinfAreaEC_NEN_VM result as separate named entries and
 * joins them into one string. The constructor adds the entries in the order M, N, design.
 * GetStringEquation reads them back by index 0 to 2 and ends each with a semicolon and a space.
 */
using MelnoVex.Results;
using MelnoVex.Document;
using System.Linq;
using System.Text;

namespace MelnoVex.Document.Checks
{
    public class Ec_NEN_9_2_1_1_1_EquationVariables : HtmlEquation
    {
        public Ec_NEN_9_2_1_1_1_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, bool presentUnitId, DocumentSettings documentSettings, Variables variables)
          : base(documentSettings, variables)
        {
            MinReinfAreaEC_NEN_VM areaEcNenVm = detailingRulesResultVM.Results.Find((c => c is MinReinfAreaEC_NEN_VM)) as MinReinfAreaEC_NEN_VM;
            // Nothing is added when the result is absent. Nothing is added either when Value and
            // LimitValue are both zero and CheckValue is above 1.0, the same case in which
            // Ec_NEN_9_2_1_1_1_Equation shows only the check value. Unlike that equation, this
            // constructor lists zero-valued terms too.
            if (areaEcNenVm == null || Numeric.IsZero(areaEcNenVm.Value) && Numeric.IsZero(areaEcNenVm.LimitValue) && !Numeric.IsLessOrEqual(areaEcNenVm.CheckValue, 1.0))
                return;
            DocumentExpressValue documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.NAs), areaEcNenVm.AsDesignCM_M));
            AddEquation(documentExpressValue);
            documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.NAs_N), areaEcNenVm.AsDesignCM_N));
            AddEquation(documentExpressValue);
            documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.NAs_Design), areaEcNenVm.AsDesign));
            AddEquation(documentExpressValue);
        }

        /// <summary>
        /// Depends on the constructor order: entry 0 is the M area, 1 the N area, 2 the design
        /// area. Each entry's own string is followed by a semicolon and a space, including after
        /// the last one.
        /// </summary>
        public override string GetStringEquation()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex);
            stringBuilder.Append(equations[1].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex);
            stringBuilder.Append(equations[2].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex);
            return stringBuilder.ToString();
        }
    }
}
