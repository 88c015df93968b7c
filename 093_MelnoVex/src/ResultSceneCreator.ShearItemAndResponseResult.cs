/*
 * Builds SVG pictures of a reinforced cross-section's results. CreateShearItemResult draws the
 * shear region of the extreme shear item as a band of width hatchLength whose right edge is a
 * sawtooth of inclined crack trajectories, then adds trajectory lines, crack-spacing and angle
 * dimensions, force arrows and stirrup lines. BeamSchemePicture and CreateSupport draw a beam with
 * its supports and span dimensions. CreateResponseResultImage calls CreateResponseResultPictures,
 * which places cross-section, strain and stress scenes in the SvgCreator grid and hands stresses
 * to CreateResponseResultStressPictures and strains to CreateStrainSceneOne. The image string
 * comes from the final Create call on the creator.
 */
using MelnoVex.Results;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;

namespace MelnoVex
{
    public partial class ResultSceneCreator
    {
        /// <summary>
        /// Draws into grid cell (0, 2) in a local frame where x runs from 0 at the left edge to
        /// hatchLength plus one tooth, and y spans the outline's own ymin..ymax. The outline's x
        /// coordinates are not used. The extreme item is found by IdExtreme in both OverViewResults
        /// and ShearModel.Items, and overviewResult must exist because its outline is read without
        /// a null check.
        /// </summary>
        internal void CreateShearItemResult(SvgCreator svgCreator, ReinforcedCrossSectionVM crossSectionVM,
            InteractionResultAASHTOVM interactionResultVM)
        {
            SvgScene scene1 = svgCreator.CreateScene(0, 2);
            InteractionResultOverviewAASHTOVM overviewResult = interactionResultVM.OverViewResults
                .Find(c => c.Id == interactionResultVM.IdExtreme);
            ShearModelItemVM maxShearItem = interactionResultVM.ShearModel.Items
                .FirstOrDefault(c => c.Id == interactionResultVM.IdExtreme);
            // Widest stirrup spacing over all stirrup sets, or 0 when there are no stirrups. It
            // only feeds the minimum band width below.
            double maxDistStirrup = crossSectionVM.Stirrups.Any()
                ? crossSectionVM.Stirrups.Max(c => c.Distances)
                : 0;

            Matrix2D matrix = new Matrix2D();
            Points2dArrayVM currentOutline = overviewResult.ShearEffectiveOutline;
            // Horizontal shear areas are turned a quarter turn about the origin so that their
            // height lies along y. The stirrup loop later reads X extents for such items to match
            // this rotation.
            if (maxShearItem?.Type == EShearAreaType.Horizontal)
            {
                matrix.RotateAt(Math.PI / 2, 0, 0);
                currentOutline = new Points2dArrayVM(matrix.Transform(overviewResult.ShearEffectiveOutline));
            }

            // ymin and ymax come from the possibly rotated outline and bound everything drawn.
            // heightOutline drives the band width, the scale and the arrow lengths.
            double ymin = currentOutline.Min(c => c.Y);
            double ymax = currentOutline.Max(c => c.Y);
            double heightOutline = ymax - ymin;
            // Band width is at least four widest stirrup spacings d, so that set shows four lines
            // at d/2, 3d/2, 5d/2 and 7d/2. Otherwise it is 60% of the height. Example: d = 0.2 and
            // height 1.0 give max(0.8, 0.6) = 0.8.
            double hatchLength = Math.Max(4 * maxDistStirrup, heightOutline * 0.6);

            // Tooth geometry from crack spacing s and angle theta. (crackStepX, crackStepY) is an
            // edge of length s normal to the trajectory, and spacingTrajec = s / cos(theta) is the
            // vertical gap between parallel trajectories at the same x. Example: s = 0.3, cos =
            // 0.8 and sin = 0.6 give 0.18, 0.24 and 0.375.
            double crackStepX = interactionResultVM.CrackSpacingTheta * Math.Sin(interactionResultVM.Theta);
            double crackStepY = interactionResultVM.CrackSpacingTheta * Math.Cos(interactionResultVM.Theta);

            double spacingTrajec = interactionResultVM.CrackSpacingTheta / Math.Cos(interactionResultVM.Theta);

            // Rescales so that five trajectory gaps span the outline height, whatever s is.
            // Continuing the example with height 1.0: scale = 1 / 0.375 / 5 ≈ 0.533, giving
            // crackStepX 0.096, crackStepY 0.128 and spacingTrajec 0.2. CrackSpacingTheta itself
            // stays unscaled, hence the later products with scale.
            double scale = heightOutline / spacingTrajec / 5;
            crackStepX *= scale;
            crackStepY *= scale;
            spacingTrajec *= scale;

            IList<Point2D> lastTrajectories = new List<Point2D>();
            // A tooth's inclined edge rises spacingTrajec - crackStepY = s·sin²θ/cosθ over a run
            // of s·sinθ, so this unit vector is (cosθ, sinθ), the trajectory at angle theta to x.
            // In the example, (0.096, 0.072) becomes (0.8, 0.6).
            Vector trajecVector = BoolOperations.GetUnitVector(new Point2D(0, 0), new Point2D(crackStepX, spacingTrajec - crackStepY));

            // Holds the tip and base of the first tooth whose normal edge has the full length
            // s·scale. It feeds the s_m_theta dimension.
            IList<Point2D> firstTrajectory = new List<Point2D>(); //конец первой трактории
            // Tooth start chosen so that its normal edge, running from y + spacingTrajec -
            // crackStepY to y + spacingTrajec, is centred on y = 0. In the example y = -0.136 and
            // the edge runs from -0.064 to 0.064. The loop then steps down by whole gaps until y
            // is at or below ymin, keeping that phase.
            double y = -(crackStepY / 2 + spacingTrajec - crackStepY);
            while (Numeric.IsMore(y, ymin))
            {
                y -= spacingTrajec;
            }

            double x = hatchLength;
            // Polygon vertices start with the left edge walked from top to bottom. Teeth are then
            // appended upward along x = hatchLength, and the polygon closes back at (0, ymax).
            IList<Point2D> outPoints = new List<Point2D>
            {
                new Point2D(0, ymax),
                new Point2D(0, ymin)
            };

            // Here y is below ymin, so the tooth starting at y is cut by the bottom edge. dy is
            // built from absolute values and equals the gap from ymin up to the next tooth start
            // when both are negative. If dy ≤ crackStepY, ymin crosses the normal edge, where x
            // grows by tan(theta) per unit below its top. Otherwise ymin crosses the inclined edge
            // at fraction a1 / a2 of its rise, and the full tip is added as well. Both branches
            // leave y at the next tooth start.
            if (!Numeric.AreEquals(y, ymin))
            {
                double dy = Math.Abs(ymin) - Math.Abs(y + spacingTrajec);
                if (Numeric.IsLessOrEqual(dy, crackStepY))
                {
                    x += dy * Math.Tan(interactionResultVM.Theta);
                    y = ymin;
                    outPoints.Add(new Point2D(x, y));
                    y += dy;
                }
                else
                {
                    double a1 = spacingTrajec - dy;
                    double a2 = spacingTrajec - crackStepY;
                    x += Numeric.IsZero(a2) ? 0 : crackStepX / a2 * a1;
                    y = ymin;
                    outPoints.Add(new Point2D(x, y));
                    x = hatchLength + crackStepX;
                    y += dy - crackStepY;
                    outPoints.Add(new Point2D(x, y));
                    y += crackStepY;
                }
            }

            // Each pass adds one full tooth: a base on x = hatchLength, a tip one crackStepX to
            // the right at the top of the inclined edge, then y moves up to the next base. Only
            // teeth ending at or below ymax are drawn whole. Every base is kept in
            // lastTrajectories for the dashed lines.
            while (Numeric.IsLessOrEqual(y + spacingTrajec, ymax))
            {
                x = hatchLength;
                outPoints.Add(new Point2D(x, y));
                lastTrajectories.Add(outPoints[outPoints.Count - 1]);
                // Only the earliest qualifying segment is kept. The segment checked ends at the
                // base just added, so on the first pass it is the left edge or a cut segment, and
                // later the previous tooth's normal edge.
                if (!firstTrajectory.Any())
                {
                    // Compares a segment length with the scaled crack spacing. The pair is kept only
                    // for a full-length segment. Otherwise firstTrajectory stays empty and the theta
                    // dimension line is skipped.
                    if (Numeric.AreEquals(outPoints[outPoints.Count - 2].GetDistanceToPoint(outPoints[outPoints.Count - 1]), interactionResultVM.CrackSpacingTheta * scale))
                    {
                        firstTrajectory.Add(outPoints[outPoints.Count - 2]);
                        firstTrajectory.Add(outPoints[outPoints.Count - 1]);
                    }
                }

                x += crackStepX;
                y += spacingTrajec - crackStepY;
                outPoints.Add(new Point2D(x, y));
                y += crackStepY;
            }

            // Base of the last tooth, which may be cut by ymax. It also gets a dashed line and the
            // full-edge check, since the segment reaching it is the normal edge of the previous
            // complete tooth.
            outPoints.Add(new Point2D(hatchLength, y));
            lastTrajectories.Add(outPoints[outPoints.Count - 1]);
            if (!firstTrajectory.Any())
            {
                if (Numeric.AreEquals(outPoints[outPoints.Count - 2].GetDistanceToPoint(outPoints[outPoints.Count - 1]), interactionResultVM.CrackSpacingTheta * scale))
                {
                    firstTrajectory.Add(outPoints[outPoints.Count - 2]);
                    firstTrajectory.Add(outPoints[outPoints.Count - 1]);
                }
            }

            // After the loop, lastDeltaY < spacingTrajec. If it fits within the inclined edge's
            // rise, ymax crosses that edge at fraction lastDeltaY / a1 of crackStepX. Otherwise
            // the full tip is added and ymax crosses the normal edge spacingTrajec - lastDeltaY
            // below its top. Example: rise 0.072 and lastDeltaY 0.05 give x = hatchLength +
            // 0.096·0.05/0.072 ≈ hatchLength + 0.067.
            double lastDeltaY = ymax - y;

            if (Numeric.IsLessOrEqual(lastDeltaY, spacingTrajec - crackStepY))
            {
                double a1 = spacingTrajec - crackStepY;
                x = hatchLength;
                x += Numeric.IsZero(a1) ? hatchLength : crackStepX / a1 * lastDeltaY;
                y = ymax;
                outPoints.Add(new Point2D(x, y));
            }
            else
            {
                x = hatchLength + crackStepX;
                y += spacingTrajec - crackStepY;
                outPoints.Add(new Point2D(x, y));
                x = hatchLength;
                x += Numeric.IsZero(crackStepY) ? 0 : crackStepX / crackStepY * (spacingTrajec - lastDeltaY);
                y = ymax;
                outPoints.Add(new Point2D(x, y));
            }

            outPoints.Add(new Point2D(0, ymax));


            PenSetting outlinePen = new PenSetting(shearEffectiveOutlineColor, 1f);
            SvgClassSettingsPolygon polygonSettings = new SvgClassSettingsPolygon(ClassValue.dimensionLine,
                outlinePen, shearEffectiveOutlineFillColor);
            // The closed sawtooth band is filled with the shear-outline colours before any lines
            // are drawn over it.
            scene1.CreatePolygon(outPoints, polygonSettings);

            Color linesColor = Color.DimGray;
            List<double> linesPattern = new List<double> { 0.12 };
            float lineWidth = 1;

            // For each stored base, the trajectory is extended back, down and left, to the line y
            // = ymin. If that point falls left of x = 0, the line x = 0 is used instead. A zero
            // parameter on either line skips the base, as happens for a base at (hatchLength,
            // ymin).
            if (lastTrajectories.Any())
            {
                foreach (Point2D lastPoint in lastTrajectories)
                {
                    Tuple<double, double> crossParameters =
                        BoolOperations.GetVectorsRelativeIntersection(lastPoint, trajecVector, new Point2D(hatchLength, ymin),
                            new Vector(-1, 0)); //пересечение траектории с областью сдвига
                    if (!Numeric.IsZero(crossParameters.Item1) && !Numeric.IsZero(crossParameters.Item2))
                    {
                        Point2D p1 = BoolOperations.GetPointOnLineByRelativePosition(lastPoint, trajecVector, crossParameters.Item1);
                        if (Numeric.IsLess(p1.X, 0))
                        {
                            crossParameters =
                                BoolOperations.GetVectorsRelativeIntersection(lastPoint, trajecVector, new Point2D(0, ymin),
                                    new Vector(0, 1)); //пересечение траектории с областью сдвига
                            p1 = BoolOperations.GetPointOnLineByRelativePosition(lastPoint, trajecVector, crossParameters.Item1);
                        }

                        scene1.CreateLine(lastPoint, p1, new SvgClassSettingsLine(ClassValue.localAxis, linesColor, lineWidth, linesPattern));
                    }
                }

                // Continues the same family of trajectories above the outline by moving the base
                // up by spacingTrajec each pass. Each line runs from its bottom or left crossing
                // to where it meets y = ymax. The loop ends at the first trajectory whose ymax
                // crossing is at x ≤ 0, or whose intersection parameters are zero, meaning it no
                // longer passes through the band.
                Point2D p = lastTrajectories[lastTrajectories.Count - 1];
                Vector deltaVector = new Vector(0, spacingTrajec);
                bool flag = true;
                while (flag)
                {
                    flag = false;
                    p.Y += deltaVector.Y;
                    Tuple<double, double> crossParameters =
                        BoolOperations.GetVectorsRelativeIntersection(p, trajecVector, new Point2D(hatchLength, ymin),
                            new Vector(-1, 0)); //пересечение траектории с областью сдвига
                    if (!Numeric.IsZero(crossParameters.Item1) && !Numeric.IsZero(crossParameters.Item2))
                    {
                        Point2D p1 = BoolOperations.GetPointOnLineByRelativePosition(p, trajecVector, crossParameters.Item1);
                        if (Numeric.IsLess(p1.X, 0))
                        {
                            crossParameters =
                                BoolOperations.GetVectorsRelativeIntersection(p, trajecVector, new Point2D(0, ymin),
                                    new Vector(0, 1)); //пересечение траектории с областью сдвига
                            p1 = BoolOperations.GetPointOnLineByRelativePosition(p, trajecVector, crossParameters.Item1);
                        }

                        crossParameters =
                            BoolOperations.GetVectorsRelativeIntersection(p, trajecVector, new Point2D(hatchLength, ymax),
                                new Vector(-1, 0)); //пересечение траектории с верхом сечнения
                        if (!Numeric.IsZero(crossParameters.Item1) && !Numeric.IsZero(crossParameters.Item2))
                        {
                            Point2D p2 = BoolOperations.GetPointOnLineByRelativePosition(p, trajecVector, crossParameters.Item1);
                            if (Numeric.IsMore(p2.X, 0))
                            {
                                scene1.CreateLine(p1, p2, new SvgClassSettingsLine(ClassValue.localAxis,
                                    linesColor, lineWidth, linesPattern));
                                flag = true;
                            }
                        }
                    }
                }

                // The s_m_theta dimension sits at the bottom. p1 is where the first full tooth's
                // trajectory meets y = ymin, and p2 is p1 shifted by that tooth's normal edge (tip
                // minus base). The dimension therefore shows the length s·scale, normal to the
                // cracks.
                if (firstTrajectory.Count == 2)
                {
                    Tuple<double, double> crossParameters =
                                            BoolOperations.GetVectorsRelativeIntersection(firstTrajectory[1], trajecVector, new Point2D(hatchLength, ymin),
                                                new Vector(-1, 0)); //пересечение траектории с областью сдвига
                    Point2D p1 = BoolOperations.GetPointOnLineByRelativePosition(firstTrajectory[1], trajecVector, crossParameters.Item1);

                    Point2D p2 = new Point2D(p1.X + (firstTrajectory[0].X - firstTrajectory[1].X), p1.Y + (firstTrajectory[0].Y - firstTrajectory[1].Y));

                    List<Point2D> varList = new List<Point2D>() { p2, p1 };
                    DimensionLineSetting dimSetting = new DimensionLineSetting(ClassValue.dimensionLine, ClassValue.dimensionText,
                        settings.DimensionLineSetting.DimensionLinePen, settings.DimensionLineSetting.FontSize,
                        EPresentedStrings.Value, EnumVariable.s_m_theta);
                    scene1.CreateDimensionLine(variables, varList, SvgScene.EDimensionLineType.General, dimSetting, 0, true, null, true);
                }
            }

            // p0 is the lowest of the points with the greatest x, normally the lowest tooth tip.
            // It is the vertex of the theta arc between the trajectory direction and the x axis.
            var sortedOutlinePoints = outPoints.OrderBy(c => c.X);
            Point2D p0 = sortedOutlinePoints.Where(c => Numeric.AreEquals(c.X, sortedOutlinePoints.Last().X))
                .OrderBy(c => c.Y).FirstOrDefault();
            if (p0 != null)
            {
                VALTETIAStringNumber thetaText = new VALTETIAStringNumber(
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.theta),
                        interactionResultVM.Theta), EPresentedStrings.Value);
                scene1.CreateAngularDimension(thetaText, new Arc(p0, trajecVector, new Vector(1, 0)),
                    new SvgClassSettingsLabel(ClassValue.dimensionLine, ClassValue.dimensionText, outlinePen, 0.2f), false, true);
            }

