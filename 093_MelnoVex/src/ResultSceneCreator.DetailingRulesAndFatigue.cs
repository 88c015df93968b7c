/*
 * Builds SVG images that illustrate detailing-rule checks, fatigue checks and interaction results
 * on a reinforced cross-section. Each image method creates an SvgCreator scaled by
 * GetSceneScaleNumber and draws the section outline with CreateCrossSectionScene. It then adds
 * marks such as bar circles, stirrup reference labels, dimension lines or text. Detailing images
 * go through CreateDimension and CreateCutOutScene, which may return a string cropped to a window
 * around the dimensioned points; a null from them means the full svgCreator.Create() output is
 * returned instead. Fatigue and interaction images collect extra scenes and hand them to
 * CreateResponseResultImage or to the cross-section settings.
 */
using MelnoVex.Results;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using static MelnoVex.ResultSceneCreator;
using static MelnoVex.SvgScene;
using System.Windows;

namespace MelnoVex
{
    public partial class ResultSceneCreator
    {
        //Detailing
        public string CreateDetailigRulesTorsionLongReinfNotCornerImage(ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgCreatorSetting svgCreatorSetting, MaxTorsionLongReinfDistanceECVM maxLongDistVM, double widthHeightRatio)
        {
            double sceneScale = GetSceneScaleNumber(reinforcedCrossSectionVM);
            SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScale);
            // The scene is created at origin (0, 0), and the outline, cross mark, bar circles and
            // label are all drawn into it, so they share one coordinate system.
            MelnoVex.SvgScene sceneCss = svgCreator.CreateScene(0, 0);

            PresentCrossSectionSetting presentCrossSectionSetting = new PresentCrossSectionSetting();
            presentCrossSectionSetting.BoundaryPen = settings.BoundaryPenThin;
            presentCrossSectionSetting.FillPen = settings.BackgroundPen;
            this.CreateCrossSectionScene(sceneCss, reinforcedCrossSectionVM, presentCrossSectionSetting);

            // The stirrup is matched on both Id and OwnerId, so equal ids under different owners
            // are not confused; if nothing matches, Find yields null and no label is drawn.
            StirrupVM stirrupVM = reinforcedCrossSectionVM.Stirrups.Find(c => c.Id == maxLongDistVM.IdCompoment && c.OwnerId == maxLongDistVM.OwnerId);
            if (stirrupVM != null)
            {
                if (stirrupVM.Area.HasValue)
                {
                    // A label is drawn only for a stirrup whose Area has a value that is not zero;
                    // a null or zero area leaves the stirrup unlabelled.
                    if (!Numeric.IsZero(stirrupVM.Area.Value))
                    {
                        CreateDetailingReinfItemLabel(sceneCss, stirrupVM.Points, stirrupVM.Id);
                    }
                }
            }

            // Both error inputs must be present; otherwise no error marks are drawn and the full
            // uncropped image is returned.
            if (maxLongDistVM.ErrBarsPoint != null && maxLongDistVM.ErrCornerPoint != null)
            {
                sceneCss.CreateCrossMark(maxLongDistVM.ErrCornerPoint, new SvgClassSettingsLine(ClassValue.dimensionLine, Color.Red), 0.8f);
                // The corner is the first cut-out point, so any crop made from this list contains
                // the marked corner.
                List<Point2D> cutOutPoints = new List<Point2D>() { maxLongDistVM.ErrCornerPoint };

                if (maxLongDistVM.ErrBarsPoint.Any())
                {
                    // The reference distance runs from the corner to the last bar in the list;
                    // bars closer than 66% of it join the cut-out, e.g. a last bar 0.30 away
                    // admits bars within 0.198.
                    double minDist = maxLongDistVM.ErrCornerPoint.GetDistanceToPoint(maxLongDistVM.ErrBarsPoint.Last());
                    Color cL = Color.DarkRed;
                    var barPen = new PenSetting(cL, 0.1f);
                    double diameter = 0.02;
                    foreach (var point in maxLongDistVM.ErrBarsPoint)
                    {
                        // Every error bar is drawn with the fixed diameter of 0.02 and a dark red
                        // pen, whatever its real size.
                        sceneCss.CreateCircle(point, diameter, new SvgClassSettingsCircle(ClassValue.localAxis, barPen, cL));
                        if (point.GetDistanceToPoint(maxLongDistVM.ErrCornerPoint) < minDist * 0.66)
                        {
                            cutOutPoints.Add(point);
                        }
                    }
                    // The dimension runs from the corner to the first listed bar, with a crop
                    // factor of 8.0.
                    var dimPoints = new List<Point2D>() { maxLongDistVM.ErrCornerPoint, maxLongDistVM.ErrBarsPoint.First() };
                    string result = this.CreateDimension(reinforcedCrossSectionVM, svgCreator, sceneCss, dimPoints, widthHeightRatio, EnumVariable.VariableDesignDistance, 8.0);
                    // A cropped image from CreateDimension is returned at once, so the cut-out
                    // list built above is then not used.
                    if (result != null)
                    {
                        return result;
                    }
                }

                // Reached when the bar list is empty or when CreateDimension produced no crop; the
                // default factor of 2.0 applies.
                string resultCutOutScene = CreateCutOutScene(svgCreator, reinforcedCrossSectionVM, cutOutPoints, widthHeightRatio);
                if (resultCutOutScene != null)
                {
                    return resultCutOutScene;
                }
            }

