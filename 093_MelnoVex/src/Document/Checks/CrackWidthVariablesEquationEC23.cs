/*
 * Lists the input variables of a crack-width check as a sequence of single-value lines, in the
 * order they are added. SigmaCt comes from the overall result; every other value comes from the
 * single result passed separately, which the constructor does not tie to any entry of the overall
 * list. Rendering goes through the base class string-builder method over the accumulated
 * equations.
 */
using MelnoVex.Results;
using IxveTix;
namespace MelnoVex.Document.Checks
{
    public class CrackWidthVariablesEquationEC23 : HtmlEquation
    {
        public CrackWidthVariablesEquationEC23(CrackWidthResultEC23VM crackWidthResultVM, CrackWidthOneResultEC23VM crackWidthOneResultEC23, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // SigmaCt is shown when it or Fctm_fl is non-zero; only when both are zero by
            // Numeric's comparison is the line left out, whether or not the section is cracked.
            if (!Numeric.IsZero(crackWidthResultVM.SigmaCt) || !Numeric.IsZero(crackWidthResultVM.Fctm_fl))
            {
                DocumentExpressValue eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaCt), crackWidthResultVM.SigmaCt), UnitSystem.NONE);
                AddEquation(eq);
            }

            // The remaining lines appear only for a cracked section; an uncracked one shows at
            // most the SigmaCt line.
            if (crackWidthResultVM.IsCracked)
            {
                DocumentExpressValue eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fct_eff), crackWidthOneResultEC23.Fct_eff), UnitSystem.NONE);
                AddEquation(eq);
                
                // The same eq variable is reused for each line; each instance is handed to
                // AddEquation before eq is reassigned.
                eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaS), crackWidthOneResultEC23.SigmaS), UnitSystem.NONE);
                AddEquation(eq);

                eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Kt), crackWidthOneResultEC23.Kt), UnitSystem.NONE);
                AddEquation(eq);

                // Steel areas are listed only when positive, so a section without reinforcing or
                // without prestressing steel omits that line while the rest of the order is kept.
                if (crackWidthOneResultEC23.As > 0)
                {
                    eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.As), crackWidthOneResultEC23.As), UnitSystem.NONE);
                    AddEquation(eq);
                }

                if (crackWidthOneResultEC23.Ap > 0)
                {
                    eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ap), crackWidthOneResultEC23.Ap), UnitSystem.NONE);
                    AddEquation(eq);
                }

                eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac_eff), crackWidthOneResultEC23.Ac_eff), UnitSystem.NONE);
                AddEquation(eq);

                eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.alpha_e), crackWidthOneResultEC23.Alpha_e), UnitSystem.NONE);
                AddEquation(eq);
                
                eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.C), crackWidthOneResultEC23.C), UnitSystem.NONE);
                AddEquation(eq);

                eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fi), crackWidthOneResultEC23.GroupFi), UnitSystem.NONE);
                AddEquation(eq);

                eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Kfl), crackWidthOneResultEC23.Kfl), UnitSystem.NONE);
                AddEquation(eq);

                eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Kb), crackWidthOneResultEC23.Kb), UnitSystem.NONE);
                AddEquation(eq);

                eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Kw), crackWidthOneResultEC23.Kw), UnitSystem.NONE);
                AddEquation(eq);
                
                eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Hi), crackWidthOneResultEC23.H), UnitSystem.NONE);
                AddEquation(eq);
                
                eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Xi), crackWidthOneResultEC23.X), UnitSystem.NONE);
                AddEquation(eq);
            }
        }

        /// <summary>
        /// Overrides the default rendering so the collected lines are joined by the base
        /// string-builder helper.
        /// </summary>
        public override string GetStringEquation()
        {
            return base.GetStringEquationUsingStringBuilder(equations);
        }        
    }
}
