/*
 * Renders how one direction's geometric imperfection value is built, as one inline equation. The
 * left value is the GeomImperfectionEta already held by that direction's EC23 result. The right
 * side only displays the inputs as ((|M| + |NEd| · ei · 0.001) · λ) / (h · 0.001) · 1000, and no
 * value is derived here. Direction Y pairs eta_y with M_z from OriginalForces.Mz, Eiy, Lambday and
 * H_y. Direction Z pairs eta_z with M_y from My, Eiz, Lambdaz and H_z.
 */
using IxveTix;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    /// <!-- START_XML_TAG -->
    /// <!-- <EquationGroupReference>Gi</EquationGroupReference> -->
    /// <!-- <EquationCodeReferenceYZ>DG_EN: 7.3.5</EquationCodeReferenceYZ> -->
    /// <!-- <EquationCodeReferenceY>DG_EN: 7.3.5</EquationCodeReferenceY> -->
    public class GeomImperfectionEtaEquationEc23 : HtmlEquation
    /// <!-- END_XML_TAG -->
    {
        /// <summary>
        /// There is no BiaxialCheckVM guard; OriginalForces and the direction result are read
        /// directly, so an equation is always added.
        /// </summary>
        public GeomImperfectionEtaEquationEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            
            EnumVariable etaEnum = EnumVariable.eta_y;
            EnumVariable mEnum = EnumVariable.M_z;
            double mValue = secondOrderEffectResultVM.OriginalForces.Mz;

            EnumVariable eiIni = EnumVariable.Eiy;
            EnumVariable lambda = EnumVariable.Lambday;
            EnumVariable h = EnumVariable.H_y;
            // The as cast gives null when the direction result is not the EC23 type. The later
            // reads of GeomImperfectionEta, Eiinit, Lambda and CssHeight would then throw a
            // NullReferenceException.
            SecondOrderEffectResultDirectionEC23VM res = secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionEC23VM;

            // Any direction other than Z keeps the Y defaults set above. Z replaces every label,
            // the moment value and the result object together, so these assignments must stay in
            // step.
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                etaEnum = EnumVariable.eta_z;
                mEnum = EnumVariable.M_y;
                mValue = secondOrderEffectResultVM.OriginalForces.My;

                eiIni = EnumVariable.Eiz;
                lambda = EnumVariable.Lambdaz;
                h = EnumVariable.H_z;
                res = secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionEC23VM;
            }

            

            // The nesting builds the numerator as (|M| + |NEd| · ei · 0.001) times λ and the
            // denominator as CssHeight times 0.001. The whole fraction is then multiplied by 1000.
            DocumentEquationInLine eta = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(etaEnum), res.GeomImperfectionEta), 
                                                                     new DocumentLaTeXTimes(new DocumentLaTeXfraction(new DocumentLaTeXTimes(
                                                                                                                            new DocumentLaTeXparen(new DocumentLaTeXPlus(new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(mEnum), mValue)),
                                                                                                                                                                          new DocumentLaTeXTimes(
                                                                                                                                                                                new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.NEd), secondOrderEffectResultVM.OriginalForces.N)),
                                                                                                                                                                                new DocumentDoubleValue(Variables.Variable(eiIni), res.Eiinit),
                                                                                                                                                                                new DocumentKConstantValue(Variables.Variable(EnumVariable.OnlySettings), "0.001", true)))), 
                                                                                                                                                                                new DocumentDoubleValue(Variables.Variable(lambda), res.Lambda)),
                                                                                                                                 new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(h), res.CssHeight), new DocumentKConstantValue(Variables.Variable(EnumVariable.OnlySettings), "0.001", true))),
                                                                                        new DocumentKConstantValue(Variables.Variable(EnumVariable.OnlySettings), "1000", true)),
                                                                      UnitSystem.METRIC);
            AddEquation(eta);
            AddReference("DG_EN: 7.3.5");
        }
    }
}
