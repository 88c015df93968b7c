/*
 * Renders the Euler buckling load Pe = π²·EI / (l0)² for one direction as two lines. One line is
 * tagged METRIC. The other is tagged IMPERIAL and multiplies the fraction by a constant shown as
 * "1000.0". The Y and Z subclasses supply DirY or DirZ together with the matching Pe, EI and l0
 * symbols.
 */
using System;
using System.Linq;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Show equation for Y direction
    /// </summary>
    public class PeEquationAASHTO_Y : PeEquationAASHTO
    {
        /// <summary>
        /// Pairs DirY with the Peey, EIey and l0ey symbols.
        /// </summary>
        public PeEquationAASHTO_Y(Results.SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) :
             base(secondOrderEffectResultAASHTOVM.DirY, EnumVariable.Peey, EnumVariable.EIey, EnumVariable.l0ey, documentSettings, variables)
        {
        }
    }

    /// <summary>
    /// Show equation for Z direction
    /// </summary>
    public class PeEquationAASHTO_Z : PeEquationAASHTO
    {
        public PeEquationAASHTO_Z(Results.SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) :
             base(secondOrderEffectResultAASHTOVM.DirZ, EnumVariable.Peez, EnumVariable.EIez, EnumVariable.l0ez, documentSettings, variables)
        {
        }
    }

    /// <summary>
    /// Show equation to calculate Pe
    /// </summary>
    public class PeEquationAASHTO : HtmlEquation
    {
        public PeEquationAASHTO(Results.SecondOrderEffectResultDirectionAASHTOVM directionResultVM,
            EnumVariable Pe, EnumVariable EI, EnumVariable l0, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // This single exponent-2 constant is reused for both π² and (l0)² in both lines.
            var documentValue2 = new DocumentConstantValue(Variables.Variable(EnumVariable.phi), 2, 0);
            // The EI displayed is the larger of EI_1 and EI_2. For example, EI_1 = 5.0e4 and EI_2
            // = 6.2e4 show 6.2e4. Pe on the left is the stored directionResultVM.Pe, not computed
            // from this EI.
            var documentValueEI = Math.Max(directionResultVM.EI_1, directionResultVM.EI_2);

            var firstPart = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(Pe), directionResultVM.Pe),
                 new DocumentLaTeXfraction(new DocumentLaTeXTimes(new DocumentLaTeXPower(new DocumentDoubleValue(Variables.Variable(EnumVariable.PI), Math.PI), documentValue2),
                 new DocumentDoubleValue(Variables.Variable(EI), documentValueEI)), new DocumentLaTeXPower(new DocumentLaTeXparen(new DocumentDoubleValue(Variables.Variable(l0), directionResultVM.EffectiveLength)), documentValue2)), UnitSystem.METRIC);
            AddEquation(firstPart);

            // Identical to the first line except for the extra factor shown as "1000.0" and the
            // IMPERIAL tag. Both lines carry the same stored Pe.
            var secondPart = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(Pe), directionResultVM.Pe),
                 new DocumentLaTeXTimes(new DocumentLaTeXfraction(new DocumentLaTeXTimes(new DocumentLaTeXPower(new DocumentDoubleValue(Variables.Variable(EnumVariable.PI), Math.PI), documentValue2),
                 new DocumentDoubleValue(Variables.Variable(EI), documentValueEI)), new DocumentLaTeXPower(new DocumentLaTeXparen(new DocumentDoubleValue(Variables.Variable(l0), directionResultVM.EffectiveLength)), documentValue2)),
                 new DocumentKConstantValue(Variables.Variable(EnumVariable.phi), "1000.0", true)),
                 UnitSystem.IMPERIAL);
            AddEquation(secondPart);
            // One reference covers both lines.
            AddReference("4.5.3.2.2b-5");
        }
    }
}
