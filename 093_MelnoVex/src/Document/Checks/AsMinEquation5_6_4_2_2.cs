using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class AsMinEquation5_6_4_2_2 : HtmlEquation
    {
        public AsMinEquation5_6_4_2_2(
            SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM,
            DocumentSettings documentSettings,
            Variables variables) :
            base(
            documentSettings,
            variables)
        {
            // The fraction is for display only. Its numerator is the stored sum ΣAps·fpe, and the
            // ratio shown beside it is Ratio_5642_2, not a quotient computed here; for example,
            // ΣAps·fpe = 600, Ag = 1000 and f'c = 5 would read 600/5000 = 0.12.
            IDocumentValue documentEquationInLineRight = new DocumentLaTeXfraction(
                new DocumentDoubleValue(
                    Variables.Variable(EnumVariable.CheckValueSig_SumApsFpe),
                    secondOrderEffectResultAASHTOVM.SumApsFpe),
                new DocumentLaTeXTimes(
                    new DocumentDoubleValue(
                        Variables.Variable(EnumVariable.GrossArea_Ag),
                        secondOrderEffectResultAASHTOVM.Ag),
                    new DocumentDoubleValue(
                        Variables.Variable(EnumVariable.ConcreteCompressiveStrength_Fc),
                        secondOrderEffectResultAASHTOVM.Fc)));

            DocumentConstantValue documentConstantValueRight = new DocumentConstantValue(
                Variables.Variable(EnumVariable.ConstantValue),
                0.30, 1);

            DocumentInequationInLine documentInequationInLine;
            // A passing check prints ≤ and a failing one prints >, whatever the two printed
            // numbers would suggest after rounding.
            if (secondOrderEffectResultAASHTOVM.Check_5642_2)
            {
                documentInequationInLine = new DocumentInequationInLine(
                    new DocumentEquationInLine(
                        new DocumentDoubleValue(
                            Variables.Variable(EnumVariable.CheckRatio4_5642_1),
                            secondOrderEffectResultAASHTOVM.Ratio_5642_2),
                        documentEquationInLineRight),
                    new DocumentLaTeXLessThanOrEqualTo(),
                    new DocumentEquationInLine(
                        null,
                        documentConstantValueRight));
            }
            else
            {
                documentInequationInLine = new DocumentInequationInLine(
                    new DocumentEquationInLine(
                        new DocumentDoubleValue(
                            Variables.Variable(EnumVariable.CheckRatio4_5642_1),
                            secondOrderEffectResultAASHTOVM.Ratio_5642_2),
                        documentEquationInLineRight),
                    new DocumentLaTeXGreater(),
                    new DocumentEquationInLine(
                        null,
                        documentConstantValueRight));
            }

            AddEquation(documentInequationInLine);
            AddReference("5.6.4.2-2");
        }
    }
}
