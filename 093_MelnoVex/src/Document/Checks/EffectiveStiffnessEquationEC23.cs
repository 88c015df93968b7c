using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Displays the zeta interpolation formula for one stiffness component (EA, EIy, or EIz) of EC23,
    /// with substituted values using LaTeXparen TeX macros.
    /// Symbolic: (k_EA_eff) = 1 / ((1 - zeta) / k_EA_G + zeta / k_EA_LT)
    /// </summary>
    public class EffectiveStiffnessEquationEC23 : HtmlEquation
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="stiffnessSet">Contains uncracked (G), cracked (LT), effective (.) stiffness values and zeta.</param>
        /// <param name="documentSettings">Document settings</param>
        /// <param name="variables">Variables for symbolic rendering</param>
        /// <param name="stiffnessVariable">EAEqk, EIyEqk, or EIzEqk</param>
        public EffectiveStiffnessEquationEC23(StiffnessSetVM stiffnessSet, DocumentSettings documentSettings,
            Variables variables, EnumVariable stiffnessVariable)
            : base(documentSettings, variables)
        {
            // kG, kLT and kEff are read from the same component so the rendered interpolation
            // stays consistent with the displayed result.
            double kG, kLT, kEff;
            EnumVariable varG, varLT;

            switch (stiffnessVariable)
            {
                case EnumVariable.EAEqk:
                    kG = stiffnessSet.Uncracked.EA;
                    kLT = stiffnessSet.Cracked.EA;
                    kEff = stiffnessSet.Effective.EA;
                    varG = EnumVariable.EA_Gk;
                    varLT = EnumVariable.EA_LTk;
                    break;
                case EnumVariable.EIyEqk:
                    kG = stiffnessSet.Uncracked.EIy;
                    kLT = stiffnessSet.Cracked.EIy;
                    kEff = stiffnessSet.Effective.EIy;
                    varG = EnumVariable.EIy_Gk;
                    varLT = EnumVariable.EIy_LTk;
                    break;
                case EnumVariable.EIzEqk:
                    kG = stiffnessSet.Uncracked.EIz;
                    kLT = stiffnessSet.Cracked.EIz;
                    kEff = stiffnessSet.Effective.EIz;
                    varG = EnumVariable.EIz_Gk;
                    varLT = EnumVariable.EIz_LTk;
                    break;
                // Any other variable produces an equation with nothing added and no reference.
                default:
                    return;
            }

            // Symbolic + numeric: 1 / ((1 - zeta) / (k_G) + zeta / (k_LT))
            var fracLeft = new DocumentLaTeXfraction(
                new DocumentLaTeXparen(new DocumentLaTeXMinus(
                    new DocumentConstantValue(Variables.Variable(EnumVariable.CConstant), 1, 0),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Zeta), stiffnessSet.Zeta))),
                new DocumentLaTeXparen(new DocumentDoubleValue(Variables.Variable(varG), kG)));

            var fracRight = new DocumentLaTeXfraction(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Zeta), stiffnessSet.Zeta),
                new DocumentLaTeXparen(new DocumentDoubleValue(Variables.Variable(varLT), kLT)));

            // The divider renders as (1 - zeta)/k_G + zeta/k_LT; e.g. zeta 0.5, k_G 2, k_LT 1
            // gives 0.75, so k_eff is 1/0.75 ≈ 1.33.
            IDocumentValue lDivider = new DocumentLaTeXPlus(fracLeft, fracRight);

            // The left side shows the stored effective value rather than one recomputed from the
            // parts.
            var equation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(stiffnessVariable), kEff),
                new DocumentLaTeXfraction(new DocumentConstantValue(Variables.Variable(EnumVariable.CConstant), 1, 0), lDivider));

            AddEquation(equation);
            AddReference("", "9.28");
        }
    }
}
