/*
 * Builds the torsion chapter of an HTML report for results checked to AASHTO. The constructor
 * narrows the generic check result to a TorsionResultAASHTOVM and hands an AASHTO table builder to
 * the base class. Chapter then registers the sections in order, each as a method group that
 * returns an array of document items. The equation methods wrap an equation object built from the
 * same result, document settings and Variables in RenderEquation. The picture method first draws
 * an SVG into the temporary directory and then refers to it from an HtmlPicture.
 */
using System;
using System.IO;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using static MelnoVex.ResultSceneCreator;
using IxveTix;
using HtmlSupport;
using static MelnoVex.Document.Checks.Extensions;

namespace MelnoVex.Document
{
    /// <summary>
    /// Chapter writer for AASHTO torsion results, driven through the Chapter override.
    /// </summary>
    public class TorsionChapterAashto : CodeDocumentBuilder
    {
        /// <summary>
        /// The result every section method reads from; it is null when the constructor received a
        /// different result type.
        /// </summary>
        private readonly TorsionResultAASHTOVM torsionResultVM;

        public TorsionChapterAashto(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables) : base(
            pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, EChapter.TorsionChapter, new CodeTableBuilderAashto(), variables)
        {
            // The as cast yields null for any other result type, and the section methods
            // dereference the field without a check, so callers must pass a TorsionResultAASHTOVM.
            torsionResultVM = baseCheckResultVM as TorsionResultAASHTOVM;
        }

        /// <summary>
        /// Sections are registered in reading order: header, cross-section data, input forces,
        /// intermediate results, equations, nonconformities, anchorage.
        /// </summary>
        public override void Chapter(DocumentHtmlBuilder writer)
        {
            writer.AddSection(bookMarkName.MainResult, MainHeader, GeneralInformation);
            writer.AddSection(bookMarkName.BasicData, OverViewCrossSectionTable);
            writer.AddSection(bookMarkName.InternalForces, AllInputInternalForcesDocumentTable);
            // The picture comes before the overview table, and the governing-check title follows
            // the table.
            writer.AddSection(bookMarkName.IntermediateResults, CreateTorsionResultPicture, TorsionCheckResultsOverviewTable, Torsion_GoverningCheckResultParagraph);
            // The equations run from the variable list and Tu through the optional duct factor,
            // then Tns, Tnl, Tn and Tr, and end with the utilisation.
            writer.AddSection(bookMarkName.Equations,
                TorsionVariablesEquation,
                TuEquation,
                TorsionLambdaDuctEquation,
                TnsEquation,
                TnlEquation,
                TnEquation,
                TrEquation,
                UtEquation);
            writer.AddSection(bookMarkName.Nonconformities, NonconformitiesTable);
            // The anchorage results reuse the IntermediateResults bookmark but are added after the
            // nonconformities table.
            writer.AddSection(bookMarkName.IntermediateResults, AnchorageSectionResults);
        }

        /// <summary>
        /// The table is titled by the translated description alone; the EC23 chapter appends the
        /// combination and extreme to its title.
        /// </summary>
        protected IHtmlDocumentItem[] TorsionCheckResultsOverviewTable()
        {
            var description = new VALTETIAStringTranslate("GUI_TorsionCheckResultsOverview");
            var torsionCheckResultsOverviewTable = new TorsionCheckResultsOverviewAASHTO(
                DocumentSettings,
                Variables,
                torsionResultVM,
                description);
            return new IHtmlDocumentItem[] { torsionCheckResultsOverviewTable };
        }

        protected IHtmlDocumentItem[] CreateTorsionResultPicture()
        {
            var pictureName = GeneratePictureNameForDocument("CreateTorsionResultPicture");
            // These are default sizes; GetPictureSize takes them by reference and may replace
            // both.
            var width = 400;
            var height = 300;
            GetPictureSize(ref width, ref height);
            // The SVG path is built from the temporary directory and the generated picture name,
            // so the image file sits beside the other temporary document files.
            var settings = new SvgCreatorSetting(
                Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName),
                width,
                height,
                documentSettings.PictureType);
            // The explicit Func type fixes which delegate signature is passed: settings, section,
            // torsion model, shear centre point and internal forces, returning a string.
            DrawPicture(new Func<SvgCreatorSetting, ReinforcedCrossSectionVM, TorsionModelVM, Point2D, InternalForcesVM, string>(sceneCreator.CreateTorsionResultImageAASHTO),
                settings,
                reinforcedCrossSectionVM,
                torsionResultVM.TorsionModel,
                torsionResultVM.ShearCentre,
                torsionResultVM.InternalForces);
            // The same settings object that was used for drawing is given to HtmlPicture, so the
            // caption picture points at the path and size that were just drawn.
            return new IHtmlDocumentItem[]
            {
                new HtmlPicture(settings,
                    new HtmlParagraph(new VALTETIAStringTranslate("GUI_TorsionPicture"),
                        "paragraph-table-title"))
            };
        }

        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_Torsion_CaptionName"),
                    "paragraph-main-title"),
            };
        }

        protected IHtmlDocumentItem[] Torsion_GoverningCheckResultParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_Torsion_GoverningCheckResult"), "paragraph-table-title")
            };
        }

        /// <summary>
        /// Renders the variable table and then an explanation of the TEd variable beneath it.
        /// </summary>
        protected IHtmlDocumentItem[] TorsionVariablesEquation()
        {
            return new IHtmlDocumentItem[]
            {
                RenderEquation(new TorsionVariablesEquationAASHTO(torsionResultVM, documentSettings, Variables)),
                new HtmlExplanation(Variables.Variable(EnumVariable.TEd)),
            };
        }

        protected IHtmlDocumentItem[] TuEquation()
        {
            var tuEquation = new TuEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(tuEquation)
            };
        }

        protected IHtmlDocumentItem[] TorsionLambdaDuctEquation()
        {
            // When LambdaDuct equals 1, as judged by IsEquals, the step contributes no items. For
            // example, 1 gives an empty array, while 0.85 renders the duct equation.
            if (torsionResultVM.LambdaDuct.IsEquals(1))
                return new IHtmlDocumentItem[0];

            var torsionLambdaDuctEquation = new TorsionLambdaDuctEquationAASHTO(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(torsionLambdaDuctEquation)
            };
        }

        protected IHtmlDocumentItem[] TnsEquation()
        {
            var tnsEquation = new TnsEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(tnsEquation)
            };
        }

        protected IHtmlDocumentItem[] TnlEquation()
        {
            var tnlEquation = new TnlEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(tnlEquation)
            };
        }

        protected IHtmlDocumentItem[] TnEquation()
        {
            var tneEquation = new TnEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(tneEquation)
            };
        }

        protected IHtmlDocumentItem[] TrEquation()
        {
            var trEquation = new TrEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(trEquation)
            };
        }

        /// <summary>
        /// The utilisation equation closes the equation section.
        /// </summary>
        protected IHtmlDocumentItem[] UtEquation()
        {
            var utEquationAASHTO = new UtEquationAASHTO(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(utEquationAASHTO)
            };
        }
    }
}
