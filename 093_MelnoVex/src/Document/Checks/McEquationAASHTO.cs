/*
 * Y and Z subclasses pass one direction's result, together with that direction's Mc, δb, δs, M2b
 * and M2s symbols, to McEquationAASHTO. McEquationAASHTO writes either the full magnified-moment
 * expression Mc = δb·M2b + δs·M2s or only the value of Mc, depending on slenderness.
 */
using IxveTix;
namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Show equation for Y direction
    /// </summary>
    public class McEquationAASHTO_Y : McEquationAASHTO
    {
        /// <summary>
        /// Uses DirY paired with the y-suffixed symbols. The Z class mirrors this with DirZ.
        /// </summary>
        public McEquationAASHTO_Y(Results.SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) :
             base(secondOrderEffectResultAASHTOVM.DirY, EnumVariable.M0cy, EnumVariable.deltabay, EnumVariable.deltasay, EnumVariable.M2by, EnumVariable.M2sy, documentSettings, variables)
        {
        }
    }

    /// <summary>
    /// Show equation for Z direction
    /// </summary>
    public class McEquationAASHTO_Z : McEquationAASHTO
    {
        public McEquationAASHTO_Z(Results.SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) :
             base(secondOrderEffectResultAASHTOVM.DirZ, EnumVariable.M0cz, EnumVariable.deltabaz, EnumVariable.deltasaz, EnumVariable.M2bz, EnumVariable.M2sz, documentSettings, variables)
        {
        }
    }

    public class McEquationAASHTO : HtmlEquation
    {
        public McEquationAASHTO(Results.SecondOrderEffectResultDirectionAASHTOVM directionResultVM, EnumVariable Mc, EnumVariable DeltaB, EnumVariable DeltaS,
            EnumVariable M2b, EnumVariable M2s, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The comparison is strict, so a slenderness exactly equal to the limit takes the else
            // branch and shows Mc alone.
            if (Numeric.IsMore(directionResultVM.Slenderness, directionResultVM.LimitSlenderness))
            {
                // Mc, DeltaB, M2b, DeltaS and M2s are all shown as their stored values. The sum is
                // displayed, not computed here.
                var firstPart = new DocumentEquationInLine(new DocumentDoubleValue(this.Variables.Variable(Mc), directionResultVM.Mc),
                    new DocumentLaTeXPlus(new DocumentLaTeXTimes(new DocumentDoubleValue(this.Variables.Variable(DeltaB), directionResultVM.DeltaB),
                         new DocumentDoubleValue(this.Variables.Variable(M2b), directionResultVM.M2b)),
                         new DocumentLaTeXTimes(new DocumentDoubleValue(this.Variables.Variable(DeltaS), directionResultVM.DeltaS),
                         new DocumentDoubleValue(this.Variables.Variable(M2s), directionResultVM.M2s))), UnitSystem.NONE);
                AddEquation(firstPart);
            }
            else
            {
                var firstPart = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(Mc), directionResultVM.Mc), UnitSystem.NONE);
                AddEquation(firstPart);
            }
            // The reference is added in both branches.
            AddReference("4.5.3.2.2b-1");
        }
    }
}
