/*
 * Builds the HTML report chapter for linear stress checks of a reinforced cross-section, gathering
 * headers, acting-force tables, section characteristics, stress tables and SVG pictures into
 * arrays of document items. LinearStressChapterBase picks one of two layouts: a single-model
 * layout with one set of results, or a per-result-type layout used when the check holds several
 * numerical models. In the per-type layout, loops over the max and min normal and principal result
 * types first write the current result and its matching cross-section result into two shared
 * fields. Helpers such as the acting-force table and the summary tables then read those fields, so
 * each block has to be built right after the fields are set. Pictures are drawn by scene creators
 * into files in the temporary directory and wrapped as HtmlPicture items with a translated
 * caption.
 */
namespace MelnoVex.Document
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using MelnoVex.Results;
    using MelnoVex.Document.Checks;
    using IxveTix;
    using HtmlSupport;
    using static HtmlSupport.DocumentHtmlBuilder;
    using SvgCreatorSettingClass = MelnoVex.SvgCreatorSetting;

    /// <summary>
    /// Specializes the code document builder for linear stress results and gives subclasses
    /// LinearStressChapterBase as the way to write the chapter into a DocumentHtmlBuilder.
    /// </summary>
    public abstract class LinearCodeDocumentBuilder : CodeDocumentBuilder
    {
        /// <summary>
        /// The check result seen as a linear stress result; most builders here read forces, stress
        /// points and per-model results from it.
        /// </summary>
        protected readonly LinearStressResultVM linearStressResultVM;

        /// <summary>
        /// Cross-section result of the type now being presented in the per-type layout. It is null
        /// until a loop assigns it, and afterwards it keeps the last type processed. When it is set
        /// and has its own cross-section, that cross-section replaces reinforcedCrossSectionVM in
        /// the summary table.
        /// </summary>
        protected LinearStressCrossSectionResultsVM crossSectionResultVM = null;
        /// <summary>
        /// Result of the type now being presented. When it is non-null it replaces the whole check
        /// result as the source of the acting-force table, and together with
        /// presentationForMoreModels it selects the per-result summary info table.
        /// </summary>
        protected LinearStressOneResultVM oneTypeLineStressResultVM = null;

        /// <summary>
        /// True only when results come from more than one numerical model and at least one
        /// cross-section result has a defined type. For example, two models with a
        /// Max_Stress_Normal entry set it, while a list holding only Not_Defined entries leaves it
        /// false.
        /// </summary>
        protected bool presentationForMoreModels = false;

        /// <summary>
        /// Normal and principal results are captured once at construction and picked by
        /// ResultTypeId later.
        /// </summary>
        protected readonly IEnumerable<LinearStressOneResultVM> normalStressResults;
        protected readonly IEnumerable<LinearStressOneResultVM> principalStressResults;

        protected LinearCodeDocumentBuilder(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, ResultSceneCreator.EChapter chapter, CodeTableBuilder codeTableBuilder, Variables variables)
                                                                                     : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, chapter, codeTableBuilder, variables)
        {
            // The cast result is dereferenced on the next line, so the check result passed in has
            // to be a LinearStressResultVM.
            this.linearStressResultVM = baseCheckResultVM as LinearStressResultVM;
            this.presentationForMoreModels = this.linearStressResultVM.OnlyOneNumericalModel == false && this.linearStressResultVM.AllModelsCrossSectionResults != null && this.linearStressResultVM.AllModelsCrossSectionResults.Exists(c => c.ResultTypeId != ELinearStressResultTypeId.Not_Defined);

            this.normalStressResults = this.linearStressResultVM.AllLinearNormalStressResults;
            this.principalStressResults = this.linearStressResultVM.AllLinearPrincipalStressResults;
        }

        #region Normal Linear Stress
        /// <summary>
        /// Normal stress block for the single-model layout. It returns an empty array unless some
        /// normal result holds a concrete strain-stress point. Pictures get no cross-section
        /// result, so the builder's own cross-section is drawn.
        /// </summary>
        private IHtmlDocumentItem[] NormalLinearStressResult()
        {
            List<IHtmlDocumentItem> listItems = new List<IHtmlDocumentItem>();

            if (this.normalStressResults.Any(c => c.StressResult != null && c.StressResult.StrainStressPoints.Exists(cc => cc is StrainStressResultConcreteVM)))
            {
                listItems.Add(this.LinearNormalStressHeader());

                //Priłoieno síla
                listItems.AddRange(this.InputInternalForcesDocumentTableLinearStress());

                // With exactly one acting force there is one load state, so one picture of the
                // first normal result is shown. With several forces, separate Max and Min pictures
                // are shown, each only if that type exists.
                if (linearStressResultVM.Forces.Count() == 1)
                {
                    LinearStressOneResultVM linearStressResultVM = this.normalStressResults.FirstOrDefault();
                    listItems.AddRange(this.LinearStressStrainPicture(linearStressResultVM, null, "GUI_ExtremeNormalStress"));
                }
                else
                {
                    LinearStressOneResultVM linearStressResultMaxTypeVM = this.normalStressResults.FirstOrDefault(c => c.ResultTypeId == ELinearStressResultTypeId.Max_Stress_Normal);
                    if (linearStressResultMaxTypeVM != null)
                    {
                        // obrazek max.
                        listItems.AddRange(this.LinearStressStrainPicture(linearStressResultMaxTypeVM, null, "GUI_MaxNormalStress"));
                    }

                    LinearStressOneResultVM linearStressResultMinTypeVM = this.normalStressResults.FirstOrDefault(c => c.ResultTypeId == ELinearStressResultTypeId.Min_Stress_Normal);
                    if (linearStressResultMinTypeVM != null)
                    {
                        // obrazek Min
                        listItems.AddRange(this.LinearStressStrainPicture(linearStressResultMinTypeVM, null, "GUI_MinNormalStress"));
                    }
                }

                // tabulka základnich napětí a deformací
                listItems.Add(this.LinearStressStrainDocumentTable(null));

                // tabulka přídavných bodů napětí
                if (linearStressResultVM.StressPointsResults.Any())
                {
                    // Here the stress point table depends on extra points existing; the per-type
                    // layout adds it without that check.
                    listItems.Add(this.StressPointLinearStressDocumentTable());
                }
            }

            return listItems.ToArray();
        }

        /// <summary>
        /// Principal stress block for the single-model layout, skipped unless some principal result
        /// has stress points. For the max type and then the min type it shows the principal stress
        /// picture followed by the normal stress picture of the same result. The note sits after
        /// the first principal picture.
        /// </summary>
        private IHtmlDocumentItem[] PrincipalLinearStressResult()
        {
            List<IHtmlDocumentItem> listItems = new List<IHtmlDocumentItem>();

            if (this.principalStressResults.Any(c => c.PrincipalStressResult != null && c.PrincipalStressResult.StressPoints.Any()))
            {
                listItems.AddRange(this.LinearPrincipalStressHeader());

                //Priłoieno síla
                listItems.AddRange(this.InputInternalForcesDocumentTablePrincipalStress());

                // obrazek extr.
                listItems.AddRange(this.PrincipalStressStrainPicture(null, ELinearStressResultTypeId.Max_Stress_Principal)); // max. hl. pnutí

                // poznámka
                listItems.Add(this.PrincipalStressNote());

                // obrazek napětí pro max. hl. pnutí
                var maxPrincipalStress = linearStressResultVM.AllLinearStressResults.Find(c => c.ResultTypeId == ELinearStressResultTypeId.Max_Stress_Principal);
                if (maxPrincipalStress != null)
                {
                    listItems.AddRange(this.LinearStressStrainPicture(maxPrincipalStress, null, "GUI_NormalStressForMaxPrincipalStress")); // Normálové napětí pro max. hl. pnutí
                }

                // obrazek extr.
                listItems.AddRange(this.PrincipalStressStrainPicture(null, ELinearStressResultTypeId.Min_Stress_Principal)); // min. hl. pnutí

                // obrazek napětí pro min. hl. pnutí
                maxPrincipalStress = linearStressResultVM.AllLinearStressResults.Find(c => c.ResultTypeId == ELinearStressResultTypeId.Min_Stress_Principal);
                // The same variable now holds the Min_Stress_Principal result, so the picture
                // below uses the min caption.
                if (maxPrincipalStress != null)
                {
                    listItems.AddRange(this.LinearStressStrainPicture(maxPrincipalStress, null, "GUI_NormalStressForMinPrincipalStress")); // Normálové napětí pro min. hl. pnutí
                }

                // tabulka základnich napětí a deformací
                listItems.AddRange(this.PrincipalStressDocumentTable());

                // tabulka přídavných bodů napětí
                listItems.AddRange(this.PrincipalStressPointLinearStressDocumentTable());
            }

            return listItems.ToArray();
        }
        #endregion

        #region Normal Linear Stress In crossSections
        /// <summary>
        /// Normal stress block for the multi-model layout. For each normal type that has a result,
        /// the shared fields are set before the general information, overview, characteristics,
        /// acting-force table and picture are built, because those helpers read the fields.
        /// </summary>
        private IHtmlDocumentItem[] NormalLinearStressResults()
        {
            List<IHtmlDocumentItem> listItems = new List<IHtmlDocumentItem>();

            if (this.normalStressResults.Any(c => c.StressResult != null && c.StressResult.StrainStressPoints.Exists(cc => cc is StrainStressResultConcreteVM)))
            {
                listItems.Add(this.LinearNormalStressHeader());

                List<ELinearStressResultTypeId> normalStressTypes = new List<ELinearStressResultTypeId>();
                normalStressTypes.Add(ELinearStressResultTypeId.Max_Stress_Normal);
                normalStressTypes.Add(ELinearStressResultTypeId.Min_Stress_Normal);

                // Max_Stress_Normal is handled before Min_Stress_Normal. After the loop, the
                // extremes table receives whichever cross-section result was assigned last, for
                // example the Min_Stress_Normal one when both types exist.
                foreach (var normalStressType in normalStressTypes)
                {
                    LinearStressOneResultVM linearStressResultMaxTypeVM = this.normalStressResults.FirstOrDefault(c => c.ResultTypeId == normalStressType);
                    if (linearStressResultMaxTypeVM != null)
                    {
                        this.oneTypeLineStressResultVM = linearStressResultMaxTypeVM;
                        // Matching is by result type. When Find finds nothing the field becomes
                        // null, and later helpers fall back to reinforcedCrossSectionVM.
                        this.crossSectionResultVM = this.linearStressResultVM.AllModelsCrossSectionResults.Find(c => c.ResultTypeId == oneTypeLineStressResultVM.ResultTypeId);

                        listItems.AddRange(GeneralInformation());

                        listItems.AddRange(this.OverViewCrossSectionTable());

                        listItems.AddRange(this.CrossSectionCharacteristicsModulusDocumentTable(oneTypeLineStressResultVM.ResultTypeId));

                        listItems.AddRange(this.CrossSectionCharacteristicsDocumentTable(oneTypeLineStressResultVM.ResultTypeId));

                        //Priłoieno síla
                        listItems.AddRange(this.InputInternalForcesDocumentTableLinearStress());

                        // obrazek max.
                        listItems.AddRange(this.LinearStressStrainPicture(oneTypeLineStressResultVM, this.crossSectionResultVM));
                    }
                }

                // tabulka základnich napětí a deformací
                listItems.Add(this.LinearStressStrainDocumentTable(this.crossSectionResultVM));

                // tabulka přídavných bodů napětí
                listItems.Add(this.StressPointLinearStressDocumentTable());
            }

            return listItems.ToArray();
        }

        /// <summary>
        /// Principal stress block for the multi-model layout: a header, one block per principal
        /// type, then the extremes table and the stress point table. The stress point table is left
        /// out when there are no principal stress points.
        /// </summary>
        private IHtmlDocumentItem[] PrincipalLinearStressResults()
        {
            List<IHtmlDocumentItem> listItems = new List<IHtmlDocumentItem>();

            if (this.principalStressResults.Any(c => c.PrincipalStressResult != null && c.PrincipalStressResult.StressPoints.Any()))
            {
                listItems.AddRange(this.LinearPrincipalStressHeader());

                this.AddPrincipalStress(listItems);

                listItems.AddRange(this.PrincipalStressDocumentTable());
                listItems.AddRange(this.PrincipalStressPointLinearStressDocumentTable());
            }

            return listItems.ToArray();
        }


        /// <summary>
        /// Appends one block per principal type, Max_Stress_Principal then Min_Stress_Principal, in
        /// the same way as the normal stress loop. The shared fields are set first, then come the
        /// information and characteristics tables, the acting forces of the current result, the
        /// principal picture, and the normal stress picture of the same result. A type with no
        /// result is skipped.
        /// </summary>
        private void AddPrincipalStress(List<IHtmlDocumentItem> items)
        {

            List<ELinearStressResultTypeId> principalStressTypes = new List<ELinearStressResultTypeId>();
            principalStressTypes.Add(ELinearStressResultTypeId.Max_Stress_Principal);
            principalStressTypes.Add(ELinearStressResultTypeId.Min_Stress_Principal);

            foreach (var principalStressType in principalStressTypes)
            {
                LinearStressOneResultVM linearStressResultMaxTypeVM = this.principalStressResults.FirstOrDefault(c => c.ResultTypeId == principalStressType);
                if (linearStressResultMaxTypeVM != null)
                {
                    this.oneTypeLineStressResultVM = linearStressResultMaxTypeVM;
                    this.crossSectionResultVM = this.linearStressResultVM.AllModelsCrossSectionResults.Find(c => c.ResultTypeId == oneTypeLineStressResultVM.ResultTypeId);

                    items.AddRange(GeneralInformation());

                    items.AddRange(this.OverViewCrossSectionTable());

                    items.AddRange(this.CrossSectionCharacteristicsModulusDocumentTable(oneTypeLineStressResultVM.ResultTypeId));

                    items.AddRange(this.CrossSectionCharacteristicsDocumentTable(oneTypeLineStressResultVM.ResultTypeId));

                    //Priłoieno síla
                    items.AddRange(this.InputInternalForcesDocumentTableLinearStress());

                    items.AddRange(this.PrincipalStressStrainPicture(this.crossSectionResultVM, principalStressType));

                    var maxPrincipalStress = linearStressResultVM.AllLinearStressResults.Find(c => c.ResultTypeId == principalStressType);
                    if (maxPrincipalStress != null)
                    {
                        // The caption key follows the loop type, so the min pass gets its own
                        // caption.
                        var stringKey = principalStressType == ELinearStressResultTypeId.Max_Stress_Principal ? "GUI_NormalStressForMaxPrincipalStress" : "GUI_NormalStressForMinPrincipalStress";
                        items.AddRange(this.LinearStressStrainPicture(maxPrincipalStress, this.crossSectionResultVM, stringKey)); // Normálové napětí pro max. hl. pnutí
                    }
                }
            }
        }
        #endregion

        #region Base Functions
        /// <summary>
        /// Writes the chapter sections. Builders are passed as method groups, which is why the
        /// characteristics tables have parameterless overloads.
        /// </summary>
        protected void LinearStressChapterBase(DocumentHtmlBuilder writer)
        {
            // With one numerical model, the general information and cross-section tables appear
            // once, beside the single-set normal and principal blocks.
            if (this.linearStressResultVM.OnlyOneNumericalModel)
            {
                writer.AddSection(bookMarkName.MainResult
                         , new HtmlDocumentItems(this.MainHeader)
                         , new HtmlDocumentItems(this.GeneralInformation));

                writer.AddSection(bookMarkName.BasicData
                         , new HtmlDocumentItems(this.OverViewCrossSectionTable)
                    );

                writer.AddSection(bookMarkName.IntermediateResults
                         , new HtmlDocumentItems(this.CrossSectionCharacteristicsModulusDocumentTable)
                         , new HtmlDocumentItems(this.CrossSectionCharacteristicsDocumentTable)
                         , new HtmlDocumentItems(this.NormalLinearStressResult)
                         , new HtmlDocumentItems(this.PrincipalLinearStressResult)
                         , new HtmlDocumentItems(this.NonconformitiesTable)
                         , new HtmlDocumentItems(this.AllTimePointsInitisStressStrainPictureNoParam)
                         );
            }
            else
            {
                // With several models, general information and cross-section tables are repeated
                // inside each per-type block, so the main section holds only the header.
                writer.AddSection(bookMarkName.MainResult
                         , new HtmlDocumentItems(this.MainHeader)
                    );

                writer.AddSection(bookMarkName.IntermediateResults
                         , new HtmlDocumentItems(this.NormalLinearStressResults)
                         , new HtmlDocumentItems(this.PrincipalLinearStressResults)
                         , new HtmlDocumentItems(this.AllTimePointsInitisStressStrainPictureNoParam)
                    );
            }
        }

        #region GeneralInformation
        protected override IHtmlDocumentItem[] GeneralInformation()
        {
            return base.GeneralInformationNoUtilizationPicture();
        }
        #endregion

        #region MainHeader
        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[]
            {
                    new HtmlParagraph(new VALTETIAStringTranslate("GUI_LinearStress_CaptionName"), "paragraph-main-title")
            };
        }
        #endregion

        /// <summary>
        /// Uses the cross-section of the result now being presented when a per-type loop has set
        /// one; otherwise it uses the builder's own reinforced cross-section.
        /// </summary>
        protected override IHtmlDocumentItem SummaryInformationTable(bool showExposureClasses)
        {
            if (crossSectionResultVM != null && crossSectionResultVM.CrossSectionVM != null)
            {
                return this.codeTableBuilder.SummaryInformationTable(this.documentSettings, this.Variables, crossSectionResultVM.CrossSectionVM, this.chapter, showExposureClasses);
            }
            else
            {
                return this.codeTableBuilder.SummaryInformationTable(this.documentSettings, this.Variables, this.reinforcedCrossSectionVM, this.chapter, showExposureClasses);
            }
        }

        /// <summary>
        /// Always drawn for the builder's own cross-section, whatever result type is current.
        /// </summary>
        protected override IHtmlDocumentItem[] SummaryInformationPicture()
        {
            return new[] { this.CreateSummaryInformationPicture(this.reinforcedCrossSectionVM) };
        }
        #endregion

        #region InputInternalForces
        /// <summary>
        /// Forces come from the current per-type result when it is set, otherwise from the whole
        /// check result. In the single-model layout this class assigns no per-type result, so the
        /// whole check result is used.
        /// </summary>
        private IHtmlDocumentItem[] InputInternalForcesDocumentTableLinearStress()
        {
            return AllInputInternalForcesDocumentTable(this.oneTypeLineStressResultVM != null ? this.oneTypeLineStressResultVM : this.baseCheckResultVM);
        }

        /// <summary>
        /// Principal-stress variant: one header, then one headerless table per force from
        /// GetAllInputInternalForcesPrincipalStress. AddTotalForceNote is called even when that
        /// returned null, and it receives the list by ref.
        /// </summary>
        private IHtmlDocumentItem[] InputInternalForcesDocumentTablePrincipalStress()
        {
            List<IHtmlDocumentItem> internalForcesItems = new List<IHtmlDocumentItem>();

            if (linearStressResultVM != null)
            {
                internalForcesItems.Add(this.ActingForceHeader());
                var internalForces = this.linearStressResultVM.GetAllInputInternalForcesPrincipalStress();
                if (internalForces != null)
                {
                    foreach (var force in internalForces)
                    {
                        internalForcesItems.Add(this.InputInternalForcesDocumentTableNoHeader(force));
                    }
                }
                this.AddTotalForceNote(ref internalForcesItems, internalForces);

            }

            return internalForcesItems.ToArray();
        }
        #endregion

        #region NormalLinearStress
        private IHtmlDocumentItem LinearNormalStressHeader()
        {
            string keyGui = "GUI_LinearNormalStresses";
            return new HtmlParagraph(new VALTETIAStringTranslate(keyGui), "paragraph-table-title");
        }

        /// <summary>
        /// A null cssVM, or one without its own cross-section, falls back to the builder's
        /// cross-section.
        /// </summary>
        private IHtmlDocumentItem LinearStressStrainDocumentTable(LinearStressCrossSectionResultsVM cssVM)
        {
            ReinforcedCrossSectionVM reinforcedCrossSectionVM = cssVM != null && cssVM.CrossSectionVM != null ? cssVM.CrossSectionVM : this.reinforcedCrossSectionVM;
            VALTETIAStringTranslate caption = new VALTETIAStringTranslate("GUI_ExtremePoints_TableCaption");
            return new LinearStrainStressTable(this.DocumentSettings, this.Variables, reinforcedCrossSectionVM, this.linearStressResultVM, caption);
        }

        private IHtmlDocumentItem StressPointLinearStressDocumentTable()
        {
            VALTETIAStringTranslate caption = new VALTETIAStringTranslate("GUI_StressPoints_TableCaption");
            // Always built for the builder's own cross-section, in the per-type layout as well.
            return new StressPointsStressTable(this.DocumentSettings, this.Variables, this.reinforcedCrossSectionVM, this.linearStressResultVM, caption);
        }
        #endregion

        #region PrincipalLinearStress
        private IHtmlDocumentItem[] LinearPrincipalStressHeader()
        {
            string keyGui = "GUI_LinearPrincipalStresses";
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate(keyGui), "paragraph-table-title")
            };
        }

        private IHtmlDocumentItem[] PrincipalStressDocumentTable()
        {
            VALTETIAStringTranslate caption = new VALTETIAStringTranslate("GUI_PrincipalExtremePoints_TableCaption");
            var table = new PrincipalStressTable(this.DocumentSettings, this.Variables, this.reinforcedCrossSectionVM, this.linearStressResultVM, caption);

            return new IHtmlDocumentItem[]
            {
                    table
            };
        }

        private IHtmlDocumentItem[] PrincipalStressPointLinearStressDocumentTable()
        {

            // With no principal stress points, an empty array is returned, so no caption appears.
            if (!linearStressResultVM.PrincipalStressPointsResults.Any())
            {
                return new IHtmlDocumentItem[0];
            }

            VALTETIAStringTranslate caption = new VALTETIAStringTranslate("GUI_PrincipalStressPoints_TableCaption");
            var table = new PrincipalStressPointsTable(this.DocumentSettings, this.Variables, this.reinforcedCrossSectionVM, this.linearStressResultVM, caption);

            return new IHtmlDocumentItem[]
            {
                    table
            };
        }

        /// <summary>
        /// Draws the principal stress distribution of one result type, with a marker at the extreme
        /// point. It returns an empty array when that type has no result or no principal data.
        /// </summary>
        private IHtmlDocumentItem[] PrincipalStressStrainPicture(LinearStressCrossSectionResultsVM cssVM, ELinearStressResultTypeId resultTypeId)
        {
            var principalStressResult = linearStressResultVM.AllLinearStressResults.Find(c => c.ResultTypeId == resultTypeId);

            if (principalStressResult == null || principalStressResult.PrincipalStressResult == null)
            {
                return new IHtmlDocumentItem[0];
            }

            string fileName = this.GeneratePictureNameForDocument("PrincipalStressStrainPicture");
            int pictureWidth = 590;
            int pictureHeight = 150;

            PrincipalStressPointVM max = null;
            // Starts at positive infinity for the min type and at negative infinity for the max
            // type. If no point qualifies below, this value goes to the scene creator unchanged,
            // together with a null marker point.
            double stressaxis = resultTypeId == ELinearStressResultTypeId.Min_Stress_Principal ? double.PositiveInfinity : double.NegativeInfinity; // pocatecni nastaveni pro max.hl.pnuti

            var stressResults = AddPrincipaStressPicture(resultTypeId, principalStressResult);
            // Only points whose normal stress is less than or equal to zero, as judged by
            // Numeric.IsLessOrEqual, can carry the extreme marker.
            var principalStressPoints = (principalStressResult.PrincipalStressResult.StressPoints).Where(c => Numeric.IsLessOrEqual(c.NormalStress, 0.0));
            if (principalStressPoints.Any())
            {
                // Example: under the max type, candidates with MaxPrincipalStress 1.5 and 0.4 give
                // the first point, so the marker goes there and the axis value becomes 1.5. The
                // min type takes the lowest MinPrincipalStress instead.
                var principalStressPoint = resultTypeId == ELinearStressResultTypeId.Max_Stress_Principal ? principalStressPoints.MaxBy(c => c.MaxPrincipalStress) : principalStressPoints.MinBy(c => c.MinPrincipalStress);

                max = principalStressPoint; // extr. bod.na prurezu
                stressaxis = resultTypeId == ELinearStressResultTypeId.Max_Stress_Principal ? principalStressPoint.MaxPrincipalStress : principalStressPoint.MinPrincipalStress;
            }

            var reinforcedCrossSectionVM = cssVM != null && cssVM.CrossSectionVM != null ? cssVM.CrossSectionVM : this.reinforcedCrossSectionVM;
            var componentName = resultTypeId == ELinearStressResultTypeId.Min_Stress_Principal ? "V2" : "V1";
            string stringKey = resultTypeId == ELinearStressResultTypeId.Min_Stress_Principal ? "GUI_MinPrincipalStress" : "GUI_MaxPrincipalStress";

            SvgCreatorSettingClass settings = new SvgCreatorSettingClass(Path.Combine(this.documentSettings.IO.TempDirectory.FullName, fileName), pictureWidth, pictureHeight, this.documentSettings.PictureType);
            // The explicit Func type fixes the signature of CreateCrossSectionStressImage for
            // DrawPicture. The picture gets the per-point values, the marker point, the axis
            // value, the V1 or V2 label and the tension concrete points.
            this.DrawPicture(new Func<SvgCreatorSettingClass, ReinforcedCrossSectionVM, Dictionary<int, Dictionary<int, double>>, Point2D, double, string, List<ConcreteStrainStressResultsVM>, string>(this.sceneCreator.CreateCrossSectionStressImage), settings, reinforcedCrossSectionVM, stressResults, max?.Point, stressaxis, componentName, principalStressResult.PrincipalStressResult.TensionConcretePoints);

            return new IHtmlDocumentItem[]
            {
                    new HtmlPicture(settings, new HtmlParagraph(new VALTETIAStringTranslate(stringKey), "paragraph-table-title"))
            };
        }

        /// <summary>
        /// Groups base stress points by ComponentId and then by point Id, taking the min or max
        /// principal stress according to the type; other point types are left out. Example: under
        /// the max type, base points (component 1, id 3, 2.0) and (component 1, id 4, 1.2) give {1:
        /// {3: 2.0, 4: 1.2}}. A repeated component and id pair keeps the last value.
        /// </summary>
        private static Dictionary<int, Dictionary<int, double>> AddPrincipaStressPicture(ELinearStressResultTypeId resultTypeId, LinearStressOneResultVM principalStressResult)
        {
            Dictionary<int, Dictionary<int, double>> stressResults = new Dictionary<int, Dictionary<int, double>>(); // slouzi pro sestavení pole pro vykresleni do CadInMen (jen pro základnich bodu)

            foreach (var item in principalStressResult.PrincipalStressResult.StressPoints)
            {
                if (item.Type == StressPointType.Base)
                {
                    double stressValue = resultTypeId == ELinearStressResultTypeId.Min_Stress_Principal ? item.MinPrincipalStress : item.MaxPrincipalStress;
                    if (!stressResults.ContainsKey(item.ComponentId))
                    {
                        stressResults.Add(item.ComponentId, new Dictionary<int, double>());
                    }

                    stressResults[item.ComponentId][item.Id] = stressValue;
                }
            }

            return stressResults;
        }

        private IHtmlDocumentItem PrincipalStressNote()
        {
            return new HtmlParagraph(new VALTETIAStringTranslate("GUI_PrincipalStressNote"), "paragraph-normal");
        }
        #endregion

        #region Cross Section Calculations
        private IHtmlDocumentItem[] CrossSectionCharacteristicsModulusDocumentTable()
        {
            return this.CrossSectionCharacteristicsModulusDocumentTable(ELinearStressResultTypeId.Not_Defined);
        }

        private IHtmlDocumentItem[] CrossSectionCharacteristicsModulusDocumentTable(ELinearStressResultTypeId resultTypeId)
        {
            // Looks up the cross-section result for the requested type, Not_Defined in the
            // parameterless overload; with no match, nothing is added.
            LinearStressCrossSectionResultsVM linearStressCrossSectionResultsVM = this.linearStressResultVM.AllModelsCrossSectionResults.Find(c => c.ResultTypeId == resultTypeId);
            if (linearStressCrossSectionResultsVM != null)
            {
                var caption = new VALTETIAStringTranslate("GUI_Characteristics");
                CrossSectionCharacteristicsModulusTable characteristics = new CrossSectionCharacteristicsModulusTable(this.DocumentSettings, this.Variables, linearStressCrossSectionResultsVM, caption, this.reinforcedCrossSectionVM);

                return new IHtmlDocumentItem[] { characteristics };
            }

            return new IHtmlDocumentItem[0];
        }

        private IHtmlDocumentItem[] CrossSectionCharacteristicsDocumentTable()
        {
            return this.CrossSectionCharacteristicsDocumentTable(ELinearStressResultTypeId.Not_Defined);
        }

        private IHtmlDocumentItem[] CrossSectionCharacteristicsDocumentTable(ELinearStressResultTypeId resultTypeId)
        {
            LinearStressCrossSectionResultsVM linearStressResultVM = this.linearStressResultVM.AllModelsCrossSectionResults.Find(c => c.ResultTypeId == resultTypeId);
            if (linearStressResultVM != null)
            {
                // The result is cast and read at once, so results of this kind have to implement
                // ICrossSectionCharacterictics.
                var characteristics = linearStressResultVM as ICrossSectionCharacterictics;
                CrossSectionCharacteristicsTable result = new CrossSectionCharacteristicsTable(this.DocumentSettings, this.Variables, characteristics.CrossSectionChars, characteristics.NetChars, characteristics.TransformedChars);
                return new IHtmlDocumentItem[] { result };
            }

            return new IHtmlDocumentItem[0];
        }
        #endregion

        #region Picture
        /// <summary>
        /// Chooses the IZO scene creator when the stress result asks for IZO presentation,
        /// otherwise the default creator. Both get width 590 and height stressStrainIzoHeight.
        /// </summary>
        private IHtmlDocumentItem[] LinearStressStrainPicture(LinearStressOneResultVM resVM, LinearStressCrossSectionResultsVM cssVM, string stringKey = "GUI_ExtremeNormalStress")
        {
            int pictureWidth = 590;
            int pictureHeight = stressStrainIzoHeight;

            if (resVM != null && resVM.StressResult != null && resVM.StressResult.PresentationIZO) 
            {
                pictureHeight = stressStrainIzoHeight;
                return this.LinearStressStrainPicture(this.sceneCreatorIZO, resVM, cssVM, stringKey, pictureWidth, pictureHeight);
            }
            return this.LinearStressStrainPicture(this.sceneCreator, resVM, cssVM, stringKey, pictureWidth, pictureHeight);
        }

        private IHtmlDocumentItem[] LinearStressStrainPicture(ResultSceneCreator creator, LinearStressOneResultVM resVM, LinearStressCrossSectionResultsVM cssVM, string stringKey, int imageWidth, int imageHeight)
        {
            // A result without StressResult or without points returns empty.
            if (resVM == null || resVM.StressResult == null || !resVM.StressResult.StrainStressPoints.Any())
            {
                return new IHtmlDocumentItem[0];
            }

            var reinforcedCrossSectionVM = cssVM != null && cssVM.CrossSectionVM != null ? cssVM.CrossSectionVM : this.reinforcedCrossSectionVM;

            // The marker list is null for types other than the normal ones, for example when a
            // principal result is drawn as normal stress.
            List<Tuple<Point2D, string>> items = this.AddLinearStressPicture(resVM);

            string fileName = this.GeneratePictureNameForDocument("LinearStressStrainPicture");
            var settings = new SvgCreatorSettingClass(Path.Combine(this.documentSettings.IO.TempDirectory.FullName, fileName), imageWidth, imageHeight, this.documentSettings.PictureType);
            // DrawPicture calls the chosen creator's CreateCrossSectionNormalStress and writes a
            // file, named by GeneratePictureNameForDocument, into the temporary directory.
            this.DrawPicture(new Func<SvgCreatorSettingClass, ReinforcedCrossSectionVM, ResponseResultVM, List<Tuple<Point2D, string>>, string>(creator.CreateCrossSectionNormalStress), settings, reinforcedCrossSectionVM, resVM.StressResult, items);

            return new IHtmlDocumentItem[]
            {
                    new HtmlPicture(settings, new HtmlParagraph(new VALTETIAStringTranslate(stringKey), "paragraph-table-title"))
            };
        }

        /// <summary>
        /// Builds the V1 and V2 markers for normal stress pictures. With one force, both markers
        /// are placed. With several forces, the Max type gets only V1 and the Min type only V2,
        /// because the lookup for the other extreme becomes null. Example: two forces and a
        /// Min_Stress_Normal result give a null max and a V2 marker at the lowest-stress concrete
        /// point.
        /// </summary>
        private List<Tuple<Point2D, string>> AddLinearStressPicture(LinearStressOneResultVM resVM)
        {
            List<Tuple<Point2D, string>> items = null;

            if (resVM.ResultTypeId == ELinearStressResultTypeId.Min_Stress_Normal || resVM.ResultTypeId == ELinearStressResultTypeId.Max_Stress_Normal)
            {
                items = new List<Tuple<Point2D, string>>();

                var linearStressResultMaxTypeVM = this.linearStressResultVM.Forces.Count() != 1 && resVM.ResultTypeId != ELinearStressResultTypeId.Max_Stress_Normal ? null : this.linearStressResultVM.AllLinearStressResults.Find(c => c.ResultTypeId == ELinearStressResultTypeId.Max_Stress_Normal);
                var linearStressResultMinTypeVM = this.linearStressResultVM.Forces.Count() == 1 || resVM.ResultTypeId == ELinearStressResultTypeId.Min_Stress_Normal ? this.linearStressResultVM.AllLinearStressResults.Find(c => c.ResultTypeId == ELinearStressResultTypeId.Min_Stress_Normal) : null;

                // Only concrete points count; the markers go at the points of greatest and least
                // Stress.
                StrainStressResultVM max = linearStressResultMaxTypeVM?.StressResult.StrainStressPoints.Where(c => c is StrainStressResultConcreteVM).MaxBy(c => c.Stress);
                StrainStressResultVM min = linearStressResultMinTypeVM?.StressResult.StrainStressPoints.Where(c => c is StrainStressResultConcreteVM).MinBy(c => c.Stress);

                if (max != null)
                {
                    items.Add(new Tuple<Point2D, string>(max.Point, "V1")); // max.tlakove napeti
                }

                if (min != null)
                {
                    items.Add(new Tuple<Point2D, string>(min.Point, "V2")); // min.tlakove napeti
                }
            }

            return items;
        }
        #endregion

        /// <summary>
        /// In the multi-model layout, the summary shows the result now being presented; otherwise
        /// the base summary is used.
        /// </summary>
        protected override IHtmlDocumentItem[] SummaryInfoTable()
        {
            if (this.presentationForMoreModels && this.oneTypeLineStressResultVM != null)
            {
                return new[] {new SummaryInfoTable(this.DocumentSettings, this.Variables, this.oneTypeLineStressResultVM)};
            }

            return base.SummaryInfoTable();
        }
    }
}
