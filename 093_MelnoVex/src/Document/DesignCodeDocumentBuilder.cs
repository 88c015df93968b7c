/*
 * Supplies the design-chapter report items shared by the code-specific chapters, each as a method
 * returning an array of HTML document items. The constructor narrows the generic check result to a
 * DesignReinforcementResultVM once, and the table and heading methods read their flexure, shear or
 * nonconformity lists from that field. A method whose list is empty returns an empty array so the
 * section can skip it; otherwise it wraps one Checks table, paragraph or picture. EC and AASHTO
 * variants differ only in the class constructed for shear tables.
 */
using System;
using System.Linq;
using System.IO;

namespace MelnoVex.Document
{
    public abstract class DesignCodeDocumentBuilder : CodeDocumentBuilder
    {
        /// <summary>
        /// Set once from the constructor's cast and used by the item methods here and in derived
        /// chapters. It is null when the result passed in is not a design result.
        /// </summary>
        protected Results.DesignReinforcementResultVM designReinforcementResultVM;

        protected DesignCodeDocumentBuilder(PictureHandler pictureHandler,
                                        DocumentSettings documentSettings,
                                        ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                        Results.BaseCheckResultVM baseCheckResultVM,
                                        ResultSceneCreator.EChapter chapter,
                                        CodeTableBuilder codeTableBuilder,
                                        Variables variables)
                                        : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, chapter, codeTableBuilder, variables)
        {
            // The as-cast yields null instead of throwing for any other result type, so a wrong
            // result surfaces later as a NullReferenceException in the first item method that
            // reads the field.
            designReinforcementResultVM = baseCheckResultVM as Results.DesignReinforcementResultVM;
        }

        /// <summary>
        /// Returns one longitudinal-reinforcement table for the flexure results, or an empty array
        /// when FlexureDesignReinforcement has no entries so the section adds nothing.
        /// </summary>
        protected IHtmlDocumentItem[] DesignedReinforcementAreas()
        {
            if (designReinforcementResultVM.FlexureDesignReinforcement.Any() == false)
                return Array.Empty<IHtmlDocumentItem>();
            else
            {
                VALTETIAStringTranslate caption = new("GUI_LongitudinalReinforcement");
                return new IHtmlDocumentItem[] { new Checks.DesignedReinforcementAreas(documentSettings, Variables, reinforcedCrossSectionVM, designReinforcementResultVM.FlexureDesignReinforcement, caption) };
            }
        }

        /// <summary>
        /// Uses the same empty check as DesignedReinforcementAreas, but builds the totals table
        /// from the same flexure list under the same caption key.
        /// </summary>
        protected IHtmlDocumentItem[] TotalLongReinforcementAreas()
        {
            if (designReinforcementResultVM.FlexureDesignReinforcement.Any() == false)
                return Array.Empty<IHtmlDocumentItem>();
            else
            {
                VALTETIAStringTranslate caption = new("GUI_LongitudinalReinforcement");
                return new IHtmlDocumentItem[] { new Checks.TotalLongReinforcementAreas(DocumentSettings, Variables, reinforcedCrossSectionVM, designReinforcementResultVM.FlexureDesignReinforcement, caption) };
            }
        }

        /// <summary>
        /// The four shear table methods below share one pattern: when ShearDesignReinforcement has
        /// no entries they return an empty array, otherwise a single Checks table captioned
        /// GUI_ShearTorsionReinforcement, with the EC or AASHTO class chosen by method name.
        /// </summary>
        protected IHtmlDocumentItem[] DesignedShearReinforcementAreasTableEC()
        {
            if (designReinforcementResultVM.ShearDesignReinforcement.Any() == false)
                return Array.Empty<IHtmlDocumentItem>();
            else
            {
                VALTETIAStringTranslate caption = new("GUI_ShearTorsionReinforcement");
                return new IHtmlDocumentItem[] { new Checks.DesignedShearReinforcementAreasEC(DocumentSettings, Variables, reinforcedCrossSectionVM, designReinforcementResultVM.ShearDesignReinforcement, caption) };
            }
        }

        protected IHtmlDocumentItem[] DesignedShearReinforcementAreasTableAASHTO()
        {
            if (designReinforcementResultVM.ShearDesignReinforcement.Any() == false)
                return Array.Empty<IHtmlDocumentItem>();
            else
            {
                VALTETIAStringTranslate caption = new("GUI_ShearTorsionReinforcement");
                return new IHtmlDocumentItem[] { new Checks.DesignedShearReinforcementAreasAASHTO(DocumentSettings, Variables, reinforcedCrossSectionVM, designReinforcementResultVM.ShearDesignReinforcement, caption) };
            }
        }

        protected IHtmlDocumentItem[] TotalShearReinforcementAreasTableEC()
        {
            if (designReinforcementResultVM.ShearDesignReinforcement.Any() == false)
                return Array.Empty<IHtmlDocumentItem>();
            else
            {
                VALTETIAStringTranslate caption = new("GUI_ShearTorsionReinforcement");
                return new IHtmlDocumentItem[] { new Checks.TotalShearReinforcementAreasEC(DocumentSettings, Variables, reinforcedCrossSectionVM, designReinforcementResultVM.ShearDesignReinforcement, caption) };
            }
        }