            // Fallback when no crop was possible: the whole scene, uncropped.
            return svgCreator.Create();
        }

        public string CreateDetailigRulesMaxTorsionLongReinfDistanceImage(ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgCreatorSetting svgCreatorSetting, MaxTorsionLongReinfDistanceECVM maxLongDistVM, double widthHeightRatio)
        {
            double sceneScale = GetSceneScaleNumber(reinforcedCrossSectionVM);
            SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScale);
            SvgScene sceneCss = svgCreator.CreateScene(0, 0);

            PresentCrossSectionSetting presentCrossSectionSetting = new PresentCrossSectionSetting();
            presentCrossSectionSetting.BoundaryPen = settings.BoundaryPenThin;
            presentCrossSectionSetting.FillPen = settings.BackgroundPen;
            this.CreateCrossSectionScene(sceneCss, reinforcedCrossSectionVM, presentCrossSectionSetting);

            //Bars
            foreach (var layerBar in maxLongDistVM.LayersBars.Where(c => c.Bars != null))
            {
                // Only layers whose Bars list is not null are drawn, each bar at its layer's
                // diameter with the standard bar pen.
                foreach (var point in layerBar.Bars)
                {
                    sceneCss.CreateCircle(point, layerBar.BarDiameter, new SvgClassSettingsCircle(ClassValue.reinforcementBar, settings.BarPen, settings.BarPen.StrokeColor));
                }
            }

            // ReferenceLine
            StirrupVM stirrupVM = reinforcedCrossSectionVM.Stirrups.Find(c => c.Id == maxLongDistVM.IdCompoment && c.OwnerId == maxLongDistVM.OwnerId);
            if (stirrupVM != null)
            {
                if (stirrupVM.Area.HasValue)
                {
                    if (!Numeric.IsZero(stirrupVM.Area.Value))
                    {
                        // Same stirrup label rule as in the corner image: a matching stirrup with
                        // a non-zero area.
                        CreateDetailingReinfItemLabel(sceneCss, stirrupVM.Points, stirrupVM.Id);
                    }
                }
            }

            // The distance is shown only for a positive Value with LimitPoints present; otherwise
            // the full image is returned.
            if (Numeric.IsMore(maxLongDistVM.Value, 0.0) && maxLongDistVM.LimitPoints != null)
            {
                // The two limiting bars are outlined in red only when there are exactly two limit
                // points and both diameters are positive.
                if (maxLongDistVM.LimitPoints.Count == 2)
                {
                    if (Numeric.IsMore(maxLongDistVM.BarDiameter1, 0.0) && Numeric.IsMore(maxLongDistVM.BarDiameter2, 0.0))
                    {
                        Color cL = Color.Red;
                        var barPen = new PenSetting(cL, 0.1f);
                        sceneCss.CreateCircle(maxLongDistVM.LimitPoints[0], maxLongDistVM.BarDiameter1, new SvgClassSettingsCircle(ClassValue.localAxis, barPen, cL));
                        sceneCss.CreateCircle(maxLongDistVM.LimitPoints[1], maxLongDistVM.BarDiameter2, new SvgClassSettingsCircle(ClassValue.localAxis, barPen, cL));
                    }
                }

                // The crop factor grows with the spacing but never drops below 8, e.g. Value 0.35
                // gives max(8, 3.5) = 8 and Value 1.2 gives 12.
                double cutOutWidthCoeff = Math.Max(8.0, maxLongDistVM.Value / 0.1);
                // With fewer than two limit points CreateDimension draws nothing and returns null,
                // which leads to the full image.
                string result = this.CreateDimension(reinforcedCrossSectionVM, svgCreator, sceneCss, maxLongDistVM.LimitPoints, widthHeightRatio, EnumVariable.VariableDesignDistance, cutOutWidthCoeff);
                if (result != null)
                {
                    return result;
                }
            }

