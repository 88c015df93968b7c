/*
 * Turns reinforced cross-section view models and analysis results into SVG strings. Each public
 * image method derives a scale from the section's bounding box with GetSceneScaleNumber and builds
 * an SvgCreator from presSetting and the picture handler. It draws the section through
 * CreateCrossSectionScene, with extra scenes passed in the settings object, then adds labels,
 * highlights or a cut-out detail view. It returns svgCreator.Create(), or the error string a
 * helper produced. CreateImage chooses the drawing path by the runtime type of the result. The
 * design-reinforcement paths overwrite layer and stirrup areas with design areas before drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using MelnoVex.Document;
using MelnoVex.Results;
using System.Windows;

namespace MelnoVex
{
    public partial class ResultSceneCreator
    {

        #region Fields

        readonly double _memberHeightCoeff = 0.1;
        readonly double _addStationingCoeff = 0.2;
        private readonly double _stressScaleCoff = 2;
        readonly double _cutLengthCoeff = 1.0 / 3;
        readonly System.Drawing.Color _tendonStressColor = System.Drawing.Color.DarkBlue;
        readonly double addAxisLine = 0.05;
        protected System.Drawing.Color fillVoronoiPolygonColor = Color.FromArgb(229, 255, 204);
        protected System.Drawing.Color fillVoronoiExtrPolygonColor = Color.FromArgb(153, 255, 204);
        protected System.Drawing.Color voronoiPolygonColor = Color.DarkOliveGreen;
        protected IList<double> unusedItemsTypeLine = new List<double>() { 0.025 };
        protected IList<double> unusedItemsTypeLineDot = new List<double>() { 0.005 };
        protected System.Drawing.Color unusedItemsColor = Color.DimGray;
        readonly System.Drawing.Color shearEffectiveOutlineColor = Color.DimGray;
        readonly System.Drawing.Color shearEffectiveOutlineFillColor = Color.LightGray;
        readonly float _concreteScaleCoeff = 0.25f;
        readonly float _barScaleCoeff = 0.4f;




        #endregion

        #region metods
        /// <summary>
        /// Only stores the dependencies; nothing is drawn here, and the chapter and variables are
        /// kept for other drawing code of the class.
        /// </summary>
        public ResultSceneCreator(DocumentSettings presSetting, Variables variables,
            Logger logger, PictureHandler documentPicturesDictionary, EChapter chapter)
        {
            this.variables = variables;
            this.logger = logger;

            // A fresh PresentationSettings per instance; its pens (BoundaryPenThin, BackgroundPen,
            // PressurePartPen, DimensionLineSetting) are what the image methods read for colours
            // and widths.
            settings = new PresentationSettings();

            _chapter = chapter;
            this.documentPicturesDictionary = documentPicturesDictionary;

            this.presSetting = presSetting;
        }

        /// <param name="baseResultVM">
        /// if baseResultVM == null, then only cross section will be created
        /// </param>
        public string CreateImage(SvgCreatorSetting svgCreatorSetting,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            BaseResultVM baseResultVM = null)
        {
            // Computed before the type checks; the capacity branch below ignores it and uses a
            // fixed scale instead.
            var sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
            if (baseResultVM == null)
            {
                var svgCreator = new SvgCreator(this.presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);
                return this.CreateCrossSectionImage(svgCreator, reinforcedCrossSectionVM);
            }

            if (baseResultVM is ResponseResultVM responseResultVM)
            {
                ImageData imageData = new ImageData(new SvgCreator(this.presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber),
                    reinforcedCrossSectionVM, responseResultVM);
                return this.CreateResponseResultImage(imageData);
            }

            // Crack-width images are drawn from the capacity result alone at scale 1000, without
            // the cross section passed in.
            if (baseResultVM is CapacityResultVm capacityResultVm)
            {
                var svgCreator = new SvgCreator(this.presSetting, svgCreatorSetting, documentPicturesDictionary, 1000);
                return CreateCrackWidthVoronaiImage(svgCreator, capacityResultVm);
            }

            if (baseResultVM is DesignReinforcementResultVM designResultVM)
            {
                var svgCreator = new SvgCreator(this.presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);
                return this.CreateDesignReinforcementResponseResultImage(svgCreator, reinforcedCrossSectionVM, designResultVM);
            }


            // A result whose runtime type matches none of the branches yields null rather than an
            // image.
            return null;
        }

        /// <summary>
        /// Returns the identity matrix unless the strain plane is non-zero and its folded
        /// neutral-axis angle differs from zero by more than EPSILON6; otherwise a rotation about
        /// the origin by the negated folded angle.
        /// </summary>
        internal Matrix2D CreatePresentationMatrix(PlaneOfStrainVM planeOfStrain)
        {
            var matrix = new Matrix2D();

            if (planeOfStrain.IsZero == false)
            {
                double angleOfNeutralAxis = GetPlaneOfStrainAngle(planeOfStrain);
                if (Numeric.IsZero(angleOfNeutralAxis, Numeric.EPSILON6) == false)
                {
                    matrix.RotateAt(-angleOfNeutralAxis, 0, 0);
                }
            }

            return matrix;
        }

        protected double GetPlaneOfStrainAngle(PlaneOfStrainVM planeOfStrain)
        {
            if (planeOfStrain.IsZero)
            {
                return 0;
            }

            return GetPlaneOfStrainAngle(planeOfStrain.AlphaOfNeutralAxis);
        }

        /// <summary>
        /// Folds the angle into [-π/2, π/2) by shifting it by π, since a line at α and at α ± π is
        /// the same line. Example: 2π/3 becomes -π/3, -3π/4 becomes π/4, and π/2 itself becomes
        /// -π/2.
        /// </summary>
        private double GetPlaneOfStrainAngle(double angleOfNeutralAxis)
        {
            if (Numeric.IsZero(angleOfNeutralAxis, Numeric.EPSILON6))
            {
                return 0;
            }

            if (Numeric.IsMoreOrEqual(angleOfNeutralAxis, Math.PI / 2, Numeric.EPSILON6))
            {
                // An angle within EPSILON6 of π folds to zero; the explicit 0 avoids returning a
                // tiny residual that would still trigger a rotation.
                return Numeric.IsZero(angleOfNeutralAxis - Math.PI, Numeric.EPSILON6) == false
                    ? angleOfNeutralAxis - Math.PI
                    : 0;
            }

            if (Numeric.IsLess(angleOfNeutralAxis, -Math.PI / 2, Numeric.EPSILON6))
            {
                return Numeric.IsZero(angleOfNeutralAxis + Math.PI, Numeric.EPSILON6) == false
                    ? angleOfNeutralAxis + Math.PI
                    : 0;
            }

            return angleOfNeutralAxis;
        }

        protected double GetSceneScaleNumber(ReinforcedCrossSectionVM crossSectionVM)
        {
            // With no section, the bounds default to a 1 × 1 square, which gives width 1/2 and
            // height 1/1, multiplier 1 and scale 1000.
            var leftBottomSectionPoint = crossSectionVM == null
                ? new Point2D(0, 0)
                : crossSectionVM.LeftBottomPoint;
            var rightTopSectionPoint = crossSectionVM == null
                ? new Point2D(1, 1)
                : crossSectionVM.RightTopPoint;

            // услвония которые мы хотим соблюдать при создании svg-файла
            // 1) стороны svg файла должны быть пропорциональны ширине и высоте сечения
            // 2) ширина svg-файла должна быть то 2м (она выбрана из соображения красивого отображения)
            // 3) высота svg-файла выбирается так чтобы оно связанно с шириной пропорцией
            int optimalImageWidthValue = 2;
            int optimalImageHeightValue = 1;
            double sectionWidthValue = rightTopSectionPoint.X - leftBottomSectionPoint.X;
            double sectionHeightValue = rightTopSectionPoint.Y - leftBottomSectionPoint.Y;

            // The larger of width/2 and height/1 decides the scale, so the section fits a 2:1
            // frame. Example: a 0.4 × 0.6 section gives max(0.2, 0.6) = 0.6 and a scale of 1000 /
            // 0.6 ≈ 1666.7; a 4 × 1 section gives max(2, 1) = 2 and a scale of 500.
            double multiplierToReachMaxWidth = Math.Max(sectionWidthValue / optimalImageWidthValue,
                                                         sectionHeightValue / optimalImageHeightValue);

            return 1000 / multiplierToReachMaxWidth;
        }

        /// <summary>
        /// Draws the cross section with the layer-id labels of the design result, after replacing
        /// layer and stirrup areas with the design areas. Returns null when the result is not a
        /// design-reinforcement result.
        /// </summary>
        public string CreateDesignReinforcementCrossSectionImage(
            ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            SvgCreatorSetting svgCreatorSetting,
            BaseResultVM baseResultVM)
        {
            var sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
            var svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);

            // The SvgCreator is already built by this point, but a non-design result still returns
            // null without drawing anything.
            if (!(baseResultVM is DesignReinforcementResultVM designResultVM))
            {
                return null;
            }

            // Labels go into a separate scene that is handed to CreateCrossSectionScene as an
            // additional scene, rather than being drawn on the main scene.
            var additionalScene = svgCreator.CreateScene();

            foreach (var flexureDesignReinforcementArea in designResultVM.FlexureDesignReinforcement)
            {
                LabelReinforcementCircle(additionalScene, flexureDesignReinforcementArea.CentrePoint, flexureDesignReinforcementArea.LayerId);
            }

            // These calls set Area on the layer and stirrup objects of the passed-in section, with
            // a per-point floor, so the section drawn afterwards shows the design areas.
            foreach (ReinforcementLayerVM layer in reinforcedCrossSectionVM.ReinforcementLayers)
            {
                CorrectReinforcementArea(layer, designResultVM, checkMinArea: true);
            }
            foreach (StirrupVM stirrup in reinforcedCrossSectionVM.Stirrups)
            {
                CorrectReinforcementArea(stirrup, designResultVM, checkMinArea: true);
            }

            // Shear design areas get the same circle labels as the flexure ones, placed at their
            // CentrePoint.
            foreach (var flexureDesignReinforcementArea in designResultVM.ShearDesignReinforcement)
            {
                LabelReinforcementCircle(additionalScene, flexureDesignReinforcementArea.CentrePoint, flexureDesignReinforcementArea.LayerId);
            }

            var additionalScenes = new List<SvgScene>() { additionalScene };

            var mainScene = svgCreator.CreateScene(0, 0);

            var presentCrossSectionSetting = new PresentCrossSectionSetting()
            {
                AdditionalScenes = additionalScenes,
            };

            // Must run after the area corrections and the label scene are ready, because it reads
            // both.
            CreateCrossSectionScene(mainScene, reinforcedCrossSectionVM, presentCrossSectionSetting);

            return svgCreator.Create();
        }


        /// <summary>
        /// Draws a response-result image in which longitudinal layer areas equal the design areas;
        /// returns null when there is no design result.
        /// </summary>
        internal string CreateDesignReinforcementResponseResultImage(SvgCreator svgCreator,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            DesignReinforcementResultVM designResultVM)
        {
            if (designResultVM == null)
            {
                return null;
            }

            // Areas are changed on the layers of this new ReinforcedCrossSectionVM built from the
            // input, not through the reinforcedCrossSectionVM reference.
            var crossSectionVMCopy = new ReinforcedCrossSectionVM(reinforcedCrossSectionVM);

            // Only longitudinal layers are updated here, without the floor; stirrup areas stay as
            // they came with the new section object.
            foreach (ReinforcementLayerVM layer in crossSectionVMCopy.ReinforcementLayers)
            {
                CorrectReinforcementArea(layer, designResultVM, checkMinArea: false);
            }

            // The drawing uses the response result nested in the design result, not the design
            // result itself.
            var imageData = new ImageData(svgCreator, crossSectionVMCopy, designResultVM.ResponseResult);

            return CreateResponseResultImage(imageData);
        }

        /// <summary>
        /// Replaces the layer's area with the design area of the first flexure entry whose LayerId
        /// equals the layer Id; with no match the area is left as it was. With checkMinArea the
        /// area is at least 0.001 per point: for 4 points and a design area of 0.002, it becomes
        /// max(0.004, 0.002) = 0.004.
        /// </summary>
        private void CorrectReinforcementArea(ReinforcementLayerVM layer, DesignReinforcementResultVM designResultVM, bool checkMinArea)
        {
            FlexureDesignReinforcementAreaVM association =
                designResultVM.FlexureDesignReinforcement.Find(c => c.LayerId == layer.Id);
            if (association != null)
            {
                layer.Area = checkMinArea
                    ? Math.Max(layer.Points.Length * 0.001, association.DesignArea)
                    : association.DesignArea;
            }
        }

        /// <summary>
        /// Same rule as the layer overload, but matched against the shear design list by stirrup
        /// Id.
        /// </summary>
        private void CorrectReinforcementArea(StirrupVM stirrup, DesignReinforcementResultVM designResultVM, bool checkMinArea)
        {
            ShearDesignReinforcementAreaVM association =
                designResultVM.ShearDesignReinforcement.Find(c => c.LayerId == stirrup.Id);
            if (association != null)
            {
                stirrup.Area = checkMinArea
                    ? Math.Max(stirrup.Points.Length * 0.001, association.DesignArea)
                    : association.DesignArea;
            }
        }

        /// <summary>
        /// The label sits at 60 for points below the x axis and at -60 otherwise, as passed to
        /// CreateCircleLabel, so points above and below the axis get their labels on opposite
        /// sides.
        /// </summary>
        protected void LabelReinforcementCircle(SvgScene scene, Point2D point, int LayerId)
        {
            double positionsInDegree = point.Y < 0 ? 60 : -60;
            scene.CreateCircleLabel(
                new VALTETIAStringDoesNotTranslate(LayerId.ToString()),
                                point,
                                positionsInDegree,
                                0.7f,
                                new SvgClassSettingsLabel(ClassValue.reinforcementBarReferenceCircle,
                                                          ClassValue.reinforcementBarReferenceText,
                                                          settings.DimensionLineSetting.DimensionLinePen,
                                                          0.25f
                                ),
                                0.75f);
        }
        #endregion

        /// <summary>
        /// Draws each extreme-stress tuple as a dot of size 0.12 at its point, with its text
        /// aligned to the top of that point, both in black on the localAxis class.
        /// </summary>
        private void PresentExtremeStresses(SvgScene sceneCss, List<Tuple<Point2D, string>> extremeStresses)
        {
            PenSetting penSetting = new PenSetting(Color.Black, 0);

            foreach (Tuple<Point2D, string> tupleItem in extremeStresses)
            {
                sceneCss.CreateDot(tupleItem.Item1, 0.12,
                               new SvgClassSettingsCircle(ClassValue.localAxis, penSetting));
                sceneCss.CreateISvgText(new VALTETIAStringDoesNotTranslate(tupleItem.Item2),
                    tupleItem.Item1,
                    new TextProperties(
                        new SvgClassSettingsText(
                            ClassValue.localAxis,
                            0.2f,
                            penSetting.StrokeColor),
                        SvgCustomText.ETextAlignments.Top,
                        true,
                        0.5f));
            }
        }

        /// <summary>
        /// Treats the values as varying linearly from point1 to point2 and returns the two points
        /// bounding the part of the segment whose values fall in the range, nearer-to-point1 first,
        /// or an empty list. Example: (0,0)→(10,0), values 0→10, range [2,5]: neither endpoint
        /// qualifies, interpolation gives (2,0) and (5,0). With value1 = 3 instead, point1
        /// qualifies, the crossing at 2 lies before point1 and is dropped, and the crossing at 5
        /// gives (20/7,0).
        /// </summary>
        private List<Point2D> GetOrderedIntersectionPoints(Point2D point1, Point2D point2,
            double value1, double value2,
            double valueRange1, double valueRange2)
        {
            List<Point2D> pointsInterSection = new List<Point2D>();

            if (Numeric.IsInInterval(valueRange1, valueRange2, value1, Numeric.EPSILON6))
            {
                pointsInterSection.Add(point1);
            }

            if (Numeric.IsInInterval(valueRange1, valueRange2, value2, Numeric.EPSILON6))
            {
                pointsInterSection.Add(point2);
            }

            // Both endpoints inside the range means the whole segment qualifies and no
            // interpolation is needed.
            if (pointsInterSection.Count == 2)
            {
                FixOrderOfPOints(pointsInterSection, point1);
                return pointsInterSection;
            }

            // The crossing with the first range bound may fall outside the segment, so it is kept
            // only when IsPointOnAbscissa confirms it lies on the segment.
            Point2D interpolatePoint = InterpolatePoint(value1, value2,
                point1, point2, valueRange1);

            if (BoolOperations.IsPointOnAbscissa(point1, point2, interpolatePoint, Numeric.EPSILON6))
            {
                // A crossing equal to a point already found (such as an endpoint that sits exactly
                // on a bound) is not added again; only the first entry is compared.
                if (!pointsInterSection.Any() ||
                    (pointsInterSection.Any() && !pointsInterSection[0].IsEqual(interpolatePoint)))
                {
                    pointsInterSection.Add(interpolatePoint);
                }
            }

            if (pointsInterSection.Count == 2)
            {
                FixOrderOfPOints(pointsInterSection, point1);
                return pointsInterSection;
            }

            interpolatePoint = InterpolatePoint(value1, value2,
                point1, point2, valueRange2);

            if (BoolOperations.IsPointOnAbscissa(point1, point2, interpolatePoint, Numeric.EPSILON6))
            {
                if (!pointsInterSection.Any() ||
                    (pointsInterSection.Any() && !pointsInterSection[0].IsEqual(interpolatePoint)))
                {
                    pointsInterSection.Add(interpolatePoint);
                }
            }

            if (pointsInterSection.Count == 2)
            {
                FixOrderOfPOints(pointsInterSection, point1);
                return pointsInterSection;
            }

            // Fewer than two points, such as a segment that only touches the range at one point or
            // misses it entirely, counts as no intersection.
            return new List<Point2D>();
        }

        /// <summary>
        /// Compares the distances of both points from point1 and swaps them when needed, so the
        /// result runs in the direction from point1 to point2.
        /// </summary>
        private void FixOrderOfPOints(List<Point2D> pointsInterSection, Point2D point1)
        {
            double distanceSqr1 = (pointsInterSection[0] - point1).Length;
            double distanceSqr2 = (pointsInterSection[1] - point1).Length;

            if (distanceSqr1 > distanceSqr2)
            {
                (pointsInterSection[1], pointsInterSection[0]) = (pointsInterSection[0], pointsInterSection[1]);
            }
        }

        /// <summary>
        /// Moves from point1 along the unit direction to point2 by length × (valueRange − value1) /
        /// (value2 − value1). Example: length 10, values 0 and 10, valueRange 2 gives a distance of
        /// 2. Values outside [value1, value2] give points beyond the segment, which callers filter
        /// out.
        /// </summary>
        private Point2D InterpolatePoint(double value1, double value2,
            Point2D point1, Point2D point2,
            double valueRange)
        {
            Vector vector = point2 - point1;
            double lengthOfVector = vector.Length;
            double valueOfLine = value2 - value1;
            double diffValueRange = valueRange - value1;
            double fraction = lengthOfVector / valueOfLine * diffValueRange;
            vector.Normalize();
            Vector scaleVector = vector * fraction;

            return point1 + scaleVector;
        }

        /// <summary>
        /// Scans every inner value of every layer for the extremes, then widens the range so it
        /// always contains zero.
        /// </summary>
        private void GetMinAndMax(Dictionary<int, Dictionary<int, double>> values,
            ref double minValue, ref double maxValue)
        {
            // Seeds both bounds with the first stored value; ElementAt throws if the outer
            // dictionary or its first inner dictionary is empty.
            minValue = values.ElementAt(0).Value.ElementAt(0).Value;
            maxValue = values.ElementAt(0).Value.ElementAt(0).Value;

            foreach (var layerContainer in values)
            {
                foreach (var value in layerContainer.Value.Select(val => val.Value))
                {
                    if (value < minValue)
                    {
                        minValue = value;
                    }

                    if (value > maxValue)
                    {
                        maxValue = value;
                    }
                }
            }

            // Example: values 3..8 give min 0 and max 8; values -5..-1 give min -5 and max 0.
            if (maxValue < 0)
            {
                maxValue = 0;
            }
            if (minValue > 0)
            {
                minValue = 0;
            }
        }

        /// <summary>
        /// Draws the section with the bars involved in the minimum longitudinal spacing check in
        /// dark red, a dimension between DimPoints, and a cut-out detail around the first marked
        /// point. Returns an error string from the helpers when they fail, otherwise the SVG.
        /// </summary>
        public string CreateDetailigRulesMinLongReinfSpacingImage(
            ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            SvgCreatorSetting svgCreatorSetting,
            MinLongReinfSpacingVM minLongSpacingVM,
            double widthHeightRatio)
        {
            // A spacing value that is not positive passes null dimension points, so
            // CreateDimension receives no points to dimension.
            IList<Point2D> dimPoints = Numeric.IsMore(minLongSpacingVM.Value, 0) ? minLongSpacingVM.DimPoints : null;

            var sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
            var svgCreator = new SvgCreator(this.presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);
            var scene = svgCreator.CreateScene(0, 0);

            var presentCrossSectionSetting = new PresentCrossSectionSetting()
            {
                BoundaryPen = this.settings.BoundaryPenThin,
                FillPen = this.settings.BackgroundPen,
            };

            CreateCrossSectionScene(scene, reinforcedCrossSectionVM, presentCrossSectionSetting);

            System.Drawing.Color bonusColor = Color.DarkRed;
            PenSetting penSetting = new PenSetting(bonusColor, 0.1f);
            // Both bar groups are optional and are drawn independently, each with its own
            // diameter.
            if (minLongSpacingVM.Bars != null)
            {
                foreach (var barCentre in minLongSpacingVM.Bars)
                {
                    scene.CreateCircle(barCentre, minLongSpacingVM.BarDiameter,
                       new SvgClassSettingsCircle(ClassValue.localAxis, penSetting, bonusColor));
                }
            }

            if(minLongSpacingVM.SecondItemBars!=null)
            {
                foreach (var barCentre in minLongSpacingVM.SecondItemBars)
                {
                    scene.CreateCircle(barCentre, minLongSpacingVM.SecondBarDiameter,
                       new SvgClassSettingsCircle(ClassValue.localAxis, penSetting, bonusColor));
                }
            }

            // A non-null result is an error message that replaces the image; the cut-out step is
            // then skipped.
            string errorMessage = CreateDimension(reinforcedCrossSectionVM, svgCreator, scene, dimPoints, widthHeightRatio, EnumVariable.As_min, 8);
            if (errorMessage != null)
            {
                return errorMessage;
            }


            // The highlighted point is the first dimension point when there is one, otherwise the
            // first bar; the red circle uses the larger of the two bar diameters so it covers
            // either kind of bar.
            if ((minLongSpacingVM.DimPoints?.Count > 0) || (minLongSpacingVM.Bars?.Count>0))
            {
                Point2D markedPoint = minLongSpacingVM.DimPoints?.Count > 0 ? minLongSpacingVM.DimPoints[0] : minLongSpacingVM.Bars[0];
                scene.CreateCircle(markedPoint, Math.Max(minLongSpacingVM.BarDiameter, minLongSpacingVM.SecondBarDiameter),
                   new SvgClassSettingsCircle(ClassValue.localAxis, penSetting, Color.Red));

                // The cut-out window is given as the marked point plus a point offset by one
                // BarDiameter in x and y, so it extends up and to the right of the mark.
                IList<Point2D> points = new List<Point2D>()
                {
                    markedPoint,
                    new Point2D(markedPoint.X + minLongSpacingVM.BarDiameter, markedPoint.Y + minLongSpacingVM.BarDiameter)
                };

                errorMessage = CreateCutOutScene(svgCreator, reinforcedCrossSectionVM, points, widthHeightRatio, 12);
                if (errorMessage != null)
                {
                    return errorMessage;
                }
            }

            return svgCreator.Create();
        }

        /// <summary>
        /// Draws the section and, for the layer matching both layerId and ownerId with a non-zero
        /// area, a label and a cut-out around its points. Any other case returns the plain section.
        /// </summary>
        public string CreateDetailigRulesExtremeLayerImage(
            ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            SvgCreatorSetting svgCreatorSetting, int layerId, int ownerId, double widthHeightRatio)
        {
            var sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
            var svgCreator = new SvgCreator(this.presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);
            var scene = svgCreator.CreateScene(0, 0);

            var presentCrossSectionSetting = new PresentCrossSectionSetting()
            {
                BoundaryPen = this.settings.BoundaryPenThin,
                FillPen = this.settings.BackgroundPen,
            };

            CreateCrossSectionScene(scene, reinforcedCrossSectionVM, presentCrossSectionSetting);

            // Both Id and OwnerId must match; with no match the image is only the section.
            ReinforcementLayerVM layer = reinforcedCrossSectionVM.ReinforcementLayers.Find(c => c.Id == layerId && c.OwnerId == ownerId);
            if (layer is not null)
            {
                if (layer.Area is not null)
                {
                    // A null or zero area skips the label and cut-out, so the returned image has
                    // no detail view.
                    if (!Numeric.IsZero(layer.Area.Value))
                    {
                        CreateDetailingReinfItemLabel(scene, layer.Points, layer.Id);

                        string errorMessage = CreateCutOutScene(svgCreator, reinforcedCrossSectionVM, layer.Points, widthHeightRatio, 2);
                        if (errorMessage != null)
                        {
                            return errorMessage;
                        }
                    }
                }
            }

            return svgCreator.Create();
        }

        /// <summary>
        /// Draws the section with the shear model item as an additional scene, labels the matching
        /// stirrup and adds a cut-out around the stirrup and the shear item's centre line.
        /// </summary>
        public string CreateDetailigRulesExtremeStirrupImage(
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgCreatorSetting svgCreatorSetting,
            int stirrupId, int ownerId,
            ShearModelItemVM shearItemVM, EnumVariable shearWidthVariable, EnumVariable effectiveHeightVariable,
            double widthHeightRatio)
        {
            var sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
            var svgCreator = new SvgCreator(this.presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);
            var scene = svgCreator.CreateScene(0, 0);


            IList<SvgScene> additionalScenes = null;
            if (shearItemVM != null)
            {
                additionalScenes = new List<SvgScene>();
                // Same boolean arguments as the torsion shear-item variant below, and the reverse
                // of the ones the minimum total shear image passes.
                var shearItemScene = CreateShearItemScene(svgCreator, shearItemVM, false, true, shearWidthVariable, effectiveHeightVariable);
                additionalScenes.Add(shearItemScene);
            }

            var presentCrossSectionSetting = new PresentCrossSectionSetting()
            {
                AdditionalScenes = additionalScenes,
                BoundaryPen = this.settings.BoundaryPenThin,
                FillPen = this.settings.BackgroundPen,

            };

            CreateCrossSectionScene(scene, reinforcedCrossSectionVM, presentCrossSectionSetting);

            var layer = reinforcedCrossSectionVM.Stirrups.Find(c => c.Id == stirrupId && c.OwnerId == ownerId);
            if (layer is not null)
            {
                if (layer.Area is not null)
                {
                    if (!Numeric.IsZero(layer.Area.Value))
                    {
                        CreateDetailingReinfItemLabel(scene, layer.Points, layer.Id);

                        // Copying the stirrup points into a new list lets the centre-line ends be
                        // added without touching layer.Points; both ends must be present for
                        // either to be added.
                        List<Point2D> points = new List<Point2D>(layer.Points);
                        if (shearItemVM != null && shearItemVM.CenterLineBegin!=null && shearItemVM.CenterLineEnd!=null)
                        {
                            points.Add(shearItemVM.CenterLineBegin);
                            points.Add(shearItemVM.CenterLineEnd);
                        }

                        // Without a shear item there is no cut-out, even when the stirrup is found
                        // and labelled.
                        if (additionalScenes != null)
                        {
                            string errorMessage = CreateCutOutScene(svgCreator, reinforcedCrossSectionVM, points, widthHeightRatio, 2);
                            if (errorMessage != null)
                            {
                                return errorMessage;
                            }
                        }
                    }
                }
            }

            return svgCreator.Create();
        }


        /// <summary>
        /// Draws the section with the shear model item as an additional scene and, when that item
        /// exists, a cut-out around its outline.
        /// </summary>
        public string CreateDetailingRulesMinTotalShearAsImage(
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgCreatorSetting svgCreatorSetting,
            ShearModelItemVM shearItemVM, EnumVariable shearWidthVariable, EnumVariable effectiveHeightVariable,
            double widthHeightRatio)
        {
            var sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
            var svgCreator = new SvgCreator(this.presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);
            var scene = svgCreator.CreateScene(0, 0);


            IList<SvgScene> additionalScenes = null;
            if (shearItemVM != null)
            {
                additionalScenes = new List<SvgScene>();
                var shearItemScene = CreateShearItemScene(svgCreator, shearItemVM, true, false, shearWidthVariable, effectiveHeightVariable);
                additionalScenes.Add(shearItemScene);
            }

            var presentCrossSectionSetting = new PresentCrossSectionSetting()
            {
                AdditionalScenes = additionalScenes,
                BoundaryPen = this.settings.BoundaryPenThin,
                FillPen = this.settings.BackgroundPen,
            };

            CreateCrossSectionScene(scene, reinforcedCrossSectionVM, presentCrossSectionSetting);

            // additionalScenes is non-null only when shearItemVM is non-null, which is what makes
            // reading shearItemVM.Outline here possible.
            if (additionalScenes != null)
            {
                string errorMessage = CreateCutOutScene(svgCreator, reinforcedCrossSectionVM, shearItemVM.Outline, widthHeightRatio, 2);
                if (errorMessage != null)
                {
                    return errorMessage;
                }
            }

            return svgCreator.Create();
        }

        /// <summary>
        /// Same as the minimum total shear image except for the boolean arguments passed to
        /// CreateShearItemScene.
        /// </summary>
        public string CreateDetailingRulesMaxTorsionStirrupSpacingImage_ShearItem(
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgCreatorSetting svgCreatorSetting,
            ShearModelItemVM shearItemVM, EnumVariable shearWidthVariable, EnumVariable effectiveHeightVariable,
            double widthHeightRatio)
        {
            var sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
            var svgCreator = new SvgCreator(this.presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);
            var scene = svgCreator.CreateScene(0, 0);

            IList<SvgScene> additionalScenes = null;
            if (shearItemVM != null)
            {
                additionalScenes = new List<SvgScene>();
                var shearItemScene = CreateShearItemScene(svgCreator, shearItemVM, false, true, shearWidthVariable, effectiveHeightVariable);
                additionalScenes.Add(shearItemScene);
            }

            var presentCrossSectionSetting = new PresentCrossSectionSetting()
            {
                AdditionalScenes = additionalScenes,
                BoundaryPen = this.settings.BoundaryPenThin,
                FillPen = this.settings.BackgroundPen,
            };

            CreateCrossSectionScene(scene, reinforcedCrossSectionVM, presentCrossSectionSetting);

            if (additionalScenes != null)
            {
                string errorMessage = CreateCutOutScene(svgCreator, reinforcedCrossSectionVM, shearItemVM.Outline, widthHeightRatio, 2);
                if (errorMessage != null)
                {
                    return errorMessage;
                }
            }

            return svgCreator.Create();
        }

        /// <summary>
        /// Draws the section with the torsion model item's outline, opening and centre line,
        /// relabels each section opening over the section, labels the matching stirrup and always
        /// adds a cut-out around the torsion outline. Returns null without a torsion item.
        /// </summary>
        public string CreateDetailingRulesMaxTorsionStirrupSpacingImage_TorsionItem(
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgCreatorSetting svgCreatorSetting,
            TorsionModelItemVM torsionItemVM, int stirrupId, int ownerId,
            double widthHeightRatio)
        {
            var sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
            var svgCreator = new SvgCreator(this.presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);

            if (torsionItemVM != null)
            {
                var scene = svgCreator.CreateScene(0, 0);
                var additionalScenes = new List<SvgScene>();

                IList<SvgScene> additionalScenes0 = null;

                // The torsion scene fills the outline with the pressure-part colour and then the
                // opening with the background colour, so the opening polygon is drawn over the
                // filled outline.
                SvgScene tscScene = svgCreator.CreateScene();
                tscScene.CreatePolygon(torsionItemVM.Outline, new SvgClassSettingsPolygon(ClassValue.compressedArea, this.settings.BoundaryPen.StrokeColor,
                    1, settings.PressurePartPen.StrokeColor));
                tscScene.CreatePolygon(torsionItemVM.Opening, new SvgClassSettingsPolygon(ClassValue.dimensionLine, this.settings.BoundaryPen.StrokeColor,
                    1, settings.BackgroundPen.StrokeColor));


                var colorLine = Color.DimGray;
                var timeLines = new List<double>() { 0.02 };
                // The centre line is a dim-grey polyline whose pattern list holds the single value
                // 0.02.
                tscScene.CreatePolyLine(torsionItemVM.CenterLine, new SvgClassSettingsPolyLine(ClassValue.dimensionLine, colorLine, 0.5f, timeLines));

                additionalScenes.Add(tscScene);

                additionalScenes0 = new List<SvgScene>();
                SvgScene additionalScene0 = svgCreator.CreateScene();

                // Each opening of each component goes into a second scene passed as
                // PostAdditionalScenes, kept apart from the torsion scene given as
                // AdditionalScenes.
                foreach (var component in reinforcedCrossSectionVM.Components)
                {
                    foreach (var opening in component.Openings)
                    {
                        // An opening that contains another component is drawn only as an outline
                        // polyline; other openings are filled polygons in the background colour.
                        if (opening.ExistComponentInOpening == true)
                        {
                            additionalScene0.CreatePolyLine(opening.Opening,
                                new SvgClassSettingsPolyLine(ClassValue.dimensionLine,
                                    settings.BoundaryPenThin.StrokeColor,
                                    settings.BoundaryPenThin.StrokeWidth));
                        }
                        else
                        {
                            additionalScene0.CreatePolygon(opening.Opening, new SvgClassSettingsPolygon(ClassValue.dimensionLine, this.settings.BoundaryPenThin,
                                settings.BackgroundPen.StrokeColor));
                        }
                    }
                }

                additionalScenes0.Add(additionalScene0);

                var presentCrossSectionSetting = new PresentCrossSectionSetting()
                {
                    AdditionalScenes = additionalScenes,
                    PostAdditionalScenes = additionalScenes0,
                    BoundaryPen = this.settings.BoundaryPenThin,
                    FillPen = this.settings.BackgroundPen,
                };

                CreateCrossSectionScene(scene, reinforcedCrossSectionVM, presentCrossSectionSetting);

                var stirrup = reinforcedCrossSectionVM.Stirrups.Find(c => c.Id == stirrupId && c.OwnerId == ownerId);
                if (stirrup is not null)
                {
                    if (stirrup.Area is not null)
                    {
                        if (!Numeric.IsZero(stirrup.Area.Value))
                        {
                            CreateDetailingReinfItemLabel(scene, stirrup.Points, stirrup.Id);
                        }
                    }
                }

                // The cut-out is made even when no stirrup was labelled, and an error string from
                // it replaces the image.
                string errorMessage = CreateCutOutScene(svgCreator, reinforcedCrossSectionVM, torsionItemVM.Outline, widthHeightRatio, 1.3);
                if (errorMessage != null)
                {
                    return errorMessage;
                }

                return svgCreator.Create();
            }

            return null;
        }
    }
}
