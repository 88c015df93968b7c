/*
 * Builds the SVG pictures for two result views: stress diagrams beside a cross-section, and one
 * shear picture per shear area type. CalculateStressScales turns the largest absolute stress of
 * each material group into a drawing scale. CreateStressScene then draws concrete, reinforcement
 * and tendon stresses with those scales. In every stress diagram the vertical position comes from
 * the transformed point's Y, and the horizontal extent is the stress times the scale.
 * CreateShearResultImage puts all shear pictures on one SvgCreator and adds each one's overlays to
 * the shared cross-section drawing through CreateCrossSectionScene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace MelnoVex
{
    public partial class ResultSceneCreator
    {
        /// <summary>
        /// Computes one scale per material so that the largest absolute stress maps to
        /// baseLineLength times the material's coefficients. For example, with baseLineLength 2 and
        /// a concrete maximum of 20, the factor is 0.1 times _concreteScaleCoeff times
        /// CoeffPressure. If the tendon group is empty, scaleStressTendon is never assigned, so the
        /// caller's value is kept.
        /// </summary>
        private void CalculateStressScales(IEnumerable<Results.StrainStressResultVM> strainStressPoints, double baseLineLength, ref double scaleStressConcrete, ref double scaleStressReinforcement, ref double scaleStressTendon)
        {
            // Concrete points are picked by runtime type, so any subtype of the concrete result
            // also counts.
            IEnumerable<Results.StrainStressResultVM> strainStressPointsConcrete = strainStressPoints.Where(c => c is Results.StrainStressResultConcreteVM);
            // With no concrete points, the maximum falls back to 1000000.0 rather than zero. That
            // gives a tiny nonzero scale instead of the zero scale used for the other groups.
            double maxStressConcrete = strainStressPointsConcrete.Any() ?
                strainStressPointsConcrete.Max(c => Math.Abs(c.Stress)) :
                1000000.0;

            // A maximum within 1e-6 of zero gives a zero scale, so the division is never done by
            // (near) zero.
            scaleStressConcrete = Numeric.IsZero(maxStressConcrete, 1e-6) ? 0.0 : baseLineLength / maxStressConcrete * _concreteScaleCoeff * settings.CoeffPressure;

            // Layer results and bar results are pooled, so both share one maximum and one scale.
            IEnumerable<Results.StrainStressResultVM> strainStressPointsReinforcement = strainStressPoints.Where(c => (c is Results.StrainStressResultReinforcemenLayerVM) || (c is Results.StrainStressResultReinforcemenBarVM));
            double maxStressReinforcement = strainStressPointsReinforcement.Any() ? strainStressPointsReinforcement.Max(c => Math.Abs(c.Stress)) : 0.0;
            // An empty reinforcement set defaults to 0.0, which the zero test turns into a scale
            // of 0.
            scaleStressReinforcement = Numeric.IsZero(maxStressReinforcement, 1e-6) ? 0.0 : baseLineLength / maxStressReinforcement * _barScaleCoeff * settings.CoeffPressure;

            // The maximum is taken only inside this check because Max throws on an empty sequence.
            if (strainStressPoints.Any(c => c is Results.StrainStressResultTendonVM))
            {
                double maxStressTendon = strainStressPoints.Where(c => c is Results.StrainStressResultTendonVM).Max(c => Math.Abs(c.Stress));
                // Tendons get an extra factor of 1.2 over the bar scale, so their largest stress
                // draws 20% longer than the largest reinforcement stress would.
                scaleStressTendon = Numeric.IsZero(maxStressTendon, 1e-6) ? 0.0 : baseLineLength / maxStressTendon *
                                   _barScaleCoeff * settings.CoeffPressure * 1.2;
            }
        }

        /// <summary>
        /// Draws the three stress groups onto the same scene and transform. isInitials only affects
        /// how concrete points are split into compressed and tensioned parts.
        /// </summary>
        internal void CreateStressScene(SvgScene svgScene, Matrix2D matrix, IEnumerable<Results.StrainStressResultVM> strainStressPoints, Scales scales, bool isInitials = true)
        {
            // The order of these calls is the order the elements are added to svgScene: concrete
            // area first, then reinforcement lines, then tendon lines.
            CreateStressSceneConcrete(svgScene, matrix, strainStressPoints, scales, isInitials);
            CreateStressSceneReinforcement(svgScene, matrix, strainStressPoints, scales);
            CreateStressSceneTendons(svgScene, matrix, strainStressPoints, scales);
        }

        /// <summary>
        /// Draws one horizontal line per tendon result, running from x = stress × scale to x = 0 at
        /// the point's transformed height. Lines go left for negative stress and right for positive
        /// stress.
        /// </summary>
        internal void CreateStressSceneTendons(SvgScene svgScene, Matrix2D matrix, IEnumerable<Results.StrainStressResultVM> strainStressPoints, Scales scales)
        {
            if (strainStressPoints.Any(c => c is Results.StrainStressResultTendonVM))
            {
                // Only the Y of the transformed point is used. The X of each line comes from the
                // stress alone, so the diagram is independent of where the tendon sits
                // horizontally.
                foreach (Results.StrainStressResultTendonVM item in strainStressPoints.OfType<Results.StrainStressResultTendonVM>())
                {
                    Point2D p = matrix.TransformPoint2d(item.Point);
                    svgScene.CreateLine(item.Stress * scales.Tendon, p.Y, 0, p.Y, new SvgClassSettingsLine(ClassValue.tendon, settings.PostTendonPen));
                }

                // Labels are created once for the whole group, and only when at least one tendon
                // exists.
                LabelStressTendon(svgScene, matrix, scales.Tendon, strainStressPoints);
            }
        }

        /// <summary>
        /// Draws reinforcement stress lines in the same way as tendons, but over the point set
        /// returned by GetReinforcementSetSortedPoints.
        /// </summary>
        internal void CreateStressSceneReinforcement(SvgScene svgScene, Matrix2D matrix, IEnumerable<Results.StrainStressResultVM> strainStressPoints, Scales scales)
        {
            // Lines are drawn from this derived set, but LabelStressReinforcement below still
            // receives the full input sequence.
            IEnumerable<Results.StrainStressResultVM> distinct = GetReinforcementSetSortedPoints(matrix, strainStressPoints);

            if (distinct.Any())
            {
                foreach (var item in distinct)
                {
                    Point2D p = matrix.TransformPoint2d(item.Point);
                    svgScene.CreateLine(item.Stress * scales.Reinforcement, p.Y, 0, p.Y, new SvgClassSettingsLine(ClassValue.reinforcementSet, settings.BarPen));
                }

                // Labelling is skipped entirely when the derived set is empty.
                LabelStressReinforcement(svgScene, matrix, scales.Reinforcement, strainStressPoints);
            }
        }

        /// <summary>
        /// Draws the concrete stress diagram as filled polygons, one compressed and one tensioned
        /// polygon per component. Nothing is drawn unless both the largest absolute stress
        /// (tolerance 1e-6) and the largest absolute strain (tolerance 1e-9) are nonzero.
        /// </summary>
        internal void CreateStressSceneConcrete(SvgScene svgScene, Matrix2D matrix, IEnumerable<Results.StrainStressResultVM> strainStressPoints, Scales scales, bool isInitials)
        {
            IEnumerable<Results.StrainStressResultVM> strainStressConcretePoints = strainStressPoints.Where(c => c is Results.StrainStressResultConcreteVM);

            // Stress and strain maxima are both needed because either one may be used below to
            // split the points.
            double maxConcreteStress = strainStressConcretePoints.Any() ? strainStressConcretePoints.Max(c => Math.Abs(c.Stress)) : 0.0;
            double maxConcreteStrain = strainStressConcretePoints.Any() ? strainStressConcretePoints.Max(c => Math.Abs(c.Strain)) : 0.0;

            if (!Numeric.IsZero(maxConcreteStress, 1e-6) && !Numeric.IsZero(maxConcreteStrain, 1e-9))
            {
                // Components are grouped by the absolute value of Id, so results with Id 3 and -3
                // end up in the same component.
                foreach (int componentId in strainStressConcretePoints.Select(c => Math.Abs(c.Id)).Distinct())
                {
                    IEnumerable<Results.StrainStressResultVM> componentConcretePoints = strainStressConcretePoints.Where(c => Math.Abs(c.Id) == componentId);

                    IEnumerable<Results.StrainStressResultVM> pressure, tension;

                    // Initial results are split by the sign of stress; other results are split by
                    // the sign of strain. A value within 1e-6 of zero satisfies both the <= and
                    // the >= tests, so that point appears in both polygons.
                    if (isInitials)
                    {
                        pressure = componentConcretePoints.Where(c => Numeric.IsLessOrEqual(c.Stress, 0, 1e-6)).OrderBy(c => matrix.TransformPoint2d(c.Point).Y);
                        tension = componentConcretePoints.Where(c => Numeric.IsMoreOrEqual(c.Stress, 0, 1e-6)).OrderBy(c => matrix.TransformPoint2d(c.Point).Y);
                    }
                    else
                    {
                        // Ordering by transformed Y makes the outline follow the section height,
                        // so the polygon edge along the stress side does not cross itself.
                        pressure = componentConcretePoints.Where(c => Numeric.IsLessOrEqual(c.Strain, 0, 1e-6)).OrderBy(c => matrix.TransformPoint2d(c.Point).Y);
                        tension = componentConcretePoints.Where(c => Numeric.IsMoreOrEqual(c.Strain, 0, 1e-6)).OrderBy(c => matrix.TransformPoint2d(c.Point).Y);
                    }

                    // The compressed and tensioned parts use the fill colours from the pressure
                    // and tension pens, and different ClassValue tags.
                    PresentConcreteStress(svgScene, matrix, pressure, scales.Concrete, settings.PressurePartPen.StrokeColor, ClassValue.compressedArea);
                    PresentConcreteStress(svgScene, matrix, tension, scales.Concrete, settings.TensionPartPen.StrokeColor, ClassValue.tensionedArea);
                }
            }
        }

        /// <summary>
        /// Turns ordered concrete points into a closed polygon bounded by the stress curve and the
        /// zero axis, then labels it. The polygon is drawn only when some point's absolute stress
        /// exceeds 1e-6.
        /// </summary>
        private void PresentConcreteStress(SvgScene svgScene, Matrix2D matrix, IEnumerable<Results.StrainStressResultVM> concretePoints, double scaleStress, System.Drawing.Color color, ClassValue classValue)
        {
            if (concretePoints == null)
            {
                return;
            }

            // An empty sequence counts as a zero maximum, so empty parts produce neither a polygon
            // nor labels.
            if (!Numeric.IsZero(concretePoints.Any() ? concretePoints.Max(c => Math.Abs(c.Stress)) : 0.0, 1e-6))
            {
                // Vertices are (stress × scale, transformed Y) in the given order, which traces
                // the stress curve along the section height.
                Points2dArrayVM outline = new Points2dArrayVM();
                foreach (Results.StrainStressResultVM point in concretePoints)
                {
                    Point2D p = matrix.TransformPoint2d(point.Point);
                    outline.Add(new Point2D(point.Stress * scaleStress, p.Y));
                }

                // Because the Any check passed, the outline is not empty at this point, so both
                // endpoints exist.
                Point2D lastPoint = outline.LastOrDefault();
                Point2D firstPoint = outline.FirstOrDefault();

                if (firstPoint != null && lastPoint != null)
                {
                    // The curve is closed back to the zero axis. Example with scale 0.1, stress
                    // -10 at y 0 and -20 at y 5: the outline is (-1,0), (-2,5), then (0,5), (0,0),
                    // and finally (-1,0) again.
                    if (!Numeric.IsNullOrZero(concretePoints.LastOrDefault()?.Stress, 1e-6))
                    {
                        outline.Add(new Point2D(0, lastPoint.Y));
                    }

                    // The axis point at the first height is always added. Together with the
                    // optional points around it, this closes the shape along x = 0.
                    outline.Add(new Point2D(0, firstPoint.Y));

                    // If the first stress is nonzero, the first vertex is repeated so the outline
                    // returns to where it started. If the first stress is zero, the first vertex
                    // already lies at (0, firstY).
                    if (!Numeric.IsNullOrZero(concretePoints.FirstOrDefault()?.Stress, 1e-6))
                    {
                        outline.Add(new Point2D(firstPoint.X, firstPoint.Y));
                    }
                }

                // The outline uses the boundary pen and is filled with the colour passed in by the
                // caller.
                svgScene.CreatePolygon(outline, new SvgClassSettingsPolygon(classValue, settings.BoundaryPen, color));

                LabelStressConcrete(svgScene, matrix, scaleStress, concretePoints);
            }
        }

        /// <summary>
        /// Writes the value of only the first result as a single text element at the origin, at 1.5
        /// times the configured font size and centred horizontally. It does nothing when the
        /// sequence is empty.
        /// </summary>
        protected void CreateStressLabelScene(SvgScene scene, IEnumerable<Results.StrainStressResultVM> strainStressPoints, EnumVariable enumVariable = EnumVariable._none)
        {
            Results.StrainStressResultVM point = strainStressPoints.FirstOrDefault();

            if (point == null) { return; }

            // enumVariable is passed to PresentedStress to pick the variable the value is shown
            // as. It defaults to EnumVariable._none.
            scene.CreateISvgText(point.PresentedStress(EPresentedStrings.Value, variables, enumVariable),
                                 new Point2D(0, 0),
                                 new TextProperties(new SvgClassSettingsText(ClassValue.textPictureStrain, settings.FontSize * 1.5F, System.Drawing.Color.Black),
                                                    SvgCustomText.ETextAlignments.MiddleHorizontal),
                                 true);
        }

        /// <summary>
        /// Forwards the arguments unchanged to the shared builder, including
        /// modifiedShearModelsGeom and checkCode.
        /// </summary>
        public string CreateShearResultImageEC(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                               Results.ShearModelVM shearModelVM,
                                               Results.ModifiedShearModelsGeomVM modifiedShearModelsGeom,
                                               double ved,
                                               bool presentVedValues,
                                               IxveTix.Code checkCode)
        {
            return CreateShearResultImage(svgCreatorSetting, reinforcedCrossSectionVM, shearModelVM, modifiedShearModelsGeom, ved, presentVedValues, checkCode);
        }

        /// <summary>
        /// Forwards to the shared builder with no modified geometry and the code fixed to AASHTO.
        /// </summary>
        public string CreateShearResultImageAASHTO(SvgCreatorSetting svgCreatorSetting,
                                                   ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                                    Results.ShearModelVM shearModelVM,
                                                    double ved,
                                                    bool presentVedValues)
        {
            return CreateShearResultImage(svgCreatorSetting, reinforcedCrossSectionVM, shearModelVM, null, ved, presentVedValues, IxveTix.Code.AASHTO);
        }

        /// <summary>
        /// Returns one SVG document with a picture for each shear area type found. For each type it
        /// builds an arrow scene, under-layers showing the filled areas and over-layers with the
        /// outline, centre line, bw, d and z dimensions, then draws a filtered copy of the section
        /// with them.
        /// </summary>
        internal string CreateShearResultImage(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                               Results.ShearModelVM shearModelVM,
                                               Results.ModifiedShearModelsGeomVM modifiedShearModelsGeom,
                                               double ved,
                                               bool presentVedValues,
                                               IxveTix.Code checkCode)
        {
            // The scale number is computed once from the cross-section, so all pictures in the
            // document share it.
            double sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
            SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);

            int imageCounter = 0;

            // With no shear model the loop is skipped and an SVG with no pictures is returned.
            if (shearModelVM != null)
            {
                // The fixed order Vertical, Horizontal, General decides the position index of each
                // picture. Types with no item are skipped without using up an index.
                foreach (EShearAreaType shearAreaType in new List<EShearAreaType> { EShearAreaType.Vertical, EShearAreaType.Horizontal, EShearAreaType.General })
                {
                    Results.ShearModelItemVM item = shearModelVM.Items.FirstOrDefault(i => i.Type == shearAreaType);

                    if (item != null)
                    {
                        // imageCounter counts the pictures created so far. It is used below as the
                        // scene's position index.
                        imageCounter++;

                        IList<SvgScene> additionalScenes = new List<SvgScene>();

                        List<double> lineTypes = new List<double> { 0.02 };
                        List<double> lineTypes2 = new List<double> { 0.005 };

                        SvgScene shearDirectionScene = svgCreator.CreateScene();

                        System.Drawing.Color arrowColor = System.Drawing.Color.DarkRed;

                        Vector vector;
                        // Vertical and Horizontal arrows point in fixed directions. A General area
                        // takes the direction of its centre line, from begin to end, or falls back
                        // to (0,-1) when either end is missing.
                        if (shearAreaType == EShearAreaType.Vertical)
                        {
                            vector = new Vector(0.0, -1.0);
                        }
                        else if (shearAreaType == EShearAreaType.Horizontal)
                        {
                            vector = new Vector(-1.0, 0.0);
                        }
                        else
                        {
                            vector = (item.CenterLineBegin != null && item.CenterLineEnd != null)
                                ? (item.CenterLineEnd - item.CenterLineBegin)
                                : new Vector(0.0, -1.0);
                        }

                        SvgArrow arrow = shearDirectionScene.CreateArrow(new Point2D(), vector, 0.3f, new SvgClassSettingsLine(ClassValue.localAxis, arrowColor, 1.5F));

                        VALTETIAString varArrowtext = null;

                        EnumVariable _mainVar = EnumVariable.VEd;
                        EnumVariable _secVar = EnumVariable.B_w;

                        string suffix = string.Empty;

                        // The check code chooses the arrow label, the variables used for the main
                        // value and the bw dimension, and the format for per-item arrow labels.
                        switch (checkCode)
                        {
                            case IxveTix.Code.EC2:
                            case IxveTix.Code.EC23:
                            {
                                varArrowtext = new VALTETIAStringDoesNotTranslate("V<sub>Ed</sub>");
                                _mainVar = EnumVariable.VEd;
                                _secVar = EnumVariable.B_w;
                                suffix = "Ed{0}";
                                break;
                            }

                            case IxveTix.Code.AASHTO:
                            {
                                varArrowtext = new VALTETIAStringDoesNotTranslate("V<sub>u</sub>");
                                _mainVar = EnumVariable.Ast;
                                _secVar = EnumVariable.Abw;
                                suffix = "u{0}";
                                break;
                            }

                            // Any other code throws, but only when an item of one of the three
                            // types exists. A model with no such items returns without reaching
                            // this switch.
                            default: throw new NotSupportedException();
                        }

                        // With values shown, the symbolic label is replaced by the number ved,
                        // formatted as the code's main variable.
                        if (presentVedValues)
                        {
                            varArrowtext = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(_mainVar),
                                                                                                                     ved),
                                                               EPresentedStrings.Value);
                        }

                        arrow.CreateTextAtTheEnd(varArrowtext, SvgCustomText.ETextAlignments.Top, new SvgClassSettingsText(ClassValue.duct, 0.2F, arrowColor));
                        // The arrow scene goes into the overlay list first. Arrows added to it
                        // later in the loop are still drawn, because the list holds the same scene
                        // object.
                        IList<SvgScene> postAdditionalScenes = new List<SvgScene> { shearDirectionScene };

                        // First pass over every item of this type, building the filled under-layer
                        // scenes.
                        foreach (Results.ShearModelItemVM m in shearModelVM.Items.Where(m => m.Type == item.Type))
                        {
                            // Modified geometry is matched to the item by ID. It is always null
                            // for AASHTO because no modified geometry is passed in.
                            Points2dArrayVM modifiedShearModelItem = modifiedShearModelsGeom?.Items.Find(c =>
                                                                        {
                                                                            return c.ID == m.Id;
                                                                        });

                            SvgScene arrowScene = svgCreator.CreateScene();
                            System.Drawing.Color modifiedCorcreteBackgroundColor = settings.PressurePartPen.StrokeColor;
                            // The item's outline is filled with the compressed-area colour as the
                            // base layer.
                            arrowScene.CreatePolygon(m.Outline, new SvgClassSettingsPolygon(ClassValue.compressedArea, settings.BoundaryPen.StrokeColor, 1, modifiedCorcreteBackgroundColor));

                            if (modifiedShearModelItem != null)
                            {
                                System.Drawing.Color modifiedCorcreteBackgroundColor2 = System.Drawing.Color.FromArgb(230, 175, 230);
                                // The modified area is drawn over the base fill in a light colour
                                // at 0.8 opacity, so the base fill still shows through.
                                arrowScene.CreatePolygon(modifiedShearModelItem, new SvgClassSettingsPolygon(ClassValue.dimensionLine, settings.BoundaryPen.StrokeColor, 1, modifiedCorcreteBackgroundColor2, 0.80F));
                            }

                            foreach (Points2dArrayVM openingPoints in m.Openings)
                            {
                                // Openings are filled with the background colour, which visually
                                // cuts them out of the filled area.
                                arrowScene.CreatePolygon(openingPoints, new SvgClassSettingsPolygon(ClassValue.dimensionLine, settings.BoundaryPen, settings.BackgroundPen.StrokeColor));
                            }
                            additionalScenes.Add(arrowScene);
                        }

                        // Per-item ids and arrows are only shown when more than one item shares
                        // this type.
                        bool presentIdsForBws = shearModelVM.Items.Count(m => m.Type == item.Type) > 1;

                        // Second pass over the same items, building the over-layer scenes with
                        // outlines, axes and dimensions.
                        foreach (Results.ShearModelItemVM m in shearModelVM.Items.Where(m => m.Type == item.Type))
                        {
                            SvgScene arrowScene = svgCreator.CreateScene();
                            //
                            // Outer outline
                            //
                            arrowScene.CreatePolyLine(m.Outline, new SvgClassSettingsPolyLine(ClassValue.outerOutline, settings.BoundaryPen.StrokeColor, 1), true);
                            System.Drawing.Color lineColor = System.Drawing.Color.DimGray;
                            // 
                            // Draw center line
                            //
                            if (m.CenterLineBegin != null && m.CenterLineEnd != null)
                            {
                                // The centre line is dashed with pattern 0.02, and the id circle
                                // is placed at its midpoint. Without both centre-line ends, the
                                // circle goes at CenterPoint.
                                arrowScene.CreateLine(m.CenterLineBegin, m.CenterLineEnd, new SvgClassSettingsLine(ClassValue.localAxis, lineColor, 0.5F, lineTypes));
                                LabelReinforcementCircle(arrowScene, new Point2D((m.CenterLineBegin.X + m.CenterLineEnd.X) / 2, (m.CenterLineBegin.Y + m.CenterLineEnd.Y) / 2), m.Id);
                            }
                            else
                            {
                                LabelReinforcementCircle(arrowScene, m.CenterPoint, m.Id);
                            }

                            // 
                            // Create bw sub lines
                            //
                            if (m.BwLines.Count == 1)
                            {
                                // A single bw line is dimensioned with the code's bw variable.
                                // With several lines, each one gets an indexed variable from
                                // GetIndexedBwDependentValue and is drawn without avoiding
                                // existing dimension lines.
                                var bwLine = m.BwLines[0];
                                arrowScene.CreateLine(bwLine.Point1, bwLine.Point2, new SvgClassSettingsLine(ClassValue.localAxis, lineColor, 0.5F, lineTypes2));
                                CreateShearDimensionLine(arrowScene, bwLine.Point1, bwLine.Point2, m.Bw, _secVar);
                            }
                            else if (m.BwLines.Count > 1)
                            {
                                for (int idLine = 0; idLine < m.BwLines.Count; idLine++)
                                {
                                    var bwLine = m.BwLines[idLine];
                                    arrowScene.CreateLine(bwLine.Point1, bwLine.Point2, new SvgClassSettingsLine(ClassValue.localAxis, lineColor, 0.5F, lineTypes2));
                                    var indexedBwDepVal = GetIndexedBwDependentValue(idLine, _secVar);
                                    CreateShearDimensionLine(arrowScene, bwLine.Point1, bwLine.Point2, m.Bw, indexedBwDepVal, EPresentedStrings.Value, false);
                                }
                            }

                            //
                            // Create d line
                            //
                            if (m.DimensionDPointBegin != null && m.DimensionDPointEnd != null)
                            {
                                // The d dimension is shown only for the EC2 and EC23 codes, even
                                // when its points exist.
                                if (checkCode == IxveTix.Code.EC2 || checkCode == IxveTix.Code.EC23)
                                {
                                    EnumVariable dVariable = EnumVariable.D;
                                    CreateShearDimensionLine(arrowScene, m.DimensionDPointBegin, m.DimensionDPointEnd, m.D, dVariable);
                                }
                            }

                            // The z dimension needs both points and a Z strictly greater than
                            // zero.
                            if (m.DimensionZPoint1 != null && m.DimensionZPoint2 != null && Numeric.IsMore(m.Z, 0))
                            {
                                PresentZdimLines(arrowScene, checkCode, m.DimensionZPoint1, m.DimensionZPoint2, m.OrigZPoint1, m.OrigZPoint2, m.Z);
                            }

                            // Each per-item arrow is added to the shared direction scene, not to
                            // the item's own scene, and starts at the item's CenterPoint.
                            if (presentIdsForBws && m.CenterLineBegin != null && m.CenterLineEnd != null)
                            {
                                Vector vectorShear = BoolOperations.GetUnitVector(m.CenterLineEnd, m.CenterLineBegin);

                                SvgArrow idBwArrow = shearDirectionScene.CreateArrow(m.CenterPoint, vectorShear, 0.25f, new SvgClassSettingsLine(ClassValue.localAxis, arrowColor, 1.5F));

                                // suffix is filled in with the item id. For example, EC2 with Id 2
                                // gives "Ed2", so the label reads V<sub>Ed2</sub>.
                                string txtSuffixStr = string.Format(suffix, m.Id);

                                VALTETIAString idArrowtext = new VALTETIAStringDoesNotTranslate("V<sub>" + txtSuffixStr + "</sub>");

                                if (presentVedValues)
                                {
                                    // With values shown, the label lists the horizontal and
                                    // vertical force coefficients and an angle in degrees. The
                                    // angle is measured between the x axis and the unit vector
                                    // that GetUnitVector returns for the centre line.
                                    Vector vectorBw = BoolOperations.GetUnitVector(m.CenterLineBegin, m.CenterLineEnd);
                                    var alfa = Numeric.RadianToDegree(BoolOperations.AngleBetweenVectors(new Vector(1.0, 0), vectorBw));
                                    idArrowtext = new VALTETIAStringDoesNotTranslate(string.Format("[h={0,10:F3}, v={1,10:F3}, a={2,10:F2}]", m.ForceHorizontalCoefficient, m.ForceVerticalCoefficient, alfa));
                                }

                                idBwArrow.CreateTextAtTheEnd(idArrowtext, SvgCustomText.ETextAlignments.Top, new SvgClassSettingsText(ClassValue.duct, 0.2F, arrowColor));
                            }

                            if (m.BwLines.Count > 1)
                            {
                                // The sum label uses Sumbw when the bw variable is Abw (AASHTO)
                                // and Sumb otherwise. It is shown only when there are several bw
                                // lines.
                                EnumVariable _sumBwtVar = _secVar == EnumVariable.Abw ? EnumVariable.Sumbw : EnumVariable.Sumb;

                                AddBwSumTextToScene(arrowScene, m.Bw, _sumBwtVar);
                            }

                            postAdditionalScenes.Add(arrowScene);
                        }

                        bool addMainCrossSection = imageCounter >= 3;

                        bool approximateArea = imageCounter != 1 && imageCounter != 3;

                        // Filtering is done on a copy so that the caller's section keeps its own
                        // reinforcement list properties.
                        ReinforcedCrossSectionVM copiedModel = new ReinforcedCrossSectionVM(reinforcedCrossSectionVM);

                        // Only main layers and standard or strand bars are kept for the shear
                        // picture.
                        copiedModel.ReinforcementLayers = copiedModel.ReinforcementLayers.Where(c => c.LayerType == ELayerType.Main).ToList();
                        copiedModel.ReinforcementBars = copiedModel.ReinforcementBars.Where(c => (c.LayerType == EBarType.Standard || c.LayerType == EBarType.Strand)).ToList();

                        // The second argument is imageCounter - 1, so pictures get indices 0, 1
                        // and 2 in the order their types are found.
                        SvgScene svgScene = svgCreator.CreateScene(0, imageCounter - 1);

                        PresentCrossSectionSetting presentCrossSectionSetting = new PresentCrossSectionSetting
                        {
                            AdditionalScenes = additionalScenes,
                            PostAdditionalScenes = postAdditionalScenes,
                            BoundaryPen = settings.BoundaryPenThin,
                            FillPen = settings.BackgroundPen,
                        };
                        // The section is drawn with AdditionalScenes as under-layers and
                        // PostAdditionalScenes as over-layers, using the thin boundary pen and the
                        // background fill.
                        CreateCrossSectionScene(svgScene, copiedModel, presentCrossSectionSetting);
                    }
                }
            }

            // All pictures added to the one creator are rendered into the returned string.
            return svgCreator.Create();
        }

        /// <summary>
        /// Shortcut for a dimension shown as a value that avoids existing dimension lines.
        /// </summary>
        internal void CreateShearDimensionLine(SvgScene scene, Point2D beginPoint, Point2D endPoint, double value, EnumVariable enumVariable)
        {
            CreateShearDimensionLine(scene, beginPoint, endPoint, value, enumVariable, EPresentedStrings.Value);
        }

        internal void CreateShearDimensionLine(SvgScene scene, Point2D beginPoint, Point2D endPoint, double value, EnumVariable enumVariable, EPresentedStrings presentedStrings)
        {
            CreateShearDimensionLine(scene, beginPoint, endPoint, value, enumVariable, presentedStrings, true);
        }

        /// <summary>
        /// Creates a two-point general dimension line whose text shows the given value instead of a
        /// measured length.
        /// </summary>
        internal void CreateShearDimensionLine(SvgScene scene, Point2D beginPoint, Point2D endPoint, double value, EnumVariable enumVariable, EPresentedStrings presentedStrings, bool avoidExistingDimLines)
        {
            // CalculateLenghtAutomatic is off, so the text shows value rather than the distance
            // between the points. The text is drawn at 0.25 opacity.
            DimensionLineSetting _dimsetting = new DimensionLineSetting(ClassValue.dimensionLine, ClassValue.dimensionText, settings.DimensionLineSetting.DimensionLinePen, settings.DimensionLineSetting.FontSize, presentedStrings, enumVariable) { CalculateLenghtAutomatic = false, TextOpacity = 0.25f };

            // The single value in this list is the text for the one segment between the two
            // points.
            List<double> vals = new List<double> { value };

            List<Point2D> dimPoints = new List<Point2D> { beginPoint, endPoint };

            scene.CreateDimensionLine(variables, dimPoints, SvgScene.EDimensionLineType.General, _dimsetting, 0, true, vals, avoidExistingDimLines);
        }

        /// <summary>
        /// Same as the EnumVariable overload, but the label variable comes as a DependentValue, as
        /// used for indexed bw lines.
        /// </summary>
        internal void CreateShearDimensionLine(SvgScene scene, Point2D beginPoint, Point2D endPoint, double value, DependentValue variableDirect, EPresentedStrings presentedStrings, bool avoidExistingDimLines)
        {
            DimensionLineSetting _dimsetting = new DimensionLineSetting(ClassValue.dimensionLine, ClassValue.dimensionText, settings.DimensionLineSetting.DimensionLinePen, settings.DimensionLineSetting.FontSize, presentedStrings, variableDirect) { CalculateLenghtAutomatic = false, TextOpacity = 0.25f };

            List<double> vals = new List<double> { value };

            List<Point2D> dimPoints = new List<Point2D> { beginPoint, endPoint };

            scene.CreateDimensionLine(variables, dimPoints, SvgScene.EDimensionLineType.General, _dimsetting, 0, true, vals, avoidExistingDimLines);
        }
    }
}