        protected IHtmlDocumentItem[] TotalShearReinforcementAreasTableAASHTO()
        {
            if (designReinforcementResultVM.ShearDesignReinforcement.Any() == false)
                return Array.Empty<IHtmlDocumentItem>();
            else
            {
                VALTETIAStringTranslate caption = new("GUI_ShearTorsionReinforcement");
                return new IHtmlDocumentItem[] { new Checks.TotalShearReinforcementAreasAASHTO(DocumentSettings, Variables, reinforcedCrossSectionVM, designReinforcementResultVM.ShearDesignReinforcement, caption) };
            }
        }

        /// <summary>
        /// Bill-of-material tables are built with a null caption, unlike the area tables above, and
        /// they still appear only when there is flexure data.
        /// </summary>
        protected IHtmlDocumentItem[] BillOfMaterialDesignedReinforcementAreasTable()
        {
            if (designReinforcementResultVM.FlexureDesignReinforcement.Any() == false)
                return Array.Empty<IHtmlDocumentItem>();
            else
                return new IHtmlDocumentItem[] { new Checks.BillOfMaterialDesignedReinforcementAreas(documentSettings, Variables, reinforcedCrossSectionVM, designReinforcementResultVM.FlexureDesignReinforcement, null) };
        }

        /// <summary>
        /// Builds the shear bill of material in the EC form, and is skipped when the shear list is
        /// empty.
        /// </summary>
        protected IHtmlDocumentItem[] BillOfMaterialShearDesignedReinforcementAreasTableEC()
        {
            if (designReinforcementResultVM.ShearDesignReinforcement.Any() == false)
                return Array.Empty<IHtmlDocumentItem>();
            else
                return new IHtmlDocumentItem[] { new Checks.BillOfMaterialShearDesignedReinforcementAreasEC(documentSettings, Variables, reinforcedCrossSectionVM, designReinforcementResultVM.ShearDesignReinforcement, null) };
        }

        /// <summary>
        /// The AASHTO counterpart of the method above, gated on the same shear list.
        /// </summary>
        protected IHtmlDocumentItem[] BillOfMaterialShearDesignedReinforcementAreasTableAASHTO()
        {
            if (designReinforcementResultVM.ShearDesignReinforcement.Any() == false)
                return Array.Empty<IHtmlDocumentItem>();
            else
                return new IHtmlDocumentItem[] { new Checks.BillOfMaterialShearDesignedReinforcementAreasAASHTO(documentSettings, Variables, reinforcedCrossSectionVM, designReinforcementResultVM.ShearDesignReinforcement, null) };
        }

        /// <summary>
        /// Renders the design cross-section to a 280 by 160 file in the temp directory, then
        /// returns an HtmlPicture that points at the same SvgCreatorSetting, so the drawing happens
        /// before the item that references the file is created.
        /// </summary>
        protected IHtmlDocumentItem[] DesignSummaryInformationPicture()
        {
            string picName = GeneratePictureNameForDocument("DesignSummaryInformationPicture");
            int picWidth = 280;
            int picHeight = 160;
            SvgCreatorSetting picsetting = new(Path.Combine(documentSettings.IO.TempDirectory.FullName, picName), picWidth, picHeight, documentSettings.PictureType);
            // sceneCreator.CreateDesignReinforcementCrossSectionImage is passed as a delegate
            // together with the cross-section, settings and design result, leaving DrawPicture to
            // run it.
            DrawPicture(new Func<ReinforcedCrossSectionVM, SvgCreatorSetting, Results.BaseResultVM, string>(sceneCreator.CreateDesignReinforcementCrossSectionImage), reinforcedCrossSectionVM, picsetting, designReinforcementResultVM);

            return new IHtmlDocumentItem[] { new HtmlPicture(picsetting, new HtmlParagraph(new VALTETIAStringTranslate("GUI_CrossSection"), "paragraph-table-title", false)) };
        }

        /// <summary>
        /// Unlike the other items, this checks Count rather than Any, and it passes the temp
        /// directory path to NonconformitiesTable alongside the list.
        /// </summary>
        protected IHtmlDocumentItem[] GlobalNonconformitiesTable()
        {
            if (designReinforcementResultVM.GlobalResultNonconformities.Count == 0)
                return Array.Empty<IHtmlDocumentItem>();

            VALTETIAStringTranslate pname = new("GUI_Nonconformities");
            return new IHtmlDocumentItem[] { new NonconformitiesTable(DocumentSettings, Variables, documentSettings.IO.TempDirectory.FullName, designReinforcementResultVM.GlobalResultNonconformities, pname) };
        }

        /// <summary>
        /// Emits the designed-areas heading when either flexure or shear results exist. That is the
        /// same condition under which at least one designed-area table follows, so the heading
        /// always has a table beneath it.
        /// </summary>
        protected IHtmlDocumentItem[] DesignedAreasResNameParagraph()
        {
            if ((designReinforcementResultVM.FlexureDesignReinforcement.Any() || designReinforcementResultVM.ShearDesignReinforcement.Any()) == false)
                return Array.Empty<IHtmlDocumentItem>();
            else
                return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_DesignedAreasResName"), "paragraph-main-title", false) };
        }

        /// <summary>
        /// Heading for the totals group, under the same flexure-or-shear condition as the
        /// designed-areas heading; its text comes from the GUI_TotalLongitudinalReinforcement key.
        /// </summary>
        protected IHtmlDocumentItem[] TotalAreasResNameParagraph()
        {
            if ((designReinforcementResultVM.FlexureDesignReinforcement.Any() || designReinforcementResultVM.ShearDesignReinforcement.Any()) == false)
                return Array.Empty<IHtmlDocumentItem>();
            else
                return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_TotalLongitudinalReinforcement"), "paragraph-main-title", false) };
        }
    }
}
