/*
 * Builds the AASHTO detailing-rules chapter of an HTML report from the check results in
 * DetailingRulesResultVM.Results. Chapter writes four bookmarked sections. The Equations section
 * is built from blocks, and each block is added only when a result of its type exists in Results.
 * A block has a title paragraph, an optional picture, a variables table and an equation, always in
 * that order. The helper methods look up the first result of their type with Find. Picture helpers
 * write an image file into the temp directory and return an empty array when the data they need is
 * missing, so that block simply has no picture.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using HtmlSupport;
using System;
using System.Collections.Generic;
using System.Linq;
using static HtmlSupport.DocumentHtmlBuilder;
using MelnoVex.Document.Equations;


namespace MelnoVex.Document
{
    /// <summary>
    /// Concrete AASHTO chapter: the shared chapter logic comes from DetailingRulesBaseChapter, and
    /// this class supplies the AASHTO-specific parts and their order.
    /// </summary>
    public class DetailingRulesAashtoChapter : DetailingRulesBaseChapter
    {
        #region Constructor

        /// <summary>
        /// Passes every argument straight through, but always supplies a new
        /// CodeTableBuilderAashto, so callers cannot choose the code-table builder for this
        /// chapter.
        /// </summary>
        public DetailingRulesAashtoChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, 
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables) :
            base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, new CodeTableBuilderAashto(), variables) { }

        #endregion Constructor

        #region Methodos

        /// <summary>
        /// Sections are added in a fixed order: main result, basic data, equations,
        /// nonconformities. Each section is keyed by its bookmark name and given its content
        /// methods as delegates.
        /// </summary>
        public override void Chapter(DocumentHtmlBuilder writer)
        {
            // The main-result section holds two item groups, header first and general information
            // second.
            writer.AddSection(bookMarkName.MainResult, new HtmlDocumentItems(MainHeader), new HtmlDocumentItems(GeneralInformation));
            writer.AddSection(bookMarkName.BasicData, new HtmlDocumentItems(OverViewCrossSectionTable));
            writer.AddSection(bookMarkName.Equations, new HtmlDocumentItems(Equations));
            writer.AddSection(bookMarkName.Nonconformities, new HtmlDocumentItems(NonconformitiesTable));
        }

        #region Ecuaciones

        /// <summary>
        /// Title for the clear bar distance block. With a result whose ItemName is "B1", the title
        /// becomes the translated text followed by " - B1".
        /// </summary>
        private IHtmlDocumentItem[] AASHTO_5_10_3_1_Paragraph()
        {
            VALTETIAString title = new VALTETIAStringTranslate("GUI_ClearBarDistance");
            // The type pattern fails both for a null Find result and for a non-matching type, so
            // with no such result the title stays the bare translated text.
            if (DetailingRulesResultVM.Results.Find(c => c is MinLongReinfSpacingVM) is MinLongReinfSpacingVM items)
                title += " - " + items.ItemName;
            return new IHtmlDocumentItem[] { new HtmlParagraph(title, "paragraph-table-title", false) };
        }

        /// <summary>
        /// Builds the equation object from the detailing results, settings and Variables, then
        /// renders it as a single document item; the matching EquationVariables method builds the
        /// variables table the same way.
        /// </summary>
        protected IHtmlDocumentItem[] AASHTO_5_10_3_1_Equation()
        {
            var values = new AASHTO_5_10_3_1_Equation(DetailingRulesResultVM, documentSettings: documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(values) };
        }

        protected IHtmlDocumentItem[] AASHTO_5_10_3_1_EquationVariables()
        {
            var values = new AASHTO_5_10_3_1_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(values) };
        }

        /// <summary>
        /// Title for the clear tendon distance block, with the first tendon-spacing result's
        /// ItemName appended when one exists.
        /// </summary>
        private IHtmlDocumentItem[] AASHTO_5_9_4_1_Paragraph()
        {
            VALTETIAString title = new VALTETIAStringTranslate("GUI_ClearTendonDistance");
            if (DetailingRulesResultVM.Results.Find(c => c is MinSpacingPreTendonsAASHTOVM) is MinSpacingPreTendonsAASHTOVM items)
                title += " - " + items.ItemName;
            return new IHtmlDocumentItem[] { new HtmlParagraph(title, "paragraph-table-title", false) };
        }

        /// <summary>
        /// Draws the tendon spacing picture from the first tendon-spacing result.
        /// </summary>
        protected IHtmlDocumentItem[] AASHTO_5_9_4_1_Picture()
        {
            var items2 = DetailingRulesResultVM.Results.Find(c => c is MinSpacingPreTendonsAASHTOVM) as MinSpacingPreTendonsAASHTOVM;
            // Both Point1 and Point2 must be set, because the drawing needs two points. If either
            // is missing, no file is generated and the block goes without a picture.
            if (items2 is not null && items2.Point1 is not null && items2.Point2 is not null)
            {
                var filename = GeneratePictureNameForDocument();
                // With a fixed size of 220 by 160, the aspect ratio passed to the scene creator is
                // 1d * 220 / 160 = 1.375. The 1d forces floating-point division; plain integer
                // division would give 1.
                var width = 220;
                var height = 160;
                // The image path is the report's temp directory combined with a freshly generated
                // file name. The picture format comes from the document settings, and HtmlPicture
                // later refers to this same setting.
                var setting = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, filename), width, height,
                    documentSettings.PictureType);
                // The explicit Action type fixes the argument order the scene creator expects:
                // cross-section, settings, result, then aspect ratio.
                DrawPicture(new Action<ReinforcedCrossSectionVM, SvgCreatorSetting, MinSpacingPreTendonsAASHTOVM, double>(sceneCreator.CreateDetailigRulesMinPreTendonSpacingImage), reinforcedCrossSectionVM, setting, items2, 1d * width / height);
                return new IHtmlDocumentItem[]
                {
                    new HtmlPicture(setting)
                };
            }

            // An empty array rather than null lets the caller add the block without a picture.
            return Array.Empty<IHtmlDocumentItem>();
        }

        protected IHtmlDocumentItem[] AASHTO_5_9_4_1_Equation()
        {
            var values = new AASHTO_5_9_4_1_Equation(DetailingRulesResultVM, documentSettings: documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(values) };
        }

        protected IHtmlDocumentItem[] AASHTO_5_9_4_1_EquationVariables()
        {
            var values = new AASHTO_5_9_4_1_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(values) };
        }

        /// <summary>
        /// Title for the maximum area of all reinforcement. The text is fixed, with no item name,
        /// because this block never looks up a result.
        /// </summary>
        private IHtmlDocumentItem[] AASHTO_5_6_4_2_1_Paragraph()
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_MaxCssAllReinf"), "paragraph-table-title", false) };
        }

        /// <summary>
        /// Equation for the maximum reinforcement area check; its variables table comes from the
        /// next method.
        /// </summary>
        protected IHtmlDocumentItem[] AASHTO_5_6_4_2_1_Equation()
        {
            var values = new AASHTO_5_6_4_2_1_Equation(DetailingRulesResultVM, documentSettings: documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(values) };
        }

        protected IHtmlDocumentItem[] AASHTO_5_6_4_2_1_EquationVariables()
        {
            var values = new AASHTO_5_6_4_2_1_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(values) };
        }

        /// <summary>
        /// Title for the maximum prestressing reinforcement area, a fixed translated text.
        /// </summary>
        private IHtmlDocumentItem[] AASHTO_5_6_4_2_2_Paragraph()
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_MaxCssPrestressReinf"), "paragraph-table-title", false) };
        }

        /// <summary>
        /// Equation and variables for the maximum prestressing area follow the same
        /// build-then-render pattern as the other checks.
        /// </summary>
        protected IHtmlDocumentItem[] AASHTO_5_6_4_2_2_Equation()
        {
            var values = new AASHTO_5_6_4_2_2_Equation(DetailingRulesResultVM, documentSettings: documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(values) };
        }

        protected IHtmlDocumentItem[] AASHTO_5_6_4_2_2_EquationVariables()
        {
            var values = new AASHTO_5_6_4_2_2_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(values) };
        }

        /// <summary>
        /// Title for the minimum area of all reinforcement, a fixed translated text.
        /// </summary>
        private IHtmlDocumentItem[] AASHTO_5_6_4_2_3_Paragraph()
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_MinCssAllReinf"), "paragraph-table-title", false) };
        }

        /// <summary>
        /// Equation for the minimum reinforcement area check.
        /// </summary>
        protected IHtmlDocumentItem[] AASHTO_5_6_4_2_3_Equation()
        {
            var values = new AASHTO_5_6_4_2_3_Equation(DetailingRulesResultVM, documentSettings: documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(values) };
        }

        protected IHtmlDocumentItem[] AASHTO_5_6_4_2_3_EquationVariables()
        {
            var values = new AASHTO_5_6_4_2_3_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(values) };
        }

        /// <summary>
        /// Title for the minimum transverse reinforcement area block.
        /// </summary>
        private IHtmlDocumentItem[] AASHTO_5_7_2_5_Paragraph()
        {
            VALTETIAString title = new VALTETIAStringTranslate("GUI_MinTransverseReinfArea");
            // The resisting-part suffix is added only when IdCompoment is positive. With
            // IdCompoment 2, the title reads "<title> - <resisting part text> 2"; with 0 or below,
            // the bare title is used.
            if (DetailingRulesResultVM.Results.Find(c => c is MinTransvReinfAreaAASHTOVM) is MinTransvReinfAreaAASHTOVM items && items.IdCompoment > 0)
                title += " - " + new VALTETIAStringTranslate("GUI_ResistingPart") + " " + items.IdCompoment.ToString();
            return new IHtmlDocumentItem[] { new HtmlParagraph(title, "paragraph-table-title", false) };
        }

        /// <summary>
        /// Equation for the minimum transverse reinforcement area; the variables table is built
        /// from the same inputs in the next method.
        /// </summary>
        protected IHtmlDocumentItem[] AASHTO_5_7_2_5_Equation()
        {
            var values = new AASHTO_5_7_2_5_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(values) };
        }

        protected IHtmlDocumentItem[] AASHTO_5_7_2_5_EquationVariables()
        {
            var values = new AASHTO_5_7_2_5_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(values) };
        }

        /// <summary>
        /// Title for the maximum transverse reinforcement distance, with the first such result's
        /// ItemName appended when one exists.
        /// </summary>
        private IHtmlDocumentItem[] AASHTO_5_7_2_6_Paragraph()
        {
            VALTETIAString title = new VALTETIAStringTranslate("GUI_MaxTransverseReinfDistance");
            if (DetailingRulesResultVM.Results.Find(c => c is MaxSpacingTransvReinfAASHTOVM) is MaxSpacingTransvReinfAASHTOVM items)
                title += " - " + items.ItemName;
            return new IHtmlDocumentItem[] { new HtmlParagraph(title, "paragraph-table-title", false) };
        }

        /// <summary>
        /// Equation and variables for the maximum stirrup spacing check.
        /// </summary>
        protected IHtmlDocumentItem[] AASHTO_5_7_2_6_Equation()
        {
            var values = new AASHTO_5_7_2_6_Equation(DetailingRulesResultVM, documentSettings: documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(values) };
        }

        protected IHtmlDocumentItem[] AASHTO_5_7_2_6_EquationVariables()
        {
            var values = new AASHTO_5_7_2_6_EquationVariables(DetailingRulesResultVM, documentSettings: documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(values) };
        }

        #endregion Ecuaciones

        #region Pictures

        /// <summary>
        /// Picture for the minimum transverse area block. It requires the result's ShearItemVM,
        /// hands it to the base shear-ratio picture helper with the beam web width and section top
        /// variable names, and otherwise returns no items.
        /// </summary>
        private IHtmlDocumentItem[] MinTransvReinfAreaAASHTO()
        {
            var items = DetailingRulesResultVM.Results.Find(c => c is MinTransvReinfAreaAASHTOVM) as MinTransvReinfAreaAASHTOVM;
            if (items is not null && items.ShearItemVM is not null)
            {
                var filename = GeneratePictureNameForDocument();
                return MinShearRatioBasePicture(items.ShearItemVM, filename, EnumVariable.BeamWebWidthName, EnumVariable.SectionTopName);
            }

            return Array.Empty<IHtmlDocumentItem>();
        }

        /// <summary>
        /// Picture for the maximum transverse spacing block. It is drawn only for a positive
        /// IdCompoment and passes the component id, owner id, shear item and the web width and
        /// section top variable names to the base stirrup image helper.
        /// </summary>
        private IHtmlDocumentItem[] MaxSpacingTransvReinfAASHTOPicture()
        {
            var items = DetailingRulesResultVM.Results.Find(c => c is MaxSpacingTransvReinfAASHTOVM) as MaxSpacingTransvReinfAASHTOVM;
            if (items is not null && items.IdCompoment > 0)
            {
                var filename = GeneratePictureNameForDocument();
                return CreateDetailigRulesExtremeStirrupImage(items.IdCompoment, items.OwnerId, filename, items.ShearItemVM, EnumVariable.BeamWebWidthName, EnumVariable.SectionTopName);
            }

            return Array.Empty<IHtmlDocumentItem>();
        }

        /// <summary>
        /// Title for the minimum longitudinal bar diameter, with the first column-diameter result's
        /// ItemName appended when one exists.
        /// </summary>
        private IHtmlDocumentItem[] AASHTO_5_6_4_2_Diam_Paragraph()
        {
            VALTETIAString title = new VALTETIAStringTranslate("GUI_MinimumBarDiameter");
            if (DetailingRulesResultVM.Results.Find(c => c is MinColumnLongReinfDiameterAASHTOVM) is MinColumnLongReinfDiameterAASHTOVM items)
                title += " - " + items.ItemName;
            return new IHtmlDocumentItem[] { new HtmlParagraph(title, "paragraph-table-title", false) };
        }

        /// <summary>
        /// Equation and variables for the minimum bar diameter check.
        /// </summary>
        protected IHtmlDocumentItem[] AASHTO_5_6_4_2_Diam_Equation()
        {
            var values = new AASHTO_5_6_4_2_Diam_Equation(DetailingRulesResultVM, documentSettings: documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(values) };
        }

        protected IHtmlDocumentItem[] AASHTO_5_6_4_2_Diam_EquationVariables()
        {
            var values = new AASHTO_5_6_4_2_Diam_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(values) };
        }

        /// <summary>
        /// Extreme-layer picture for the diameter block, drawn only when a column-diameter result
        /// exists and its IdCompoment is positive.
        /// </summary>
        private IHtmlDocumentItem[] MinColumnLongReinfDiameterAASHTOPicture()
        {
            if (DetailingRulesResultVM.Results.Find(c => c is MinColumnLongReinfDiameterAASHTOVM) is MinColumnLongReinfDiameterAASHTOVM items && items.IdCompoment > 0)
            {
                var filename = GeneratePictureNameForDocument();
                return CreateDetailigRulesExtremeLayerImage(items.IdCompoment, items.OwnerId, filename);
            }

            return Array.Empty<IHtmlDocumentItem>();
        }

        /// <summary>
        /// Title for the minimum number of bars. The text is fixed, and this block has no picture
        /// or variables table.
        /// </summary>
        private IHtmlDocumentItem[] AASHTO_5_6_4_2_NumBar_Paragraph()
        {
            VALTETIAString title = new VALTETIAStringTranslate("GUI_MinimumBarsNumber");
            return new IHtmlDocumentItem[] { new HtmlParagraph(title, "paragraph-table-title", false) };
        }

        /// <summary>
        /// The only content of the bar-count block after its title: the rendered equation.
        /// </summary>
        protected IHtmlDocumentItem[] AASHTO_5_6_4_2_NumBar_Equation()
        {
            var values = new AASHTO_5_6_4_2_NumBars_Equation(DetailingRulesResultVM, documentSettings: documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(values) };
        }


        #endregion Pictures

        #region Chapter Parts

        /// <summary>
        /// Collects the whole Equations section. The order of the if-blocks, not the order of
        /// Results, sets the order of the checks in the document. A result type that is absent
        /// skips its whole block.
        /// </summary>
        private IHtmlDocumentItem[] Equations()
        {
            var list = new List<IHtmlDocumentItem>();
            // Bar spacing block. Its picture comes from MinLongReinfSpacingPicture in the base
            // chapter, and the variables table is placed before the equation, as in every block
            // here.
            if (DetailingRulesResultVM.Results.Exists(c => c is MinLongReinfSpacingVM))
            {
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_10_3_1_Paragraph));
                AddToItems(list, new HtmlDocumentItems(MinLongReinfSpacingPicture));
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_10_3_1_EquationVariables));
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_10_3_1_Equation));
            }
            // Tendon spacing block, whose picture may be empty when the result lacks either point.
            if (DetailingRulesResultVM.Results.Exists(c => c is MinSpacingPreTendonsAASHTOVM))
            {
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_9_4_1_Paragraph));
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_9_4_1_Picture));
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_9_4_1_EquationVariables));
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_9_4_1_Equation));
            }
            // Area-limit blocks, here and in the next two, have no picture: title, variables, then
            // equation.
            if (DetailingRulesResultVM.Results.Exists(c => c is MaxReinfAreaAASHTOVM))
            {
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_6_4_2_1_Paragraph));
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_6_4_2_1_EquationVariables));
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_6_4_2_1_Equation));
            }
            if (DetailingRulesResultVM.Results.Exists(c => c is MaxPrestressReinfAreaAASHTOVM))
            {
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_6_4_2_2_Paragraph));
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_6_4_2_2_EquationVariables));
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_6_4_2_2_Equation));
            }

            if (DetailingRulesResultVM.Results.Exists(c => c is MinReinfAreaAASHTOVM))
            {
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_6_4_2_3_Paragraph));
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_6_4_2_3_EquationVariables));
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_6_4_2_3_Equation));
            }

            // Diameter block, with an extreme-layer picture when the result's component id is
            // positive.
            if (DetailingRulesResultVM.Results.Exists(c => c is MinColumnLongReinfDiameterAASHTOVM))
            {
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_6_4_2_Diam_Paragraph));
                AddToItems(list, new HtmlDocumentItems(MinColumnLongReinfDiameterAASHTOPicture));
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_6_4_2_Diam_EquationVariables));
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_6_4_2_Diam_Equation));
            }
            // The bar-count block is guarded by MinCircleColumnLongReinfNumberVM, yet its
            // paragraph and equation methods never look that result up themselves.
            if (DetailingRulesResultVM.Results.Exists(c => c is MinCircleColumnLongReinfNumberVM))
            {
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_6_4_2_NumBar_Paragraph));
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_6_4_2_NumBar_Equation));
            }

            // Transverse area block, whose picture needs the result's shear item.
            if (DetailingRulesResultVM.Results.Exists(c => c is MinTransvReinfAreaAASHTOVM))
            {
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_7_2_5_Paragraph));
                AddToItems(list, new HtmlDocumentItems(MinTransvReinfAreaAASHTO));
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_7_2_5_EquationVariables));
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_7_2_5_Equation));
            }
            // Transverse spacing block, whose picture needs a positive component id.
            if (DetailingRulesResultVM.Results.Exists(c => c is MaxSpacingTransvReinfAASHTOVM))
            {
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_7_2_6_Paragraph));
                AddToItems(list, new HtmlDocumentItems(MaxSpacingTransvReinfAASHTOPicture));
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_7_2_6_EquationVariables));
                AddToItems(list, new HtmlDocumentItems(AASHTO_5_7_2_6_Equation));
            }
            // When no known result type is present, this returns an empty array and the Equations
            // section has no content.
            return list.ToArray();
        }

        #endregion Chapter Parts

        #endregion Methodos
    }
}
