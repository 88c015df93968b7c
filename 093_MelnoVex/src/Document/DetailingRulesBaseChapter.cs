/*
 * Builds the HTML content of the detailing-rules chapter of a cross-section report: a title, a
 * results table, paragraph captions and SVG pictures for each detailing check. The constructor
 * keeps the check result as a DetailingRulesResultVM, and most caption and picture helpers look up
 * their check in its Results list by runtime type. Picture helpers share one pattern: pick a file
 * name, build an SvgCreatorSetting pointing into the temp directory, have DrawPicture call a
 * scene-creator method, then wrap the setting in an HtmlPicture. When the check or the data it
 * needs is absent, a picture helper returns an empty array rather than throwing, so callers can
 * concatenate results unconditionally.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MelnoVex.Document
{
    /// <summary>
    /// Abstract base for detailing-rules chapters; derived classes decide which of these paragraph,
    /// table and picture helpers to call and in what order.
    /// </summary>
    public abstract class DetailingRulesBaseChapter : CodeDocumentBuilder
    {
        /// <summary>
        /// Passes the fixed DetailingRulesChapter enum to the base so the scene creator and base
        /// machinery treat this as the detailing-rules chapter.
        /// </summary>
        protected DetailingRulesBaseChapter(
            PictureHandler pictureHandler,
            DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            Results.BaseCheckResultVM baseCheckResultVM,
            CodeTableBuilder codeTableBuilder,
            Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, ResultSceneCreator.EChapter.DetailingRulesChapter, codeTableBuilder, variables)
        {
            // The 'as' cast yields null when the result is some other check type, and every helper
            // below that reads DetailingRulesResultVM.Results dereferences it without a null test,
            // so those helpers need a detailing-rules result here.
            DetailingRulesResultVM = baseCheckResultVM as Results.DetailingRulesResultVM;
        }

        /// <summary>
        /// Returns a single-element array so the header can be appended like the other item arrays;
        /// the caption text comes from a translation key, not a literal.
        /// </summary>
        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[] {new HtmlParagraph((VALTETIAString)new VALTETIAStringTranslate("GUI_DetailingRules_CaptionName"),
                                                               "paragraph-main-title",
                                                               false)};
        }

        /// <summary>
        /// Casts baseCheckResultVM again instead of using the DetailingRulesResultVM property, so
        /// it hands the table the same value (or null) that the constructor stored.
        /// </summary>
        protected IHtmlDocumentItem ResultsDocumentTable()
        {
            return new Checks.DetailingRulesResultsECTable(DocumentSettings,
                                                                    Variables,
                                                                    "ResultsDocumentTable",
                                                                    reinforcedCrossSectionVM,
                                                                    baseCheckResultVM as Results.DetailingRulesResultVM,
                                                                    new VALTETIAStringTranslate("GUI_DetailingRules_GoverningCheck"));
        }

        /// <summary>
        /// Set only in the constructor; the private setter keeps derived chapters from replacing
        /// it.
        /// </summary>
        protected Results.DetailingRulesResultVM DetailingRulesResultVM { get; private set; } = null;

        /// <summary>
        /// Returns one picture of the clear-bar-spacing check, or an empty array when that check is
        /// missing or has no Bars to draw.
        /// </summary>
        protected IHtmlDocumentItem[] MinLongReinfSpacingPicture()
        {
            // List.Find returns the first matching element or null, so only the first
            // MinLongReinfSpacingVM in Results is drawn if several exist.
            Results.MinLongReinfSpacingVM minLongReinfSpacingVM
                = DetailingRulesResultVM.Results.Find(c => c is Results.MinLongReinfSpacingVM) as Results.MinLongReinfSpacingVM;
            if (minLongReinfSpacingVM is not null && minLongReinfSpacingVM.Bars is not null)
            {
                // The base method builds the file name from this key; the name is then combined
                // with the temp directory below, so the file lands there.
                string pictureName = GeneratePictureNameForDocument("MinLongReinfSpacingPicture");
                int svgWidth = 220;
                int svgHeight = 160;
                SvgCreatorSetting pictureSetting = new SvgCreatorSetting(Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName),
                                                                         svgWidth,
                                                                         svgHeight,
                                                                         documentSettings.PictureType);
                // The explicit Func type picks the scene-creator overload whose parameters match
                // the arguments that follow; DrawPicture receives the delegate and those arguments
                // and does the drawing.
                DrawPicture(new Func<ReinforcedCrossSectionVM, SvgCreatorSetting, Results.MinLongReinfSpacingVM, double, string>(sceneCreator.CreateDetailigRulesMinLongReinfSpacingImage),
                            reinforcedCrossSectionVM,
                            pictureSetting,
                            minLongReinfSpacingVM,
                            (1.0 * svgWidth) / svgHeight);
                return new IHtmlDocumentItem[] { new HtmlPicture(pictureSetting) };
            }
            return new IHtmlDocumentItem[] { };
        }

        /// <summary>
        /// Shared by the minimum-shear-ratio picture; the caller supplies the file name and which
        /// variables label the shear width and effective height, so the same drawing can use other
        /// dimension labels.
        /// </summary>
        protected IHtmlDocumentItem[] MinShearRatioBasePicture(Results.ShearModelItemVM shearItemVM,
                                                               string pictureName,
                                                               EnumVariable shearWidthVariable,
                                                               EnumVariable effectiveHeightVariable)
        {
            int svgWidth = 220;
            int svgHeight = 160;
            SvgCreatorSetting pictureSetting = new SvgCreatorSetting(Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName),
                                                                     svgWidth,
                                                                     svgHeight,
                                                                     documentSettings.PictureType);
            // Unlike the other helpers this one takes no null checks; the caller must have
            // verified shearItemVM before calling.
            DrawPicture(new Func<ReinforcedCrossSectionVM, SvgCreatorSetting, Results.ShearModelItemVM, EnumVariable, EnumVariable, double, string>(sceneCreator.CreateDetailingRulesMinTotalShearAsImage),
                        reinforcedCrossSectionVM,
                        pictureSetting,
                        shearItemVM,
                        shearWidthVariable,
                        effectiveHeightVariable,
                        (1.0 * svgWidth) / svgHeight);
            return new IHtmlDocumentItem[] { new HtmlPicture(pictureSetting) };
        }

        /// <summary>
        /// Draws the stirrup identified by stirrupId and ownerId on the shear model;
        /// effectiveHeightVariable defaults to ShearEffectiveHeight when a caller omits it.
        /// </summary>
        protected IHtmlDocumentItem[] CreateDetailigRulesExtremeStirrupImage(int stirrupId,
                                                                             int ownerId,
                                                                             string pictureName, 
                                                                             Results.ShearModelItemVM shearItemVM,
                                                                             EnumVariable shearWidthVariable,
                                                                             EnumVariable effectiveHeightVariable = EnumVariable.ShearEffectiveHeight)
        {
            int svgWidth = 220;
            int svgHeight = 160;
            SvgCreatorSetting pictureSetting = new SvgCreatorSetting(Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName),
                                                                     svgWidth,
                                                                     svgHeight,
                                                                     documentSettings.PictureType);
            DrawPicture(new Func<ReinforcedCrossSectionVM, SvgCreatorSetting, int, int, Results.ShearModelItemVM, EnumVariable, EnumVariable, double, string>(sceneCreator.CreateDetailigRulesExtremeStirrupImage),
                        reinforcedCrossSectionVM,
                        pictureSetting,
                        stirrupId,
                        ownerId,
                        shearItemVM,
                        shearWidthVariable,
                        effectiveHeightVariable,
                        (2.0 * svgWidth) / svgHeight);
            return new IHtmlDocumentItem[] { new HtmlPicture(pictureSetting) };
        }

        /// <summary>
        /// Returns the style class name used for the stress-strain picture title in this chapter.
        /// </summary>
        public override string TitleStressStrainPicture() => "paragraph-normal";

        /// <summary>
        /// Same picture pattern as the stirrup image but identifies a reinforcement layer by
        /// layerId and ownerId, with no shear item and the usual 1.375 ratio.
        /// </summary>
        protected IHtmlDocumentItem[] CreateDetailigRulesExtremeLayerImage(int layerId, int ownerId, string pictureName)
        {
            int svgWidth = 220;
            int svgHeight = 160;
            SvgCreatorSetting pictureSetting = new SvgCreatorSetting(Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName),
                                                                     svgWidth,
                                                                     svgHeight,
                                                                     documentSettings.PictureType);
            DrawPicture(new Func<ReinforcedCrossSectionVM, SvgCreatorSetting, int, int, double, string>(sceneCreator.CreateDetailigRulesExtremeLayerImage),
                        reinforcedCrossSectionVM,
                        pictureSetting,
                        layerId,
                        ownerId,
                        (1.0 * svgWidth) / svgHeight);
            return new IHtmlDocumentItem[] { new HtmlPicture(pictureSetting) };
        }

        /// <summary>
        /// Returns the input-force table without its header, followed by whatever total-force note
        /// AddTotalForceNote adds.
        /// </summary>
        protected IHtmlDocumentItem[] InternalForcesDetailingDocumentTable(List<Results.InternalForcesVM> forces, Results.InputInternalForcesVM inputInternalForces)
        {
            List<IHtmlDocumentItem> docItems = new();

            // Overwrites Settings on the caller's object before the table is built, so the table
            // is rendered in flexure mode and the caller sees the changed Settings afterwards.
            inputInternalForces.Settings = Results.InternalForcesSettings.eFlexure;
            docItems.Add(InputInternalForcesDocumentTableNoHeader(inputInternalForces));

            // AddTotalForceNote takes a list of inputs, so the single object is wrapped in a
            // one-element list.
            List<Results.InputInternalForcesVM> inputInternalForcesVM = new List<Results.InputInternalForcesVM>() { inputInternalForces };
            // Passed by ref, so the base method can add to docItems or replace the list; the array
            // is built only after it returns.
            AddTotalForceNote(ref docItems,
                              inputInternalForcesVM);

            return docItems.ToArray();
        }

        /// <summary>
        /// Collects the input forces of one type plus, for Regular, the total forces, tagging the
        /// input forces with the settings used to display them.
        /// </summary>
        private List<Results.InternalForcesVM> GetAllInputInternalForces(List<Results.InternalForcesVM> totalForces,
                                                                          Results.InputInternalForcesVM inputInternalForces,
                                                                          Results.EInputIntenalForcesType type)
        {
            // Stays null unless a branch below creates a list, so the result can be null: for
            // example inputInternalForces null and type not Regular, or totalForces null.
            List<Results.InternalForcesVM> allInputInternalForces = null;

            if (inputInternalForces is not null)
            {
                Results.InternalForcesVM inputInternalForcesVM = inputInternalForces.GetInputInternalForces(type);
                // An input object with no forces of this type ends the method with an empty list,
                // and in that case totalForces are not appended even when type is Regular.
                if (inputInternalForcesVM is null)
                {
                   return new List<Results.InternalForcesVM>();
                }

                allInputInternalForces = new List<Results.InternalForcesVM>();
                // Settings are bit flags combined with |. After long-term losses the forces get
                // residual-prestress and temperature flags; every other type gets stress, elastic
                // prestress after long-term losses, and temperature.
                inputInternalForcesVM.Settings = type == Results.EInputIntenalForcesType.PrestressingAfterLTL ?
                                                 Results.InternalForcesSettings.ePrestressUltimateResidual | Results.InternalForcesSettings.eTemperature :
                                                 Results.InternalForcesSettings.eStress | Results.InternalForcesSettings.ePrestressElasticAfterLTL | Results.InternalForcesSettings.eTemperature;
                allInputInternalForces.Add(inputInternalForcesVM);
            }

            // Total forces join the result only for the Regular type; a null totalForces is
            // skipped.
            if (type == Results.EInputIntenalForcesType.Regular && totalForces is not null)
            {
                if (allInputInternalForces == null)
                {
                    // Copies totalForces into a new list so later changes to the result do not
                    // alter the caller's list.
                    allInputInternalForces = new List<Results.InternalForcesVM>(totalForces);
                }
                else
                {
                    allInputInternalForces.AddRange(totalForces);
                }
            }

            return allInputInternalForces;
        }

        /// <summary>
        /// Builds the caption for the clear-bar-spacing check: the translated title, then " - " and
        /// the item name, then ", " and the second item's name when one exists.
        /// </summary>
        protected IHtmlDocumentItem[] MinLongReinfSpacingParagraph()
        {
            // The translated string is the base; when the check is absent the caption is just this
            // title.
            VALTETIAString paragraph = new VALTETIAStringTranslate("GUI_ClearBarDistance");
            Results.MinLongReinfSpacingVM minLongReinfSpacingVM
              = DetailingRulesResultVM.Results.Find(c => c is Results.MinLongReinfSpacingVM) as Results.MinLongReinfSpacingVM;
            if (minLongReinfSpacingVM is not null)
            {
                paragraph += " - " + minLongReinfSpacingVM.ItemName;
                if (minLongReinfSpacingVM.SecondItemVM is not null)
                {
                    paragraph += ", " + minLongReinfSpacingVM.SecondItemVM.ItemName;
                }
            }
            return new IHtmlDocumentItem[] { new HtmlParagraph(paragraph,
                                                               "paragraph-table-title",
                                                               false) };
        }

        /// <summary>
        /// Adds " - ", the translated resisting-part word and the component id to the title, but
        /// only when the check exists and its id is positive; id 0 or less leaves the bare title.
        /// </summary>
        protected IHtmlDocumentItem[] MinShearRation_Paragraph()
        {
            VALTETIAString paragraph = new VALTETIAStringTranslate("GUI_MinShearRatio");
            Results.MinShearRatioECVM minShearRatioECVM
              = DetailingRulesResultVM.Results.Find(c => c is Results.MinShearRatioECVM) as Results.MinShearRatioECVM;
            if (minShearRatioECVM is not null && minShearRatioECVM.IdCompoment > 0)
            {
                paragraph += " - " + (VALTETIAString)new VALTETIAStringTranslate("GUI_ResistingPart") + " " + minShearRatioECVM.IdCompoment.ToString();
            }
            return new IHtmlDocumentItem[] { new HtmlParagraph(paragraph,
                                                               "paragraph-table-title",
                                                               false) };
        }

        /// <summary>
        /// Returns the minimum-shear-ratio picture, or an empty array when the check or its shear
        /// item is missing.
        /// </summary>
        protected IHtmlDocumentItem[] MinShearRatioPicture()
        {
            Results.MinShearRatioECVM minShearRatioECVM
                = DetailingRulesResultVM.Results.Find(c => c is Results.MinShearRatioECVM) as Results.MinShearRatioECVM;
            if (minShearRatioECVM is not null && minShearRatioECVM.ShearItemVM is not null)
            {
                string pictureName = GeneratePictureNameForDocument("MinShearRatioPicture");
                // Delegates to MinShearRatioBasePicture with the standard shear width and
                // effective height labels.
                return MinShearRatioBasePicture(minShearRatioECVM.ShearItemVM,
                                                pictureName,
                                                EnumVariable.ShearWidth,
                                                EnumVariable.ShearEffectiveHeight);
            }
            return new IHtmlDocumentItem[] { };
        }

        /// <summary>
        /// Caption for the maximum shear-stirrup spacing check: the title plus " - " and the item
        /// name when the check is present.
        /// </summary>
        protected IHtmlDocumentItem[] MaxShearStirrupsDistanceParagraph()
        {
            VALTETIAString paragraph = new VALTETIAStringTranslate("GUI_MaxShearStirrupsDistance");
            Results.MaxShearStirrupsDistanceECVM maxShearStirrupsDistanceECVM
              = DetailingRulesResultVM.Results.Find(c => c is Results.MaxShearStirrupsDistanceECVM) as Results.MaxShearStirrupsDistanceECVM;
            if (maxShearStirrupsDistanceECVM is not null)
            {
                paragraph += " - " + maxShearStirrupsDistanceECVM.ItemName;
            }
            return new IHtmlDocumentItem[] { new HtmlParagraph(paragraph,
                                                               "paragraph-table-title",
                                                               false) };
        }

        /// <summary>
        /// Draws the governing stirrup only when the check has a positive component id; otherwise
        /// returns an empty array.
        /// </summary>
        protected IHtmlDocumentItem[] MaxShearStirrupsDistanceEcPicture()
        {
            Results.MaxShearStirrupsDistanceECVM maxShearStirrupsDistanceECVM
                = DetailingRulesResultVM.Results.Find(c => c is Results.MaxShearStirrupsDistanceECVM) as Results.MaxShearStirrupsDistanceECVM;
            if (maxShearStirrupsDistanceECVM is not null && maxShearStirrupsDistanceECVM.IdCompoment > 0)
            {
                string pictureName = GeneratePictureNameForDocument("MaxShearStirrupsDistanceEcPicture");
                // The component id is the stirrup id and OwnerId identifies what it belongs to;
                // effective height is passed explicitly even though it equals the default.
                return CreateDetailigRulesExtremeStirrupImage(maxShearStirrupsDistanceECVM.IdCompoment,
                                                              maxShearStirrupsDistanceECVM.OwnerId,
                                                              pictureName,
                                                              maxShearStirrupsDistanceECVM.ShearItemVM,
                                                              EnumVariable.ShearWidth,
                                                              EnumVariable.ShearEffectiveHeight);
            }
            return new IHtmlDocumentItem[] { };
        }

        /// <summary>
        /// Caption for the maximum torsion-stirrup spacing check, built the same way as the
        /// shear-stirrup caption.
        /// </summary>
        protected IHtmlDocumentItem[] MaxTorsionStirrupsDistanceParagraph()
        {
            VALTETIAString paragraph = new VALTETIAStringTranslate("GUI_MaxTorsionStirrupsDistance");
            Results.MaxTorsionStirrupsDistanceECVM maxTorsionStirrupsDistanceECVM
              = DetailingRulesResultVM.Results.Find(c => c is Results.MaxTorsionStirrupsDistanceECVM) as Results.MaxTorsionStirrupsDistanceECVM;
            if (maxTorsionStirrupsDistanceECVM is not null)
            {
                paragraph += " - " + maxTorsionStirrupsDistanceECVM.ItemName;
            }
            return new IHtmlDocumentItem[] { new HtmlParagraph(paragraph,
                                                               "paragraph-table-title",
                                                               false) };
        }

        /// <summary>
        /// Draws the torsion-stirrup spacing check on the shear model; returns an empty array when
        /// the check or its ShearItemVM is missing.
        /// </summary>
        protected IHtmlDocumentItem[] MaxTorsionStirrupsDistanceEcShearItemPicture()
        {
            Results.MaxTorsionStirrupsDistanceECVM maxTorsionStirrupsDistanceECVM
                = DetailingRulesResultVM.Results.Find(c => c is Results.MaxTorsionStirrupsDistanceECVM) as Results.MaxTorsionStirrupsDistanceECVM;
            if (maxTorsionStirrupsDistanceECVM is not null && maxTorsionStirrupsDistanceECVM.ShearItemVM is not null)
            {
                string pictureName = GeneratePictureNameForDocument("MaxTorsionStirrupsDistanceEcShearItemPicture");
                int svgWidth = 220;
                int svgHeight = 160;
                SvgCreatorSetting pictureSetting = new SvgCreatorSetting(Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName),
                                                                         svgWidth,
                                                                         svgHeight,
                                                                         documentSettings.PictureType);
                DrawPicture(new Func<ReinforcedCrossSectionVM, SvgCreatorSetting, Results.ShearModelItemVM, EnumVariable, EnumVariable, double, string>(sceneCreator.CreateDetailingRulesMaxTorsionStirrupSpacingImage_ShearItem),
                            reinforcedCrossSectionVM,
                            pictureSetting,
                            maxTorsionStirrupsDistanceECVM.ShearItemVM,
                            EnumVariable.ShearWidth,
                            EnumVariable.ShearEffectiveHeight,
                            (1.0 * svgWidth) / svgHeight);
                return new IHtmlDocumentItem[] { new HtmlPicture(pictureSetting) };
            }
            return new IHtmlDocumentItem[] { };
        }

        /// <summary>
        /// Second view of the same torsion-stirrup check, drawn on the torsion model; it needs
        /// TorsionItemVM and passes the component and owner ids so the scene can pick out the
        /// stirrup.
        /// </summary>
        protected IHtmlDocumentItem[] MaxTorsionStirrupsDistanceEcTorsionItemPicture()
        {
            Results.MaxTorsionStirrupsDistanceECVM maxTorsionStirrupsDistanceECVM
                = DetailingRulesResultVM.Results.Find(c => c is Results.MaxTorsionStirrupsDistanceECVM) as Results.MaxTorsionStirrupsDistanceECVM;
            if (maxTorsionStirrupsDistanceECVM is not null && maxTorsionStirrupsDistanceECVM.TorsionItemVM is not null)
            {
                string pictureName = GeneratePictureNameForDocument("MaxTorsionStirrupsDistanceEcTorsionItemPicture");
                int svgWidth = 220;
                int svgHeight = 160;
                SvgCreatorSetting pictureSetting = new SvgCreatorSetting(Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName),
                                                                         svgWidth,
                                                                         svgHeight,
                                                                         documentSettings.PictureType);
                DrawPicture(new Func<ReinforcedCrossSectionVM, SvgCreatorSetting, Results.TorsionModelItemVM, int, int, double, string>(sceneCreator.CreateDetailingRulesMaxTorsionStirrupSpacingImage_TorsionItem),
                            reinforcedCrossSectionVM,
                            pictureSetting,
                            maxTorsionStirrupsDistanceECVM.TorsionItemVM,
                            maxTorsionStirrupsDistanceECVM.IdCompoment,
                            maxTorsionStirrupsDistanceECVM.OwnerId,
                            (1.0 * svgWidth) / svgHeight);
                return new IHtmlDocumentItem[] { new HtmlPicture(pictureSetting) };
            }
            return new IHtmlDocumentItem[] { };
        }

        /// <summary>
        /// Caption for the maximum torsion bar spacing check: title, item name, then each non-null
        /// bar name after a comma, so zero, one or two bar names may follow.
        /// </summary>
        protected IHtmlDocumentItem[] MaxTorsionLongReinfDistance_Paragraph()
        {
            VALTETIAString paragraph = new VALTETIAStringTranslate("GUI_MaxTorsionBarsDistance");
            Results.MaxTorsionLongReinfDistanceECVM maxTorsionLongReinfDistanceECVM
               = DetailingRulesResultVM.Results.Find(c => c is Results.MaxTorsionLongReinfDistanceECVM) as Results.MaxTorsionLongReinfDistanceECVM;
            if (maxTorsionLongReinfDistanceECVM is not null)
            {
                paragraph += " - " + maxTorsionLongReinfDistanceECVM.ItemName;
                if (maxTorsionLongReinfDistanceECVM.Bar1Name is not null)
                {
                    paragraph += ", " + maxTorsionLongReinfDistanceECVM.Bar1Name;
                }
                if (maxTorsionLongReinfDistanceECVM.Bar2Name is not null)
                {
                    paragraph += ", " + maxTorsionLongReinfDistanceECVM.Bar2Name;
                }
            }
            return new IHtmlDocumentItem[] { new HtmlParagraph(paragraph,
                                                               "paragraph-table-title",
                                                               false) };
        }

        /// <summary>
        /// Uses a larger 300 by 220 canvas, ratio 300 / 220 ≈ 1.364; returns an empty array when
        /// the check is missing.
        /// </summary>
        protected IHtmlDocumentItem[] MaxTorsionLongReinfDistanceEcPicture()
        {
            Results.MaxTorsionLongReinfDistanceECVM maxTorsionLongReinfDistanceECVM
              = DetailingRulesResultVM.Results.Find(c => c is Results.MaxTorsionLongReinfDistanceECVM) as Results.MaxTorsionLongReinfDistanceECVM;
            if (maxTorsionLongReinfDistanceECVM is not null)
            {
                string pictureName = GeneratePictureNameForDocument("MaxTorsionLongReinfDistanceEcPicture");
                int svgWidth = 300;
                int svgHeight = 220;
                SvgCreatorSetting pictureSetting = new SvgCreatorSetting(Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName),
                                                                         svgWidth,
                                                                         svgHeight,
                                                                         documentSettings.PictureType);
                // When both error points are set, the scene for bars not placed at a corner is
                // drawn; if either point is null, the general spacing scene is drawn. Both use the
                // same file and canvas, so exactly one picture is produced.
                if (maxTorsionLongReinfDistanceECVM.ErrBarsPoint is not null &&
                    maxTorsionLongReinfDistanceECVM.ErrCornerPoint is not null)
                {
                    DrawPicture(new Func<ReinforcedCrossSectionVM, SvgCreatorSetting, Results.MaxTorsionLongReinfDistanceECVM, double, string>(sceneCreator.CreateDetailigRulesTorsionLongReinfNotCornerImage),
                                reinforcedCrossSectionVM,
                                pictureSetting,
                                maxTorsionLongReinfDistanceECVM,
                                (1.0 * svgWidth) / svgHeight);
                }
                else
                {
                    DrawPicture(new Func<ReinforcedCrossSectionVM, SvgCreatorSetting, Results.MaxTorsionLongReinfDistanceECVM, double, string>(sceneCreator.CreateDetailigRulesMaxTorsionLongReinfDistanceImage),
                    reinforcedCrossSectionVM,
                    pictureSetting,
                    maxTorsionLongReinfDistanceECVM,
                    (1.0 * svgWidth) / svgHeight);
                }

                return new IHtmlDocumentItem[] { new HtmlPicture(pictureSetting) };
            }
            return new IHtmlDocumentItem[] { };
        }
    }
}
