/*
 * Presents crack spacing, crack widths and ξ1 for the EC23 path. The classes that take the whole
 * result read a list of per-case results: index 0 is the total short-term case, and when exactly
 * three entries exist, indices 1 and 2 are the short-short and long cases. The classes that take
 * one per-case result show s_r,max, w_k or ξ1. Each constructor builds LaTeX node trees from
 * view-model values and adds at most one equation, sometimes with a reference. Beyond small
 * selections (a min, a max, a signed sum), nothing is recomputed here.
 */
using IxveTix;
using MelnoVex.Results;
using UnitSystem = IxveTix.UnitSystem;

namespace MelnoVex.Document.Checks
{

    public class ShortShortCrackWidthEquationEC23 : HtmlEquation
    {
        public ShortShortCrackWidthEquationEC23(CrackWidthResultEC23VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            //Wkshort
            double wkshort = 0.0;
            // Only a list of exactly three entries supplies a short-short width; any other count
            // leaves 0, so the display becomes the total minus zero.
            if (crackWidthResultVM.CrackWidthOneResultEC23.Count == 3)
            {
                wkshort = crackWidthResultVM.CrackWidthOneResultEC23[1].Wkcal;
            }
            // Example: [0].Wkcal=0.30 and [1].Wkcal=0.10 give 0.20; with two entries the result is
            // 0.30. Index 0 is read unconditionally, so the list must hold at least one entry.
            double targetWkshort = crackWidthResultVM.CrackWidthOneResultEC23[0].Wkcal - wkshort;
            DocumentEquationInLine wkshortFormula = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Wkshort), targetWkshort),
                AppendPercentageFactor(variables,
                    new DocumentLaTeXMinus(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Wk_ShortTot), crackWidthResultVM.CrackWidthOneResultEC23[0].Wkcal),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Wk_ShortShort), wkshort))),
                UnitSystem.NONE);
            AddEquation(wkshortFormula);
        }

    }

    public class SrMaxEquationEc23 : HtmlEquation
    {
        public SrMaxEquationEc23(CrackWidthOneResultEC23VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            PresentSrMaxFormula(crackWidthResultVM);
        }

        private void PresentSrMaxFormula(CrackWidthOneResultEC23VM crackWidthResultVM)
        {
            // The first min term is 1.5·c + (kfl·kb/7.2)·(GroupFi/ρp,eff). Example: c=30, kfl=1,
            // kb=0.8, GroupFi=16, ρp,eff=0.02 give 45 + 0.111·800 ≈ 133.9.
            DocumentLaTeXPlus firstMinFormulaPart = new DocumentLaTeXPlus(
                     new DocumentLaTeXTimes(
                         new DocumentConstantValue(Variables.Variable(EnumVariable.Const), 1.5, 1),
                         new DocumentDoubleValue(Variables.Variable(EnumVariable.C), crackWidthResultVM.C)), //c
                     new DocumentLaTeXTimes(
                         new DocumentLaTeXfraction(
                             new DocumentLaTeXTimes(
                                 new DocumentDoubleValue(Variables.Variable(EnumVariable.Kfl), crackWidthResultVM.Kfl), // k_fl
                                 new DocumentDoubleValue(Variables.Variable(EnumVariable.Kb), crackWidthResultVM.Kb)),
                             new DocumentConstantValue(Variables.Variable(EnumVariable.Const), 7.2, 1)),
                         new DocumentLaTeXfraction(
                             new DocumentDoubleValue(Variables.Variable(EnumVariable.Const2), crackWidthResultVM.GroupFi), // group fi
                             new DocumentDoubleValue(Variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff))
                         ));
            // The second term is 1.3/Kw·(h−x), where Kw is shown under the K symbol. Example:
            // Kw=1.3, h=500, x=150 give 350, so min(133.9, 350) picks 133.9.
            DocumentLaTeXTimes secondMinFormulaPart = new DocumentLaTeXTimes(
                 new DocumentLaTeXfraction(
                     new DocumentConstantValue(Variables.Variable(EnumVariable.Const), 1.3, 1),
                     new DocumentDoubleValue(Variables.Variable(EnumVariable.K), crackWidthResultVM.Kw)),
                 new DocumentLaTeXparen(
                     new DocumentLaTeXMinus(
                         new DocumentDoubleValue(Variables.Variable(EnumVariable.H), crackWidthResultVM.H), //h
                         new DocumentDoubleValue(Variables.Variable(EnumVariable.X), crackWidthResultVM.X))));
            //minFormula
            DocumentEquationInLine sr_m_cal_max = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Sr_m_cal), crackWidthResultVM.S_r_m_cal_max > 0 ? System.Math.Min(crackWidthResultVM.S_r_m_cal, crackWidthResultVM.S_r_m_cal_max) : crackWidthResultVM.S_r_m_cal),// s_r_max
                    new DocumentLaTeXMin(firstMinFormulaPart, secondMinFormulaPart), UnitSystem.NONE);
            // The result shown is min(S_r_m_cal, S_r_m_cal_max) when the max is positive, and
            // S_r_m_cal otherwise. For example, 250 and 200 show 200, while a max of 0 shows 250.
            // It is not evaluated from the min terms.
            AddEquation(sr_m_cal_max);
            AddReference("", "9.15");
        }

    }
    public class TotalCrackWidthEquation : HtmlEquation
    {

        public TotalCrackWidthEquation(CrackWidthResultEC23VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Both widths stay 0 unless the list holds exactly three entries.
            double wkshort = 0.0, wkplus = 0.0;
            if (crackWidthResultVM.CrackWidthOneResultEC23.Count == 3)
            {
                wkshort = crackWidthResultVM.CrackWidthOneResultEC23[1].Wkcal;
                wkplus = crackWidthResultVM.CrackWidthOneResultEC23[2].Wkcal;
            }
            double sum = 0.0;
            // The signed sum covers every entry whatever the count: an entry adds its Wkcal when
            // AddCwRes is true and subtracts it otherwise. Example: 0.30, 0.10, 0.15 flagged true,
            // false, true give 0.35.
            foreach (var item in crackWidthResultVM.CrackWidthOneResultEC23)
            {
                if (item.AddCwRes)
                {
                    sum += item.Wkcal;
                }
                else
                {
                    sum -= item.Wkcal;
                }
            }
            DocumentLaTeXMinus firstPart = new DocumentLaTeXMinus(
              new DocumentDoubleValue(Variables.Variable(EnumVariable.Wk_ShortTot), crackWidthResultVM.CrackWidthOneResultEC23[0].Wkcal),
              new DocumentDoubleValue(Variables.Variable(EnumVariable.Wk_ShortShort), wkshort));
            // The displayed formula is (Wk_ShortTot − Wk_ShortShort) + Wk_Long, with zeros when
            // the count is not three, while the result is the signed sum. In the example, 0.30 −
            // 0.10 + 0.15 matches 0.35.
            DocumentEquationInLine wkFormula = new DocumentEquationInLine(
                     new DocumentDoubleValue(Variables.Variable(EnumVariable.Wk), sum),
                     AppendPercentageFactor(variables,
                      new DocumentLaTeXPlus(
                          firstPart,
                          new DocumentDoubleValue(Variables.Variable(EnumVariable.Wk_Long), wkplus)
                          )),
                     UnitSystem.NONE);
            AddEquation(wkFormula);
        }
    }
    public class WkEquationEC23 : HtmlEquation
    {
        public WkEquationEC23(CrackWidthOneResultEC23VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables, bool isPrestressed) : base(documentSettings, variables)
        {
            // This uses the same selection as SrMaxEquationEc23, so both displays show the same
            // spacing.
            double sr_max = crackWidthResultVM.S_r_m_cal;
            if (crackWidthResultVM.S_r_m_cal_max > 0)
            {
                sr_max = System.Math.Min(crackWidthResultVM.S_r_m_cal_max, crackWidthResultVM.S_r_m_cal);
            }
            // Every switch branch overwrites this initial value. isPrestressed then overrides the
            // case type, so a prestressed member always uses the Wk_Prestressed symbol.
            EnumVariable wk_type = EnumVariable.Wk_Prestressed;
            switch (crackWidthResultVM.CrackWidthCalculationType)
            {
                case eCrackWidthCalculationType.ShortTermTot:
                    wk_type = EnumVariable.Wk_ShortTot;
                    break;
                case eCrackWidthCalculationType.ShortTermShort:
                    wk_type = EnumVariable.Wk_ShortShort;
                    break;
                case eCrackWidthCalculationType.LongTermLong:
                    wk_type = EnumVariable.Wk_Long;
                    break;
                default:
                    wk_type = EnumVariable.Wk_Prestressed;
                    break;
            }
            if (isPrestressed)
            {
                wk_type = EnumVariable.Wk_Prestressed;
            }
            // w_k = (Kw·K1_r)·s_r,max·max(eps_diff, eps_diff_min)·0.001, and the strain term takes
            // the larger value, e.g. 0.4 and 0.6 give 0.6. With Kw·K1_r=1.0 and s_r,max=200 this
            // is 200·0.6·0.001=0.12. The result shown is Wkcal from the view model.
            DocumentEquationInLine wkEQ = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(wk_type), crackWidthResultVM.Wkcal),//w_k
                new DocumentLaTeXTimes(
                    new DocumentLaTeXTimes(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.K), crackWidthResultVM.Kw),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.K1), crackWidthResultVM.K1_r)
                        ),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Sr_m_cal), sr_max), //S_r_m
                    new DocumentLaTeXparen(new DocumentDoubleValue(Variables.Variable(EnumVariable.Eps_sm_minus_Eps_cm), System.Math.Max(crackWidthResultVM.Equation_eps_diff, crackWidthResultVM.Equation_eps_diff_min))),
                    new DocumentKConstantValue(Variables.Variable(EnumVariable.Const), "0.001", true)),
                UnitSystem.NONE);
            AddEquation(wkEQ);
            AddReference("", "9.8");
        }
    }

    public class Zeta1EquationEC23 : HtmlEquation
    {
        public Zeta1EquationEC23(CrackWidthOneResultEC23VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // A null view model adds neither an equation nor a reference.
            if (crackWidthResultVM is null)
            {
                return;
            }
            DocumentEquationInLine ksit1EQ = null;
            // With both As and Ap positive, ξ1 = √(ξ·Fi/Fip). Example: ξ=0.5, Fi=16, Fip=10 give
            // 0.8 under the root, so ξ1 ≈ 0.894.
            if (crackWidthResultVM.As > 0 && crackWidthResultVM.Ap > 0)
            {
                DocumentLaTeXTimes insideKsit1 = 
                         new DocumentLaTeXTimes(
                             new DocumentDoubleValue(Variables.Variable(EnumVariable.Ksi), crackWidthResultVM.Ksi),
                                 new DocumentLaTeXfraction(
                                     new DocumentDoubleValue(Variables.Variable(EnumVariable.Fi), crackWidthResultVM.Fi), //fi
                                     new DocumentDoubleValue(Variables.Variable(EnumVariable.Fip), crackWidthResultVM.Fip))
                         );
                ksit1EQ = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Ksi1), crackWidthResultVM.Ksi1), //ksi
                    new DocumentLaTeXSqrt(insideKsit1),
                    UnitSystem.NONE);
            }

            // With tendons only, ξ1 is shown equal to ξ, with no root.
            if (Numeric.IsZero(crackWidthResultVM.As) && crackWidthResultVM.Ap > 0)
            {
                ksit1EQ = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Ksi1), crackWidthResultVM.Ksi1), //ksi
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Ksi), crackWidthResultVM.Ksi),
                    UnitSystem.NONE);
            }

            // With As only, or with both values zero, the constructor returns without an equation
            // or reference, so ξ1 is not presented.
            if (crackWidthResultVM.As > 0 && Numeric.IsZero(crackWidthResultVM.Ap))
            {
                return;
            }

            if (Numeric.IsZero(crackWidthResultVM.As) && Numeric.IsZero(crackWidthResultVM.Ap))
            {
                return;
            }

            // For zero or positive As and Ap, this line is reached only when one of the two
            // branches above has built ksit1EQ.
            AddEquation(ksit1EQ);
            AddReference("", "9.6");
        }
    }
}
