using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class AsMinEquation5_6_4_2_1_4 : HtmlEquation
    {
        public AsMinEquation5_6_4_2_1_4(
            SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM,
            DocumentSettings documentSettings,
            Variables variables) :
        base(
            documentSettings,
            variables)
        {
            // Only the left-hand form differs between the two branches below; both use
            // CheckRatio4_5642_1 as the symbol for the ratio.
            DocumentEquationInLine documentEquationInLineLeft;
            // When Numeric.IsZero reports Aps as zero, the tendon term is left out; the displayed
            // ratio is still Ratio_5642_1_4 as stored, not recomputed from the shown terms.
            if (Numeric.IsZero(secondOrderEffectResultAASHTOVM.Aps) == true)
            {
                documentEquationInLineLeft = new DocumentEquationAbbValue(
                    new DocumentDoubleValue(
                        Variables.Variable(EnumVariable.CheckRatio4_5642_1),
                        secondOrderEffectResultAASHTOVM.Ratio_5642_1_4),
                    new DocumentLaTeXfraction(
                        new DocumentDoubleValue(
                            Variables.Variable(EnumVariable.AsLabel),
                            secondOrderEffectResultAASHTOVM.As),
                        new DocumentDoubleValue(
                            Variables.Variable(EnumVariable.GrossArea_Ag),
                            secondOrderEffectResultAASHTOVM.Ag)));
            }
            else
            {
                // With tendons the formula reads Ratio = As/Ag + (Aps·fpu)/(Ag·fy). For example,
                // As = 10, Ag = 1000, Aps = 2, fpu = 270 and fy = 60 give 0.01 + 540/60000 =
                // 0.019, though the value printed is the stored ratio.
                documentEquationInLineLeft = new DocumentEquationAbbValue(
                    new DocumentDoubleValue(
                        Variables.Variable(EnumVariable.CheckRatio4_5642_1),
                        secondOrderEffectResultAASHTOVM.Ratio_5642_1_4),
                    new DocumentLaTeXPlus(
                        new DocumentLaTeXfraction(
                            new DocumentDoubleValue(
                                Variables.Variable(EnumVariable.AsLabel),
                                secondOrderEffectResultAASHTOVM.As),
                            new DocumentDoubleValue(
                                Variables.Variable(EnumVariable.GrossArea_Ag),
                                secondOrderEffectResultAASHTOVM.Ag)),
                        new DocumentLaTeXfraction(
                            new DocumentLaTeXTimes(
                                new DocumentDoubleValue(
                                    Variables.Variable(EnumVariable.TendonAreaAttachedNegativeMoment_Aps),
                                    secondOrderEffectResultAASHTOVM.Aps),
                                new DocumentDoubleValue(
                                    Variables.Variable(EnumVariable.UltimateTensileStrength_Fpu),
                                    secondOrderEffectResultAASHTOVM.Fpu)),
                            new DocumentLaTeXTimes(
                                new DocumentDoubleValue(
                                    Variables.Variable(EnumVariable.GrossArea_Ag),
                                    secondOrderEffectResultAASHTOVM.Ag),
                                new DocumentDoubleValue(
                                    Variables.Variable(EnumVariable.RebarYieldStress_Fy),
                                    secondOrderEffectResultAASHTOVM.Fy)))));
            }

            DocumentConstantValue documentConstantValueRight;

            // The flag and the reference start as the -1 maximum check and are replaced together
            // only when the -4 minimum applies, so the sign and the citation always describe the
            // same check.
            bool isInequationConditionForProvides = secondOrderEffectResultAASHTOVM.Check_5642_1;
            string equationString = "5.6.4.2-1";

            // When -4 applies, the limit is the minimum 0.015, shown to 3 decimals, and -4 is cited.
            // Otherwise the limit is the maximum 0.08, shown to 2 decimals, and -1 is cited. For
            // example, a ratio of 0.018 that passes -4 is displayed as 0.018 ≥ 0.015.
            if(secondOrderEffectResultAASHTOVM.Provide_Check_5642_4 == true)
            {
                documentConstantValueRight = new DocumentConstantValue(
                    Variables.Variable(EnumVariable.ConstantValue),
                    0.015, 3);
                isInequationConditionForProvides = secondOrderEffectResultAASHTOVM.Check_5642_4;
                equationString = "5.6.4.2-4";
            }
            else
            {
                documentConstantValueRight = new DocumentConstantValue(
                    Variables.Variable(EnumVariable.ConstantValue),
                    0.08, 2);
            }

            DocumentInequationInLine documentInequationInLine;
            // A passing check is written with ≤ and a failing one with > (≥ and < for the minimum of
            // -4), so the sign follows the stored flag and not the two numbers shown.
            if(isInequationConditionForProvides)
            {
                documentInequationInLine = new DocumentInequationInLine(
                    documentEquationInLineLeft,
                    secondOrderEffectResultAASHTOVM.Provide_Check_5642_4 ? (IDocumentOperator)new DocumentLaTeXGreaterThanOrEqualTo() : new DocumentLaTeXLessThanOrEqualTo(),
                    documentConstantValueRight);
            }
            else
            {
                documentInequationInLine = new DocumentInequationInLine(
                    documentEquationInLineLeft,
                    secondOrderEffectResultAASHTOVM.Provide_Check_5642_4 ? (IDocumentOperator)new DocumentLaTeXLess() : new DocumentLaTeXGreater(),
                    documentConstantValueRight);
            }

            AddEquation(documentInequationInLine);
            AddReference(equationString);
        }
    }
}
