/*
 * Builds SVG drawings of a reinforced cross-section for the result viewer. Private Present…
 * helpers each draw one kind of element onto a caller's SvgScene: components and openings, joints,
 * shear-lag parts, tendons, ducts, bars, stirrups, reinforcement layers, local axes and dimension
 * lines. Colours come from the shared settings, and inactive items use unusedItemsColor with the
 * unusedItemsTypeLine or unusedItemsTypeLineDot styles. CreateCrossSectionNormalStress hands an
 * SvgCreator and an optional scene of extreme-point labels to CreateResponseResultImage.
 * CreateCrossSectionStressImage colours the mesh triangles by stress band, one component at a time
 * in ascending Age, then draws outlines, ducts, tendons, axes and the extreme point over them,
 * adds a legend scene, and returns the text from SvgCreator.Create. PresentReinforcementLayers
 * must run before PresentStirrups and PresentShearLag, because its out values supply their line
 * width and scale flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex
{
    /// <summary>
    /// Responsible for creating the scenes used in the result viewer.
    /// </summary>
    public partial class ResultSceneCreator
    {
        // Creates a scene to present reinforcedCrossSection without dimension lines.
        private void PresentCrossSection(SvgScene cssScene, ReinforcedCrossSectionVM reinforcedCrossSectionVM, PenSetting boundaryPen, PenSetting fillPen, bool onlyPolyLines)
        {
            // Fill colour for the first component drawn as a filled polygon: fillPen's colour when
            // given, otherwise ConcretePen. It is advanced only in the polygon branch below. So
            // with no fillPen, the first filled component gets ConcretePen and every later filled
            // one gets ConcreteUnit2Pen. Inactive components and polyline mode do not advance it.
            Color bColor = fillPen != null ? fillPen.StrokeColor : settings.ConcretePen.StrokeColor;

            // As CSBIM assumes that concrete components of the cross-sections are stated not in order of their age, but in the order of casting, the components must be presented according to age

            foreach (var cssItem in reinforcedCrossSectionVM.Components.OrderBy(c => c.Age))
            {
                // An inactive component is drawn only as an unfilled outline in the unused colour
                // and line type, whatever onlyPolyLines says.
                if (cssItem.NonActive)
                {
                    cssScene.CreatePolyLine(cssItem.Outline, new SvgClassSettingsPolyLine(ClassValue.dimensionLine, unusedItemsColor, boundaryPen.StrokeWidth, unusedItemsTypeLine), true);
                }
                else
                {
                    // Composite cross-sections outlines are drawn with polyline
                    if (onlyPolyLines)
                    {
                        cssScene.CreatePolyLine(cssItem.Outline,
                            new SvgClassSettingsPolyLine(ClassValue.outerOutline, boundaryPen.StrokeColor, boundaryPen.StrokeWidth),
                            true);
                    }
                    else
                    {
                        // The polygon is stroked with boundaryPen and filled with the current
                        // bColor, and bColor is switched only after that. For components of ages
                        // 1, 2 and 3, all active and no fillPen, this gives ConcretePen, then
                        // ConcreteUnit2Pen, then ConcreteUnit2Pen.
                        cssScene.CreatePolygon(cssItem.Outline, new SvgClassSettingsPolygon(ClassValue.outerOutline, boundaryPen, bColor));
                        bColor = fillPen != null ? fillPen.StrokeColor : settings.ConcreteUnit2Pen.StrokeColor;
                    }
                }

                // Openings are drawn straight after their own component and before the next
                // component in Age order, for active and inactive components alike.
                PresentComponentOpenings(cssItem, cssScene, boundaryPen, onlyPolyLines);
            }
        }

        /// <summary>
        /// Draws joints only for a composite section that has a Joints list. Joints touching an
        /// inactive component are filtered out by CheckActiveJoint before drawing.
        /// </summary>
        private void PresentJoints(SvgScene cssScene, ReinforcedCrossSectionVM reinforcedCrossSectionVM)
        {
            // na podstawie biblioteki CSBIM, można przyjąć ze przekrój sklada się z wielu komponentów, jeżeli cross-section.CompositeCss.Joints != 0 to możemy wywnioskować, ze mamy do czynienia z przekrojem złożonym
            if (reinforcedCrossSectionVM.CompositeCss != null)
            {
                if (reinforcedCrossSectionVM.CompositeCss.Joints != null)
                {
                    // Don't draw unactive (deleted) joints
                    List<JointVM> joints = reinforcedCrossSectionVM.CompositeCss.Joints.Where(c => CheckActiveJoint(reinforcedCrossSectionVM, c)).ToList();
                    // The filtered list may be empty, in which case nothing is drawn.
                    CreatePolyLinePresentJoints(cssScene, joints);
                }
            }
        }

        /// <summary>
        /// Draws the shear-lag parts: filled outlines first, then their openings, then
        /// reinforcement layers and bars in the shear-lag colour. layerWidth and scale are the
        /// values PresentReinforcementLayers returned.
        /// </summary>
        private void PresentShearLag(SvgScene cssScene, ReinforcedCrossSectionVM reinforcedCrossSectionVM, PenSetting boundaryPen, float layerWidth, bool scale)
        {
            // With no shear-lag components, nothing is drawn, including any shear-lag layers or
            // bars.
            if (reinforcedCrossSectionVM.ShearLagComponents.Any())
            {
                foreach (var cssItem in reinforcedCrossSectionVM.ShearLagComponents)
                {
                    // Every shear-lag component is filled with ShearLagPen's colour and an extra
                    // 0.5f setting.
                    cssScene.CreatePolygon(cssItem.Outline, new SvgClassSettingsPolygon(ClassValue.outerOutline, boundaryPen, settings.ShearLagPen.StrokeColor, 0.5f));
                }
                // Openings are drawn in a separate pass, after every shear-lag polygon exists.
                // Their background-coloured fill therefore comes after all the shear-lag fills.
                foreach (var cssItem in reinforcedCrossSectionVM.ShearLagComponents)
                {
                    foreach (var opening in cssItem.Openings)
                    {
                        cssScene.CreatePolygon(opening.Opening,
                            new SvgClassSettingsPolygon(ClassValue.dimensionLine, boundaryPen, settings.BackgroundPen.StrokeColor));
                    }
                }

                // Layers with no Area, or an Area that Numeric.IsZero treats as zero, are skipped.
                // The rest are drawn at twice layerWidth, for example 0.6 when layerWidth is 0.3.
                foreach (ReinforcementLayerVM item in reinforcedCrossSectionVM.ShearLagReinforcementLayers.Where(reinforcementLayer => reinforcementLayer.Area.HasValue && !Numeric.IsZero(reinforcementLayer.Area.Value)))
                {
                    // linie
                    cssScene.CreatePolyLine(item.Points,
                        new SvgClassSettingsPolyLine(ClassValue.reinforcementSet, settings.ShearLagPen.StrokeColor, 2 * layerWidth),
                        scale);
                }

                // Shear-lag bars are drawn without any area or active check.
                foreach (ReinforcementBarVM item in reinforcedCrossSectionVM.ShearLagReinforcementBars)
                {
                    // punkty
                    cssScene.CreateCircle(item.Point, item.Diameter,
                        new SvgClassSettingsCircle(ClassValue.reinforcementBar, settings.BarPen, settings.ShearLagPen.StrokeColor));
                }
            }
        }

        /// <summary>
        /// Each pre-tendon is drawn as a circle at its centre with its diameter. An inactive one
        /// gets a 0.3 unused-colour dotted outline with a transparent fill. An active one takes its
        /// stroke and fill from UnbondedTendonPen.
        /// </summary>
        private void PresentPreTendons(SvgScene cssScene, ReinforcedCrossSectionVM reinforcedCrossSectionVM)
        {
            foreach (var prTendon in reinforcedCrossSectionVM.PreTendons)
            {
                // Same active/inactive split as for the other tendon and duct kinds.
                if (prTendon.NonActive)
                {
                    cssScene.CreateCircle(prTendon.Centre, prTendon.Diameter, new SvgClassSettingsCircle(ClassValue.tendon, unusedItemsColor, 0.3f, Color.Transparent, unusedItemsTypeLineDot));
                }
                else
                {
                    cssScene.CreateCircle(prTendon.Centre, prTendon.Diameter, new SvgClassSettingsCircle(ClassValue.tendon, settings.UnbondedTendonPen, settings.UnbondedTendonPen.StrokeColor));
                }
            }
        }

        /// <summary>
        /// Draws unbonded tendons with the same pattern. Active ones use UnbondedTendonPen for both
        /// stroke and fill.
        /// </summary>
        private void PresentTendosUnbondedTendons(SvgScene cssScene, ReinforcedCrossSectionVM reinforcedCrossSectionVM)
        {
            foreach (var ubTendon in reinforcedCrossSectionVM.UnbondedTendons)
            {
                if (ubTendon.NonActive)
                {
                    cssScene.CreateCircle(ubTendon.Centre, ubTendon.Diameter, new SvgClassSettingsCircle(ClassValue.tendon, unusedItemsColor, 0.3f, Color.Transparent, unusedItemsTypeLineDot));
                }
                else
                {
                    cssScene.CreateCircle(ubTendon.Centre, ubTendon.Diameter, new SvgClassSettingsCircle(ClassValue.tendon, settings.UnbondedTendonPen, settings.UnbondedTendonPen.StrokeColor));
                }
            }
        }

        /// <summary>
        /// Draws post-tensioned tendons. Active ones use PostTendonPen for both stroke and fill.
        /// </summary>
        private void PresentTendons(SvgScene cssScene, ReinforcedCrossSectionVM reinforcedCrossSectionVM)
        {
            foreach (var tendon in reinforcedCrossSectionVM.PostTendons)
            {
                if (tendon.NonActive)
                {
                    cssScene.CreateCircle(tendon.Centre, tendon.Diameter, new SvgClassSettingsCircle(ClassValue.tendon, unusedItemsColor, 0.3f, Color.Transparent, unusedItemsTypeLineDot));
                }
                else
                {
                    cssScene.CreateCircle(tendon.Centre, tendon.Diameter, new SvgClassSettingsCircle(ClassValue.tendon, settings.PostTendonPen, settings.PostTendonPen.StrokeColor));
                }
            }
        }

        /// <summary>
        /// Draws ducts under the duct class. An active duct is stroked with TendonDuctPen and
        /// filled with the background colour, so it reads as a hollow ring.
        /// </summary>
        private void PresentTendonDucts(SvgScene cssScene, ReinforcedCrossSectionVM reinforcedCrossSectionVM)
        {
            foreach (var tendonDuct in reinforcedCrossSectionVM.TendonDucts)
            {
                if (tendonDuct.NonActive)
                {
                    cssScene.CreateCircle(tendonDuct.Centre, tendonDuct.Diameter, new SvgClassSettingsCircle(ClassValue.duct, unusedItemsColor, 0.3f, Color.Transparent, unusedItemsTypeLineDot));
                }
                else
                {
                    cssScene.CreateCircle(tendonDuct.Centre, tendonDuct.Diameter, new SvgClassSettingsCircle(ClassValue.duct, settings.TendonDuctPen, settings.BackgroundPen.StrokeColor));
                }
            }
        }

        // Reinforcement bars are always active, as CSBIM assumes
        private void PresentReinforcementBars(SvgScene cssScene, ReinforcedCrossSectionVM reinforcedCrossSectionVM)
        {
            // Every bar is drawn with BarPen stroke and fill. No NonActive flag is consulted here.
            foreach (ReinforcementBarVM item in reinforcedCrossSectionVM.ReinforcementBars)
            {
                // punkty
                cssScene.CreateCircle(item.Point, item.Diameter, new SvgClassSettingsCircle(ClassValue.reinforcementBar, settings.BarPen, settings.BarPen.StrokeColor));
            }
        }

        /// <summary>
        /// Stirrups use the same area filter and active/inactive styling as reinforcement layers.
        /// They take layerWidth and scale from PresentReinforcementLayers, so that method must be
        /// called first.
        /// </summary>
        private void PresentStirrups(SvgScene cssScene, ReinforcedCrossSectionVM reinforcedCrossSectionVM, float layerWidth, bool scale)
        {
            foreach (StirrupVM item in reinforcedCrossSectionVM.Stirrups)
            {
                // A stirrup whose Area is missing or numerically zero is skipped entirely, even
                // when it is inactive.
                if (item.Area.HasValue && !Numeric.IsZero(item.Area.Value))
                {
                    if (item.NonActive)
                    {
                        cssScene.CreatePolyLine(item.Points, new SvgClassSettingsPolyLine(ClassValue.shearReinforcement, unusedItemsColor, layerWidth, unusedItemsTypeLineDot), scale);
                    }
                    else
                    {
                        cssScene.CreatePolyLine(item.Points,
                                                new SvgClassSettingsPolyLine(ClassValue.shearReinforcement, settings.BarPen.StrokeColor, layerWidth),
                                                scale);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the reinforcement layers and also hands back the line width and scale flag that
        /// PresentStirrups and PresentShearLag reuse. Both are fixed values, not derived from the
        /// section.
        /// </summary>
        private void PresentReinforcementLayers(SvgScene cssScene, ReinforcedCrossSectionVM reinforcedCrossSectionVM, out float layerWidth, out bool scale)
        {
            // Every caller receives 0.3 as the base line width, and shear-lag layers double it.
            layerWidth = 0.3f;
            scale = true; // nie mozemy używać scale=false, bo linie wychodzą poza obrys

            // Layers with a missing or zero Area are skipped. Inactive ones are drawn dotted in
            // the unused colour, active ones in BarPen's colour.
            foreach (ReinforcementLayerVM item in reinforcedCrossSectionVM.ReinforcementLayers)
            {
                if (item.Area.HasValue && !Numeric.IsZero(item.Area.Value))
                {
                    // linie
                    if (item.NonActive)
                    {
                        cssScene.CreatePolyLine(item.Points, new SvgClassSettingsPolyLine(ClassValue.reinforcementSet, unusedItemsColor, layerWidth, unusedItemsTypeLineDot), scale);
                    }
                    else
                    {
                        cssScene.CreatePolyLine(item.Points, new SvgClassSettingsPolyLine(ClassValue.reinforcementSet, settings.BarPen.StrokeColor, layerWidth), scale);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when a component whose Id equals either OutlinesId.Item1 or
        /// OutlinesId.Item2 is inactive, and true otherwise. For a joint with ids (3, 5) and
        /// component 5 inactive, the result is false and the joint is hidden. A joint whose ids
        /// match no component counts as active.
        /// </summary>
        protected bool CheckActiveJoint(ReinforcedCrossSectionVM reinforcedCrossSectionVM, JointVM joint)
        {
            // no 100% evidence that joint belongs to component, to check it we try to find the component with a given outline ID ((Item1, Item2) as (Fst, Snd) components)
            return !reinforcedCrossSectionVM.Components.Exists(c => (c.Id == joint.OutlinesId.Item1 || (c.Id == joint.OutlinesId.Item2)) && c.NonActive);
        }

        /// <summary>
        /// Presents the axes of the cross-section of the component with the given transformation point.
        /// </summary>
        private void PresentCrossSectionAxis(ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgScene scene, bool drawOriginPoint)
        {
            // The global axes span the bounding points of the whole section, inactive components
            // included. Dimension lines instead use the active-only points.
            Point2D minPoint = reinforcedCrossSectionVM.LeftBottomPoint;
            Point2D maxPoint = reinforcedCrossSectionVM.RightTopPoint;

            // When drawOriginPoint is false, as in CreateCrossSectionStressImage, no per-component
            // axes are drawn, only the global cg axes below.
            if (drawOriginPoint)
            {
                // zmiana na active components, żeby nie brało w obrys osi unused komponentów
                if (reinforcedCrossSectionVM.CompositeCss != null)
                {
                    // In a composite section with at least one inactive component, one local axis
                    // pair is drawn per active component, each at that component's
                    // TransformationCgPoint.
                    if (reinforcedCrossSectionVM.Components.Exists(c => c.NonActive))
                    {
                        // if there are both active and non-active components, present every active components (axis)
                        foreach (CrossSectionComponentVM component in reinforcedCrossSectionVM.Components.Where(c => !c.NonActive))
                        {
                            PresentCrossSectionComponentAxis(scene, component.TransformationCgPoint, minPoint, maxPoint, reinforcedCrossSectionVM.CoordinateSystem);
                        }
                    }
                    else
                    {
                        // otherwise present the transformation point of the composite component (axis)
                        // albo cała sekcja aktywna, więc wyszyscy mają ten sam transformation point, lub wszyscy unactive i wtedy nie wiadomo co tu wpadnie
                        PresentCrossSectionComponentAxis(scene, reinforcedCrossSectionVM.CompositeCss.TransformationCgPoint, minPoint, maxPoint, reinforcedCrossSectionVM.CoordinateSystem);
                    }
                }
                else
                {
                    // A non-composite section uses the first component's transformation point. The
                    // null-conditional yields null when the list has no components.
                    CrossSectionComponentVM component = reinforcedCrossSectionVM.Components.FirstOrDefault();
                    PresentCrossSectionComponentAxis(scene, component?.TransformationCgPoint, minPoint, maxPoint, reinforcedCrossSectionVM.CoordinateSystem);
                }
            }

            // The coordinate system picks which of y and z labels the horizontal and vertical
            // global axes.
            ECoordinateSystem coordinateSystem = reinforcedCrossSectionVM.CoordinateSystem;

            // The global cg axes always cross at the scene origin (0, 0) and stretch between the
            // section's bounding points.
            scene.CreateAxis(minPoint, maxPoint, new Point2D(0, 0), true,
                GetLabelHorizontAxis(coordinateSystem, "y<sub>cg</sub>", "z<sub>cg</sub>"),
                GetLabelVerticalAxis(coordinateSystem, "y<sub>cg</sub>", "z<sub>cg</sub>"),
                new TextProperties(new SvgClassSettingsText(ClassValue.localAxisLabel, 0.15f, Color.DimGray), SvgCustomText.ETextAlignments.MiddleVertical, true, 0.5f, 0),
                ClassValue.localAxis);
        }

        /// <summary>
        /// Draws the local axis pair of one component. The axes cross at the negated transformation
        /// point (-X, -Y), and each line spans the section bounds widened to include that crossing.
        /// When the crossing lies beyond the bounds by more than the threshold, one axis is cut
        /// back to the section edge and the other is dropped.
        /// </summary>
        private void PresentCrossSectionComponentAxis(SvgScene scene, Point2D transformationCgPoint, Point2D leftBottomPoint, Point2D rightTopPoint, ECoordinateSystem coordinateSystem)
        {
            // Nie rysujemy osi, gdy środek osi przekroju składowego, jest w środku przekroju złożonego
            if (Numeric.IsZero(transformationCgPoint.X) && Numeric.IsZero(transformationCgPoint.Y))
            {
                // At the origin the local axes would coincide with the global cg axes drawn by
                // PresentCrossSectionAxis.
                return;
            }

            // os X lub/i Y
            double axisRelativeLength = rightTopPoint.X - leftBottomPoint.X;

            // The threshold is 0.3 times the section's X extent. The vertical checks below also
            // compare against this width-based value, not the height.
            const double axisMaxLenRatio = 0.3;

            // nie rysuje osi poziomej, jeżeli nie znajduje się w obrysie komponentu przekroju złożonego
            // nie rysuje osi pionowej, jeżeli nie znajduje się w obrysie komponentu przekroju złożonego

            Point2D minPointH = new() { X = Math.Min(-transformationCgPoint.X, leftBottomPoint.X), Y = Math.Min(-transformationCgPoint.Y, leftBottomPoint.Y) };

            // The widened box always contains both the section bounds and the crossing point.
            Point2D maxPointH = new() { X = Math.Max(-transformationCgPoint.X, rightTopPoint.X), Y = Math.Max(-transformationCgPoint.Y, rightTopPoint.Y) };

            // The horizontal axis runs at the crossing's Y over the full width of the widened box.
            Point2D minPointH1 = new(minPointH.X, -transformationCgPoint.Y);
            Point2D maxPointH1 = new(maxPointH.X, -transformationCgPoint.Y);

            // The vertical axis runs at the crossing's X over the full height of the widened box.
            Point2D minPointV1 = new(-transformationCgPoint.X, minPointH.Y);
            Point2D maxPointV1 = new(-transformationCgPoint.X, maxPointH.Y);

            // Skracamy linie, by nie wychodziły za obrys przekroju

            // geometric center point localised right to the right extreme point; we prolong the horizontal axis to this sensful level and remove vertical axis
            if (Numeric.IsMore(-transformationCgPoint.X, rightTopPoint.X) && Numeric.IsMore((-transformationCgPoint.X - rightTopPoint.X), (axisRelativeLength * axisMaxLenRatio)))
            {
                // Worked case: for X bounds of -1 and 1, the threshold is 0.6. A transformation
                // point (-2, 0) puts the crossing at x = 2, which is 1 past the right edge, more
                // than 0.6. The horizontal axis is cut from -1..2 back to -1..1 and the vertical
                // axis is dropped.
                maxPointH1.X = rightTopPoint.X;
                minPointV1 = null;
                maxPointV1 = null;
            }

            // geometric center point localised right to the left extreme point; we prolong the horizontal axis to this sensful level and remove vertical axis
            if (Numeric.IsLess(-transformationCgPoint.X, leftBottomPoint.X) && Numeric.IsMore((leftBottomPoint.X + transformationCgPoint.X), (axisRelativeLength * axisMaxLenRatio)))
            {
                // Mirror case on the left: the horizontal axis starts at the left edge instead of
                // at the far crossing, and the vertical axis is dropped.
                minPointH1.X = leftBottomPoint.X;
                minPointV1 = null;
                maxPointV1 = null;
            }

            // two cases above prolong horizontal axis beyond the geometric center point; otherwise, we do nothing; analogous rule for vertical axis

            if (maxPointV1 != null)
            {
                // no changes for vertical axis if geometric center point remains within vertical borders as specified by rightTopPoint & leftBottomPoint

                if (Numeric.IsMore(-transformationCgPoint.Y, rightTopPoint.Y) &&
                    Numeric.IsMore(-transformationCgPoint.Y - rightTopPoint.Y, axisRelativeLength * axisMaxLenRatio))
                { 
                    // Reached only when the vertical axis survived the X checks. At most one of
                    // the two axes is ever dropped, because a dropped vertical axis skips this
                    // whole block.
                    maxPointV1.Y = rightTopPoint.Y;
                    minPointH1 = null;
                    maxPointH1 = null;
                }

                if (Numeric.IsLess(-transformationCgPoint.Y, leftBottomPoint.Y) && Numeric.IsMore((leftBottomPoint.Y + transformationCgPoint.Y), (axisRelativeLength * axisMaxLenRatio)))
                {
                    // Mirror case below the section: the vertical axis starts at the bottom edge
                    // and the horizontal one is dropped.
                    minPointV1.Y = leftBottomPoint.Y;
                    minPointH1 = null;
                    maxPointH1 = null;
                }
            }

            // Either point pair may be null here, when that axis was dropped above. Local axis
            // labels are plain y and z, without the cg subscript.
            scene.CreateSingleAxis(minPointH1, maxPointH1, true, GetLabelHorizontAxis(coordinateSystem, "y", "z"),
                new TextProperties(new SvgClassSettingsText(ClassValue.localAxisLabel, 0.1f), SvgCustomText.ETextAlignments.MiddleVertical, true, 0.5f, 0),
                ClassValue.localAxis);
            scene.CreateSingleAxis(minPointV1, maxPointV1, true, GetLabelVerticalAxis(coordinateSystem, "y", "z"),
                new TextProperties(new SvgClassSettingsText(ClassValue.localAxisLabel, 0.1f), SvgCustomText.ETextAlignments.Top, true, 0.5f, 0),
                ClassValue.localAxis);
        }

        /// <summary>
        /// Label of the horizontal axis: z for eRightZright, y for eRightZUp. Any other coordinate
        /// system throws NotImplementedException, which also aborts the calling drawing method.
        /// </summary>
        private VALTETIAStringDoesNotTranslate GetLabelHorizontAxis(ECoordinateSystem coordinateSystem, string yAxis, string zAxis)
        {
            switch (coordinateSystem)
            {
                case ECoordinateSystem.eRightZright:
                    return new VALTETIAStringDoesNotTranslate(zAxis);

                case ECoordinateSystem.eRightZUp:
                    return new VALTETIAStringDoesNotTranslate(yAxis);

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Label of the vertical axis, the inverse of GetLabelHorizontAxis: y for eRightZright, z
        /// for eRightZUp. Any other value throws NotImplementedException.
        /// </summary>
        private VALTETIAStringDoesNotTranslate GetLabelVerticalAxis(ECoordinateSystem coordinateSystem, string yAxis, string zAxis)
        {
            switch (coordinateSystem)
            {
                case ECoordinateSystem.eRightZright:
                    return new VALTETIAStringDoesNotTranslate(yAxis);

                case ECoordinateSystem.eRightZUp:
                    return new VALTETIAStringDoesNotTranslate(zAxis);

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Create dimension lines based on <see cref="ReinforcedCrossSectionVM.LeftBottomPointActiveComponents"/> and <see cref="ReinforcedCrossSectionVM.RightTopPointActiveComponents"/>
        /// </summary>
        private void PresentCrossSectionDimensionLines(ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgScene cssScene, double angle = 0)
        {
            // If unactive components are present, dimension lines refer to only active components, so that the unit cross-sections of composite cross-sections components are not dimensioned
            if (!reinforcedCrossSectionVM.Components.Exists(p => !p.NonActive))
            {
                // No dimension lines are drawn when the section has no active component at all,
                // including an empty component list.
                return;
            }

            // The dimensioned box uses the active-only corner points, so inactive components do
            // not widen it.
            Point2D clsBL = reinforcedCrossSectionVM.LeftBottomPointActiveComponents;
            Point2D clsUR = reinforcedCrossSectionVM.RightTopPointActiveComponents;
            // The bottom dimension spans from the lower-left corner to the lower-right corner.
            List<Point2D> bottomDimPoints = new() { clsBL, new Point2D(clsUR.X, clsBL.Y) };

            // The horizontal dimension always gets angle 0. Only the vertical one below receives
            // the caller's angle.
            cssScene.CreateDimensionLine(variables, bottomDimPoints, SvgScene.EDimensionLineType.HorizontalBottom, settings.DimensionLineSetting, 0, true, null, true);
            // The vertical dimension is measured along the right edge, from the lower-right to the
            // upper-right corner. The VerticalLeft type is what selects its placement.
            List<Point2D> leftDimPoints = new() { new Point2D(clsUR.X, clsBL.Y), clsUR };

            cssScene.CreateDimensionLine(variables, leftDimPoints, SvgScene.EDimensionLineType.VerticalLeft, settings.DimensionLineSetting, angle, true, null, true);
        }

        /// <summary>
        /// Draws one component's openings. An inactive component's openings are unused-style
        /// outlines. In polyline mode, or when another component sits inside the opening, only the
        /// outline is drawn. Otherwise the opening is filled with the background colour over the
        /// component's fill.
        /// </summary>
        private void PresentComponentOpenings(CrossSectionComponentVM componentVM, SvgScene cssScene, PenSetting boundaryPen, bool onlyPolyLines)
        {
            foreach (var opening in componentVM.Openings)
            {
                if (componentVM.NonActive)
                {
                    cssScene.CreatePolyLine(opening.Opening, new SvgClassSettingsPolyLine(ClassValue.dimensionLine, unusedItemsColor, boundaryPen.StrokeWidth, unusedItemsTypeLine), true);
                }
                else if (onlyPolyLines || opening.ExistComponentInOpening)
                {
                    cssScene.CreatePolyLine(opening.Opening,
                        new SvgClassSettingsPolyLine(ClassValue.outerOutline, boundaryPen.StrokeColor, boundaryPen.StrokeWidth),
                        true);
                }
                else
                {
                    cssScene.CreatePolygon(opening.Opening, new SvgClassSettingsPolygon(ClassValue.dimensionLine, boundaryPen, settings.BackgroundPen.StrokeColor));
                }
            }
        }

        /// <summary>
        /// Each joint's geometry is drawn as an open polyline with JointPen's colour and width, in
        /// the order given.
        /// </summary>
        internal void CreatePolyLinePresentJoints(SvgScene scene, IList<JointVM> joints)
        {
            foreach (JointVM joint in joints)
            {
                scene.CreatePolyLine(joint.Geometry, new SvgClassSettingsPolyLine(ClassValue.dimensionLine, settings.JointPen.StrokeColor, settings.JointPen.StrokeWidth), true);
            }
        }

        /// <summary>
        /// Creates dynamic SVG cross-section image with base result.
        /// </summary>
        /// <param name="svgCreatorSetting">Parameter sent from the <see cref="SvgSettings"/> 
        /// in the class <see cref="DocumentComponentSettings"/>(for simulation purposes).</param>
        /// <param name="reinforcedCrossSectionVM">View model of the reinforced cross-section.</param>
        /// <param name="baseResultVM">Cross section base result view model.</param>
        /// <param name="extremePointDescription">Description for an extreme point.</param>
        public virtual string CreateCrossSectionNormalStress(SvgCreatorSetting svgCreatorSetting,
                                                            ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                                            ResponseResultVM baseResultVM,
                                                            List<Tuple<Point2D, string>> extremePointDescription)
        {
            // The scene scale is derived from the cross-section, so the image and every scene on
            // svgCreatorImages share it.
            double sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);

            SvgCreator svgCreatorImages = new(this.presSetting, svgCreatorSetting, this.documentPicturesDictionary, sceneScaleNumber);

            IList<SvgScene> scenes = null;

            // scenes stays null, not an empty list, when there are no extreme-point descriptions.
            // CreateResponseResultImage receives null in that case.
            if (extremePointDescription != null && extremePointDescription.Any())
            {
                scenes = new List<SvgScene>();
                SvgScene extremeStressesScene = svgCreatorImages.CreateScene();

                this.PresentExtremeStresses(extremeStressesScene, extremePointDescription);

                scenes.Add(extremeStressesScene);
            }

            return CreateResponseResultImage(new ImageData(svgCreatorImages, reinforcedCrossSectionVM, baseResultVM), scenes);
        }

        /// <summary>
        /// Creates dynamic SVG cross-section image for base result.
        /// </summary>
        /// <param name="svgCreatorSetting">Settings of the SVG creator.</param>
        /// <param name="reinforcedCrossSectionVM">View model of the reinforced cross-section.</param>
        /// <param name="stressPointResults">Base result.</param>
        /// <param name="tensionConcretePoints">Results for crack tip coordinates and active reinforcement diameter for <see cref="ResistanceConcreteComponentVM"/>.</param>
        public string CreateCrossSectionStressImage(SvgCreatorSetting svgCreatorSetting,
                                                 ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                                 Dictionary<int, Dictionary<int, double>> stressPointResults,
                                                 Point2D extremePoint,
                                                 double extremeStress,
                                                 string extremePointDescription, List<ConcreteStrainStressResultsVM> tensionConcretePoints)
        {
            // Validation of results for graphic presentation.
            CrossSectionMeshTrianglesVM mesh = reinforcedCrossSectionVM.MeshTriangles;
            // Returns null when the mesh has no points or triangles, or when there are no stress
            // results, so callers must accept a null image.
            if (!mesh.Points.Any() || !mesh.Triangles.Any() || !stressPointResults.Any())
            {
                return null;
            }

            // Component ids sorted by ascending Age decide the drawing order. Each component's
            // stress bands and its concrete scene are added before the next component's.
            List<int> ascendingAgeComponentsOrder = reinforcedCrossSectionVM.Components.OrderBy(c => c.Age).Select(c => c.Id).ToList();

            double sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);

            SvgCreator svgCreatorImages = new(this.presSetting, svgCreatorSetting, this.documentPicturesDictionary, sceneScaleNumber);

            SvgScene result = svgCreatorImages.CreateScene(0, 0);

            PenSetting penSetting = settings.StressBoundaryPen;

            // Both start at 0 and are updated by GetMinAndMax over all stress values in the nested
            // dictionaries.
            double minStress = 0;
            double maxStress = 0;
            GetMinAndMax(stressPointResults, ref minStress, ref maxStress);

            // extremeStress is folded into the range, so the scale covers it even when it lies
            // outside the mesh values.
            double minScaleValueNumeric = Math.Min(minStress, extremeStress);
            double maxScaleValueNumeric = Math.Max(maxStress, extremeStress);

            // The scale is made symmetric about zero. For stresses -3..12 with extremeStress 5,
            // the range becomes -12..12.
            maxScaleValueNumeric = Math.Max(Math.Abs(minScaleValueNumeric), Math.Abs(maxScaleValueNumeric));
            minScaleValueNumeric = -maxScaleValueNumeric;

            int groupsCount = _colorsStrings.Count;

            // Width of one colour band, one band per colour. With -12..12 and 8 colours, each band
            // is 3 wide.
            double groupsMarginNumber = (maxScaleValueNumeric - minScaleValueNumeric) / groupsCount;
            // On purpose to use the upper limit on each section. Sometimes the scale is too small that it does not display df values
            List<Tuple<double, Color>> groupsValuesByColor = new();

            for (int i = 0; i < groupsCount; i++)
            {
                // Band i starts at min + i·width and uses colour i. With the numbers above, the
                // starts are -12, -9, … up to 9.
                groupsValuesByColor.Add(Tuple.Create(minScaleValueNumeric + i * groupsMarginNumber, _colorsStrings[i]));
            }

            // Added color beside maxStress point
            groupsValuesByColor.Add(Tuple.Create(maxStress + groupsMarginNumber, _colorsStrings[_colorsStrings.Count - 1]));

            foreach (var componentId in ascendingAgeComponentsOrder)
            {
                for (int i = 0; i < groupsValuesByColor.Count - 1; i++)
                {
                    // Each triangle of the current component is processed once per band, so a
                    // triangle crossed by several bands produces several polygons.
                    foreach (var triangle in mesh.Triangles.Where(c => c.ComponentId == componentId))
                    {
                        // Triangles whose component id has no entry in stressPointResults are
                        // skipped and stay uncoloured.
                        if (stressPointResults.TryGetValue(triangle.ComponentId, out Dictionary<int, double> componentValues))
                        {
                            double p1Value = 0;
                            // A point id absent from the component's values is treated as stress
                            // 0, and the same holds for the other two corners.
                            if (componentValues.Any(x => x.Key == triangle.Point1Id))
                            {
                                p1Value = componentValues[triangle.Point1Id];
                            }

                            double p2Value = 0;
                            if (componentValues.Any(x => x.Key == triangle.Point2Id))
                            {
                                p2Value = componentValues[triangle.Point2Id];
                            }

                            double p3Value = 0;
                            if (componentValues.Any(x => x.Key == triangle.Point3Id))
                            {
                                p3Value = componentValues[triangle.Point3Id];
                            }

                            // The three calls follow the edges 1→2, 2→3 and 3→1, each with the
                            // lower and upper limits of band i. Concatenating their results walks
                            // the triangle's perimeter in order.
                            List<Point2D> intersectionPoints = GetOrderedIntersectionPoints(mesh.Points[triangle.Point1Id], mesh.Points[triangle.Point2Id], p1Value, p2Value, groupsValuesByColor[i].Item1, groupsValuesByColor[i + 1].Item1);
                            List<Point2D> intersectionPoints12 = GetOrderedIntersectionPoints(mesh.Points[triangle.Point2Id], mesh.Points[triangle.Point3Id], p2Value, p3Value, groupsValuesByColor[i].Item1, groupsValuesByColor[i + 1].Item1);
                            List<Point2D> intersectionPoints23 = GetOrderedIntersectionPoints(mesh.Points[triangle.Point3Id], mesh.Points[triangle.Point1Id], p3Value, p1Value, groupsValuesByColor[i].Item1, groupsValuesByColor[i + 1].Item1);

                            Points2dArrayVM points = new();
                            points.AddRange(intersectionPoints);
                            points.AddRange(intersectionPoints12);
                            points.AddRange(intersectionPoints23);

                            if (points.Any())
                            {
                                // The first point is appended again to close the ring. An empty
                                // result means the band does not touch this triangle, and no
                                // polygon is made.
                                points.Add(points[0]); //closing

                                //Due to styling issues, only this way the colours were correct
                                PenSetting stressPenSetting = new(groupsValuesByColor[i].Item2, 0.2f);
                                // The polygon's stroke and fill both use the band colour, with a
                                // stroke width of 0.2.
                                result.CreatePolygon(points, new SvgClassSettingsPolygon(ClassValue.dimensionLine, stressPenSetting, groupsValuesByColor[i].Item2));
                            }
                        }
                    }
                }

                // The component is looked up by id. Because the ids came from this same list, the
                // null check fails only if Find finds nothing.
                CrossSectionComponentVM crossSectionComponentVM = reinforcedCrossSectionVM.Components.Find(c => c.Id == componentId);

                if (crossSectionComponentVM != null)
                {
                    // Here individual concrete components are created as scene because individual concrete components have transformation points and angles.
                    SvgScene sceneConcreteComponent = svgCreatorImages.CreateScene();

                    // Zero Matrix because the transformation points and angles of components are already added to their points.
                    CreateLoadingConcreteComponentScene(sceneConcreteComponent, new Matrix2D(), crossSectionComponentVM, tensionConcretePoints, settings.BackgroundPen, penSetting);
                    // The component's own scene, built with tensionConcretePoints and
                    // StressBoundaryPen, is merged right after that component's stress bands.
                    result.AddSceneToScene(sceneConcreteComponent);
                }
            }

            // draw the borderline from interior-exterior of the component(because of that reason later concrete contour should not be created polyline)
            foreach (CrossSectionComponentVM component in reinforcedCrossSectionVM.Components)
            {
                // Outlines are drawn only after all components' bands, with a transparent fill so
                // the colours stay visible. This pass includes inactive components.
                result.CreatePolygon(component.Outline, new SvgClassSettingsPolygon(ClassValue.dimensionLine, penSetting, Color.Transparent));
            }

            foreach (var cssItem in reinforcedCrossSectionVM.Components)
            {
                foreach (var opening in cssItem.Openings)
                {
                    // Opening outlines are likewise stroked with StressBoundaryPen and left
                    // unfilled.
                    result.CreatePolygon(opening.Opening, new SvgClassSettingsPolygon(ClassValue.dimensionLine, penSetting, Color.Transparent));
                }
            }

            // specially added from PresentTendons for drawing results of cross-sections
            foreach (var tendonDuct in reinforcedCrossSectionVM.TendonDucts)
            {
                // Ducts and tendons are drawn here without any NonActive check. Pre-tendons use
                // PreTendonPen, unlike PresentPreTendons.
                result.CreateCircle(tendonDuct.Centre, tendonDuct.Diameter, new SvgClassSettingsCircle(ClassValue.duct, settings.TendonDuctPen, settings.BackgroundPen.StrokeColor));
            }

            foreach (var tendon in reinforcedCrossSectionVM.PostTendons)
            {
                result.CreateCircle(tendon.Centre, tendon.Diameter, new SvgClassSettingsCircle(ClassValue.tendon, settings.PostTendonPen, settings.PostTendonPen.StrokeColor));
            }

            foreach (var ubTendon in reinforcedCrossSectionVM.UnbondedTendons)
            {
                result.CreateCircle(ubTendon.Centre, ubTendon.Diameter, new SvgClassSettingsCircle(ClassValue.tendon, settings.UnbondedTendonPen, settings.UnbondedTendonPen.StrokeColor));
            }

            foreach (var prTendon in reinforcedCrossSectionVM.PreTendons)
            {
                result.CreateCircle(prTendon.Centre, prTendon.Diameter, new SvgClassSettingsCircle(ClassValue.tendon, settings.PreTendonPen, settings.PreTendonPen.StrokeColor));
            }

            //axis
            PresentCrossSectionAxis(reinforcedCrossSectionVM, result, false);

            if (extremePoint != null)
            {
                // The extreme point is copied into a new Point2D and paired with its description,
                // matching the list form PresentExtremeStresses takes.
                List<Tuple<Point2D, string>> extremePoints = new List<Tuple<Point2D, string>>()
                {
                    Tuple.Create<Point2D, string>(new Point2D(extremePoint.X, extremePoint.Y), extremePointDescription)
                };

                PresentExtremeStresses(result, extremePoints);
            }

            double minRangeValue = 0;
            double maxRangeValue = 0;
            List<Color> colorsList = new();
            // The legend shows only the half of the scale that occurs. With minStress 0 and a
            // positive range, it runs 0..max using the upper half of the colours, indices 4..7 of
            // 8. The case keys on minStress, not on extremeStress.
            if (Numeric.IsZero(minStress) && Numeric.IsMore(maxScaleValueNumeric, 0))
            {
                maxRangeValue = maxScaleValueNumeric;
                for (int i = _colorsStrings.Count / 2; i < _colorsStrings.Count; i++)
                {
                    colorsList.Add(_colorsStrings[i]);
                }
            }
            else if (Numeric.IsZero(maxStress) && Numeric.IsLess(minScaleValueNumeric, 0))
            {
                // Mirror case: with maxStress 0 and a negative range, the legend runs min..0 with
                // the lower half of the colours, indices 0..3 of 8.
                minRangeValue = minScaleValueNumeric;
                for (int i = 0; i < (_colorsStrings.Count / 2); i++)
                {
                    colorsList.Add(_colorsStrings[i]);
                }
            }
            else
            {
                // Mixed signs give the full symmetric range and every colour. The shared list
                // itself is passed, not a copy.
                minRangeValue = minScaleValueNumeric;
                maxRangeValue = maxScaleValueNumeric;
                colorsList = _colorsStrings;
            }

            // The legend becomes one more scene on the same creator, so it is part of the string
            // returned next.
            this.CreateRangeScene(svgCreatorImages, colorsList, minRangeValue, maxRangeValue);

            // The returned string is whatever svgCreatorImages.Create builds from every scene
            // created on it.
            return svgCreatorImages.Create();
        }

        /// <summary>
        /// Creates scenes with legend for cross-section stress-strain.
        /// </summary>
        internal void CreateRangeScene(SvgCreator svgCreator, List<Color> colorsList, double minValue, double maxValue)
        {
            // The legend scene is created on the caller's SvgCreator, so it is output together
            // with that creator's other scenes.
            SvgScene rangeScene = svgCreator.CreateScene(0, 1);
            rangeScene.SetMargin(0, 0, 0, 200);
            // The legend draws colorsList between minValue and maxValue with the shared variables.
            // Callers pick the half or full range beforehand.
            rangeScene.CreateRangeLegend(this.variables, colorsList, minValue, maxValue, 0.2f);
        }
    }
}
