/*
 * Renders the fatigue damage accumulation: optional prior damage plus the sum of n_i/N_i over the
 * cycle blocks. It produces both a symbolic sum and an expanded line with one fraction per block.
 * The total is the sum of each block's Di, plus dEdcalc when that is not NaN, capped at 10. The
 * constructor keeps both forms in readonly fields but registers only the expanded one through
 * AddEquation. GetStringEquation joins the symbolic form's TeX with the expanded form's value and
 * unit.
 */
using System.Linq;

namespace MelnoVex.Document.Checks
{
    public class FatigueAccumulationEquation : HtmlEquation
    {
        /// <summary>
        /// Symbolic form, D_E = [dEdcalc +] Σ n_i/N_i, which only GetStringEquation reads.
        /// </summary>
        readonly DocumentEquationInLine _sumaEquationText;
        /// <summary>
        /// Expanded form with one fraction per block. It is the only equation added to the base
        /// list, and GetStringEquation takes its value and unit text.
        /// </summary>
        readonly DocumentEquationInLine _documentValueSumaPlusMembers;

        /// <summary>
        /// Generates the fatigue damage accumulation equation
        /// </summary>
        /// <param name="dEdcalc">Previously calculated damage</param>
        public FatigueAccumulationEquation(double dEdcalc, System.Collections.Generic.IEnumerable<Results.FatigueDataCycles> fatigueDataCycles,
            DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // A NaN dEdcalc means no earlier damage, so it is left out of both the expression and
            // the total. A null sequence gives a total of 0 here, before the early return below.
            var value = fatigueDataCycles?.Sum(x => x.Di) ?? 0;
            var dedcalcDocumentValue = new DocumentDoubleValue(Variables.Variable(EnumVariable.D_ED_CALC), dEdcalc);
            // After this return both readonly fields stay null and GetStringEquation returns an empty string.
            if (fatigueDataCycles == null)
                return;
            // Each Count() and ElementAt call enumerates the sequence again, so it must yield the
            // same blocks in the same order every time. Each fraction pairs NumberOfCycles_ni over
            // NumberOfCycles_Ni, formatted E2.
            var DocumentLaTeXfractionArray = new DocumentLaTeXfraction[fatigueDataCycles.Count()];
            for (var i = 0; i < fatigueDataCycles.Count(); i++)
            {
                DocumentLaTeXfractionArray[i] = new DocumentLaTeXfraction(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.N_I), fatigueDataCycles.ElementAt(i).NumberOfCycles_ni, "E2"),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.NI), fatigueDataCycles.ElementAt(i).NumberOfCycles_Ni, "E2"));
            }
            IDocumentValue l_unity_operator_var = null;
            // One to five cycle blocks are written out in grouped form; any other count is summed
            // term by term.
            switch (fatigueDataCycles.Count())
            {
                case 1:
                    // When dEdcalc is set, it becomes a separate leading plus term before the
                    // fractions. In cases 4 and 5 the trailing two or three fractions sit in an
                    // inner plus group.
                    l_unity_operator_var = double.IsNaN(dEdcalc) ? DocumentLaTeXfractionArray[0] : new DocumentLaTeXPlus(dedcalcDocumentValue, DocumentLaTeXfractionArray[0]);
                    break;
                case 2:
                    l_unity_operator_var = double.IsNaN(dEdcalc) ? new DocumentLaTeXPlus(DocumentLaTeXfractionArray[0], DocumentLaTeXfractionArray[1])
                        : new DocumentLaTeXPlus(dedcalcDocumentValue, new DocumentLaTeXPlus(DocumentLaTeXfractionArray[0], DocumentLaTeXfractionArray[1]));
                    break;
                case 3:
                    l_unity_operator_var = double.IsNaN(dEdcalc) ? new DocumentLaTeXPlus(DocumentLaTeXfractionArray[0], DocumentLaTeXfractionArray[1], DocumentLaTeXfractionArray[2])
                        : new DocumentLaTeXPlus(dedcalcDocumentValue, new DocumentLaTeXPlus(DocumentLaTeXfractionArray[0], DocumentLaTeXfractionArray[1], DocumentLaTeXfractionArray[2]));
                    break;
                case 4:
                    l_unity_operator_var = double.IsNaN(dEdcalc) ? new DocumentLaTeXPlus(DocumentLaTeXfractionArray[0], DocumentLaTeXfractionArray[1], new DocumentLaTeXPlus(DocumentLaTeXfractionArray[2], DocumentLaTeXfractionArray[3]))
                        : new DocumentLaTeXPlus(dedcalcDocumentValue, new DocumentLaTeXPlus(DocumentLaTeXfractionArray[0], DocumentLaTeXfractionArray[1], new DocumentLaTeXPlus(DocumentLaTeXfractionArray[2], DocumentLaTeXfractionArray[3])));
                    break;
                case 5:
                    l_unity_operator_var = double.IsNaN(dEdcalc) ? new DocumentLaTeXPlus(DocumentLaTeXfractionArray[0], DocumentLaTeXfractionArray[1],
                        new DocumentLaTeXPlus(DocumentLaTeXfractionArray[2], DocumentLaTeXfractionArray[3], DocumentLaTeXfractionArray[4]))
                        : new DocumentLaTeXPlus(dedcalcDocumentValue, new DocumentLaTeXPlus(DocumentLaTeXfractionArray[0], DocumentLaTeXfractionArray[1],
                            new DocumentLaTeXPlus(DocumentLaTeXfractionArray[2], DocumentLaTeXfractionArray[3], DocumentLaTeXfractionArray[4])));
                    break;
                default:
                    // Zero blocks also land here. With a NaN dEdcalc nothing is added and D_E = 0
                    // is shown; otherwise the line holds dEdcalc alone. Six or more blocks build a
                    // left-nested chain, ((d + f1) + f2) + ….
                    l_unity_operator_var = double.IsNaN(dEdcalc) ? null : dedcalcDocumentValue;
                    foreach (var fraction in DocumentLaTeXfractionArray)
                        l_unity_operator_var = l_unity_operator_var == null ? (IDocumentValue)fraction : new DocumentLaTeXPlus(l_unity_operator_var, fraction);
                    if (l_unity_operator_var == null)
                        l_unity_operator_var = new DocumentDoubleValue(Variables.Variable(EnumVariable.D_E), 0, "E2");
                    break;
            }
            // Generic term with placeholder values of 1, used only inside the sum sign of the
            // symbolic form.
            var tmpDE = new DocumentLaTeXfraction(
            new DocumentDoubleValue(Variables.Variable(EnumVariable.N_I), 1, "E2"),
            new DocumentDoubleValue(Variables.Variable(EnumVariable.NI), 1, "E2"));

            // Example: Di values of 0.3 and 0.5 with dEdcalc 0.1 give 0.9, and Di values summing
            // to 12 are shown as 10.
            value = double.IsNaN(dEdcalc) ? System.Math.Min(value, 10) : System.Math.Min(value + dEdcalc, 10);
            var udDE = new DocumentDoubleValue(Variables.Variable(EnumVariable.D_E), value, "E2");

            _sumaEquationText = double.IsNaN(dEdcalc) ? new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.D_E), value, "E2"),
            new DocumentLaTeXSuma(tmpDE)) : new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.D_E), value, "E2"),
                new DocumentLaTeXPlus(dedcalcDocumentValue, new DocumentLaTeXSuma(tmpDE)));

            // udDE and the left-hand value in _sumaEquationText are separate objects that carry
            // the same capped total.
            _documentValueSumaPlusMembers = new DocumentEquationInLine(udDE, l_unity_operator_var);
            AddEquation(_documentValueSumaPlusMembers);

        }

        public override string GetStringEquation()
        {
            if (_sumaEquationText == null || _documentValueSumaPlusMembers == null)
                return string.Empty;
            // The result is the symbolic text D_E = [dEdcalc +] Σ n_i/N_i followed by the capped
            // total and its unit. The individual fractions are not part of this string.
            return _sumaEquationText.TeXAbbrevitation + _documentValueSumaPlusMembers.Value + _documentValueSumaPlusMembers.TeXUnitAbbrevitation;
        }
    }

}
