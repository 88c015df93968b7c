/*
 * Builds a report chapter for crack checks from a CrackWidthResultEc2VM, which may cover crack
 * width, decompression and permissible concrete stress results. Chapter adds a fixed sequence of
 * bookmarked sections. Each section is backed by methods that return arrays of document items, and
 * those arrays are empty when their part of the result is absent, so a section can end up with no
 * content. Pictures are drawn as files in the document temp directory through the base DrawPicture
 * and get a caption naming the governing combination and extreme. ResponseResult and
 * CrackCheckTypeValue drive the crack width pictures, while ResponseResultSecond and
 * CrackCheckTypeValue_Second drive the decompression and permissible stress pictures.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using HtmlSupport;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Document
{
    /// <summary>
    /// Chapter builder that takes its section layout, pictures and equations from
    /// CrackWidthResultEc2VM; spacing and utilisation equations can be replaced by derived chapters
    /// through the virtual members.
    /// </summary>
    public class CrackWidthEcChapter : CodeDocumentBuilder
    {
        #region members
        /// <summary>
        /// Typed view of the base result, set once in the constructor; null when the base result is
        /// some other type. Members that read it without a null test rely on a
        /// CrackWidthResultEc2VM having been passed.
        /// </summary>
        protected CrackWidthResultEc2VM crackWidthResultVM;
        #endregion members

        #region constructor
        /// <summary>
        /// Hands the chapter kind CrackWidthChapter and a new CodeTableBuilderSlsEc2 to the base,
        /// so the base builder uses that table builder for this chapter.
        /// </summary>
        public CrackWidthEcChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM,
             BaseCheckResultVM baseCheckResultVM, Variables variables)
             : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, ResultSceneCreator.EChapter.CrackWidthChapter, new CodeTableBuilderSlsEc2(), variables)
        {
            // The as cast gives null instead of throwing, so a wrong result type only fails later,
            // in members that dereference the field.
            crackWidthResultVM = baseCheckResultVM as CrackWidthResultEc2VM;
        }
        #endregion constructor

        #region methods
        /// <summary>
        /// Sections are added in the order of these calls, and several of them share the
        /// IntermediateResults or Equations bookmark. The crack width parts come first, then the
        /// second check (decompression, permissible stress), then nonconformities, anchorage and
        /// time point stress and strain pictures.
        /// </summary>
        public override void Chapter(DocumentHtmlBuilder writer)
        {
            writer.AddSection(bookMarkName.MainResult, MainHeader, GeneralInformation);
            writer.AddSection(bookMarkName.BasicData, OverViewCrossSectionTable);
            writer.AddSection(bookMarkName.InternalForces, AllInputInternalForcesDocumentTable);
            // The Voronai picture, the neutral line picture and the result table each return an
            // empty array when not applicable, so this section may hold anywhere from zero to
            // three kinds of items.
            writer.AddSection(bookMarkName.IntermediateResults, CrackWidthVoronaiPicture, CrackWidthNeutralLinesPicture, CrackWidthResultsDocumentTable);
            writer.AddSection(bookMarkName.Equations, AddEquationTables);
            writer.AddSection(bookMarkName.IntermediateResults, DecopressionResults);
            writer.AddSection(bookMarkName.IntermediateResults, PermisibleCrack);
            // Both equations are gated on PresentPermissibleConcreteCheck, the same flag
            // PermisibleCrack uses for its picture and table.
            writer.AddSection(bookMarkName.Equations, PermissibleLimitStressEquation, PermissibleUtEquation);
            writer.AddSection(bookMarkName.Nonconformities, NonconformitiesTable);
            writer.AddSection(bookMarkName.IntermediateResults, AnchorageSectionResults);
            writer.AddSection(bookMarkName.IntermediateResults, AllTimePointsInitisStressStrainPictureNoParam);
        }



        /// <summary>
        /// Collects the decompression part: the second-response picture, an optional neutral line
        /// picture and the decompression table with its commentary paragraphs.
        /// </summary>
        private IHtmlDocumentItem[] DecopressionResults()
        {
            List<IHtmlDocumentItem> documentItems = new List<IHtmlDocumentItem>();
            // After expanding the negations, the pictures are added only when Ut is a number and
            // at least one of the four decompression flags is set. Example: Ut = 0.4 with
            // StressCheckDecomp true adds the picture; Ut = NaN skips it whatever the flags say.
            if (!(double.IsNaN(crackWidthResultVM.Decomp.Ut) || !(crackWidthResultVM.Decomp.StandardDecompression || crackWidthResultVM.Decomp.StressCheckDecomp || crackWidthResultVM.Decomp.StressCheckDecomp_7_3_1_105 || crackWidthResultVM.Decomp.DeltaSigmaPCalc)))
            {
                documentItems.AddRange((CrackWidthDecompPicture()));
                // The neutral line picture also needs a defined strain plane on the second
                // response, IZO presentation, at least one neutral polyline and a second check
                // type of eDecompresion; DecompressionNeutralLinesPicture repeats part of this
                // test.
                if (crackWidthResultVM.ResponseResultSecond != null && crackWidthResultVM.ResponseResultSecond.IncrementPlaneOfStrain != null && crackWidthResultVM.ResponseResultSecond.IncrementPlaneOfStrain.IsDefined && crackWidthResultVM.ResponseResultSecond.PresentationIZO && crackWidthResultVM.NeutralPolylines != null && crackWidthResultVM.NeutralPolylines.Any() && crackWidthResultVM.CrackCheckTypeValue_Second == CrackWidthResultEc2VM.CrackCheckType.eDecompresion)
                {
                    documentItems.AddRange(DecompressionNeutralLinesPicture());
                }
            }

            // DecompressionResultsDocumentTable returns an empty array rather than null when
            // decompression is absent, so in that case nothing is added here.
            var decompResults = DecompressionResultsDocumentTable();
            if (decompResults != null)
            {
                documentItems.AddRange(decompResults);
            }
            return documentItems.ToArray();
        }

        /// <summary>
        /// Adds the second-response picture and the permissible stress table, but only when the
        /// permissible concrete check is present; otherwise the section gets an empty array.
        /// </summary>
        private IHtmlDocumentItem[] PermisibleCrack()
        {
            List<IHtmlDocumentItem> documentItems = new List<IHtmlDocumentItem>();
            if (crackWidthResultVM.PresentPermissibleConcreteCheck)
            {
                // Uses the same picture method as DecopressionResults, so when both parts qualify,
                // the second-response picture is produced by both sections.
                documentItems.AddRange(CrackWidthDecompPicture());
                documentItems.AddRange(PermissibleConcreteCheckResultsDocumentTable());
            }
            return documentItems.ToArray();
        }

        /// <summary>
        /// Gives no equations unless a crack width result is present. Otherwise the order is:
        /// prestress stress change, zeta1, effective ratio, strain difference, then the spacing
        /// block, crack width and utilisation.
        /// </summary>
        protected IHtmlDocumentItem[] AddEquationTables()
        {            
            if (!crackWidthResultVM.PresentCrackWidth)
            {
                return Array.Empty<IHtmlDocumentItem>();
            }
            List<IHtmlDocumentItem> list = new List<IHtmlDocumentItem>
            {
                DeltaSigmaP1Equation(),
                Zeta1Equation(),
                RopeffEquation(),
                EpscmMinusEpssmEquation(),
            };

            // Inserted through a virtual method so a derived chapter can replace the spacing
            // equations without changing the order of the other items.
            list.AddRange(AddSrMaxEquations());

            list.Add(WkEquation());
            // CrackUtEquation returns an array, so an override may add several utilisation items
            // at this point.
            list.AddRange(CrackUtEquation());

            return list.ToArray();
        }

        /// <summary>
        /// Default spacing block: K2 followed by the SrMax equation, which is itself virtual.
        /// </summary>
        protected virtual IHtmlDocumentItem[] AddSrMaxEquations()
        {
            return new List<IHtmlDocumentItem>
            {
                K2Equation(),
                SrMaxEquation(),
            }.ToArray();
        }

        /// <summary>
        /// The pattern variable shadows the field of the same name, so inside this method the test
        /// reads a fresh cast of baseCheckResultVM; the table is emitted only when that cast
        /// succeeds and PresentCrackWidth is set.
        /// </summary>
        protected IHtmlDocumentItem[] CrackWidthResultsDocumentTable()
        {
            if (!(baseCheckResultVM is CrackWidthResultEc2VM crackWidthResultVM) || !crackWidthResultVM.PresentCrackWidth)
            {
                return Array.Empty<IHtmlDocumentItem>();
            }
            VALTETIAStringTranslate rezultats = new VALTETIAStringTranslate("GUI_CrackWidth_CrackWidthResults");
            return new IHtmlDocumentItem[] { new CrackWidthResultsTable(DocumentSettings, Variables, baseCheckResultVM as CrackWidthResultEc2VM, rezultats) };
        }

        /// <summary>
        /// Builds the decompression table and appends commentary paragraphs for each decompression
        /// variant that is flagged; several flags can be true at once, and then their paragraphs
        /// follow one another.
        /// </summary>
        protected IHtmlDocumentItem[] DecompressionResultsDocumentTable()
        {
            if (!(baseCheckResultVM is CrackWidthResultEc2VM crackWidthResultVM) || !crackWidthResultVM.PresentDecompression)
            {
                return Array.Empty<IHtmlDocumentItem>();
            }
            var list = new List<IHtmlDocumentItem>();
            list.Add(new DecompressionResultsTable(DocumentSettings, Variables, baseCheckResultVM as CrackWidthResultEc2VM, new VALTETIAStringTranslate("GUI_CrackWidth_DecompressionResults")));
            // Only for standard decompression does UcStandard choose the note. An eStandard value
            // shows the explanation of the a479 variable, an iterative value adds one comment, and
            // the nonlinear iterative value adds the same comment followed by a second one. Any
            // other value adds nothing.
            if (crackWidthResultVM.Decomp.StandardDecompression)
            {
                switch (crackWidthResultVM.Decomp.UcStandard)
                {
                    case DecompUcEvalTypes.eStandard:
                        {
                            list.Add(new HtmlExplanation(Variables.Variable(EnumVariable.a479_ComplementarUltimateConcreteStrain), "paragraph-commentary"));
                            break;
                        }
                    case DecompUcEvalTypes.eIterativeEvaluation:
                        {
                            list.Add(new HtmlParagraph(new VALTETIAStringTranslate("Decomp_Ut_Eval_Comment"), "paragraph-commentary", false));
                            break;
                        }
                    case DecompUcEvalTypes.eIterativeEvaluationNonLin:
                        {
                            list.Add(new HtmlParagraph(new VALTETIAStringTranslate("Decomp_Ut_Eval_Comment"), "paragraph-commentary", false));
                            list.Add(new HtmlParagraph(new VALTETIAStringTranslate("Decomp_Ut_Eval_NonLin_Comment"), "paragraph-commentary", false));
                            break;
                        }
                }
            }
            if (crackWidthResultVM.Decomp.StressCheckDecomp)
            {
                list.Add(new HtmlParagraph(new VALTETIAStringTranslate("Decomp_Stress_Check_Ut"), "paragraph-commentary", false));
            }
            if (crackWidthResultVM.Decomp.StressCheckDecomp_7_3_1_105)
            {
                // The sentence is made of a translated opening, the tendon name left untranslated,
                // a literal full stop and a translated ending. For a tendon named T1 the middle
                // reads T1 followed by a full stop.
                VALTETIAString ut = new VALTETIAStringTranslate("Decomp_Ut_Eval_Comment1")+new VALTETIAStringDoesNotTranslate(crackWidthResultVM.Decomp.TendonName)+"."+ new VALTETIAStringTranslate("Decomp_Ut_Eval_Comment2");
                list.Add(new HtmlParagraph(ut, "paragraph-commentary", false));
            }
            return list.ToArray();
        }

        /// <summary>
        /// Same shadowing cast as the other table methods. The table gets only
        /// ConcreteStressCheckData, not the whole result.
        /// </summary>
        protected IHtmlDocumentItem[] PermissibleConcreteCheckResultsDocumentTable()
        {
            if (!(baseCheckResultVM is CrackWidthResultEc2VM crackWidthResultVM) || !crackWidthResultVM.PresentPermissibleConcreteCheck)
            {
                return Array.Empty<IHtmlDocumentItem>();
            }
            VALTETIAStringTranslate rezultats = new VALTETIAStringTranslate("GUI_CrackWidth_PermissibleCheckResults");
            return new IHtmlDocumentItem[] { new PermissibleConcreteCheckResultsTable(DocumentSettings, Variables, crackWidthResultVM.ConcreteStressCheckData,  rezultats) };
        }

        /// <summary>
        /// The IZO scene creator is chosen only when the first response exists and asks for IZO
        /// presentation; in every other case the plain scene creator is used. Any missing data is
        /// left to the overload's own guard.
        /// </summary>
        protected IHtmlDocumentItem[] CrackWidthVoronaiPicture()
        {
            if (crackWidthResultVM == null)
            {
                return Array.Empty<IHtmlDocumentItem>(); ;
            }
            if (crackWidthResultVM.ResponseResult != null && crackWidthResultVM.ResponseResult.PresentationIZO)
            {
                return CrackWidthVoronaiPicture(sceneCreatorIZO, reinforcedCrossSectionVM, crackWidthResultVM.CrackCheckTypeValue);
            }
            return CrackWidthVoronaiPicture(sceneCreator, reinforcedCrossSectionVM, crackWidthResultVM.CrackCheckTypeValue);
        }

        /// <summary>
        /// Mirrors CrackWidthVoronaiPicture but reads ResponseResultSecond and
        /// CrackCheckTypeValue_Second. DecopressionResults and PermisibleCrack use it for the
        /// second check.
        /// </summary>
        protected IHtmlDocumentItem[] CrackWidthDecompPicture()
        {
            if (crackWidthResultVM == null)
            {
                return Array.Empty<IHtmlDocumentItem>(); ;
            }
            if (crackWidthResultVM.ResponseResultSecond != null && crackWidthResultVM.ResponseResultSecond.PresentationIZO)
            {
                return CrackWidthVoronaiPictureSecond(sceneCreatorIZO, reinforcedCrossSectionVM, crackWidthResultVM.CrackCheckTypeValue_Second);
            }
            return CrackWidthVoronaiPictureSecond(sceneCreator, reinforcedCrossSectionVM, crackWidthResultVM.CrackCheckTypeValue_Second);
        }

        /// <summary>
        /// Draws the first-response picture and captions it by check type. It returns nothing when
        /// the result, its first response or that response's strain plane is missing or not
        /// defined.
        /// </summary>
        private IHtmlDocumentItem[] CrackWidthVoronaiPicture(ResultSceneCreator creator, ReinforcedCrossSectionVM reinforcedCrossSectionVM, CrackWidthResultEc2VM.CrackCheckType CrackCheckTypeValue)
        {
            // The ! after crackWidthResultVM is the null-forgiving operator and has no effect at
            // run time; the checks before it already exclude null.
            if (crackWidthResultVM == null || crackWidthResultVM.ResponseResult == null || crackWidthResultVM.ResponseResult.IncrementPlaneOfStrain == null || !crackWidthResultVM!.ResponseResult.IncrementPlaneOfStrain.IsDefined)
            {
                return Array.Empty<IHtmlDocumentItem>();
            }
            string nameOfPicture = GeneratePictureNameForDocument("CrackWidthVoronaiPicture");
            // Width is fixed at 590, and height comes from the base stressStrainIzoHeight, so it
            // matches the other stress and strain pictures.
            var width = 590;
            var height = stressStrainIzoHeight;
            // The picture file goes into the document temp directory under the generated name, in
            // the picture type set in the document settings.
            SvgCreatorSetting info = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, nameOfPicture), width, height, documentSettings.PictureType);
            // The drawing runs before the switch, so a check type that no case handles still draws
            // a file but returns no item. The final false is the only difference from the
            // second-picture variant, which passes true.
            DrawPicture(creator.CreateCrackWidthImage, info, reinforcedCrossSectionVM, baseCheckResultVM, false);
            // The caption source depends on the check type. Crack width and uncracked section use
            // InternalForcesCrackWidth, decompression uses Decomp.InternalForces, and the stress
            // check uses ConcreteStressCheckData.InternalForces. Each caption reads as heading,
            // colon, space, combination name, space, extreme name.
            switch (CrackCheckTypeValue)
            {
                case CrackWidthResultEc2VM.CrackCheckType.eCrackWidth:
                case CrackWidthResultEc2VM.CrackCheckType.eUncrackedSection:
                    {
                        var list = new IHtmlDocumentItem[]
                        {
                            new HtmlPicture(info, new HtmlParagraph(new VALTETIAStringTranslate("GUI_CrackWidth_GoverningStressResult") + Symbols.Colon.Html + Symbols.Space.Html + crackWidthResultVM.InternalForcesCrackWidth.CombiName + Symbols.Space.Html + crackWidthResultVM.InternalForcesCrackWidth.ExtremeName,
                            "paragraph-table-title", false))};

                        return list;
                    }
                case CrackWidthResultEc2VM.CrackCheckType.eDecompresion:
                    {
                        var list = new IHtmlDocumentItem[]
                        {
                            new HtmlPicture(info, new HtmlParagraph(new VALTETIAStringTranslate("GUI_Decompression_GoverningStressResult") + Symbols.Colon.Html + Symbols.Space.Html + crackWidthResultVM.Decomp.InternalForces.CombiName + Symbols.Space.Html + crackWidthResultVM.Decomp.InternalForces.ExtremeName,
                            "paragraph-table-title", false))
                        };
                        return list;
                    }
                case CrackWidthResultEc2VM.CrackCheckType.eConcreteStressCheck:
                    {
                        var list = new IHtmlDocumentItem[]
                        {
                            new HtmlPicture(info, new HtmlParagraph(new VALTETIAStringTranslate("GUI_PermissibleCheck_GoverningStressResult") + Symbols.Colon.Html + Symbols.Space.Html + crackWidthResultVM.ConcreteStressCheckData.InternalForces.CombiName + Symbols.Space.Html + crackWidthResultVM.ConcreteStressCheckData.InternalForces.ExtremeName,
                            "paragraph-table-title", false))
                        };
                        return list;
                    }
            }
            return Array.Empty<IHtmlDocumentItem>();
        }

        /// <summary>
        /// Second-response variant of CrackWidthVoronaiPicture with its own file name base and true
        /// as the last drawing argument; the guard and captions are otherwise the same.
        /// </summary>
        private IHtmlDocumentItem[] CrackWidthVoronaiPictureSecond(ResultSceneCreator creator, ReinforcedCrossSectionVM reinforcedCrossSectionVM, CrackWidthResultEc2VM.CrackCheckType CrackCheckTypeValue)
        {
            if (crackWidthResultVM == null || crackWidthResultVM.ResponseResultSecond == null || crackWidthResultVM.ResponseResultSecond.IncrementPlaneOfStrain == null || !crackWidthResultVM!.ResponseResultSecond.IncrementPlaneOfStrain.IsDefined)
            {
                return Array.Empty<IHtmlDocumentItem>();
            }
            string nameOfPicture = GeneratePictureNameForDocument("CrackWidthVoronaiPictureSecond");
            var width = 590;
            var height = stressStrainIzoHeight;
            SvgCreatorSetting info = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, nameOfPicture), width, height, documentSettings.PictureType);
            DrawPicture(creator.CreateCrackWidthImage, info, reinforcedCrossSectionVM, baseCheckResultVM, true);
            switch (CrackCheckTypeValue)
            {
                case CrackWidthResultEc2VM.CrackCheckType.eCrackWidth:
                case CrackWidthResultEc2VM.CrackCheckType.eUncrackedSection:
                    {
                        var list = new IHtmlDocumentItem[]
                        {
                            new HtmlPicture(info, new HtmlParagraph(new VALTETIAStringTranslate("GUI_CrackWidth_GoverningStressResult") + Symbols.Colon.Html + Symbols.Space.Html + crackWidthResultVM.InternalForcesCrackWidth.CombiName + Symbols.Space.Html + crackWidthResultVM.InternalForcesCrackWidth.ExtremeName,
                            "paragraph-table-title", false))};

                        return list;
                    }
                case CrackWidthResultEc2VM.CrackCheckType.eDecompresion:
                    {
                        var list = new IHtmlDocumentItem[]
                        {
                            new HtmlPicture(info, new HtmlParagraph(new VALTETIAStringTranslate("GUI_Decompression_GoverningStressResult") + Symbols.Colon.Html + Symbols.Space.Html + crackWidthResultVM.Decomp.InternalForces.CombiName + Symbols.Space.Html + crackWidthResultVM.Decomp.InternalForces.ExtremeName,
                            "paragraph-table-title", false))
                        };
                        return list;
                    }
                case CrackWidthResultEc2VM.CrackCheckType.eConcreteStressCheck:
                    {
                        var list = new IHtmlDocumentItem[]
                        {
                            new HtmlPicture(info, new HtmlParagraph(new VALTETIAStringTranslate("GUI_PermissibleCheck_GoverningStressResult") + Symbols.Colon.Html + Symbols.Space.Html + crackWidthResultVM.ConcreteStressCheckData.InternalForces.CombiName + Symbols.Space.Html + crackWidthResultVM.ConcreteStressCheckData.InternalForces.ExtremeName,
                            "paragraph-table-title", false))
                        };
                        return list;
                    }
            }
            return Array.Empty<IHtmlDocumentItem>();
        }

        /// <summary>
        /// Draws the two-dimensional decompression neutral line picture at 590 by 150. It always
        /// uses the plain scene creator and needs a defined second strain plane and a second check
        /// type of eDecompresion.
        /// </summary>
        private IHtmlDocumentItem[] DecompressionNeutralLinesPicture()
        {
            if (crackWidthResultVM == null || crackWidthResultVM.ResponseResultSecond == null || crackWidthResultVM.ResponseResultSecond.IncrementPlaneOfStrain == null || !crackWidthResultVM!.ResponseResultSecond.IncrementPlaneOfStrain.IsDefined || crackWidthResultVM.CrackCheckTypeValue_Second != CrackWidthResultEc2VM.CrackCheckType.eDecompresion)
            {
                return Array.Empty<IHtmlDocumentItem>();
            }
            string nameOfPicture = GeneratePictureNameForDocument("DecompressionNeutralLinesPicture");
            var width = 590;
            var height = 150;
            SvgCreatorSetting info = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, nameOfPicture), width, height, documentSettings.PictureType);
            // This DrawPicture call takes four arguments and passes crackWidthResultVM, not
            // baseCheckResultVM, to CreateDecompressionImage.
            DrawPicture(sceneCreator.CreateDecompressionImage, info, reinforcedCrossSectionVM, crackWidthResultVM);
            var list = new IHtmlDocumentItem[]
            {
                    new HtmlPicture(info, new HtmlParagraph(new VALTETIAStringTranslate("GUI_DecompressionLine2D"), "paragraph-table-title", false))
            };
            return list;
        }
        /// <summary>
        /// Joins the captions of both check types with an ampersand and appends the general
        /// caption. Example: eCrackWidth first and eDecompresion second gives the crack width
        /// caption, then &amp;, then the decompression caption, a space and the general caption.
        /// When neither type has a caption, the crack width caption is used alone.
        /// </summary>
        protected override IHtmlDocumentItem[] MainHeader()
        {
            VALTETIAString string1 = GetCheckString(crackWidthResultVM.CrackCheckTypeValue);
            VALTETIAString string2 = GetCheckString(crackWidthResultVM.CrackCheckTypeValue_Second);
            if (string1 == null && string2 == null)
            {
                string1 = new VALTETIAStringTranslate("GUI_CrackWidth_CaptionName");
            }
            // Starts from null so the caption is built only from the parts that exist; the
            // ampersand goes in only when both parts are present.
            VALTETIAString message = null;
            if (string1 != null)
            {
                message += string1;
            }
            if (string2 != null)
            {
                if (string1 != null)
                {
                    message += "&";
                }
                message += string2;
            }
            message += " " +new VALTETIAStringTranslate("GUI_CaptionName");

            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(message, "paragraph-main-title",false)
            };
        }

        /// <summary>
        /// Crack width and uncracked section share one caption. Any value not listed returns null,
        /// and MainHeader treats that as no caption.
        /// </summary>
        private VALTETIAString GetCheckString(CrackWidthResultEc2VM.CrackCheckType crackCheckType)
        {
            switch (crackCheckType)
            {
                case CrackWidthResultEc2VM.CrackCheckType.eCrackWidth:
                case CrackWidthResultEc2VM.CrackCheckType.eUncrackedSection:
                    {
                        return new VALTETIAStringTranslate("GUI_CrackWidth_CaptionName");
                    }
                case CrackWidthResultEc2VM.CrackCheckType.eDecompresion:
                    {
                        return new VALTETIAStringTranslate("GUI_Decompression_CaptionName");
                    }
                case CrackWidthResultEc2VM.CrackCheckType.eConcreteStressCheck:
                    {
                        return new VALTETIAStringTranslate("GUI_PermissibleStress_CaptionName");
                    }
            }
            return null;
        }

        /// <summary>
        /// Gated on the permissible concrete check flag, so the chapter has no stress limit
        /// equation without that check. RenderEquation.Invoke is the same as calling the delegate
        /// directly.
        /// </summary>
        protected IHtmlDocumentItem[] PermissibleLimitStressEquation()
        {
            if (!crackWidthResultVM.PresentPermissibleConcreteCheck)
            {
                return Array.Empty<IHtmlDocumentItem>();
            }
            Checks.PermissibleLimitStressEquation permissibleLimitStressEquation = new Checks.PermissibleLimitStressEquation(crackWidthResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation.Invoke(permissibleLimitStressEquation) };
        }

        protected IHtmlDocumentItem[] PermissibleUtEquation()
        {
            if (!crackWidthResultVM.PresentPermissibleConcreteCheck)
            {
                return Array.Empty<IHtmlDocumentItem>();
            }
            PermissibleUtEquation permissibleUtEquation = new PermissibleUtEquation(crackWidthResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation.Invoke(permissibleUtEquation) };
        }


        /// <summary>
        /// Each equation helper from here on builds its equation object from the result, settings
        /// and Variables and renders exactly one item. None of them tests the result, so the caller
        /// must decide whether the equation applies.
        /// </summary>
        protected IHtmlDocumentItem DeltaSigmaP1Equation()
        {
            DeltaSigmaPEquation deltaSigmaPEquation = new DeltaSigmaPEquation(crackWidthResultVM, documentSettings, Variables);
            return RenderEquation(deltaSigmaPEquation);
        }

        protected IHtmlDocumentItem Zeta1Equation()
        {
            Zeta1Equation zeta1Equation = new Zeta1Equation(crackWidthResultVM, documentSettings, Variables);
            return RenderEquation(zeta1Equation);
        }

        protected IHtmlDocumentItem RopeffEquation()
        {
            RopeffEquation ropeffEquation = new RopeffEquation(crackWidthResultVM, documentSettings, Variables);
            return RenderEquation(ropeffEquation);
        }

        protected IHtmlDocumentItem EpscmMinusEpssmEquation()
        {
            EpscmMinusEpssmEquation epscmMinusEpssmEquation = new EpscmMinusEpssmEquation(crackWidthResultVM, documentSettings, Variables);
            return RenderEquation(epscmMinusEpssmEquation);
        }

        protected IHtmlDocumentItem K2Equation()
        {
            K2Equation k2Equation = new K2Equation(crackWidthResultVM, documentSettings, Variables);
            return RenderEquation(k2Equation);
        }

        /// <summary>
        /// Virtual so a derived chapter can show a different spacing equation; the default uses
        /// SrMaxEquationEc2.
        /// </summary>
        protected virtual IHtmlDocumentItem SrMaxEquation()
        {
            SrMaxEquationEc2 srMaxEquation = new SrMaxEquationEc2(crackWidthResultVM, documentSettings, Variables);
            return RenderEquation(srMaxEquation);
        }

        protected IHtmlDocumentItem WkEquation()
        {
            WkEquation wkEquation = new WkEquation(crackWidthResultVM, documentSettings, Variables);
            return RenderEquation(wkEquation);
        }

        /// <summary>
        /// Returns an array so an override can show more than one utilisation item; the default
        /// gives a single item.
        /// </summary>
        protected virtual IHtmlDocumentItem[] CrackUtEquation()
        {
            CrackUtEquation crackUtEquation = new CrackUtEquation(crackWidthResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(crackUtEquation) };
        }

        /// <summary>
        /// Draws the crack width neutral line picture, but only for IZO presentation and a first
        /// check type of crack width or uncracked section; any other type, or a response shown
        /// without IZO, returns nothing.
        /// </summary>
        private IHtmlDocumentItem[] CrackWidthNeutralLinesPicture()
        {
            if (crackWidthResultVM == null || crackWidthResultVM.ResponseResult == null || crackWidthResultVM.ResponseResult.IncrementPlaneOfStrain == null || !crackWidthResultVM!.ResponseResult.IncrementPlaneOfStrain.IsDefined)
            {
                return Array.Empty<IHtmlDocumentItem>();
            }

            // The null and IsDefined tests repeat the guard above, so only PresentationIZO and the
            // check type decide here.
            if (crackWidthResultVM.ResponseResult != null && crackWidthResultVM.ResponseResult.IncrementPlaneOfStrain != null && crackWidthResultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined && crackWidthResultVM.ResponseResult.PresentationIZO)
            {
                if (crackWidthResultVM.CrackCheckTypeValue == CrackWidthResultEc2VM.CrackCheckType.eCrackWidth || crackWidthResultVM.CrackCheckTypeValue == CrackWidthResultEc2VM.CrackCheckType.eUncrackedSection)
                {
                    string nameOfPicture = GeneratePictureNameForDocument("CrackWidthNeutralLinesPicture");
                    var width = 590;
                    var height = 150;
                    SvgCreatorSetting info = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, nameOfPicture), width, height, documentSettings.PictureType);
                    // This overload takes the cross section before the picture settings and draws
                    // with the plain scene creator, even though IZO presentation is required.
                    DrawPicture(sceneCreator.CreateCrackWidthNeutralLineImage, reinforcedCrossSectionVM, info, baseCheckResultVM);
                    var list = new IHtmlDocumentItem[]
                    {
                    new HtmlPicture(info, new HtmlParagraph(new VALTETIAStringTranslate("GUI_DecompressionLine2D"), "paragraph-table-title", false))
                    };
                    return list;
                }
            }
            return Array.Empty<IHtmlDocumentItem>();
        }
        #endregion methods
    }
}
