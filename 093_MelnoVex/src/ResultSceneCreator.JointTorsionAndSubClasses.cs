/*
 * Builds SVG result images for the joint check, the stress-limitation check and the torsion model
 * of a reinforced cross-section, and defines small setting holders used by the scene builders.
 * Each public image method gets a scale from the cross-section, creates an SvgCreator, adds one or
 * more scenes and returns the markup from scaler.Create(). For torsion, DrawTorsionModel first
 * builds two scene lists. These are passed through PresentCrossSectionSetting so that
 * CreateCrossSectionScene draws them with a copy of the section that keeps only torsion-checked
 * reinforcement. Code-dependent labels cover EC2, EC23 and AASHTO; PresentZdimLines and
 * DrawTorsionModel throw NotImplementedException for any other code.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Svg;
using System.Windows;

namespace MelnoVex
{
    public partial class ResultSceneCreator
    {
        /// <summary>
        /// Twenty-five colours running from deep blue through pure white at index 12 to red, so a
        /// value mapped onto this list has its neutral point in the middle.
        /// </summary>
        private static readonly List<Color> _colorsStrings = new List<Color>()
        { Color.FromArgb(0, 0, 228),
        Color.FromArgb(0, 0, 252),
        Color.FromArgb(22, 22, 255),
        Color.FromArgb(46, 46, 255),
        Color.FromArgb(71, 71, 255),
        Color.FromArgb(95, 95, 255),
        Color.FromArgb(120, 120, 255),
        Color.FromArgb(144, 144, 255),
        Color.FromArgb(169, 169, 255),
        Color.FromArgb(193, 193, 254),
        Color.FromArgb(218, 218, 254),
        Color.FromArgb(242, 242, 255),
        Color.FromArgb(255, 255, 255),
        Color.FromArgb(254, 243, 243),
        Color.FromArgb(252, 221, 221),
        Color.FromArgb(250, 198, 198),
        Color.FromArgb(248, 176, 176),
        Color.FromArgb(246, 153, 153),
        Color.FromArgb(244, 131, 131),
        Color.FromArgb(242, 108, 108),
        Color.FromArgb(240, 86, 86),
        Color.FromArgb(238, 63, 63),
        Color.FromArgb(236, 41, 41),
        Color.FromArgb(232, 20, 20),
        Color.FromArgb(210, 18, 18)};

        /// <summary>
        /// Create indexed dependent value of base dependent value.
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns>Indexed dependent value </returns>
        private DependentValue GetIndexedBwDependentValue(int index, EnumVariable baseVariable)
        {
            // Derives an indexed variant of a base variable by inserting ",i+1" into its HTML and
            // TeX abbreviations, keeping the base unit; for example, index 2 with HTML
            // "x<sub>a</sub>" and TeX "x_{a}" gives "x<sub>a,3</sub>" and "x_{a,3}".
            DependentValue baseVar = variables.Variable(baseVariable); //bw
            // The index is zero-based but shown one-based, so index 0 prints as ",1".
            int newIndex = index + 1;
            //create html abbrevitation of bw,i
            string htmlAbb = baseVar.HtmlAbbrevitation;
            // Only the last closing sub tag is used, so the number lands in the final subscript;
            // with no tag the HTML text is left unchanged.
            int indBeginSlashSub = htmlAbb.LastIndexOf(@"</sub>");
            if (indBeginSlashSub >= 0)
            {
                htmlAbb = htmlAbb.Substring(0, indBeginSlashSub) + "," + newIndex.ToString() + htmlAbb.Substring(indBeginSlashSub);
            }
            //create Tex abbrevitation of bw,i
            string texAbb = baseVar.TeXAbbrevitation;
            // Same rule for TeX: the number goes before the last closing brace, and a string
            // without braces is returned as is.
            int indBeginSlashCurl = texAbb.LastIndexOf('}');
            if (indBeginSlashCurl >= 0)
            {
                texAbb = texAbb.Substring(0, indBeginSlashCurl) + "," + newIndex.ToString() + texAbb.Substring(indBeginSlashCurl);
            }
            return new DependentValue(baseVar.Unit, htmlAbb, texAbb);
        }

        /// <summary>
        /// Writes the formatted total as dimension text at the lower-left corner of the scene's
        /// current bounds, so it should run after the scene content that sets those bounds.
        /// </summary>
        private void AddBwSumTextToScene(SvgScene scene, double bwTotal, EnumVariable sumVariable)
        {
            //text 
            VALTETIAStringNumber beginDimensionText = SvgDimensionLineScene.PresentedLength(bwTotal, EPresentedStrings.Value, sumVariable, this.variables);
            var textProp = new TextProperties(new SvgClassSettingsText(ClassValue.dimensionText, settings.DimensionLineSetting.FontSize, Color.DimGray));
            //sum bw Text
            var rectBound = scene.Bounds;
            var scale = scene.SceneScale;
            // Bounds are in scaled scene units, so they are divided by the scene scale, and the
            // bottom is negated to give the point in the coordinates that CreateISvgText expects.
            var origText = new Point2D(rectBound.Left / scale, -rectBound.Bottom / scale);
            scene.CreateISvgText(beginDimensionText, origText, textProp, true);
        }

        /// <summary>
        /// Turns a line angle in radians into a label rotation in degrees within [-90, 90), so text
        /// never reads upside down; e.g. about 3.49 rad (200°) becomes -200, the loop takes it to
        /// -20, and that is returned.
        /// </summary>
        private double GetLableAngleDeg(double angleRad)
        {
            double angleDeg = -Numeric.RadianToDegree(angleRad);
            // Shifting by 180 rather than 360 is acceptable because a label along a line looks the
            // same either way; after the loop the magnitude is at most 180.
            while (Numeric.IsMore(Math.Abs(angleDeg), 180))
            {
                angleDeg -= Math.Sign(angleDeg) * 180;
            }
            // Folds [90, 180] down and (-180, -90) up, e.g. 120 becomes -60 and -150 becomes 30;
            // exactly -90 stays.
            if (Numeric.IsMoreOrEqual(angleDeg, 90))
            {
                angleDeg -= 180;
            }
            else if(Numeric.IsLess(angleDeg,-90))
            {
                angleDeg += 180;
            }

            return angleDeg;
        }

        /// <summary>
        /// With a null result the creator still returns its output, but no scene is added.
        /// </summary>
        public string CreateJointResultImageEC(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, JointCheckResultVM jointCheckResult, Code checkCode)
        {
            double sceneScale = GetSceneScaleNumber(reinforcedCrossSectionVM);
            var scaler = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScale);
            if (jointCheckResult != null)
            {
                //Create scene 
                var scene = scaler.CreateScene(0, 0);

                // Default settings: no extra scenes and no pen overrides.
                var partScene = new PresentCrossSectionSetting();

                CreateCrossSectionScene(scene, reinforcedCrossSectionVM, partScene);
                // draw line Z
                if (jointCheckResult.JointDetailedResult != null && jointCheckResult.JointDetailedResult.DimensionZPoint1 != null && jointCheckResult.JointDetailedResult.DimensionZPoint2 != null
                    && Numeric.IsMore(jointCheckResult.JointDetailedResult.Z, 0))
                {
                    // The lever-arm dimension is drawn only when both dimension points exist and Z
                    // is strictly positive under the Numeric tolerance.
                    PresentZdimLines(scene, checkCode, jointCheckResult.JointDetailedResult.DimensionZPoint1, jointCheckResult.JointDetailedResult.DimensionZPoint2,
                        jointCheckResult.JointDetailedResult.OrigZPoint1, jointCheckResult.JointDetailedResult.OrigZPoint2, jointCheckResult.JointDetailedResult.Z);
                }
            }

            return scaler.Create();
        }

        /// <summary>
        /// Same flow as the EC variant, but it reads the Dv points and value and always passes
        /// Code.AASHTO.
        /// </summary>
        public string CreateJointResultImageAASHTO(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, JointCheckResultAASHTOVM jointCheckResult)
        {
            double sceneScale = GetSceneScaleNumber(reinforcedCrossSectionVM);
            var scaler = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScale);
            if (jointCheckResult != null)
            {
                //Create scene 
                var scene = scaler.CreateScene(0, 0);

                var partScene = new PresentCrossSectionSetting();

                CreateCrossSectionScene(scene, reinforcedCrossSectionVM, partScene);
                // draw line Z
                if (jointCheckResult.JointDetailedResult != null && jointCheckResult.JointDetailedResult.DimensionDvPoint1 != null && jointCheckResult.JointDetailedResult.DimensionDvPoint2 != null
                    && Numeric.IsMore(jointCheckResult.JointDetailedResult.Dv, 0))
                {
                    PresentZdimLines(scene, Code.AASHTO, jointCheckResult.JointDetailedResult.DimensionDvPoint1, jointCheckResult.JointDetailedResult.DimensionDvPoint2,
                        jointCheckResult.JointDetailedResult.OrigDvPoint1, jointCheckResult.JointDetailedResult.OrigDvPoint2, jointCheckResult.JointDetailedResult.Dv);
                }
            }

            return scaler.Create();
        }

        /// <summary>
        /// Marks both original points with small grey crosses, only when both are given, then draws
        /// one dimension line between the dimension points whose label variable depends on the
        /// code.
        /// </summary>
        private void PresentZdimLines(SvgScene scene, Code checkCode, Point2D dimZpoint1, Point2D dimZpoint2, Point2D origZpoint1, Point2D origZpoint2, double z)
        {
            if (origZpoint1 != null && origZpoint2 != null)
            {
                scene.CreateCrossMark(origZpoint1, new SvgClassSettingsLine(ClassValue.dimensionLine, Color.DimGray, 0.2f), 0.2f);
                scene.CreateCrossMark(origZpoint2, new SvgClassSettingsLine(ClassValue.dimensionLine, Color.DimGray, 0.2f), 0.2f);
            }
            // text
            EnumVariable doubleV;
            // EC2 and EC23 label the line with Z, AASHTO with DvMax; any other code throws.
            switch (checkCode)
            {
                case Code.EC2:
                case Code.EC23:
                    doubleV = EnumVariable.Z;
                    break;
                case Code.AASHTO:
                    doubleV = EnumVariable.DvMax;
                    break;
                default:
                    throw new NotImplementedException();
            }
            CreateShearDimensionLine(scene, dimZpoint1, dimZpoint2, z, doubleV);
        }

        /// <summary>
        /// Builds a stress-limitation image, adding one cross-mark scene per cracked fibre point
        /// when there are any.
        /// </summary>
        public virtual string CreateStressLimitationResultImage(InputDataContainer inputDataContainer, List<Point2D> fibreStateCrackedPoints)
        {
            double sceneScale = GetSceneScaleNumber(inputDataContainer.ReinforcedCrossSectionVM);
            var scaler = new SvgCreator(presSetting, inputDataContainer.SvgCreatorSetting, documentPicturesDictionary, sceneScale);
            // Stays null when there are no cracked points, so the response image gets no extra
            // scenes.
            IList<SvgScene> additionalScenes = null;
            if (fibreStateCrackedPoints != null && fibreStateCrackedPoints.Count > 0)
            {
                additionalScenes = new List<SvgScene>();
                CreateSceneCrackedFibfres(inputDataContainer.ReinforcedCrossSectionVM, inputDataContainer.SvgCreatorSetting, fibreStateCrackedPoints, additionalScenes);
            }
            // Only a result with an increment plane of strain is drawn through
            // CreateResponseResultImage; otherwise the bare creator output is returned.
            if (inputDataContainer.ResponseResultVM.IncrementPlaneOfStrain != null)
            {
                var imageDataStrain = new ImageData(scaler, inputDataContainer.ReinforcedCrossSectionVM, inputDataContainer.ResponseResultVM);
                return CreateResponseResultImage(imageDataStrain, null, additionalScenes,
                    settings.BoundaryPenThin,  null, true);
            }
            return scaler.Create();
        }

        /// <summary>
        /// Appends one new scene per point to the caller's list, which must therefore not be null;
        /// the local SvgCreator only serves as the factory for these scenes.
        /// </summary>
        internal void CreateSceneCrackedFibfres(ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgCreatorSetting svgCreatorSetting,
            IList<Point2D> fibreStateCrackedPoints, IList<SvgScene> additionalScenes)
        {
            double sceneScale = GetSceneScaleNumber(reinforcedCrossSectionVM);
            var scaler = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScale);
            //Create additional scene cracked fiber
            foreach (var point in fibreStateCrackedPoints)
            {
                var scene = scaler.CreateScene(0, 0);
                // Each cracked fibre is a red cross of size 0.1 in its own scene.
                scene.CreateCrossMark(point, new SvgClassSettingsLine(ClassValue.dimensionLine, Color.Red, 1f), 0.1f);
                additionalScenes.Add(scene);
            }
        }

        /// <summary>
        /// Create image of EC model of torsion
        /// </summary>
        /// <returns>SVG code with EC model of torsion</returns>
        public string CreateTorsionResultImageEC(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, TorsionModelVM torsionModel,
            Point2D shearCentre, InternalForcesVM internalForces, Code checkCode)
        {
            // Delegates with the caller's code, so EC2 or EC23 choose the EC labels and the teff
            // dimension lines.
            return CreateTorsionResultImage(svgCreatorSetting, reinforcedCrossSectionVM, torsionModel, shearCentre, internalForces, checkCode);
        }

        /// <summary>
        /// Create image of AASHTO model of torsion.
        /// </summary>
        /// <returns>SVG code with AASHTO model of torsion</returns>
        public string CreateTorsionResultImageAASHTO(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, TorsionModelVM torsionModel,
            Point2D shearCentre, InternalForcesVM internalForces)
        {
            // Fixes the code to AASHTO, which draws Vu/Tu labels and skips the teff dimension
            // lines.
            return CreateTorsionResultImage(svgCreatorSetting, reinforcedCrossSectionVM, torsionModel, shearCentre, internalForces, Code.AASHTO);
        }

        /// <summary>
        /// Create image of model of torsion.
        /// </summary>
        /// <returns>SVG code with model of torsion</returns>
        internal string CreateTorsionResultImage(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            TorsionModelVM torsionModel, Point2D shearCentre, InternalForcesVM internalForces, Code checkCode)
        {
            // The torsion scenes are built first because they are handed to the cross-section
            // drawing below.
            double sceneScale = GetSceneScaleNumber(reinforcedCrossSectionVM);
            var scaler = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScale);

            // Item1 holds the element scene and Item2 the label and arrow scenes; both are null
            // when the torsion model is null.
            var additionalScenes = DrawTorsionModel(reinforcedCrossSectionVM, torsionModel, shearCentre, internalForces, checkCode, scaler);

            //Create main scene 
            var scene = scaler.CreateScene(0, 0);
            //Clone cross-section and select items with torsion check = true
            var rcsVM = new ReinforcedCrossSectionVM(reinforcedCrossSectionVM);
            // Filtering works on a copy with new lists, so only torsion-checked layers and bars
            // appear in this image.
            rcsVM.ReinforcementLayers = rcsVM.ReinforcementLayers.Where(c => c.TorsionCheck).ToList();
            rcsVM.ReinforcementBars = rcsVM.ReinforcementBars.Where(c => c.TorsionCheck).ToList();

            // Thin boundary pen and background fill, so the section is drawn lighter than the
            // torsion model.
            var partScene = new PresentCrossSectionSetting()
            {
                AdditionalScenes = additionalScenes.Item1,
                PostAdditionalScenes = additionalScenes.Item2,
                BoundaryPen = settings.BoundaryPenThin,
                FillPen = settings.BackgroundPen
            };
            CreateCrossSectionScene(scene, rcsVM, partScene);

            return scaler.Create();
        }

        /// <summary>
        /// Builds the scenes of the torsion model: one element scene returned as Item1, and a label
        /// scene plus an arrow scene returned in Item2 in that order; a null model yields two
        /// nulls.
        /// </summary>
        internal Tuple<IList<SvgScene>, IList<SvgScene>> DrawTorsionModel(ReinforcedCrossSectionVM reinforcedCrossSectionVM, TorsionModelVM torsionModel,
              Point2D shearCentre, InternalForcesVM internalForces, Code checkCode, SvgCreator svgCreator)
        {
            IList<SvgScene> additionalScenes = null;
            IList<SvgScene> postScenes = null;
            if (torsionModel == null)
            {
                return Tuple.Create(additionalScenes, postScenes);
            }
            //Create scene for elements
            var sceneElements = svgCreator.CreateScene();
            additionalScenes = new List<SvgScene>();
            DrawItemOfTorsionModel(torsionModel, internalForces, sceneElements);
            additionalScenes.Add(sceneElements);
            //create labels
            postScenes = new List<SvgScene>();
            var sceneDimensions = svgCreator.CreateScene();
            foreach (CrossSectionComponentVM comp in reinforcedCrossSectionVM.Components)
            {
                foreach (OpeningVM opening in comp.Openings)
                {
                    // An opening containing another component is only outlined; an empty opening
                    // is filled with the background colour.
                    if (opening.ExistComponentInOpening)
                    {
                        sceneDimensions.CreatePolyLine(opening.Opening, new SvgClassSettingsPolyLine(ClassValue.dimensionLine, settings.BoundaryPenThin.StrokeColor, settings.BoundaryPenThin.StrokeWidth), true, 0f);
                    }
                    else
                    {
                        sceneDimensions.CreatePolygon(opening.Opening, new SvgClassSettingsPolygon(ClassValue.dimensionLine, settings.BoundaryPenThin, settings.BackgroundPen.StrokeColor));
                    }
                }
            }

            // Each model item is labelled with its Id at its centre of gravity.
            foreach (TorsionModelItemVM item in torsionModel.Items)
            {
                LabelReinforcementCircle(sceneDimensions, item.CgPoint, item.Id);
            }

            postScenes.Add(sceneDimensions);

            // When any component has an opening, dimension lines and the shear centre go to the
            // label scene; otherwise they go to the element scene.
            SvgScene sceneDimLines = reinforcedCrossSectionVM.Components.Exists(c => c.Openings.Any()) ? sceneDimensions : sceneElements;

            TeffDimensionLinesEc(torsionModel, checkCode, sceneDimLines);
            //shear and torsion arrows
            bool isTorsionPositive = true;
            Vector shearUnitV;
            //shear arrow
            switch (reinforcedCrossSectionVM.CoordinateSystem)
            {
                case ECoordinateSystem.eRightZright:
                    isTorsionPositive = Numeric.IsMoreOrEqual(internalForces.Mx, 0);
                    shearUnitV = BoolOperations.GetUnitVector(new Point2D(), new Point2D(internalForces.Vz, internalForces.Vy));
                    break;
                case ECoordinateSystem.eRightZUp:
                    isTorsionPositive = Numeric.IsLessOrEqual(internalForces.Mx, 0);
                    shearUnitV = BoolOperations.GetUnitVector(new Point2D(internalForces.Vy, internalForces.Vz), new Point2D());
                    break;
                default:
                    throw new NotImplementedException();
            }

            // A zero shear force gives no direction, so the arrow falls back to the unit vector
            // (0, 1).
            if (Numeric.IsZero(shearUnitV.Length))
            { // shear force is zero => any arbitrary direction of torsion reinforoment
                shearUnitV.X = 0;
                shearUnitV.Y = 1;
            }
            //Create scene for arrows
            var sceneArrows = svgCreator.CreateScene();
            Color vectorColor = Color.DarkRed;
            // The shear arrow starts at the shear centre, or at the origin when none is given.
            var shearArrow = sceneArrows.CreateArrow(shearCentre ?? new Point2D(), shearUnitV, 0.3f,
                new SvgClassSettingsLine(ClassValue.localAxis, vectorColor, 1.5f), EArrowTypes.IncludeArrowLine);
            VALTETIAString shearText;
            VALTETIAString torsionText;
            // EC2 and EC23 use the Ed subscripts, AASHTO uses u; any other code throws.
            switch (checkCode)
            {
                case Code.EC2:
                case Code.EC23:
                    shearText = new VALTETIAStringDoesNotTranslate(@"V<sub>Ed</sub>");
                    torsionText = new VALTETIAStringDoesNotTranslate(@"T<sub>Ed</sub>");
                    break;
                case Code.AASHTO:
                    shearText = new VALTETIAStringDoesNotTranslate(@"V<sub>u</sub>");
                    torsionText = new VALTETIAStringDoesNotTranslate(@"T<sub>u</sub>");
                    break;
                default:
                    throw new NotImplementedException();
            }
            shearArrow.CreateTextAtTheEnd(shearText, SvgCustomText.ETextAlignments.Top, new SvgClassSettingsText(ClassValue.duct, 0.2f, vectorColor), true, 0.5f);
            // The moment arrow is always at the origin; its text is aligned right for positive
            // torsion and left for negative.
            var torsionArrow = sceneArrows.CreateMomentArrow(new Point2D(), isTorsionPositive, 0.5f, new SvgClassSettingsLine(ClassValue.dimensionText, vectorColor, 1.5f), 0.3f);
            var alignment = isTorsionPositive ? SvgCustomText.ETextAlignments.Right : SvgCustomText.ETextAlignments.Left;
            torsionArrow.CreateTextAtTheEnd(torsionText, alignment, new SvgClassSettingsText(ClassValue.localAxis, 0.2f, vectorColor), true, 0.5f);

            postScenes.Add(sceneArrows);

            DrawShearCentre(shearCentre, sceneDimLines);

            return Tuple.Create(additionalScenes, postScenes);
        }

        /// <summary>
        /// Draws nothing for a null shear centre or one at the origin within tolerance; otherwise
        /// it places a cross mark and a dimension from the origin for each non-zero coordinate. For
        /// example, (0.1, 0) gives the cross and only the horizontal ay dimension.
        /// </summary>
        internal void DrawShearCentre(Point2D shearCentre, SvgScene sceneDimLines)
        {

            if (shearCentre != null)
            {
                if (!(Numeric.IsZero(shearCentre.X) && Numeric.IsZero(shearCentre.Y)))
                {
                    sceneDimLines.CreateCrossMark(shearCentre, new SvgClassSettingsLine(ClassValue.dimensionLine, Color.DimGray, 1f), 0.25f);

                    if (!Numeric.IsZero(shearCentre.X))
                    {
                        var lineSetting = new DimensionLineSetting(ClassValue.dimensionLine, ClassValue.dimensionText,
                            settings.DimensionLineSetting.DimensionLinePen,
                            settings.DimensionLineSetting.FontSize,
                            EPresentedStrings.Value, EnumVariable.ay)
                        {
                            TextOpacity = 0.25f
                        };

                        // The horizontal dimension runs along y = 0 from the origin to the
                        // centre's X.
                        var points = new List<Point2D>() { new Point2D(), new Point2D(shearCentre.X, 0) };
                        sceneDimLines.CreateDimensionLine(variables, points, SvgScene.EDimensionLineType.HorizontalBottom, lineSetting, 0, true, null, true);
                    }
                    if (!Numeric.IsZero(shearCentre.Y))
                    {
                        var lineSetting = new DimensionLineSetting(ClassValue.dimensionLine, ClassValue.dimensionText,
                            settings.DimensionLineSetting.DimensionLinePen,
                            settings.DimensionLineSetting.FontSize,
                            EPresentedStrings.Value, EnumVariable.az)
                        {
                            TextOpacity = 0.25f
                        };

                        // The vertical dimension runs along x = 0 from the origin to the centre's
                        // Y.
                        var points = new List<Point2D>() { new Point2D(), new Point2D(0, shearCentre.Y) };
                        sceneDimLines.CreateDimensionLine(variables, points, SvgScene.EDimensionLineType.VerticalLeft, lineSetting, 0, true, null, true);
                    }
                }

            }
        }

        /// <summary>
        /// Only EC2 and EC23 draw effective-thickness lines; for other codes nothing is drawn and
        /// nothing is thrown.
        /// </summary>
        private void TeffDimensionLinesEc(TorsionModelVM torsionModel, Code checkCode, SvgScene sceneDimLines)
        {
            switch (checkCode)
            {
                case Code.EC2:
                case Code.EC23:
                    foreach (TorsionModelItemVM item in torsionModel.Items)
                    {
                        // Items without both teff points are skipped.
                        if (item.TeffBegin != null && item.TeffEnd != null)
                        {
                            // A thin dashed line marks the teff extent, then a general dimension
                            // along the same two points labels it with teffi.
                            sceneDimLines.CreateLine(item.TeffBegin, item.TeffEnd, new SvgClassSettingsLine(ClassValue.localAxis, Color.DimGray, 0.5f, new List<double>() { 0.005 }));
                            var lineSetting = new DimensionLineSetting(ClassValue.dimensionLine, ClassValue.dimensionText,
                                settings.DimensionLineSetting.DimensionLinePen,
                                settings.DimensionLineSetting.FontSize,
                                EPresentedStrings.Value, EnumVariable.teffi)
                            {
                                TextOpacity = 0.25f
                            };

                            var points = new List<Point2D>() { item.TeffBegin, item.TeffEnd };
                            sceneDimLines.CreateDimensionLine(variables, points, SvgScene.EDimensionLineType.General, lineSetting, 0, true, null, true);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// For each item, draws the outline in the compressed-area colour and its opening in the
        /// background colour, then a dashed centre line and the flow arrows.
        /// </summary>
        internal void DrawItemOfTorsionModel(TorsionModelVM torsionModel, InternalForcesVM internalForces, SvgScene additionalScene)
        {
            foreach (TorsionModelItemVM item in torsionModel.Items)
            {
                additionalScene.CreatePolygon(item.Outline, new SvgClassSettingsPolygon(ClassValue.compressedArea, settings.BoundaryPen.StrokeColor, 1, settings.PressurePartPen.StrokeColor));
                additionalScene.CreatePolygon(item.Opening, new SvgClassSettingsPolygon(ClassValue.dimensionLine, settings.BoundaryPen.StrokeColor, 1, settings.BackgroundPen.StrokeColor));
                //center line of art model
                additionalScene.CreatePolyLine(item.CenterLine, new SvgClassSettingsPolyLine(ClassValue.dimensionLine, Color.DimGray, 0.5f, new List<double>() { 0.02 }));
                //arrows
                DrawItemArrow(internalForces, additionalScene, item);
            }
        }

        /// <summary>
        /// Spaces flow arrows along the item's centre line. Each arrow has length d followed by a
        /// gap of 2d, starting at distance d; for example, length 1.0 gives 5 arrows, d ≈ 0.0667
        /// and a 0.2 period.
        /// </summary>
        internal void DrawItemArrow(InternalForcesVM internalForces, SvgScene additionalScene, TorsionModelItemVM item)
        {
            var lenghtCL = item.CenterLine.Length;

            //Arrow distance
            int numberOfArrows = Math.Min((int)(lenghtCL / 0.2), 8);//at least every 200mm
            numberOfArrows = Math.Max(numberOfArrows, 2);
            double arrowToBlankRation = 2d;
            //distance of arrows
            double distArrow = lenghtCL / (numberOfArrows * (arrowToBlankRation + 1));

            // Mx ≥ 0 places the arrowhead at each arrow's end; otherwise CreateArrowAtTheBeginning
            // places it at the start.
            bool arrowInEnd = Numeric.IsMoreOrEqual(internalForces.Mx, 0);
            double currentLength = 0;
            double distanceOFPartForArrow = distArrow;

            for (int indexPoint = 1; indexPoint < item.CenterLine.Count; indexPoint++)
            {
                double partLength = item.CenterLine[indexPoint].GetDistanceToPoint(item.CenterLine[indexPoint - 1]);
                // Zero-length parts are skipped, which also avoids dividing by a zero part length;
                // the loop runs while the next arrow starts before the end of this part.
                while (!Numeric.IsZero(partLength) && Numeric.IsMore(partLength + currentLength, distanceOFPartForArrow))
                {
                    Point2D fromP = CreateArrowAtTheBeginning(additionalScene, item, arrowInEnd, currentLength, distanceOFPartForArrow, indexPoint, partLength);

                    Point2D toP = item.CenterLine[indexPoint];
                    // If the arrow ends inside this part, its end point is interpolated and the
                    // next arrow's start moves on by 3d.
                    bool arrowEndsInPart = Numeric.IsLessOrEqual(distanceOFPartForArrow + distArrow, partLength + currentLength);
                    if (arrowEndsInPart)
                    { //other Arrow in this part
                        toP = BoolOperations.GetPointOnLineByRelativePosition(item.CenterLine[indexPoint - 1], item.CenterLine[indexPoint],
                                                    (distanceOFPartForArrow + distArrow - currentLength) / partLength);
                        distanceOFPartForArrow += distArrow * (arrowToBlankRation + 1);
                        if (arrowInEnd)
                        {
                            additionalScene.CreateArrow(toP, BoolOperations.GetUnitVector(item.CenterLine[indexPoint], item.CenterLine[indexPoint - 1]), 0.2f,
                                  new SvgClassSettingsLine(ClassValue.localAxis, settings.BoundaryPen.StrokeColor, 1f), EArrowTypes.OnlyArrow);
                        }
                    }
                    additionalScene.CreateLine(fromP, toP, new SvgClassSettingsLine(ClassValue.localAxis, settings.BoundaryPen, null));
                    // An arrow that crosses a vertex is drawn up to the vertex here; the next part
                    // continues it from that vertex, where its end and arrowhead are drawn.
                    if (!arrowEndsInPart)
                    {
                        break;
                    }
                }

                // Cumulative length before the next part, which is what the arrow positions are
                // compared against.
                currentLength += partLength;
            }
        }

        /// <summary>
        /// Returns where the arrow's line starts in this part. If the start lies inside the part,
        /// it is interpolated, e.g. currentLength 0.5, start 0.6 and part 0.4 give relative
        /// position 0.25, and for Mx &lt; 0 an arrowhead is drawn there. Otherwise the arrow
        /// continues from the previous part and starts at the part's first vertex without a head.
        /// </summary>
        internal Point2D CreateArrowAtTheBeginning(SvgScene additionalScene, TorsionModelItemVM item, bool arrowInEnd, double currentLength,
            double startArrow, int indexPoint, double partLength)
        {
            Point2D fromP = item.CenterLine[indexPoint - 1];
            if (Numeric.IsMore(startArrow, currentLength)) //start from middle
            {
                fromP = BoolOperations.GetPointOnLineByRelativePosition(item.CenterLine[indexPoint - 1], item.CenterLine[indexPoint], (startArrow - currentLength) / partLength);
                if (!arrowInEnd)
                {
                    additionalScene.CreateArrow(fromP, BoolOperations.GetUnitVector(item.CenterLine[indexPoint - 1], item.CenterLine[indexPoint]), 0.2f,
                                   new SvgClassSettingsLine(ClassValue.localAxis, settings.BoundaryPen.StrokeColor, 1.5f), EArrowTypes.OnlyArrow);
                }
            }

            return fromP;
        }

        #region SubClasses

        /// <summary>
        /// One side of a member cut: its cut position, whether that side is drawn, and stress
        /// points that are set after construction.
        /// </summary>
        internal class OneSideCutSettings
        {
            public OneSideCutSettings(double cutPoint, bool drawPart)
            {
                CutPoint = cutPoint;
                DrawPart = drawPart;
            }
            public double CutPoint { get; private set; }

            public bool DrawPart { get; private set; }
            public List<Tuple<double, double>> PointsStress { get; set; }
        }

        /// <summary>
        /// Pairs a position along the member with the tendon stress limit that applies there.
        /// </summary>
        internal class LimitStressSettings
        {
            public LimitStressSettings(double positionOnMember, double tendonLimitStress)
            {
                PositionOnMember = positionOnMember;
                TendonLimitStress = tendonLimitStress;
            }

            public double PositionOnMember { get; private set; }
            public double TendonLimitStress { get; private set; }
        }

        /// <summary>
        /// Combines left and right cut settings with member geometry and stress scale, exposing
        /// each side's values through read-only forwarding properties.
        /// </summary>
        internal class CutSettings
        {
            public CutSettings(OneSideCutSettings leftCutSetting, OneSideCutSettings rightCutSetting, double memberLength, double height, double stressScale,
                bool drawAxis, List<double> lineTypeDash = null)
            {
                LeftCutSetting = leftCutSetting;
                RightCutSetting = rightCutSetting;
                MemberLength = memberLength;
                Height = height;
                StressScale = stressScale;
                DrawAxis = drawAxis;
                LineTypeDash = lineTypeDash;
            }

            /// <summary>
            /// Writes the lists into both side objects, so both sides must have been given as
            /// non-null; the list references are stored, not copies.
            /// </summary>
            public void SetCutPointsStress(List<Tuple<double, double>> leftPointsStress, List<Tuple<double, double>> rightPointsStress)
            {
                LeftCutSetting.PointsStress = leftPointsStress;
                RightCutSetting.PointsStress = rightPointsStress;
            }
            public List<Tuple<double, double>> LeftPointsStress { get { return LeftCutSetting.PointsStress; } }
            public List<Tuple<double, double>> RightPointsStress { get { return RightCutSetting.PointsStress; } }
            OneSideCutSettings LeftCutSetting { get; set; }
            OneSideCutSettings RightCutSetting { get; set; }
            public double LeftCutPoint { get { return LeftCutSetting.CutPoint; } }
            public double RightCutPoint { get { return RightCutSetting.CutPoint; } }

            public double MemberLength { get; private set; }

            public double Height { get; private set; }

            public double StressScale { get; private set; }

            public bool DrawAxis { get; set; }

            public bool DrawLeftPart { get { return LeftCutSetting.DrawPart; } }
            public bool DrawRigthPart { get { return RightCutSetting.DrawPart; } }
            public List<double> LineTypeDash { get; set; }
        }

        /// <summary>
        /// Scale, colour, label flag, text alignment and font-size factor for a tendon graph; only
        /// Label can be changed after construction.
        /// </summary>
        public class TendonGraphSettings
        {
            public TendonGraphSettings(double scale, Color color, bool label, SvgCustomText.ETextAlignments alignment, float fontSizeScale)
            {
                Scale = scale;
                Color = color;
                Label = label;
                Alignment = alignment;
                FontSizeScale = fontSizeScale;
            }
            public double Scale { get; private set; }
            public Color Color { get; private set; }
            public bool Label { get; set; }
            public SvgCustomText.ETextAlignments Alignment { get; private set; }
            public float FontSizeScale { get; private set; }
        }

        /// <summary>
        /// Options for CreateCrossSectionScene; the constructor sets every member to its default
        /// explicitly, meaning no origin point, no extra scenes and no pen overrides.
        /// </summary>
        internal class PresentCrossSectionSetting
        {
            public PresentCrossSectionSetting()
            {
                DrawOriginPoint = false;
                AdditionalScenes = null;
                PostAdditionalScenes = null;
                BoundaryPen = null;
                FillPen = null;
            }
            public bool DrawOriginPoint { get; set; }

            /// <summary>
            /// The torsion image puts the model's element scenes here and the label and arrow
            /// scenes in PostAdditionalScenes.
            /// </summary>
            public IList<SvgScene> AdditionalScenes { get; set; }
            public IList<SvgScene> PostAdditionalScenes { get; set; }

            public PenSetting BoundaryPen { get; set; }

            public PenSetting FillPen { get; set; }
        }

        /// <summary>
        /// Separate scale factors for concrete, reinforcement and tendon values.
        /// </summary>
        internal class Scales
        {
            public Scales(double scaleConcrete, double scaleReinforcement, double scaleTendon)
            {
                Concrete = scaleConcrete;
                Reinforcement = scaleReinforcement;
                Tendon = scaleTendon;
            }
            public double Concrete { get; private set; }
            public double Reinforcement { get; private set; }
            public double Tendon { get; private set; }
        }

        /// <summary>
        /// Points of an extra stress dimension line paired with the variable that labels it.
        /// </summary>
        internal class AddStressDimLineData
        {
            public AddStressDimLineData(IList<Point2D> addStressDimLine, EnumVariable addStressDimLineVariable)
            {
                AddStressDimLine = addStressDimLine;
                AddStressDimLineVariable = addStressDimLineVariable;
            }

            public IList<Point2D> AddStressDimLine { get; private set; }
            public EnumVariable AddStressDimLineVariable { get; private set; }
        }

        /// <summary>
        /// Groups the stress scales and the strain scales, each with its own concrete,
        /// reinforcement and tendon factors.
        /// </summary>
        internal class ScaleValues
        {
            public ScaleValues(Scales stress, Scales strain)
            {
                Stress = stress;
                Strain = strain;
            }

            public Scales Stress { get; private set; }
            public Scales Strain { get; private set; }
        }

        #endregion
    }
}
