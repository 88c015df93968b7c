/*
 * Specializes the EC stress limitation chapter for the DIN annex by overriding the parts that
 * build the results table, the equation blocks and the maximum stressing force section. Each
 * override returns an array of HTML document items. Equations are built from the reinforced
 * section, the stress limitation result, the document settings and the shared variables, then
 * turned into items through RenderEquation. DIN content is added for result lines whose check type
 * is the DIN one, and for a maximum stressing force that is the DIN line type. Any other maximum
 * stressing force uses the base section.
 */
namespace MelnoVex.Document
{
    using MelnoVex.Document.Checks;
    using MelnoVex.Results;

    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Represents the class used to write the Stress limitation EC DIN chapter in the document.
    /// Inherits from <see cref="StressLimitationEcChapter"/> class.
    /// </summary>
    public class StressLimitationEcDinChapter : StressLimitationEcChapter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StressLimitationEcDinChapter"/> class.
        /// </summary>
        /// <param name="pictureHandler">The picture handler used to export pictures in the document.</param>
        /// <param name="documentSettings">The settings of the document.</param>
        /// <param name="reinforcedCrossSectionVM">The reinforced section of the study case.</param>
        /// <param name="baseCheckResultVM">The results of the check.</param>
        /// <param name="variables">The variables used in the document.</param>
        public StressLimitationEcDinChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, Results.BaseCheckResultVM baseCheckResultVM, Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables)
        {
        }

        protected override IHtmlDocumentItem[] ResultsDocumentTable(List<StressLimitationResultsLineVM> resultTable)
        {
            // The table gets the key "ResultsDocumentTable", the flag for no tendons from the
            // result, and null as its last argument.
            StressLimitationInternalResultsEC_DIN_Table resultsDocumentTable = new StressLimitationInternalResultsEC_DIN_Table(DocumentSettings, Variables, "ResultsDocumentTable", resultTable, stressLimitationResultVM.NoncSLSCheckStressLimitationNoTendons, null);
            return [resultsDocumentTable];
        }

        protected override IHtmlDocumentItem[] AddEquations(List<StressLimitationResultsLineVM> resultTable)
        {
            List<IHtmlDocumentItem> items = new List<IHtmlDocumentItem>();
            // The base equations come first, so the DIN equations always follow them.
            items.AddRange(base.AddEquations(resultTable));
            // The filter keeps only EC lines, so the cast below never yields null.
            foreach (var line in resultTable.Where(c => c is StressLimitationResultsLineECVM))
            {
                if ((line as StressLimitationResultsLineECVM).CheckType == EStressLimitCheckTypeEC.e7_2_106_DIN)
                {
                    // The K106 equation is added once for each matching line, so two lines with
                    // check type e7_2_106_DIN add it twice.
                    items.AddRange(K106_Equation());
                }
            }

            return items.ToArray();
        }

        protected override IHtmlDocumentItem[] AddMaximumStressForce()
        {
            var items = new List<IHtmlDocumentItem>();
            // If the result is not EC or has no maximum stressing force, an empty array is
            // returned and the base section is not written either.
            if (stressLimitationResultVM is StressLimitationResultECVM stressLimitationEC && stressLimitationEC.MaximumStressingForce != null)
            {
                // The DIN variant gets a blank row, the paragraph and two equations, in that
                // order.
                if (stressLimitationEC.MaximumStressingForce is StressLimitationResultsLineEC_MaxStressForce_DIN_VM)
                {
                    items.AddRange(AddEmptyRow());
                    items.Add(Ec_5_10_2_1_1_Paragraph());
                    items.Add(DIN_5_10_2_1_NA3_Equation());
                    items.Add(EC_5_10_2_1_1_DIN_Equation());
                }
                else
                {
                    items.AddRange(base.AddMaximumStressForce());
                }
            }

            return items.ToArray();
        }

        private IHtmlDocumentItem[] K106_Equation()
        {
            var kQp = new DIN_7_2_106_Equation(reinforcedCrossSectionVM, stressLimitationResultVM, documentSettings, Variables);
            return [RenderEquation(kQp)];
        }

        private IHtmlDocumentItem DIN_5_10_2_1_NA3_Equation()
        {
            // Both casts are safe only because AddMaximumStressForce has already checked the
            // result type and the force type before calling this.
            var equation = new DIN_5_10_2_1_NA3_Equation((stressLimitationResultVM as StressLimitationResultECVM).MaximumStressingForce as StressLimitationResultsLineEC_MaxStressForce_DIN_VM, documentSettings, Variables);
            return RenderEquation(equation);
        }

        protected override IHtmlDocumentItem[] StressLimitationVariablesEquation(List<StressLimitationResultsLineVM> resultTable)
        {
            HtmlEquation equation = new StressLimitationVariablesEquationEC_DIN(reinforcedCrossSectionVM, resultTable, documentSettings, Variables);
            return [RenderEquation(equation)];
        }

        private IHtmlDocumentItem EC_5_10_2_1_1_DIN_Equation()
        {
            // Unlike the NA3 equation, this one takes the maximum stressing force without casting
            // it to the DIN line type.
            var EC_5_10_2_1_1_DIN = new EC_5_10_2_1_1_DIN_Equation(reinforcedCrossSectionVM, (stressLimitationResultVM as StressLimitationResultECVM).MaximumStressingForce, documentSettings, Variables);
            return (RenderEquation(EC_5_10_2_1_1_DIN));
        }
    }
}
