/*
 * Builds the design chapter of an HTML report for AASHTO design results. The constructor gives the
 * base builder the design-chapter tag and an AASHTO code table builder, and Chapter lays out three
 * bookmarked sections from the base class's item methods. Each section receives the methods
 * themselves, wrapped in HtmlDocumentItems, rather than their output, and any method that finds no
 * data returns an empty array. The AASHTO shear table variants are chosen here, where the Eurocode
 * chapters choose the EC ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;

#nullable enable

namespace MelnoVex.Document
{
    public class DesignChapterAashto : DesignCodeDocumentBuilder
    {
        /// <summary>
        /// Callers must pass a DesignReinforcementResultVM as baseCheckResultVM, because the base
        /// stores it through an as-cast and the item methods read it without a null check.
        /// </summary>
        public DesignChapterAashto(PictureHandler pictureHandler,
                                DocumentSettings documentSettings,
                                ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                Results.BaseCheckResultVM baseCheckResultVM,
                                Variables variables)
                                : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, ResultSceneCreator.EChapter.DesignChapter, new CodeTableBuilderAashto(), variables)
        {

        }

        public override void Chapter(HtmlSupport.DocumentHtmlBuilder writer)
        {
            writer.AddSection(bookMarkName.MainResult, new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(MainHeader),
                                                        new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(GeneralInformation)
                                                        );

            writer.AddSection(bookMarkName.BasicData, new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(DesignSummaryInformationPicture));

            // The items appear in the report in this order: designed areas, totals, bills of
            // material, then nonconformities. The two heading paragraphs appear only when flexure
            // or shear results exist.
            writer.AddSection(bookMarkName.IntermediateResults, new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(DesignedAreasResNameParagraph),
                                                                new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(DesignedReinforcementAreas),
                                                                new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(DesignedShearReinforcementAreasTableAASHTO),
                                                                new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(TotalAreasResNameParagraph),
                                                                new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(TotalLongReinforcementAreas),
                                                                new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(TotalShearReinforcementAreasTableAASHTO),
                                                                new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(BillOfMaterialDesignedReinforcementAreasTable),
                                                                new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(BillOfMaterialShearDesignedReinforcementAreasTableAASHTO),
                                                                new HtmlSupport.DocumentHtmlBuilder.HtmlDocumentItems(GlobalNonconformitiesTable)
                                                                );
        }

        /// <summary>
        /// Produces one internal-forces table per response result. Before each
        /// InternalForcesDocumentTable call, it points the shared view model's
        /// InternalForcesPresentation at the matching entry of ResponseInternalForces.
        /// ResponseInternalForces must hold an entry at every index of ResponseResults. After the
        /// loop, the view model keeps the last entry, with its settings reset to eInitial.
        /// </summary>
        protected IHtmlDocumentItem[] DrawDesignStressStrain()
        {
            List<IHtmlDocumentItem> items = new();

            foreach (var responseResult in designReinforcementResultVM.ResponseResults)
            {
                designReinforcementResultVM.InternalForcesPresentation = designReinforcementResultVM.ResponseInternalForces[designReinforcementResultVM.ResponseResults.IndexOf(responseResult)];
                designReinforcementResultVM.InternalForcesPresentation.Settings = Results.InternalForcesSettings.eInitial;
                items.Add(InternalForcesDocumentTable());
            }

            return items.ToArray();
        }


        protected override IHtmlDocumentItem[] GeneralInformation()
        {
            return GeneralInformationNoUtilizationPicture();
        }

        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_Design_CaptionName"), "paragraph-main-title", false) };
        }
    }
}