            return svgCreator.Create();
        }

        public string CreateDetailigRulesMinDuctDistanceImage(ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgCreatorSetting svgCreatorSetting, MinDuctSpacingECVM minDuctDistVM, double widthHeightRatio)
        {
            double sceneScale = GetSceneScaleNumber(reinforcedCrossSectionVM);
            SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScale);
            SvgScene sceneCss = svgCreator.CreateScene(0, 0);

            PresentCrossSectionSetting presentCrossSectionSetting = new PresentCrossSectionSetting();
            presentCrossSectionSetting.BoundaryPen = settings.BoundaryPenThin;
            presentCrossSectionSetting.FillPen = settings.BackgroundPen;
            CreateCrossSectionScene(sceneCss, reinforcedCrossSectionVM, presentCrossSectionSetting);

            // The dimension always spans exactly the two duct points, DimPoint1 to DimPoint2.
            IList<Point2D> dimPoints = new List<Point2D>() { minDuctDistVM.DimPoint1, minDuctDistVM.DimPoint2 };
            IList<double> values = new List<double>() { minDuctDistVM.Value };
            DimensionLineSetting dimLineSetting = new DimensionLineSetting(ClassValue.dimensionLine, ClassValue.dimensionText,
                settings.DimensionLineSetting.DimensionLinePen, settings.DimensionLineSetting.FontSize, EPresentedStrings.Value, EnumVariable.VariableDistance);
            sceneCss.CreateDimensionLine(variables, dimPoints, SvgScene.EDimensionLineType.General, dimLineSetting, 0.0, false, values);

            // This is a unit vector along the dimension scaled to four duct diameters, used to
            // push both ends outward, e.g. a diameter of 0.05 extends each end by 0.2.
            Vector vec = BoolOperations.GetUnitVector(dimPoints[0], dimPoints[dimPoints.Count -1]) * minDuctDistVM.DuctDiameter * 4.0;
            IList<Point2D> cutOutPoints = new List<Point2D>() { new Point2D(dimPoints[0].X - vec.X, dimPoints[0].Y - vec.Y), 
                new Point2D(dimPoints[dimPoints.Count - 1].X + vec.X, dimPoints[dimPoints.Count -1].Y + vec.Y) };
            // The extended pair is cropped with factor 4.0; a null result, such as from a
            // non-positive ratio, falls back to the full image.
            string resultCutOutScene = CreateCutOutScene(svgCreator, reinforcedCrossSectionVM, cutOutPoints, widthHeightRatio, 4.0);
            if (resultCutOutScene != null)
            {
                return resultCutOutScene;
            }

            return svgCreator.Create();
        }

        public string CreateDetailigRulesColumnMaxLongReinfDistanceImage(ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgCreatorSetting svgCreatorSetting, MaxColumnLongReinfDistanceECVM maxLongDistVM, double widthHeightRatio)
        {
            // A Value that is zero or negative yields null dimension points, so the image shows
            // only the bars with no dimension and no crop.
            IList<Point2D> dimPoints = Numeric.IsMore(maxLongDistVM.Value, 0.0) ? maxLongDistVM.DimPoints : null;

            IList<KeyValuePair<Point2D, double>> bars = new List<KeyValuePair<Point2D, double>>();
            if (maxLongDistVM.Bars != null)
            {
                // Every bar is paired with the same BarDiameter.
                foreach (var point in maxLongDistVM.Bars)
                {
                    bars.Add(new KeyValuePair<Point2D, double>(point, maxLongDistVM.BarDiameter));
                }
            }
            return this.CreateDetailigRulesLongReinfSpacingImage(reinforcedCrossSectionVM, svgCreatorSetting, bars, dimPoints, widthHeightRatio, EnumVariable.VariableDesignDistance);
        }

        /// <summary>
        /// Computes the bounding box of the points and returns its centre and an equivalent width
        /// through the ref parameters.
        /// </summary>
        private bool GetCutOutData(IList<Point2D> points, double widthHeightRatio, ref Point2D middlePoint, ref double cutOutWidth)
        {
            // An empty list returns false and leaves middlePoint and cutOutWidth as the caller set
            // them.
            if (points.Count < 1)
            {
                return false;
            }

            double minXPoint = points.Min(c => c.X);
            double maxXPoint = points.Max(c => c.X);
            double minYPoint = points.Min(c => c.Y);
            double maxYPoint = points.Max(c => c.Y);
            middlePoint = new Point2D((minXPoint + maxXPoint) / 2.0, (minYPoint + maxYPoint) / 2.0);

            // Height is converted to width through the ratio so tall boxes still get room, e.g. a
            // box 0.2 wide and 0.5 high with ratio 1.5 gives max(0.2, 0.75) = 0.75.
            cutOutWidth = Math.Max(maxXPoint - minXPoint, (maxYPoint - minYPoint) * widthHeightRatio);

            // Returns false when all points coincide, because the width is then zero.
            return Numeric.IsMore(cutOutWidth, 0.0);
        }

        internal string CreateCutOutScene(SvgCreator svgCreator, ReinforcedCrossSectionVM crossSectionVM, IList<Point2D> points, double widthHeightRatio, double cutOutWidthCoeff = 2.0)
        {
            Point2D middlePoint = null;
            double cutOutWidth = 0.0;
            // A ratio that is not positive skips the crop entirely.
            if (Numeric.IsMore(widthHeightRatio, 0.0) &&  GetCutOutData(points, widthHeightRatio, ref middlePoint, ref cutOutWidth))
            {
                // The box width is scaled by the factor and then capped at the section's full
                // width, e.g. 0.75 × 2 = 1.5 against a 1.2 wide section gives 1.2.
                double width = Math.Min(cutOutWidth * cutOutWidthCoeff, crossSectionVM.RightTopPoint.X - crossSectionVM.LeftBottomPoint.X);
                return svgCreator.Create(middlePoint, width);
            }
            // A null return tells callers to fall back to their uncropped image.
            return null;
        }

        internal void CreateDetailingReinfItemLabel(SvgScene sceneCss, Points2dArrayVM points, int id)
        {
            float lineWidth = 1.0F;
            bool arrowBegin = true;
            Color cL = Color.DarkRed;
            // The reference polyline is drawn in dark red with an arrowhead at its first point.
            sceneCss.CreatePolyLine(points, new SvgClassSettingsPolyLine(ClassValue.dimensionLine, cL, lineWidth), arrowBegin);

            // The label sits at the rightmost point; if several points share that X, Find takes
            // the first one.
            double labelPointX = points.Max(c => c.X);
            Point2D labelPoint = points.Find(c => Numeric.AreEquals(c.X, labelPointX));

            // A positive Y pushes the label up by 60 and any other Y, including 0, pushes it down
            // by 60.
            double labelOffset = labelPoint.Y > 0 ? 60.0 : -60.0;
            sceneCss.CreateCircleLabel(new VALTETIAStringDoesNotTranslate(id.ToString()), labelPoint, labelOffset, 0.7f,
                            new SvgClassSettingsLabel(ClassValue.reinforcementBarReferenceCircle, ClassValue.reinforcementBarReferenceText, settings.DimensionLineSetting.DimensionLinePen, 0.25f),
                            0.75f);
        }

        internal string CreateDetailigRulesLongReinfSpacingImage(ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgCreatorSetting svgCreatorSetting, 
            IList<KeyValuePair<Point2D, double>> bars, IList<Point2D> dimPoints, double widthHeightRatio, EnumVariable valueVariable)
        {
            double sceneScale = GetSceneScaleNumber(reinforcedCrossSectionVM);
            SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScale);
            SvgScene sceneCss = svgCreator.CreateScene(0, 0);

            PresentCrossSectionSetting presentCrossSectionSetting = new PresentCrossSectionSetting();
            presentCrossSectionSetting.BoundaryPen = settings.BoundaryPenThin;
            presentCrossSectionSetting.FillPen = settings.BackgroundPen;
            CreateCrossSectionScene(sceneCss, reinforcedCrossSectionVM, presentCrossSectionSetting);

            //Bars
            {
                Color cL = Color.DarkRed;
                var barPen = new PenSetting(cL, 0.1f);
                // Each pair holds a bar centre as Key and its diameter as Value; an empty list
                // draws no bars.
                foreach (var keyValue in bars)
                {
                    sceneCss.CreateCircle(keyValue.Key, keyValue.Value, new SvgClassSettingsCircle(ClassValue.localAxis, barPen, cL));
                }
            }

            // The default factor of 8.0 applies; null or single dimension points leave the
            // uncropped image.
            string result = this.CreateDimension(reinforcedCrossSectionVM, svgCreator, sceneCss, dimPoints, widthHeightRatio, valueVariable);
            if (result != null)
            {
                return result;
            }

            return svgCreator.Create();
        }

        public string CreateDetailigRulesConcreteCover(ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgCreatorSetting svgCreatorSetting,
            List<Point2D> dimPoints, double widthHeightRatio)
        {
            double sceneScale = GetSceneScaleNumber(reinforcedCrossSectionVM);
            SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScale);
            SvgScene sceneCss = svgCreator.CreateScene(0, 0);

            PresentCrossSectionSetting presentCrossSectionSetting = new PresentCrossSectionSetting();
            presentCrossSectionSetting.BoundaryPen = settings.BoundaryPenThin;
            presentCrossSectionSetting.FillPen = settings.BackgroundPen;
            CreateCrossSectionScene(sceneCss, reinforcedCrossSectionVM, presentCrossSectionSetting);

            // Concrete cover is dimensioned as a plain distance, not a design distance, with the
            // default factor of 8.0.
            string result = this.CreateDimension(reinforcedCrossSectionVM, svgCreator, sceneCss, dimPoints, widthHeightRatio, EnumVariable.VariableDistance);
            if (result != null)
            {
                return result;
            }

            return svgCreator.Create();
        }

        internal string CreateDimension(ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgCreator svgCreator, SvgScene sceneCss,
            IList<Point2D> dimPoints, double widthHeightRatio, EnumVariable valueVariable, double cutOutWidthCoeff = 8.0)
        {
            // At least two points are needed; otherwise nothing is drawn and null is returned.
            if (dimPoints != null && dimPoints.Count > 1)
            {
                DimensionLineSetting dimLineSetting = new DimensionLineSetting(ClassValue.dimensionLine, ClassValue.dimensionText,
                    settings.DimensionLineSetting.DimensionLinePen, settings.DimensionLineSetting.FontSize, EPresentedStrings.Value, valueVariable);
                // The dimension line passes through every point, but only the first and last
                // points shape the crop below.
                sceneCss.CreateDimensionLine(variables, dimPoints, SvgScene.EDimensionLineType.General, dimLineSetting, 0.0);

                // A 0.1-long unit step along the first-to-last direction widens the crop a little
                // past both ends.
                Vector vec = BoolOperations.GetUnitVector(dimPoints[0], dimPoints[dimPoints.Count - 1]) * 0.1;
                // The first point is moved back and the last point forward, e.g. points (0,0) and
                // (1,0) become (-0.1,0) and (1.1,0).
                IList<Point2D> cutOutPoints = new List<Point2D>() { new Point2D(dimPoints[0].X - vec.X, dimPoints[0].Y - vec.Y),
                new Point2D(dimPoints[dimPoints.Count - 1].X + vec.X, dimPoints[dimPoints.Count - 1].Y + vec.Y) };
                string resultCutOutScene = CreateCutOutScene(svgCreator, reinforcedCrossSectionVM, cutOutPoints, widthHeightRatio, cutOutWidthCoeff);
                if (resultCutOutScene != null)
                {
                    return resultCutOutScene;
                }
            }
            return null;
        }

        internal MelnoVex.SvgScene CreateShearItemScene(SvgCreator svgCreator, ShearModelItemVM shearItemVM, bool bwDimLine,
            bool effectiveHeightDimLine, EnumVariable shearWidthVariable, EnumVariable effectiveHeightVariable)
        {
            // The scene is created without an origin, and callers add it as an extra scene to a
            // larger image.
            MelnoVex.SvgScene sceneCss = svgCreator.CreateScene();
            // The outline is filled with the pressure-part colour and stroked with the boundary
            // colour.
            sceneCss.CreatePolygon(shearItemVM.Outline, new SvgClassSettingsPolygon(ClassValue.compressedArea, settings.BoundaryPen.StrokeColor, 1f, settings.PressurePartPen.StrokeColor));

            Color cLines = Color.DimGray;
            if (shearItemVM.CenterLineBegin != null && shearItemVM.CenterLineEnd != null)
            {
                // The centre line is drawn dashed, using the single dash value 0.02.
                List<double> lines = new List<double>() { 0.02 };
                sceneCss.CreateLine(shearItemVM.CenterLineBegin, shearItemVM.CenterLineEnd, new SvgClassSettingsLine(ClassValue.localAxis, cLines, 0.5f, lines));
            }

            // With exactly one width line, that line is dimensioned with the whole Bw value under
            // the given variable.
            if (bwDimLine && shearItemVM.BwLines.Count == 1)
            {
                Line2D line = shearItemVM.BwLines[0];
                List<double> xLines = new List<double>() { 0.005 };
                sceneCss.CreateLine(line.Point1, line.Point2, new SvgClassSettingsLine(ClassValue.localAxis, cLines, 0.5f, xLines));
                CreateShearDimensionLine(sceneCss, line.Point1, line.Point2, shearItemVM.Bw, shearWidthVariable);
            }
            else if (bwDimLine && shearItemVM.BwLines.Count > 1)
            {
                // With several width lines, each one gets an indexed variable from
                // GetIndexedBwDependentValue, and the total Bw is then written as text under the
                // sum variable.
                List<double> xLines = new List<double>() { 0.005 };
                for (int i = 0; i < shearItemVM.BwLines.Count; ++i)
                {
                    Line2D line = shearItemVM.BwLines[i];
                    sceneCss.CreateLine(line.Point1, line.Point2, new SvgClassSettingsLine(ClassValue.localAxis, cLines, 0.5f, xLines));
                    DependentValue bw = GetIndexedBwDependentValue(i, shearWidthVariable);
                    CreateShearDimensionLine(sceneCss, line.Point1, line.Point2, shearItemVM.Bw, bw, EPresentedStrings.Value, false);
                }

                // Strut widths use the strut sum variable and every other width variable uses the
                // general sum.
                EnumVariable sumVariable = shearWidthVariable == EnumVariable.VariableShearWidthStrut ? EnumVariable.VariableShearWidthStrutSum : EnumVariable.VariableShearWidthSum;
                AddBwSumTextToScene(sceneCss, shearItemVM.Bw, sumVariable);
            }

            if (effectiveHeightDimLine && shearItemVM.DimensionDPointBegin != null && shearItemVM.DimensionDPointEnd != null)
            {
                // The effective height dimension needs both D points as well as the flag.
                CreateShearDimensionLine(sceneCss, shearItemVM.DimensionDPointBegin, shearItemVM.DimensionDPointEnd, shearItemVM.D, effectiveHeightVariable);
            }

            // The H dimension is drawn along the centre line only when H is positive and both
            // centre-line points exist.
            if (Numeric.IsMore(shearItemVM.H, 0.0) && shearItemVM.CenterLineBegin != null && shearItemVM.CenterLineEnd != null)
            {
                CreateShearDimensionLine(sceneCss, shearItemVM.CenterLineBegin, shearItemVM.CenterLineEnd, shearItemVM.H, EnumVariable.VariableWidth);
            }

            if (bwDimLine && shearItemVM.BwLines.Count > 1)
            {
                EnumVariable sumVariable = shearWidthVariable == EnumVariable.VariableShearWidthStrut ? EnumVariable.VariableShearWidthStrutSum : EnumVariable.VariableShearWidthSum;
                AddBwSumTextToScene(sceneCss, shearItemVM.Bw, sumVariable);
            }

            return sceneCss;
        }

        public void CreateDetailigRulesMinPreTendonSpacingImage(ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgCreatorSetting svgCreatorSetting, 
            MinSpacingPreTendonsAASHTOVM minTensonSpacingVM, double widthHeightRatio)
        {
            // As with column spacing, a Value that is not positive drops the dimension so only the
            // tendons are drawn.
            IList<Point2D> dimPoints = Numeric.IsMore(minTensonSpacingVM.Value, 0.0) ? minTensonSpacingVM.DimPoints : null;

            IList<KeyValuePair<Point2D, double>> bars = new List<KeyValuePair<Point2D, double>>();
            // Tendons are drawn only when exactly two are given, each with its own diameter.
            if (minTensonSpacingVM.Bars != null && minTensonSpacingVM.Bars.Count == 2)
            {
                bars.Add(new KeyValuePair<Point2D, double>(minTensonSpacingVM.Bars[0], minTensonSpacingVM.DiameterTendon1));
                bars.Add(new KeyValuePair<Point2D, double>(minTensonSpacingVM.Bars[1], minTensonSpacingVM.DiameterTendon2));
            }
            this.CreateDetailigRulesLongReinfSpacingImage(reinforcedCrossSectionVM, svgCreatorSetting, bars, dimPoints, widthHeightRatio, EnumVariable.VariableDistance);
        }

        //Fatigue
        public virtual string CreateFatigueResultImage(InputDataContainer inputDataContainer, List<Point2D> fibreStateCrackedPoints)
        {
            double sceneScale = GetSceneScaleNumber(inputDataContainer.ReinforcedCrossSectionVM);
            SvgCreator svgCreator = new SvgCreator(presSetting, inputDataContainer.SvgCreatorSetting, documentPicturesDictionary, sceneScale);

            IList<SvgScene> additionalScenes = null;
            // Cracked-fibre scenes are built only when there are cracked points; otherwise null is
            // passed as the extra scenes.
            if (fibreStateCrackedPoints != null && fibreStateCrackedPoints.Count > 0)
            {
                additionalScenes = new List<SvgScene>();
                this.CreateSceneCrackedFibfres(inputDataContainer.ReinforcedCrossSectionVM, inputDataContainer.SvgCreatorSetting, fibreStateCrackedPoints, additionalScenes);
            }
            return this.CreateResponseResultImage(new ImageData(svgCreator, inputDataContainer.ReinforcedCrossSectionVM, inputDataContainer.ResponseResultVM),
                additionalScenes, null, null, null, true);
        }

        public string CreateCrossSectionFatigueEcCheck(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseResultVM baseResultVM)
        {
            // Results of any other type produce null rather than an image.
            if (!(baseResultVM is FatigueResultEcVm fatigueResultECVM))
            {
                return null;
            }

            double sceneScale = GetSceneScaleNumber(reinforcedCrossSectionVM);
            SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScale);
            IList<SvgScene> additionalScenes = new List<SvgScene>();

            // The shear model is overlaid only when the extreme result is the shear strut, and it
            // has no width or height dimension lines.
            if (fatigueResultECVM.ShearItemVM != null && fatigueResultECVM.ExtremeUCResType == EFatiguePresentations.ShearStruct)
            {
                MelnoVex.SvgScene sceneCssShear = this.CreateShearItemScene(svgCreator, fatigueResultECVM.ShearItemVM, false, false, EnumVariable.VariableUsedShearWidth, EnumVariable.VariableUsedDistance);
                additionalScenes.Add(sceneCssShear);
            }

            // The concrete marker is added whenever a concrete intermediate result exists,
            // whatever the extreme type.
            ConcreteText(fatigueResultECVM, svgCreator, additionalScenes);

            // Only the first reinforcement result is used, and it is labelled only when
            // reinforcement is the extreme type.
            ReinforcemenFatigueBarData reinforcement = fatigueResultECVM.ReinforcementIntermediateResults.FirstOrDefault();
            if (reinforcement != null)
            {
                if (fatigueResultECVM.ExtremeUCResType == EFatiguePresentations.Reinforcement)
                {
                    // The layer is matched on both the extreme component id and its owner id; a
                    // layer without points gets no label.
                    ReinforcementLayerVM reinforcementLayerVM = reinforcedCrossSectionVM.ReinforcementLayers.Find(x => x.Id == reinforcement.Data.IdExtremeComponent && x.OwnerId == reinforcement.Data.IdOwnerExtreme);
                    if (reinforcementLayerVM != null && reinforcementLayerVM.Points.Count > 0)
                    {
                        Point2D labelPoint = reinforcementLayerVM.Points[0];
                        // The label goes 120 below for a negative Y and 120 above otherwise, so Y
                        // equal to 0 goes up.
                        double labelOffset = labelPoint.Y < 0 ? -120.0 : 120.0;
                        MelnoVex.SvgScene sceneCssReinforcementLabel = svgCreator.CreateScene();
                        sceneCssReinforcementLabel.CreateLineLabel(reinforcementLayerVM.Name, labelPoint, labelOffset, 0.8f,
                            new SvgClassSettingsLabel(ClassValue.reinforcementBarReferenceLine, ClassValue.reinforcementBarReferenceText, settings.DimensionLineSetting.DimensionLinePen, 0.25f), 0.75f);
                        additionalScenes.Add(sceneCssReinforcementLabel);
                    }
                }
            }

            TendonFatigueData tendonClassLimits = fatigueResultECVM.TendonIntermediateResults.FirstOrDefault();
            if (tendonClassLimits != null)
            {
                if (fatigueResultECVM.ExtremeUCResType == EFatiguePresentations.Tendon)
                {
                    // The tendon is looked up from the tendon result; a null lookup means no
                    // label.
                    TendonVM tendonVM = reinforcedCrossSectionVM.GetTendonVM4Fatigue(tendonClassLimits);
                    if (tendonVM != null)
                    {
                        Point2D labelPoint = tendonVM.Centre;
                        // Tendon labels use a smaller offset of 60, with the same sign rule by Y.
                        double labelOffset = labelPoint.Y < 0 ? -60.0 : 60.0;
                        MelnoVex.SvgScene sceneCss = svgCreator.CreateScene();
                        sceneCss.CreateLineLabel(tendonVM.Name, labelPoint, labelOffset, 0.8f,
                            new SvgClassSettingsLabel(ClassValue.reinforcementBarReferenceLine, ClassValue.reinforcementBarReferenceText, 
                            settings.DimensionLineSetting.DimensionLinePen, 0.25f), 0.75f);
                        additionalScenes.Add(sceneCss);
                    }
                }
            }

            // The cross-section scene is built last, and the collected overlays are passed in
            // through its settings rather than drawn separately.
            MelnoVex.SvgScene sceneCssCrosSection = svgCreator.CreateScene(0, 0);
            PresentCrossSectionSetting presentCrossSectionSetting = new PresentCrossSectionSetting();
            presentCrossSectionSetting.AdditionalScenes = additionalScenes;
            this.CreateCrossSectionScene(sceneCssCrosSection, reinforcedCrossSectionVM, presentCrossSectionSetting);

            return svgCreator.Create();
        }

        private static void ConcreteText(FatigueResultEcVm fatigueResultECVM, SvgCreator svgCreator, IList<SvgScene> additionalScenes)
        {
            // Only the first concrete result is marked.
            ConcreteData concreteDataVM = fatigueResultECVM.ConcreteIntermediateResults.FirstOrDefault();
            if (concreteDataVM != null)
            {
                MelnoVex.SvgScene sceneCss = svgCreator.CreateScene();
                var penIPE = new PenSetting(Color.Black, 0.0F);
                // A black dot of size 0.12 marks the concrete point, and the text " V1" is placed
                // at the same point, aligned to the top.
                sceneCss.CreateDot(concreteDataVM.Data.Point, 0.12, new SvgClassSettingsCircle(ClassValue.localAxis, penIPE));
                
                VALTETIAString str = new VALTETIAStringDoesNotTranslate(" V1");
                sceneCss.CreateISvgText(str, concreteDataVM.Data.Point, new TextProperties(new SvgClassSettingsText(ClassValue.localAxis, 0.2f, penIPE.StrokeColor),
                    SvgCustomText.ETextAlignments.Top, true, 0.5f, 0.0), true);
                additionalScenes.Add(sceneCss);
            }
        }

        public virtual string CreateFatigueStressRangeImage(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            FatigueResultAASHTOVM fatigueModelVM, bool maxRange)
        {
            double sceneScale = GetSceneScaleNumber(reinforcedCrossSectionVM);
            SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScale);

            IList<SvgScene> additionalScenes = null;
            // Cracked fibres come from the model itself here, unlike CreateFatigueResultImage,
            // which receives them as a parameter.
            if (fatigueModelVM.FibreStateCrackedPoints != null && fatigueModelVM.FibreStateCrackedPoints.Count > 0)
            {
                additionalScenes = new List<SvgScene>();
                this.CreateSceneCrackedFibfres(reinforcedCrossSectionVM, svgCreatorSetting, fatigueModelVM.FibreStateCrackedPoints, additionalScenes);
            }

            // The flag picks between the maximum and minimum stress-range responses.
            if (maxRange)
            {
                if (fatigueModelVM.ResponseResultDeltaFTHMax.IncrementPlaneOfStrain != null)
                {
                    return this.CreateResponseResultImage(new ImageData(svgCreator, reinforcedCrossSectionVM, fatigueModelVM.ResponseResultDeltaFTHMax),
                        additionalScenes, null, null, null, true);
                }
            }
            else
            {
                if (fatigueModelVM.ResponseResultDeltaFTHMin.IncrementPlaneOfStrain != null)
                {
                    return this.CreateResponseResultImage(new ImageData(svgCreator, reinforcedCrossSectionVM, fatigueModelVM.ResponseResultDeltaFTHMin),
                        additionalScenes, null, null, null, true);
                }
            }

            // Null when the chosen response has no increment plane of strain.
            return null;
        }

        //Interaction
        public virtual string CreateInteractionResultImage(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseResultVM baseResultVM)
        {
            double sceneScale = GetSceneScaleNumber(reinforcedCrossSectionVM);
            SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScale);

            // The cast yields null for other result types, and the null-conditional check below
            // then skips the response image.
            var resultEC23VM = (baseResultVM as InteractionResultVM);

            IList<SvgScene> additionalScenes = null;

            // The response image is drawn only when the result matched and its response has an
            // increment plane of strain.
            if (resultEC23VM?.ResponseResult.IncrementPlaneOfStrain != null)
            {
                return this.CreateResponseResultImage(new ImageData(svgCreator, reinforcedCrossSectionVM, resultEC23VM.ResponseResult), 
                    null, additionalScenes, this.settings.BoundaryPenThin, null, true);
            }

            // Otherwise the creator output is returned, with no scene drawn by this method.
            return svgCreator.Create();
        }

        //Interaction
        public virtual string CreateInteractionResultEC23Image(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseResultVM baseResultVM)
        {
            double sceneScale = GetSceneScaleNumber(reinforcedCrossSectionVM);
            SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScale);

            var resultEC23VM = (baseResultVM as InteractionResultEC23VM);

            IList<SvgScene> additionalScenes = null;

            // Same gate as CreateInteractionResultImage, applied to the EC23 result type.
            if (resultEC23VM?.ResponseResult.IncrementPlaneOfStrain != null)
            {
                // The last argument is false when any table row reports a failed shear or torsion
                // iteration; a null table counts as no failure, which gives true.
                return this.CreateResponseResultImage(new ImageData(svgCreator, reinforcedCrossSectionVM, resultEC23VM.ResponseResult), 
                    null, additionalScenes, this.settings.BoundaryPenThin, null, 
                    !(resultEC23VM.ResultTable?.Any(r => r.ShearIterationFailed || r.TorsionIterationFailed) ?? false));
            }

            return svgCreator.Create();
        }
    }
}
