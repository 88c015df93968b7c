/*
 * Renders cracking checks as report equations: whether a section cracks, found by comparing the
 * tensile stress with the flexural tensile strength, and crack-width utilisation built from a list
 * of per-part crack-width results. Each class does all its work in its constructor. It builds one
 * inline equation from the values passed in and adds it through AddEquation, so nothing is
 * computed here beyond a signed sum, a difference and a ratio.
 */
using IxveTix;
namespace MelnoVex.Document.Checks
{
    using MelnoVex.Results;
    using System.Linq;

    public class CrackOccursEquationEC23 : HtmlEquation
    {
        public CrackOccursEquationEC23(double sigmaCt, double fctm_fl, string combiName, string extremeName, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // When both stresses are zero the constructor returns before adding anything, so the
            // block stays empty instead of showing a comparison of two zeros.
            if (sigmaCt.IsZero() && fctm_fl.IsZero())
            {
                return;
            }
            // The combination suffix is empty by default and becomes " - " plus the name only for
            // a non-empty name, so a null or empty name adds no dangling dash.
            var comboName = new VALTETIAStringDoesNotTranslate("");
            if (!string.IsNullOrEmpty(combiName))
            {
                comboName = new VALTETIAStringDoesNotTranslate(" - " + combiName);
            }

            // The comparison is strict: equal values such as 3.0 and 3.0 fall through to the
            // not-cracked branch, while 3.2 against 3.0 reports the section as cracked.
            if (sigmaCt > fctm_fl)
            {
                var eq1 = new DocumentInequationInLineWithSuffix(
                    new DocumentDoubleValue(variables.Variable(EnumVariable.sigmact),
                     sigmaCt),
                    new DocumentLaTeXGreater(),
                    new DocumentDoubleValue(variables.Variable(EnumVariable.Fctm_fl),
                     fctm_fl),
                    new VALTETIAStringItConsistsOf(new System.Collections.Generic.List<VALTETIAString>()
                    { new VALTETIAStringTranslate("GUI_SectionIsCracked"),comboName }), UnitSystem.NONE);
                this.AddEquation(eq1);
                // Returning here ensures that only one of the two inequalities reaches the output.
                return;
            }
            var eq2 = new DocumentInequationInLineWithSuffix(
                    new DocumentDoubleValue(variables.Variable(EnumVariable.sigmact),
                     sigmaCt),
                    new DocumentLaTeXLessThanOrEqualTo(),
                    new DocumentDoubleValue(variables.Variable(EnumVariable.Fctm_fl),
                     fctm_fl),
                    new VALTETIAStringItConsistsOf(new System.Collections.Generic.List<VALTETIAString>()
                    { new VALTETIAStringTranslate("GUI_SectionIsNotCracked"),comboName }), UnitSystem.NONE);
            this.AddEquation(eq2);
        }
    }


    public class CrackUtEquationEC23 : HtmlEquation
    {
        public CrackUtEquationEC23(CrackWidthResultEC23VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables, bool isPrestressed) : base(documentSettings, variables)
        {
            // An empty result list ends construction early, which also keeps the [0] lookups below
            // from running on no data.
            if (!crackWidthResultVM.CrackWidthOneResultEC23.Any()) return;
            double result = 0;
            EnumVariable text;
            // Entries are summed with a sign set by AddCwRes: for 0.25 (added) and 0.05
            // (subtracted) the total is 0.20.
            foreach (CrackWidthOneResultEC23VM crackWidthOne in crackWidthResultVM.CrackWidthOneResultEC23)
            {
                if (crackWidthOne.AddCwRes)
                {
                    result += crackWidthOne.Wkcal;
                } else
                {
                    result -= crackWidthOne.Wkcal;
                }
            }
            text = EnumVariable._w_k_1;
            // Prestressed sections label the total with the second w_k variable and other sections
            // with the first; the value shown is the same either way.
            if (isPrestressed) text = EnumVariable._w_k_2;
            // Utilisation divides the signed total by the limit of the first entry only. With a
            // total of 0.20 and a limit of 0.3 it shows about 0.667, beside the fraction passed
            // through AppendPercentageFactor.
            var eq1 = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Ut),
                result/ crackWidthResultVM.CrackWidthOneResultEC23[0].Wcal_lim),
                HtmlEquation.AppendPercentageFactor(variables, new DocumentLaTeXfraction(
                 new DocumentDoubleValue(Variables.Variable(text),
                    result),
                 new DocumentDoubleValue(Variables.Variable(EnumVariable.wk_lim1),
                    crackWidthResultVM.CrackWidthOneResultEC23[0].Wcal_lim))));
            this.AddEquation(eq1);
        }

    }

    public class CrackUtShortEquationEC23 : HtmlEquation
    {
        public CrackUtShortEquationEC23(CrackWidthResultEC23VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables, bool isPrestressed) : base(documentSettings, variables)
        {
            double wkRes02 = 0;
            // The middle entry is subtracted only when the list holds exactly three entries; with
            // any other count wkRes02 stays 0.
            if (crackWidthResultVM.CrackWidthOneResultEC23.Count == 3) wkRes02 = crackWidthResultVM.CrackWidthOneResultEC23[1].Wkcal;
            // The first entry is read without a count check, so the list is expected to hold at
            // least one result.
            double wkRes1 = (crackWidthResultVM.CrackWidthOneResultEC23[0].Wkcal) - (wkRes02);
            // Example: entries of 0.30, 0.10 and a third, with a limit of 0.4, give 0.20 and a
            // utilisation of 0.5. With only two entries the result is 0.30/0.4 = 0.75.
            double wkRes2 = (wkRes1) / (crackWidthResultVM.CrackWidthOneResultEC23[0].Wcal_lim);

            var eq1 = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Ut),
                wkRes2),
                HtmlEquation.AppendPercentageFactor(variables, new DocumentLaTeXfraction(
                 new DocumentDoubleValue(Variables.Variable(EnumVariable._w_k_3),
                    wkRes1),
                 new DocumentDoubleValue(Variables.Variable(EnumVariable.wk_lim1),
                    crackWidthResultVM.CrackWidthOneResultEC23[0].Wcal_lim))));
            this.AddEquation(eq1);
        }

    }
}
