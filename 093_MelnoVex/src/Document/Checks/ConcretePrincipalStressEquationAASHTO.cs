/*
 * Presents the AASHTO principal tensile stress limit for concrete as flim = 0.11·λ·√fc and cites
 * clause 5.9.2.3.3. The line comes either from the principal stress table of a stress limitation
 * result or straight from the caller. PresentEquation skips null lines and those whose utilization
 * is 10 or more. The form of the root depends on the equation unit system.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equation presenting the principal stress limit of the concrete
    /// </summary>
    public class ConcretePrincipalStressEquationAASHTO : HtmlEquation
    {
        public ConcretePrincipalStressEquationAASHTO(StressLimitationResultAASHTOVM stressLimitationResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Only ConcretePrincipalStressTable is searched, for the first line of the principal
            // stress type. No match yields null, and then no equation is added.
            var resultLine = stressLimitationResultVM.ConcretePrincipalStressTable.Find(x =>
                x is StressLimitationConcretePrincipalStressLineAASHTOVM
                && (x as StressLimitationConcretePrincipalStressLineAASHTOVM).CheckType == EStressLimitCheckTypeAAs.e5_9_2_3_3_PrincipalStress)
                as StressLimitationConcretePrincipalStressLineAASHTOVM;
            PresentEquation(resultLine);
        }

        public ConcretePrincipalStressEquationAASHTO(StressLimitationConcretePrincipalStressLineAASHTOVM resultLine, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            PresentEquation(resultLine);
        }

        private void PresentEquation(StressLimitationConcretePrincipalStressLineAASHTOVM resultLine)
        {
            if (resultLine is null || Numeric.IsMoreOrEqual(resultLine.UC, 10.0, 1e-6)) return;

            // Stress limit
            // 0.11*lambda*Sqrt(fc)
            IDocumentValue docFc = null;
            // In METRIC units, fc is multiplied by the fixed constant 6.8947572931783 inside the
            // root, built with precision 3. In any other unit system the root holds fc alone.
            if (_equationUnitSystem == UnitSystem.METRIC)
            {
                docFc = new DocumentLaTeXSqrt(
                    new DocumentLaTeXTimes(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc), resultLine.Fc),
                        new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 6.8947572931783, 3)
                        ));
            }
            else
            {
                docFc = new DocumentLaTeXSqrt(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc), resultLine.Fc));
            }

            // The constant 0.11, the shear λ and the root term form a single product on the right
            // side.
            var dvRightSide = new DocumentLaTeXTimes(
                new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 0.11, 3),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.ShearLambda), resultLine.Lambda),
                docFc);

            var equationStressLimit = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.f_t_service3_lim), resultLine.Sigma_lim),
                dvRightSide);
            AddEquation(equationStressLimit);

            AddReference("5.9.2.3.3");
        }
    }
}
