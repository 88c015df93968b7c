using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class AsMinEquation5_6_4_2_3 : HtmlEquation
    {
        public AsMinEquation5_6_4_2_3(
            SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM,
            DocumentSettings documentSettings,
            Variables variables) :
        base(
            documentSettings,
            variables)
        {
            DocumentEquationInLine documentEquationInLineLeft;
            // When Numeric.IsZero judges Aps to be zero, the formula reduces to As/Ag; the printed
            // ratio is Ratio_5642_3 in both branches and is not recomputed from the terms.
            if (Numeric.IsZero(secondOrderEffectResultAASHTOVM.Aps) == true)
            {
                documentEquationInLineLeft = new DocumentEquationAbbValue(
                    new DocumentDoubleValue(
                        Variables.Variable(EnumVariable.CheckRatio4_5642_1),
                        secondOrderEffectResultAASHTOVM.Ratio_5642_3),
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
                documentEquationInLineLeft = new DocumentEquationAbbValue(
                    new DocumentDoubleValue(
                        Variables.Variable(EnumVariable.CheckRatio4_5642_1),
                        secondOrderEffectResultAASHTOVM.Ratio_5642_3),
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

            // This node holds only the symbolic form 0.135 × f'c/fy, with the constant printed to
            // three digits; the number shown with it comes from the separate value below.
            DocumentLaTeXTimes documentLaTeXTimes = new DocumentLaTeXTimes(
                new DocumentConstantValue(
                        Variables.Variable(EnumVariable.ConstantValue),
                        0.135, 3),
                new DocumentLaTeXfraction(
                    new DocumentDoubleValue(
                        Variables.Variable(EnumVariable.ConcreteCompressiveStrength_Fc),
                        secondOrderEffectResultAASHTOVM.Fc),
                    new DocumentDoubleValue(
                        Variables.Variable(EnumVariable.RebarYieldStress_Fy),
                        secondOrderEffectResultAASHTOVM.Fy)));

            // The limit value is computed here rather than read from the result: f'c = 5 and fy =
            // 60 give 0.135 × 5 / 60 = 0.01125. With an Fy of zero the double division yields
            // infinity, or NaN if Fc is also zero, instead of throwing.
            DocumentDoubleValue documentDoubleValue = new DocumentDoubleValue(
                Variables.Variable(EnumVariable.CheckRatio4_5642_1),
                0.135 * secondOrderEffectResultAASHTOVM.Fc / secondOrderEffectResultAASHTOVM.Fy);

            DocumentInequationInLine documentInequationInLine;
            // The sign follows the stored Check_5642_3 flag; the ratio and the computed limit are
            // not compared here.
            if (secondOrderEffectResultAASHTOVM.Check_5642_3)
            {
                documentInequationInLine = new DocumentInequationInLine(
                    documentEquationInLineLeft,
                    new DocumentLaTeXGreaterThanOrEqualTo(),
                    new DocumentEquationAbbValue(
                        documentDoubleValue,
                        documentLaTeXTimes));
            }
            else
            {
                documentInequationInLine = new DocumentInequationInLine(
                    documentEquationInLineLeft,
                    new DocumentLaTeXLess(),
                    new DocumentEquationAbbValue(
                        documentDoubleValue,
                        documentLaTeXTimes));
            }

            AddEquation(documentInequationInLine);
            AddReference("5.6.4.2-3");
        }
    }
}
