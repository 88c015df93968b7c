/*
 * Builds the AASHTO fatigue-check chapter of an HTML report. Chapter adds sections in a fixed
 * order, and each section gets method groups that return arrays of HTML items. Component results
 * are looked up by type in fatigueResultAASHTOVM.ComponentRsults, and a component's items appear
 * only when it exists and its UC is not NaN; otherwise the builder returns an empty array. The
 * governing component is the one with the highest UC, leaving out eAll and eStressLimitation. It
 * picks which stress-range pictures are shown and adds a suffix to the fatigue picture headers.
 * Pictures are drawn into the temp directory by a scene creator, using the IZO creator when the
 * response result asks for IZO presentation.
 */
using HtmlSupport;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Document
{
    internal class FatigueAashtoChapter : CodeDocumentBuilder
    {
        /// <summary>
        /// Set by an "as" cast in the constructor, so it is null when the base result is not a
        /// FatigueResultAASHTOVM; nearly every builder below dereferences it without a check.
        /// </summary>
        private readonly Results.FatigueResultAASHTOVM fatigueResultAASHTOVM;
        /// <summary>
        /// Caches filled by the properties below. Null means "not found yet", so a missing
        /// component makes every read run the Find again.
        /// </summary>
        private Results.FatigueComponentResultsAASHTOVM allCssComponent;
        private Results.FatigueComponentResultsAASHTOVM stressLimComponent;
        /// <summary>
        /// Lazily finds the first component of type eAll; List.Find returns null when none matches,
        /// and that null is cached as a miss rather than a result.
        /// </summary>
        private Results.FatigueComponentResultsAASHTOVM AllCssComponent
        {
            get
            {
                if (allCssComponent == null)
                {
                    allCssComponent = fatigueResultAASHTOVM.ComponentRsults.Find(i => i.CompomentType == Results.FatigueComponentType.eAll);
                }
                return allCssComponent;
            }
        }
        /// <summary>
        /// Lazily finds the first eStressLimitation component, with the same null-on-miss behaviour
        /// as AllCssComponent.
        /// </summary>
        private Results.FatigueComponentResultsAASHTOVM StressLimComponent
        {
            get
            {
                if (stressLimComponent == null)
                {
                    stressLimComponent = fatigueResultAASHTOVM.ComponentRsults.Find(i => i.CompomentType == Results.FatigueComponentType.eStressLimitation);
                }
                return stressLimComponent;
            }
        }
        /// <summary>
        /// True only when an eAll component exists and its UC is a number; gates the live/permanent
        /// check, its two pictures and, together with the stress-limitation check, the requirements
        /// heading.
        /// </summary>
        private bool AllCssComponentCheck
        {
            get
            {
                return AllCssComponent != null && !double.IsNaN(AllCssComponent.UC);
            }
        }
        /// <summary>
        /// True only when an eStressLimitation component exists with a non-NaN UC; gates the
        /// requirements heading and the stress-limitation equation.
        /// </summary>
        private bool StressLimComponentCheck
        {
            get
            {
                return StressLimComponent != null && !double.IsNaN(StressLimComponent.UC);
            }
        }

        /// <summary>
        /// Passes the fatigue chapter id and a fresh AASHTO table builder to the base, then keeps
        /// the result typed for the fatigue-specific members.
        /// </summary>
        public FatigueAashtoChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, Results.BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, ResultSceneCreator.EChapter.FatigueChapter, new CodeTableBuilderAashto(), variables)
        {
            this.fatigueResultAASHTOVM = baseCheckResultVM as Results.FatigueResultAASHTOVM;
        }

        /// <summary>
        /// Section order here is the order in the report; several sections reuse the
        /// IntermediateResults bookmark, so they are grouped under that bookmark in the order they
        /// are added.
        /// </summary>
        public override void Chapter(DocumentHtmlBuilder writer)
        {
            writer.AddSection(
                bookMarkName.MainResult,
                new DocumentHtmlBuilder.HtmlDocumentItems(MainHeader),
                new DocumentHtmlBuilder.HtmlDocumentItems(GeneralInformation));
            writer.AddSection(
                bookMarkName.BasicData,
                new DocumentHtmlBuilder.HtmlDocumentItems(OverViewCrossSectionTable));
            writer.AddSection(
                bookMarkName.InternalForces,
                new DocumentHtmlBuilder.HtmlDocumentItems(AllInputInternalForcesDocumentTablesWithSeparateTotal));
            writer.AddSection(
                bookMarkName.IntermediateResults,
                new DocumentHtmlBuilder.HtmlDocumentItems(FatigueRequirementsParagraph));
            // The live/permanent equation and its pictures only appear when the overall eAll
            // component has a usable UC.
            if (AllCssComponentCheck)
            {
                writer.AddSection(
                    bookMarkName.IntermediateResults,
                    new DocumentHtmlBuilder.HtmlDocumentItems(FatigueLivePermCheck));
                // Reads the backing field directly; it is already filled because
                // AllCssComponentCheck just went through the AllCssComponent property. Pictures
                // are added only when Numeric.IsInInterval accepts the UC for the interval 0 to 1.
                if (Numeric.IsInInterval(0, 1, allCssComponent.UC))
                {
                    writer.AddSectionWithTwoPictures(
                        bookMarkName.IntermediateResults,
                        new DocumentHtmlBuilder.HtmlDocumentItems(FatiguePictureVariable),
                        new DocumentHtmlBuilder.HtmlDocumentItems(FatiguePicturePermanent));
                }
            }
            // Added unconditionally because FatigueStressLimCheck itself returns an empty array
            // when the stress-limitation component is missing or NaN.
            writer.AddSection(
                bookMarkName.IntermediateResults,
                new DocumentHtmlBuilder.HtmlDocumentItems(FatigueStressLimCheck));
            // Governing-component candidates: non-NaN UC, excluding the overall and
            // stress-limitation entries. The query is lazy, so Any, Max and First each enumerate
            // the list again.
            var selectedComponents = fatigueResultAASHTOVM.ComponentRsults.Where(i => !double.IsNaN(i.UC) && i.CompomentType != Results.FatigueComponentType.eAll && i.CompomentType != Results.FatigueComponentType.eStressLimitation);
            if (selectedComponents.Any())
            {
                double maxValue = selectedComponents.Max(x => x.UC);
                // Ties go to list order. Example: concrete 0.4, tendon 0.7, reinforcement layer
                // 0.7 with the tendon listed first gives max 0.7, and First returns the tendon, so
                // the prestressing branch is taken.
                if (selectedComponents.First(x => x.UC == maxValue).CompomentType == Results.FatigueComponentType.eTendon)
                {
                    // In the tendon branch the paragraph is added even when a delta response is
                    // missing; the two pictures then come back empty from
                    // FatigueStressRangePicture.
                    writer.AddSection(
                        bookMarkName.IntermediateResults,
                        new DocumentHtmlBuilder.HtmlDocumentItems(StressRangeParagraphPrestressing));
                    writer.AddSectionWithTwoPictures(
                        bookMarkName.IntermediateResults,
                        new DocumentHtmlBuilder.HtmlDocumentItems(FatigueStressRangePictureMaxTendon),
                        new DocumentHtmlBuilder.HtmlDocumentItems(FatigueStressRangePictureMinTendon));
                }
                else if (fatigueResultAASHTOVM.ResponseResultDeltaFTHMax == null || fatigueResultAASHTOVM.ResponseResultDeltaFTHMin == null)
                {
                    writer.AddSection(
                        bookMarkName.IntermediateResults,
                        new DocumentHtmlBuilder.HtmlDocumentItems(FatiguePictureGoverningResultWide));
                }
                else
                {
                    // Reinforcement or concrete governing with both delta results present:
                    // heading, max/min pair, then the wide governing picture.
                    writer.AddSection(
                        bookMarkName.IntermediateResults,
                        new DocumentHtmlBuilder.HtmlDocumentItems(StressRangeParagraphReinforcement));
                    writer.AddSectionWithTwoPictures(
                        bookMarkName.IntermediateResults,
                        new DocumentHtmlBuilder.HtmlDocumentItems(FatigueStressRangePictureMaxReinforcement),
                        new DocumentHtmlBuilder.HtmlDocumentItems(FatigueStressRangePictureMinReinforcement));
                    writer.AddSection(
                        bookMarkName.IntermediateResults,
                        new DocumentHtmlBuilder.HtmlDocumentItems(FatiguePictureGoverningResultWide));
                }
            }
            // Each check builder returns an empty array when its component is missing or NaN, so
            // this section lists only the components that were evaluated.
            writer.AddSection(
                bookMarkName.Equations,
                new DocumentHtmlBuilder.HtmlDocumentItems(ConcreteCheck),
                new DocumentHtmlBuilder.HtmlDocumentItems(ReinforcementLayerCheck),
                new DocumentHtmlBuilder.HtmlDocumentItems(ReinforcementBarCheck),
                new DocumentHtmlBuilder.HtmlDocumentItems(TendonCheck));
            writer.AddSection(
                bookMarkName.Nonconformities,
                new DocumentHtmlBuilder.HtmlDocumentItems(NonconformitiesTable));
            writer.AddSection(
                bookMarkName.IntermediateResults,
                new DocumentHtmlBuilder.HtmlDocumentItems(AnchorageSectionResults));
            writer.AddSection(
                bookMarkName.IntermediateResults,
                new DocumentHtmlBuilder.HtmlDocumentItems(AllTimePointsInitisStressStrainPictureNoParam));
        }

        /// <summary>
        /// Emits the requirements heading only when at least one of the overall or
        /// stress-limitation checks has a usable UC; otherwise an empty array.
        /// </summary>
        private IHtmlDocumentItem[] FatigueRequirementsParagraph()
        {
            if (AllCssComponentCheck || StressLimComponentCheck)
            {
                return new IHtmlDocumentItem[]
                {
                    new HtmlParagraph(new VALTETIAStringTranslate("GUI_FatigueCheckRequirements"), "paragraph-main-title")
                };
            }
            return new IHtmlDocumentItem[] { };
        }

        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_FatigueCheckHeader"), "paragraph-main-title") };
        }

        /// <summary>
        /// "Fl" and "Pl" are appended to the base picture name, so the variable and permanent
        /// pictures are requested under different names.
        /// </summary>
        private IHtmlDocumentItem[] FatiguePictureVariable()
        {
            return FatigueResultPicture(true, "GUI_FatigueLoad", "Fl");
        }
        private IHtmlDocumentItem[] FatiguePicturePermanent()
        {
            return FatigueResultPicture(false, "GUI_PermanentLoad", "Pl");
        }
        /// <summary>
        /// Width 2 * 295 = 590, double the default used for the side-by-side pairs; uses the
        /// variable response result.
        /// </summary>
        private IHtmlDocumentItem[] FatiguePictureGoverningResultWide()
        {
            return FatigueResultPicture(true, "GUI_GoverningStressResults", "Gov", 2 * 295);
        }

        /// <summary>
        /// The header suffix comes from the tendon component's ExtremeRangeMax; the
        /// null-conditional yields null when there is no tendon component.
        /// </summary>
        private IHtmlDocumentItem[] FatigueStressRangePictureMaxTendon()
        {
            string pictureHeaderExtreme = fatigueResultAASHTOVM.ComponentRsults.Find(i => i.CompomentType == Results.FatigueComponentType.eTendon)?.ExtremeRangeMax;
            return FatigueStressRangePicture(reinforcedCrossSectionVM, pictureHeaderExtreme, true);
        }
        private IHtmlDocumentItem[] FatigueStressRangePictureMinTendon()
        {
            string pictureHeaderExtreme = fatigueResultAASHTOVM.ComponentRsults.Find(i => i.CompomentType == Results.FatigueComponentType.eTendon)?.ExtremeRangeMin;
            return FatigueStressRangePicture(reinforcedCrossSectionVM, pictureHeaderExtreme, false);
        }
        /// <summary>
        /// Same as the tendon pair but reads the header text from the eReinfLayer component; the
        /// eReinfBar component is not consulted here.
        /// </summary>
        private IHtmlDocumentItem[] FatigueStressRangePictureMaxReinforcement()
        {
            string pictureHeaderExtreme = fatigueResultAASHTOVM.ComponentRsults.Find(i => i.CompomentType == Results.FatigueComponentType.eReinfLayer)?.ExtremeRangeMax;
            return FatigueStressRangePicture(reinforcedCrossSectionVM, pictureHeaderExtreme, true);
        }

        private IHtmlDocumentItem[] FatigueStressRangePictureMinReinforcement()
        {
            string pictureHeaderExtreme = fatigueResultAASHTOVM.ComponentRsults.Find(i => i.CompomentType == Results.FatigueComponentType.eReinfLayer)?.ExtremeRangeMin;
            return FatigueStressRangePicture(reinforcedCrossSectionVM, pictureHeaderExtreme, false);
        }

        /// <summary>
        /// Chooses the variable or permanent response, then the scene creator. IZO is used only
        /// when the response is non-null, has an IncrementPlaneOfStrain and has PresentationIZO
        /// set; a null response falls through to the default creator. Height is fixed at 150.
        /// </summary>
        private IHtmlDocumentItem[] FatigueResultPicture(bool variable, string pictureHeader, string picNameExtension, int imageWidth = 295)
        {
            Results.ResponseResultVM responseResult;
            if (variable)
            {
                responseResult = fatigueResultAASHTOVM.ResponseResultVariable;
            }
            else
            {
                responseResult = fatigueResultAASHTOVM.ResponseResultPermanent;
            }

            int imageHeight = 150;
            if (responseResult != null && responseResult.IncrementPlaneOfStrain != null && responseResult.PresentationIZO)
            {
                return FatigueResultPicture(sceneCreatorIZO, responseResult, pictureHeader, picNameExtension, imageWidth, imageHeight);
            }
            else
            {
                return FatigueResultPicture(sceneCreator, responseResult, pictureHeader, picNameExtension, imageWidth, imageHeight);
            }
        }

        private IHtmlDocumentItem[] FatigueResultPicture(ResultSceneCreator creator, Results.ResponseResultVM responseResult, string pictureHeader, string picNameExtension, int imageWidth, int imageHeight)
        {
            // The file goes into the document temp directory; DrawPicture receives the creator's
            // CreateFatigueResultImage, an input container and the cracked fibre points from the
            // fatigue result.
            var thisPictureName = GeneratePictureNameForDocument("FatigueResultPicture" + picNameExtension);
            var settings = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, thisPictureName), imageWidth, imageHeight, documentSettings.PictureType);
            DrawPicture(new Func<InputDataContainer, List<Point2D>, string>(creator.CreateFatigueResultImage), new InputDataContainer(settings, reinforcedCrossSectionVM, responseResult), fatigueResultAASHTOVM.FibreStateCrackedPoints);
            VALTETIAString pictureHeaderOut = new VALTETIAStringTranslate(pictureHeader);
            // Recomputes the governing component on every picture. For example, a governing
            // concrete component with CombiName C1 and ExtremeName E2 appends " - ", the
            // translated concrete label, " - " and "C1/E2".
            VALTETIAString additionalHeaderName = GetAdditionalHeaderName();
            if (additionalHeaderName != null)
            {
                pictureHeaderOut += " - " + additionalHeaderName;
            }
            // The picture and its caption paragraph are returned as one item.
            return new IHtmlDocumentItem[] { new HtmlPicture(settings, new HtmlParagraph(pictureHeaderOut, "paragraph-table-title")) };
        }

        /// <summary>
        /// Returns an empty array unless both delta response results exist. Unlike
        /// FatigueResultPicture, IZO is chosen when either delta result has PresentationIZO, with
        /// no strain-plane test.
        /// </summary>
        private IHtmlDocumentItem[] FatigueStressRangePicture(ReinforcedCrossSectionVM reinforcedCrossSectionVM, string pictureHeaderExtreme, bool maxRange)
        {
            if (fatigueResultAASHTOVM.ResponseResultDeltaFTHMax == null || fatigueResultAASHTOVM.ResponseResultDeltaFTHMin == null)
            {
                return new IHtmlDocumentItem[] { };
            }

            int imageWidth = 295;
            int imageHeight = 150;
            if (fatigueResultAASHTOVM.ResponseResultDeltaFTHMax.PresentationIZO || fatigueResultAASHTOVM.ResponseResultDeltaFTHMin.PresentationIZO)
            {
                return FatigueStressRangePicture(sceneCreatorIZO, reinforcedCrossSectionVM, pictureHeaderExtreme, maxRange, imageWidth, imageHeight);
            }
            else
            {
                return FatigueStressRangePicture(sceneCreator, reinforcedCrossSectionVM, pictureHeaderExtreme, maxRange, imageWidth, imageHeight);
            }
        }

        private IHtmlDocumentItem[] FatigueStressRangePicture(ResultSceneCreator creator, ReinforcedCrossSectionVM reinforcedCrossSectionVM, string pictureHeaderExtreme, bool maxRange, int imageWidth, int imageHeight)
        {
            // The caption starts with the translated maximal or minimal stress label, chosen by
            // maxRange.
            VALTETIAString pictureHeaderMaxMin = null;
            if (maxRange)
            {
                pictureHeaderMaxMin = new VALTETIAStringTranslate("GUI_MaximalStress");
            }
            else
            {
                pictureHeaderMaxMin = new VALTETIAStringTranslate("GUI_MinimalStress");
            }
            // When pictureHeaderExtreme is null, C# string concatenation treats it as empty, so
            // the appended text is just ": ".
            pictureHeaderMaxMin += ": " + pictureHeaderExtreme;

            // Both the max and min calls pass the same base name "FatigueStressRangePicture" to
            // GeneratePictureNameForDocument.
            var thisPictureName = GeneratePictureNameForDocument("FatigueStressRangePicture");
            var settings = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, thisPictureName), imageWidth, imageHeight, documentSettings.PictureType);
            // The same result and section are drawn for both pictures; only maxRange tells the
            // creator which extreme of the range to render.
            DrawPicture(new Func<SvgCreatorSetting, ReinforcedCrossSectionVM, Results.FatigueResultAASHTOVM, bool, string>(creator.CreateFatigueStressRangeImage), settings, reinforcedCrossSectionVM, fatigueResultAASHTOVM, maxRange);
            return new IHtmlDocumentItem[] { new HtmlPicture(settings, new HtmlParagraph(pictureHeaderMaxMin, "paragraph-table-title")) };
        }
        /// <summary>
        /// Concrete block: heading plus the concrete utilisation equation, or nothing when the
        /// concrete component is missing or NaN.
        /// </summary>
        private IHtmlDocumentItem[] ConcreteCheck()
        {
            Results.FatigueComponentResultsAASHTOVM concreteComponent = fatigueResultAASHTOVM.ComponentRsults.Find(i => i.CompomentType == Results.FatigueComponentType.eConcrete);
            if (concreteComponent != null && !double.IsNaN(concreteComponent.UC))
            {
                List<IHtmlDocumentItem> ret = new List<IHtmlDocumentItem>();
                ret.AddRange(CheckParagraph("GUI_ConcreteCheck"));
                ret.AddRange(UConcreteEquation(concreteComponent));
                return ret.ToArray();
            }
            return new IHtmlDocumentItem[] { };
        }
        /// <summary>
        /// Longitudinal layer block: heading, stress-range limit equation, then utilisation
        /// equation, in that order.
        /// </summary>
        private IHtmlDocumentItem[] ReinforcementLayerCheck()
        {
            Results.FatigueComponentResultsAASHTOVM reinforcementLong = fatigueResultAASHTOVM.ComponentRsults.Find(i => i.CompomentType == Results.FatigueComponentType.eReinfLayer);
            if (reinforcementLong != null && !double.IsNaN(reinforcementLong.UC))
            {
                List<IHtmlDocumentItem> ret = new List<IHtmlDocumentItem>();
                ret.AddRange(CheckParagraph("GUI_ReinforcementCheck"));
                ret.AddRange(DeltaFReinforcementEquation(reinforcementLong));
                ret.AddRange(UReinforcementEquation(reinforcementLong));
                return ret.ToArray();
            }
            return new IHtmlDocumentItem[] { };
        }
        /// <summary>
        /// Same layout as the layer check, built from the eReinfBar component and using the same
        /// reinforcement heading key.
        /// </summary>
        private IHtmlDocumentItem[] ReinforcementBarCheck()
        {
            Results.FatigueComponentResultsAASHTOVM reinforcementShear = fatigueResultAASHTOVM.ComponentRsults.Find(i => i.CompomentType == Results.FatigueComponentType.eReinfBar);
            if (reinforcementShear != null && !double.IsNaN(reinforcementShear.UC))
            {
                List<IHtmlDocumentItem> ret = new List<IHtmlDocumentItem>();
                ret.AddRange(CheckParagraph("GUI_ReinforcementCheck"));
                ret.AddRange(DeltaFReinforcementEquation(reinforcementShear));
                ret.AddRange(UReinforcementEquation(reinforcementShear));
                return ret.ToArray();
            }
            return new IHtmlDocumentItem[] { };
        }
        /// <summary>
        /// Tendon block: heading, tendon variables, utilisation equation and the strand
        /// explanation, in that order.
        /// </summary>
        private IHtmlDocumentItem[] TendonCheck()
        {
            Results.FatigueComponentResultsAASHTOVM tendonComponent = fatigueResultAASHTOVM.ComponentRsults.Find(i => i.CompomentType == Results.FatigueComponentType.eTendon);
            if (tendonComponent != null && !double.IsNaN(tendonComponent.UC))
            {
                List<IHtmlDocumentItem> ret = new List<IHtmlDocumentItem>();
                ret.AddRange(CheckParagraph("GUI_PrestressingSteelCheck"));
                ret.AddRange(TendonVariables(tendonComponent));
                ret.AddRange(UTendonEquation(tendonComponent));
                ret.AddRange(TendonCheckExplanations());
                return ret.ToArray();
            }
            return new IHtmlDocumentItem[] { };
        }

        /// <summary>
        /// Heading used when the tendon governs the stress-range pictures.
        /// </summary>
        private IHtmlDocumentItem[] StressRangeParagraphPrestressing()
        {
            return StressRangeParagraph("GUI_PrestressingSteelCheck");
        }

        /// <summary>
        /// Heading used when reinforcement or concrete governs and both delta results exist.
        /// </summary>
        private IHtmlDocumentItem[] StressRangeParagraphReinforcement()
        {
            return StressRangeParagraph("GUI_ReinforcementCheck");
        }

        private IHtmlDocumentItem[] StressRangeParagraph(string check)
        {
            // Formats the VarINOm_FL variable with value 0 in the abbreviation-equals-value TeX
            // form; the heading reads: stress-range label, that text, " - ", then the translated
            // check label.
            string deltaF = ValueHelper.PresentedString(new DocumentDoubleValueHtml(Variables.Variable(EnumVariable.VarINOm_FL), 0), EPresentedStrings.TeXAbbreviationEqualsValue);
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_FatigueStressRange") + " " + deltaF + " - " + (VALTETIAString)new VALTETIAStringTranslate(check), "paragraph-main-title") };
        }

        /// <summary>
        /// Plain main-title heading from a translation key.
        /// </summary>
        private IHtmlDocumentItem[] CheckParagraph(string check)
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate(check), "paragraph-main-title") };
        }

        /// <summary>
        /// Each equation helper wraps one Checks equation object for the component and renders it
        /// as a single item.
        /// </summary>
        private IHtmlDocumentItem[] DeltaFReinforcementEquation(Results.FatigueComponentResultsAASHTOVM component)
        {
            // Unlike the utilisation equations, this one also receives the cross-section.
            Checks.DeltaFReinfEquationAASHTO deltaFReinfEquationAASHTO = new Checks.DeltaFReinfEquationAASHTO(component, reinforcedCrossSectionVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(deltaFReinfEquationAASHTO) };
        }

        private IHtmlDocumentItem[] UReinforcementEquation(Results.FatigueComponentResultsAASHTOVM component)
        {
            Checks.FatigueUReinfEquationAASHTO u = new Checks.FatigueUReinfEquationAASHTO(component, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(u) };
        }

        private IHtmlDocumentItem[] UTendonEquation(Results.FatigueComponentResultsAASHTOVM component)
        {
            Checks.FatigueUTendonEquationAASHTO u = new Checks.FatigueUTendonEquationAASHTO(component, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(u) };
        }

        private IHtmlDocumentItem[] UConcreteEquation(Results.FatigueComponentResultsAASHTOVM component)
        {
            Checks.FatigueUConcreteEquationAASHTO u = new Checks.FatigueUConcreteEquationAASHTO(component, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(u) };
        }

        /// <summary>
        /// Built from the whole fatigue result, not from one component; Chapter calls it only when
        /// AllCssComponentCheck is true.
        /// </summary>
        private IHtmlDocumentItem[] FatigueLivePermCheck()
        {
            Checks.FatigueLivePermCheckEquation u = new Checks.FatigueLivePermCheckEquation(fatigueResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(u) };
        }
        /// <summary>
        /// Guarded here rather than in Chapter, so the section can be added without a check.
        /// </summary>
        private IHtmlDocumentItem[] FatigueStressLimCheck()
        {
            if (!StressLimComponentCheck)
                return new IHtmlDocumentItem[] { };
            Checks.FatigueStressLimCheck u = new Checks.FatigueStressLimCheck(fatigueResultAASHTOVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(u) };
        }
        /// <summary>
        /// Returns the header suffix for the governing component, or null when no component
        /// qualifies, in which case the caller leaves the header unchanged.
        /// </summary>
        private VALTETIAString GetAdditionalHeaderName()
        {
            // Same filter as in Chapter, so the header suffix and the chosen stress-range branch
            // refer to the same component.
            var selectedComponents = fatigueResultAASHTOVM.ComponentRsults.Where(i => !double.IsNaN(i.UC) && i.CompomentType != Results.FatigueComponentType.eAll && i.CompomentType != Results.FatigueComponentType.eStressLimitation);
            if (selectedComponents.Any())
            {
                double maxComonent = selectedComponents.Max(i => i.UC);
                // Exact equality against the max picks the first component holding that value in
                // list order.
                Results.FatigueComponentResultsAASHTOVM maxComonentResult = selectedComponents.FirstOrDefault(x => x.UC == maxComonent);
                if (maxComonentResult != null)
                {
                    VALTETIAString additionalHeaderName = null;
                    // Layer and bar components share the reinforcement label; each label already
                    // ends with " - " ahead of the combination name.
                    if (maxComonentResult.CompomentType == Results.FatigueComponentType.eReinfLayer || maxComonentResult.CompomentType == Results.FatigueComponentType.eReinfBar)
                    {
                        additionalHeaderName = new VALTETIAStringTranslate("GUI_ReinforcementCheck") + " - ";
                    }
                    else if (maxComonentResult.CompomentType == Results.FatigueComponentType.eConcrete)
                    {
                        additionalHeaderName = new VALTETIAStringTranslate("GUI_ConcreteCheck") + " - ";
                    }
                    // For a tendon, or any type without a label above, additionalHeaderName is
                    // still null here. The result then depends on how VALTETIAString's + operator
                    // handles a null left side.
                    additionalHeaderName += maxComonentResult.CombiName;
                    // The extreme name is added after a "/" only when it is non-empty.
                    if (!string.IsNullOrEmpty(maxComonentResult.ExtremeName))
                    {
                        additionalHeaderName += "/" + maxComonentResult.ExtremeName;
                    }
                    return additionalHeaderName;
                }
            }
            return null;
        }
        /// <summary>
        /// Adds the strand variable as an explanation in commentary style after the tendon
        /// equations.
        /// </summary>
        protected IHtmlDocumentItem[] TendonCheckExplanations()
        {
            return new IHtmlDocumentItem[] { new HtmlExplanation(Variables.Variable(EnumVariable.VarPSOm_Strand), "paragraph-commentary") };
        }
        /// <summary>
        /// Renders the tendon input variables for the component as one equation item, placed before
        /// the tendon utilisation equation.
        /// </summary>
        private IHtmlDocumentItem[] TendonVariables(Results.FatigueComponentResultsAASHTOVM component)
        {
            Checks.FatigueTendonVariablesAASHTO u = new Checks.FatigueTendonVariablesAASHTO(component, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(u) };
        }
    }
}
