/*
 * Builds the SVG scenes for the stress and strain diagrams of a reinforced cross-section result,
 * plus a few related scenes: empty-result text, loaded concrete areas and an extra dimension line.
 * Every diagram maps section points through a presentation Matrix2D, so only the transformed Y is
 * used as the vertical position, while the horizontal offset is strain or stress times a scale
 * from a Scales object. Strain scales are derived from the largest absolute strains so that
 * concrete, reinforcement and tendons share a baseline length. CreateInitialsResponseResultImage
 * computes one set of scales from two results and passes it down, so both diagrams use the same
 * proportions. Reinforcement points are reduced to one line per vertical level before drawing.
 */
using MelnoVex.Results;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace MelnoVex
{
    public partial class ResultSceneCreator
    {
        #region Methods

        #region Stress
        /// <summary>
        /// Draws the stress diagram of one result into stressScene and the matching label into
        /// stressLabelScene, using the caller's matrix and scales. Nothing is rescaled here, so
        /// diagrams drawn with the same Scales stay comparable.
        /// </summary>
        internal void CreateStressSceneSecond(Matrix2D matrix, ResponseResultVM responseResultVM, ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgScene stressScene, SvgScene stressLabelScene, ResultSceneCreator.Scales scales, EnumVariable stressVariable = EnumVariable.Stress_1)
        {
            // The same value is used as the last margin argument on both scenes, so the diagram
            // and its label get equal offsets.
            var distance = 150.0f;
            stressScene.SetMargin(0, 0, 0, distance);

            // The base line is drawn first, so the stress areas added later sit on top of it in
            // the scene.
            PresentBaseLine(stressScene, matrix, responseResultVM.StrainStressPoints, reinforcedCrossSectionVM);

            // When per-component concrete groups exist, each group is drawn as its own diagram.
            // All non-concrete points are then drawn together in one further call. Otherwise every
            // point goes through a single call.
            if (responseResultVM.PointsStrainStressConcreteComponent != null && responseResultVM.PointsStrainStressConcreteComponent.Any())
            {
                foreach (var components in responseResultVM.PointsStrainStressConcreteComponent)
                {
                    CreateStressScene(stressScene, matrix, components, scales, responseResultVM.IsInitials);
                }

                // Concrete points are filtered out here because the component groups above have
                // already drawn them.
                var nonConcretePoints = new List<StrainStressResultVM>(responseResultVM.StrainStressPoints.Where(c => !(c is StrainStressResultConcreteVM)));
                CreateStressScene(stressScene, matrix, nonConcretePoints, scales, responseResultVM.IsInitials);
            }
            else
            {
                CreateStressScene(stressScene, matrix, responseResultVM.StrainStressPoints, scales, responseResultVM.IsInitials);
            }



            // The extra labelled points are plotted as stresses, because isStrain is false.
            if (responseResultVM.StressStrainLabelPoints != null && responseResultVM.StressStrainLabelPoints.Any())
            {
                CreateStressStrainSceneWithPoints(stressScene, matrix, responseResultVM.StressStrainLabelPoints, scales, false);
            }

            //Dodawanie punktu do opisów
            stressLabelScene.SetMargin(0, 0, 0, distance);
            CreateStressLabelScene(stressLabelScene, responseResultVM.StrainStressPoints, stressVariable);
        }

        /// <summary>
        /// Draws a general dimension line through the given points, labelling each segment with its
        /// length. For example, points (0,0), (0,3), (0,7) give the lengths [3, 4]. Fewer than two
        /// points give an empty length list.
        /// </summary>
        internal void CreateAddStressDimLine(IList<Point2D> addStressDimLine, EnumVariable addStressDimLineVariable, SvgScene addStressDimLineScene)
        {
            // Values are presented as numbers formatted by addStressDimLineVariable, using the
            // dimension pen and font size from settings.
            var dimensionLineSetting = new DimensionLineSetting(ClassValue.dimensionLine, ClassValue.dimensionText, settings.DimensionLineSetting.DimensionLinePen, settings.DimensionLineSetting.FontSize, EPresentedStrings.Value, addStressDimLineVariable);

            var dimensions = new List<double>();
            // Each entry is the distance between a point and the one before it, so n points give
            // n-1 segment lengths.
            for (int i = 1; i < addStressDimLine.Count; i++)
            {
                dimensions.Add(addStressDimLine[i].GetDistanceToPoint(addStressDimLine[i - 1]));
            }

            addStressDimLineScene.CreateDimensionLine(variables, addStressDimLine,
                SvgScene.EDimensionLineType.General, dimensionLineSetting,
                0, false, dimensions, true);
        }

        /// <summary>
        /// Renders the initial result and its increment into one SVG document and returns the
        /// string from SvgCreator.Create. The scales come from both results' points together, so
        /// the two diagrams are drawn in the same proportions.
        /// </summary>
        public string CreateInitialsResponseResultImage(ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            SvgCreatorSetting svgCreatorSetting, ResponseResultVM responseResultVM, ResponseResultVM incrementResponseResultVM)
        {
            // The scale number is derived from the cross-section and given to the SvgCreator used
            // by every scene in this image.
            var sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
            var documentViewerCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);

            // The plane of strain for the presentation starts from the result's increment plane.
            // When component initial planes exist, the first one is added to it.
            var initialPlaneOfStrain = responseResultVM.IncrementPlaneOfStrain;
            if (responseResultVM.AllComponentsInitialPlaneOfStrain.Any())
            {
                initialPlaneOfStrain.Plus(responseResultVM.AllComponentsInitialPlaneOfStrain[0].Item2);
            }
            // This matrix is used both to measure the base line and to draw the stress scenes, so
            // lengths and drawing share one transform.
            var presentationMatrix = CreatePresentationMatrix(initialPlaneOfStrain);

            //W wypadku gdy jest więcej niż jedna iteracja danego kroku, aby był zachowany spójny wykres,
            //traktowane są oba wykresy jako krańce i podstawa wyliczania długości i skal jest podane na nich
            double lengthBaseLine;
            // Points of both results are combined so that the maximum values used by
            // CalculateStressScales cover both diagrams.
            var allPoints = new List<StrainStressResultVM>(responseResultVM.StrainStressPoints);
            allPoints.AddRange(incrementResponseResultVM.StrainStressPoints);
            // The base line length is measured on the first result's points only, not on the
            // combined list.
            lengthBaseLine = CalculateBaseLineLength(presentationMatrix, responseResultVM.StrainStressPoints, reinforcedCrossSectionVM);

            double scaleBending = 0, scaleStress = 0, scaleStrain = 0;
            //Jeżeli to inicjalny wykres, pierwsza iteracja to ten zerowy i jego dotyczą wartości skali
            CalculateStressScales(allPoints, lengthBaseLine, ref scaleBending, ref scaleStress, ref scaleStrain);
            // A single Scales object is shared by the main pictures and the stress scenes that
            // follow.
            var scales = new Scales(scaleBending, scaleStress, scaleStrain);

            // Only the image data and scales are supplied here; the four other arguments are
            // passed as null.
            CreateResponseResultPictures(new ImageData(documentViewerCreator, reinforcedCrossSectionVM, responseResultVM), null,
                null, null, null, scales);

            // The condition checks the first result, but the scene is drawn from
            // incrementResponseResultVM with the Stress_3 variable.
            if (responseResultVM.IncrementPlaneOfStrain != null && responseResultVM.StrainStressPoints.Any())
            {
                // The diagram scene and the label scene are created with the arguments (1, 2) and
                // (0, 2).
                var stressScene = documentViewerCreator.CreateScene(1, 2);
                var stressLabelScene = documentViewerCreator.CreateScene(0, 2);
                CreateStressSceneSecond(presentationMatrix, incrementResponseResultVM, reinforcedCrossSectionVM, 
                    stressScene, stressLabelScene, scales, EnumVariable.Stress_3);
            }

            return documentViewerCreator.Create();
        }
        #endregion

        /// <summary>
        /// Writes a single text at the origin, left aligned with size 0.3 and colored black. When
        /// no text is given, the translated key GUI_CalculationNotDone is used.
        /// </summary>
        internal void CreateEmptyResultScene(SvgScene svgSceneCSS, VALTETIAString text = null)
        {
            if (text == null)
            {
                text = new VALTETIAStringTranslate("GUI_CalculationNotDone");
            }

            svgSceneCSS.CreateISvgText(text, new Point2D(0, 0),
                new TextProperties(new SvgClassSettingsText(ClassValue.textPictureStrain, 0.3f, Color.Black),
                SvgCustomText.ETextAlignments.Left, false, 0f, 0.0), true);
        }

        /// <summary>
        /// Returns null when loadingPoints is null or empty, so callers must handle a missing
        /// scene. Otherwise it creates one scene and draws every component of the section into it.
        /// </summary>
        internal SvgScene CreateLoadingConcreteScene(SvgCreator svgCreator, Matrix2D matrix,
            ReinforcedCrossSectionVM crossSectionVM,
            List<ConcreteStrainStressResultsVM> loadingPoints, 
            PenSetting loadedConcretePenSetting, PenSetting boundaryPen)
        {
            if (loadingPoints != null && loadingPoints.Any())
            {
                var scene = svgCreator.CreateScene();

                // Components are drawn in ascending Age order, so later components are added to
                // the scene after earlier ones.
                var components = crossSectionVM.Components.OrderBy(c => c.Age);
                foreach (var component in components)
                {
                    CreateLoadingConcreteComponentScene(scene, matrix, component, loadingPoints,
                        loadedConcretePenSetting, boundaryPen);
                }

                return scene;
            }

            return null;
        }

        /// <summary>
        /// Draws one component's loaded concrete area and then its openings. Opening results are
        /// skipped when drawing the loaded area.
        /// </summary>
        internal void CreateLoadingConcreteComponentScene(SvgScene scene, Matrix2D matrix, CrossSectionComponentVM component, 
            List<ConcreteStrainStressResultsVM> loadingPoints, PenSetting loadedConcretePenSetting, PenSetting boundaryPen)
        {
            // Each remaining loading result gives at most one polygon for this component.
            foreach (var load in loadingPoints.Where(c =>!(c is ConcreteOpeningStrainStressResultsVM)))
            {
                var loadedSurface = new Points2dArrayVM();
                // Points match on the absolute value of their Id, so negative ids belonging to
                // this component are included too.
                foreach (var point in load.Points.Where(c => Math.Abs(c.Id) == component.Id))
                {
                    loadedSurface.Add(matrix.TransformPoint2d(point.Point));
                }
                // Results with no points for this component are skipped, which avoids empty
                // polygons.
                if (loadedSurface.Any())
                {
                    // The polygon is outlined with the boundary color at width 1 and filled with
                    // the loaded-concrete color.
                    scene.CreatePolygon(loadedSurface, new SvgClassSettingsPolygon(ClassValue.outerOutline, boundaryPen.StrokeColor,
                        1, loadedConcretePenSetting.StrokeColor));
                }
            }

            // Openings are drawn after the loaded areas. An opening that contains another
            // component is only outlined, so the loaded fill stays visible inside it.
            foreach (var opening in component.Openings)
            {
                if (opening.ExistComponentInOpening)
                {
                    scene.CreatePolyLine(opening.Opening, new SvgClassSettingsPolyLine(ClassValue.dimensionLine, boundaryPen.StrokeColor, 
                        boundaryPen.StrokeWidth), true);
                }
                else
                {
                    // An empty opening is filled with the background color, covering any loaded
                    // fill drawn beneath it.
                    scene.CreatePolygon(opening.Opening, new SvgClassSettingsPolygon(ClassValue.dimensionLine, boundaryPen,
                        settings.BackgroundPen.StrokeColor));
                }
            }
        }

        #region StrainPicture
        /// <summary>
        /// Returns the vertical extent of the base line after transformation. For example,
        /// transformed Y values of 20 and -30 give 50.
        /// </summary>
        private double CalculateBaseLineLength(Matrix2D matrix, 
            IEnumerable<StrainStressResultVM> strainStressPoints, ReinforcedCrossSectionVM reinforcedCrossSectionVM)
        {

            Point2D pointMin = null, pointMax = null;
            // GetMinMaxBaseLinePoints fills both end points through ref arguments. They start as
            // null so that call has to set them.
            GetMinMaxBaseLinePoints(matrix, strainStressPoints, reinforcedCrossSectionVM, ref pointMin, ref pointMax);

            var min = matrix.TransformPoint2d(pointMin);
            var max = matrix.TransformPoint2d(pointMax);

            var lengthBaseLine = (double)Math.Abs((max.Y - min.Y));
            return lengthBaseLine;
        }

        /// <summary>
        /// Computes the three strain scales from the largest absolute strains. The concrete scale
        /// fits the largest concrete strain to baseLineLength times _concreteScaleCoeff and
        /// CoeffPressure. The other two scales are expressed relative to it.
        /// </summary>
        private void CalculateStrainScales(IEnumerable<StrainStressResultVM> strainStressPoints, double baseLineLength, 
            ref double scaleStrainConcrete, ref double scaleStrainReinforcement, ref double scaleStrainTendon)
        {

            // Only concrete points with a positive Id count toward the concrete maximum. With
            // none, the maximum defaults to 1.
            var componentsToScale = strainStressPoints.Where(c => c is StrainStressResultConcreteVM && c.Id > 0);
            var maxStrainConcrete = componentsToScale.Any() ? componentsToScale.Max(c => Math.Abs(c.Strain)) : 1;

            // A near-zero maximum leaves scaleStrainConcrete at the value the caller passed in,
            // which avoids dividing by zero.
            if (!Numeric.IsZero(maxStrainConcrete, 1e-6))
            {
                scaleStrainConcrete = baseLineLength / maxStrainConcrete * _concreteScaleCoeff * settings.CoeffPressure;
            }

            //Scale reinforcement
            double maxStrainReinforcement = strainStressPoints.Any(c => c is StrainStressResultReinforcemenLayerVM || c is StrainStressResultReinforcemenBarVM) ? strainStressPoints.Where(c => c is StrainStressResultReinforcemenLayerVM || c is StrainStressResultReinforcemenBarVM).Max(c => Math.Abs(c.Strain)) : 0;
            //Dla mniejszych deformacji w zbrojeniu niż w betonie, nie będzie skalowanie zbrojenia oddzielnie.
            scaleStrainReinforcement = Numeric.IsLess(maxStrainReinforcement / maxStrainConcrete, 2, 1e-6) ? scaleStrainConcrete : 
                scaleStrainConcrete * maxStrainConcrete / maxStrainReinforcement * 2;
            //Scale tendon    
            double maxStrainTendon = strainStressPoints.Any(c => c is StrainStressResultTendonVM) ? strainStressPoints.Where(c => c is StrainStressResultTendonVM).Max(c => Math.Abs(c.Strain)) : 0;
            // With no tendon strain, the tendons reuse the concrete scale. Otherwise the largest
            // tendon line is made 1.5 times the longest concrete line. For example, concrete max
            // 0.002 and tendon max 0.006 give a scale of scaleConcrete*0.5, and 0.006*0.5 = 0.003
            // = 1.5*0.002.
            scaleStrainTendon = Numeric.IsZero(maxStrainTendon, 1e-6) ? scaleStrainConcrete : 
                scaleStrainConcrete * maxStrainConcrete / maxStrainTendon * 1.5;
        }

        /// <summary>
        /// Draws the strain diagram for each concrete component with a positive Id, followed by
        /// reinforcement, tendons and labels. When neutralAxisScene is given, it also receives a
        /// vertical dimension line through the neutral axis.
        /// </summary>
        internal void CreateStrainScene(SvgScene svgScene, Matrix2D matrix, 
            IEnumerable<StrainStressResultVM> strainStressPoints, Scales scales, SvgScene neutralAxisScene = null)
        {
            List<Point2D> neutralAxisData = null;

            //Narysowanie obwiedni betonu (płaszczyna odkształceń betonu)
            var allStrainPoints = new List<Point2D>();
            // Components are found by distinct Id, and each one gets its own strain envelope.
            var strainConcretePoints = strainStressPoints.Where(c => c is StrainStressResultConcreteVM && c.Id > 0); // bez wyłączeń
            //pojedyńcza obwiednia dla pojedyńczego elementu betonu
            foreach (var componentId in strainConcretePoints.Select(c => c.Id).Distinct())
            {
                var componentPoints = strainConcretePoints.Where(c => c.Id == componentId);
                // Components whose strains are all near zero are skipped, so they draw no
                // envelope.
                double maxStrainConcrete = componentPoints.Any() ? componentPoints.Max(c => Math.Abs(c.Strain)) : 0;
                if (Numeric.IsZero(maxStrainConcrete, 1e-6))
                {
                    continue;
                }

                foreach (var pointVM in componentPoints)
                {
                    allStrainPoints.Add(matrix.TransformPoint2d(pointVM.Point));
                }

                //uproszczona wersja, bo zakładamy, że uzyskujemy prostą obwiednie
                var minPoint = componentPoints.OrderBy(c => matrix.TransformPoint2d(c.Point).Y).FirstOrDefault();
                // The extremes are chosen by transformed Y, which gives the top and bottom fibres
                // of the component in drawing coordinates.
                var maxPoint = componentPoints.OrderBy(c => matrix.TransformPoint2d(c.Point).Y).LastOrDefault();
                Point2D minPointModify = null, maxPointModify = null;
                if (minPoint != null && maxPoint != null)
                {
                    minPointModify = matrix.TransformPoint2d(minPoint.Point);
                    maxPointModify = matrix.TransformPoint2d(maxPoint.Point);

                    // A concrete point with zero strain and zero stress marks the neutral axis.
                    // The match uses the absolute Id, so negative-id points of the same component
                    // count.
                    var neutralAxisPoint = strainStressPoints.Where(c =>
                        c is StrainStressResultConcreteVM && Math.Abs(c.Id) == componentId && Numeric.IsZero(c.Strain, 1e-12) &&
                        Numeric.IsZero(c.Stress, 1e-6));
                    if (neutralAxisPoint.Any() && minPointModify != null && maxPointModify != null)
                    {
                        var neutralAxisPointModify = neutralAxisPoint.FirstOrDefault();
                        if (neutralAxisPointModify != null)
                        {
                            var neutralAxis = matrix.TransformPoint2d(neutralAxisPointModify.Point);
                            // A triangle from the neutral axis out to the max-Y fibre. Its x is
                            // strain times the concrete scale, for example 0.002*scale at
                            // maxPointModify.Y, closed back at (0, neutral axis Y).
                            var fillArea =
                                new Points2dArrayVM
                                {
                                    new Point2D(0, neutralAxis.Y),
                                    new Point2D(maxPoint.Strain * scales.Concrete, maxPointModify.Y),
                                    new Point2D(0, maxPointModify.Y),
                                    new Point2D(0, neutralAxis.Y)
                                };

                            // The fill color follows the sign of the strain. Above 1e-6 the area
                            // is tensioned; otherwise it is compressed.
                            if (Numeric.IsMore(maxPoint.Strain, 0, 1e-6))
                            {
                                svgScene.CreatePolygon(fillArea, new SvgClassSettingsPolygon(ClassValue.tensionedArea, settings.BoundaryPen, settings.TensionPartPen.StrokeColor));
                            }
                            else
                            {
                                svgScene.CreatePolygon(fillArea, new SvgClassSettingsPolygon(ClassValue.compressedArea, settings.BoundaryPen, settings.PressurePartPen.StrokeColor));
                            }

                            // The same point list is reused for the second triangle, from the
                            // neutral axis to the min-Y fibre.
                            fillArea.Clear();
                            fillArea.Add(new Point2D(0, neutralAxis.Y));
                            fillArea.Add(new Point2D(minPoint.Strain * scales.Concrete, minPointModify.Y));
                            fillArea.Add(new Point2D(0, minPointModify.Y));
                            fillArea.Add(new Point2D(0, neutralAxis.Y));

                            if (Numeric.IsMore(minPoint.Strain, 0, 1e-6))
                            {
                                svgScene.CreatePolygon(fillArea, new SvgClassSettingsPolygon(ClassValue.tensionedArea, settings.BoundaryPen, settings.TensionPartPen.StrokeColor));
                            }
                            else
                            {
                                svgScene.CreatePolygon(fillArea, new SvgClassSettingsPolygon(ClassValue.compressedArea, settings.BoundaryPen, settings.PressurePartPen.StrokeColor));
                            }

                            // The dimension line sits at the smaller of the two extreme x values.
                            // Each component with a neutral axis overwrites neutralAxisData, so
                            // the last such component decides the line.
                            var drawX = Math.Min(maxPoint.Strain * scales.Concrete, minPoint.Strain * scales.Concrete);
                            neutralAxisData = new List<Point2D>
                            {
                                new Point2D(drawX, maxPointModify.Y),
                                new Point2D(drawX, neutralAxis.Y),
                                new Point2D(drawX, minPointModify.Y)
                            };
                        }
                        
                    }
                    else
                    {
                        if (minPointModify != null && maxPointModify != null)
                        {
                            // Without a neutral axis point, the whole component is drawn as one
                            // trapezoid between the two fibres. It is colored by the sign of the
                            // min-Y fibre's strain.
                            var fillArea = new Points2dArrayVM
                            {
                                new Point2D(maxPoint.Strain * scales.Concrete, maxPointModify.Y),
                                new Point2D(0, maxPointModify.Y),
                                new Point2D(0, minPointModify.Y),
                                new Point2D(minPoint.Strain * scales.Concrete, minPointModify.Y),
                                new Point2D(maxPoint.Strain * scales.Concrete, maxPointModify.Y)
                            };

                            if (Numeric.IsMore(minPoint.Strain, 0, 1e-6))
                            {
                                svgScene.CreatePolygon(fillArea, new SvgClassSettingsPolygon(ClassValue.tensionedArea, settings.BoundaryPen, settings.TensionPartPen.StrokeColor));
                            }
                            else
                            {
                                svgScene.CreatePolygon(fillArea, new SvgClassSettingsPolygon(ClassValue.compressedArea, settings.BoundaryPen, settings.PressurePartPen.StrokeColor));
                            }
                        }
                    }
                }

                else
                {
                    // This branch leaves the method before reinforcement, tendons and labels are
                    // drawn.
                    return;
                }
            }

            //Narysowanie prętów zbrojeniowych
            DrawReinforcement(svgScene, matrix, strainStressPoints, scales.Reinforcement);

            //Narysowanie pre-cięgien
            DrawTendons(svgScene, matrix, strainStressPoints, scales.Tendon);

            LabelStrains(svgScene, matrix, scales.Concrete, scales.Tendon, strainStressPoints);


            // The null-conditional call skips the dimension line when no neutral axis scene was
            // passed.
            neutralAxisScene?.CreateDimensionLine
                (variables, neutralAxisData,
            SvgScene.EDimensionLineType.VerticalLeft, settings.DimensionLineSetting,
            0.0, false);
        }

        /// <summary>
        /// Draws one horizontal line per tendon point, from strain times scale back to zero at the
        /// point's transformed Y. Unlike reinforcement, tendon points are not merged by level.
        /// </summary>
        internal void DrawTendons(SvgScene svgScene, Matrix2D matrix,
            IEnumerable<StrainStressResultVM> strainStressPoints, double scaleStrainTendon)
        {
            foreach (StrainStressResultTendonVM strainStressResultTendonVM in strainStressPoints.OfType<StrainStressResultTendonVM>())
            {
                var point = matrix.TransformPoint2d(strainStressResultTendonVM.Point);
                svgScene.CreateLine(strainStressResultTendonVM.Strain * scaleStrainTendon, point.Y, 0, point.Y,
                    new SvgClassSettingsLine(ClassValue.tendon, settings.PostTendonPen));
            }
        }

        /// <summary>
        /// Draws reinforcement strain lines at the given scale, using only one point per vertical
        /// level.
        /// </summary>
        internal void DrawReinforcement(SvgScene svgScene, Matrix2D matrix, 
            IEnumerable<StrainStressResultVM> strainStressPoints, double scaleStrainReinforcement)
        {
            var strainsReinforcement = GetReinforcementSetSortedPoints(matrix, strainStressPoints);

            foreach (var strainStressResultVM in strainsReinforcement)
            {
                var point = matrix.TransformPoint2d(strainStressResultVM.Point);
                svgScene.CreateLine(strainStressResultVM.Strain * scaleStrainReinforcement, point.Y, 0, point.Y,
                    new SvgClassSettingsLine(ClassValue.reinforcementSet, settings.BarPen));
            }
        }

        /// <summary>
        /// Plots selected points with a line and a numeric label. The scale and styles are chosen
        /// from the point's type. Points of any other type keep scale 0, so their line collapses to
        /// zero length.
        /// </summary>
        internal void CreateStressStrainSceneWithPoints(SvgScene svgScene, Matrix2D matrix,
            List<Tuple<StrainStressResultVM, EnumVariable, EPresentedStrings>> points, Scales scales, bool isStrain)
        {
            foreach (var point in points)
            {
                double scale = 0;
                var penSetting = settings.BoundaryPen;
                var classValueText = ClassValue.textOutlineStrain;
                var classValueLine = ClassValue.textOutlineStrain;

                if (point.Item1 is StrainStressResultConcreteVM)
                {
                    scale = scales.Concrete;
                    penSetting = settings.BoundaryPen;
                    classValueText = ClassValue.textOutlineStrain;
                    classValueLine = ClassValue.outerOutline;
                }
                else if (point.Item1 is StrainStressResultReinforcemenLayerVM || point.Item1 is StrainStressResultReinforcemenBarVM)
                {
                    scale = scales.Reinforcement;
                    penSetting = settings.BarPen;
                    classValueText = ClassValue.textReinforcementSetStrain;
                    classValueLine = ClassValue.reinforcementSet;
                }
                else if (point.Item1 is StrainStressResultTendonVM)
                {
                    scale = scales.Tendon;
                    penSetting = settings.PostTendonPen;
                    classValueText = ClassValue.textTendonStrain;
                    classValueLine = ClassValue.tendon;
                }

                // isStrain picks the plotted quantity, and the same scale is applied to either
                // strain or stress.
                var predictedStrain = isStrain ? point.Item1.Strain : point.Item1.Stress;
                // NaN values are skipped entirely, so neither a line nor a label is drawn for
                // them.
                if (!double.IsNaN(predictedStrain))
                {
                    var pointModify = matrix.TransformPoint2d(point.Item1.Point);
                    svgScene.CreateLine(predictedStrain * scale, pointModify.Y, 0, pointModify.Y,
                        new SvgClassSettingsLine(classValueLine, penSetting));

                    // The label number is formatted using the variable in Item2 and the
                    // presentation style in Item3.
                    var predictedStrainString = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(point.Item2), predictedStrain), point.Item3);
                    // The sign flag uses a 1e-6 tolerance, so values just below zero still count
                    // as non-negative.
                    var isSmallerThanZero = Numeric.IsLess(predictedStrain, 0, 1e-6);
                    LabelStressStrainPoint(svgScene, matrix, predictedStrain, point.Item1.Point, predictedStrain * scale,
                        predictedStrainString, isSmallerThanZero, true, penSetting.StrokeColor, classValueText);
                }
            }
        }

        /// <summary>
        /// Reduces reinforcement points to one per transformed Y level, within 1e-6. At each level
        /// it keeps the point with the largest absolute stress. Points stay in the order their
        /// level first appears, and exact duplicates are first removed with
        /// StrainStressResultComparer.
        /// </summary>
        private IEnumerable<StrainStressResultVM> GetReinforcementSetSortedPoints(Matrix2D matrix, IEnumerable<StrainStressResultVM> strainStressPoints)
        {
            var reinforcementPoints = strainStressPoints.Where(c => c is StrainStressResultReinforcemenLayerVM || c is StrainStressResultReinforcemenBarVM).Distinct(new StrainStressResultComparer());
            var strainsReinforcement = new List<StrainStressResultVM>();
            foreach (var point in reinforcementPoints)
            {
                // A linear search over the kept points, so the work grows with the square of the
                // number of levels.
                var index = strainsReinforcement.FindIndex(
                    c =>
                        Numeric.AreEquals(matrix.TransformPoint2d(c.Point).Y, matrix.TransformPoint2d(point.Point).Y,
                            1e-6));
                if (index < 0)
                {
                    strainsReinforcement.Add(point);
                }
                else if (Math.Abs(point.Stress) > Math.Abs(strainsReinforcement[index].Stress))
                {
                    strainsReinforcement[index] = point;
                }
            }

            return strainsReinforcement;
        }
        #endregion
        
        #region StrainLabel
        /// <summary>
        /// Writes the formatted strain of the first point only, centered horizontally at the origin
        /// with a font 1.5 times settings.FontSize. An empty sequence draws nothing.
        /// </summary>
        protected void CreateStrainLabelScene(SvgScene scene, IEnumerable<StrainStressResultVM> strainStressPoints, EnumVariable enumVariable = EnumVariable.Strain_5)
        {
            var strainPoint = strainStressPoints.FirstOrDefault();
            if (strainPoint != null)
            {
                var strainVariable = strainPoint.PresentedStrain(EPresentedStrings.Value, variables, enumVariable);

                scene.CreateISvgText(strainVariable, new Point2D(0, 0),
                    new TextProperties(
                        new SvgClassSettingsText(ClassValue.textPictureStrain, settings.FontSize * 1.5f, Color.Black),
                        SvgCustomText.ETextAlignments.MiddleHorizontal, false, 0f, 0.0), true);
            }
        }
        #endregion
        #endregion
    }
}
