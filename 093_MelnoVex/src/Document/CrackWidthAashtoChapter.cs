/*
 * Produces the report chapter for a crack-width check built with CodeTableBuilderAashto tables.
 * Chapter lays out bookmarked sections, each fed by a method group, and those methods read the
 * result held in crackWidthResultVM. That field is null when the constructor received another
 * result type. Equation content branches on DecisiveCalculation, which is either a crack-width
 * calculation or a rebar-spacing calculation, and nonconformities E233 and E255 trim the notation
 * list. Pictures are written as 590×150 files into the settings' temp directory and embedded with
 * a translated caption.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelnoVex.Document.Checks;
using MelnoVex.Nonconformities;
using MelnoVex.Results;
using HtmlSupport;

namespace MelnoVex.Document
{
    public class CrackWidthAashtoChapter : CodeDocumentBuilder
    {
        /// <summary>
        /// Set once in the constructor by an `as` cast, so it is null whenever the result passed in
        /// is not a CrackWidthResultAashtoVm. The picture methods check for null here, but the
        /// equation helpers do not.
        /// </summary>
        private readonly CrackWidthResultAashtoVm crackWidthResultVM;

        /// <summary>
        /// Fixes the chapter to CrackWidthChapter and hands a new CodeTableBuilderAashto to the
        /// base.
        /// </summary>
        public CrackWidthAashtoChapter(PictureHandler pictureHandler,
                                       DocumentSettings documentSettings,
                                       ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                       BaseCheckResultVM baseCheckResultVM,
                                       Variables variables)
            : base(pictureHandler,
                   documentSettings,
                   reinforcedCrossSectionVM,
                   baseCheckResultVM,
                   ResultSceneCreator.EChapter.CrackWidthChapter,
                   new CodeTableBuilderAashto(),
                   variables)
        {
            crackWidthResultVM = baseCheckResultVM as CrackWidthResultAashtoVm;
        }

        /// <summary>
        /// Sections are added in page order: results and general information, basic data and
        /// internal forces. Then come the two crack pictures, equations, nonconformities, anchorage
        /// results and the initial stress-strain pictures. IntermediateResults serves as the
        /// bookmark for three separate sections.
        /// </summary>
        public override void Chapter(DocumentHtmlBuilder writer)
        {
            writer.AddSection(bookMarkName.MainResult,
                              new DocumentHtmlBuilder.HtmlDocumentItems(MainHeader),
                              new DocumentHtmlBuilder.HtmlDocumentItems(GeneralInformation));

            writer.AddSection(bookMarkName.BasicData, new DocumentHtmlBuilder.HtmlDocumentItems(OverViewCrossSectionTable));
            writer.AddSection(bookMarkName.InternalForces, new DocumentHtmlBuilder.HtmlDocumentItems(AllInputInternalForcesDocumentTable));
            writer.AddSection(bookMarkName.IntermediateResults,
                              new DocumentHtmlBuilder.HtmlDocumentItems(CrackWidthVoronaiPicture),
                              new DocumentHtmlBuilder.HtmlDocumentItems(CrackWidthNeutralLinesPicture));
            writer.AddSection(bookMarkName.Equations, new DocumentHtmlBuilder.HtmlDocumentItems(AddEquationTables));
            writer.AddSection(bookMarkName.Nonconformities, new DocumentHtmlBuilder.HtmlDocumentItems(NonconformitiesTable));
            writer.AddSection(bookMarkName.IntermediateResults, new DocumentHtmlBuilder.HtmlDocumentItems(AnchorageSectionResults));
            writer.AddSection(bookMarkName.IntermediateResults, new DocumentHtmlBuilder.HtmlDocumentItems(AllTimePointsInitisStressStrainPictureNoParam));
        }

        protected IHtmlDocumentItem[] AddEquationTables()
        {
            // The pattern variable shadows the field of the same name, so the first two tests read
            // the freshly cast local, while the edge test reads the field through `this`.
            // Returning an empty array keeps the equation helpers from running, since they
            // dereference the field without a null check.
            if (!(baseCheckResultVM is CrackWidthResultAashtoVm crackWidthResultVM) ||
                !crackWidthResultVM.PresentCalculation ||
                this.crackWidthResultVM.IsNonExistedEdge)
            {
                return Array.Empty<IHtmlDocumentItem>();
            }
            // All five equations are built whatever DecisiveCalculation holds. CrackUt casts it to
            // AashtoCrackCrackWidth, while Slim and SDistk cast it to AashtoCrackRebarSpacing, so
            // the equations whose type does not match receive null.
            List<IHtmlDocumentItem> document = new()
            {
                BetasDocumentEquation(),
                WcDocumentEquation(),
                SlimDocumentEquation(),
                CrackUtDocumentEquation(),
                SDistkUtDocumentEquation()
            };
            var notation = Notations();
            if (notation is not null)
                document.AddRange(notation);
            return document.ToArray();
        }

        protected IHtmlDocumentItem[] CrackWidthVoronaiPicture()
        {
            if (crackWidthResultVM is null ||
                crackWidthResultVM.ResponseResult is null ||
                crackWidthResultVM.ResponseResult.IncrementPlaneOfStrain is null ||
                !crackWidthResultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined ||
                this.crackWidthResultVM.IsNonExistedEdge)
            {
                return Array.Empty<IHtmlDocumentItem>();
            }

            // When PresentationIZO is set the picture is drawn with sceneCreatorIZO, otherwise
            // with sceneCreator.
            if (crackWidthResultVM.ResponseResult.PresentationIZO)
            {
                return CrackWidthVoronaiPicture(sceneCreatorIZO);
            }

            return CrackWidthVoronaiPicture(sceneCreator);
        }

        /// <summary>
        /// Dereferences crackWidthResultVM without checking it, so it relies on guards such as
        /// those in the parameterless overload.
        /// </summary>
        protected IHtmlDocumentItem[] CrackWidthVoronaiPicture(ResultSceneCreator creator)
        {
            // The picture file goes into the temp directory under the generated name, and its
            // 590×150 size is fixed, independent of the section.
            var capacityPictureName = GeneratePictureNameForDocument(nameof(CrackWidthVoronaiPicture));
            int picEc2Width = 590;
            int picEc2Height = 150;
            SvgCreatorSetting creatorSetting = new(
                Path.Combine(documentSettings.IO.TempDirectory.FullName, capacityPictureName),
                picEc2Width,
                picEc2Height,
                documentSettings.PictureType);

            DrawPicture(creator.CreateCrackWidthImageAASHTO,
                         creatorSetting,
                        reinforcedCrossSectionVM,
                        baseCheckResultVM);
            // The caption names the governing combination and extreme, with any model description
            // appended after a hyphen. ExtremeName "Max" with ModelTypeDescr "SLS" gives
            // "Max-SLS", while a null or empty description gives just "Max".
            VALTETIAString extremeText = String.IsNullOrEmpty(crackWidthResultVM.ModelTypeDescr) ? crackWidthResultVM.InternalForces.ExtremeName
                                                                                            : crackWidthResultVM.InternalForces.ExtremeName + "-" + crackWidthResultVM.ModelTypeDescr;
            return new IHtmlDocumentItem[]
            {
                new HtmlPicture(creatorSetting,
                                new HtmlParagraph(new VALTETIAStringTranslate("GUI_CrackWidth_GoverningStressResult")
                                                  + Symbols.Colon.Html
                                                  + Symbols.Space.Html
                                                  + crackWidthResultVM.CombinationName
                                                  + Symbols.Space.Html
                                                  + extremeText,
                                                  "paragraph-table-title"))
            };
        }

        /// <summary>
        /// The title is the translated crack-width caption, a plain space, then the generic
        /// caption, styled as the main title.
        /// </summary>
        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_CrackWidth_CaptionName") + " " +
                                  new VALTETIAStringTranslate("GUI_CaptionName"),
                                  "paragraph-main-title")
            };
        }

        protected IHtmlDocumentItem CrackUtDocumentEquation()
        {
            // `as` yields null when DecisiveCalculation is not an AashtoCrackCrackWidth. The `!`
            // only silences the nullable warning, so CrackUtWEquation then receives null.
            HtmlEquation crackUtWEquation = new CrackUtWEquation((crackWidthResultVM.DecisiveCalculation as AashtoCrackCrackWidth)!, 
                                                                 documentSettings, 
                                                                 Variables);
            return RenderEquation(crackUtWEquation);
        }

        protected IHtmlDocumentItem SDistkUtDocumentEquation()
        {
            // Likewise null unless DecisiveCalculation is an AashtoCrackRebarSpacing; the
            // nonconformity list is passed along with it.
            HtmlEquation sDistkEquation = new CrackUtSEquation((crackWidthResultVM.DecisiveCalculation as AashtoCrackRebarSpacing)!,
                                                               documentSettings,
                                                               Variables,
                                                               baseCheckResultVM.Nonconformities);
            return RenderEquation(sDistkEquation);
        }

        protected IHtmlDocumentItem WcDocumentEquation()
        {
            return RenderEquation(new WcEquation(crackWidthResultVM,
                                                documentSettings,
                                                Variables));
        }

        protected IHtmlDocumentItem[]? Notations()
        {
            // Crack-width calculations list four symbols. Rebar-spacing calculations list only
            // Pccr and aY1, and only when neither E233 nor E255 is among the nonconformities.
            // Every other case, including any other calculation type, returns an empty array
            // rather than null.
            if (crackWidthResultVM.DecisiveCalculation is AashtoCrackCrackWidth)
            {
                return new HtmlExplanation[]
                {
                    new(Variables.Variable(EnumVariable.abw), "paragraph-commentary"),
                    new(Variables.Variable(EnumVariable.Ac), "paragraph-commentary"),
                    new(Variables.Variable(EnumVariable.Pccr), "paragraph-commentary"),
                    new(Variables.Variable(EnumVariable.aY1), "paragraph-commentary")
                };
            }
            else if (crackWidthResultVM.DecisiveCalculation is AashtoCrackRebarSpacing)
            {
                // Only whether each lookup finds a match matters; the found items are not used
                // further.
                var e233 = baseCheckResultVM.Nonconformities.Find(c => c.Id == ENonconformityId.E233);
                var e255 = baseCheckResultVM.Nonconformities.Find(c => c.Id == ENonconformityId.E255);
                if (e255 is null && e233 is null)
                {
                    return new HtmlExplanation[]
                    {
                        new(Variables.Variable(EnumVariable.Pccr), "paragraph-commentary"),
                        new(Variables.Variable(EnumVariable.aY1), "paragraph-commentary")
                    };
                }
            }
            return new HtmlExplanation[0];
        }

        protected IHtmlDocumentItem SlimDocumentEquation()
        {
            HtmlEquation sLimEquation = new SlimEquation((crackWidthResultVM.DecisiveCalculation as AashtoCrackRebarSpacing)!,
                                                        documentSettings,
                                                        Variables,
                                                        baseCheckResultVM.Nonconformities);
            return RenderEquation(sLimEquation);
        }

        protected IHtmlDocumentItem BetasDocumentEquation()
        {
            HtmlEquation betasEquation = new BetasEquation(crackWidthResultVM,
                                                           documentSettings,
                                                           Variables,
                                                           baseCheckResultVM.Nonconformities);
            return RenderEquation(betasEquation);
        }

        private IHtmlDocumentItem[] CrackWidthNeutralLinesPicture()
        {
            // Beyond the checks in CrackWidthVoronaiPicture, this picture needs PresentationIZO
            // set and at least one neutral polyline. It still draws with sceneCreator, not
            // sceneCreatorIZO. Its DrawPicture call passes the cross-section before the settings.
            if (crackWidthResultVM is null ||
                crackWidthResultVM.ResponseResult is null ||
                crackWidthResultVM.ResponseResult.IncrementPlaneOfStrain is null ||
                !crackWidthResultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined ||
                !crackWidthResultVM.ResponseResult.PresentationIZO ||
                crackWidthResultVM.NeutralPolylines is null ||
                !crackWidthResultVM.NeutralPolylines.Any() ||
                this.crackWidthResultVM.IsNonExistedEdge)
            {
                return Array.Empty<IHtmlDocumentItem>();
            }
            var capacityPictureName = GeneratePictureNameForDocument(nameof(CrackWidthNeutralLinesPicture));
            int picEc2Width = 590;
            int picEc2Height = 150;
            SvgCreatorSetting creatorSetting = new(
                Path.Combine(documentSettings.IO.TempDirectory.FullName, capacityPictureName),
                picEc2Width,
                picEc2Height, documentSettings.PictureType);

            DrawPicture(sceneCreator.CreateCrackWidthNeutralLineImage,
                        reinforcedCrossSectionVM,
                        creatorSetting,
                        baseCheckResultVM);
            return new IHtmlDocumentItem[]
            {
                new HtmlPicture(creatorSetting,
                                new HtmlParagraph(new VALTETIAStringTranslate("GUI_DecompressionLine2D"),
                                                  "paragraph-table-title"))
            };
        }
    }
}
