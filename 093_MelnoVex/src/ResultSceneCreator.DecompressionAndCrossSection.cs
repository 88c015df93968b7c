/*
 * Renders SVG pictures of a reinforced cross-section for result reports: a decompression view with
 * the neutral axis and a tendon-to-axis dimension, a cross-section with exposure-class and
 * exposure-factor labels and marked edges, and Voronoi crack-width overlays with bars and tendons.
 * Each public entry point builds an SvgCreator scaled by GetSceneScaleNumber, prepares optional
 * overlay scenes, and hands them to CreateCrossSectionScene, which delegates to
 * CreateCrossSectionComponentsScene to stack the outline, joints, overlays, reinforcement,
 * tendons, later overlays, shear lag and axes in a fixed order. The finished string comes from
 * SvgCreator.Create. Pens, colours, variables and picture dictionaries come from fields shared
 * with the rest of the partial class.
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
        /// Resolves the tendon named by Decomp.TendonIndex by matching it against tendon Ids,
        /// searching post-tensioned tendons before pre-tensioned ones, so a post-tendon wins if
        /// both lists hold the same Id; returns null when neither list has a match.
        /// </summary>
        private TendonVM GetTendon(ReinforcedCrossSectionVM reinforcedCrossSectionVM, Results.CrackWidthResultEc2VM crackWidthResultVM)
        {
            var post = reinforcedCrossSectionVM.PostTendons.Find(c => c.Id == crackWidthResultVM.Decomp.TendonIndex);
            if (post != null)
            {
                return post;
            }

            // List.Find returns null when nothing matches, which callers treat as "no tendon, no
            // picture".
            return reinforcedCrossSectionVM.PreTendons.Find(c => c.Id == crackWidthResultVM.Decomp.TendonIndex);
        }

        /// <summary>
        /// Returns the SVG markup of the decompression check, or null when there is nothing to
        /// show: no decompression result, no valid tendon index, no neutral polylines, or no tendon
        /// with that Id.
        /// </summary>
        public string CreateDecompressionImage(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, Results.CrackWidthResultEc2VM crackWidthResultVM)
        {
            double sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
            var svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);
            // TendonIndex values of zero or below are treated as "no tendon"; the neutral
            // polylines must be non-empty because DrawNeuralAxis indexes into them without further
            // checks.
            if (!crackWidthResultVM.PresentDecompression || crackWidthResultVM.Decomp == null || crackWidthResultVM.Decomp.TendonIndex <= 0 ||
                crackWidthResultVM.NeutralPolylines == null || !crackWidthResultVM.NeutralPolylines.Any())
            {
                return null;
            }

            var tendon = GetTendon(reinforcedCrossSectionVM, crackWidthResultVM);
            if (tendon == null)
            {
                return null;
            }

            // DrawNeuralAxis picks the neutral polyline to draw and, when Decomp.Distance is
            // non-zero, the point on it that lies at that distance from the tendon centre.
            DrawNeuralAxis(crackWidthResultVM, tendon, out Point2D pointOnNeutralLine, out Points2dArrayVM neutralPolyline);

            var cssScene = svgCreator.CreateScene();
            // The cross-section is drawn from ResponseResultSecond with no extra overlay scenes;
            // only the chosen neutral polyline is added on top.
            CreateCssSceneWithNeutralLines(svgCreator, reinforcedCrossSectionVM, cssScene, crackWidthResultVM.ResponseResultSecond, null, neutralPolyline);

            // The point stays null when the distance is zero or no matching foot point was found,
            // and then the picture has the neutral line but no dimension.
            if (pointOnNeutralLine != null)
            {
                var pointsOnDimLine = new List<Point2D>() { tendon.Centre, pointOnNeutralLine };
                var dimSetting = new DimensionLineSetting(ClassValue.dimensionLine, ClassValue.dimensionText, settings.DimensionLineSetting.DimensionLinePen, settings.DimensionLineSetting.FontSize,
                    EPresentedStrings.Value, EnumVariable.W);

                // The dimension runs from the tendon centre to the found point and is labelled
                // with the absolute decompression distance, so a Decomp.Distance of -45 is shown
                // as 45.
                cssScene.CreateDimensionLine(variables, pointsOnDimLine, SvgScene.EDimensionLineType.General, dimSetting, 0.0, false,
                    new List<double>() { Math.Abs(crackWidthResultVM.Decomp.Distance) }, true);
            }

            return svgCreator.Create();
        }

        /// <summary>
        /// Finds where the neutral axis sits relative to a tendon. For a non-zero Decomp.Distance
        /// it first projects the tendon centre onto each polyline segment and keeps the first
        /// projection whose distance equals |Distance| within Numeric tolerance; failing that it
        /// falls back to polyline vertices at that distance. For a zero distance only the polyline
        /// is returned. Requires Decomp and NeutralPolylines to be non-null.
        /// </summary>
        internal static void DrawNeuralAxis(Results.CrackWidthResultEc2VM crackWidthResultVM, TendonVM tendon, out Point2D pointOnNeutralLine, out Points2dArrayVM neutralPolyline)
        {
            pointOnNeutralLine = null;
            neutralPolyline = null;

            if (!Numeric.IsZero(crackWidthResultVM.Decomp.Distance)) //Find line paralel to neutral axis and with length between tendon and neutral axis
            {
                // Both loop conditions test pointOnNeutralLine, so the search stops at the first
                // matching segment across all polylines.
                for (int i = 0; i < crackWidthResultVM.NeutralPolylines.Count && pointOnNeutralLine == null; ++i)
                {
                    var line = crackWidthResultVM.NeutralPolylines[i];
                    for (int j = 1; j < line.Count && pointOnNeutralLine == null; ++j)
                    {
                        Point2D lineP1 = line[j - 1];
                        Point2D lineP2 = line[j];
                        // The projection is the foot of the perpendicular from the tendon centre
                        // to the line through lineP1 and lineP2; its distance to the centre is the
                        // perpendicular distance compared below.
                        Point2D pointOnNeutral = BoolOperations.GetPointOfPointProjectedToLine(lineP1, lineP2, tendon.Centre);
                        if (Numeric.AreEquals(pointOnNeutral.GetDistanceToPoint(tendon.Centre), Math.Abs(crackWidthResultVM.Decomp.Distance)))
                        {
                            pointOnNeutralLine = new Point2D(pointOnNeutral.X, pointOnNeutral.Y);
                            // The polyline is wrapped in a new Points2dArrayVM, so the output does
                            // not hold a reference to the result's own polyline.
                            neutralPolyline = new Points2dArrayVM(line, 1);
                        }
                    }
                }

                // Fallback when no segment gives the right perpendicular distance: the closest
                // point of the neutral axis is taken to be a polyline vertex at exactly |Distance|
                // from the tendon centre.
                if (pointOnNeutralLine == null) //Case when decompression line is vertex to edge
                {
                    var decomPointsAndLines = crackWidthResultVM.NeutralPolylines
                        .SelectMany(line => line.Where(point => Numeric.AreEquals(point.GetDistanceToPoint(tendon.Centre), Math.Abs(crackWidthResultVM.Decomp.Distance))),
                                    (line, point) => (line, point));

                    // Each matching vertex overwrites the previous one, so the last matching
                    // vertex of the last matching polyline is the one used.
                    foreach (var (decomLine, decomPoint) in decomPointsAndLines)
                    {
                        pointOnNeutralLine = new Point2D(decomPoint.X, decomPoint.Y);
                        neutralPolyline = new Points2dArrayVM(decomLine, 1);
                    }
                }
            }
            else
            {
                // With a zero distance every (polyline, point) pair is enumerated and each
                // overwrites the result, so the output is the last polyline that has at least one
                // point; pointOnNeutralLine stays null.
                var linesWithPoints = crackWidthResultVM.NeutralPolylines
                    .SelectMany(line => line.Select(point => point), (line, point) => (line, point));

                foreach (var (neutralLine, _) in linesWithPoints)
                {
                    neutralPolyline = new Points2dArrayVM(neutralLine, 1);
                }
            }
        }

        /// <summary>
        /// Draws the cross-section filled with the tension pen, overlays the compressed concrete
        /// region when the response has pressure points, and draws the given neutral polyline last
        /// so it sits above the section.
        /// </summary>
        internal void CreateCssSceneWithNeutralLines(SvgCreator svgCreator, ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgScene sceneCss,
            Results.ResponseResultVM responseResultVM, IList<SvgScene> additionalScenes, Points2dArrayVM neutralPolyline = null)
        {
            // The compressed-zone overlay is built only when there is at least one pressure point;
            // otherwise the caller's additional scenes are passed through unchanged.
            if (responseResultVM != null && responseResultVM.PressureConcretePoints != null &&
                responseResultVM.PressureConcretePoints.Any())
            {
                // A freshly constructed Matrix2D is handed to CreateLoadingConcreteScene as its
                // transformation.
                var transformation = new Matrix2D();
                var loadScene = CreateLoadingConcreteScene(svgCreator, transformation, reinforcedCrossSectionVM, responseResultVM.PressureConcretePoints,
                    settings.PressurePartPen, settings.BoundaryPen);

                if (loadScene != null)
                {
                    // The load scene is put first so it is merged before any scenes the caller
                    // supplied; when a list is passed in, that same list gains the load scene at
                    // index 0.
                    if (additionalScenes == null)
                    {
                        additionalScenes = new List<SvgScene>() { loadScene };
                    }
                    else
                    {
                        additionalScenes.Insert(0, loadScene);
                    }
                }
            }

            // The section fill uses the tension pen, so everything outside the pressure overlay
            // reads as the tensioned part.
            var lineSetting = settings.TensionPartPen;
            var presentSettings = new PresentCrossSectionSetting() 
            { 
                AdditionalScenes = additionalScenes, FillPen = lineSetting,
            };
            CreateCrossSectionScene(sceneCss, reinforcedCrossSectionVM, presentSettings);

            if (neutralPolyline != null)
            {
                // Only the black stroke colour of this pen is used; the drawn line width comes
                // from the 0.5 passed to SvgClassSettingsPolyLine.
                var ntrlLinePen = new PenSetting(System.Drawing.Color.Black, 0f);
                sceneCss.CreatePolyLine(neutralPolyline, new SvgClassSettingsPolyLine(ClassValue.dimensionLine, ntrlLinePen.StrokeColor, 0.5f), true);
            }
        }

        /// <summary>
        /// Returns two points on x = 0 whose Y values are the neutral-axis height and the tendon
        /// height in the frame from CreatePresentationMatrix, or an empty list when decompression
        /// data, the tendon, a non-zero concrete strain or a zero-strain concrete point is missing.
        /// </summary>
        private IList<Point2D> GetDecompressionDimensionLine(ReinforcedCrossSectionVM reinforcedCrossSectionVM, Results.CrackWidthResultEc2VM crackWidthResultVM)
        {
            if (crackWidthResultVM.PresentDecompression && crackWidthResultVM.Decomp != null && crackWidthResultVM.Decomp.TendonIndex > 0)
            {
                TendonVM tendon = GetTendon(reinforcedCrossSectionVM, crackWidthResultVM);
                if (tendon == null)
                {
                    return new List<Point2D>();
                }

                // The plane used for the presentation frame is the increment plane plus, when
                // present, the first initial plane of strain among the components.
                var strainPlane = crackWidthResultVM.ResponseResult.IncrementPlaneOfStrain;
                if (crackWidthResultVM.ResponseResult.AllComponentsInitialPlaneOfStrain.Any())
                {
                    strainPlane.Plus(crackWidthResultVM.ResponseResult.AllComponentsInitialPlaneOfStrain[0].Item2);
                }
                var trans = CreatePresentationMatrix(strainPlane);

                // Only concrete points with Id above zero count here; if all their strains are
                // zero there is no neutral axis to locate and the empty list is returned.
                if (!Numeric.IsZero(crackWidthResultVM.ResponseResultSecond.StrainStressPoints.Where(c => c is Results.StrainStressResultConcreteVM && c.Id > 0).Max(c => Math.Abs(c.Strain))))
                {
                    // A neutral point is a concrete point whose strain is zero within 1e-12 and
                    // whose stress is zero within the default tolerance.
                    var zeroStrs = crackWidthResultVM.ResponseResultSecond.StrainStressPoints
                        .Where(c => c is Results.StrainStressResultConcreteVM && Numeric.IsZero(c.Strain, 1e-12) && Numeric.IsZero(c.Stress));

                    if (zeroStrs.Any())
                    {
                        var neutralPoint = trans.TransformPoint2d(zeroStrs.FirstOrDefault()?.Point);
                        var tendoneHorCoord = trans.TransformPoint2d(tendon.Centre);

                        // Both points share X = 0 so the pair describes a vertical dimension; e.g.
                        // transformed Y values of 120 and -80 give (0,120) and (0,-80).
                        return new List<Point2D>() { new Point2D(0, neutralPoint.Y), new Point2D(0, tendoneHorCoord.Y) };
                    }
                }
            }

            return new List<Point2D>();
        }

        /// <summary>
        /// Builds one scene labelling edges with their exposure class names and exposure factor
        /// names, or returns null when neither set gives anything to show.
        /// </summary>
        protected SvgScene GetExposureClassScene(SvgCreator svgCreator, ReinforcedCrossSectionVM reinforcedCrossSectionVM)
        {
            // Classes count as empty when the set is null, or when it has at most one edge entry
            // and no list of non-existent edges.
            bool exposureClassIsEmpty = reinforcedCrossSectionVM.ExposureClasses == null ||
                (reinforcedCrossSectionVM.ExposureClasses.EdgesExpClass.Count <= 1 &&
                    reinforcedCrossSectionVM.ExposureClasses.NonExistedEdges == null);

            // Factors count as empty when the set is null or has at most one edge entry.
            bool exposureFactorIsEmpty = reinforcedCrossSectionVM.ExposureFactors == null ||
                !(reinforcedCrossSectionVM.ExposureFactors.EdgesExpFactor.Count > 1);

            // Once either side is non-empty, every entry of both sets is labelled below, including
            // a single class or factor entry that alone would not have produced a scene.
            if (exposureClassIsEmpty && exposureFactorIsEmpty)
            {
                return null;
            }

            var cssScene = svgCreator.CreateScene();
            if (reinforcedCrossSectionVM.ExposureClasses != null)
            {
                foreach (var item in reinforcedCrossSectionVM.ExposureClasses.EdgesExpClass)
                {
                    LabelEdgeExposureItem(reinforcedCrossSectionVM, item.Edges, cssScene, new VALTETIAStringDoesNotTranslate(item.ExposureClass));
                }
            }

            if (reinforcedCrossSectionVM.ExposureFactors != null)
            {
                foreach (var item in reinforcedCrossSectionVM.ExposureFactors.EdgesExpFactor)
                {
                    LabelEdgeExposureItem(reinforcedCrossSectionVM, item.Edges, cssScene, new VALTETIAStringDoesNotTranslate(item.ExposureFactorName));
                }
            }

            return cssScene;
        }

        /// <summary>
        /// Returns a scene that highlights each edge listed as non-existent, or null when the
        /// exposure classes or that list are null.
        /// </summary>
        protected SvgScene LabelNonExistedEdge(SvgCreator svgCreator, ReinforcedCrossSectionVM reinforcedCrossSectionVM)
        {
            if (reinforcedCrossSectionVM.ExposureClasses?.NonExistedEdges == null)
            {
                return null;
            }

            var cssScene = svgCreator.CreateScene();
            // For a composite section the edge index refers to the composite outline; otherwise it
            // refers to the outline of the component whose Id equals the edge's PartId, and edges
            // whose component is not found are skipped.
            bool isComposite = reinforcedCrossSectionVM.CompositeCss != null;
            foreach (var edge in reinforcedCrossSectionVM.ExposureClasses.NonExistedEdges)
            {
                if (isComposite)
                {
                    LabelNonExistedEdge(cssScene, reinforcedCrossSectionVM.CompositeCss.Outline, edge);
                }
                else
                {
                    var component = reinforcedCrossSectionVM.Components.Find(c => c.Id == edge.PartId);
                    if (component != null)
                    {
                        LabelNonExistedEdge(cssScene, component.Outline, edge);
                    }
                }
            }

            return cssScene;
        }

        /// <summary>
        /// Draws the outline edge starting at vertex EdgeIndes as a thick (width 3) line in the
        /// boundary colour.
        /// </summary>
        private void LabelNonExistedEdge(SvgScene scene, Points2dArrayVM outline, CssEdgeVM edge)
        {
            // Indices at or past the vertex count draw nothing.
            if (edge.EdgeIndes < outline.Count())
            {
                Point2D start = outline[edge.EdgeIndes];
                // The last edge closes the polygon: with 4 vertices, EdgeIndes 3 runs from vertex
                // 3 back to vertex 0.
                Point2D end = edge.EdgeIndes + 1 < outline.Count() ? outline[edge.EdgeIndes + 1] : outline[0];
                scene.CreateLine(start, end, new SvgClassSettingsLine(ClassValue.localAxis, settings.BoundaryPen.StrokeColor, 3));
            }
        }

        /// <summary>
        /// Chooses the polygons an edge index refers to: the composite outline and openings when
        /// the section is composite, otherwise those of the component whose Id equals the edge's
        /// PartId, skipping edges without such a component.
        /// </summary>
        private void LabelEdgeExposureItem(ReinforcedCrossSectionVM reinforcedCrossSectionVM, IList<CssEdgeVM> allEdges, SvgScene scene, VALTETIAString label)
        {
            if (reinforcedCrossSectionVM.CompositeCss == null)
            {
                foreach (var edge in allEdges)
                {
                    var component = reinforcedCrossSectionVM.Components.Find(c => c.Id == edge.PartId);
                    if (component != null)
                    {
                        LabelEdgeExposureItem(scene, label, component.Outline, component.Openings, edge);
                    }
                }
            }
            else
            {
                foreach (var edge in allEdges)
                {
                    LabelEdgeExposureItem(scene, label, reinforcedCrossSectionVM.CompositeCss.Outline, reinforcedCrossSectionVM.CompositeCss.Openings, edge);
                }
            }
        }

        /// <summary>
        /// Places the label at the midpoint of the referenced edge, rotated along the edge, and
        /// aligned to one side of it depending on the edge normal.
        /// </summary>
        private void LabelEdgeExposureItem(SvgScene scene, VALTETIAString label, Points2dArrayVM outline, List<OpeningVM> openings, CssEdgeVM edge)
        {
            Point2D start = null, end = null;
            // Positive OpeningId values select an opening polygon by its ID; zero or negative
            // values mean the edge belongs to the outer outline.
            OpeningVM opening = edge.OpeningId > 0 ? openings.Find(c => c.Opening.ID == edge.OpeningId) : null;

            // Edge indexing on the opening wraps like the outline: the edge at the last index runs
            // back to the opening's first vertex.
            if (opening != null && edge.EdgeIndes < opening.Opening.Count())
            {
                start = opening.Opening[edge.EdgeIndes];
                end = edge.EdgeIndes + 1 < opening.Opening.Count() ? opening.Opening[edge.EdgeIndes + 1] : opening.Opening[0];
            }

            if (opening == null && edge.EdgeIndes < outline.Count())
            {
                start = outline[edge.EdgeIndes];
                end = edge.EdgeIndes + 1 < outline.Count() ? outline[edge.EdgeIndes + 1] : outline[0];
            }

            if (start != null && end != null)
            {
                // The normal is taken from the edge direction and decides only which side of the
                // edge the text is aligned to.
                Vector unitVector = BoolOperations.GetUnitVector(start, end);
                Vector normalVector = BoolOperations.GetNormalVector(unitVector);

                Point2D midPoint = BoolOperations.GetPointOnLineByRelativePosition(start, end, 0.5);
                // The text angle is the angle from the positive x axis to the edge direction,
                // adjusted by GetLableAngleDeg.
                double angleDegree = GetLableAngleDeg(BoolOperations.AngleBetweenVectors(new Vector(1.0, 0), unitVector));

                // A normal angle at or below zero degrees gives bottom-left alignment; any larger
                // angle gives top-left alignment.
                var align = Numeric.IsLessOrEqual(Numeric.RadianToDegree(BoolOperations.AngleBetweenVectors(new Vector(1.0, 0), normalVector)), 0) ?
                        (SvgCustomText.ETextAlignments.Bottom | SvgCustomText.ETextAlignments.Left) : (SvgCustomText.ETextAlignments.Top | SvgCustomText.ETextAlignments.Left);

                scene.CreateTextAsString(label, midPoint,
                    new TextProperties(new SvgClassSettingsText(ClassValue.localAxis, 0.18f, settings.BoundaryPen.StrokeColor), align, true, 0.7f, angleDegree));
            }
        }

        /// <summary>
        /// Replaces additionalScenes with a new list of crack-width overlays: ordinary Voronoi
        /// polygons, then extreme polygons, then bars and tendons, then cracked fibres. A null
        /// result leaves the caller's list untouched.
        /// </summary>
        private void CrackWidthStressStrainVoronoiPresentation(ReinforcedCrossSectionVM reinforcedCrossSectionVM, ref IList<SvgScene> additionalScenes,
                                Results.CrackWidthResultBaseVM crackWidthResultVM, List<Point2D> FibreStateCrackedPoints,
                                SvgCreatorSetting svgCreatorSetting, bool drawPolygons)
        {
            if (crackWidthResultVM == null)
            {
                return;
            }
            // The list is always fresh, so scenes the caller passed in are discarded whenever a
            // result is given.
            additionalScenes = new List<SvgScene>();
            // The non-short-circuit & still needs both the polygons and drawPolygons to be set;
            // without them only cracked fibres can be added.
            if (crackWidthResultVM.Polygons != null & drawPolygons)
            {

                double sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
                var svgCreatorAdd = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);

                // ind counts every polygon, so it matches the positions stored in
                // ExtremeVoronaiPolygonIndexes; extreme polygons are skipped here and drawn later
                // with a heavier style.
                int ind = 0;
                foreach (var polygon in crackWidthResultVM.Polygons)
                {
                    if (!crackWidthResultVM.ExtremeVoronaiPolygonIndexes.Contains(ind))
                    {
                        var volonoiPolygon = svgCreatorAdd.CreateScene();
                        volonoiPolygon.CreatePolygon(polygon.Points, new SvgClassSettingsPolygon(ClassValue.dimensionLine,
                            voronoiPolygonColor, 0.5f,
                                fillVoronoiPolygonColor, 0.5f));
                        additionalScenes.Add(volonoiPolygon);
                    }
                    ind++;
                }
                // Extreme polygons are appended after the ordinary ones, and bars and tendons
                // after both, so the list order is ordinary, extreme, bars, tendons.
                AddVoronoiPolygons(additionalScenes, crackWidthResultVM, svgCreatorAdd);

                AddBars(additionalScenes, crackWidthResultVM, svgCreatorAdd);
            }

            // Cracked fibres are added whenever points exist, even when polygons are not drawn.
            if (FibreStateCrackedPoints != null && FibreStateCrackedPoints.Count > 0)
            {
                CreateSceneCrackedFibfres(reinforcedCrossSectionVM, svgCreatorSetting, FibreStateCrackedPoints, additionalScenes);
            }
        }

        /// <summary>
        /// Adds one circle scene per Voronoi polygon that carries a bar, then one per polygon that
        /// carries a tendon, using the bar pen and the post-tendon pen respectively; polygons
        /// without either add nothing.
        /// </summary>
        private void AddBars(IList<SvgScene> additionalScenes, Results.CrackWidthResultBaseVM crackWidthResultVM, SvgCreator svgCreatorAdd)
        {
            var reinfs = crackWidthResultVM.Polygons.Select(polygon => polygon.Bar);
            foreach (var reinf in reinfs)
            {
                if (reinf != null)
                {
                    var polygonScene = svgCreatorAdd.CreateScene();
                    polygonScene.CreateCircle(reinf.Point, reinf.Diameter,
                            new SvgClassSettingsCircle(ClassValue.reinforcementBar, settings.BarPen, settings.BarPen.StrokeColor));
                    additionalScenes.Add(polygonScene);
                }
            }

            var tendons = crackWidthResultVM.Polygons.Select(polygon => polygon.Tendon);
            foreach (var tend in tendons)
            {
                if (tend != null)
                {
                    var polygonScene = svgCreatorAdd.CreateScene();
                    polygonScene.CreateCircle(tend.Centre, tend.Diameter,
                            new SvgClassSettingsCircle(ClassValue.tendon, settings.PostTendonPen, settings.PostTendonPen.StrokeColor));
                    additionalScenes.Add(polygonScene);
                }
            }
        }

        /// <summary>
        /// Draws the polygons listed as extreme with a 1.5 stroke and the extreme fill colour,
        /// compared with 0.5 for ordinary polygons.
        /// </summary>
        private void AddVoronoiPolygons(IList<SvgScene> additionalScenes, Results.CrackWidthResultBaseVM crackWidthResultVM, SvgCreator svgCreatorAdd)
        {
            // Indices outside 0..Polygons.Count-1 are dropped; a repeated index draws the same
            // polygon twice.
            var extremePoligons = crackWidthResultVM.ExtremeVoronaiPolygonIndexes.Where(c => c >= 0 && c < crackWidthResultVM.Polygons.Count);
            foreach (var ind in extremePoligons)
            {
                var volonoiPolygon = crackWidthResultVM.Polygons[ind];
                var polygonScene = svgCreatorAdd.CreateScene();
                polygonScene.CreatePolygon(volonoiPolygon.Points, new SvgClassSettingsPolygon(ClassValue.dimensionLine,
                    voronoiPolygonColor, 1.5f,
                    fillVoronoiExtrPolygonColor, 0.8f));
                additionalScenes.Add(polygonScene);
            }
        }

        /// <summary>
        /// Returns the cross-section image with exposure labels and non-existent-edge marks layered
        /// over it; with no labels or marks the plain section is drawn.
        /// </summary>
        public string CreateCrossSectionWithExpClassesImage(ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgCreatorSetting svgCreatorSetting)
        {
            double sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
            var svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);

            List<SvgScene> additionalScenes = null;
            // A second creator with the same settings builds the overlay scenes, which are then
            // merged into the main creator's scene.
            var svgCreatorAdd = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);
            additionalScenes = new List<SvgScene>();
            var exposureClassSvgScene = GetExposureClassScene(svgCreatorAdd, reinforcedCrossSectionVM);
            if (exposureClassSvgScene != null)
            {
                additionalScenes.Add(exposureClassSvgScene);
            }

            var labelNonExistedEdgeSvgScene = LabelNonExistedEdge(svgCreatorAdd, reinforcedCrossSectionVM);
            if (labelNonExistedEdgeSvgScene != null)
            {
                additionalScenes.Add(labelNonExistedEdgeSvgScene);
            }

            // The overlays go in as post-additional scenes, so they are merged after all
            // reinforcement and tendons and stay on top of them.
            return CreateCrossSectionImage(svgCreator, reinforcedCrossSectionVM, null, additionalScenes);
        }

        /// <summary>
        /// Draws the section with its origin point and dimension lines, and when the section has a
        /// non-zero transformation angle also rotates the scene and adds labelled axes plus an
        /// angle dimension.
        /// </summary>
        internal string CreateCrossSectionImage(SvgCreator svgCreator, ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            IList<SvgScene> additionalScenes = null, IList<SvgScene> postAdditionalScenes = null)
        {
            var cssScene = svgCreator.CreateScene();
            var presentSettings = new PresentCrossSectionSetting()
            {
                DrawOriginPoint = true,
                AdditionalScenes = additionalScenes,
                PostAdditionalScenes = postAdditionalScenes
            };

            CreateCrossSectionScene(cssScene, reinforcedCrossSectionVM, presentSettings);

            // Dimension lines are added after the section so they are drawn over it.
            PresentCrossSectionDimensionLines(reinforcedCrossSectionVM, cssScene, 0.0);

            if (!Numeric.IsZero(reinforcedCrossSectionVM.TransformationAngle))
            {
                // The rotation and the axis directions below use this fixed 10 degrees.
                double angleDegree = 10;
                double angleRadians = Numeric.DegreeToRadian(angleDegree);
                cssScene.Rotate(angleDegree);
                Point2D leftBottomPoint = reinforcedCrossSectionVM.LeftBottomPoint;
                Point2D rightTopPoint = reinforcedCrossSectionVM.RightTopPoint;

                var axisScene = svgCreator.CreateScene();
                double labelOffsetCoef = 1.0;
                // The vertical axis runs from below the origin to above it, each half as long as
                // the absolute Y of the matching bounding corner; with 10 degrees and corners
                // (-200,-300) and (200,300) it spans (52.1,-295.4) to (-52.1,295.4).
                var startVertical = new Vector(Math.Sin(angleRadians), -Math.Cos(angleRadians))
                    * Math.Abs(leftBottomPoint.Y) * labelOffsetCoef;
                var endVertical = new Vector(-Math.Sin(angleRadians), Math.Cos(angleRadians))
                    * Math.Abs(rightTopPoint.Y) * labelOffsetCoef;
                // The horizontal axis is built the same way from the X extents; the same corners
                // give (-197.0,-34.7) to (197.0,34.7). labelOffsetCoef 1.0 leaves these lengths
                // unchanged.
                var startHorizontal = new Vector(-Math.Cos(angleRadians), -Math.Sin(angleRadians))
                    * Math.Abs(leftBottomPoint.X) * labelOffsetCoef;
                var endHorizontal = new Vector(Math.Cos(angleRadians), Math.Sin(angleRadians))
                    * Math.Abs(rightTopPoint.X) * labelOffsetCoef;

                ECoordinateSystem coordinateSystem = reinforcedCrossSectionVM.CoordinateSystem;
                var textSetting = new TextProperties(new SvgClassSettingsText(ClassValue.localAxisLabel, 0.1f, System.Drawing.Color.DimGray),
                                    SvgCustomText.ETextAlignments.MiddleVertical, true, 0.5f, 0.0);
                axisScene.CreateSingleAxis(new Point2D(startVertical.X, startVertical.Y), new Point2D(endVertical.X, endVertical.Y),
                    true, GetLabelHorizontAxis(coordinateSystem, "y", "z"), textSetting, ClassValue.localAxis);
                axisScene.CreateSingleAxis(new Point2D(startHorizontal.X, startHorizontal.Y), new Point2D(endHorizontal.X, endHorizontal.Y),
                    true, GetLabelVerticalAxis(coordinateSystem, "y", "z"), textSetting, ClassValue.localAxis);

                // The angle label shows the value of the measuredTZeta variable.
                var angleText = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.measuredTZeta), 0), EPresentedStrings.Value);
                var penSetting = new PenSetting(System.Drawing.Color.Black, 1.0f);
                // The arc is centred on the origin and runs from the direction (-RightTop.X,
                // endVertical.Y) to the positive Y direction.
                axisScene.CreateAngularDimension(angleText, new Arc(new Point2D(0, 0), new Vector(-rightTopPoint.X, endVertical.Y), new Vector(0, 1)),
                    new SvgClassSettingsLabel(ClassValue.dimensionLine, ClassValue.dimensionText, penSetting, 0.2f), false, false);
                cssScene.AddSceneToScene(axisScene);
            }

            return svgCreator.Create();
        }

        /// <summary>
        /// Writes a "Cross-section was not set." text at the origin when there is no section or it
        /// has no components; otherwise draws the full section.
        /// </summary>
        internal void CreateCrossSectionScene(SvgScene svgSceneCSS, ReinforcedCrossSectionVM crossSectionVM, PresentCrossSectionSetting cssPresentSetting)
        {
            if (crossSectionVM == null || crossSectionVM.Components == null || !crossSectionVM.Components.Any())
            {
                svgSceneCSS.CreateISvgText(new VALTETIAStringDoesNotTranslate("Cross-section was not set."),
                    new Point2D(0, 0), new TextProperties(new SvgClassSettingsText(ClassValue.localAxisLabel, 0.3f, System.Drawing.Color.Black), SvgCustomText.ETextAlignments.Left));
                return;
            }

            CreateCrossSectionComponentsScene(svgSceneCSS, crossSectionVM, cssPresentSetting);
        }

        /// <summary>
        /// Stacks the section in layers: outline and joints, caller's additional scenes,
        /// reinforcement layers, stirrups, bars, ducts, tendons, unbonded tendons, pre-tendons,
        /// post-additional scenes, shear lag and axes. Scenes merged later sit above earlier ones.
        /// </summary>
        internal void CreateCrossSectionComponentsScene(SvgScene cssScene, ReinforcedCrossSectionVM reinforcedCrossSectionVM, PresentCrossSectionSetting cssPresentSetting, bool onlyPolyLines = false)
        {
            if (reinforcedCrossSectionVM == null || reinforcedCrossSectionVM.Components == null || !reinforcedCrossSectionVM.Components.Any())
            {
                cssScene.CreateISvgText(new VALTETIAStringDoesNotTranslate("Cross-section was not set."),
                    new Point2D(0, 0), new TextProperties(new SvgClassSettingsText(ClassValue.localAxis, 0.3f, System.Drawing.Color.Black), SvgCustomText.ETextAlignments.Left));
                return;
            }

            // A boundary pen in the settings overrides the default from the shared settings, and
            // the chosen pen is used for the shear-lag drawing too.
            var boundaryPen = cssPresentSetting.BoundaryPen != null ? cssPresentSetting.BoundaryPen : settings.BoundaryPen;
            PresentCrossSection(cssScene, reinforcedCrossSectionVM, boundaryPen, cssPresentSetting.FillPen, onlyPolyLines);

            PresentJoints(cssScene, reinforcedCrossSectionVM);

            // Additional scenes land above the concrete but below every bar and tendon, which
            // suits fills such as compressed zones and Voronoi polygons.
            if (cssPresentSetting.AdditionalScenes != null)
            {
                foreach (var item in cssPresentSetting.AdditionalScenes)
                {
                    cssScene.AddSceneToScene(item);
                }
            }

            // The layer pass reports the largest bar diameter and whether diameters differ, and
            // stirrups and shear lag use both, so it must run before them.
            PresentReinforcementLayers(cssScene, reinforcedCrossSectionVM, out float maxDiameter, out bool diffrentDiameters);
            PresentStirrups(cssScene, reinforcedCrossSectionVM, maxDiameter, diffrentDiameters);
            PresentReinforcementBars(cssScene, reinforcedCrossSectionVM);

            PresentTendonDucts(cssScene, reinforcedCrossSectionVM);
            PresentTendons(cssScene, reinforcedCrossSectionVM);
            PresentTendosUnbondedTendons(cssScene, reinforcedCrossSectionVM);
            PresentPreTendons(cssScene, reinforcedCrossSectionVM);

            // Post-additional scenes come after all tendons so labels and marks are not hidden by
            // reinforcement.
            if (cssPresentSetting.PostAdditionalScenes != null)
            {
                foreach (var item in cssPresentSetting.PostAdditionalScenes)
                {
                    cssScene.AddSceneToScene(item);
                }
            }

            PresentShearLag(cssScene, reinforcedCrossSectionVM, boundaryPen, maxDiameter, diffrentDiameters);
            PresentCrossSectionAxis(reinforcedCrossSectionVM, cssScene, cssPresentSetting.DrawOriginPoint);
        }
    }
}
