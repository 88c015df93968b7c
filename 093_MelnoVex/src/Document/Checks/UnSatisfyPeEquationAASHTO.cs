/*
 * Renders the inequation |N| ≥ 0.75·Pe for one direction. The Y and Z subclasses select DirY or
 * DirZ and the matching Peey or Peez symbol.
 */
using System;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Show equation of not satisfy Pe in Y direction
    /// </summary>
    public class UnSatisfyPeEquationAASHTO_Y : UnSatisfyPeEquationAASHTO
    {
        /// <summary>
        /// Passes the whole result, for N, together with DirY and Peey.
        /// </summary>
        public UnSatisfyPeEquationAASHTO_Y(Results.SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) :
             base(secondOrderEffectResultAASHTOVM, secondOrderEffectResultAASHTOVM.DirY, EnumVariable.Peey, documentSettings, variables)
        {
        }
    }

    /// <summary>
    /// Show equation of not satisfy Pe in Z direction
    /// </summary>
    public class UnSatisfyPeEquationAASHTO_Z : UnSatisfyPeEquationAASHTO
    {
        public UnSatisfyPeEquationAASHTO_Z(Results.SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) :
             base(secondOrderEffectResultAASHTOVM, secondOrderEffectResultAASHTOVM.DirZ, EnumVariable.Peez, documentSettings, variables)
        {
        }
    }

    public class UnSatisfyPeEquationAASHTO : HtmlEquation
    {
        public UnSatisfyPeEquationAASHTO(Results.SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM,
            Results.SecondOrderEffectResultDirectionAASHTOVM directionResultVM,
            EnumVariable Pe, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // |N|>=0,75Pe
            var documentValuept75 = new DocumentConstantValue(Variables.Variable(EnumVariable.phi), 0.75, 2);
            // N is shown as the absolute value of OriginalForces.N, so its sign does not affect
            // the display. For example, N = −850 shows 850 between the bars. The right side has a
            // null left part, so only the product 0.75·Pe is printed. The ≥ sign is fixed and is
            // not tested against the values.
            var firstPart = new DocumentInequationInLine(new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.N), Math.Abs(secondOrderEffectResultAASHTOVM.OriginalForces.N))),
                 new DocumentLaTeXGreaterThanOrEqualTo(),
                 new DocumentEquationInLine(null, new DocumentLaTeXTimes(documentValuept75, new DocumentDoubleValue(this.Variables.Variable(Pe), directionResultVM.Pe)), UnitSystem.NONE), UnitSystem.NONE);
            AddEquation(firstPart);
            // The reference is attached after the single inequation.
            AddReference("4.5.3.2.2b");
        }
    }
}
