/*
 * Builds the design chapter of an HTML report for Eurocode design results, passing the base
 * builder the design-chapter tag and a CodeTableBuilderEc2. Chapter arranges three bookmarked
 * sections (main result, basic data picture, intermediate results) from base-class item methods
 * that are handed over without being called. It chooses the EC shear variants, and items whose
 * result lists are empty add nothing.
 */
#nullable enable

namespace MelnoVex.Document
{
    public class DesignChapterEC23 : DesignCodeDocumentBuilder
    {
        /// <summary>
        /// The base stores baseCheckResultVM through an as-cast, so anything other than a
        /// DesignReinforcementResultVM leaves the item methods reading a null field.
        /// </summary>
        public DesignChapterEC23(PictureHandler pictureHandler,
                                DocumentSettings documentSettings,
                                ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                Results.BaseCheckResultVM baseCheckResultVM,
                                Variables variables)
                                : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, ResultSceneCreator.EChapter.DesignChapter, new CodeTableBuilderEc2(), variables)
        {

        }

        public override void Chapter(HtmlSupport.DocumentHtmlBuilder writer)
        {
            writer.AddSection(bookMarkName.MainResult, new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(MainHeader),
                                                        new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(GeneralInformation)
                                                        );

            writer.AddSection(bookMarkName.BasicData, new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(DesignSummaryInformationPicture));

            // Within IntermediateResults the items run in groups: designed areas (heading,
            // flexure, shear), then totals (heading, flexure, shear), then bills of material
            // (flexure, shear), and last the global nonconformities table.
            writer.AddSection(bookMarkName.IntermediateResults, new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(DesignedAreasResNameParagraph),
                                                                new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(DesignedReinforcementAreas),
                                                                new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(DesignedShearReinforcementAreasTableEC),
                                                                new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(TotalAreasResNameParagraph),
                                                                new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(TotalLongReinforcementAreas),
                                                                new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(TotalShearReinforcementAreasTableEC),
                                                                new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(BillOfMaterialDesignedReinforcementAreasTable),
                                                                new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(BillOfMaterialShearDesignedReinforcementAreasTableEC),
                                                                new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(GlobalNonconformitiesTable)
                                                                );
        }

        /// <summary>
        /// Uses the general information variant without a utilization picture, as the AASHTO and Ec
        /// design chapters do.
        /// </summary>
        protected override IHtmlDocumentItem[] GeneralInformation()
        {
            return GeneralInformationNoUtilizationPicture();
        }

        /// <summary>
        /// The title is a single paragraph built from the GUI_Design_CaptionName translation key
        /// with the paragraph-main-title style.
        /// </summary>
        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_Design_CaptionName"), "paragraph-main-title", false) };
        }
    }
}
