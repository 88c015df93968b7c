/*
 * Builds the HTML items for one check chapter of a reinforced cross-section report: titled
 * paragraphs, summary and internal-force tables, combination-rule text, explanatory notes and
 * pictures. Most picture methods make a file name from their caller and the chapter, pick a size,
 * and hand a drawing delegate to DrawPicture, which targets sceneCreator or sceneCreatorIZO. They
 * then return an HtmlPicture for that temp path at once. While UseTaskList is true the drawings
 * run as tasks kept in tasklist, so a build runs Init, then the derived Chapter, then Close to
 * wait for them. The history section walks every combination and time point, carrying the
 * permanent load-case text from one time point into the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using HtmlSupport;
using static MelnoVex.Results.ShearModelItemVM;
using IxveTix;

namespace MelnoVex.Document
{
    /// <summary>
    /// Derived builders supply Chapter and MainHeader; this base keeps the inputs of one chapter in
    /// readonly fields and offers the shared tables, notes and pictures built from them.
    /// </summary>
    public abstract class CodeDocumentBuilder
    {
        /// <summary>
        /// Its ToString text becomes part of every generated picture name, and it is also passed to
        /// the table builder and to sceneCreator.
        /// </summary>
        protected readonly ResultSceneCreator.EChapter chapter;
        protected readonly ReinforcedCrossSectionVM reinforcedCrossSectionVM;
        protected readonly BaseCheckResultVM baseCheckResultVM;
        protected readonly ResultSceneCreator sceneCreator;
        /// <summary>
        /// Used for the IZO presentation of stress-strain responses; both scene creators share this
        /// builder's logger and picture handler.
        /// </summary>
        protected readonly ResultSceneIzoCreator sceneCreatorIZO;
        protected readonly DocumentSettings documentSettings;
        protected readonly CodeTableBuilder codeTableBuilder;        
        protected readonly Variables variables;
        protected readonly PictureHandler pictureHandler;
        /// <summary>
        /// Created fresh in the constructor and also written into documentSettings.Logger, so a
        /// settings object ends up pointing at the logger of the last builder constructed with it.
        /// </summary>
        protected Logger logger;
        protected BookMarkName bookMarkName = new BookMarkName();
        /// <summary>
        /// Capacity result read by InteractionDiagramPicture, InteractionDiagramTable and
        /// CapacityEquationItem; this class only reads it, so it must hold the intended value
        /// before those run.
        /// </summary>
        protected CapacityResultVm _interactionDiagramTableCapacityVM;
        /// <summary>
        /// When true, DrawPicture runs each drawing as a started Task; when false it draws on the
        /// calling thread before the caller creates the picture item.
        /// </summary>
        protected bool UseTaskList = true;
        /// <summary>
        /// Tasks started by DrawPicture; Init clears it and Close waits on everything in it.
        /// </summary>
        protected List<Task> tasklist = new List<Task>();
        /// <summary>
        /// Height in pixels of both IZO stress-strain pictures; the width is chosen in each method.
        /// </summary>
        protected int stressStrainIzoHeight = 250;
        protected CodeDocumentBuilder(PictureHandler pictureHandler, DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM,
            ResultSceneCreator.EChapter chapter, CodeTableBuilder codeTableBuilder, Variables variables)
        {
            // The logger must exist before it is stored in documentSettings and passed to the two
            // scene creators below, so this line has to come first.
            logger = new Logger();
            this.variables = variables;
            this.documentSettings = documentSettings;
            documentSettings.Logger = logger;
            this.chapter = chapter;
            this.reinforcedCrossSectionVM = reinforcedCrossSectionVM;
            this.baseCheckResultVM = baseCheckResultVM;
            this.codeTableBuilder = codeTableBuilder;
            this.pictureHandler = pictureHandler;
            // sceneCreator receives the chapter; sceneCreatorIZO is built without it.
            sceneCreator = new ResultSceneCreator(documentSettings, variables, logger, pictureHandler, chapter);
            sceneCreatorIZO = new ResultSceneIzoCreator(documentSettings, variables, logger, pictureHandler);
        }

        /// <summary>
        /// Clears tasks left from an earlier build so Close only waits on this build's drawings.
        /// </summary>
        public void Init()
        {
            tasklist.Clear();
        }

        /// <summary>
        /// Blocks until every queued drawing finishes; per Task.WaitAll, a drawing that threw makes
        /// this call throw an AggregateException. Without this call nothing waits for the drawing
        /// tasks.
        /// </summary>
        public void Close()
        {
            Task.WaitAll(tasklist.ToArray());
        }

        /// <summary>
        /// Writes the whole chapter to the writer; each derived builder decides which of the pieces
        /// below it uses and in what order.
        /// </summary>
        public abstract void Chapter(DocumentHtmlBuilder writer);

        protected abstract IHtmlDocumentItem[] MainHeader();

        /// <summary>
        /// Pairs the builder's own cross-section picture with the summary table (exposure classes
        /// shown) under the cross-section and properties titles, in the medium image layout.
        /// </summary>
        protected IHtmlDocumentItem[] OverViewCrossSectionTable()
        {
            var commentary = new HtmlContentBlock(SummaryInformationPicture(),
                new IHtmlDocumentItem[] { SummaryInformationTable(true) }, CrossSectionHeader(), PropertiesHeader(), ContentBlockConfig.MediumImage);
            return new IHtmlDocumentItem[] { commentary };
        }

        /// <summary>
        /// Same block for a time-point section, but the table hides exposure classes and both
        /// picture and table come from the passed section instead of the builder's own.
        /// </summary>
        protected IHtmlDocumentItem[] OverViewCrossSectionTableInTimePoint(ReinforcedCrossSectionVM reinforcedCrossSectionVM)
        {
            var commentary = new HtmlContentBlock(
                new IHtmlDocumentItem[] { CreateSummaryInformationPicture(reinforcedCrossSectionVM) },
                new IHtmlDocumentItem[] { SummaryInformationTable(reinforcedCrossSectionVM, false) }, CrossSectionHeader(), PropertiesHeader(), ContentBlockConfig.MediumImage);
            return new IHtmlDocumentItem[] { commentary };
        }

        /// <summary>
        /// Both overloads delegate to codeTableBuilder; this one uses the builder's section, the
        /// next one a passed section.
        /// </summary>
        protected virtual IHtmlDocumentItem SummaryInformationTable(bool showExposureClasses)
        {
            return codeTableBuilder.SummaryInformationTable(documentSettings, this.Variables, reinforcedCrossSectionVM, chapter, showExposureClasses);
        }

        protected virtual IHtmlDocumentItem SummaryInformationTable(ReinforcedCrossSectionVM reinforcedCrossSectionVM, bool showExposureClasses)
        {
            return codeTableBuilder.SummaryInformationTable(documentSettings, this.Variables, reinforcedCrossSectionVM, chapter, showExposureClasses);
        }

        protected IHtmlDocumentItem[] CrossSectionHeader()
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_CrossSection"), "paragraph-table-title") };
        }

        protected IHtmlDocumentItem[] PropertiesHeader()
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_Properties"), "paragraph-table-title") };
        }

        /// <summary>
        /// Virtual so derived builders can replace the default cross-section picture used by
        /// OverViewCrossSectionTable.
        /// </summary>
        protected virtual IHtmlDocumentItem[] SummaryInformationPicture()
        {
            return new IHtmlDocumentItem[] { CreateSummaryInformationPicture(reinforcedCrossSectionVM) };
        }

        /// <summary>
        /// Runs a drawing delegate through DynamicInvoke, so args must match the delegate's
        /// parameters in count, type and order; callers wrap scene-creator methods in Func or
        /// Action types spelled out to match. Exceptions raised synchronously here are caught and
        /// dropped, so the build goes on; in the task path an exception inside the drawing is
        /// stored in its task and comes out at Close.
        /// </summary>
        protected void DrawPicture(Delegate method, params object[] args)
        {
            try
            {
                if (UseTaskList)
                {
                    // The lambda captures method and args, so the drawing uses whatever state
                    // those objects hold when the task actually runs.
                    tasklist.Add(new Task(() => method.DynamicInvoke(args)));
                    // A Task built with new Task does nothing until Start; left unstarted it would
                    // make Task.WaitAll in Close block forever.
                    tasklist[tasklist.Count - 1].Start();
                }
                else
                {
                    // Synchronous path: the picture file is drawn before the caller builds its
                    // HtmlPicture.
                    method.DynamicInvoke(args);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Draws the small section picture for the given section and returns an HtmlPicture for its
        /// temp path.
        /// </summary>
        protected IHtmlDocumentItem CreateSummaryInformationPicture(ReinforcedCrossSectionVM reinforcedCrossSectionVM)
        {
            var pictureName = GeneratePictureNameForDocument();
            // Fixed 220 by 160; unlike the result pictures this size is not fitted through
            // GetPictureSize.
            var pictureWidth = 220;
            var pictureHeight = 160;
            var settingImgTimeTemp = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName), pictureWidth, pictureHeight, documentSettings.PictureType);
            // CrackWidthResultEc2VM and StressLimitationResultVM results get the image with
            // exposure classes; every other result type goes to CreateImage.
            if (baseCheckResultVM is Results.CrackWidthResultEc2VM || baseCheckResultVM is Results.StressLimitationResultVM)
            {
                DrawPicture(new Func<ReinforcedCrossSectionVM, SvgCreatorSetting, string>(sceneCreator.CreateCrossSectionWithExpClassesImage), reinforcedCrossSectionVM, settingImgTimeTemp);
            }
            else
            {
                // Argument order follows this Func signature (setting, section, result), which
                // differs from the call above; the result slot is null here.
                DrawPicture(new Func<SvgCreatorSetting, ReinforcedCrossSectionVM, BaseResultVM, string>(sceneCreator.CreateImage), settingImgTimeTemp, reinforcedCrossSectionVM, null);
            }
            return new HtmlPicture(settingImgTimeTemp);
        }

        /// <summary>
        /// Summary table block without a utilization icon, in the automatic layout.
        /// </summary>
        protected IHtmlDocumentItem[] GeneralInformationNoUtilizationPicture()
        {
            var commentary = new HtmlContentBlock(null, SummaryInfoTable(), null, null, ContentBlockConfig.Auto);
            return new IHtmlDocumentItem[] { commentary };
        }

        /// <summary>
        /// Utilization icon beside the summary table, in the icon layout; virtual so derived
        /// chapters can change it.
        /// </summary>
        protected virtual IHtmlDocumentItem[] GeneralInformation()
        {
            var commentary = new HtmlContentBlock(UtilizationPicture(),
                SummaryInfoTable(), null, null, ContentBlockConfig.Icon);
            return new IHtmlDocumentItem[] { commentary };
        }

        /// <summary>
        /// History section for the check's own combination time points.
        /// </summary>
        protected IHtmlDocumentItem[] AllTimePointsInitisStressStrainPictureNoParam()
        {
            return AllTimePointsInitisStressStrainPicture(baseCheckResultVM.AllCombiTimePointsInitialResults);
        }

        /// <summary>
        /// Empty array when the check has no anchorage results; otherwise the table builder's
        /// items, which is also given this builder.
        /// </summary>
        protected IHtmlDocumentItem[] AnchorageSectionResults()
        {
            List<IHtmlDocumentItem> items = new List<IHtmlDocumentItem>();

            if (baseCheckResultVM.AnchorageSectionResults != null)
            {
                items.AddRange(codeTableBuilder.AnchorageSectionResults(this, baseCheckResultVM));
            }
            return items.ToArray();
        }

        /// <summary>
        /// A null section yields an empty array instead of a table; exposure classes are hidden.
        /// </summary>
        protected IHtmlDocumentItem[] SummaryInformationTableInTimePoint(ReinforcedCrossSectionVM reinforcedCrossSectionVM)
        {
            if (reinforcedCrossSectionVM == null)
            {
                return new IHtmlDocumentItem[0];
            }
            return new IHtmlDocumentItem[] { codeTableBuilder.SummaryInformationTable(this.DocumentSettings, this.Variables, reinforcedCrossSectionVM, chapter, false) };
        }

        protected IHtmlDocumentItem[] SummaryInformationPictureInTimePoint(ReinforcedCrossSectionVM reinforcedCrossSectionVM)
        {
            return new IHtmlDocumentItem[] { CreateSummaryInformationPicture(reinforcedCrossSectionVM)
            };
        }

        /// <summary>
        /// Modulus characteristics table under the characteristics caption, or an empty array when
        /// there are no linear stress results; it also receives the builder's own section, not the
        /// time point's.
        /// </summary>
        private IHtmlDocumentItem[] CrossSectionCharacteristicsModulusDocumentTable(LinearStressCrossSectionResultsVM linearStressCrossSectionResultsVM)
        {
            if (linearStressCrossSectionResultsVM != null)
            {
                return new IHtmlDocumentItem[] { new CrossSectionCharacteristicsModulusTable(DocumentSettings, Variables, linearStressCrossSectionResultsVM, new VALTETIAStringTranslate("GUI_Characteristics"), reinforcedCrossSectionVM) };
            }

            return new IHtmlDocumentItem[0];
        }

        /// <summary>
        /// Nothing unless documentSettings.ExtendexOutputFromAB is set. Then a history title when
        /// there is at least one combination, and per combination a title, an empty row and the
        /// output of each of its time points.
        /// </summary>
        protected IHtmlDocumentItem[] AllTimePointsInitisStressStrainPicture(List<OneCombiTimePointInitialsResultsVM> allCombiTimePointsInitialResults)
        {
            List<IHtmlDocumentItem> items = new List<IHtmlDocumentItem>();
            if (documentSettings.ExtendexOutputFromAB == false)
            {
                return items.ToArray();
            }

            // The list must not be null, since Any throws ArgumentNullException on null.
            if (allCombiTimePointsInitialResults.Any())
            {
                items.AddRange(HistoryHeader());
            }
            var bigCounter = 0;
            foreach (var combiTimePoint in allCombiTimePointsInitialResults)
            {
                // bigCounter is zero only for the first combination, so every later combination
                // title starts a new page.
                items.AddRange(CombiNameAndExtreme(combiTimePoint.CombinationName, combiTimePoint.ExtremeName, bigCounter != 0));
                bigCounter++;
                items.AddRange(AddEmptyRow());

                // Combinations without time points still get their title and empty row.
                if (combiTimePoint.AllTimePointsInitialResults != null && combiTimePoint.AllTimePointsInitialResults.Any())
                {
                    var innerCounter = 0;
                    // The permanent load-case text restarts for each combination and grows across
                    // its time points through the ref parameter.
                    VALTETIAString previousTimePointPermLcInfo = null;
                    foreach (var timePointResult in combiTimePoint.AllTimePointsInitialResults)
                    {
                        TimePointResult(items, ref innerCounter, ref previousTimePointPermLcInfo, timePointResult);
                    }

                }
            }

            return items.ToArray();
        }

        /// <summary>
        /// Writes one time point: time title, section overview, characteristics tables, acting
        /// forces, accumulated permanent load-case text, a prestress or composite note and the
        /// initial stress-strain picture. innerCounter and previousTimePointPermLcInfo are ref so
        /// their values carry to the next time point of the same combination.
        /// </summary>
        private void TimePointResult(List<IHtmlDocumentItem> items, ref int innerCounter, ref VALTETIAString previousTimePointPermLcInfo, TimePointInitialsResultsVM timePointResult)
        {
            // The first time point of a combination keeps the main title style; later ones break
            // the page.
            items.AddRange(GlobalTimeHeader(timePointResult.Time, innerCounter != 0));
            innerCounter++;
            ReinforcedCrossSectionVM crossSection = timePointResult.Characteristics.CrossSectionVM;
            items.AddRange(OverViewCrossSectionTableInTimePoint(crossSection));
            // Characteristics tables appear only when at least one component is active; a section
            // whose components are all inactive skips them.
            if (crossSection.Components.Exists(c => !c.NonActive))
            {
                items.AddRange(CrossSectionCharacteristicsModulusDocumentTable(timePointResult.Characteristics));

                items.AddRange(CrossSectionCharacteristicsTable(timePointResult.Characteristics));
            }
            // Sets flexure on the view model before the table reads it; the change stays on that
            // shared object.
            timePointResult.InputInternalForces.Settings = Results.InternalForcesSettings.eFlexure;
            items.AddRange(InternalForcesTable(timePointResult.InputInternalForces));
            // Schematic example: previous text "G1(7)" and this time point adds G2 with factor 1
            // at time 28, giving "G1(7) + G2(28)"; when this time point adds nothing, the previous
            // text comes back unchanged and is printed again.
            var partialResult = GetTimePointPermLcInfo(timePointResult, previousTimePointPermLcInfo);
            if (partialResult != null)
            {
                items.Add(new HtmlParagraph(partialResult, "paragraph-commentary"));
            }
            // Prestress note when the time-point section has tendons or ducts.
            if (ExistPrestressing(crossSection) || (crossSection.TendonDucts != null && crossSection.TendonDucts.Any()))
            {
                items.Add(InitalForcesInclPrestressNote());
            }
            else if (reinforcedCrossSectionVM.IsComposite)
            {
                // Reached only without prestressing; the composite test uses the builder's own
                // section, not the time point's.
                items.Add(InitalForcesNoPrestressNote());
            }
            // Kept for the next time point, so each time point prints the cumulative text.
            previousTimePointPermLcInfo = partialResult;
            // With an increment result the total and increment responses are drawn together;
            // without one only the total response is drawn.
            if (timePointResult.IncrementResponseResult != null)
            {
                if (timePointResult.ResponseResult.PresentationIZO)
                {
                    // InitialsStressStrainIzoPicture stays 590 wide regardless; presentStrain only
                    // reaches the drawing call.
                    var presentStrain = false;
                    items.AddRange(InitialsStressStrainIzoPicture(crossSection, timePointResult.ResponseResult, timePointResult.IncrementResponseResult, new VALTETIAStringTranslate("GUI_InitialsStressStrainResponse"), presentStrain));
                }
                else
                    items.AddRange(InitialsStressStrainPicture(crossSection, timePointResult.ResponseResult, timePointResult.IncrementResponseResult, new VALTETIAStringTranslate("GUI_InitialsStressStrainResponse")));
            }
            else
            {
                // IZO without increment: the title becomes its own paragraph, the picture gets no
                // caption text, and it is drawn stress-only at 290 wide.
                if (timePointResult.ResponseResult.PresentationIZO)
                {
                    items.Add(new HtmlParagraph(new VALTETIAStringTranslate("GUI_InitialsStressStrainResponse"), TitleStressStrainPicture()));
                    // Called before the picture is queued, so the drawing works on the state this
                    // call leaves on the response.
                    timePointResult.ResponseResult.CreateEmptyNonLinearResult();
                    items.AddRange(StressStrainIzoPicture(crossSection, timePointResult.ResponseResult, null, false, false));
                }
                else
                    items.AddRange(InitialsStressStrainPicture(crossSection, timePointResult.ResponseResult, new VALTETIAStringTranslate("GUI_InitialsStressStrainResponse")));
            }
        }



        /// <summary>
        /// Tendon anchorage picture; empty array when there are no anchorage results or no tendon
        /// stress diagrams.
        /// </summary>
        internal IHtmlDocumentItem[] AnchorageSectionTendonResultsPicture(int tendonId, int ownerId, int extremIndex, bool tendonLimitsImage, bool tendonStressesImage, bool forULS, VALTETIAString header)
        {
            if (baseCheckResultVM.AnchorageSectionResults == null || baseCheckResultVM.AnchorageSectionResults.TendonsStressDiagram.Count == 0)
            {
                return new IHtmlDocumentItem[0];
            }
            string pictureName = GeneratePictureNameForDocument();
            // The two image flags only choose the width here, 600 when both are set and 400
            // otherwise; they are not passed to the drawing.
            int pictureWidth = tendonLimitsImage && tendonStressesImage ? 600 : 400;
            int pictureHeight = 400;

            // The height is then fitted to the section's proportions, see GetPictureSize.
            GetPictureSize(ref pictureWidth, ref pictureHeight);

            SvgCreatorSetting settingImg = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName), pictureWidth, pictureHeight, documentSettings.PictureType);
            DrawPicture(new Action<SvgCreatorSetting, AnchorageSectionResultVm, int, int, int, bool>(sceneCreator.CreateTendonAnchorageResultsImage), settingImg, baseCheckResultVM.AnchorageSectionResults, tendonId, ownerId, extremIndex, forULS);
            return new IHtmlDocumentItem[] { new HtmlPicture(settingImg, new HtmlParagraph(header, "paragraph-table-title")) };
        }

        /// <summary>
        /// Gross, net and transformed characteristics; the results object must implement
        /// ICrossSectionCharacterictics, since the as cast gives null otherwise.
        /// </summary>
        protected IHtmlDocumentItem[] CrossSectionCharacteristicsTable(LinearStressCrossSectionResultsVM linearStressCrossSectionResultsVM)
        {
            if (linearStressCrossSectionResultsVM != null)
            {
                ICrossSectionCharacterictics chars = linearStressCrossSectionResultsVM as ICrossSectionCharacterictics;
                return new IHtmlDocumentItem[] { new Checks.CrossSectionCharacteristicsTable(DocumentSettings, Variables, chars.CrossSectionChars, chars.NetChars, chars.TransformedChars, null) };
            }

            return new IHtmlDocumentItem[0];
        }

        protected IHtmlDocumentItem[] InternalForcesTable(InputInternalForcesVM inputInternalForcesVM)
        {
            return new IHtmlDocumentItem[] { InputInternalForcesDocumentTable(inputInternalForcesVM) };
        }

        /// <summary>
        /// Single-response initial picture, 590 by 150; a null header falls back to the plain
        /// stress-strain caption.
        /// </summary>
        private IHtmlDocumentItem[] InitialsStressStrainPicture(ReinforcedCrossSectionVM reinforcedCrossSectionVM, ResponseResultVM responseInitialResult, VALTETIAString header = null)
        {
            // The initial flag is set on the shared view model before drawing and stays set
            // afterwards.
            responseInitialResult.IsInitials = true;
            string pictureName = GeneratePictureNameForDocument();
            int pictureWidth = 590;
            int pictureHeight = 150;
            if (header == null)
            {
                header = new VALTETIAStringTranslate("GUI_StressStrainResponse");
            }
            SvgCreatorSetting settingImg = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName), pictureWidth, pictureHeight, documentSettings.PictureType);
            DrawPicture(new Func<SvgCreatorSetting, ReinforcedCrossSectionVM, BaseResultVM, string>(sceneCreator.CreateImage), settingImg, reinforcedCrossSectionVM, responseInitialResult);
            return new IHtmlDocumentItem[] { new HtmlPicture(settingImg, new HtmlParagraph(header, "paragraph-table-title")) };
        }

        /// <summary>
        /// Total and increment responses are both marked initial and drawn together by
        /// CreateInitialsResponseResultImage in one 590 by 150 picture.
        /// </summary>
        private IHtmlDocumentItem[] InitialsStressStrainPicture(ReinforcedCrossSectionVM reinforcedCrossSectionVM, ResponseResultVM responseInitialResult, ResponseResultVM incrementResponseInitialResult, VALTETIAString header)
        {
            responseInitialResult.IsInitials = true;
            incrementResponseInitialResult.IsInitials = true;

            string pictureName = GeneratePictureNameForDocument();
            int pictureWidth = 590;
            int pictureHeight = 150;
            SvgCreatorSetting settingImg = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName), pictureWidth, pictureHeight, documentSettings.PictureType);
            DrawPicture(new Func<ReinforcedCrossSectionVM, SvgCreatorSetting, ResponseResultVM, ResponseResultVM, string>(sceneCreator.CreateInitialsResponseResultImage), reinforcedCrossSectionVM, settingImg, responseInitialResult, incrementResponseInitialResult);
            return new IHtmlDocumentItem[] { new HtmlPicture(settingImg, new HtmlParagraph(header, "paragraph-table-title")) };
        }

        /// <summary>
        /// Stress-strain picture for the check's own result, with empty caption text; empty array
        /// when the result does not implement IResults or has no response.
        /// </summary>
        public IHtmlDocumentItem[] StressStrainPictureNoParam()
        {

            IResults resultvm = baseCheckResultVM as IResults;
            if (resultvm != null && resultvm.ResponseResult != null)
            {
                return StressStrainPicture(reinforcedCrossSectionVM, resultvm.ResponseResult, "GUI_StressStrainResponse", false);
            }
            return new IHtmlDocumentItem[0];

        }

        /// <summary>
        /// CSS class for stress-strain captions; derived builders can override it.
        /// </summary>
        public virtual string TitleStressStrainPicture()
        {
            return "paragraph-table-title";
        }

        /// <summary>
        /// Empty when there is no response or its increment plane of strain is undefined; IZO
        /// presentation goes to StressStrainIzoPicture, otherwise a 590 by 150 picture is drawn.
        /// With addHeader false the caption paragraph keeps its class but has null text.
        /// </summary>
        public IHtmlDocumentItem[] StressStrainPicture(ReinforcedCrossSectionVM reinforcedCrossSectionVM, ResponseResultVM responseResult, string header = "GUI_StressStrainResponse", bool addHeader = true)
        {
            if (responseResult == null || !responseResult.IncrementPlaneOfStrain.IsDefined)
            {
                return new IHtmlDocumentItem[0];
            }
            if (responseResult.PresentationIZO)
            {
                return StressStrainIzoPicture(reinforcedCrossSectionVM, responseResult, header, addHeader);
            }
            string pictureName = GeneratePictureNameForDocument();
            int pictureWidth = 590;
            int pictureHeight = 150;
            SvgCreatorSetting settingImg = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName), pictureWidth, pictureHeight, documentSettings.PictureType);
            DrawPicture(new Func<SvgCreatorSetting, ReinforcedCrossSectionVM, BaseResultVM, string>(sceneCreator.CreateImage), settingImg, reinforcedCrossSectionVM, responseResult);
            return new IHtmlDocumentItem[] { new HtmlPicture(settingImg, new HtmlParagraph(addHeader ? new VALTETIAStringTranslate(header) : null, TitleStressStrainPicture())) };
        }

        /// <summary>
        /// Appends the combination rule text after an input force table; nothing is added when the
        /// input or its rules data is null.
        /// </summary>
        protected void AddCombinationRule(ref List<IHtmlDocumentItem> items, InputInternalForcesVM inputForcesVM)
        {
            if (inputForcesVM == null || inputForcesVM.CombiRulesData == null)
            {
                return;
            }
            AddCombinationRule(ref items, inputForcesVM.TotalForces, inputForcesVM.CombiRulesData);
        }

        /// <summary>
        /// Writes the combination as "factor name + factor name". Permanent load cases come first,
        /// from the rules data or, when a matching combination with time points exists, from the
        /// accumulated time-point text; variable cases follow. Factors within 1e-06 of zero are
        /// dropped and a factor equal to 1 is not printed.
        /// </summary>
        private void AddCombinationRule(ref List<IHtmlDocumentItem> items, InternalForcesVM totalForces, CombinationRulesDataVM combiRulesData)
        {
            if (combiRulesData == null)
            {
                return;
            }
            // Without both load-case lists only the ready-made reinforced-section rule string is
            // printed, untranslated, and only when it is not empty.
            if (combiRulesData.PermLCs == null || combiRulesData.VarLCs == null)
            {
                // EC ver.2023 combination rule for Reinforced CS
                if (!string.IsNullOrEmpty(combiRulesData.CombinationRulesReinforcedCss))
                {
                    VALTETIAString combiRuleRein = new VALTETIAStringDoesNotTranslate(combiRulesData.CombinationRulesReinforcedCss);
                    items.Add(new HtmlParagraph(combiRuleRein, "paragraph-commentary"));
                }
                return;
            }

            // An empty permanent list adds nothing, even when variable load cases exist.
            if (combiRulesData.PermLCs.Count == 0)
            {
                return;
            }
            // A single combination is taken as is; with several, the first one with time points
            // whose extreme and combination names match the total forces is used; with several and
            // no totalForces, onlyCombi stays null.
            OneCombiTimePointInitialsResultsVM onlyCombi = null;
            if (baseCheckResultVM.AllCombiTimePointsInitialResults != null)
            {
                if (baseCheckResultVM.AllCombiTimePointsInitialResults.Count == 1)
                {
                    onlyCombi = baseCheckResultVM.AllCombiTimePointsInitialResults[0];
                }
                else if (totalForces != null)
                {
                    // totalForces.ExtremeName is read through Value for each candidate, so it has
                    // to be set when several combinations exist.
                    onlyCombi = baseCheckResultVM.AllCombiTimePointsInitialResults.FirstOrDefault(c => c.AllTimePointsInitialResults != null && c.AllTimePointsInitialResults.Any() && c.ExtremeName == totalForces.ExtremeName.Value && c.CombinationName == totalForces.CombiName);
                }

            }
            VALTETIAString permLCsInfo = null;
            if (onlyCombi == null)
            {
                // Example: G1 with factor 1.35 and prestressing factor 1, then P1 with factor 1
                // and prestressing factor 0.9, give "1.35 G1 + 0.9 P1".
                foreach (var item in combiRulesData.PermLCs.Where(c => !Numeric.IsZero(c.Factor, 1e-06)))
                {
                    VALTETIAString tempStr = new VALTETIAStringDoesNotTranslate(item.PermLcName);
                    if (!Numeric.AreEquals(item.Factor, 1d))
                    {
                        tempStr = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.ISCoefficient), item.Factor)) + " " + tempStr;
                    }
                    // The prestressing factor is put in front of any factor already added, so
                    // factor 1.35 with prestressing factor 0.9 reads "0.9 1.35 G1".
                    if (!Numeric.AreEquals(item.PrestressingFactor, 1d))
                    {
                        tempStr = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.ISCoefficient), item.PrestressingFactor)) + " " + tempStr;
                    }
                    permLCsInfo = permLCsInfo == null ? tempStr : permLCsInfo + " + " + tempStr;
                }
            }
            else
            {
                // Each time point extends the text; one with nothing to add returns the text
                // unchanged, so the result lists the permanent cases of all time points with their
                // times.
                foreach (var timePointResult in onlyCombi.AllTimePointsInitialResults)
                {
                    VALTETIAString tempStr = GetTimePointPermLcInfo(timePointResult, permLCsInfo);
                    if (tempStr != null)
                    {
                        permLCsInfo = tempStr;
                    }
                }
            }
            // Continuing the example, Q1 with factor 1.5 gives "1.35 G1 + 0.9 P1 + 1.5 Q1"; when
            // no permanent text was built the variable cases start the string.
            VALTETIAString finalGCInfo = permLCsInfo;
            // Variable load cases carry no prestressing factor.
            foreach (var item in combiRulesData.VarLCs.Where(c => !Numeric.IsZero(c.Factor, 1e-06)))
            {
                VALTETIAString tempStr = new VALTETIAStringDoesNotTranslate(item.PermLcName);
                if (!Numeric.AreEquals(item.Factor, 1d))
                {
                    tempStr = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.ISCoefficient), item.Factor)) + " " + tempStr;
                }
                finalGCInfo = finalGCInfo == null ? tempStr : finalGCInfo + " + " + tempStr;
            }

            // Added even when every factor was zero, in which case the paragraph text is null.
            items.Add(new HtmlParagraph(finalGCInfo, "paragraph-commentary"));
        }

        /// <summary>
        /// Adds one note block after all force tables; nothing when the builder has no section.
        /// Prestressed section with prestressing forces in an input gives the primary effects note;
        /// otherwise a composite section with external loads gives the total forces note. Otherwise
        /// restrained loads alone give a restrained note. The restrained line is appended in the
        /// first two cases too when any input has neglected forces.
        /// </summary>
        protected void AddTotalForceNote(ref List<IHtmlDocumentItem> items, List<InputInternalForcesVM> allInputForces)
        {
            if (ReinforcedCrossSectionVM == null)
                return;

            var existRestrainedLoad = ExistRestrainedLoad(allInputForces);
            // ExistPrestressing checks the section and ExistPrestressingForces the inputs; both
            // must hold.
            if (ExistPrestressing(ReinforcedCrossSectionVM) && ExistPrestressingForces(allInputForces))
            {
                var primaryEffectsNote = PrimaryEffectsNote();
                AddRestrainedNote(primaryEffectsNote, existRestrainedLoad);
                items.AddRange(primaryEffectsNote);
            }
            else
            {
                if (ReinforcedCrossSectionVM.IsComposite && ExistExternalLoad(allInputForces))
                {
                    var note = new List<HtmlParagraph>() {
                    new HtmlParagraph(new VALTETIAStringTranslate("GUI_Note"), "paragraph-commentary"),
                    new HtmlParagraph(" - " + new VALTETIAStringTranslate("GUI_TotalForcesNoPrestressingNote"), "paragraph-commentary")
                    };
                    AddRestrainedNote(note, existRestrainedLoad);
                    items.AddRange(note);
                }
                else if (existRestrainedLoad)
                {
                    items.AddRange(new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_Note"), "paragraph-commentary"), new HtmlParagraph(" - " + new VALTETIAStringTranslate("GUI_RestrainedForcesNote"), "paragraph-commentary") });
                }
            }
        }

        /// <summary>
        /// Adds the restrained-forces line to the given note list in place.
        /// </summary>
        private void AddRestrainedNote(List<HtmlParagraph> primaryEffectsNote, bool existRestrainedLoad)
        {
            if (existRestrainedLoad)
            {
                primaryEffectsNote.Add(new HtmlParagraph(" - " + new VALTETIAStringTranslate("GUI_RestrainedForcesNote"), "paragraph-commentary"));
            }
        }

        /// <summary>
        /// Composite sections get a title line and two dash lines; other sections one line joining
        /// the title and the primary effects text.
        /// </summary>
        private List<HtmlParagraph> PrimaryEffectsNote()
        {
            if (reinforcedCrossSectionVM.IsComposite)
            {
                return new List<HtmlParagraph>() {
                    new HtmlParagraph(new VALTETIAStringTranslate("GUI_Note"), "paragraph-commentary"),
                    new HtmlParagraph(" - " + new VALTETIAStringTranslate("GUI_PrimaryEffectsNote"), "paragraph-commentary"),
                    new HtmlParagraph(" - " + new VALTETIAStringTranslate("GUI_TotalForcesNote"), "paragraph-commentary")
                };
            }
            return new List<HtmlParagraph>() { 
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_Note") + " " + new VALTETIAStringTranslate("GUI_PrimaryEffectsNote"), "paragraph-commentary") 
            };
        }

        /// <summary>
        /// Note placed after time-point forces when the section is prestressed.
        /// </summary>
        protected IHtmlDocumentItem InitalForcesInclPrestressNote()
        {
            return new HtmlParagraph(new VALTETIAStringTranslate("GUI_Note") + " " + new VALTETIAStringTranslate("GUI_InitialForcesNote"), "paragraph-commentary");
        }

        /// <summary>
        /// Note for composite sections without prestressing.
        /// </summary>
        protected IHtmlDocumentItem InitalForcesNoPrestressNote()
        {
            return new HtmlParagraph(new VALTETIAStringTranslate("GUI_Note") + " " + new VALTETIAStringTranslate("GUI_InitialForcesNoPrestressingNote"), "paragraph-commentary");
        }

        protected IHtmlDocumentItem ActingForceHeader()
        {
            return new HtmlParagraph(new VALTETIAStringTranslate("GUI_ActingIF"), "paragraph-table-title");
        }

        protected IHtmlDocumentItem TotalForcesAtCracking()
        {
            return new HtmlParagraph(new VALTETIAStringTranslate("GUI_TotalForcesAtCracking"), "paragraph-normal");
        }

        protected IHtmlDocumentItem[] HistoryHeader()
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_History"), "paragraph-main-title") };
        }

        internal IHtmlDocumentItem[] AnchorageZoneHeader()
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_AnchorageZoneEC"), "paragraph-main-title") };
        }

        /// <summary>
        /// Title "combination combi-extreme, position = value", with the position shown as value
        /// only; breakPage switches the class to a page break instead of the main title.
        /// </summary>
        internal IHtmlDocumentItem[] CombiNameExtremePosition(string combiName, string extremeName, double position, bool breakPage)
        {
            VALTETIAStringNumber pos = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.PosAlongCs_m), position),  EPresentedStrings.Value);
            VALTETIAString rtn = new VALTETIAStringTranslate("GUI_CombiExtreme") + " " + combiName + "-" + extremeName +", " + new VALTETIAStringTranslate("GUI_DOC_POS") +" = " +  pos;
            string type = breakPage ? "paragraph-page-break" : "paragraph-main-title";
            return new IHtmlDocumentItem[] { new HtmlParagraph(rtn, type) };
        }

        /// <summary>
        /// With a null or empty extreme name only the combination name is shown.
        /// </summary>
        internal IHtmlDocumentItem[] CombiNameAndExtreme(string combiName, string extremeName, bool breakPage)
        {
            VALTETIAString rtn = string.IsNullOrEmpty(extremeName)  ? new VALTETIAStringTranslate("GUI_Combination") + " " + combiName : new VALTETIAStringTranslate("GUI_CombiExtreme") + " " + combiName + "-" + extremeName ;
            string type = breakPage ? "paragraph-page-break" : "paragraph-main-title";
            return new IHtmlDocumentItem[] { new HtmlParagraph(rtn, type) };
        }

        /// <summary>
        /// The time is shown with value and unit.
        /// </summary>
        protected IHtmlDocumentItem[] GlobalTimeHeader(double time, bool breakPage)
        {
            VALTETIAString rtn = new VALTETIAStringTranslate("GUI_GlobalTime") + " " + new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.t_Time), time), EPresentedStrings.Value | EPresentedStrings.Unit);
            string type = breakPage ? "paragraph-page-break" : "paragraph-main-title";
            return new IHtmlDocumentItem[] { new HtmlParagraph(rtn, type) };
        }

        protected IHtmlDocumentItem[] AllInputInternalForcesDocumentTable()
        {
            return AllInputInternalForcesDocumentTable(baseCheckResultVM);
        }

        /// <summary>
        /// A null argument falls back to the builder's own check result. Each input force set gets
        /// an untitled table and its combination rule, and one total note closes the list; empty
        /// array when there are no input forces.
        /// </summary>
        protected IHtmlDocumentItem[] AllInputInternalForcesDocumentTable(BaseCheckResultVM baseResultVM)
        {
            List<IHtmlDocumentItem> items = new List<IHtmlDocumentItem>();
            if (baseResultVM == null)
            {
                baseResultVM = baseCheckResultVM;
            }

            var allForces = baseResultVM.GetAllInputInternalForces();
            if (allForces != null && allForces.Any())
            {
                items.Add(ActingForceHeader());

                foreach (var forces in allForces)
                {
                    items.Add(InputInternalForcesDocumentTableNoHeader(forces));
                    AddCombinationRule(ref items, forces);
                }
                AddTotalForceNote(ref items, allForces);
            }

            return items.ToArray();
        }


        /// <summary>
        /// Sets with resultant totals get their own table and rule; all sets without totals are
        /// merged into one total table after them. The total note covers every set.
        /// </summary>
        protected virtual IHtmlDocumentItem[] AllInputInternalForcesDocumentTablesWithSeparateTotal()
        {
            List<IHtmlDocumentItem> items = new List<IHtmlDocumentItem>();

            var allForces = baseCheckResultVM.GetAllInputInternalForces();
            if (allForces != null && allForces.Any())
            {
                items.Add(ActingForceHeader());

                foreach (var forces in allForces.Where(c=> c.TotalResultantForces != null))
                {
                    items.Add(InputInternalForcesDocumentTableNoHeader(forces));
                    AddCombinationRule(ref items, forces);
                }
                var notCombinedForces = allForces.Where(c => c.TotalResultantForces == null);
                if (notCombinedForces.Any())
                {
                    items.Add(InputTotalInternalForcesDocumentTableNoHeader(notCombinedForces));
                }                
                AddTotalForceNote(ref items, allForces);
            }

            return items.ToArray();
        }

        /// <summary>
        /// Table of baseCheckResultVM.Forces under the acting forces title.
        /// </summary>
        public virtual IHtmlDocumentItem InternalForcesDocumentTable()
        {
            return new ActionInternalForces(documentSettings, variables, baseCheckResultVM.Forces, new ComparerAll(), new VALTETIAStringTranslate("GUI_ActingIF"));
        }

        public IHtmlDocumentItem InternalForcesDocumentTableNoHeader(List<InternalForcesVM> forces)
        {
            return new ActionInternalForces(documentSettings, variables, forces, new ComparerAll(), null);
        }

        protected IHtmlDocumentItem InputInternalForcesDocumentTableNoHeader(InputInternalForcesVM forces)
        {
            return new ActionInternalForcesTable(this.DocumentSettings, this.Variables, forces, null);
        }

        protected IHtmlDocumentItem InputInternalForcesDocumentTable(InputInternalForcesVM forces)
        {
            return new ActionInternalForcesTable(this.DocumentSettings, this.Variables, forces, new VALTETIAStringTranslate("GUI_ActingIF"));
        }

        /// <summary>
        /// One untitled table covering several input force sets.
        /// </summary>
        protected IHtmlDocumentItem InputTotalInternalForcesDocumentTableNoHeader(IEnumerable<InputInternalForcesVM> allForces)
        {
            return new ActionTotalInternalForcesTable (this.DocumentSettings, this.Variables, allForces, new ComparerAll(), null);
        }

        /// <summary>
        /// Initial internal forces appear only with extended output; otherwise empty.
        /// </summary>
        protected IHtmlDocumentItem[] InitialInternalForcesDocumentTable()
        {
            if (documentSettings.ExtendexOutputFromAB)
            {
                return new IHtmlDocumentItem[] { new InitialInternalForces(this.DocumentSettings, this.Variables, reinforcedCrossSectionVM, this.baseCheckResultVM, null) };
            }
            return new IHtmlDocumentItem[0];
        }

        /// <summary>
        /// Draws the check value icon right away instead of through DrawPicture, so it is written
        /// before returning even when UseTaskList is true.
        /// </summary>
        protected IHtmlDocumentItem[] UtilizationPicture()
        {
            var pictureName = GeneratePictureNameForDocument();
            CheckValueSceneCreator checkValueCreator = new CheckValueSceneCreator(documentSettings, this.Variables);
            checkValueCreator.CreateCheckValueImage(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName), 1.5f, baseCheckResultVM.CheckValue, documentSettings.PictureType, pictureHandler);

            // Points at the same temp path as the drawing above and shows it at 45 by 45.
            var image = new HtmlPicture(new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName), 45, 45, documentSettings.PictureType));

            return new IHtmlDocumentItem[] { image };
        }

        protected virtual IHtmlDocumentItem[] SummaryInfoTable()
        {
            return new IHtmlDocumentItem[] { new Checks.SummaryInfoTable(DocumentSettings, Variables, baseCheckResultVM, null) };
        }

        /// <summary>
        /// Empty array when there are no nonconformities; otherwise a titled table.
        /// </summary>
        protected IHtmlDocumentItem[] NonconformitiesTable()
        {
            if (baseCheckResultVM.Nonconformities.Count == 0)
            {
                return new IHtmlDocumentItem[0];
            };
            var header = new VALTETIAStringTranslate("GUI_Nonconformities");
            var table = new NonconformitiesTable(DocumentSettings, Variables, documentSettings.IO.TempDirectory.FullName, baseCheckResultVM.Nonconformities, header);
            return new IHtmlDocumentItem[] { table };
        }

        /// <summary>
        /// Equation delegate handed to the HTML builder; each equation is returned as the same
        /// HtmlEquation item.
        /// </summary>
        public DocumentHtmlBuilder.Equation RenderEquation
        {
            get { return new DocumentHtmlBuilder.Equation(RenderEquationAsPicture); }
        }

        private IHtmlDocumentItem RenderEquationAsPicture(HtmlEquation equation)
        {
            return equation;
        }

        /// <summary>
        /// CallerMemberName fills methodName with the calling member's name, so each picture method
        /// gets a name without passing one.
        /// </summary>
        protected string GeneratePictureNameForDocument([CallerMemberName]string methodName = null)
        {
            // The chapter's ToString text is appended so the same method yields different names in
            // different chapters.
            methodName = methodName + chapter.ToString();
            // Keeps only uppercase ASCII letters: caller "StressStrainPicture" gives "SSP"
            // followed by the chapter's capitals. Callers with the same capitals in one chapter
            // give the same raw name before validation.
            var picName = new string(methodName.Where(c => c >= 'A' && c <= 'Z').ToArray());
            // Reached only when neither name has an uppercase letter; then five hex digits of a
            // new GUID are used.
            if (string.IsNullOrEmpty(picName))
            {
                picName = System.Guid.NewGuid().ToString("N").Substring(0, 5);
            }
            // The validator's result is what is returned and used as the file name.
            return pictureHandler.ValidatorName.CheckName(picName);
        }

        /// <summary>
        /// Fits the height to the section's bounding box and keeps the width. A null section or a
        /// zero-size box leaves both values as given.
        /// </summary>
        protected void GetPictureSize(ref int imageWidth, ref int imageHeight)
        {
            if (reinforcedCrossSectionVM == null)
            {
                return;
            }
            // Box size from the section's corner points; a 10 wide and 1 high box with a 400 by
            // 300 picture gives 1/10*400 = 40 below.
            double width = reinforcedCrossSectionVM.RightTopPoint.X - reinforcedCrossSectionVM.LeftBottomPoint.X;
            double height = reinforcedCrossSectionVM.RightTopPoint.Y - reinforcedCrossSectionVM.LeftBottomPoint.Y;
            if (Numeric.IsZero(height) || Numeric.IsZero(width))
                return;
            // The height never grows past the value passed in: a section twice as tall as wide
            // would give 800, capped to 300.
            imageHeight = Math.Min(imageHeight, (int)(height / width * imageWidth));
            // Integer floor of a third of the width: in the 40 example it is raised to 400/3 =
            // 133.
            imageHeight = Math.Max(imageHeight, imageWidth / 3);
        }

        #region ShearResult

        /// <summary>
        /// Overload without modified shear geometry; checkCode must be given here.
        /// </summary>
        public IHtmlDocumentItem[] CreateShearResultPicture(ShearModelVM ShearModel, double VEd, string headerKey, bool presentVedValues, Code checkCode)
        {
            return CreateShearResultPicture(ShearModel, null, VEd, headerKey, presentVedValues, checkCode);
        }
        /// <summary>
        /// Width and height depend on how many of the three area types the shear model contains.
        /// </summary>
        public IHtmlDocumentItem[] CreateShearResultPicture(ShearModelVM ShearModel, ModifiedShearModelsGeomVM ModifiedShearModelsGeom, double VEd, string headerKey, bool presentVedValues, Code checkCode = Code.EC2)
        {
            string pictureName = GeneratePictureNameForDocument();
            int subModelTypeCount = 0;
            // Counts distinct area types, not items, so the total is 0 to 3.
            subModelTypeCount += ShearModel.Items.Any(c => c.Type == EShearAreaType.Horizontal) ? 1 : 0;
            subModelTypeCount += ShearModel.Items.Any(c => c.Type == EShearAreaType.Vertical) ? 1 : 0;
            subModelTypeCount += ShearModel.Items.Any(c => c.Type == EShearAreaType.General) ? 1 : 0;
            int imageWidth = 400;
            int imageHeight = 300;
            GetPictureSize(ref imageWidth, ref imageHeight);

            // Two or more types widen the picture to 650; all three also double the height fitted
            // for a 400 width. A section twice as tall as wide with all three types ends at 650 by
            // 600.
            if (subModelTypeCount > 1)
            {
                imageWidth = 650;
                if (subModelTypeCount == 3)
                {
                    imageHeight *= 2;
                }
            }
            SvgCreatorSetting settingImg = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName), imageWidth, imageHeight, documentSettings.PictureType);
            DrawPicture(new Func<SvgCreatorSetting, ReinforcedCrossSectionVM, ShearModelVM, ModifiedShearModelsGeomVM, double, bool, Code, string>(sceneCreator.CreateShearResultImageEC), settingImg, reinforcedCrossSectionVM, ShearModel, ModifiedShearModelsGeom, VEd, presentVedValues, checkCode);
            return new IHtmlDocumentItem[] { new HtmlPicture(settingImg, new HtmlParagraph(new VALTETIAStringTranslate(headerKey), "paragraph-table-title")) };
        }
        #endregion

        /// <summary>
        /// Joint picture, drawn with the EC2 code in every case.
        /// </summary>
        protected IHtmlDocumentItem[] CreateJointResultPicture(JointCheckResultVM jointCheckVM)
        {
            var headerKey = "GUI_JointPicture";
            string pictureName = GeneratePictureNameForDocument();
            int imageWidth = 400;
            int imageHeight = 300;
            GetPictureSize(ref imageWidth, ref imageHeight);
            SvgCreatorSetting settingImg = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName), imageWidth, imageHeight, documentSettings.PictureType);
            DrawPicture(new Func<SvgCreatorSetting, ReinforcedCrossSectionVM, JointCheckResultVM, Code, string>(sceneCreator.CreateJointResultImageEC), settingImg, reinforcedCrossSectionVM, jointCheckVM, Code.EC2);
            return new IHtmlDocumentItem[] { new HtmlPicture(settingImg, new HtmlParagraph(new VALTETIAStringTranslate(headerKey), "paragraph-table-title")) };
        }

        /// <summary>
        /// Torsion picture; the caption key defaults via nameof and the code defaults to EC2.
        /// </summary>
        protected IHtmlDocumentItem[] CreateTorsionResultPicture(TorsionModelVM torsionVM, Point2D ShearCentre, InternalForcesVM InternalForces, string headerKey = nameof(EnumVariable.GUI_TorsionPicture), Code checkCode = Code.EC2)
        {
            string pictureName = GeneratePictureNameForDocument();
            int imageWidth = 400;
            int imageHeight = 300;
            GetPictureSize(ref imageWidth, ref imageHeight);

            SvgCreatorSetting settingImg = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName), imageWidth, imageHeight, documentSettings.PictureType);
            DrawPicture(new Func<SvgCreatorSetting, ReinforcedCrossSectionVM, TorsionModelVM, Point2D, InternalForcesVM, Code, string>(sceneCreator.CreateTorsionResultImageEC), settingImg, reinforcedCrossSectionVM, torsionVM, ShearCentre, InternalForces, checkCode);
            return new IHtmlDocumentItem[] { new HtmlPicture(settingImg, new HtmlParagraph(new VALTETIAStringTranslate(headerKey), "paragraph-table-title")) };
        }

        public Variables Variables => variables;

        public DocumentSettings DocumentSettings => documentSettings;

        public ReinforcedCrossSectionVM ReinforcedCrossSectionVM => reinforcedCrossSectionVM;

        public Logger Logger => logger;

        protected IHtmlDocumentItem[] ResponseResultIzoImage()
        {

            return new IHtmlDocumentItem[] {

            };
        }

        /// <summary>
        /// 590 wide with strain, 290 without; height from stressStrainIzoHeight. A null response
        /// gives an empty array, and the remaining drawing arguments are passed as null.
        /// </summary>
        private IHtmlDocumentItem[] StressStrainIzoPicture(ReinforcedCrossSectionVM reinforcedCrossSectionVM, ResponseResultVM responseResult, string header = "GUI_StressStrainResponse", bool addHeader = true, bool presentStrain = true)
        {
            string pictureName = GeneratePictureNameForDocument();
            int pictureWidth = presentStrain ? 590 : 290;
            int pictureHeight = stressStrainIzoHeight;
            if (responseResult == null)
            {
                return new IHtmlDocumentItem[0];
            }
            SvgCreatorSetting settingImg = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName), pictureWidth, pictureHeight, documentSettings.PictureType);
            DrawPicture(new Func<InputDataContainer, SLSPresentationResults, List<Tuple<Point2D, string>>, bool, List<SvgScene>, List<SvgScene>, string>(sceneCreatorIZO.CreateResponseResultIzoImage), new InputDataContainer(settingImg, reinforcedCrossSectionVM, responseResult), null, null, presentStrain, null, null);
            return new IHtmlDocumentItem[] { new HtmlPicture(settingImg, new HtmlParagraph(addHeader ? new VALTETIAStringTranslate(header) : null, TitleStressStrainPicture())) };
        }

        /// <summary>
        /// Total and increment responses drawn together in IZO form, 590 wide; the response's own
        /// PresentationIZO flag and presentStrain are passed to the drawing.
        /// </summary>
        private IHtmlDocumentItem[] InitialsStressStrainIzoPicture(ReinforcedCrossSectionVM reinforcedCrossSectionVM, ResponseResultVM responseResult, ResponseResultVM incrementResponseResult, VALTETIAString header, bool presentStrain)
        {
            string pictureName = GeneratePictureNameForDocument();
            int pictureWidth = 590;
            int pictureHeight = stressStrainIzoHeight;
            if (responseResult == null)
            {
                return new IHtmlDocumentItem[0];
            }

            SvgCreatorSetting settingImg = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName), pictureWidth, pictureHeight, documentSettings.PictureType);
            DrawPicture(new Func<InputDataContainer, ResponseResultVM, bool, bool, bool>(sceneCreatorIZO.CreateInitialsResponseResultIzoImage), new InputDataContainer(settingImg, reinforcedCrossSectionVM, responseResult), incrementResponseResult, responseResult.PresentationIZO, presentStrain);
            return new IHtmlDocumentItem[] { new HtmlPicture(settingImg, new HtmlParagraph(header, TitleStressStrainPicture())) };
        }

        /// <summary>
        /// Draws the capacity result held in _interactionDiagramTableCapacityVM through
        /// CreateImage, 220 by 220.
        /// </summary>
        protected IHtmlDocumentItem[] InteractionDiagramPicture()
        {
            var interactionValues = _interactionDiagramTableCapacityVM;
            string pictureName = GeneratePictureNameForDocument();
            int imageWidth = 220;
            int imageHeight = 220;
            SvgCreatorSetting settingImg = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName), imageWidth, imageHeight, documentSettings.PictureType);
            DrawPicture(new Func<SvgCreatorSetting, ReinforcedCrossSectionVM, BaseResultVM, string>(sceneCreator.CreateImage), settingImg, reinforcedCrossSectionVM, interactionValues);
            // The null string cast picks the HtmlPicture overload with a string caption, so the
            // picture has no caption.
            return new IHtmlDocumentItem[] { new HtmlPicture(settingImg, (string)null) };
        }

        /// <summary>
        /// True when the section has post-tensioned, unbonded or pre-tensioned tendons or tendon
        /// ducts; null and empty lists count as none.
        /// </summary>
        protected bool ExistPrestressing(ReinforcedCrossSectionVM reinfCssVM)
        {
            if (reinfCssVM.PostTendons != null && reinfCssVM.PostTendons.Any())
            {
                return true;
            }

            if (reinfCssVM.UnbondedTendons != null && reinfCssVM.UnbondedTendons.Any())
            {
                return true;
            }

            if (reinfCssVM.PreTendons != null && reinfCssVM.PreTendons.Any())
            {
                return true;
            }

            if (reinfCssVM.TendonDucts != null && reinfCssVM.TendonDucts.Any())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only staged-section inputs count, and only when PrestressingForcesAfterLTL is set.
        /// </summary>
        protected bool ExistPrestressingForces(List<InputInternalForcesVM> forces)
        {
            return forces.Any(c => c is InputInternalForcesStagedCssVM && (c as InputInternalForcesStagedCssVM).PrestressingForcesAfterLTL != null);
        }

        /// <summary>
        /// Same test, using OtherForcesByExternal.
        /// </summary>
        protected bool ExistExternalLoad(List<InputInternalForcesVM> forces)
        {
            return forces.Any(c => c is InputInternalForcesStagedCssVM && (c as InputInternalForcesStagedCssVM).OtherForcesByExternal != null);
        }

        /// <summary>
        /// Any input type counts; a set with NeglectedForces set marks restrained loads.
        /// </summary>
        protected bool ExistRestrainedLoad(List<InputInternalForcesVM> forces)
        {
            return forces.Any(c => c.NeglectedForces != null);
        }

        /// <summary>
        /// Capacity table whose prestress flag comes from the builder's own section.
        /// </summary>
        protected IHtmlDocumentItem[] InteractionDiagramTable()
        {
            var interactionValues = _interactionDiagramTableCapacityVM;
            bool existPrestressing = ExistPrestressing(reinforcedCrossSectionVM);
            return new IHtmlDocumentItem[] { new CheckOfUltimateTable(DocumentSettings, Variables, interactionValues, existPrestressing, null) };
        }

        protected IHtmlDocumentItem[] Break()
        {
            return new IHtmlDocumentItem[] { new HtmlBreak() };
        }

        protected IHtmlDocumentItem[] CapacityEquationItem()
        {
            return CapacityEquation(_interactionDiagramTableCapacityVM);
        }

        /// <summary>
        /// Empty by default; derived builders add their capacity equations.
        /// </summary>
        protected virtual IHtmlDocumentItem[] CapacityEquation(CapacityResultVm capacityResultVM)
        {
            return new IHtmlDocumentItem[]{
            };
        }

        protected void AddToItems(List<IHtmlDocumentItem> items, DocumentHtmlBuilder.HtmlDocumentItems methods)
        {
            if (methods.Invoke() != null)
            {
                items.AddRange(methods.Invoke());
            }
        }

        /// <summary>
        /// Paragraph with no text, used as a spacer.
        /// </summary>
        protected IHtmlDocumentItem[] AddEmptyRow()
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(null, "paragraph-normal") };
        }
        #region Helper Methods

        /// <summary>
        /// Adds this time point's permanent load cases to the text carried from earlier ones, each
        /// as "name(time)" with any factor and prestressing factor in front. Returns the earlier
        /// text unchanged when the time point has no list or only zero factors.
        /// </summary>
        private VALTETIAString GetTimePointPermLcInfo(TimePointInitialsResultsVM timePointResultVM, VALTETIAString previousTimePointPermLcInfo)
        {
            // Time value of this point, formatted through the t_Time variable and attached to
            // every load case added here.
            VALTETIAStringNumber strrst = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.t_Time), timePointResultVM.Time));

            if (timePointResultVM.AllPermLcInfo == null)
            {
                return previousTimePointPermLcInfo;
            }

            if (!timePointResultVM.AllPermLcInfo.Exists(c => !Numeric.IsZero(c.Factor, 1e-06)))
            {
                return previousTimePointPermLcInfo;
            }

            VALTETIAString retStr = previousTimePointPermLcInfo == null ? null : previousTimePointPermLcInfo;
            foreach (var item in timePointResultVM.AllPermLcInfo.Where(c => !Numeric.IsZero(c.Factor, 1e-06)))
            {
                // The time in brackets tells which time point introduced the load case.
                VALTETIAString tempStr = new VALTETIAStringDoesNotTranslate(item.PermLcName) + "(" + strrst + ")";
                if (!Numeric.AreEquals(item.Factor, 1d))
                {
                    tempStr = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.ISCoefficient), item.Factor)) + " " + tempStr;
                }
                if (!Numeric.AreEquals(item.PrestressingFactor, 1d))
                {
                    tempStr = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.ISCoefficient), item.PrestressingFactor)) + " " + tempStr;
                }
                // Example: earlier "G1(7)", then G2 with factor 1 and P with factor 1 and
                // prestressing factor 0.9 at time 28, give "G1(7) + G2(28) + 0.9 P(28)".
                retStr = retStr == null ? tempStr : retStr + " + " + tempStr;
            }
            return retStr;
        }

        #endregion
    }
}