            //модуль стрелки а тана его проекция локальная система
            double modulusArrow = 0.2;
            double lengthArrow = 0.2 * heightOutline;
            Color variableColor = Color.DarkRed;

            // Force arrows start at (hatchLength + crackStepX / 2, 0), the midpoint of the normal
            // edge centred on y = 0 by the grid phase chosen above. F1 is labelled F_x along the
            // normal given by GetNormalVector, and F2 is labelled Fy along the trajectory. Each
            // label sits lengthArrow (0.2 of the height) out along its direction. Both arrows are
            // skipped only when F1 and F2 are both zero.
            if (!Numeric.IsZero(interactionResultVM.F1) || !Numeric.IsZero(interactionResultVM.F2))
            {
                Point2D v1 = new Point2D(hatchLength + crackStepX / 2, 0);
                Vector normVectorSlip = BoolOperations.GetUnitVector(new Point2D(0, 0), new Point2D(trajecVector.X, trajecVector.Y));
                Vector vectorSlip = BoolOperations.GetNormalVector(normVectorSlip);
                //разложенеи по x
                scene1.CreateArrow(v1, vectorSlip, (float)modulusArrow, new SvgClassSettingsLine(ClassValue.localAxis,
                    variableColor, 1), EArrowTypes.IncludeArrowLine);
                Point2D posLabel = new Point2D(v1.X + lengthArrow * vectorSlip.X, v1.Y + lengthArrow * vectorSlip.Y);
                VALTETIAStringNumber forceText = new VALTETIAStringNumber(
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.F_x),
                        interactionResultVM.F1), EPresentedStrings.Value);
                scene1.CreateISvgText(forceText, posLabel, new TextProperties(new SvgClassSettingsText(ClassValue.localAxis,
                    0.2f, variableColor), SvgCustomText.ETextAlignments.MiddleVertical, false, 0, 0), true);

                //разложенеи по у
                scene1.CreateArrow(v1, normVectorSlip, (float)modulusArrow, new SvgClassSettingsLine(ClassValue.localAxis,
                    variableColor, 1), EArrowTypes.IncludeArrowLine);
                posLabel = new Point2D(v1.X + lengthArrow * normVectorSlip.X, v1.Y + lengthArrow * normVectorSlip.Y);
                forceText = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Fy),
                    interactionResultVM.F2), EPresentedStrings.Value);
                scene1.CreateISvgText(forceText, posLabel, new TextProperties(new SvgClassSettingsText(ClassValue.localAxis,
                    0.2f, variableColor), SvgCustomText.ETextAlignments.MiddleVertical, false, 0, 0), true);
            }

            // Stirrup arrows use a longer lead: a quarter of the height, with modulus 0.25.
            lengthArrow = 0.25 * heightOutline;
            modulusArrow = 0.25;
            //рисуем стремена
            foreach (StirrupVM stirrupVM in crossSectionVM.Stirrups)
            {
                // Each stirrup set is clipped to the band height. For horizontal items the
                // stirrup's x extent serves as its vertical range, matching the rotated outline,
                // and maxShearItem must be non-null here.
                double strirrupMinY = Math.Max(stirrupVM.Points.Min(c => c.Y), ymin);
                double strirrupMaxY = Math.Min(stirrupVM.Points.Max(c => c.Y), ymax);

                if (maxShearItem.Type == EShearAreaType.Horizontal)
                {
                    strirrupMinY = Math.Max(stirrupVM.Points.Min(c => c.X), ymin);
                    strirrupMaxY = Math.Min(stirrupVM.Points.Max(c => c.X), ymax);
                }

                // Lines sit at half a spacing and then at every further spacing while left of
                // hatchLength. xArrow ends on the last line at or left of the band's middle.
                // Example: spacing 0.2 and hatchLength 0.8 give lines at 0.1, 0.3, 0.5 and 0.7,
                // and xArrow 0.3. If no line qualifies, xArrow stays at the first position.
                double distX = stirrupVM.Distances / 2;
                double xArrow = distX;
                while (Numeric.IsLess(distX, hatchLength))
                {
                    scene1.CreateLine(new Point2D(distX, strirrupMinY), new Point2D(distX, strirrupMaxY),
                        new SvgClassSettingsLine(ClassValue.reinforcementSet, settings.BarPen.StrokeColor));
                    if (Numeric.IsLessOrEqual(distX, hatchLength / 2))
                    {
                        xArrow = distX;
                    }

                    distX += stirrupVM.Distances;
                }

                // Two arrows point at each other across the band's mid-height, starting
                // lengthArrow above and below it. The Fv label goes at the lower start point, and
                // each stirrup set draws its own pair.
                double yArrow = ymax - heightOutline / 2;
                Point2D p1 = new Point2D(xArrow, yArrow - lengthArrow);
                Point2D p2 = new Point2D(xArrow, yArrow + lengthArrow);

                scene1.CreateArrow(p1, new Vector(0, 1), (float)modulusArrow, new SvgClassSettingsLine(ClassValue.localAxis,
                    variableColor, 1), EArrowTypes.IncludeArrowLine);
                scene1.CreateArrow(p2, new Vector(0, -1), (float)modulusArrow, new SvgClassSettingsLine(ClassValue.localAxis,
                    variableColor, 1), EArrowTypes.IncludeArrowLine);
                VALTETIAStringNumber forceText = new VALTETIAStringNumber(
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.F_v),
                        interactionResultVM.Fv), EPresentedStrings.Value);
                scene1.CreateISvgText(forceText, p1, new TextProperties(new SvgClassSettingsText(ClassValue.localAxis,
                    0.2f, variableColor), SvgCustomText.ETextAlignments.MiddleHorizontal | SvgCustomText.ETextAlignments.Bottom,
                    true, 0.2f, 0), true);
            }
        }

        /// <summary>
        /// Draws one shear-effective outline with a circled Id label at the item's centre, in the
        /// scene's own coordinates. It does nothing when no shear-model item has the overview's Id,
        /// when that item's type differs from extremeResultType, or when the outline is null. The
        /// label angle is +60 for centres above y = 0 and -60 otherwise.
        /// </summary>
        private void AddShearEffectOutlineToScene(SvgScene scene, InteractionResultAASHTOVM interactionResultVM,
            InteractionResultOverviewAASHTOVM overviewResult, EShearAreaType extremeResultType)
        {
            ShearModelItemVM shearModelItem = interactionResultVM.ShearModel.Items
                .FirstOrDefault(c => c.Id == overviewResult.Id);

            if ((shearModelItem != null) && (shearModelItem.Type == extremeResultType)
                                         && overviewResult.ShearEffectiveOutline != null)
            {
                scene.CreatePolygon(overviewResult.ShearEffectiveOutline,
                    new SvgClassSettingsPolygon(ClassValue.dimensionLine, shearEffectiveOutlineColor, 1,
                        shearEffectiveOutlineFillColor, 1));
                double labelPosAngle = shearModelItem.CenterPoint.Y > 0 ? 60 : -60;
                scene.CreateCircleLabel(new VALTETIAStringDoesNotTranslate($"{shearModelItem.Id}"),
                    shearModelItem.CenterPoint, labelPosAngle, 0.7f,
                    new SvgClassSettingsLabel(ClassValue.reinforcementBarReferenceCircle, ClassValue.reinforcementBarReferenceText,
                        settings.DimensionLineSetting.DimensionLinePen, 0.25f), 0.75f);
            }
        }

        /// <summary>
        /// Draws a beam line from 0 to vm.Lenght in cell (0, 0) and a support at each position in
        /// vm.Supports. A chained span dimension goes in (1, 0), plus an overall length dimension
        /// in (2, 0) when any support lies strictly inside the beam. Create then renders the
        /// scenes.
        /// </summary>
        public void BeamSchemePicture(ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgCreatorSetting svgCreatorSetting,
            LateralStabilityBeamGeomVM vm)
        {
            double sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
            SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);
            SvgScene scene1 = svgCreator.CreateScene(0, 0);
            scene1.CreateLine(new Point2D(), new Point2D(vm.Lenght, 0), new SvgClassSettingsLine(ClassValue.localAxis,
                System.Drawing.Color.Black, 2));
            // Only the first support in vm.Supports is drawn without the extra base line; every
            // later one gets it.
            bool addSupportLine = false;
            // The dimension chain is 0, then each support not at 0 or at the end, in vm.Supports
            // order, then the end. Example: length 6 with supports 0, 2.5 and 6 gives 0, 2.5, 6.
            // That is three points, so the total-length dimension is added too.
            List<Point2D> dimPoints = new List<Point2D> { new Point2D() };
            foreach (double supPoint in vm.Supports)
            {
                CreateSupport(scene1, new Point2D(supPoint, 0), vm.Lenght, addSupportLine);
                addSupportLine = true;
                if (!Numeric.IsZero(supPoint) && !Numeric.AreEquals(supPoint, vm.Lenght))
                {
                    dimPoints.Add(new Point2D(supPoint, 0));
                }
            }

            dimPoints.Add(new Point2D(vm.Lenght, 0));
            SvgScene dimScene = svgCreator.CreateScene(1, 0);
            dimScene.CreateDimensionLine(variables, dimPoints, SvgScene.EDimensionLineType.HorizontalBottom,
                settings.DimensionLineSetting, 0, true, null, true);
            if (dimPoints.Count > 2)
            {
                SvgScene dimScene1 = svgCreator.CreateScene(2, 0);
                var totalLength = new List<Point2D> { new Point2D(), new Point2D(vm.Lenght, 0) };
                dimScene1.CreateDimensionLine(variables, totalLength, SvgScene.EDimensionLineType.HorizontalBottom,
                    settings.DimensionLineSetting, 0, true, null, true);
            }

            svgCreator.Create();
        }

        /// <summary>
        /// Draws a triangle with its apex at point, hanging below the beam, with side beamLength /
        /// 15 and height √3/2 of the side, so it is equilateral. With addSupportLine, a second
        /// horizontal line sits 1.3 times that height below. Example: beamLength 6 gives side 0.4,
        /// height ≈ 0.346 and the extra line at ≈ 0.450.
        /// </summary>
        public void CreateSupport(SvgScene scene, Point2D point, double beamLength, bool addSupportLine)
        {
            double supportSize = beamLength / 15;
            double heightSupport = Math.Sqrt(3) * supportSize / 2;
            double heightSupportLine = 1.3 * heightSupport;
            scene.CreateLine(point, new Point2D(point.X + supportSize / 2, -heightSupport),
                new SvgClassSettingsLine(ClassValue.localAxis, System.Drawing.Color.Black));
            scene.CreateLine(point, new Point2D(point.X - supportSize / 2, -heightSupport),
                new SvgClassSettingsLine(ClassValue.localAxis, System.Drawing.Color.Black));
            scene.CreateLine(new Point2D(point.X + supportSize / 2, -heightSupport),
                new Point2D(point.X - supportSize / 2, -heightSupport),
                new SvgClassSettingsLine(ClassValue.localAxis, Color.Black));
            if (addSupportLine)
            {
                scene.CreateLine(new Point2D(point.X + supportSize / 2, -heightSupportLine),
                    new Point2D(point.X - supportSize / 2, -heightSupportLine),
                    new SvgClassSettingsLine(ClassValue.localAxis, Color.Black));
            }
        }

        /// <summary>
        /// Returns the rendered SVG of the response pictures, or null when imageData has no
        /// BaseResultVM. Strain pictures are left out for initial results and in the linear-stress,
        /// fatigue and brittle-failure chapters. Stress scales are passed as null, so they are
        /// computed from the points.
        /// </summary>
        internal string CreateResponseResultImage(ImageData imageData, IList<SvgScene> additionalScenes = null,
            IList<SvgScene> postAdditionalScenes = null, PenSetting boundaryPen = null,
            AddStressDimLineData addStressDimLineData = null, bool drawStress = true)
        {

            var responseResultVM = imageData.BaseResultVM != null ? imageData.BaseResultVM : null;

            if (responseResultVM == null)
            {
                return null;
            }

            bool drawStrain = !responseResultVM.IsInitials && 
                (
                    _chapter != EChapter.LinearStressChapter 
                && _chapter != EChapter.FatigueChapter
                && _chapter != EChapter.BrittleFailureChapter
                );

            CreateResponseResultPictures(imageData, additionalScenes, postAdditionalScenes,
                boundaryPen, addStressDimLineData, null, drawStrain, drawStress);

            return imageData.SvgCreator.Create();
        }

        
        /// <summary>
        /// Создание картинок плоскости напрягаемости.
        /// </summary>
        /// <param name="stressScales">Масштабы напряжний. nu - для арматуры, nu1 - для сжатого БГ, nu2 - для растянутого БГ. ВАЖНО: nu1 и nu2 - наибольшие по модулю из данного типа БГ</param>
        internal bool CreateResponseResultPictures(ImageData imageData,
            IList<SvgScene> additionalScenes, IList<SvgScene> postAdditionalScenes, PenSetting boundaryPen, 
            AddStressDimLineData addStressDimLineData, Scales stressScales, bool drawStrain = true, bool drawStress = true)
        {

            var responseResultVM = imageData.BaseResultVM != null ? imageData.BaseResultVM : null;

            // Returning false leaves imageData.SvgCreator without any added scenes.
            if (responseResultVM == null)
            {
                return false;
            }

            //перемещениe матрицы из левого нижнего угла крайнего нижнего бг в точку (0, 0)
            Matrix2D matrix = new Matrix2D();
            // When a loaded-concrete scene is built, it goes first among the additional scenes. A
            // list passed in by the caller is changed in place by the Insert.
            SvgScene mainScene = CreateLoadingConcreteScene(imageData.SvgCreator, matrix, imageData.ReinforcedCrossSectionVM,
                responseResultVM.PressureConcretePoints, settings.PressurePartPen, settings.BoundaryPen);
            if (mainScene is not null)
            {
                if (additionalScenes == null)
                {
                    additionalScenes = new List<SvgScene>() { mainScene };
                }
                else
                {
                    additionalScenes.Insert(0, mainScene);
                }
            }

            // In this case only the cross-section at (0, 0) and an empty result at (0, 1) are
            // drawn, and the method still returns true.
            if (responseResultVM.IncrementPlaneOfStrain == null || !responseResultVM.StrainStressPoints.Any())
            { //неизвестная плоскость напряжений - картинки пустые
                SvgScene emptyCrossSectionScene = imageData.SvgCreator.CreateScene(0, 0);
                PresentCrossSectionSetting presentCrossSectionSetting = new()
                {
                    AdditionalScenes = additionalScenes
                };
                CreateCrossSectionScene(emptyCrossSectionScene, imageData.ReinforcedCrossSectionVM, presentCrossSectionSetting);
                SvgScene emptyScene = imageData.SvgCreator.CreateScene(0, 1);
                CreateEmptyResultScene(emptyScene, null);
            }
            else
            {
                //приращение
                PlaneOfStrainVM planeOfStrain = responseResultVM.IncrementPlaneOfStrain;
                // When an initial plane is present, Plus is applied to planeOfStrain with the
                // first entry's Item2. This happens before the presentation matrix and the
                // rotation angle are derived from planeOfStrain.
                if (responseResultVM.AllComponentsInitialPlaneOfStrain.Any())
                {//известнай начальная плоскость напряжений
                    planeOfStrain.Plus(responseResultVM.AllComponentsInitialPlaneOfStrain[0].Item2);
                }

                Matrix2D presentationMatrix = CreatePresentationMatrix(planeOfStrain);

                //Глобальная схема
                SvgScene pictureSchemeScene = imageData.SvgCreator.CreateScene(1, 0);

                double planeOfStrainAngle = GetPlaneOfStrainAngle(planeOfStrain);
                // The scheme is drawn from a cross-section built from the input with its stirrups
                // cleared, and its parts are filled with the tension pen.
                ReinforcedCrossSectionVM rasterLoadingCrossSectionVM = new(imageData.ReinforcedCrossSectionVM);
                rasterLoadingCrossSectionVM.Stirrups.Clear();

                PenSetting strechingPartPen = settings.TensionPartPen;
                PresentCrossSectionSetting presentCrossSectionSetting = new()
                {
                    AdditionalScenes = additionalScenes,
                    PostAdditionalScenes = postAdditionalScenes,
                    BoundaryPen = boundaryPen,
                    FillPen = strechingPartPen
                };
                CreateCrossSectionScene(pictureSchemeScene, rasterLoadingCrossSectionVM, presentCrossSectionSetting);
                //Картинка так и поворачивается на угол планоскости напрягаемости
                pictureSchemeScene.Rotate(Numeric.RadianToDegree(planeOfStrainAngle));

                //cхема с базовой линией
                SvgScene baseLineScene = imageData.SvgCreator.CreateScene(1, 1);
                //Картинка так и сдвигается вниз на 50
                baseLineScene.SetMargin(0, 50, 0, 50);
                // baseLineLength is computed once and scales both the strain and the stress
                // diagrams against the same base line.
                double baseLineLength = CalculateBaseLineLength(presentationMatrix, responseResultVM.StrainStressPoints, imageData.ReinforcedCrossSectionVM);

                if (drawStrain)
                {
                    double strainKeyMarkLength = 0;
                    double strainMinMarkLength = 0;
                    double strainMaxMarkLength = 0;
                    CalculateStrainScales(responseResultVM.StrainStressPoints, baseLineLength, ref strainKeyMarkLength,
                        ref strainMinMarkLength, ref strainMaxMarkLength);


                    SvgScene strainScene = imageData.SvgCreator.CreateScene(1, 2);
                    SvgScene neutralAxisScene = imageData.SvgCreator.CreateScene(0, 2);
                    // Arguments go by position. The (0, 2) scene becomes strainLabelScene and
                    // receives the strain labels. baseLineScene goes into the neutralAxisScene
                    // parameter and receives the neutral-axis output of CreateStrainScene.
                    CreateStrainSceneOne(presentationMatrix, responseResultVM, imageData.ReinforcedCrossSectionVM, strainScene, neutralAxisScene,
                        new Scales(strainKeyMarkLength, strainMinMarkLength, strainMaxMarkLength), baseLineScene);
                }

                if (drawStress)
                {
                    CreateResponseResultStressPictures(imageData, addStressDimLineData, stressScales, presentationMatrix, baseLineLength);
                }
            }
            return true;
        }

        /// <summary>
        /// Draws stresses into cell (1, 4), with its neutral-axis scene at (0, 4). When
        /// stressScales is null, scales are computed from the points against baseLineLength;
        /// otherwise the given scales are used unchanged.
        /// </summary>
        internal void CreateResponseResultStressPictures(ImageData imageData, AddStressDimLineData addStressDimLineData, Scales stressScales, Matrix2D matrix, double baseLineLength)
        {

            var responseResultVM = imageData.BaseResultVM != null ? imageData.BaseResultVM : null;

            if (responseResultVM == null)
            {
                return;
            }

            if (stressScales == null)
            {
                double stressKeyMarkLength = 0;
                double stressMinMarkLength = 0;
                double stressMaxMarkLength = 0;
                CalculateStressScales(responseResultVM.StrainStressPoints, baseLineLength, ref stressKeyMarkLength,
                    ref stressMinMarkLength, ref stressMaxMarkLength);
                stressScales = new Scales(stressKeyMarkLength, stressMinMarkLength, stressMaxMarkLength);
            }

            //создаем сцены напряжений
            SvgScene stressScene = imageData.SvgCreator.CreateScene(1, 4);
            SvgScene neutralAxisScene1 = imageData.SvgCreator.CreateScene(0, 4);
            //картинка напряжений с 2
            CreateStressSceneSecond(matrix, responseResultVM, imageData.ReinforcedCrossSectionVM, stressScene, neutralAxisScene1,
                stressScales, EnumVariable.Stress);

            //Доп линии
            if (addStressDimLineData != null && addStressDimLineData.AddStressDimLine != null)
            {
                // Extra stress dimension lines go to their own scene at (1, 3) for variables
                // ordered before Variable954. Otherwise they go onto the stress scene as a left
                // vertical dimension. Nothing is drawn without AddStressDimLine.
                if (addStressDimLineData.AddStressDimLineVariable < EnumVariable.Variable954)
                {
                    //вертикальные линии - новая схема
                    SvgScene addDimScene = imageData.SvgCreator.CreateScene(1, 3);
                    CreateAddStressDimLine(addStressDimLineData.AddStressDimLine, addStressDimLineData.AddStressDimLineVariable,
                        addDimScene);
                }
                else
                {
                    //доп линия напряжения на основной схеме
                    stressScene.CreateDimensionLine(variables, addStressDimLineData.AddStressDimLine,
                        SvgScene.EDimensionLineType.VerticalLeft, settings.DimensionLineSetting, 0, false, null, true);
                }
            }
        }

        /// <summary>
        /// Draws the base line first, then the strain diagrams on strainScene. When concrete
        /// components are split out, each one is its own diagram with neutralAxisScene, and all
        /// non-concrete points are drawn once more without it; otherwise all points form one
        /// diagram. Labelled points are added when present, and strainLabelScene gets labels under
        /// Variable73.
        /// </summary>
        internal void CreateStrainSceneOne(Matrix2D matrix, ResponseResultVM responseResultVM,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgScene strainScene, SvgScene strainLabelScene, Scales scales, SvgScene neutralAxisScene)
        {
            PresentBaseLine(strainScene, matrix, responseResultVM.StrainStressPoints, reinforcedCrossSectionVM);

            if (responseResultVM.PointsStrainStressConcreteComponent != null
                && responseResultVM.PointsStrainStressConcreteComponent.Any())
            {
                foreach (List<StrainStressResultVM> pointsStrainStress in 
                    responseResultVM.PointsStrainStressConcreteComponent)
                {
                    CreateStrainScene(strainScene, matrix, pointsStrainStress, scales, neutralAxisScene);
                }

                List<StrainStressResultVM> pointsStrainStressReinforcement = new(
                    responseResultVM.StrainStressPoints.Where(c => c is not StrainStressResultConcreteVM));
                CreateStrainScene(strainScene, matrix, pointsStrainStressReinforcement, scales, null);
            }
            else
            {
                CreateStrainScene(strainScene, matrix, responseResultVM.StrainStressPoints, scales, neutralAxisScene);
            }

            if (responseResultVM.StressStrainLabelPoints != null
                && responseResultVM.StressStrainLabelPoints.Any())
            {
                CreateStressStrainSceneWithPoints(strainScene, matrix, responseResultVM.StressStrainLabelPoints,
                    scales, true);
            }

            CreateStrainLabelScene(strainLabelScene, responseResultVM.StrainStressPoints, EnumVariable.Variable73);

        }

    }
}
