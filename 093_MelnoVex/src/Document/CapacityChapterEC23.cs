/*
 * Fills in the capacity-chapter hooks of CapacityCodeDocumentBuilder for the EC23 code: header
 * paragraphs, the ultimate-capacity equation, the second-order table and the unbonded-tendon
 * items. Both constructors cast the check result to CapacityResultEC23Vm and keep its second-order
 * results. The overrides then decide whether a second-order table and a design-forces label exist
 * from whether those results are null. Chapter hands the whole layout to the base CapacityChapter,
 * which calls these overrides.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document
{
    public class CapacityChapterEC23 : CapacityCodeDocumentBuilder
    {
        /// <summary>
        /// Second-order results taken from the EC23 capacity result; may be null, and
        /// SecondOrderTable, ExistSecondOrderResults and GetSecondOrderAddForceString all check for
        /// that.
        /// </summary>
        private readonly SecondOrderEffectResultEC23VM secondOrderEffectResultVM;

        /// <summary>
        /// Uses EChapter.CapacityChapter as the chapter, and an EC23 table builder for
        /// code-specific tables.
        /// </summary>
        public CapacityChapterEC23(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, ResultSceneCreator.EChapter.CapacityChapter, new CodeTableBuilderEC23(), variables)
        {
            // baseCheckResultVM must be a CapacityResultEC23Vm: with any other type the as-cast
            // gives null and reading SecondOrderResults throws.
            CapacityResultEC23Vm crevc23Vm = baseCheckResultVM as CapacityResultEC23Vm;
            secondOrderEffectResultVM = crevc23Vm.SecondOrderResults;
        }

        /// <summary>
        /// Same as the other constructor, but the caller picks the chapter, which also ends up in
        /// the equation picture name.
        /// </summary>
        public CapacityChapterEC23(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables, ResultSceneCreator.EChapter chapter) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, chapter, new CodeTableBuilderEC23(), variables)
        {
            CapacityResultEC23Vm crevc23Vm = baseCheckResultVM as CapacityResultEC23Vm;
            secondOrderEffectResultVM = crevc23Vm.SecondOrderResults;
        }

        public override void Chapter(HtmlSupport.DocumentHtmlBuilder writer)
        {
            // The section order and contents come from the base CapacityChapter; this class only
            // supplies the pieces it asks for.
            CapacityChapter(writer);
        }

        protected override IHtmlDocumentItem[] CapacityEquation(CapacityResultVm capacityResultVM)
        {
            HtmlEquation b = new CheckOfUltimateEquationEc2(capacityResultVM, documentSettings, Variables);
            // The chapter is appended to the equation title before it goes to
            // GeneratePictureNameForDocument, so the name differs between chapters.
            b.Title = GeneratePictureNameForDocument(b.Title + chapter);
            return new IHtmlDocumentItem[] { RenderEquation(b) };
        }

        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_Capacity_CaptionName"), "paragraph-main-title") };
        }

        protected override IHtmlDocumentItem[] SecondOrderTable()
        {
            if (secondOrderEffectResultVM == null)
            {
                // An empty array, not null, so the section receives no items rather than a null
                // list.
                return new IHtmlDocumentItem[] { };
            }
            // Passes this builder along so the table can reach its helpers; the table's
            // CreateTable result is returned as is.
            return new SecondOrderTableEC23(pictureHandler,
                                                         documentSettings,
                                                         codeTableBuilder,
                                                         Variables,
                                                         this,
                                                         secondOrderEffectResultVM).CreateTable();
        }

        protected override IHtmlDocumentItem[] UnbondedTendonWarningParagraph()
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_Unbonded_Tendon_Capacity_Warning"), "paragraph-normal") };
        }

        protected override bool ExistSecondOrderResults()
        {
            return secondOrderEffectResultVM != null;
        }

        protected override VALTETIAString GetInputForcesAddString()
        {
            return new VALTETIAStringTranslate("GUI_InputForces");
        }

        protected override VALTETIAString GetSecondOrderAddForceString()
        {
            // Null here means there is no design-forces label when no second-order results exist.
            if (secondOrderEffectResultVM == null) return null;

            return new VALTETIAStringTranslate("GUI_DesignForces");
        }
        protected override IHtmlDocumentItem[] UnbondedTendonstressDataTable()
        {
            // capacityResultVM is the base-class field; CapacityChapter only registers this
            // section when UnbondedTendonsStressData is not null.
            UnbondedTendonsStressDataTableEC23 stressDataTableEc23 = new UnbondedTendonsStressDataTableEC23(documentSettings, Variables, capacityResultVM.UnbondedTendonsStressData, true, new VALTETIAStringTranslate("GUI_UnbondedTendons_StressTable"));
            return new IHtmlDocumentItem[] { stressDataTableEc23 };
        }

        protected IHtmlDocumentItem[] KrEquation()
        {
             // Builds the equation from the second-order results and renders it as a single item.
             HtmlEquation b = new KrEquationEc23(secondOrderEffectResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(b) };
        }
    }

}
