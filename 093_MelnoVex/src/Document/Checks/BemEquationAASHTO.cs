/*
 * Builds the report equations for the AASHTO second-order moment magnification check. Each class
 * reads values already held in SecondOrderEffectResultAASHTOVM and its per-direction result, then
 * assembles a tree of document nodes that shows a formula with those numbers filled in. Apart from
 * one absolute value and one scaled coefficient, nothing is calculated here: the left-hand side
 * displays the stored result. Each constructor passes its nodes to AddEquation on the HtmlEquation
 * base, and most then call AddReference with a clause number. The Y and Z subclasses only pick the
 * direction result and the variable symbols and hand them to a shared base, and some classes add
 * both an imperial and a metric form of one formula.
 */
using MelnoVex.Results;
using System;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Shows the sustained-load ratio βd for one direction, written as the absolute value of a
    /// permanent-over-total ratio next to the stored BetaD.
    /// </summary>
    public class BetaDEquationAASHTO : HtmlEquation
    {
        public BetaDEquationAASHTO(SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, SecondOrderEffectResultDirectionAASHTOVM directionResultVM, EnumVariable betaD, EnumVariable Mpermanent, EnumVariable Mtotal, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            DocumentEquationInLine equation;
            // BetaDFromN chooses the source of the ratio. When it is true, the axial forces
            // Npermanent/Ntotal come from the overall result and are shared by both directions.
            // Otherwise the moments Mpermanent/Mtotal come from this direction's result. Either
            // way the displayed BetaD is the stored value, not the quotient shown beside it.
            if (directionResultVM.BetaDFromN)
            {
                equation = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(betaD), directionResultVM.BetaD),
                    new DocumentLaTeXAbs(new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.Npermanent), secondOrderEffectResultAASHTOVM.Npermanent), new DocumentDoubleValue(Variables.Variable(EnumVariable.Ntotal), secondOrderEffectResultAASHTOVM.Ntotal)))
                );
            }
            else
            {
                equation = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(betaD), directionResultVM.BetaD),
                    new DocumentLaTeXAbs(new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(Mpermanent), directionResultVM.Mpermanent), new DocumentDoubleValue(Variables.Variable(Mtotal), directionResultVM.Mtotal)))
                );
            }
            AddEquation(equation);
        }
    }

    /// <summary>
    /// Y-direction Cm: passes the DirY result with the Cm_Y, M1by and M2by symbols to the shared Cm
    /// builder.
    /// </summary>
    public class CmEquationAASHTO_Y : CmEquationAASHTO
    {
        public CmEquationAASHTO_Y(SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) : base(secondOrderEffectResultAASHTOVM.DirY, EnumVariable.Cm_Y, EnumVariable.M1by, EnumVariable.M2by, documentSettings, variables)
        {
        }
    }

    /// <summary>
    /// Z-direction counterpart of the Y variant, using DirZ and the M1bz, M2bz symbols.
    /// </summary>
    public class CmEquationAASHTO_Z : CmEquationAASHTO
    {
        public CmEquationAASHTO_Z(SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) : base(secondOrderEffectResultAASHTOVM.DirZ, EnumVariable.Cm_Z, EnumVariable.M1bz, EnumVariable.M2bz, documentSettings, variables)
        {
        }
    }

    /// <summary>
    /// Renders the moment gradient factor Cm for one direction. Both branches cite the same clause,
    /// so only the body of the equation changes.
    /// </summary>
    public class CmEquationAASHTO : HtmlEquation
    {
        public CmEquationAASHTO(SecondOrderEffectResultDirectionAASHTOVM directionResultVM, EnumVariable Cm, EnumVariable M1b, EnumVariable M2b, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            DocumentEquationInLine equation;
            // Only a braced system gets the full formula. For M1 = 50 and M2 = 100 the rendered
            // expression is 0.6 + 0.4 · 50/100 = 0.8, while the number on the left is whatever Cm
            // the result holds.
            if (directionResultVM.BracesSystem == EBracedSystem.Braced)
            {
                equation = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(Cm), directionResultVM.Cm),
                    new DocumentLaTeXPlus(new DocumentConstantValue(Variables.Variable(EnumVariable.Number_1_0), 0.6, 1), new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Number_1_0), 0.4, 1), new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(M1b), directionResultVM.M1), new DocumentDoubleValue(Variables.Variable(M2b), directionResultVM.M2))))
                );
                AddEquation(equation);
                AddReference("4.5.3.2.2b-6");
            }
            else {
                // Other systems show the stored Cm value alone, with no expression behind it.
                DocumentExpressValue equation2 = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(Cm), directionResultVM.Cm));
                AddEquation(equation2);
                AddReference("4.5.3.2.2b-6");
            }
        }
    }

    /// <summary>
    /// Y-direction δb: the final true argument selects the braced magnifier in the shared builder,
    /// with the DirY result, Cm_Y and Pey.
    /// </summary>
    public class DeltaBEquationAASHTO_Y : DeltaEquationAASHTO
    {
        public DeltaBEquationAASHTO_Y(SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) : base(secondOrderEffectResultAASHTOVM, secondOrderEffectResultAASHTOVM.DirY, EnumVariable.Cm_Y, EnumVariable.Pey, EnumVariable.DeltaBy, EnumVariable.DeltaSy, true, documentSettings, variables)
        {
        }
    }

    /// <summary>
    /// Z-direction δb, built the same way from DirZ, Cm_Z and Pez.
    /// </summary>
    public class DeltaBEquationAASHTO_Z : DeltaEquationAASHTO
    {
        public DeltaBEquationAASHTO_Z(SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) : base(secondOrderEffectResultAASHTOVM, secondOrderEffectResultAASHTOVM.DirZ, EnumVariable.Cm_Z, EnumVariable.Pez, EnumVariable.DeltaBz, EnumVariable.DeltaSz, true, documentSettings, variables)
        {
        }
    }

    /// <summary>
    /// Y-direction δs: passes false, so the shared builder uses 1 as the numerator and treats the
    /// Cm argument as unread.
    /// </summary>
    public class DeltaSEquationAASHTO_Y : DeltaEquationAASHTO
    {
        public DeltaSEquationAASHTO_Y(SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) : base(secondOrderEffectResultAASHTOVM, secondOrderEffectResultAASHTOVM.DirY, EnumVariable.Cm_Y, EnumVariable.Pey, EnumVariable.DeltaBy, EnumVariable.DeltaSy, false, documentSettings, variables)
        {
        }
    }

    /// <summary>
    /// Z-direction δs. The Cm symbol passed here is read by the base only when its deltaB flag is
    /// true, and this class passes false.
    /// </summary>
    public class DeltaSEquationAASHTO_Z : DeltaEquationAASHTO
    {
        public DeltaSEquationAASHTO_Z(SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) : base(secondOrderEffectResultAASHTOVM, secondOrderEffectResultAASHTOVM.DirZ, EnumVariable.Cm_Y, EnumVariable.Pez, EnumVariable.DeltaBz, EnumVariable.DeltaSz, false, documentSettings, variables)
        {
        }
    }

    /// <summary>
    /// Builds either the braced magnifier δb (deltaB true) or the sway magnifier δs (deltaB false)
    /// for one direction. Both share one fraction subtree, which differs only in its numerator.
    /// </summary>
    public class DeltaEquationAASHTO : HtmlEquation
    {
        public DeltaEquationAASHTO(SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, 
                                    SecondOrderEffectResultDirectionAASHTOVM directionResultVM, 
                                    EnumVariable Cm, EnumVariable Pe, 
                                    EnumVariable DeltaB, EnumVariable DeltaS, bool deltaB,
                                    DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            DocumentEquationInLine equation;
            string reference;
            IDocumentValue cPart, constantPart;
            // The numerator is the constant 1 for δs and this direction's Cm for δb. The same node
            // is assigned to both cPart and constantPart.
            if (!deltaB)
            {
                cPart = new DocumentConstantValue(Variables.Variable(EnumVariable.Number_1_0), 1, 1);
                constantPart = cPart;
            }
            else
            {
                cPart = new DocumentDoubleValue(Variables.Variable(Cm), directionResultVM.Cm);
                constantPart = cPart;
            }                 

            // The subtree is numerator / (1 − |N| / (0.75 · Pe)). N is taken from OriginalForces
            // and made positive with Math.Abs, and Pe is this direction's Euler load. For example,
            // Cm = 0.8, N = −300 and Pe = 2000 give 300 / 1500 = 0.2, then 0.8 / 0.8 = 1.0.
            DocumentLaTeXfraction subRight = 
                new DocumentLaTeXfraction(constantPart,
                    new DocumentLaTeXMinus(new DocumentConstantValue(Variables.Variable(EnumVariable.Number_1_0), 1, 1),
                        new DocumentLaTeXDivide(
                                new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.BigN), Math.Abs(secondOrderEffectResultAASHTOVM.OriginalForces.N))),
                                new DocumentLaTeXparen(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Number_1_0), 0.75, 2),
                                    new DocumentDoubleValue(Variables.Variable(Pe), directionResultVM.Pe)))
                            )
                    )
                );
            // δb wraps the fraction in max(…, 1), so the shown expression never drops below 1. In
            // the example above it gives max(1.0, 1) = 1.0.
            if (deltaB) {
                equation = new DocumentEquationInLine(
                     new DocumentDoubleValue(Variables.Variable(DeltaB), directionResultVM.DeltaB),
                     new DocumentLaTeXMax(subRight, new DocumentConstantValue(Variables.Variable(EnumVariable.Number_1_0), 1, 1))
                     );
                reference = "4.5.3.2.2b-3";
            }
            else
            { 
                // For δs, a braced system shows the fraction with numerator 1.
                if (directionResultVM.BracesSystem == EBracedSystem.Braced)
                {
                    equation = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(DeltaS), directionResultVM.DeltaS), //Delta S
                    subRight
                    );
                }
                else {
                    // Any other system shows δs set equal to the stored δb value instead of a
                    // formula.
                    equation = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(DeltaS), directionResultVM.DeltaS), //Delta S
                            new DocumentDoubleValue(Variables.Variable(DeltaB), directionResultVM.DeltaB)
                    );
                }
                // Both δs forms cite the same clause, which differs from the δb clause.
                reference = "4.5.3.2.2b-4";
            }
            AddEquation(equation);
            AddReference(reference);
        }
    }
    /// <summary>
    /// Renders the concrete modulus Ec twice, first in imperial form and then in metric form, both
    /// with the stored Ec on the left.
    /// </summary>
    public class EcEquationAASHTO : HtmlEquation
    {
        /// <summary>
        /// 5.4.2.4-1
        /// </summary>
        public EcEquationAASHTO(SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Imperial form: Ec = 120000 · K1 · wc² · fc^0.33. K1 is always displayed as 1.0 here,
            // not read from the result.
            DocumentEquationInLine equation1 = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Ec), secondOrderEffectResultAASHTOVM.Ec),
                new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Number_1_0), 120000.0, 1), new DocumentDoubleValue(Variables.Variable(EnumVariable.K1), 1.0),
                 new DocumentLaTeXPower(new DocumentDoubleValue(Variables.Variable(EnumVariable.wc), secondOrderEffectResultAASHTOVM.Wc), new DocumentConstantValue(Variables.Variable(EnumVariable.Number_1_0), 2.0, 0)),
                 new DocumentLaTeXPowerDouble(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc), secondOrderEffectResultAASHTOVM.Fc), new DocumentConstantValue(Variables.Variable(EnumVariable.Number_1_0), 0.33, 2))), UnitSystem.IMPERIAL);
            AddEquation(equation1);
            // The metric line is first built with the coefficient 1.421 so that
            // SpecialConstantEquation can be asked whether a different multiplier applies.
            DocumentEquationInLine equation2 = Equation2nd(secondOrderEffectResultAASHTOVM, 1.421);
            var newCoefficient = equation2.SpecialConstantEquation();
            // A null result means the 1.421 line is used as built. Otherwise the line is rebuilt
            // with 1.421 times the returned factor, and the first build is dropped.
            if (!newCoefficient.HasValue)
            {
                AddEquation(equation2);
            }
            else {
                equation2 = Equation2nd(secondOrderEffectResultAASHTOVM, 1.421 * newCoefficient.Value);                
                AddEquation(equation2);
            }
            AddReference("5.4.2.4-1");
        }

        /// <summary>
        /// Builds the metric line: (12 · K1 · wc² · fc^0.33) · coefficient · 0.0000001. The
        /// coefficient is shown through a special-constant node with 4 as its last argument, and
        /// the power-of-ten factor comes from a K-constant string.
        /// </summary>
        private DocumentEquationInLine Equation2nd(SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, double coefficient)
        {
            DocumentEquationInLine equation2 = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Ec), secondOrderEffectResultAASHTOVM.Ec),
                new DocumentLaTeXTimes(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Number_1_0), 12.0, 1), new DocumentDoubleValue(Variables.Variable(EnumVariable.K1), 1.0),
                 new DocumentLaTeXPower(new DocumentDoubleValue(Variables.Variable(EnumVariable.wc), secondOrderEffectResultAASHTOVM.Wc), new DocumentConstantValue(Variables.Variable(EnumVariable.Number_1_0), 2.0, 0)),
                 new DocumentLaTeXPowerDouble(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc), secondOrderEffectResultAASHTOVM.Fc), new DocumentConstantValue(Variables.Variable(EnumVariable.Number_1_0), 0.33, 2))), new DocumentSpecialConstantValue(Variables.Variable(EnumVariable.Number_1_0), coefficient, 4),
                    new DocumentKConstantValue(Variables.Variable(EnumVariable.Number_1_0), "0.0000001", true)), UnitSystem.METRIC);
            return equation2;
        }
    }    
    public class EIEquationAASHTO_Y : EIEquationAASHTO
    {
        public EIEquationAASHTO_Y(SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) : base(secondOrderEffectResultAASHTOVM, secondOrderEffectResultAASHTOVM.DirY, EnumVariable.betaDy, EnumVariable.EI_Y, EnumVariable.Igy, EnumVariable.Isy, documentSettings, variables)
        {
        }
    }

    public class EIEquationAASHTO_Z : EIEquationAASHTO
    {
        public EIEquationAASHTO_Z(SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) : base(secondOrderEffectResultAASHTOVM, secondOrderEffectResultAASHTOVM.DirZ, EnumVariable.betaDz, EnumVariable.EI_Z, EnumVariable.Igz, EnumVariable.Isz, documentSettings, variables)
        {
            
        }
    }

    /// <summary>
    /// Renders the flexural stiffness EI for one direction. It shows one of two formulas, each in
    /// an imperial form and in a metric form that also multiplies by a 0.001 K-constant.
    /// </summary>
    public class EIEquationAASHTO : HtmlEquation
    {
        public EIEquationAASHTO(SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, SecondOrderEffectResultDirectionAASHTOVM directionResultVM,
            EnumVariable betaD, EnumVariable EI, EnumVariable Ig, EnumVariable Is, 
            DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // These two nodes, (1 + βd) and Ec · Ig, are each placed in both the imperial and the
            // metric tree, so one instance appears twice.
            DocumentLaTeXPlus constantPart = new DocumentLaTeXPlus(new DocumentConstantValue(Variables.Variable(EnumVariable.Number_1_0), 1.0, 1), new DocumentDoubleValue(Variables.Variable(betaD), directionResultVM.BetaD));
            DocumentLaTeXTimes varPart = new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ec), secondOrderEffectResultAASHTOVM.Ec), new DocumentDoubleValue(Variables.Variable(Ig), directionResultVM.Ig));
            string reference = "";
            // The branch follows which stored candidate is larger. When
            // Numeric.IsMoreOrEqual(EI_1, EI_2, 1e-06) holds, EI_1 and its formula are shown;
            // otherwise EI_2 is shown. For example, EI_1 = 10 and EI_2 = 12 take the second
            // branch.
            if (Numeric.IsMoreOrEqual(directionResultVM.EI_1,directionResultVM.EI_2,1e-06))
            {
                // EI_1 form: (Ec·Ig/5 + Es·Is) / (1 + βd), which includes the reinforcement term.
                DocumentEquationInLine equation = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EI), directionResultVM.EI_1),
                    new DocumentLaTeXfraction(new DocumentLaTeXPlus(new DocumentLaTeXDivide(varPart, new DocumentConstantValue(Variables.Variable(EnumVariable.Number_1_0), 5.0, 1)),
                        new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Es), secondOrderEffectResultAASHTOVM.Es),
                                                              new DocumentDoubleValue(Variables.Variable(Is), directionResultVM.Is))),
                                                constantPart), UnitSystem.IMPERIAL);
                AddEquation(equation);
                DocumentEquationInLine equation2 = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EI), directionResultVM.EI_1),
                    new DocumentLaTeXTimes(new DocumentLaTeXfraction(new DocumentLaTeXPlus(new DocumentLaTeXDivide(varPart, new DocumentConstantValue(Variables.Variable(EnumVariable.Number_1_0), 5.0, 1)),
                        new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Es), secondOrderEffectResultAASHTOVM.Es),
                                                               new DocumentDoubleValue(Variables.Variable(Is), directionResultVM.Is))),
                                                constantPart), new DocumentKConstantValue(Variables.Variable(EnumVariable.Number_1_0),"0.001",true)), UnitSystem.METRIC);
                AddEquation(equation2);
                reference = "5.6.4.3-1";
            }
            else {//5.6.4.3-2
                // EI_2 form: (Ec·Ig/2.5) / (1 + βd), with no reinforcement term.
                DocumentEquationInLine equation = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EI), directionResultVM.EI_2),
                    new DocumentLaTeXfraction(new DocumentLaTeXDivide(varPart, new DocumentConstantValue(Variables.Variable(EnumVariable.Number_1_0), 2.5, 1)),
                                                constantPart), UnitSystem.IMPERIAL);
                AddEquation(equation);
                DocumentEquationInLine equation2 = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EI), directionResultVM.EI_2),
                    new DocumentLaTeXTimes(new DocumentLaTeXfraction(new DocumentLaTeXDivide(varPart, new DocumentConstantValue(Variables.Variable(EnumVariable.Number_1_0), 2.5, 1)),
                                                constantPart), new DocumentKConstantValue(Variables.Variable(EnumVariable.Number_1_0), "0.001", true)), UnitSystem.METRIC);
                AddEquation(equation2);
                reference = "5.6.4.3-2";
            }
            AddReference(reference);
        }
    }
    /// <summary>
    /// Lists the inputs used by the Euler-load equations as plain "symbol = value" entries. The
    /// entries are added in a fixed order: wc, Npermanent, MpermanentZ, MpermanentY, Ntotal,
    /// MtotalZ, MtotalY.
    /// </summary>
    public class EulerLoadVariablesEquationAASHTO : HtmlEquation
    {
        public EulerLoadVariablesEquationAASHTO(SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            DocumentExpressValue equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.wc), secondOrderEffectResultAASHTOVM.Wc));
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Npermanent), secondOrderEffectResultAASHTOVM.Npermanent));
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.MpermanentZ), secondOrderEffectResultAASHTOVM.DirZ.Mpermanent));
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.MpermanentY), secondOrderEffectResultAASHTOVM.DirY.Mpermanent));
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ntotal), secondOrderEffectResultAASHTOVM.Ntotal));
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.MtotalZ), secondOrderEffectResultAASHTOVM.DirZ.Mtotal));
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.MtotalY), secondOrderEffectResultAASHTOVM.DirY.Mtotal));
            AddEquation(equation);
        }

        /// <summary>
        /// Joins the seven entries into one string by index, putting a semicolon and a space after
        /// each one, including the last. It relies on the constructor having added exactly these
        /// entries in this order.
        /// </summary>
        public override string GetStringEquation()
        {
            return equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[1].GetStringEquation() +Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[2].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[3].GetStringEquation() +
                Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[4].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[5].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[6].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex;
        }
    }

    /// <summary>
    /// Y-direction λ check: passes the DirY result with the LambdaLimit_Y and Lambda_u_Y symbols to
    /// LambdaEquationAASHTO.
    /// </summary>
    public class LambdaEquationAASHTO_Y : LambdaEquationAASHTO
    {
        public LambdaEquationAASHTO_Y(SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) : base(secondOrderEffectResultAASHTOVM.DirY, EnumVariable.LambdaLimit_Y, EnumVariable.Lambda_u_Y, documentSettings, variables)
        {
        }
    }
    /// <summary>
    /// Z-direction counterpart, passing DirZ with the LambdaLimit_Z and Lambda_u_Z symbols.
    /// </summary>
    public class LambdaEquationAASHTO_Z : LambdaEquationAASHTO
    {
        public LambdaEquationAASHTO_Z(SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM, DocumentSettings documentSettings, Variables variables) : base(secondOrderEffectResultAASHTOVM.DirZ, EnumVariable.LambdaLimit_Z, EnumVariable.Lambda_u_Z, documentSettings, variables)
        {

        }
    }
}
