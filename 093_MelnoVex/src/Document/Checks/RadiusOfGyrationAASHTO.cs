/*
 * Renders r = √(Ig / Ag) for one direction as a METRIC line and an IMPERIAL line. Ig and r come
 * from the direction result, while Ag comes from the overall result. The Y and Z subclasses pick
 * DirY or DirZ and pass the matching Ig and r symbols.
 */
using IxveTix;
namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Show equation for Y direction
    /// </summary>
    public class RadiusOfGyrationAASHTO_Y : RadiusOfGyrationAASHTO
    {
        public RadiusOfGyrationAASHTO_Y(Results.SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM,
            DocumentSettings documentSettings, Variables variables) :
             base(secondOrderEffectResultAASHTOVM, secondOrderEffectResultAASHTOVM.DirY, EnumVariable.Iy, EnumVariable.ry, documentSettings, variables)
        {
        }
    }

    /// <summary>
    /// Show equation for Z direction
    /// </summary>
    public class RadiusOfGyrationAASHTO_Z : RadiusOfGyrationAASHTO
    {
        public RadiusOfGyrationAASHTO_Z(Results.SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) :
             base(secondOrderEffectResultAASHTOVM, secondOrderEffectResultAASHTOVM.DirZ, EnumVariable.Iz, EnumVariable.rz, documentSettings, variables)
        {
        }
    }

    /// <summary>
    /// Show equation for Radius of gyration
    /// </summary>
    /// <remarks>
    /// This isn't exported any document
    /// </remarks>
    public class RadiusOfGyrationAASHTO : HtmlEquation
    {
        /// <summary>
        /// Takes both the whole result, for Ag, and one direction's result, for Ig and
        /// RatioOfGyration.
        /// </summary>
        public RadiusOfGyrationAASHTO(Results.SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM,
            Results.SecondOrderEffectResultDirectionAASHTOVM directionResultVM,
            EnumVariable Ig, EnumVariable r, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // RatioOfGyration is the stored value. The square root is displayed, not evaluated
            // here.
            var firstPart = new DocumentEquationInLine(new DocumentDoubleValue(this.Variables.Variable(r), directionResultVM.RatioOfGyration),
                new DocumentLaTeXSqrt(new DocumentLaTeXDivide(new DocumentDoubleValue(this.Variables.Variable(Ig), directionResultVM.Ig),
                new DocumentDoubleValue(this.Variables.Variable(EnumVariable.A1), secondOrderEffectResultAASHTOVM.Ag))), UnitSystem.METRIC);
            AddEquation(firstPart);

            // Differs from the first line only in that the A1 symbol is switched with
            // ChangeSettingsUnitTo(variables.Units.LCROSS2) before display, and in the IMPERIAL
            // tag.
            var secondPart = new DocumentEquationInLine(new DocumentDoubleValue(this.Variables.Variable(r), directionResultVM.RatioOfGyration),
                new DocumentLaTeXSqrt(new DocumentLaTeXDivide(new DocumentDoubleValue(this.Variables.Variable(Ig), directionResultVM.Ig),
                new DocumentDoubleValue(this.Variables.Variable(EnumVariable.A1).ChangeSettingsUnitTo(variables.Units.LCROSS2), secondOrderEffectResultAASHTOVM.Ag))), UnitSystem.IMPERIAL);
            // No reference is attached here, unlike the other equation classes shown.
            AddEquation(secondPart);
        }
    }
}
