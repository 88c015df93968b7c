/*
 * Builds the document entries for the minimum shear reinforcement ratio check. The abstract
 * MinShearRatio_Equation composes the minimum-ratio expression from a MinShearRatioECVM and scales
 * it according to the equation unit system. It then adds the result with a reference supplied by
 * the subclass. The two variables classes share a base that lists fck, fyk, bw, Asw and Alpha from
 * the first matching result line.
 */
using System;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public abstract class MinShearRatio_Equation : HtmlEquation
    {
        /// <summary>
        /// Each subclass supplies its clause; it is called only after the equation has been added.
        /// </summary>
        protected abstract void AddReference();

        protected MinShearRatio_Equation(DocumentSettings documentSettings, Variables variables)
  : base(documentSettings, variables)
        {
        }

        /// <summary>
        /// The expression is (0.08·√fck / fyk) over (Asw / (bw·sin α)). For example, fck = 25 gives
        /// 0.08·5 = 0.4, and with fyk = 500 the top term is 0.0008; Asw = 100, bw = 250 and sin α =
        /// 1 give a bottom term of 0.4.
        /// </summary>
        protected void PresentEquation(MinShearRatioECVM vm)
        {
            IDocumentValue codeEquation = (IDocumentValue)new DocumentLaTeXfraction((IDocumentValue)new DocumentLaTeXDivide((IDocumentValue)new DocumentLaTeXparen((IDocumentValue)new DocumentLaTeXTimes((IDocumentValue)new DocumentConstantValue(this.Variables.Variable(EnumVariable.cFactor), 0.08, 2), (IDocumentValue)new DocumentLaTeXSqrt((IDocumentValue)new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Fck), vm.Fck)))), (IDocumentValue)new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Fyk), vm.Fyk)), (IDocumentValue)new DocumentLaTeXDivide((IDocumentValue)new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Asw), vm.Asw), (IDocumentValue)new DocumentLaTeXparen((IDocumentValue)new DocumentLaTeXTimes((IDocumentValue)new DocumentDoubleValue(this.Variables.Variable(EnumVariable.B_w), vm.Bw), (IDocumentValue)new DocumentLaTeXSin((IDocumentValue)new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Alpha), vm.Alpha), 1)))));
            // The factor depends on _equationUnitSystem: METRIC multiplies by the literal constant
            // 10, NONE multiplies by 0.3808382 shown to five decimals, and any other system leaves
            // the expression unscaled.
            IDocumentValue value = codeEquation;
            if (this._equationUnitSystem == UnitSystem.METRIC)
                value = (IDocumentValue)new DocumentLaTeXTimes(codeEquation, (IDocumentValue)new DocumentKConstantValue(this.Variables.Variable(EnumVariable.cFactor), "10", true));
            else if (this._equationUnitSystem == UnitSystem.NONE)
                value = (IDocumentValue)new DocumentLaTeXTimes(codeEquation, (IDocumentValue)new DocumentConstantValue(this.Variables.Variable(EnumVariable.cFactor), 0.3808382, 5));
            // The outer equation is built with UnitSystem.METRIC whatever _equationUnitSystem
            // holds; the left side is vm.CheckValue as stored, and the percentage factor is
            // appended to the scaled expression.
            DocumentEquationInLine equation = new DocumentEquationInLine((IDocumentValue)new DocumentDoubleValue(this.Variables.Variable(EnumVariable.ratio), vm.CheckValue), HtmlEquation.AppendPercentageFactor(this.Variables, value), UnitSystem.METRIC);
            this.AddEquation((DocumentEquation)equation);
            this.AddReference();
        }
    }

    public class Ec_9_2_2_5_EquationVariables : MinShearRatio_EquationVariables
    {
        /// <summary>
        /// Both variables classes are identical apart from their type; each fills itself through
        /// the shared CreateEquation.
        /// </summary>
        public Ec_9_2_2_5_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
        {
            this.CreateEquation(detailingRulesResultVM);
        }
    }

    public class Ec23_12_2_4_EquationVariables : MinShearRatio_EquationVariables
    {
        public Ec23_12_2_4_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
        {
            this.CreateEquation(detailingRulesResultVM);
        }
    }

    public abstract class MinShearRatio_EquationVariables : HtmlEquation
    {
        protected MinShearRatio_EquationVariables(DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
        }

        /// <summary>
        /// Writes fck, fyk, bw, Asw and Alpha, always in that order, from the first
        /// MinShearRatioECVM line; if no such line exists, no values are added.
        /// </summary>
        protected void CreateEquation(DetailingRulesResultVM detailingRulesResultVM)
        {
            if (detailingRulesResultVM.Results.Find((Predicate<OneDetailingRulesLineVM>)(c => c is MinShearRatioECVM)) is MinShearRatioECVM minShearRatioEcvm)
            {
                DocumentExpressValue documentExpressValue1 = new DocumentExpressValue((IDocumentValue)new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Fck), minShearRatioEcvm.Fck), UnitSystem.METRIC);
                this.AddEquation((DocumentEquation)documentExpressValue1);
                DocumentExpressValue documentExpressValue2 = new DocumentExpressValue((IDocumentValue)new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Fyk), minShearRatioEcvm.Fyk), UnitSystem.METRIC);
                this.AddEquation((DocumentEquation)documentExpressValue2);
                DocumentExpressValue documentExpressValue3 = new DocumentExpressValue((IDocumentValue)new DocumentDoubleValue(this.Variables.Variable(EnumVariable.B_w), minShearRatioEcvm.Bw), UnitSystem.METRIC);
                this.AddEquation((DocumentEquation)documentExpressValue3);
                DocumentExpressValue documentExpressValue4 = new DocumentExpressValue((IDocumentValue)new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Asw), minShearRatioEcvm.Asw), UnitSystem.METRIC);
                this.AddEquation((DocumentEquation)documentExpressValue4);
                DocumentExpressValue documentExpressValue5 = new DocumentExpressValue((IDocumentValue)new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Alpha), minShearRatioEcvm.Alpha), UnitSystem.METRIC);
                this.AddEquation((DocumentEquation)documentExpressValue5);
            }
        }

        /// <summary>
        /// Renders the collected values through the shared string builder helper.
        /// </summary>
        public override string GetStringEquation()
        {
            return this.GetStringEquationUsingStringBuilder(this.equations);
        }
    }
}
