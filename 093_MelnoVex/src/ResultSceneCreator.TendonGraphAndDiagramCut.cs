/*
 * Builds SVG drawing content for result pictures: tendon stress graphs along a member with
 * dimension lines for anchorage lengths, bars for force increments and decrements, cross marks for
 * cracked fibre points, and an interaction diagram cut with grid, axes and load markers. Small
 * switch helpers map the concrete tendon diagram type (EC2, EC23, Aashto) to the EnumVariable used
 * to label a dimension, and throw NotImplementedException for any other type. DrawTendonStresses
 * feeds tendon results into CreateTendonGraph, which turns (position, stress) pairs into a scaled
 * polyline with vertical leaders, and then hands over to DrawTendonDeltaStress for increment bars
 * and Lpt construction lines. CreateCrackWidthVoronaiImage chooses between an empty scene and
 * CreateDiagramCutScene, which fits the cut into a unit box before drawing. PresentLoadPoint
 * reuses the same scales and CalculateMRes so that the markers line up with the curve.
 */
using MelnoVex.Document;
using MelnoVex.Nonconformities;
using MelnoVex.Results;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;

namespace MelnoVex
{
    public partial class ResultSceneCreator
    {
        /// <summary>
        /// Both Eurocode diagram types share one dimension variable. Any other
        /// TendonStressDiagramsVm subtype, and null, matches no case and reaches the
        /// NotImplementedException.
        /// </summary>
        private EnumVariable GetSlsDimVariable(TendonStressDiagramsVm tendonDiagram)
        {
            switch (tendonDiagram)
            {
                case TendonStressDiagramsVmEC2 ec2:
                case TendonStressDiagramsVmEC23 ec23:
                    return EnumVariable.LptDim_EC;
                case TendonStressDiagramsVmAashto aashto:
                    return EnumVariable.TransferLength;
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// For the Eurocode types, a TransLength anchorage picks lpt1 and every other anchorage
        /// type picks lpt2. The Aashto type ignores anchorType.
        /// </summary>
        private EnumVariable GetFirstPointTendonDiagramVariable(TendonStressDiagramsVm tendonDiagram, TendonAnchorageType anchorType)
        {
            switch (tendonDiagram)
            {
                case TendonStressDiagramsVmEC2 ec2:
                case TendonStressDiagramsVmEC23 ec23:
                    return anchorType == TendonAnchorageType.TransLength ? EnumVariable.lpt1 : EnumVariable.lpt2;
                case TendonStressDiagramsVmAashto aashto:
                    return EnumVariable.TransferLength;
            }

            throw new NotImplementedException();
        }

        private EnumVariable GetLastPointTendonDiagramVariable(TendonStressDiagramsVm tendonDiagram)
        {
            switch (tendonDiagram)
            {
                case TendonStressDiagramsVmEC2 ec2:
                case TendonStressDiagramsVmEC23 ec23:
                    return EnumVariable.LastPointTendonDiagram;
                case TendonStressDiagramsVmAashto aashto:
                    return EnumVariable.LastPointTendonDiagramAashto;
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Writes point and pointVariable only when the anchorage at the chosen end is TransLength
        /// or CrackLength. For any other anchorage type both ref values are left as they were and
        /// false is returned. Otherwise the result is the Numeric.IsMore test of the written point
        /// against zero, so false can come back even after the refs were overwritten.
        /// </summary>
        private bool GetTendonDiagramDimPosition(TendonStressDiagramsVm tendonDiagram, bool fromBegin, ref double point, ref EnumVariable pointVariable)
        {
            TendonAnchorageType anchType = fromBegin ? tendonDiagram.TransLengthTypeBeg : tendonDiagram.TransLengthTypeEnd;
            if (anchType == TendonAnchorageType.TransLength || anchType == TendonAnchorageType.CrackLength)
            {
                switch (tendonDiagram)
                {
                    case TendonStressDiagramsVmEC2 ec2:
                    case TendonStressDiagramsVmEC23 ec23:
                        // Eurocode types choose the helper by anchorage type. The TransLength
                        // helper writes lpt2 as the variable and the CrackLength helper writes
                        // lpt1.
                        if (anchType == TendonAnchorageType.TransLength)
                            GetDimPositionTransLength(tendonDiagram, fromBegin, ref point, ref pointVariable);
                        else
                            GetDimPositionCrackLength(tendonDiagram, fromBegin, ref point, ref pointVariable);
                        break;
                    case TendonStressDiagramsVmAashto aashto:
                        // Aashto always goes through the TransLength helper, whichever of the two
                        // anchorage types is set.
                        GetDimPositionTransLength(tendonDiagram, fromBegin, ref point, ref pointVariable);
                        break;
                    default:
                        throw new NotImplementedException();
                }
                return Numeric.IsMore(point, 0);
            }
            return false;
        }

        private void GetDimPositionTransLength(TendonStressDiagramsVm tendonDiagram, bool fromBegin, ref double point, ref EnumVariable pointVariable)
        {
            // The crack position stored for the requested end is used directly as the dimension
            // point.
            point = fromBegin ? tendonDiagram.CrackPosOnMemberBeg : tendonDiagram.CrackPosOnMemberEnd;
            pointVariable = EnumVariable.lpt2;
        }

        private void GetDimPositionCrackLength(TendonStressDiagramsVm tendonDiagram, bool fromBegin, ref double point, ref EnumVariable pointVariable)
        {
            // The point is the coefficient times Lpt plus the debond length at that end. For
            // example, a coefficient of 0.5, Lpt of 400 and DebondLengthBeg of 100 give 300
            // measured from the beginning.
            double coeffLpt2 = GetCoeffLpt2(tendonDiagram);
            point = fromBegin ? coeffLpt2 * tendonDiagram.Lpt + tendonDiagram.DebondLengthBeg : coeffLpt2 * tendonDiagram.Lpt + tendonDiagram.DebondLengthEnd;
            pointVariable = EnumVariable.lpt1;
        }
        
        /// <summary>
        /// Draws one graph from (position along member, stress) pairs. First a polyline goes
        /// through all points, then for each pair a thin vertical leader runs from the zero line up
        /// to the stress, optionally with a label. Only the stress is multiplied by
        /// tendonGraphSettings.Scale, so positions stay in member units. List order sets the
        /// polyline order, and an empty list still reaches CreatePolyLine, with no leaders drawn.
        /// </summary>
        internal void CreateTendonGraph(SvgScene scene, CutSettings cutSettings, List<Tuple<double, double>> pointsStress, List<double> strokeDashArray, EnumVariable enumVariable, TendonGraphSettings tendonGraphSettings)
        {
            List<Point2D> points2D = new List<Point2D>();
            foreach (Tuple<double, double> tuple in pointsStress)
            {
                points2D.Add(CreatePoint2D(cutSettings, tuple.Item1, tuple.Item2 * tendonGraphSettings.Scale));
            }
            scene.CreatePolyLine(points2D, new SvgClassSettingsPolyLine(ClassValue.dimensionLine, tendonGraphSettings.Color, 1f, strokeDashArray), true);

            // The leaders get their own fixed dash value, independent of the strokeDashArray
            // passed in for the polyline.
            List<double> strokeDashArray2 = new List<double>() { 0.01 };
            foreach (Tuple<double, double> tuple in pointsStress)
            {
                Point2D point2DTop = CreatePoint2D(cutSettings, tuple.Item1, tuple.Item2 * tendonGraphSettings.Scale);
                Point2D point2DBottom = CreatePoint2D(cutSettings, tuple.Item1, 0);
                scene.CreateLine(point2DBottom, point2DTop, new SvgClassSettingsLine(ClassValue.localAxis, tendonGraphSettings.Color, 0.5f, strokeDashArray2));
                if (tendonGraphSettings.Label)
                {
                    // A temporary result object is built only to reuse its PresentedStress
                    // formatting for the stress in Item2; its other constructor arguments are
                    // zeros or defaults.
                    StrainStressResultPreTendonVM stress = new StrainStressResultPreTendonVM(0, tuple.Item2, 0, 0, new Point2D(), 0, 0);
                    // The label is anchored at the top of the leader and rotated by -90 so that it
                    // runs along the vertical line.
                    scene.CreateISvgText(stress.PresentedStress(settings.GetPresentedStringSetting, variables, enumVariable), 
                        point2DTop,
                        new TextProperties(new SvgClassSettingsText(ClassValue.localAxis, settings.FontSize * tendonGraphSettings.FontSizeScale, tendonGraphSettings.Color), tendonGraphSettings.Alignment, true, 0.5f, -90), true);
                }
            }
        }
        /// <summary>
        /// Maps maxStress to height times _stressScaleCoff, and returns 0 for a zero maxStress
        /// instead of dividing. For example, height 2, coefficient 0.5 and maxStress 200 give
        /// 0.005, so a stress of 200 is drawn 1 unit high.
        /// </summary>
        private double GetStressScale(double height, double maxStress)
        {
            return Numeric.IsZero(maxStress) ? 0 : height * _stressScaleCoff / maxStress;
        }

        /// <summary>
        /// With drawDimLine set, a dimension is drawn from the beginning debond length to the first
        /// point, or from the last point to MemberLength minus the debond length. The end point
        /// just used is then removed from the caller's list in place. An empty list leaves
        /// everything unchanged.
        /// </summary>
        internal void DrawTransDimLine(SvgScene scene, CutSettings cutSettings, ref List<Tuple<double, double>> points, double debondLength, bool fromBeg, EnumVariable variable, bool drawDimLine)
        {
            if (points.Any())
            {
                if (drawDimLine)
                {
                    if (fromBeg)
                        DrawDimLine(scene, cutSettings, debondLength, points[0].Item1, variable);
                    else
                        DrawDimLine(scene, cutSettings, points[points.Count - 1].Item1, cutSettings.MemberLength - debondLength, variable);
                }
                // List.Remove drops the first tuple equal in value to the chosen one. If an equal
                // tuple appears earlier in the list, that earlier element is removed rather than
                // the last one.
                points.Remove(fromBeg ? points[0] : points[points.Count - 1]);
            }
        }

        internal void DrawDimLine(SvgScene scene, CutSettings cutSettings, double posBeg, double posEnd, EnumVariable variable)
        {
            // Both dimension ends lie on the zero stress line. The text uses 80% of the configured
            // dimension font size and shows the value of the given variable.
            List<Point2D> points = new List<Point2D> { CreatePoint2D(cutSettings, posBeg, 0), CreatePoint2D(cutSettings, posEnd, 0) };
            DimensionLineSetting dimSettings = new DimensionLineSetting(
                ClassValue.dimensionLine,
                ClassValue.dimensionText,
                settings.DimensionLineSetting.DimensionLinePen,
                settings.DimensionLineSetting.FontSize * 0.8f,
                EPresentedStrings.Value,
                variable);
            scene.CreateDimensionLine(variables, points, SvgScene.EDimensionLineType.HorizontalBottom, dimSettings, 0, true, null, true);
        }

        /// <summary>
        /// The stress graph is drawn only when the largest StressPA is not zero. The delta bars and
        /// Lpt construction lines are drawn in every case, with the same StressScale. Max throws on
        /// an empty tendonRes.
        /// </summary>
        internal void DrawTendonStresses(SvgScene scene, CutSettings cutSettings, List<Tuple<double, AnchorageTendonExtremeResultVm>> tendonRes, Lengths lengths)
        {
            float culture = 0.8f;
            if (!Numeric.IsZero(tendonRes.Max(c => c.Item2.StressPA)))
            {
                Color color = Color.Red;
                SvgCustomText.ETextAlignments alignment = SvgCustomText.ETextAlignments.Top;
                List<Tuple<double, double>> tendonPoints = new List<Tuple<double, double>>();
                foreach (var res in tendonRes)
                {
                    tendonPoints.Add(new Tuple<double, double>(res.Item1, res.Item2.StressPA));
                }
                // Labels are switched on and no dash array is passed, so each result point gets
                // its stress text.
                CreateTendonGraph(scene, cutSettings, tendonPoints, null, EnumVariable.TendonStress_SE, new TendonGraphSettings(cutSettings.StressScale, color, true, alignment, culture));
            }

            DrawTendonDeltaStress(scene, cutSettings, tendonRes, lengths, cutSettings.StressScale);
        }

        /// <summary>
        /// Draws red bars for each nonzero force increment or decrement. When Lpt is nonzero, it
        /// also draws dashed black construction graphs and an Lpt dimension at each end of the
        /// member where a matching result exists.
        /// </summary>
        internal void DrawTendonDeltaStress(SvgScene scene, CutSettings cutSettings, List<Tuple<double, AnchorageTendonExtremeResultVm>> tendonRes, Lengths lengths, double scale)
        {
            Color lineColor = Color.Black;
            Color stressColor = Color.Red;
            List<double> strokeDashArray = new List<double>() { 0.05 };
            float culture = 0.8f;
            SvgCustomText.ETextAlignments alignment = SvgCustomText.ETextAlignments.Top;

            // Only results with a nonzero increment or decrement are visited. The increment is
            // drawn upward from StressPA and the negated decrement downward, and the inner method
            // skips whichever of the two is zero.
            foreach (var res in tendonRes.Where(c => (!Numeric.IsZero(c.Item2.IncrDeltaForcePA) || (!Numeric.IsZero(c.Item2.DecrDeltaForcePA)))))
            {
                DrawTendonDeltaStress(scene, cutSettings, res.Item1, res.Item2.StressPA, res.Item2.IncrDeltaForcePA, scale, stressColor);
                DrawTendonDeltaStress(scene, cutSettings, res.Item1, res.Item2.StressPA, -res.Item2.DecrDeltaForcePA, scale, stressColor);
            }

            // Dimension line v delky anchorace Lpt
            if (!Numeric.IsZero(lengths.Lpt))
            {
                DimensionLineSetting dimSettings = new DimensionLineSetting(
                    ClassValue.dimensionLine,
                    ClassValue.dimensionText,
                    settings.DimensionLineSetting.DimensionLinePen,
                    settings.DimensionLineSetting.FontSize * 0.8f,
                    EPresentedStrings.Value,
                    EnumVariable.lpt);

                // lpt1 and lpt2 are fractions of Lpt. For example, Lpt of 600 with coefficients
                // 0.5 and 0.8 gives 300 and 480.
                double lpt2 = lengths.Lpt * lengths.CoeffLpt2;
                double lpt1 = lengths.Lpt * lengths.CoeffLpt1;
                // Beg
                Tuple<double, AnchorageTendonExtremeResultVm> tendonResAfterLpt = tendonRes.Find((c) => Numeric.AreEquals(c.Item1, lpt2 + lengths.DebondLengthBeg));
                if (tendonResAfterLpt != null)
                {
                    // Holka jen na pocatku a konci delky Lpt, nezobrazuje se u delky debond
                    double stress = tendonResAfterLpt.Item2.StressPA;
                    // All three graphs start at zero stress at the debond end. The copies are
                    // taken before any point is added, so each list holds only this shared start
                    // point.
                    List<Tuple<double, double>> tendonPoints = new List<Tuple<double, double>>() { new Tuple<double, double>(lengths.DebondLengthBeg, 0)};
                    List<Tuple<double, double>> tendonPointsLpt1 = new List<Tuple<double, double>>(tendonPoints);
                    List<Tuple<double, double>> tendonPointsLpt2 = new List<Tuple<double, double>>(tendonPoints);
                    // The first graph rises to the stress at lpt1 and stays level until lpt2. The
                    // other two run straight to the full Lpt and to lpt2.
                    tendonPoints.Add(new Tuple<double, double>(lengths.DebondLengthBeg + lpt1, stress));
                    tendonPoints.Add(new Tuple<double, double>(lengths.DebondLengthBeg + lpt2, stress));
                    tendonPointsLpt1.Add(new Tuple<double, double>(lengths.DebondLengthBeg + lengths.Lpt, stress));
                    tendonPointsLpt2.Add(new Tuple<double, double>(lengths.DebondLengthBeg + lpt2, stress));
                    // Labels are off here, so only dashed lines and leaders appear, with no stress
                    // text.
                    CreateTendonGraph(scene, cutSettings, tendonPoints, strokeDashArray, EnumVariable.TendonStress_SE, new TendonGraphSettings(scale, lineColor, false, alignment, culture));
                    CreateTendonGraph(scene, cutSettings, tendonPointsLpt1, strokeDashArray, EnumVariable.TendonStress_SE, new TendonGraphSettings(scale, lineColor, false, alignment, culture));
                    CreateTendonGraph(scene, cutSettings, tendonPointsLpt2, strokeDashArray, EnumVariable.TendonStress_SE, new TendonGraphSettings(scale, lineColor, false, alignment, culture));


                    // Distinct with Point2DComparer drops any point the comparer judges equal to
                    // the earlier one before the dimension is created.
                    List<Point2D> points = new List<Point2D>{ CreatePoint2D(cutSettings, lengths.DebondLengthBeg, 0), CreatePoint2D(cutSettings, lengths.DebondLengthBeg + lengths.Lpt, 0) }
                        .Distinct(new Point2DComparer()).ToList();
                    scene.CreateDimensionLine(variables, points, SvgScene.EDimensionLineType.HorizontalBottom, dimSettings, 0, true, null, true);
                }
                // End
                double lpt2End = lengths.MemberLength - lengths.DebondLengthEnd - lpt2;
                Tuple<double, AnchorageTendonExtremeResultVm> tendonResBeforeLpt = tendonRes.Find((c) => Numeric.AreEquals(c.Item1, lpt2End));
                if (tendonResBeforeLpt != null)
                {
                    // Holka jen na pocatku a konci delky Lpt, nezobrazuje se u delky debond
                    double stress = tendonResBeforeLpt.Item2.StressPA;
                    // The same three graphs as at the beginning, with every offset subtracted from
                    // the debonded end instead of added.
                    List<Tuple<double, double>> tendonPoints = new List<Tuple<double, double>>() { new Tuple<double, double>(lengths.MemberLength - lengths.DebondLengthEnd, 0) };
                    List<Tuple<double, double>> tendonPointsLpt1 = new List<Tuple<double, double>>(tendonPoints);
                    List<Tuple<double, double>> tendonPointsLpt2 = new List<Tuple<double, double>>(tendonPoints);
                    tendonPoints.Add(new Tuple<double, double>(lengths.MemberLength - lengths.DebondLengthEnd - lpt1, stress));
                    tendonPoints.Add(new Tuple<double, double>(lengths.MemberLength - lengths.DebondLengthEnd - lpt2, stress));
                    tendonPointsLpt1.Add(new Tuple<double, double>(lengths.MemberLength - lengths.DebondLengthEnd - lengths.Lpt, stress));
                    tendonPointsLpt2.Add(new Tuple<double, double>(lengths.MemberLength - lengths.DebondLengthEnd - lpt2, stress));
                    CreateTendonGraph(scene, cutSettings, tendonPoints, strokeDashArray, EnumVariable.TendonStress_SE, new TendonGraphSettings(scale, lineColor, false, alignment, culture));
                    CreateTendonGraph(scene, cutSettings, tendonPointsLpt1, strokeDashArray, EnumVariable.TendonStress_SE, new TendonGraphSettings(scale, lineColor, false, alignment, culture));
                    CreateTendonGraph(scene, cutSettings, tendonPointsLpt2, strokeDashArray, EnumVariable.TendonStress_SE, new TendonGraphSettings(scale, lineColor, false, alignment, culture));


                    List<Point2D> points = new List<Point2D>{ 
                        CreatePoint2D(cutSettings, lengths.MemberLength - lengths.DebondLengthEnd - lengths.Lpt, 0), 
                        CreatePoint2D(cutSettings, lengths.MemberLength - lengths.DebondLengthEnd, 0) 
                    }
                        .Distinct(new Point2DComparer()).ToList();
                    scene.CreateDimensionLine(variables, points, SvgScene.EDimensionLineType.HorizontalBottom, dimSettings, 0, true, null, true);
                }
            }
        }

        /// <summary>
        /// Draws a thick vertical bar at position, from the scaled stressPerm to the scaled
        /// stressPerm plus deltaStress. A negative delta points downward and a zero delta draws
        /// nothing.
        /// </summary>
        internal void DrawTendonDeltaStress(SvgScene scene, CutSettings cutSettings, double position, double stressPerm, double deltaStress, double scale, Color color)
        {
            if (!Numeric.IsZero(deltaStress))
            {
                Point2D point2DTop = CreatePoint2D(cutSettings, position, (stressPerm + deltaStress) * scale);
                Point2D point2DBottom = CreatePoint2D(cutSettings, position, stressPerm * scale);
                scene.CreateLine(point2DBottom, point2DTop, new SvgClassSettingsLine(ClassValue.localAxis, color, 2f, null));
            }
        }

        /// <summary>
        /// Renders the creator to an SVG string. The cracked-point scenes exist only when points
        /// are given; otherwise null is passed as the scene list. Without an
        /// IncrementPlaneOfStrain, the creator is rendered directly, so the cracked-point marks are
        /// not used.
        /// </summary>
        public virtual string CreateBrittleFailureResultImage(InputDataContainer inputDataContainer, List<Point2D> fibreStateCrackedPoints)
        {
            double sceneScale = GetSceneScaleNumber(inputDataContainer.ReinforcedCrossSectionVM);

            SvgCreator svgCreator = new SvgCreator(presSetting, inputDataContainer.SvgCreatorSetting, documentPicturesDictionary, sceneScale);
            IList<SvgScene> scenes = null;
            if (fibreStateCrackedPoints != null && fibreStateCrackedPoints.Count > 0)
            {
                scenes = new List<SvgScene>();
                CreateSceneMaxStressPoint(inputDataContainer.ReinforcedCrossSectionVM, inputDataContainer.SvgCreatorSetting, fibreStateCrackedPoints, scenes);
            }

            if (inputDataContainer.ResponseResultVM.IncrementPlaneOfStrain != null)
                return CreateResponseResultImage(new ImageData(svgCreator, inputDataContainer.ReinforcedCrossSectionVM, inputDataContainer.ResponseResultVM), null, scenes, settings.BoundaryPenThin);
            else
                return svgCreator.Create();
        }

        /// <summary>
        /// The local SvgCreator only serves as a factory for scenes. Each cracked point gets its
        /// own scene with a red cross mark, appended to additionalScenes for the caller to draw.
        /// </summary>
        internal void CreateSceneMaxStressPoint(ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgCreatorSetting svgCreatorSetting, IList<Point2D> fibreStateCrackedPoints, IList<SvgScene> additionalScenes)
        {
            double sceneScale = GetSceneScaleNumber(reinforcedCrossSectionVM);
            SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScale);
            foreach (var pointCrack in fibreStateCrackedPoints)
            {
                SvgScene crackedPointScene = svgCreator.CreateScene(0, 0);
                crackedPointScene.CreateCrossMark(pointCrack, new SvgClassSettingsLine(ClassValue.dimensionLine, Color.Red), 0.1f);
                additionalScenes.Add(crackedPointScene);
            }
        }

        /// <summary>
        /// Returns null for a null result. A missing response, plane of strain or diagram list
        /// leads to an empty-result scene whose message is the first nonconformity's description,
        /// or an empty text when there is none. In every other case the diagram cut is drawn.
        /// </summary>
        internal string CreateCrackWidthVoronaiImage(SvgCreator svgCreator, CapacityResultVm capacityResultVM)
        {
            if (capacityResultVM == null)
                return null;
            if (capacityResultVM.ResponseResult == null || capacityResultVM.ResponseResult.IncrementPlaneOfStrain == null || capacityResultVM.Diagrams == null || !capacityResultVM.Diagrams.Any())
            {
                VALTETIAString message = new VALTETIAStringDoesNotTranslate("");
                if (capacityResultVM.Nonconformities.Any())
                    message = capacityResultVM.Nonconformities.FirstOrDefault()?.Description;
                var svgScene3 = svgCreator.CreateScene();
                CreateEmptyResultScene(svgScene3, message);
            }
            else
            {
                var svgScene3 = svgCreator.CreateScene();
                CreateDiagramCutScene(svgScene3, capacityResultVM);
            }

            return svgCreator.Create();
        }

        /// <summary>
        /// Each segment end is turned into a moment abscissa by CalculateMRes, with its Z component
        /// as the ordinate. The cut is then scaled into a unit box and drawn with grid, axes, two
        /// limit points and the checked load.
        /// </summary>
        internal void CreateDiagramCutScene(SvgScene svgScene, CapacityResultVm capacityResultVM)
        {
            if (capacityResultVM.DiagramCut == null || !capacityResultVM.DiagramCut.Any())
            {
                CreateEmptyResultScene(svgScene);
                return;
            }

            // signByMy is true when the largest absolute X among the segment start points exceeds
            // the largest absolute Y. It is handed to CalculateMRes for every point.
            bool signByMy = Numeric.IsMore(capacityResultVM.DiagramCut.Max(c => Math.Abs(c.Item1.GetX())), capacityResultVM.DiagramCut.Max(c => Math.Abs(c.Item1.GetY())));

            List<Tuple<Point2D, Point2D>> points = new List<Tuple<Point2D, Point2D>>();
            Point2D point2DDistance = new Point2D();

            // With the restraint setting, the offset point takes Ed.My as its X and signByMy is
            // forced to false.
            if (capacityResultVM.IsRestraintSetting)
            {
                point2DDistance.X = capacityResultVM.Ed.My;
                point2DDistance.Y = 0;
                signByMy = false;
            }


            // zmena bodu reprezentujici nulovou hladinu
            foreach (var segment in capacityResultVM.DiagramCut)
            {
                var M1Res = CalculateMRes(segment.Item1, signByMy, point2DDistance);
                var M2Res = CalculateMRes(segment.Item2, signByMy, point2DDistance);
                points.Add(new Tuple<Point2D, Point2D>(new Point2D(M1Res, segment.Item1.GetZ()), new Point2D(M2Res, segment.Item2.GetZ())));
            }

            double mMaxRes = points.Max(c => Math.Max(c.Item1.X, c.Item2.X));
            double mMinRes = points.Min(c => Math.Min(c.Item1.X, c.Item2.X));
            double nMax = points.Max(c => Math.Max(c.Item1.Y, c.Item2.Y));
            double nMin = points.Min(c => Math.Min(c.Item1.Y, c.Item2.Y));

            // A cut with no width or no height would divide by zero in the scales below, so an
            // empty scene is drawn instead.
            if (Numeric.IsZero(mMaxRes - mMinRes) || Numeric.IsZero(nMax - nMin))
            {
                CreateEmptyResultScene(svgScene);
                return;
            }

            // Both ranges are normalised to a span of 1. The N scale is negative because SVG y
            // grows downward, so a larger N is drawn higher. For example, N from -2000 to 500
            // gives scaleN -0.0004, placing 500 at -0.2 and -2000 at 0.8.
            double scaleM = 1 / (mMaxRes - mMinRes);
            double scaleN = -1 / (nMax - nMin);
            PresentGrid(svgScene, mMaxRes, mMinRes, nMax, nMin, scaleM, scaleN);

            foreach (var point in points)
            {
                svgScene.CreateLine(point.Item1.X * scaleM, point.Item1.Y * scaleN,
                    point.Item2.X * scaleM, point.Item2.Y * scaleN,
                    new SvgClassSettingsLine(ClassValue.interactionCurve, Color.DarkBlue));
            }

            // Present axees
            Color axesColor = Color.DimGray;
            // The moment axis runs along y = 0 over the scaled moment range, extended by
            // addAxisLine on both sides. It has an arrow at its right end, which also carries the
            // moment unit label.
            Point2D leftPoint = new Point2D(mMinRes * scaleM - addAxisLine, 0);
            Point2D rightPoint = new Point2D(mMaxRes * scaleM + addAxisLine, 0);
            svgScene.CreateLine(leftPoint, rightPoint, new SvgClassSettingsLine(ClassValue.axes, axesColor));
            svgScene.CreateArrow(rightPoint, new Vector(-1, 0), 0.25f, new SvgClassSettingsLine(ClassValue.axes, axesColor), EArrowTypes.OnlyArrow); 
            
            VALTETIAStringNumber dceString1 = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.MyUnit), 0), EPresentedStrings.Value);
            svgScene.CreateISvgText(dceString1, rightPoint, new TextProperties(new SvgClassSettingsText(ClassValue.axesLabels, 0.2f, Color.Black), SvgCustomText.ETextAlignments.Left | SvgCustomText.ETextAlignments.Bottom), true).SetColor(axesColor);
            // bottomPoint gets the smallest y, which is the upper end in SVG coordinates beyond
            // nMax. The arrow and the N unit label are placed there.
            Point2D bottomPoint = new Point2D(0, nMax * scaleN - addAxisLine);
            Point2D topPoint = new Point2D(0, nMin * scaleN + addAxisLine);
            svgScene.CreateLine(topPoint, bottomPoint, new SvgClassSettingsLine(ClassValue.axes, axesColor));
            svgScene.CreateArrow(bottomPoint, new Vector(0, 1), 0.25f, new SvgClassSettingsLine(ClassValue.axes, axesColor), EArrowTypes.OnlyArrow);
            VALTETIAStringNumber dceString2 = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.NUnit), 0), EPresentedStrings.Value);
            svgScene.CreateISvgText(dceString2, bottomPoint, new TextProperties(new SvgClassSettingsText(ClassValue.axesLabels, 0.2f, Color.Black), SvgCustomText.ETextAlignments.Bottom), true).SetColor(axesColor);

            var limitVariableBeg = variables.Variable(EnumVariable.ULSLoadExceedsBearingCapacity_Beg);
            var limitVariableEnd = variables.Variable(EnumVariable.ULSLoadExceedsBearingCapacity_End);
            var checkedLoadVariable = variables.Variable(EnumVariable.CheckedLoad);

            // Both limit points and the checked load use the same scales, sign choice and offset
            // as the curve, so they land on it. The limit labels sit below their marks and the
            // load label above.
            PresentLoadPoint(svgScene, capacityResultVM.LimitPoint1, scaleM, scaleN, signByMy, new VALTETIAStringDoesNotTranslate(limitVariableBeg.HtmlAbbrevitation), new TextProperties(new SvgClassSettingsText(ClassValue.markerRd1, 0.25f, Color.DarkBlue), SvgCustomText.ETextAlignments.MiddleHorizontal | SvgCustomText.ETextAlignments.Bottom), point2DDistance);
            PresentLoadPoint(svgScene, capacityResultVM.LimitPoint2, scaleM, scaleN, signByMy, new VALTETIAStringDoesNotTranslate(limitVariableEnd.HtmlAbbrevitation), new TextProperties(new SvgClassSettingsText(ClassValue.markerRd2, 0.25f, Color.DarkBlue), SvgCustomText.ETextAlignments.MiddleHorizontal | SvgCustomText.ETextAlignments.Bottom), point2DDistance);
            // N goes in the third slot, which PresentLoadPoint reads with GetZ as the ordinate,
            // just as for the curve points.
            Point3D loadPoint = new Point3D(capacityResultVM.Ed.My, capacityResultVM.Ed.Mz, capacityResultVM.Ed.N);
            PresentLoadPoint(svgScene, loadPoint, scaleM, scaleN, signByMy, new VALTETIAStringDoesNotTranslate(checkedLoadVariable.HtmlAbbrevitation), new TextProperties(new SvgClassSettingsText(ClassValue.markerEd, 0.3f, Color.Red), SvgCustomText.ETextAlignments.MiddleHorizontal | SvgCustomText.ETextAlignments.Top), point2DDistance);
        }

        /// <summary>
        /// Maps the load to the diagram the same way as a curve point and draws a cross of size
        /// 0.5. The label is shifted by 0.025, upward for Bottom-aligned text and downward
        /// otherwise, so it stays clear of the mark.
        /// </summary>
        private void PresentLoadPoint(SvgScene scene, Point3D pointLoad, double scaleM, double scaleN, bool signByMy, VALTETIAString label, TextProperties textProperties, Point2D point2DDistance)
        {
            Point2D point2D = new Point2D(CalculateMRes(pointLoad, signByMy, point2DDistance) * scaleM, pointLoad.GetZ() * scaleN);
            scene.CreateCrossMark(point2D, new SvgClassSettingsLine(ClassValue.markerEd, textProperties.StrokeColor),0.5f);
            double verticalMove = textProperties.TextAlignment.HasFlag(SvgCustomText.ETextAlignments.Bottom) ? -0.025 : 0.025;
            scene.CreateISvgText(label, new Point2D(point2D.X, point2D.Y + verticalMove), textProperties, true);
        }
    }
}
