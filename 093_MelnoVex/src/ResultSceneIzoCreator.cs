/*
 * Draws reinforced cross-section results as isometric SVG pictures: result strains or stresses are
 * lifted off the section plane by material-specific scales and filled as polygons under the
 * section outline. The public overrides test ResultIZOPresentation and then either hand the
 * response to CreateResponseResultIzoImage or fall back to the base ResultSceneCreator drawing.
 * The core routine computes shared scales once and then fills a grid of scenes, with strain in row
 * 0 and stress in row 1, labels in even columns and drawings in odd columns. The strain concrete
 * drawing collects zero-strain points that the stress drawing reuses for its neutral line, so
 * strain has to be drawn first. The tension and compression pens kept in fields have to be set
 * before any concrete polygon is made.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using MelnoVex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Svg;
using System.Windows;
using Matrix = System.Windows.Media.Matrix;

namespace MelnoVex
{
    /// <summary>
    /// Overrides the result-picture methods of ResultSceneCreator. Each override draws the
    /// isometric view only when ResultIZOPresentation accepts the response result; otherwise it
    /// returns the base picture. The base constructor receives EChapter.NoChapter.
    /// </summary>
    public class ResultSceneIzoCreator : ResultSceneCreator
    {
        /// <summary>
        /// Carries what the stress drawing needs to orient its constant-strain lines: the increment
        /// plane and the per-component initial planes, which CreateNeutralAxisStressVector sums. It
        /// also carries the flag that chooses between the linear and the nonlinear drawing.
        /// </summary>
        internal class DataIzoStress
        {
            public DataIzoStress(PlaneOfStrainVM incrementPlaneOfStrain, List<Tuple<int, PlaneOfStrainVM>> allComponentsInitialPlaneOfStrain, bool isNonLinearResult)
            {
                IncrementPlaneOfStrain = incrementPlaneOfStrain;
                AllComponentsInitialPlaneOfStrain = allComponentsInitialPlaneOfStrain;
                IsNonLinearResult = isNonLinearResult;
            }

            public PlaneOfStrainVM IncrementPlaneOfStrain { get; private set; }
            public List<Tuple<int, PlaneOfStrainVM>> AllComponentsInitialPlaneOfStrain { get; private set; }
            public bool IsNonLinearResult { get; private set; }
        }

        /// <summary>
        /// _tensionCssPartPen and _pressureCssPartPen are shared drawing state. Each entry point
        /// rebuilds them before drawing, and every concrete result polygon picks one by the sign of
        /// strain, where a positive strain means tension. Because they are fields, a concrete
        /// drawing that runs before any entry point has set them uses pens left from an earlier
        /// picture, or null on a fresh instance.
        /// </summary>
        private PenSetting _tensionCssPartPen;
        private PenSetting _pressureCssPartPen;
        /// <summary>
        /// Rotation passed to every extreme-value TextProperties built in LabelExtremes, so the
        /// value labels on strain and stress scenes share one slant.
        /// </summary>
        private readonly double _labelValueAngle = 20;
        /// <summary>
        /// Black outline pen of width 2. The strain and stress scenes pass it to
        /// CreateReinforceCrossSectionIzoScene in place of settings.BoundaryPen.
        /// </summary>
        private readonly PenSetting _izoBoundaryPen = new PenSetting(Color.Black, 2);

        /// <summary>
        /// Groups the three result lists that one picture column draws. These are the per-point
        /// strains and stresses, the nonlinear points keyed by a double that
        /// CreateNonLinearPlaneLines groups on, and the ready neutral-line polylines drawn by
        /// CreateZeroStrainPointsLineIzoScene.
        /// </summary>
        public class DrawIzoData
        {
            public DrawIzoData(List<StrainStressResultVM> strainStressPoints, List<Tuple<double, StrainStressResultVM>> nonlinerPlaneStrainStressPoints, List<Points2dArrayVM> nonlinearResultNeutralLines)
            {
                StrainStressPoints = strainStressPoints;
                NonlinerPlaneStrainStressPoints = nonlinerPlaneStrainStressPoints;
                NonlinearResultNeutralLines = nonlinearResultNeutralLines;
            }

            public List<StrainStressResultVM> StrainStressPoints { get; private set; }
            public List<Tuple<double, StrainStressResultVM>> NonlinerPlaneStrainStressPoints { get; private set; }
            public List<Points2dArrayVM> NonlinearResultNeutralLines { get; private set; }
        }

        /// <summary>
        /// Passes all dependencies to ResultSceneCreator. presSetting, settings, variables and
        /// documentPicturesDictionary, which are used below, come from that base.
        /// </summary>
        public ResultSceneIzoCreator(DocumentSettings presSetting, Variables variables, Logger logger, PictureHandler documentPicturesDictionary)
            : base(presSetting, variables, logger, documentPicturesDictionary, EChapter.NoChapter)
        { }

        /// <summary>
        /// Builds the projection shared by one picture: alpha is 180° - 20° = 160° and beta is 20°,
        /// both converted to radians. Every scene of a picture is drawn through a matrix built
        /// here. The second argument of Transform is the height at which result values are drawn,
        /// so section geometry, result heights and axes agree.
        /// </summary>
        private MatrixIZO CreateMatrix()
        {
            double alpha = Numeric.DegreeToRadian(180.0 - 20.0);
            double beta = Numeric.DegreeToRadian(20.0);
            return new MatrixIZO(alpha, beta);
        }
        
        /// <summary>
        /// Normal-stress picture: the strain row is left out and there is no SLS overlay.
        /// extremePointDescription is passed on, so LabelExtremePoint marks those points in the
        /// stress scene.
        /// </summary>
        protected string CreateNormaStressResponseResultIzoImage(InputDataContainer inputDataContainer, List<Tuple<Point2D, string>> extremePointDescription)
        {
            bool presentStrain = false;
            return CreateResponseResultIzoImage(inputDataContainer, null, extremePointDescription, presentStrain);
        }

        /// <summary>
        /// Wraps the cracked-fibre points into an SLSPresentationResults only when a list is given.
        /// With null, CreateReinforceCrossSectionIzoScene skips both the crack crosses and the
        /// Voronoi polygons. Strain is left out unless the caller asks for it.
        /// </summary>
        protected string CreateSLSResponseResultIzoImage(InputDataContainer inputDataContainer, List<Point2D> fibreStateCrackedPoints, bool presentStrain = false)
        {
            SLSPresentationResults sLSPResult = null;
            if (fibreStateCrackedPoints != null)
            {
                sLSPResult = new SLSPresentationResults(fibreStateCrackedPoints);
            }
            return CreateResponseResultIzoImage(inputDataContainer, sLSPResult, null, presentStrain);
        }

        /// <summary>
        /// Creates one SvgCreator scaled by GetSceneScaleNumber for the section, fills its scenes
        /// through the private overload and returns the string from svgCreator.Create(). When
        /// initStrainScenes and initStressScenes are not null, they are merged into the strain and
        /// stress drawing scenes before anything else is drawn on them.
        /// </summary>
        public string CreateResponseResultIzoImage(InputDataContainer inputDataContainer, SLSPresentationResults slsPresentationResults, List<Tuple<Point2D, string>> extremePointDescription, bool presentStrain = true, List<SvgScene> initStrainScenes = null, List<SvgScene> initStressScenes = null)
        {
            double sceneScaleNumber = GetSceneScaleNumber(inputDataContainer.ReinforcedCrossSectionVM);
            var svgCreator = new SvgCreator(presSetting, inputDataContainer.SvgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);
            CreateResponseResultIzoImage(svgCreator, inputDataContainer, slsPresentationResults, extremePointDescription, presentStrain, initStrainScenes, initStressScenes);
            return svgCreator.Create();
        }

        /// <summary>
        /// Draws one picture into an existing creator, so callers such as
        /// CreateMinAsCrackWidthEcIzoImage can add more scenes afterward. Scenes are placed on a
        /// grid by CreateScene(column, row): row 0 holds strain and row 1 holds stress. The even
        /// column holds the label scene and the odd column the isometric drawing. The method
        /// returns true in every path.
        /// </summary>
        private bool CreateResponseResultIzoImage(SvgCreator svgCreator, InputDataContainer inputDataContainer, SLSPresentationResults slsPresentationResults, List<Tuple<Point2D, string>> extremePointDescription, bool presentStrain, List<SvgScene> initStrainScenes, List<SvgScene> initStressScenes)
        {
            var textAlignment = SvgCustomText.ETextAlignments.Left;
            var matrix = CreateMatrix();
            double sceneScaleNumber = GetSceneScaleNumber(inputDataContainer.ReinforcedCrossSectionVM);
            // Pen width drops to 0.1 for nonlinear results, where
            // AddComponentNonlinearResultToScene emits one polygon per run of collinear points.
            // Linear results use width 1.0. Only the stroke colour is taken from the settings
            // pens.
            _tensionCssPartPen = new PenSetting(settings.TensionPartPen.StrokeColor, inputDataContainer.ResponseResultVM.IsNonLinearResults() ? 0.1f : 1.0f);
            _pressureCssPartPen = new PenSetting(settings.PressurePartPen.StrokeColor, inputDataContainer.ResponseResultVM.IsNonLinearResults() ? 0.1f : 1.0f);

            // The strain concrete drawing fills this list per component with the outline points
            // where strain changes sign. The stress concrete drawing then reads it to draw the
            // same zero-strain line, so in each pass the strain step has to run before the stress
            // step.
            List<Tuple<int, List<Point2D>>> zeroStrainPoints = new List<Tuple<int, List<Point2D>>>();
            // Scales are computed once from the result points, so the strain and stress scenes use
            // consistent heights. CalculateMaterialScales returns null for an empty list, and the
            // Any() test below keeps that case from being drawn.
            var scales = CalculateMaterialScales(inputDataContainer.ReinforcedCrossSectionVM, inputDataContainer.ResponseResultVM.StrainStressPoints);
            // cnt is 1, so the body runs once with i = 0 and only the first case builds data.
            // Cases 1 and 2 pick the linear and temperature lists of NonlinearPlaneResponseResult
            // and would use columns 2–3 and 4–5 if cnt were raised. The default branch skips any
            // further i.
            for (int i = 0, cnt = 1; i < cnt; i++)
            {
                DrawIzoData drawIzoData;
                EnumVariable enumVariableStrain;
                EnumVariable enumVariableStress;
                switch (i)
                {
                    case 0:
                        drawIzoData = new DrawIzoData(inputDataContainer.ResponseResultVM.StrainStressPoints, inputDataContainer.ResponseResultVM.NonlinerPlaneStrainStressPoints, inputDataContainer.ResponseResultVM.NonlinearResultNeutralLines);
                        enumVariableStrain = EnumVariable.Variable_Iz0_NecStrainEpsilon1_irks1;
                        enumVariableStress = EnumVariable.Variable_Iz1_StressSigma1_irks1;
                        break;
                    case 1:
                        drawIzoData = new DrawIzoData(inputDataContainer.ResponseResultVM.NonlinearPlaneResponseResult.ResultPointsLinear, inputDataContainer.ResponseResultVM.NonlinearPlaneResponseResult.NonlinerResultPointsLinear, inputDataContainer.ResponseResultVM.NonlinearPlaneResponseResult.NonlinearResultNeutralLinesLinear);
                        enumVariableStrain = EnumVariable.Variable_IzLin0_NecStrainEpsilon1_irks2;
                        enumVariableStress = EnumVariable.Variable_IzLin1_StressSigma1_irks2;
                        break;
                    case 2:
                        drawIzoData = new DrawIzoData(inputDataContainer.ResponseResultVM.NonlinearPlaneResponseResult.ResultPointsTemperature, inputDataContainer.ResponseResultVM.NonlinearPlaneResponseResult.NonlinerResultPointsTemperature, inputDataContainer.ResponseResultVM.NonlinearPlaneResponseResult.NonlinearResultNeutralLinesTemperature);
                        enumVariableStrain = EnumVariable.Variable_IzT0_NecStrainEpsilon1_irks3;
                        enumVariableStress = EnumVariable.Variable_IzT1_StressSigma1_irks3;
                        break;
                    default:
                        continue;
                }
                // Nothing is drawn for an empty point list, which also keeps the null scales
                // returned for that case from being used.
                if (drawIzoData.StrainStressPoints.Any())
                {
                    // Columns pair up per data set: i = 0 gives label column 0 and drawing column
                    // 1, and i = 1 would give 2 and 3.
                    int stairsColumn = i * 2;
                    int singleColumn = stairsColumn + 1;

                    // One ReinforcedCrossSectionVM is built from the input section and shared by
                    // the strain and stress containers of this pass.
                    var crossSectionVM = new ReinforcedCrossSectionVM(inputDataContainer.ReinforcedCrossSectionVM);
                    // With strain shown, row 0 gets the label scene from CreateStrainLabelScene
                    // and then the drawing scene. The drawing scene receives the init scenes first
                    // and then the full strain drawing, which also fills zeroStrainPoints.
                    if (presentStrain)
                    {
                        var tmpSceneStrainLabel = svgCreator.CreateScene(stairsColumn, 0);
                        CreateStrainLabelScene(tmpSceneStrainLabel, drawIzoData.StrainStressPoints, enumVariableStrain);

                        var tmpSceneStrain = svgCreator.CreateScene(singleColumn, 0);
                        AddInitScenes(tmpSceneStrain, initStrainScenes);
                        CreateResponseStrainIzoScene(new DrawDataContainer(tmpSceneStrain, crossSectionVM, matrix), drawIzoData, slsPresentationResults, scales, textAlignment, inputDataContainer.ResponseResultVM.IsNonLinearResults(), zeroStrainPoints);
                    }
                    else
                    {
                        // Without a strain row, the concrete strain drawing still runs so that
                        // zeroStrainPoints is filled for the stress scene's zero-strain line. It
                        // draws into a scene of a second SvgCreator whose result is not returned.
                        // Only the concrete part runs here; bars, tendons, labels and axes are not
                        // drawn.
                        var svgCreator2 = new SvgCreator(presSetting, inputDataContainer.SvgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);
                        var tmpSceneStrain = svgCreator2.CreateScene(0, 0);
                        CreateResponseStrainConcreteIzoScene(new DrawDataContainer(tmpSceneStrain, crossSectionVM, matrix), drawIzoData, scales.Strain.Concrete, inputDataContainer.ResponseResultVM.IsNonLinearResults(), zeroStrainPoints);
                    }

                    // Row 1 is the stress row in both branches, so a picture without strain places
                    // no scenes in row 0 of this creator.
                    var tmpSceneStess = svgCreator.CreateScene(stairsColumn, 1);
                    CreateStressLabelScene(tmpSceneStess, drawIzoData.StrainStressPoints, enumVariableStress);

                    var tmpSceneStresses = svgCreator.CreateScene(singleColumn, 1);
                    // A margin of 150 is set through the last SetMargin argument before any shapes
                    // are added; the other three values stay at zero.
                    tmpSceneStresses.SetMargin(0.0f, 0.0f, 0.0f, 150.0f);
                    AddInitScenes(tmpSceneStresses, initStressScenes);
                    // DataIzoStress carries the increment plane and the per-component initial
                    // planes of the same response result. When extremePointDescription is not
                    // null, it is drawn only on this stress scene.
                    CreateResponseStressIzoScene(new DrawDataContainer(tmpSceneStresses, crossSectionVM, matrix), drawIzoData, 
                        new DataIzoStress(inputDataContainer.ResponseResultVM.IncrementPlaneOfStrain, inputDataContainer.ResponseResultVM.AllComponentsInitialPlaneOfStrain, 
                        inputDataContainer.ResponseResultVM.IsNonLinearResults()), slsPresentationResults, extremePointDescription, scales, textAlignment, zeroStrainPoints);
                }
            }
            return true;
        }

        /// <summary>
        /// Draws a total result next to its increment. With strain shown, the total uses columns
        /// 0–1 and the increment uses columns 2–3. Without strain, the increment stress reuses
        /// columns 0–1 in row 0 while the total stress sits in row 1, so the increment appears
        /// above the total. Labels use the irks1 variables for the total and the irks5 increment
        /// variables.
        /// </summary>
        public bool CreateInitialsResponseResultIzoImage(InputDataContainer inputDataContainer, ResponseResultVM incrementResponseResult, bool isNonLinearResults, bool presentStrain)
        {
            var textAlignment = SvgCustomText.ETextAlignments.Left;
            var matrix = CreateMatrix();

            double sceneScaleNumber = GetSceneScaleNumber(inputDataContainer.ReinforcedCrossSectionVM);
            var svgCreator = new SvgCreator(presSetting, inputDataContainer.SvgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);
            // Pens are fixed at width 1.0 here; the isNonLinearResults argument does not thin them
            // as the other drawing path does.
            _tensionCssPartPen = new PenSetting(settings.TensionPartPen.StrokeColor, 1.0f);
            _pressureCssPartPen = new PenSetting(settings.PressurePartPen.StrokeColor, 1.0f);

            // Zero-strain points of the total result. The increment keeps its own list,
            // incrementZeroStrainPoints, so each stress scene draws the neutral line of its own
            // strain state.
            List<Tuple<int, List<Point2D>>> zeroStrainPoints = new List<Tuple<int, List<Point2D>>>();
            // The increment points are passed as well, so the maxima behind the scales cover both
            // states. Total and increment are therefore drawn at one common scale, which keeps
            // their heights comparable.
            var scales = CalculateMaterialScales(inputDataContainer.ReinforcedCrossSectionVM, inputDataContainer.ResponseResultVM.StrainStressPoints, incrementResponseResult.StrainStressPoints);
            var drawIzoData = new DrawIzoData(inputDataContainer.ResponseResultVM.StrainStressPoints, inputDataContainer.ResponseResultVM.NonlinerPlaneStrainStressPoints, inputDataContainer.ResponseResultVM.NonlinearResultNeutralLines);
            int stairsColumn = 0;
            int singleColumn = stairsColumn + 1;

            if (presentStrain)
            {
                var tmpSceneStrainLabel = svgCreator.CreateScene(stairsColumn, 0);
                CreateStrainLabelScene(tmpSceneStrainLabel, drawIzoData.StrainStressPoints, EnumVariable.Variable_Iz0_NecStrainEpsilon1_irks1);
            }
            var tmpSceneStessLabel = svgCreator.CreateScene(stairsColumn, 1);
            CreateStressLabelScene(tmpSceneStessLabel, drawIzoData.StrainStressPoints, EnumVariable.Variable_Iz1_StressSigma1_irks1);

            // One section object is shared by all four drawings of this picture.
            var crossSectionVM = new ReinforcedCrossSectionVM(inputDataContainer.ReinforcedCrossSectionVM);
            if (presentStrain)
            {
                var tmpSceneStrainLastStep = svgCreator.CreateScene(singleColumn, 0);
                tmpSceneStrainLastStep.SetMargin(0.0f, 0.0f, 0.0f, 150.0f);
                // The total strain drawing gets no SLS overlay and fills zeroStrainPoints before
                // the total stress drawing below reads it.
                CreateResponseStrainIzoScene(new DrawDataContainer(tmpSceneStrainLastStep, crossSectionVM, matrix), drawIzoData, 
                    null, scales, textAlignment, isNonLinearResults, zeroStrainPoints);
            }
            var tmpSceneStesLastStep = svgCreator.CreateScene(singleColumn, 1);
            tmpSceneStesLastStep.SetMargin(0.0f, 0.0f, 0.0f, 150.0f);
            // The total stress scene passes null for both the SLS results and the extreme-point
            // descriptions. Only value labels, the section and the axes are added around its
            // stress polygons.
            CreateResponseStressIzoScene(new DrawDataContainer(tmpSceneStesLastStep, crossSectionVM, matrix), drawIzoData, 
                new DataIzoStress(inputDataContainer.ResponseResultVM.IncrementPlaneOfStrain, inputDataContainer.ResponseResultVM.AllComponentsInitialPlaneOfStrain, isNonLinearResults), null, null, scales, textAlignment, zeroStrainPoints);

            // This list stays empty when strain is not shown, because only the increment strain
            // drawing fills it. CreateZeroStrainPointsLine then returns early, and the increment
            // stress scene gets no linear zero-strain line.
            List<Tuple<int, List<Point2D>>> incrementZeroStrainPoints = new List<Tuple<int, List<Point2D>>>();
            if (presentStrain)
            {
                // stairsColumn and singleColumn move to 2 and 3 only inside this branch. Otherwise
                // they keep 0 and 1, which is why the increment stress reuses the first two
                // columns.
                stairsColumn = 2;
                singleColumn = stairsColumn + 1;
                var tmpSceneStrainLabel = svgCreator.CreateScene(stairsColumn, 0);
                CreateStrainLabelScene(tmpSceneStrainLabel, incrementResponseResult.StrainStressPoints, EnumVariable.Variable_0_IncEpsilon1_irks5);

                var tmpSceneStrainIncrement = svgCreator.CreateScene(singleColumn, 0);
                tmpSceneStrainIncrement.SetMargin(0.0f, 0.0f, 0.0f, 150.0f);
                CreateResponseStrainIzoScene(new DrawDataContainer(tmpSceneStrainIncrement, crossSectionVM, matrix), new DrawIzoData(incrementResponseResult.StrainStressPoints, incrementResponseResult.NonlinerPlaneStrainStressPoints, incrementResponseResult.NonlinearResultNeutralLines),
                    null, scales, textAlignment, isNonLinearResults, incrementZeroStrainPoints);
            }

            // Row of the increment stress: 1 when a strain row sits above it, otherwise 0, so the
            // increment takes the row the total strain would have used.
            int sceneHeightStress = presentStrain ? 1 : 0;
            var tmpSceneStessLabel2 = svgCreator.CreateScene(stairsColumn, sceneHeightStress);
            CreateStressLabelScene(tmpSceneStessLabel2, incrementResponseResult.StrainStressPoints, EnumVariable.Variable_1_IncStressSigma1_irks5);

            var tmpSceneStesIncrement = svgCreator.CreateScene(singleColumn, sceneHeightStress);
            tmpSceneStesIncrement.SetMargin(0.0f, 0.0f, 0.0f, 150.0f);
            CreateResponseStressIzoScene(new DrawDataContainer(tmpSceneStesIncrement, crossSectionVM, matrix), 
                new DrawIzoData(incrementResponseResult.StrainStressPoints, incrementResponseResult.NonlinerPlaneStrainStressPoints, incrementResponseResult.NonlinearResultNeutralLines),
                new DataIzoStress(incrementResponseResult.IncrementPlaneOfStrain, incrementResponseResult.AllComponentsInitialPlaneOfStrain, isNonLinearResults),
                null, null, scales, textAlignment, incrementZeroStrainPoints);

            // The string returned by Create is not passed back; the method reports true in every
            // path.
            svgCreator.Create();
            return true;
        }

        /// <summary>
        /// Nests each given scene into addScene through AddSceneToScene, in list order; a null list
        /// adds nothing. It is called before the result drawing, so these scenes come first in
        /// addScene.
        /// </summary>
        private void AddInitScenes(SvgScene addScene, List<SvgScene> initScenes)
        {
            if (initScenes != null)
            {
                foreach (var initScene in initScenes)
                    addScene.AddSceneToScene(initScene);
            }
        }


        /// <summary>
        /// Draws one tendon as a circle transformed at height 0 on the section plane. A non-active
        /// tendon is drawn dotted in unusedItemsColor whatever onlyPolyLines says. Otherwise
        /// onlyPolyLines gives an outline in the pen colour, and false gives a polygon filled with
        /// that colour.
        /// </summary>
        private void CreateTendonIzoScene(SvgScene cssScene, MatrixIZO matrix, TendonVM tendon, PenSetting penSetting, bool onlyPolyLines)
        {
            var transformedTendonCss = matrix.TransformCircle(tendon.Centre, tendon.Diameter, 0.0);
            if (tendon.NonActive) // neaktivní výztuž
            {
                cssScene.CreatePolyLine(transformedTendonCss, new SvgClassSettingsPolyLine(ClassValue.dimensionLine, unusedItemsColor, penSetting.StrokeWidth, unusedItemsTypeLineDot), true);
            }
            else if (onlyPolyLines)
            {
                cssScene.CreatePolyLine(transformedTendonCss, new SvgClassSettingsPolyLine(ClassValue.dimensionLine, penSetting.StrokeColor, penSetting.StrokeWidth), true);
            }
            else
            {
                cssScene.CreatePolygon(transformedTendonCss, new SvgClassSettingsPolygon(ClassValue.tendon, penSetting, penSetting.StrokeColor));
            }
        }

        /// <summary>
        /// Draws the section and its content over the result polygons. A null boundaryPen falls
        /// back to settings.BoundaryPen, and onlyPolyLines and strokeDashArray apply to components,
        /// openings and tendons. Shapes are added in the order of the calls below, from components
        /// and openings through to bars and stirrups.
        /// </summary>
        private void CreateReinforceCrossSectionIzoScene(DrawDataContainer dataContainer, SLSPresentationResults slsPresentationResults, bool onlyPolyLines = false, PenSetting boundaryPen = null, List<double> strokeDashArray = null)
        {
            if (boundaryPen == null)
            {
                boundaryPen = settings.BoundaryPen;
            }
            CreateCrossSectionComponents(dataContainer, onlyPolyLines, boundaryPen, strokeDashArray);
            CreateOpenings(dataContainer, onlyPolyLines, boundaryPen, strokeDashArray);
            if (dataContainer.ReinforcedCrossSectionVM.CompositeCss != null && dataContainer.ReinforcedCrossSectionVM.CompositeCss.Joints != null)
            {
                // Joints are drawn only when the section has a CompositeCss with a Joints list,
                // and only those joints that CheckActiveJoint accepts for this section.
                List<JointVM> activeJoints = dataContainer.ReinforcedCrossSectionVM.CompositeCss.Joints.Where(c => CheckActiveJoint(dataContainer.ReinforcedCrossSectionVM, c)).ToList();
                PresentJoints(dataContainer.SvgScene, dataContainer.Matrix, activeJoints);
            }
            // Both SLS overlays return at once when slsPresentationResults, or a list they need,
            // is null.
            CreateVoronoiPolygons(dataContainer.SvgScene, dataContainer.Matrix, slsPresentationResults);
            CreateCrackedFibres(dataContainer, slsPresentationResults);
            CreateDucts(dataContainer);
            CreateTendons(dataContainer, onlyPolyLines);

            // Reinforcement layers and stirrups share a fixed width of 0.3 and the scale flag
            // true, independent of the pens passed in.
            float layerWidth = 0.3f;
            bool scale = true;
            CreateReinforcementLayers(dataContainer, layerWidth, scale);
            CreateStrirrups(dataContainer, layerWidth, scale);
        }

        /// <summary>
        /// Draws each stirrup as a polyline at height 0. A stirrup with a null or zero Area is
        /// skipped. A non-active stirrup is dotted in unusedItemsColor, and an active one uses the
        /// BarPen colour.
        /// </summary>
        private void CreateStrirrups(DrawDataContainer dataContainer, float layerWidth, bool scale)
        {
            foreach (var stirrup in dataContainer.ReinforcedCrossSectionVM.Stirrups)
            {
                if (stirrup.Area is null)
                {
                    continue;
                }
                if (Numeric.IsZero(stirrup.Area.Value))
                {
                    continue;
                }
                if (stirrup.NonActive) // neaktivní výztuž
                {
                    dataContainer.SvgScene.CreatePolyLine(
                        dataContainer.Matrix.Transform(stirrup.Points, 0.0),
                        new SvgClassSettingsPolyLine(ClassValue.dimensionLine, unusedItemsColor, layerWidth, unusedItemsTypeLineDot), scale);
                }
                else
                {
                    dataContainer.SvgScene.CreatePolyLine(
                        dataContainer.Matrix.Transform(stirrup.Points, 0.0),
                        new SvgClassSettingsPolyLine(ClassValue.reinforcementSet, settings.BarPen.StrokeColor, layerWidth), scale);
                }
            }
        }
        /// <summary>
        /// Follows the same rules as stirrups: a null or zero Area skips the layer, NonActive
        /// switches to the dotted unused style, and otherwise the layer is drawn in the BarPen
        /// colour at layerWidth.
        /// </summary>
        private void CreateReinforcementLayers(DrawDataContainer dataContainer, float layerWidth, bool scale)
        {
            foreach (var layer in dataContainer.ReinforcedCrossSectionVM.ReinforcementLayers)
            {
                if (layer.Area is null)
                {
                    continue;
                }
                if (Numeric.IsZero(layer.Area.Value))
                {
                    // nula se nezkresluje
                    continue;
                }
                if (layer.NonActive) // neaktivní výztuž
                {
                    dataContainer.SvgScene.CreatePolyLine(
                        dataContainer.Matrix.Transform(layer.Points, 0.0),
                        new SvgClassSettingsPolyLine(ClassValue.dimensionLine, unusedItemsColor, layerWidth, unusedItemsTypeLineDot), scale);
                }
                else
                {
                    dataContainer.SvgScene.CreatePolyLine(
                        dataContainer.Matrix.Transform(layer.Points, 0.0),
                        new SvgClassSettingsPolyLine(ClassValue.reinforcementSet, settings.BarPen.StrokeColor, layerWidth), scale);
                }
            }
        }

        /// <summary>
        /// Draws post-tensioned, unbonded and pre-tensioned tendons in that order, each group with
        /// its own pen from settings.
        /// </summary>
        private void CreateTendons(DrawDataContainer dataContainer, bool onlyPolyLines)
        {
            foreach (var tendon in dataContainer.ReinforcedCrossSectionVM.PostTendons)
            {
                CreateTendonIzoScene(dataContainer.SvgScene, dataContainer.Matrix, tendon, settings.PostTendonPen, onlyPolyLines);
            }
            foreach (var tendon in dataContainer.ReinforcedCrossSectionVM.UnbondedTendons)
            {
                CreateTendonIzoScene(dataContainer.SvgScene, dataContainer.Matrix, tendon, settings.UnbondedTendonPen, onlyPolyLines);
            }
            foreach (var tendon in dataContainer.ReinforcedCrossSectionVM.PreTendons)
            {
                CreateTendonIzoScene(dataContainer.SvgScene, dataContainer.Matrix, tendon, settings.PreTendonPen, onlyPolyLines);
            }
        }

        /// <summary>
        /// Draws each component outline. Non-active components become 0.3-wide lines in
        /// unusedItemsColor. With onlyPolyLines, active components become outlines in boundaryPen
        /// with strokeDashArray; otherwise they become polygons filled with color.
        /// </summary>
        private void CreateCrossSectionComponents(DrawDataContainer dataContainer, bool onlyPolyLines, PenSetting boundaryPen, List<double> strokeDashArray)
        {
            Color color = settings.ConcretePen.StrokeColor;

            foreach (var component in dataContainer.ReinforcedCrossSectionVM.Components)
            {
                if (component.NonActive)
                {
                    dataContainer.SvgScene.CreatePolyLine(
                        dataContainer.Matrix.Transform(component.Outline, 0.0),
                        new SvgClassSettingsPolyLine(ClassValue.dimensionLine, unusedItemsColor, 0.3f, unusedItemsTypeLine), true);
                }
                else if (onlyPolyLines)
                {
                    dataContainer.SvgScene.CreatePolyLine(
                        dataContainer.Matrix.Transform(component.Outline, 0.0),
                        new SvgClassSettingsPolyLine(ClassValue.dimensionLine, boundaryPen.StrokeColor, boundaryPen.StrokeWidth, strokeDashArray), true);
                }
                else
                {
                    dataContainer.SvgScene.CreatePolygon(
                        dataContainer.Matrix.Transform(component.Outline, 0.0),
                        new SvgClassSettingsPolygon(ClassValue.outerOutline, boundaryPen, color));
                    // After the first filled component, every later filled one uses
                    // ConcreteUnit2Pen, so only the first active component gets the ConcretePen
                    // colour. Non-active and outline-only components leave the colour unchanged.
                    color = settings.ConcreteUnit2Pen.StrokeColor;
                }
            }
        }

        /// <summary>
        /// Runs after CreateCrossSectionComponents has drawn every component, so each opening shape
        /// is added after all component shapes.
        /// </summary>
        private void CreateOpenings(DrawDataContainer dataContainer, bool onlyPolyLines, PenSetting boundaryPen, List<double> strokeDashArray)
        {
            foreach (var component in dataContainer.ReinforcedCrossSectionVM.Components)
            {
                foreach (var opening in component.Openings)
                {
                    if (component.NonActive)
                    {
                        dataContainer.SvgScene.CreatePolyLine(
                            dataContainer.Matrix.Transform(opening.Opening, 0.0),
                            new SvgClassSettingsPolyLine(ClassValue.dimensionLine, unusedItemsColor, 0.3f, unusedItemsTypeLine), true);
                    }
                    else if (onlyPolyLines || opening.ExistComponentInOpening)
                    {
                        // An opening is only outlined when onlyPolyLines is set or when another
                        // component lies inside it (ExistComponentInOpening). Openings are drawn
                        // after all components, so a background fill here would paint over that
                        // inner component.
                        dataContainer.SvgScene.CreatePolyLine(
                            dataContainer.Matrix.Transform(opening.Opening, 0.0),
                            new SvgClassSettingsPolyLine(ClassValue.dimensionLine, boundaryPen.StrokeColor, boundaryPen.StrokeWidth, strokeDashArray), true);
                    }
                    else
                    {
                        // The fill in the BackgroundPen colour paints the opening over the
                        // component fill drawn earlier.
                        dataContainer.SvgScene.CreatePolygon(
                            dataContainer.Matrix.Transform(opening.Opening, 0.0),
                            new SvgClassSettingsPolygon(ClassValue.dimensionLine, boundaryPen, settings.BackgroundPen.StrokeColor));
                    }
                }
            }
        }

        /// <summary>
        /// Ducts are circles at height 0, and both styles take their width from PostTendonPen.
        /// Active ducts use the TendonDuctPen colour; non-active ducts are dotted in
        /// unusedItemsColor.
        /// </summary>
        private void CreateDucts(DrawDataContainer dataContainer)
        {
            foreach (var duct in dataContainer.ReinforcedCrossSectionVM.TendonDucts)
            {
                var transformedDuct = dataContainer.Matrix.TransformCircle(duct.Centre, duct.Diameter, 0.0);
                if (duct.NonActive) // neaktivní pochva
                {
                    dataContainer.SvgScene.CreatePolyLine(
                        transformedDuct,
                        new SvgClassSettingsPolyLine(ClassValue.dimensionLine, unusedItemsColor, settings.PostTendonPen.StrokeWidth, unusedItemsTypeLineDot), true);
                }
                else
                {
                    dataContainer.SvgScene.CreatePolyLine(
                        transformedDuct,
                        new SvgClassSettingsPolyLine(ClassValue.duct, settings.TendonDuctPen.StrokeColor, settings.PostTendonPen.StrokeWidth), true);
                }
            }
        }

        /// <summary>
        /// Strain drawing for one scene: reinforcement layers, concrete, bars and tendons at their
        /// strain scales, then the section outline with _izoBoundaryPen, the strain extreme labels
        /// and the axes. The concrete step here is the one that fills zeroStrainPoints for the
        /// later stress scene.
        /// </summary>
        private void CreateResponseStrainIzoScene(DrawDataContainer dataContainer, DrawIzoData drawIzoData, SLSPresentationResults slsPresentationResults, ScaleValues scales, SvgCustomText.ETextAlignments labelValuePlusAlignment, bool isNonLinearResults, List<Tuple<int, List<Point2D>>> zeroStrainPoints)
        {
            CreateResponseStrainReinfLayersIzoScene(dataContainer, drawIzoData.StrainStressPoints, scales.Strain.Reinforcement);
            CreateResponseStrainConcreteIzoScene(dataContainer, drawIzoData, scales.Strain.Concrete, isNonLinearResults, zeroStrainPoints);
            CreateResponseStrainReinfBarsIzoScene(dataContainer, drawIzoData.StrainStressPoints, scales.Strain.Reinforcement);
            CreateResponseStrainTendonsIzoScene(dataContainer, drawIzoData.StrainStressPoints, scales.Strain.Tendon);
            CreateReinforceCrossSectionIzoScene(dataContainer, slsPresentationResults, true, _izoBoundaryPen);

            LabelExtremes(dataContainer, drawIzoData.StrainStressPoints, EnumVariable.Variable_Iz0_NecStrainEpsilon1_irks1,
                labelValuePlusAlignment, scales);
            CreateAxis(dataContainer);
        }

        /// <summary>
        /// Chooses height scales so result drawings are sized relative to the section. The concrete
        /// scale maps the largest absolute concrete strain or stress to the section height, and
        /// reinforcement and tendon scales are derived from it. Only concrete points with Id &gt; 0
        /// count. The method returns null when there are no points, and all-zero scales when the
        /// largest concrete strain is zero.
        /// </summary>
        private ScaleValues CalculateMaterialScales(ReinforcedCrossSectionVM crossSectionVM, IEnumerable<StrainStressResultVM> strainStressPoints, IEnumerable<StrainStressResultVM> incrementStrainStressPoints = null)
        {
            if (!strainStressPoints.Any())
            {
                return null;
            }
            // minMaxZ holds the largest outline Y over all components and maxMinZ the smallest, so
            // minMaxZ - maxMinZ is the section height used as the target height. Components and
            // their outlines must be non-empty for Max and Min to succeed.
            double minMaxZ = crossSectionVM.Components.Max(c => c.Outline.Max(cc => cc.Y));
            double maxMinZ = crossSectionVM.Components.Min(c => c.Outline.Min(cc => cc.Y));
            // These defaults stay in place when no concrete points exist: strain 1.0 and stress
            // 1e6. The concrete scales are then height / 1 and height / 1e6.
            double concreteMaxStrain = 1.0;
            double concreteMaxStress = 1000000.0; // 1MPa
            var concreteStrainStressPoint = strainStressPoints.Where(c => c is StrainStressResultConcreteVM && c.Id > 0).ToList();
            if (incrementStrainStressPoints != null)
            {
                concreteStrainStressPoint.AddRange(incrementStrainStressPoints.Where(c => c is StrainStressResultConcreteVM && c.Id > 0));
            }

            if (!SetMaxStrainConcrete(ref concreteMaxStrain, ref concreteMaxStress, concreteStrainStressPoint))
            {
                return new ScaleValues(new Scales(0, 0, 0), new Scales(0, 0, 0));
            }

            // Example: a height of 0.5 and a largest concrete strain of 0.0035 give a strain scale
            // of 0.5 / 0.0035 ≈ 142.9, so that strain is drawn 0.5 high. A largest stress of 20e6
            // gives 0.5 / 20e6 = 2.5e-8.
            double concreteStrainScale = (minMaxZ - maxMinZ) / concreteMaxStrain;
            double concreteStressScale = (minMaxZ - maxMinZ) / concreteMaxStress;

            // Tendon maxima include the increment points when given, as the concrete maxima do.
            var tendonStrainStressPoint = strainStressPoints.Where(c => c is StrainStressResultTendonVM).ToList();
            if (incrementStrainStressPoints != null)
            {
                tendonStrainStressPoint.AddRange(incrementStrainStressPoints.Where(c => c is StrainStressResultTendonVM));
            }
            CalculateTendonScale(concreteMaxStrain, concreteMaxStress, concreteStrainScale, concreteStressScale, tendonStrainStressPoint, out double tendonStrainScale, out double tendonStressScale);

            double reinforcementStrainScale = 0;
            double reinforcementStressScale = 0;
            var reinforcementStrainStressPoint = strainStressPoints.Where(c => c is StrainStressResultReinforcemenLayerVM || c is StrainStressResultReinforcemenBarVM).ToList();
            if (incrementStrainStressPoints != null)
            {
                reinforcementStrainStressPoint.AddRange(incrementStrainStressPoints.Where(c => c is StrainStressResultReinforcemenLayerVM || c is StrainStressResultReinforcemenBarVM));
            }
            if (reinforcementStrainStressPoint.Any())
            {
                double maxReinforcementStrain = Math.Abs(reinforcementStrainStressPoint.Max(c => Math.Abs(c.Strain)));
                // Reinforcement strain keeps the concrete scale while its maximum is under twice
                // the concrete maximum; otherwise its maximum is mapped to twice the section
                // height. Example with concrete 0.0035 and scale 142.9: steel at 0.005 (ratio
                // 1.43) is drawn 0.005 × 142.9 ≈ 0.71 high. Steel at 0.01 (ratio 2.86) gets 142.9
                // × 0.0035 / 0.01 × 2 = 100 and is drawn 1.0 high, twice the 0.5 height. A zero
                // maximum also keeps the concrete scale.
                reinforcementStrainScale = Numeric.IsZero(maxReinforcementStrain) || Numeric.IsLess(maxReinforcementStrain / concreteMaxStrain, 2) ? concreteStrainScale : concreteStrainScale * concreteMaxStrain / maxReinforcementStrain * 2;

                double maxReinforcementStress = Math.Abs(reinforcementStrainStressPoint.Max(c => Math.Abs(c.Stress)));
                // Reinforcement stress is rescaled whenever its maximum is non-zero, mapping that
                // maximum to 1.5 times the height. Example: a concrete stress scale of 2.5e-8 with
                // concrete maximum 20e6 and steel maximum 400e6 gives 2.5e-8 × 20e6 / 400e6 × 1.5
                // = 1.875e-9, drawn 400e6 × 1.875e-9 = 0.75 high.
                reinforcementStressScale = Numeric.IsZero(maxReinforcementStress) ? concreteStressScale : concreteStressScale * concreteMaxStress / maxReinforcementStress * 1.5;
            }

            // Stress scales are passed first and strain scales second, each in concrete,
            // reinforcement, tendon order.
            return new ScaleValues(new Scales(concreteStressScale, reinforcementStressScale, tendonStressScale), new Scales(concreteStrainScale, reinforcementStrainScale, tendonStrainScale));
        }

        /// <summary>
        /// Tendon scales are derived from the concrete scales whenever the tendon maximum is
        /// non-zero: the strain maximum maps to 1.5 times the height and the stress maximum to 2
        /// times. Example: height 0.5 and concrete strain 0.0035 (scale 142.9) with a tendon strain
        /// of 0.007 give 142.9 × 0.0035 / 0.007 × 1.5 ≈ 107.1, drawn 0.75 high. Without tendon
        /// points both scales stay 0.
        /// </summary>
        private void CalculateTendonScale(double maxConcreteStrain, double maxConcreteStress, double concreteStrainScale, double concreteStressScale, List<StrainStressResultVM> tendonStrainStressPoint, out double tendonStrainScale, out double tendonStressScale)
        {
            tendonStrainScale = 0;
            tendonStressScale = 0;
            if (tendonStrainStressPoint.Any())
            {
                double maxTendonStrain = Math.Abs(tendonStrainStressPoint.Max(c => Math.Abs(c.Strain)));
                tendonStrainScale = Numeric.IsZero(maxTendonStrain) ? concreteStrainScale : concreteStrainScale * maxConcreteStrain / maxTendonStrain * 1.5;

                double maxTendonStress = Math.Abs(tendonStrainStressPoint.Max(c => Math.Abs(c.Stress)));
                tendonStressScale = Numeric.IsZero(maxTendonStress) ? concreteStressScale : concreteStressScale * maxConcreteStress / maxTendonStress * 2;
            }
        }

        /// <summary>
        /// Overwrites the defaults with the largest absolute concrete strain and stress when points
        /// exist; an empty list keeps the defaults and returns true. A zero largest strain returns
        /// false, which the caller turns into all-zero scales instead of dividing by zero.
        /// </summary>
        private static bool SetMaxStrainConcrete(ref double concreteMaxStrain, ref double concreteMaxStress, List<StrainStressResultVM> concreteStrainStressPoint)
        {
            if (concreteStrainStressPoint.Any())
            {
                concreteMaxStrain = Math.Abs(concreteStrainStressPoint.Max(c => Math.Abs(c.Strain)));
                if (Numeric.IsZero(concreteMaxStrain))
                {
                    return false;
                }

                // The stress maximum is floored at 1e6, so small stresses stay small in the
                // drawing. Example: a largest stress of 2e5 still uses 1e6, and that stress is
                // drawn at 0.2 of the section height.
                concreteMaxStress = Math.Max(1000000.0, Math.Abs(concreteStrainStressPoint.Max(c => Math.Abs(c.Stress))));
                if (Numeric.IsZero(concreteMaxStress))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Draws concrete strain for each active component. AddComponentStrainToScene turns the
        /// outline and opening points into polygons and collects their value and end lines, which
        /// CreateResultPolygonBoundary draws once at the end. One entry (component id, zero points)
        /// is added to zeroStrainPoints per active component, with an empty point list in the
        /// nonlinear case.
        /// </summary>
        private void CreateResponseStrainConcreteIzoScene(DrawDataContainer dataContainer, DrawIzoData drawIzoData, double concreteStrainScale, bool isNonLinearResults, List<Tuple<int, List<Point2D>>> zeroStrainPoints)
        {
            if (!drawIzoData.StrainStressPoints.Any())
            {
                return;
            }
            List<Line2D> valueLines = new List<Line2D>();
            List<Line2D> endLines = new List<Line2D>();
            foreach (var component in dataContainer.ReinforcedCrossSectionVM.Components)
            {
                if (component.NonActive)
                {
                    continue;
                }

                List<Point2D> zeroStrainPointsOfComponent = new List<Point2D>();
                // Outline points are concrete points that are not opening points, match the
                // component Id and have PresentStrainLine false. Their enumeration order is taken
                // as the order around the outline.
                var outlineConcretePoints = drawIzoData.StrainStressPoints.Where(c => c is StrainStressResultConcreteVM && !(c is StrainStressResultConcreteOpeningVM) && c.Id == component.Id && !((c as StrainStressResultConcreteVM).PresentStrainLine));
                AddComponentStrainToScene(dataContainer, component.Outline, outlineConcretePoints, concreteStrainScale, isNonLinearResults, valueLines, endLines, zeroStrainPointsOfComponent);
                foreach (OpeningVM opening in component.Openings)
                {
                    // Opening points are matched by both the owning component and the opening's
                    // ID, so equal opening IDs in different components are kept apart.
                    var openingConcretePoints = drawIzoData.StrainStressPoints.Where(c => c is StrainStressResultConcreteOpeningVM && (c as StrainStressResultConcreteOpeningVM).OwnerId == component.Id && c.Id == opening.Opening.ID);
                    AddComponentStrainToScene(dataContainer, opening.Opening, openingConcretePoints, concreteStrainScale, isNonLinearResults, valueLines, endLines, zeroStrainPointsOfComponent);
                }
                // For nonlinear results, the plane lines of NonlinerPlaneStrainStressPoints are
                // drawn at the strain scale inside this loop, once per active component.
                if (isNonLinearResults)
                {
                    CreateNonLinearPlaneLines(dataContainer, drawIzoData.NonlinerPlaneStrainStressPoints, concreteStrainScale, true);
                }
                zeroStrainPoints.Add(new Tuple<int, List<Point2D>>(component.Id, zeroStrainPointsOfComponent));
            }
            // Ready neutral lines from the result are drawn whenever that list is not null. The
            // linear zero-strain line built from zeroStrainPoints is added only for linear
            // results.
            CreateZeroStrainPointsLineIzoScene(dataContainer, drawIzoData.NonlinearResultNeutralLines);
            CreateResultPolygonBoundary(dataContainer.SvgScene, valueLines, endLines);
            if (!isNonLinearResults)
            {
                CreateZeroStrainPointsLine(dataContainer, zeroStrainPoints);
            }
        }

        /// <summary>
        /// Runs the shared tendon drawing at the strain scale only when at least one tendon point
        /// exists.
        /// </summary>
        private void CreateResponseStrainTendonsIzoScene(DrawDataContainer dataContainer, IEnumerable<StrainStressResultVM> strainStressPoints, double tendonStrainScale)
        {
            if (strainStressPoints.Any(c => c is StrainStressResultTendonVM)) // je to předpět
            {
                CreateResponseTendonsIzoScene(dataContainer, strainStressPoints, tendonStrainScale, EnumVariable.Variable_Iz0_NecStrainEpsilon1_irks1);
            }
        }

        /// <summary>
        /// Visits every tendon of the three tendon groups. The choice between strain and stress is
        /// made from enumVariable inside CreateResponseBarIzoScene.
        /// </summary>
        private void CreateResponseTendonsIzoScene(DrawDataContainer dataContainer, IEnumerable<StrainStressResultVM> strainStressPoints, double scale, EnumVariable enumVariable)
        {
            foreach (var tendon in dataContainer.ReinforcedCrossSectionVM.PostTendons)
            {
                CreateResponseTendonsIzoScene(dataContainer, strainStressPoints, tendon, scale, enumVariable);
            }
            foreach (var tendon in dataContainer.ReinforcedCrossSectionVM.UnbondedTendons)
            {
                CreateResponseTendonsIzoScene(dataContainer, strainStressPoints, tendon, scale, enumVariable);
            }
            foreach (var tendon in dataContainer.ReinforcedCrossSectionVM.PreTendons)
            {
                CreateResponseTendonsIzoScene(dataContainer, strainStressPoints, tendon, scale, enumVariable);
            }
        }

        private void CreateResponseTendonsIzoScene(DrawDataContainer dataContainer, IEnumerable<StrainStressResultVM> strainStressPoints, TendonVM tendon, double scale, EnumVariable enumVariable)
        {
            // A tendon's point is found by both Id and OwnerId. Only the first match is drawn, and
            // a tendon without a point is skipped. All three groups use PostTendonPen here, unlike
            // CreateTendons.
            var bar = strainStressPoints.FirstOrDefault(c => c is StrainStressResultTendonVM && c.Id == tendon.Id && (c as StrainStressResultTendonVM).OwnerId == tendon.OwnerId);
            if (bar != null)
            {
                CreateResponseBarIzoScene(dataContainer, bar, tendon.Centre, tendon.Diameter, settings.PostTendonPen, scale, enumVariable, ClassValue.tendon);
            }
        }

        private void CreateResponseStrainReinfLayersIzoScene(DrawDataContainer dataContainer, IEnumerable<StrainStressResultVM> strainStressPoints, double reinforcementStrainScale)
        {
            if (strainStressPoints.Any(c => c is StrainStressResultReinforcemenLayerVM))
            {
                CreateResponseReinfLayersIzoScene(dataContainer, strainStressPoints, reinforcementStrainScale, EnumVariable.Variable_Iz0_NecStrainEpsilon1_irks1);
            }
        }

        /// <summary>
        /// Each layer becomes one polygon: its result points at height 0 in their order, the same
        /// points in reverse at their strain or stress height, then the first point at 0 to close.
        /// Example with points p1, p2, p3: (p1,0) (p2,0) (p3,0) (p3,v3) (p2,v2) (p1,v1) (p1,0). The
        /// endLines list is local to this method and is not passed on.
        /// </summary>
        private void CreateResponseReinfLayersIzoScene(DrawDataContainer dataContainer, IEnumerable<StrainStressResultVM> strainStressPoints, double scale, EnumVariable enumVariable)
        {
            List<Line2D> endLines = new List<Line2D>();
            foreach (var layer in dataContainer.ReinforcedCrossSectionVM.ReinforcementLayers)
            {
                var barsStrainStressPoint = strainStressPoints.Where(c => c is StrainStressResultReinforcemenLayerVM && c.Id == layer.Id && (c as StrainStressResultReinforcemenLayerVM).OwnerId == layer.OwnerId);
                if (!barsStrainStressPoint.Any())
                {
                    continue;
                }
                List<Tuple<Point2D, double>> polygonData = new List<Tuple<Point2D, double>>();
                foreach (var point in barsStrainStressPoint)
                {
                    polygonData.Add(Tuple.Create(point.Point, 0.0));
                }
                foreach (var point in barsStrainStressPoint.Reverse())
                {
                    // Strain is used only for the Variable_Iz0 strain variable; any other variable
                    // draws stress.
                    double value = enumVariable == EnumVariable.Variable_Iz0_NecStrainEpsilon1_irks1 ? point.Strain : point.Stress;

                    polygonData.Add(Tuple.Create(point.Point, value));
                }
                polygonData.Add(Tuple.Create(barsStrainStressPoint.First().Point, 0.0));

                CreateResultPolygon(dataContainer, polygonData, scale, settings.BarPen, endLines, ClassValue.reinforcementSet);
            }
        }

        private void CreateResponseStrainReinfBarsIzoScene(DrawDataContainer dataContainer, IEnumerable<StrainStressResultVM> strainStressPoints, double reinforcementStrainScale)
        {
            if (strainStressPoints.Any(c => c is StrainStressResultReinforcemenBarVM))
            {
                CreateResponseReinfBarsIzoScene(dataContainer, strainStressPoints, reinforcementStrainScale, EnumVariable.Variable_Iz0_NecStrainEpsilon1_irks1);
            }
        }

        /// <summary>
        /// Bars are matched by Id and OwnerId, as tendons are, and drawn with BarPen.
        /// </summary>
        private void CreateResponseReinfBarsIzoScene(DrawDataContainer dataContainer, IEnumerable<StrainStressResultVM> strainStressPoints, double scale, EnumVariable enumVariable)
        {
            foreach (var bar in dataContainer.ReinforcedCrossSectionVM.ReinforcementBars)
            {
                var barPoint = strainStressPoints.FirstOrDefault(c => c is StrainStressResultReinforcemenBarVM && c.Id == bar.Id && (c as StrainStressResultReinforcemenBarVM).OwnerId == bar.OwnerId);
                if (barPoint != null)
                {
                    CreateResponseBarIzoScene(dataContainer, barPoint, bar.Point, bar.Diameter, settings.BarPen, scale, enumVariable, ClassValue.reinforcementSet);
                }
            }
        }

        /// <summary>
        /// Draws a point-like result as a cylinder: the bar's circle lifted to value × scale, the
        /// same circle at height 0, and one thin polyline (width 0.2) zig-zagging between matching
        /// vertices of the two. Vertex i of one circle is paired with vertex i of the other, so
        /// both TransformCircle calls must return the same vertex count; they differ only in the
        /// height argument.
        /// </summary>
        private void CreateResponseBarIzoScene(DrawDataContainer dataContainer, StrainStressResultVM barPoint, Point2D point, double diameter, PenSetting penSetting, double scale, EnumVariable enumVariable, ClassValue classValue)
        {
            var value = enumVariable == EnumVariable.Variable_Iz0_NecStrainEpsilon1_irks1 ? barPoint.Strain : barPoint.Stress;
            var transformedBar = dataContainer.Matrix.TransformCircle(point, diameter, value * scale);
            dataContainer.SvgScene.CreatePolyLine(transformedBar, new SvgClassSettingsPolyLine(classValue, penSetting.StrokeColor, penSetting.StrokeWidth), true);

            var transformedBarOnSurface = dataContainer.Matrix.TransformCircle(point, diameter, 0.0);
            List<Point2D> lines = new List<Point2D>();
            for (int i = 0; i < transformedBarOnSurface.Count(); i++)
            {
                lines.Add(transformedBarOnSurface[i]);
                lines.Add(transformedBar[i]);
            }
            dataContainer.SvgScene.CreatePolyLine(lines, new SvgClassSettingsPolyLine(classValue, penSetting.StrokeColor, 0.2f), true);
        }

        /// <summary>
        /// Draws lines across the section between nonlinear result points that share the same key
        /// (Item1). Within a group, points are ordered by distance from the point LongestDistance
        /// returns and joined in pairs (0–1, 2–3, ...); an odd last point gets no line. For stress,
        /// a pair is skipped when either of its points has zero stress at positive strain.
        /// </summary>
        private void CreateNonLinearPlaneLines(DrawDataContainer dataContainer, List<Tuple<double, StrainStressResultVM>> nonlinerPlaneStrainStressPoints, double scale, bool isStrain)
        {
            foreach (var pointWithSameZ in nonlinerPlaneStrainStressPoints.GroupBy(c => c.Item1))
            {
                Point2D firstPoint = LongestDistance(pointWithSameZ);

                var sortedGroup = pointWithSameZ.OrderBy(c => c.Item2.Point.GetDistanceToPoint(firstPoint));

                for (int i = 1; i < sortedGroup.Count(); i += 2)
                {
                    Point2D beginPoint = BeginPoint(dataContainer, scale, isStrain, sortedGroup, i);
                    Point2D endPoint = EndPoint(dataContainer, scale, isStrain, sortedGroup, i);
                    // no stress line for material without tension resistance
                    bool isZeroStressNotTensionPart = Numeric.IsZero(sortedGroup.ElementAt(i - 1).Item2.Stress) && Numeric.IsMore(sortedGroup.ElementAt(i - 1).Item2.Strain, 0) ||
                        Numeric.IsZero(sortedGroup.ElementAt(i).Item2.Stress) && Numeric.IsMore(sortedGroup.ElementAt(i).Item2.Strain, 0);
                    // The non-short-circuit & gives the same result as &&. Strain lines are never
                    // skipped here.
                    if (!isStrain & isZeroStressNotTensionPart)
                    {
                        continue;
                    }
                    dataContainer.SvgScene.CreateLine(beginPoint, endPoint, new SvgClassSettingsLine(ClassValue.outerOutline, settings.BoundaryPen.StrokeColor, 0.5f));
                }
            }
        }

        /// <summary>
        /// EndPoint and BeginPoint lift the group entries at index and index - 1 to their strain or
        /// stress height times scale.
        /// </summary>
        private static Point2D EndPoint(DrawDataContainer dataContainer, double scale, bool isStrain, IOrderedEnumerable<Tuple<double, StrainStressResultVM>> sortedGroup, int index)
        {
            return dataContainer.Matrix.Transform(sortedGroup.ElementAt(index).Item2.Point, (isStrain ? sortedGroup.ElementAt(index).Item2.Strain : sortedGroup.ElementAt(index).Item2.Stress) * scale);
        }

        private static Point2D BeginPoint(DrawDataContainer dataContainer, double scale, bool isStrain, IOrderedEnumerable<Tuple<double, StrainStressResultVM>> sortedGroup, int index)
        {
            return dataContainer.Matrix.Transform(sortedGroup.ElementAt(index - 1).Item2.Point, (isStrain ? sortedGroup.ElementAt(index - 1).Item2.Strain : sortedGroup.ElementAt(index - 1).Item2.Stress) * scale);
        }

        /// <summary>
        /// Checks every pair of points and returns the second point of the farthest pair, or the
        /// first point for a group of one. Example with points at 0, 1 and 3 on a line: pair (0,1)
        /// picks 1, pair (0,3) picks 3, and pair (1,3) at distance 2 is not farther, so 3 is
        /// returned. Sorting by distance from 3 gives 3, 1, 0, and only 3–1 is drawn.
        /// </summary>
        private static Point2D LongestDistance(IGrouping<double, Tuple<double, StrainStressResultVM>> group)
        {
            var pointM = group.ElementAt(0).Item2.Point;
            double distance = 0;
            for (int i = 0; i < group.Count() - 1; i++)
            {
                for (int j = i + 1; j < group.Count(); j++)
                {
                    var newDist = group.ElementAt(j).Item2.Point.GetDistanceToPoint(group.ElementAt(i).Item2.Point);
                    if (Numeric.IsMore(newDist, distance))
                    {
                        distance = newDist;
                        pointM = group.ElementAt(j).Item2.Point;
                    }
                }
            }
            return pointM;
        }

        /// <summary>
        /// Mirror of the strain scene, using the stress scales and Variable_StressSigma1. It draws
        /// layers, concrete, bars, tendons, the section outline and the stress extreme labels, then
        /// the optional described extreme points and the axes. zeroStrainPoints must already be
        /// filled by the strain concrete drawing.
        /// </summary>
        private void CreateResponseStressIzoScene(DrawDataContainer dataContainer, 
            DrawIzoData drawIzoData, DataIzoStress dataIzoStress, SLSPresentationResults slsPresentationResults, 
            List<Tuple<Point2D, string>> extremePointDescription, ScaleValues scales, SvgCustomText.ETextAlignments labelValuePlusAlignment, List<Tuple<int, List<Point2D>>> zeroStrainPoints)
        {
            CreateResponseStressReinfLayersIzoScene(dataContainer, drawIzoData.StrainStressPoints, scales.Stress.Reinforcement);
            CreateResponseStressConcreteIzoScene(dataContainer, drawIzoData, dataIzoStress, scales.Stress.Concrete, zeroStrainPoints);
            CreateResponseStressReinfBarsIzoScene(dataContainer, drawIzoData.StrainStressPoints, scales.Stress.Reinforcement);
            CreateResponseStressTendonsIzoScene(dataContainer, drawIzoData.StrainStressPoints, scales.Stress.Tendon);
            CreateReinforceCrossSectionIzoScene(dataContainer, slsPresentationResults, true, _izoBoundaryPen);

            LabelExtremes(dataContainer, drawIzoData.StrainStressPoints, EnumVariable.Variable_StressSigma1,
                labelValuePlusAlignment, scales);

            LabelExtremePoint(dataContainer, extremePointDescription);
            CreateAxis(dataContainer);
        }

        private void CreateResponseStressConcreteIzoScene(DrawDataContainer dataContainer, DrawIzoData drawIzoData, DataIzoStress dataIzoStress, double concreteStressScale, List<Tuple<int, List<Point2D>>> zeroStrainPoints)
        {
            List<Line2D> valueLines = new List<Line2D>();
            List<Line2D> endLines = new List<Line2D>();
            List<Tuple<Point2D, StrainStressResultVM>> allStressLines = new List<Tuple<Point2D, StrainStressResultVM>>();
            foreach (var component in dataContainer.ReinforcedCrossSectionVM.Components.Where(c => !c.NonActive))
            {
                // Each active component gets its own direction for constant-strain lines, from the
                // increment plane plus that component's initial plane.
                var neutralAxisVector = CreateNeutralAxisStressVector(dataIzoStress.IncrementPlaneOfStrain, dataIzoStress.AllComponentsInitialPlaneOfStrain, component.Id);
                // Points whose Id equals minus the component Id are the component's additional
                // stress points. They serve only as intersection sources and never as outline
                // vertices.
                var outlineStrainZero = drawIzoData.StrainStressPoints.Where(c => c is StrainStressResultConcreteVM && c.Id == -component.Id);
                var outlineAanoStrainZero = drawIzoData.StrainStressPoints.Where(c => c is StrainStressResultConcreteVM && !(c is StrainStressResultConcreteOpeningVM) && c.Id == component.Id && !((c as StrainStressResultConcreteVM).PresentStrainLine));
                AddComponentStressToScene(dataContainer, component.Outline, outlineAanoStrainZero, outlineStrainZero, neutralAxisVector, concreteStressScale, dataIzoStress.IsNonLinearResult, valueLines, endLines);
                if (!dataIzoStress.IsNonLinearResult)
                {
                    // In the linear case, equal-strain cuts from every outline and opening edge
                    // are collected into allStressLines and drawn once after the loop.
                    CreateStressLines(outlineAanoStrainZero, outlineStrainZero, neutralAxisVector, allStressLines);
                }
                foreach (OpeningVM opening in component.Openings)
                {
                    var openingConcretePoints = drawIzoData.StrainStressPoints.Where(c => c is StrainStressResultConcreteOpeningVM && (c as StrainStressResultConcreteOpeningVM).OwnerId == component.Id && c.Id == opening.Opening.ID);
                    // Openings use the same additional points and axis direction as their
                    // component.
                    AddComponentStressToScene(dataContainer, opening.Opening, openingConcretePoints, outlineStrainZero, neutralAxisVector, concreteStressScale, dataIzoStress.IsNonLinearResult, valueLines, endLines);
                    if (!dataIzoStress.IsNonLinearResult)
                    {
                        CreateStressLines(openingConcretePoints, outlineStrainZero, neutralAxisVector, allStressLines);
                    }
                }
                if (dataIzoStress.IsNonLinearResult)
                {
                    CreateNonLinearPlaneLines(dataContainer, drawIzoData.NonlinerPlaneStrainStressPoints, concreteStressScale, false);
                }
            }
            // Called for linear and nonlinear results alike; in the nonlinear case allStressLines
            // stays empty and nothing is drawn.
            PresentStressLines(dataContainer, allStressLines, concreteStressScale);
            if (dataIzoStress.IsNonLinearResult)
            {
                CreateZeroStrainPointsLineIzoScene(dataContainer, drawIzoData.NonlinearResultNeutralLines);
            }
            // Value and end lines of all components are drawn in one pass after every component's
            // polygons.
            CreateResultPolygonBoundary(dataContainer.SvgScene, valueLines, endLines);
            if (!dataIzoStress.IsNonLinearResult)
            {
                CreateZeroStrainPointsLine(dataContainer, zeroStrainPoints);
            }
        }

        private void CreateResponseStressReinfLayersIzoScene(DrawDataContainer dataContainer, IEnumerable<StrainStressResultVM> strainStressPoints, double reinforcementStressScale)
        {
            if (strainStressPoints.Any(c => c is StrainStressResultReinforcemenLayerVM))
            {
                CreateResponseReinfLayersIzoScene(dataContainer, strainStressPoints, reinforcementStressScale, EnumVariable.Variable_StressSigma1);
            }
        }

        private void CreateResponseStressReinfBarsIzoScene(DrawDataContainer dataContainer, IEnumerable<StrainStressResultVM> strainStressPoints, double reinforcementStressScale)
        {
            if (strainStressPoints.Any(c => c is StrainStressResultReinforcemenBarVM))
            {
                CreateResponseReinfBarsIzoScene(dataContainer, strainStressPoints, reinforcementStressScale, EnumVariable.Variable_StressSigma1);
            }
        }

        private void CreateResponseStressTendonsIzoScene(DrawDataContainer dataContainer, IEnumerable<StrainStressResultVM> strainStressPoints, double tendonStressScale)
        {
            if (strainStressPoints.Any(c => c is StrainStressResultTendonVM)) // je to předpět
            {
                CreateResponseTendonsIzoScene(dataContainer, strainStressPoints, tendonStressScale, EnumVariable.Variable_StressSigma1);
            }
        }

        /// <summary>
        /// Linear strain drawing along one closed outline: each pair of consecutive points gives a
        /// trapezoid from height 0 up to their strains. When the signs of the pair differ, the edge
        /// is split at the interpolated zero-strain point. Each half is then drawn with its own pen
        /// and class, and the zero point is stored for the neutral line. Nonlinear results go to
        /// AddComponentNonlinearResultToScene instead, and fewer than four points draw nothing.
        /// </summary>
        private void AddComponentStrainToScene(DrawDataContainer dataContainer, Points2dArrayVM outline, IEnumerable<StrainStressResultVM> outlineConcretePoints,
            double strainScale, bool isNonLinearResults, List<Line2D> valueLines, List<Line2D> endLines, List<Point2D> zeroStrainPoints)
        {
            if (isNonLinearResults)
            {
                AddComponentNonlinearResultToScene(dataContainer, outline, outlineConcretePoints, strainScale, true, valueLines, endLines);
                return;
            }

            int cnt = outlineConcretePoints.Count();
            if (cnt <= 3)
            {
                return;
            }

            for (int i = 0; i < cnt - 1; i++)
            {
                // Pen and class come from the first point of the pair: a strain above 0 gives the
                // tension pen and tensionedArea, anything else the compression pen and
                // compressedArea.
                if (Numeric.AreEquals(Numeric.Sign(outlineConcretePoints.ElementAt(i).Strain), Numeric.Sign(outlineConcretePoints.ElementAt(i + 1).Strain)))
                {
                    PenSetting pen = Numeric.IsMore(outlineConcretePoints.ElementAt(i).Strain, 0.0) ? _tensionCssPartPen : _pressureCssPartPen;
                    var classValue = Numeric.IsMore(outlineConcretePoints.ElementAt(i).Strain, 0.0) ? ClassValue.tensionedArea : ClassValue.compressedArea;
                    CreateResultPolygon(dataContainer, new PolygonData(outlineConcretePoints.ElementAt(i).Point, outlineConcretePoints.ElementAt(i + 1).Point, outlineConcretePoints.ElementAt(i).Strain, outlineConcretePoints.ElementAt(i + 1).Strain, valueLines, endLines), strainScale, pen, classValue);
                }
                else
                {
                    var beginPoint = outlineConcretePoints.ElementAt(i).Point;
                    var endPoint = outlineConcretePoints.ElementAt(i + 1).Point;
                    // Example: p_i = (0,0) with -0.002 and p_i+1 = (0,1) with 0.001 give a zero
                    // point at (0, 0.667). The triangle from (0,0) to (0,0.667) is drawn in
                    // compression and the one from (0,0.667) to (0,1) in tension. A null zero
                    // point, from coincident points, draws nothing for this edge.
                    var zeroStrainPoint = GetStrainZeroPoint(beginPoint, endPoint, outlineConcretePoints.ElementAt(i).Strain, outlineConcretePoints.ElementAt(i + 1).Strain);

                    if (zeroStrainPoint != null)
                    {
                        var firstPen = Numeric.IsMore(outlineConcretePoints.ElementAt(i).Strain, 0.0) ? _tensionCssPartPen : _pressureCssPartPen;
                        var firstClassValue = Numeric.IsMore(outlineConcretePoints.ElementAt(i).Strain, 0.0) ? ClassValue.tensionedArea : ClassValue.compressedArea;
                        CreateResultPolygon(dataContainer, new PolygonData(outlineConcretePoints.ElementAt(i).Point, zeroStrainPoint, outlineConcretePoints.ElementAt(i).Strain, 0.0, valueLines, endLines), strainScale, firstPen, firstClassValue);
                        var secondPen = Numeric.IsMore(outlineConcretePoints.ElementAt(i + 1).Strain, 0.0) ? _tensionCssPartPen : _pressureCssPartPen;
                        var secondClassValue = Numeric.IsMore(outlineConcretePoints.ElementAt(i + 1).Strain, 0.0) ? ClassValue.tensionedArea : ClassValue.compressedArea;
                        CreateResultPolygon(dataContainer, new PolygonData(zeroStrainPoint, outlineConcretePoints.ElementAt(i + 1).Point, 0.0, outlineConcretePoints.ElementAt(i + 1).Strain, valueLines, endLines), strainScale, secondPen, secondClassValue);
                        zeroStrainPoints.Add(zeroStrainPoint);
                    }
                }
            }
        }

        /// <summary>
        /// Nonlinear drawing: consecutive points are merged into runs and each run becomes one
        /// polygon. A run continues while the next point lies on the line through the run's first
        /// two points and keeps the run's sign. That sign comes from the run's first point, or from
        /// its second when the first is zero. After the runs, a value line is added at each outline
        /// vertex except the last one that coincides with a result point.
        /// </summary>
        private void AddComponentNonlinearResultToScene(DrawDataContainer dataContainer, Points2dArrayVM outline, IEnumerable<StrainStressResultVM> allPoints, 
            double scale, bool isStrain, List<Line2D> valueLines, List<Line2D> endLines)
        {
            int cnt = allPoints.Count();
            for (int i = 1; i < cnt; i++)
            {
                var begPoint = allPoints.ElementAt(i - 1);
                var endPoint = allPoints.ElementAt(i);
                List<StrainStressResultVM> allLinePoints = new List<StrainStressResultVM>() { begPoint, endPoint };
                double sign = Numeric.IsZero(begPoint.Strain) ? Numeric.Sign(endPoint.Strain) : Numeric.Sign(begPoint.Strain);

                bool morePoints = i + 1 < cnt;
                // Each absorbed point advances i, so the outer loop resumes after the run. The
                // next run starts at the last point of this one, because it uses i - 1 as its
                // beginning.
                while (morePoints)
                {
                    var nextPoint = allPoints.ElementAt(i + 1);
                    if (BoolOperations.IsPointOnLine(begPoint.Point, endPoint.Point, nextPoint.Point) && Numeric.AreEquals(sign, Numeric.Sign(nextPoint.Strain)))
                    {
                        allLinePoints.Add(nextPoint);
                        i++;
                        morePoints = i + 1 < cnt;
                    }
                    else
                    {
                        morePoints = false;
                    }
                }

                // Polygon order: the base at height 0 through the run's points in input order,
                // then the value heights from the farthest point back to begPoint, then begPoint
                // at 0 to close. Example for collinear a, b, c: (a,0) (b,0) (c,0) (c,vc) (b,vb)
                // (a,va) (a,0).
                var sortedLinePoints = allLinePoints.OrderByDescending(c => c.Point.GetDistanceToPoint(begPoint.Point));
                List<Tuple<Point2D, double>> polygonData = new List<Tuple<Point2D, double>>();
                foreach (var point in allLinePoints)
                {
                    polygonData.Add(Tuple.Create(point.Point, 0.0));
                }
                foreach (var point in sortedLinePoints)
                {
                    polygonData.Add(Tuple.Create(point.Point, isStrain ? point.Strain : point.Stress));
                }
                polygonData.Add(Tuple.Create(begPoint.Point, 0.0));

                var pen = Numeric.IsMore(sign, 0.0) ? _tensionCssPartPen : _pressureCssPartPen;
                var classValue = Numeric.IsMore(sign, 0.0) ? ClassValue.tensionedArea : ClassValue.compressedArea;
                CreateResultPolygon(dataContainer, polygonData, scale, pen, endLines, classValue);
            }
            
            // Only vertices that match a result point at zero distance get a value line, drawn
            // from height 0 to that point's value times scale.
            int outlineCnt = outline.Count();
            for (int i = 0; i < outlineCnt - 1; i++) // valueLines
            {
                var checkPoint = outline[i];
                var point= allPoints.FirstOrDefault(c => Numeric.IsZero(c.Point.GetDistanceToPoint(checkPoint)));
                if (point != null)
                {
                    valueLines.Add(new Line2D(dataContainer.Matrix.Transform(checkPoint), dataContainer.Matrix.Transform(checkPoint, (isStrain ? point.Strain : point.Stress) * scale)));
                }
            }

        }

        /// <summary>
        /// Linear stress drawing along one outline. Pens and split points are chosen by strain, not
        /// stress, so the edge is split where strain crosses zero and the stress there is taken as
        /// 0. Each piece goes to CreateResultPolygonStress, which bends the top edge through the
        /// component's additional stress points.
        /// </summary>
        private void AddComponentStressToScene(DrawDataContainer dataContainer, Points2dArrayVM outline, 
            IEnumerable<StrainStressResultVM> outlineConcretePoints,
            IEnumerable<StrainStressResultVM> addStressPoints,
            Vector neutralAxisVector,
            double stressScale, bool isNonLinearResults, 
            List<Line2D> valueLines, List<Line2D> endLines)
        {
            if (isNonLinearResults)
            {
                AddComponentNonlinearResultToScene(dataContainer, outline, outlineConcretePoints, stressScale, false, valueLines, endLines);
                return;
            }

            // As with strain, outlines with three or fewer points are skipped.
            int cnt = outlineConcretePoints.Count();
            if (cnt <= 3)
            {
                return;
            }

            for (int i = 0; i < cnt - 1; i++)
            {
                if (Numeric.AreEquals(Numeric.Sign(outlineConcretePoints.ElementAt(i).Strain), Numeric.Sign(outlineConcretePoints.ElementAt(i + 1).Strain)))
                {
                    PenSetting pen = null;
                    ClassValue classValue;
                    if (Numeric.IsMore(outlineConcretePoints.ElementAt(i).Strain, 0.0))
                    {
                        pen = _tensionCssPartPen;
                        classValue = ClassValue.tensionedArea;
                    }
                    else
                    {
                        pen = _pressureCssPartPen;
                        classValue = ClassValue.compressedArea;
                    }
                    
                    CreateResultPolygonStress(dataContainer, addStressPoints, neutralAxisVector, outlineConcretePoints.ElementAt(i).Point, outlineConcretePoints.ElementAt(i + 1).Point, outlineConcretePoints.ElementAt(i).Stress, outlineConcretePoints.ElementAt(i + 1).Stress, stressScale, pen, valueLines, endLines, classValue);
                }
                else
                {
                    var beginPoint = outlineConcretePoints.ElementAt(i).Point;
                    var endPoint = outlineConcretePoints.ElementAt(i + 1).Point;
                    var zeroStrainPoint = GetStrainZeroPoint(beginPoint, endPoint, outlineConcretePoints.ElementAt(i).Strain, outlineConcretePoints.ElementAt(i + 1).Strain);

                    if (zeroStrainPoint != null)
                    {
                        PenSetting pen = null;
                        ClassValue classValue;
                        if (Numeric.IsMore(outlineConcretePoints.ElementAt(i).Strain, 0.0))
                        {
                            pen = _tensionCssPartPen;
                            classValue = ClassValue.tensionedArea;
                        }
                        else
                        {
                            pen = _pressureCssPartPen;
                            classValue = ClassValue.compressedArea;
                        }
                        CreateResultPolygonStress(dataContainer, addStressPoints, neutralAxisVector, outlineConcretePoints.ElementAt(i).Point, zeroStrainPoint, outlineConcretePoints.ElementAt(i).Stress, 0.0, stressScale, pen, valueLines, endLines, classValue);
                        if (Numeric.IsMore(outlineConcretePoints.ElementAt(i + 1).Strain, 0.0))
                        {
                            pen = _tensionCssPartPen;
                            classValue = ClassValue.tensionedArea;
                        }
                        else
                        {
                            pen = _pressureCssPartPen;
                            classValue = ClassValue.compressedArea;
                        }
                        CreateResultPolygonStress(dataContainer, addStressPoints, neutralAxisVector, zeroStrainPoint, outlineConcretePoints.ElementAt(i + 1).Point, 0.0, outlineConcretePoints.ElementAt(i + 1).Stress, stressScale, pen, valueLines, endLines, classValue);
                    }
                }
            }
        }

        /// <summary>
        /// Linear interpolation of where a value reaches zero between two points: k = beginValue /
        /// (beginValue - endValue), and the result is beginPoint + k × (endPoint - beginPoint).
        /// Example: values -0.002 and 0.001 give k = 0.002 / 0.003 ≈ 0.667. Coincident points
        /// return null. Both callers use this only when the strain signs of the two points differ.
        /// </summary>
        private Point2D GetStrainZeroPoint(Point2D beginPoint, Point2D endPoint, double beginValue, double endValue)
        {
            if (Numeric.IsZero(beginPoint.GetDistanceToPoint(endPoint)))
            {
                return null;
            }

            var vectorStress = endPoint - beginPoint;
            if (Numeric.IsZero(vectorStress.Length))
            {
                return null;
            }

            double koeficient = beginValue / (beginValue - endValue);
            Vector vector = vectorStress * koeficient;        
            return beginPoint + vector;
        }

        /// <summary>
        /// Draws one edge piece of the stress diagram. Lines through each additional point along
        /// neutralAxisVector are cut with the edge. The cuts become extra vertices both on the base
        /// (height 0, ordered from beginPoint) and on the top edge (at the point's stress, ordered
        /// from endPoint), so the top follows those stresses instead of a straight line. A piece
        /// with zero stress at both ends is skipped, and a value line is added at endPoint when its
        /// stress is non-zero.
        /// </summary>
        private void CreateResultPolygonStress(DrawDataContainer dataContainer,
            IEnumerable<StrainStressResultVM> addStressPoints, Vector neutralAxisVector, 
            Point2D beginPoint, Point2D endPoint, 
            double beginValue, double endValue, double scale, 
            PenSetting pen,
            List<Line2D> valueLines, List<Line2D> endLines, ClassValue classValue)
        {
            if (Numeric.IsZero(beginValue) && Numeric.IsZero(endValue))
            {
                return;
            }

            List<StrainStressResultVM> outlineStressPoints = new List<StrainStressResultVM>();
            foreach (var point in addStressPoints)
            {
                Point2D cut = null;
                if (BoolOperations.GetVectorLineAbsoluteIntersection(beginPoint, endPoint, point.Point, neutralAxisVector, ref cut))
                {
                    outlineStressPoints.Add(new StrainStressResultConcreteVM(point.Strain, point.Stress, cut, point.Id));
                }
            }

            var begToEndAll = outlineStressPoints.OrderBy(c => c.Point.GetDistanceToPoint(beginPoint));
            var outlineConcreteStressPoints = outlineStressPoints.OrderBy(c => c.Point.GetDistanceToPoint(endPoint));

            // Resulting vertex order: beginPoint, the base cuts, endPoint at 0, endPoint at
            // endValue, the top cuts from endPoint back, beginPoint at beginValue, then beginPoint
            // at 0 to close.
            List<Tuple<Point2D, double>> polygonValues = new List<Tuple<Point2D, double>>();
            polygonValues.Add(Tuple.Create(beginPoint, 0.0));
            foreach(var bAh in begToEndAll)
            {
                polygonValues.Add(Tuple.Create(bAh.Point, 0.0));
            }
            polygonValues.Add(Tuple.Create(endPoint, 0.0));
            polygonValues.Add(Tuple.Create(endPoint, endValue));
            foreach (var point in outlineConcreteStressPoints)
            {
                polygonValues.Add(Tuple.Create(point.Point, point.Stress));
            }
            polygonValues.Add(Tuple.Create(beginPoint, beginValue));
            polygonValues.Add(Tuple.Create(beginPoint, 0.0));

            CreateResultPolygon(dataContainer, polygonValues, scale, pen, endLines, classValue);

            if (!Numeric.IsZero(Math.Abs(endValue)))
            {
                valueLines.Add(new Line2D(dataContainer.Matrix.Transform(endPoint), dataContainer.Matrix.Transform(endPoint, endValue * scale)));
            }

        }

        /// <summary>
        /// Generic polygon drawing: each (point, value) is transformed at value × scale and filled
        /// with the pen colour at 0.3 transparency. The top outline is then collected into
        /// endLines, starting from the first entry with a non-zero value. A segment from entry i -
        /// 1 to entry i is kept when entry i is non-zero, or when entry i - 1 is non-zero and the
        /// two entries lie at different points.
        /// </summary>
        private void CreateResultPolygon(DrawDataContainer dataContainer, List<Tuple<Point2D, double>> polygonValues, double scale, PenSetting pen, List<Line2D> endLines, ClassValue classValue)
        {
            var fillTransparency = 0.3f;
            List<Point2D> valuesPolygon = new List<Point2D>();
            foreach (var item in polygonValues)
            {
                valuesPolygon.Add(dataContainer.Matrix.Transform(item.Item1, item.Item2 * scale));
            }
            dataContainer.SvgScene.CreatePolygon(valuesPolygon, new SvgClassSettingsPolygon(classValue, pen, pen.StrokeColor, fillTransparency));

            // Find returns null when no entry is non-zero, and IndexOf(null) then gives -1. That
            // case, and a first non-zero entry at index 0, add no end lines.
            int indexForEndLines = polygonValues.IndexOf(polygonValues.Find(c => Numeric.IsMore(Math.Abs(c.Item2), 0.0)));
            if (indexForEndLines > 0)
            {
                for (int i = indexForEndLines; i < polygonValues.Count; i++)
                {
                    // Example for the layer polygon (p1,0) (p2,0) (p3,0) (p3,v3) (p2,v2) (p1,v1)
                    // (p1,0): the first non-zero entry is at index 3. Segments 2–3 (the rise at
                    // p3), 3–4 and 4–5 are kept, while 5–6 drops back at the same point p1 and is
                    // not kept.
                    if (Numeric.IsMore(Math.Abs(polygonValues[i].Item2), 0.0) || (Numeric.IsMore(Math.Abs(polygonValues[i-1].Item2), 0.0) && Numeric.IsMore(polygonValues[i].Item1.GetDistanceToPoint(polygonValues[i-1].Item1), 0.0)))
                    {
                        endLines.Add(new Line2D(dataContainer.Matrix.Transform(polygonValues[i - 1].Item1, polygonValues[i - 1].Item2 * scale), dataContainer.Matrix.Transform(polygonValues[i].Item1, polygonValues[i].Item2 * scale)));
                    }
                }
            }
        }

        /// <summary>
        /// Four-corner trapezoid for one linear edge piece: base begin, base end, end at its value,
        /// begin at its value, and back to base begin. It records a value line at the end point and
        /// an end line joining the two tops; pieces with zero at both ends add nothing. Each piece
        /// records only its end, so the begin side of an edge gets the previous piece's end value
        /// line.
        /// </summary>
        private void CreateResultPolygon(DrawDataContainer dataContainer, PolygonData polygonData, double scale, PenSetting pen, ClassValue classValue)
        {
            if (Numeric.IsZero(polygonData.BeginValue) && Numeric.IsZero(polygonData.EndValue)) 
            {
                return;
            }
            var fillTransparency = 0.3f;
            var begPoint = dataContainer.Matrix.Transform(polygonData.BeginPoint);
            var endPoint = dataContainer.Matrix.Transform(polygonData.EndPoint);
            var begValuePoint = dataContainer.Matrix.Transform(polygonData.BeginPoint, polygonData.BeginValue * scale);
            var endValuePoint = dataContainer.Matrix.Transform(polygonData.EndPoint, polygonData.EndValue * scale);

            List<Point2D> valuesPolygon = new List<Point2D>() { begPoint, endPoint, endValuePoint, begValuePoint, begPoint };
            dataContainer.SvgScene.CreatePolygon(valuesPolygon, new SvgClassSettingsPolygon(classValue, pen, pen.StrokeColor, fillTransparency));
            polygonData.ValueLines.Add(new Line2D(endPoint, endValuePoint));
            polygonData.EndLines.Add(new Line2D(begValuePoint, endValuePoint));
        }

        /// <summary>
        /// Draws the collected lines after the polygons, both in the BoundaryPen colour. Value
        /// lines are very thin (0.05), and end lines are 2.0 wide with an empty dash list.
        /// </summary>
        private void CreateResultPolygonBoundary(SvgScene scene, List<Line2D> valueLines, List<Line2D> endLines)
        {
            var valueLineWidth = 0.05f;
            var endLinesWidth = 2.0f;
            foreach (var line in valueLines)
            {
                scene.CreateLine(line.Point1, line.Point2, new SvgClassSettingsLine(ClassValue.localAxis, settings.BoundaryPen.StrokeColor, valueLineWidth));
            }
            foreach (var line in endLines)
            {
                scene.CreateLine(line.Point1, line.Point2, new SvgClassSettingsLine(ClassValue.localAxis, settings.BoundaryPen.StrokeColor, endLinesWidth, new List<double>()));
            }
        }

        /// <summary>
        /// Draws three axis stubs from new Point2D(), each one fifth of the section height long.
        /// The first Point3D coordinate is drawn in red, the third in green and the second in blue.
        /// Example: a section 0.5 high gives axes 0.1 long.
        /// </summary>
        private void CreateAxis(DrawDataContainer dataContainer)
        {
            double minMaxZ = dataContainer.ReinforcedCrossSectionVM.Components.Max(c => c.Outline.Max(cc => cc.Y));
            double maxMinZ = dataContainer.ReinforcedCrossSectionVM.Components.Min(c => c.Outline.Min(cc => cc.Y));
            double axisLength = (minMaxZ - maxMinZ) / 5.0;

            Point2D pointX = dataContainer.Matrix.Transform(new Point3D(axisLength, 0.0, 0.0));
            dataContainer.SvgScene.CreateLine(new Point2D(), pointX, new SvgClassSettingsLine(ClassValue.localAxis, Color.Red, 1.0f, new List<double>()));

            Point2D pointY = dataContainer.Matrix.Transform(new Point3D(0.0, 0.0, axisLength));
            dataContainer.SvgScene.CreateLine(new Point2D(), pointY, new SvgClassSettingsLine(ClassValue.localAxis, Color.Green, 1.0f, new List<double>()));

            Point2D pointZ = dataContainer.Matrix.Transform(new Point3D(0.0, axisLength, 0.0));
            dataContainer.SvgScene.CreateLine(new Point2D(), pointZ, new SvgClassSettingsLine(ClassValue.localAxis, Color.Blue, 1.0f, new List<double>()));
        }

        /// <summary>
        /// Direction of constant-strain lines for one component. The increment plane's EpsX, EpsY
        /// and EpsZ are copied, the component's initial plane (matched by id) is added with Plus,
        /// and the angle from GetPlaneOfStrainAngle gives the unit vector (cos, sin). Without a
        /// matching initial plane, the increment plane is used alone. A zero plane or a zero angle
        /// returns (1, 0).
        /// </summary>
        private Vector CreateNeutralAxisStressVector(PlaneOfStrainVM incrementPplaneOfStrain, List<Tuple<int, PlaneOfStrainVM>> allComponentsInitialPlaneOfStrain, int componentId)
        {
            var incrementedPlaneOfStrain = new PlaneOfStrainVM(incrementPplaneOfStrain.EpsX, incrementPplaneOfStrain.EpsY, incrementPplaneOfStrain.EpsZ);
            var planeOfStrainForComponent = allComponentsInitialPlaneOfStrain.Find(c => c.Item1 == componentId);
            if (planeOfStrainForComponent != null)
            {
                incrementedPlaneOfStrain.Plus(planeOfStrainForComponent.Item2);
            }
            if (!incrementedPlaneOfStrain.IsZero)
            {
                double angle = GetPlaneOfStrainAngle(incrementedPlaneOfStrain);
                if (!Numeric.IsZero(angle))
                {
                    return new Vector(Math.Cos(angle), Math.Sin(angle));
                }
            }
            return new Vector(1.0, 0.0);
        }

        /// <summary>
        /// Draws the ready neutral-line polylines of a nonlinear result in black at width 0.5; a
        /// null list draws nothing.
        /// </summary>
        private void CreateZeroStrainPointsLineIzoScene(DrawDataContainer dataContainer, List<Points2dArrayVM> nonlinearNeutralLines)
        {
            if (nonlinearNeutralLines != null)
            {
                var pen = new PenSetting(Color.Black, 0.0f);
                foreach (var line in nonlinearNeutralLines)
                {
                    dataContainer.SvgScene.CreatePolyLine(dataContainer.Matrix.Transform(line), new SvgClassSettingsPolyLine(ClassValue.axes, pen.StrokeColor, 0.5f), true);
                }
            }
        }

        /// <summary>
        /// Draws the linear zero-strain line of each component from the points collected during the
        /// strain drawing. A null or empty list returns at once, and null per-component lists are
        /// skipped.
        /// </summary>
        private void CreateZeroStrainPointsLine(DrawDataContainer dataContainer, List<Tuple<int, List<Point2D>>> allComponentZeroStrainPoints)
        {
            if (allComponentZeroStrainPoints is null || !allComponentZeroStrainPoints.Any())
            {
                return;
            }
            var zeroStrainPoints = allComponentZeroStrainPoints.Select(item => item.Item2);

            foreach (var componentZeroStrainPoints in zeroStrainPoints)
            {
                if (componentZeroStrainPoints != null)
                {
                    CreateLinesForComponent(dataContainer, componentZeroStrainPoints);
                }
            }
        }

        /// <summary>
        /// Orders the component's zero points by distance from the point FindPointWithMaxDistance
        /// returns and joins them in pairs. No line is drawn when that point is null.
        /// </summary>
        private void CreateLinesForComponent(DrawDataContainer dataContainer, List<Point2D> zeroStrainPoints)
        {
            Point2D startPoint = FindPointWithMaxDistance(zeroStrainPoints);

            if (startPoint != null)
            {
                List<Point2D> orderedZeroPoints = zeroStrainPoints.OrderBy(c => c.GetDistanceToPoint(startPoint)).ToList();

                DrawLines(dataContainer, orderedZeroPoints);
            }
        }

        /// <summary>
        /// Compares only neighbours in list order and returns the later point of the longest
        /// non-zero gap. Fewer than two points, or all gaps zero, give null. Example: zero points
        /// A, B from one rectangular outline give B, and ordering by distance from B yields B, A,
        /// which makes one line.
        /// </summary>
        private Point2D FindPointWithMaxDistance(List<Point2D> points)
        {
            Point2D maxDistancePoint = null;
            double maxDistance = 0;

            for (int i = 1; i < points.Count; i++)
            {
                double distance = points[i].GetDistanceToPoint(points[i - 1]);
                if (Numeric.IsMore(distance, maxDistance))
                {
                    maxDistance = distance;
                    maxDistancePoint = points[i];
                }
            }

            return maxDistancePoint;
        }

        /// <summary>
        /// Joins consecutive points in pairs (0–1, 2–3, ...) in the BoundaryPen style; an odd last
        /// point is left unconnected.
        /// </summary>
        private void DrawLines(DrawDataContainer dataContainer, List<Point2D> orderedZeroPoints)
        {
            for (int i = 1; i < orderedZeroPoints.Count; i += 2)
            {
                dataContainer.SvgScene.CreateLine(dataContainer.Matrix.Transform(orderedZeroPoints[i-1]), dataContainer.Matrix.Transform(orderedZeroPoints[i]), new SvgClassSettingsLine(ClassValue.outerOutline, settings.BoundaryPen));
            }
        }

        /// <summary>
        /// For each edge between consecutive outline points, every additional point whose strain
        /// lies strictly between the two edge strains is projected along neutralAxisVector onto the
        /// edge. The cut is stored together with that point. Points exactly at an edge strain are
        /// excluded by the strict test.
        /// </summary>
        private void CreateStressLines(IEnumerable<StrainStressResultVM> outlineConcretePoints, IEnumerable<StrainStressResultVM> addStressPoints, Vector neutralAxisVector, List<Tuple<Point2D, StrainStressResultVM>> allStressLines)
        {
            for (int i = 1; i < outlineConcretePoints.Count(); i++)
            {
                var beginPoint = outlineConcretePoints.ElementAt(i - 1).Point;
                var begValue = outlineConcretePoints.ElementAt(i - 1).Strain;
                var endPoint = outlineConcretePoints.ElementAt(i).Point;
                var endValue = outlineConcretePoints.ElementAt(i).Strain;

                foreach (var point in addStressPoints)
                {
                    if (Numeric.IsMore(point.Strain, Math.Min(begValue, endValue)) && Numeric.IsLess(point.Strain, Math.Max(begValue, endValue)))
                    {
                        Point2D cut = null;
                        if (BoolOperations.GetVectorLineAbsoluteIntersection(beginPoint, endPoint, point.Point, neutralAxisVector, ref cut))
                        {
                            allStressLines.Add(Tuple.Create(cut, point));
                        }
                    }
                }
            }
        }

        private void PresentStressLines(DrawDataContainer dataContainer, List<Tuple<Point2D, StrainStressResultVM>> allStressLines, double scale)
        {
            // Cuts are grouped by exact equality of their source point's strain, so cuts made from
            // the same strain level fall into one group. Within a group, cuts are ordered by
            // distance from the group's first cut and joined in pairs at their stress heights, all
            // in the PressurePartPen style.
            foreach (var stressLinesWithSameValue in allStressLines.GroupBy(c => c.Item2.Strain))
            {
                Point2D firstPoint = stressLinesWithSameValue.FirstOrDefault()?.Item1;
                var sortedGroup = stressLinesWithSameValue.OrderBy(c => c.Item1.GetDistanceToPoint(firstPoint));
                for (int i = 1; i < sortedGroup.Count(); i += 2)
                {
                    var beginPoint = dataContainer.Matrix.Transform(sortedGroup.ElementAt(i - 1).Item1, sortedGroup.ElementAt(i - 1).Item2.Stress * scale);
                    var endPoint = dataContainer.Matrix.Transform(sortedGroup.ElementAt(i).Item1, sortedGroup.ElementAt(i).Item2.Stress * scale);
                    dataContainer.SvgScene.CreateLine(beginPoint, endPoint, new SvgClassSettingsLine(ClassValue.compressedArea, settings.PressurePartPen));
                }
            }
        }

        /// <summary>
        /// Marks each cracked fibre with a red X whose half-size is one twentieth of the section
        /// height. Example: a height of 0.5 gives arms reaching 0.025 either side of the point in
        /// both directions. Returns when there are no SLS results or no cracked points.
        /// </summary>
        private void CreateCrackedFibres(DrawDataContainer dataContainer, SLSPresentationResults slsPresentationResults)
        {
            if (slsPresentationResults == null || slsPresentationResults.FibreStateCrackedPoints == null)
            {
                return;
            }
            double minMaxZ = dataContainer.ReinforcedCrossSectionVM.Components.Max(c => c.Outline.Max(cc => cc.Y));
            double maxMinZ = dataContainer.ReinforcedCrossSectionVM.Components.Min(c => c.Outline.Min(cc => cc.Y));
            double axisLength = (minMaxZ - maxMinZ) / 20.0;
            var colorCrack = new PenSetting(Color.Red, 1.0f);
            foreach (var crackedFibreUl in slsPresentationResults.FibreStateCrackedPoints)
            {
                var beginPoint = dataContainer.Matrix.Transform(new Point2D(crackedFibreUl.X - axisLength, crackedFibreUl.Y + axisLength));
                var endPoint = dataContainer.Matrix.Transform(new Point2D(crackedFibreUl.X + axisLength, crackedFibreUl.Y - axisLength));
                dataContainer.SvgScene.CreateLine(beginPoint, endPoint, new SvgClassSettingsLine(ClassValue.localAxis, colorCrack));

                beginPoint = dataContainer.Matrix.Transform(new Point2D(crackedFibreUl.X - axisLength, crackedFibreUl.Y - axisLength));
                endPoint = dataContainer.Matrix.Transform(new Point2D(crackedFibreUl.X + axisLength, crackedFibreUl.Y + axisLength));
                dataContainer.SvgScene.CreateLine(beginPoint, endPoint, new SvgClassSettingsLine(ClassValue.localAxis, colorCrack));
            }
        }

        /// <summary>
        /// Draws Voronoi polygons in three passes. Non-extreme polygons come first, thin (0.5) with
        /// a light fill; then the extreme ones at width 1.5 with a fill opacity of 0.8; then the
        /// bar circle of each polygon that has a Bar. indexPoints counts positions in
        /// VoronoiPolygons so they can be matched against ExtremeVoronaiPolygonIndexes.
        /// </summary>
        private void CreateVoronoiPolygons(SvgScene scene, MatrixIZO matrix, SLSPresentationResults sLSPresentationResults)
        {
            if (sLSPresentationResults == null || sLSPresentationResults.VoronoiPolygons == null || sLSPresentationResults.ExtremeVoronaiPolygonIndexes == null)
            {
                return;
            }
            var indexPoints = 0;
            foreach (var voronoiPolygon in sLSPresentationResults.VoronoiPolygons)
            {
                if (!sLSPresentationResults.ExtremeVoronaiPolygonIndexes.Contains(indexPoints))
                {
                    Points2dArrayVM voronoiPoints2D = new Points2dArrayVM(voronoiPolygon.Points);
                    scene.CreatePolygon(matrix.Transform(voronoiPoints2D), new SvgClassSettingsPolygon(ClassValue.dimensionLine, voronoiPolygonColor, 0.5f, fillVoronoiPolygonColor, 0.5f));
                }
                indexPoints++;
            }
            // Indexes outside the polygon list are filtered out before indexing.
            foreach (var extremePointIndex in sLSPresentationResults.ExtremeVoronaiPolygonIndexes.Where(c => c >= 0 && c < sLSPresentationResults.VoronoiPolygons.Count))
            {
                Points2dArrayVM voronoiPoints2D = new Points2dArrayVM(sLSPresentationResults.VoronoiPolygons[extremePointIndex].Points);
                scene.CreatePolygon(matrix.Transform(voronoiPoints2D), new SvgClassSettingsPolygon(ClassValue.dimensionLine, voronoiPolygonColor, 1.5f, fillVoronoiExtrPolygonColor, 0.8f));
            }
            foreach (var reinforcementBar in sLSPresentationResults.VoronoiPolygons.Select(polygon => polygon.Bar))
            {
                if (reinforcementBar != null)
                {
                    Points2dArrayVM cross = matrix.TransformCircle(reinforcementBar.Point, reinforcementBar.Diameter, 0.0);
                    scene.CreatePolyLine(cross, new SvgClassSettingsPolyLine(ClassValue.reinforcementSet, settings.BarPen.StrokeColor, settings.BarPen.StrokeWidth), true);
                }
            }
        }

        /// <summary>
        /// Puts a small dot (radius 0.12) and the untranslated description text at each given
        /// section point; a null list draws nothing.
        /// </summary>
        private void LabelExtremePoint(DrawDataContainer dataContainer, List<Tuple<Point2D, string>> extremePointDescription)
        {
            if (extremePointDescription == null)
            {
                return;
            }
            var pen = new PenSetting(Color.Black, 0.0f);
            foreach (var description in extremePointDescription)
            {
                var izoPoint = dataContainer.Matrix.Transform(description.Item1);
                dataContainer.SvgScene.CreateDot(izoPoint, 0.12, new SvgClassSettingsCircle(ClassValue.localAxis, pen));
                dataContainer.SvgScene.CreateISvgText(new VALTETIAStringDoesNotTranslate(description.Item2), izoPoint, new TextProperties(new SvgClassSettingsText(ClassValue.localAxis, 0.2f, pen.StrokeColor), SvgCustomText.ETextAlignments.Top, true, 0.5f), true);
            }
        }

        /// <summary>
        /// GetLabelPoint places a concrete or tendon label at the top of its value.
        /// GetLabelPointReinforcement ignores value and scale and places the label on the section
        /// plane.
        /// </summary>
        private Point2D GetLabelPoint(MatrixIZO matrix, Point2D valuePoint, double value, double scale)
        {
            return matrix.Transform(valuePoint, value * scale);
        }

        private Point2D GetLabelPointReinforcement(MatrixIZO matrix, Point2D valuePoint, double value, double scale)
        {
            return matrix.Transform(valuePoint, 0);
        }

        /// <summary>
        /// A negative value swaps Left to Right, and any other alignment given for a negative value
        /// becomes Left. Example with Left: 0.002 stays Left and -0.002 becomes Right.
        /// </summary>
        private SvgCustomText.ETextAlignments GetLabelAligment(double value, SvgCustomText.ETextAlignments labelValuePlusAlignment)
        {
            var labelAlignment = labelValuePlusAlignment;
            if (Numeric.IsLess(value, 0.0))
            {
                labelAlignment = labelValuePlusAlignment == SvgCustomText.ETextAlignments.Left ? SvgCustomText.ETextAlignments.Right : SvgCustomText.ETextAlignments.Left;
            }
            return labelAlignment;
        }

        /// <summary>
        /// Inverts the concrete rule for reinforcement: with Left passed in, a positive value goes
        /// Right and a negative one goes Left.
        /// </summary>
        private SvgCustomText.ETextAlignments GetLabelAligmentReinforcement(double value, SvgCustomText.ETextAlignments labelValuePlusAlignment)
        {
            return GetLabelAligment(value, labelValuePlusAlignment) == SvgCustomText.ETextAlignments.Left ? SvgCustomText.ETextAlignments.Right : SvgCustomText.ETextAlignments.Left;
        }

        /// <summary>
        /// Labels extremes per material group: reinforcement layers and bars together, concrete per
        /// component Id above zero, and tendons. Each group is sorted by strain and handed to the
        /// worker below with its own scale, label-position rule, alignment rule, and text class and
        /// colour.
        /// </summary>
        private void LabelExtremes(DrawDataContainer dataContainer, IEnumerable<StrainStressResultVM> strainStressPoints, EnumVariable enumVariable, 
            SvgCustomText.ETextAlignments labelValuePlusAlignment, ScaleValues scales)
        {
            var reinforcementScale = enumVariable == EnumVariable.Variable_Iz0_NecStrainEpsilon1_irks1 ? scales.Strain.Reinforcement : scales.Stress.Reinforcement;
            var reinforcementPoints = strainStressPoints.Where(c => c is StrainStressResultReinforcemenLayerVM || c is StrainStressResultReinforcemenBarVM);
            var orderValues = reinforcementPoints.OrderBy(c => c.Strain).ToList();
            LabelExtremes(dataContainer, orderValues, reinforcementScale, enumVariable, GetLabelPointReinforcement, GetLabelAligmentReinforcement, new TextProperties(new SvgClassSettingsText(ClassValue.textReinforcementSetStrain, 0.2f, settings.BarPen.StrokeColor), labelValuePlusAlignment, true, 0.5f, _labelValueAngle));

            var concreteScale = enumVariable == EnumVariable.Variable_Iz0_NecStrainEpsilon1_irks1 ? scales.Strain.Concrete : scales.Stress.Concrete;
            // Grouping takes only ids above zero, so the negative-id additional points form no
            // group; each group's list is then selected by an equal Id.
            var concretePoints = strainStressPoints.Where(c => c is StrainStressResultConcreteVM && c.Id > 0); // není hodnota pro hráz
            foreach (var compId in concretePoints.GroupBy(c => c.Id))
            {
                var orderValues1 = strainStressPoints.Where(c => c is StrainStressResultConcreteVM && c.Id == compId.Key).OrderBy(c => c.Strain).ToList();
                LabelExtremes(dataContainer, orderValues1, concreteScale, enumVariable, GetLabelPoint, GetLabelAligment, new TextProperties(new SvgClassSettingsText(ClassValue.textOutlineStrain, 0.2f, settings.BoundaryPen.StrokeColor), labelValuePlusAlignment, true, 0.5f, _labelValueAngle));
            }

            var tendonScale = enumVariable == EnumVariable.Variable_Iz0_NecStrainEpsilon1_irks1 ? scales.Strain.Tendon : scales.Stress.Tendon;
            var tendonPoints = strainStressPoints.Where(c => c is StrainStressResultTendonVM);
            var orderValues2 = tendonPoints.OrderBy(c => c.Strain).ToList();
            LabelExtremes(dataContainer, orderValues2, tendonScale, enumVariable, GetLabelPoint, GetLabelAligment, new TextProperties(new SvgClassSettingsText(ClassValue.textTendonStrain, 0.2f, settings.PostTendonPen.StrokeColor), labelValuePlusAlignment, true, 0.5f, _labelValueAngle));
        }

        /// <summary>
        /// Labels at most two points of a strain-sorted list: the first when its strain is negative
        /// and the last when its strain is positive, each only if the shown value is non-zero. The
        /// shown value is strain for the strain variable and stress otherwise, so a stress picture
        /// labels the stress at the most compressed and the most stretched points. Example: strains
        /// -0.003, 0.001, 0.002 label the first and the last; all-positive strains label only the
        /// last.
        /// </summary>
        private void LabelExtremes(DrawDataContainer dataContainer, IEnumerable<StrainStressResultVM> orderValues, double scale, EnumVariable enumVariable, System.Func<MatrixIZO, Point2D, double, double, Point2D> getLabelPoint, System.Func<double, SvgCustomText.ETextAlignments, SvgCustomText.ETextAlignments> getLabelAlignment, TextProperties textProperties)
        {
            if (!orderValues.Any())
            {
                return;
            }

            var minPoint = orderValues.First();
            if (Numeric.IsLess(minPoint.Strain, 0.0))
            {
                double value = enumVariable == EnumVariable.Variable_Iz0_NecStrainEpsilon1_irks1 ? minPoint.Strain : minPoint.Stress;
                if (Numeric.IsMore(Math.Abs(value), 0.0))
                {
                    var point = getLabelPoint(dataContainer.Matrix, minPoint.Point, value, scale);
                    LabelExtreme(dataContainer.SvgScene, point, value, enumVariable, getLabelAlignment, textProperties);
                }
            }

            var maxPoint = orderValues.Last();
            if (Numeric.IsMore(maxPoint.Strain, 0.0))
            {
                double value = enumVariable == EnumVariable.Variable_Iz0_NecStrainEpsilon1_irks1 ? maxPoint.Strain : maxPoint.Stress;
                if (Numeric.IsMore(Math.Abs(value), 0.0))
                {
                    var point = getLabelPoint(dataContainer.Matrix, maxPoint.Point, value, scale);
                    LabelExtreme(dataContainer.SvgScene, point, value, enumVariable, getLabelAlignment, textProperties);
                }
            }
        }

        /// <summary>
        /// Builds the number text from the variable looked up in variables and the value. It then
        /// copies textProperties with the alignment chosen from the value's sign.
        /// </summary>
        private void LabelExtreme(SvgScene scene, Point2D point, double value, EnumVariable enumVariable, System.Func<double, SvgCustomText.ETextAlignments, SvgCustomText.ETextAlignments> getLabelAlignment, TextProperties textProperties)
        {
            var labelAlignment = getLabelAlignment(value, textProperties.TextAlignment);
            var stringValue = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(enumVariable), value));
            scene.CreateISvgText(stringValue, point, new TextProperties(textProperties, labelAlignment), true);
        }

        /// <summary>
        /// Draws the interaction response isometrically, strain row included, when the result is an
        /// InteractionResultVM with an increment plane that ResultIZOPresentation accepts. Anything
        /// else goes to the base drawing.
        /// </summary>
        public override string CreateInteractionResultImage(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseResultVM baseResultVM)
        {
            if (baseResultVM is InteractionResultVM result && result.ResponseResult.IncrementPlaneOfStrain != null)
            {
                if (ResultIZOPresentation(result.ResponseResult))
                {
                    bool presentStrain = true;
                    return CreateResponseResultIzoImage(new InputDataContainer(svgCreatorSetting, reinforcedCrossSectionVM, result.ResponseResult), null, null, presentStrain);
                }
            }
            return base.CreateInteractionResultImage(svgCreatorSetting, reinforcedCrossSectionVM, baseResultVM);
            
        }

        /// <summary>
        /// Stress limitation, brittle failure and fatigue pictures share the SLS path: stress with
        /// cracked-fibre crosses and no strain row, or the base picture when isometric drawing is
        /// not accepted.
        /// </summary>
        public override string CreateStressLimitationResultImage(InputDataContainer inputDataContainer, List<Point2D> fibreStateCrackedPoints)
        {
            if (!ResultIZOPresentation(inputDataContainer.ResponseResultVM))
            {
                return base.CreateStressLimitationResultImage(inputDataContainer, fibreStateCrackedPoints);
            }
            return CreateSLSResponseResultIzoImage(inputDataContainer, fibreStateCrackedPoints);
        }

        public override string CreateBrittleFailureResultImage(InputDataContainer inputDataContainer, List<Point2D> fibreStateCrackedPoints)
        {
            if (!ResultIZOPresentation(inputDataContainer.ResponseResultVM))
            {
                return base.CreateBrittleFailureResultImage(inputDataContainer, fibreStateCrackedPoints);
            }
            return CreateSLSResponseResultIzoImage(inputDataContainer, fibreStateCrackedPoints);
        }

        public override string CreateCrossSectionNormalStress(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, ResponseResultVM baseResultVM, List<Tuple<Point2D, string>> extremePointDescription)
        {
            ResponseResultVM result = baseResultVM;
            if (!ResultIZOPresentation(result))
            {
                return base.CreateCrossSectionNormalStress(svgCreatorSetting, reinforcedCrossSectionVM, result, extremePointDescription);
            }
            return CreateNormaStressResponseResultIzoImage(new InputDataContainer(svgCreatorSetting, reinforcedCrossSectionVM, result), extremePointDescription);
        }

        /// <summary>
        /// Crack width picture for the first or second response. When ResultIZOPresentation accepts
        /// the chosen response, stress alone is drawn. Cracked points, Voronoi polygons and extreme
        /// indexes are wrapped into an SLSPresentationResults when either list exists. A null
        /// crackWidthResultEc2VM goes to the base drawing.
        /// </summary>
        public override string CreateCrackWidthImage(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, CrackWidthResultEc2VM crackWidthResultEc2VM, bool secondResponse)
        {
            if (crackWidthResultEc2VM != null)
            {
                if (ResultIZOPresentation(secondResponse ? crackWidthResultEc2VM.ResponseResultSecond : crackWidthResultEc2VM.ResponseResult))
                {
                    SLSPresentationResults sLSPresentationResults = null;
                    if (crackWidthResultEc2VM.FibreStateCrackedPoints != null || crackWidthResultEc2VM.Polygons != null)
                    {
                        sLSPresentationResults = new SLSPresentationResults(crackWidthResultEc2VM.FibreStateCrackedPoints, crackWidthResultEc2VM.Polygons, crackWidthResultEc2VM.ExtremeVoronaiPolygonIndexes);
                    }
                    var responseResult = secondResponse ? crackWidthResultEc2VM.ResponseResultSecond : crackWidthResultEc2VM.ResponseResult;
                    bool presentStrain = false;
                    return CreateResponseResultIzoImage(new InputDataContainer(svgCreatorSetting, reinforcedCrossSectionVM, responseResult), sLSPresentationResults, null, presentStrain);
                }
            }
            return base.CreateCrackWidthImage(svgCreatorSetting, reinforcedCrossSectionVM, crackWidthResultEc2VM, secondResponse);
        }

        /// <summary>
        /// AASHTO variant of the crack width picture. It leaves presentStrain at its default of
        /// true, so the strain row is drawn as well.
        /// </summary>
        public override string CreateCrackWidthImageAASHTO(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseResultVM baseResultVM)
        {
            if (baseResultVM is CrackWidthResultAashtoVm aashtoVM && ResultIZOPresentation(aashtoVM.ResponseResult))
            {
                SLSPresentationResults sLSPresentationResults = null;
                if (aashtoVM.FibreStateCrackedPoints != null || aashtoVM.Polygons != null)
                {
                    sLSPresentationResults = new SLSPresentationResults(aashtoVM.FibreStateCrackedPoints, aashtoVM.Polygons, aashtoVM.ExtremeVoronaiPolygonIndexes);
                }
                return CreateResponseResultIzoImage(new InputDataContainer(svgCreatorSetting, reinforcedCrossSectionVM, aashtoVM.ResponseResult), sLSPresentationResults, null);
            }
            return base.CreateCrackWidthImageAASHTO(svgCreatorSetting, reinforcedCrossSectionVM, baseResultVM);
        }

        public override string CreateFatigueResultImage(InputDataContainer inputDataContainer, List<Point2D> fibreStateCrackedPoints)
        {
            if (!ResultIZOPresentation(inputDataContainer.ResponseResultVM))
            {
                return base.CreateFatigueResultImage(inputDataContainer, fibreStateCrackedPoints);
            }
            return CreateSLSResponseResultIzoImage(inputDataContainer, fibreStateCrackedPoints);
        }

        /// <summary>
        /// Isometric drawing is used only for a non-null response that has an increment plane and
        /// has PresentationIZO set.
        /// </summary>
        private bool ResultIZOPresentation(ResponseResultVM responseResult)
        {
            return responseResult != null && responseResult.IncrementPlaneOfStrain != null && responseResult.PresentationIZO;
        }

        public override string CreateFatigueStressRangeImage(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, FatigueResultAASHTOVM fatigueModelVM, bool maxRange)
        {
            // The requested range is drawn as iso when it supports iso.
            ResponseResultVM result = maxRange ? fatigueModelVM.ResponseResultDeltaFTHMax : fatigueModelVM.ResponseResultDeltaFTHMin;
            if (ResultIZOPresentation(result))
            {
                // The strain row is off, and neither SLS overlays nor point labels are passed.
                return CreateResponseResultIzoImage(new InputDataContainer(svgCreatorSetting, reinforcedCrossSectionVM, result), null, null, false);
            }
            return base.CreateFatigueStressRangeImage(svgCreatorSetting, reinforcedCrossSectionVM, fatigueModelVM, maxRange);
        }

        /// <summary>
        /// Builds a modified section for the AASHTO interaction picture. Every original component
        /// is re-added as a non-active outline with copied openings. The active polygons from the
        /// result are added as active components with their own ids, so only those receive concrete
        /// results. Returns null for a null result.
        /// </summary>
        public override string CreateInteractionResultAASHTOImage(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, InteractionResultAASHTOVM interactionResultVM)
        {
            if (interactionResultVM == null)
            {
                return null;
            }


            double sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
            var crossSectionVM = new ReinforcedCrossSectionVM(reinforcedCrossSectionVM);
            crossSectionVM.Components.Clear();
            foreach (var component in reinforcedCrossSectionVM.Components)
            {
                // Re-added originals keep their Id and Outline but are NonActive, so they are
                // drawn as thin unused outlines and skipped by the concrete result drawing.
                CrossSectionComponentVM componentAddedBeforeFailure = new CrossSectionComponentVM(component.Id, new VALTETIAStringDoesNotTranslate(""), 0.0)
                {
                    Outline = component.Outline,
                    NonActive = true,
                };
                if (component.Openings != null && component.Openings.Any())
                {
                    componentAddedBeforeFailure.Openings = new List<OpeningVM>();
                    foreach (var opening in component.Openings)
                    {
                        Points2dArrayVM openingVM = new Points2dArrayVM(opening.Opening, opening.Opening.ID);
                        componentAddedBeforeFailure.Openings.Add(new OpeningVM(openingVM, opening.ExistComponentInOpening));
                    }
                }
                crossSectionVM.Components.Add(componentAddedBeforeFailure);
            }
            // Each active polygon becomes an active component whose Id is Item1 and whose Outline
            // is Item2. Concrete result points are matched to components by this Id.
            foreach (var activeComponentGeometry in interactionResultVM.ActivePolygonsGeometry)
            {
                CrossSectionComponentVM activeComponent = new CrossSectionComponentVM(activeComponentGeometry.Item1, new VALTETIAStringDoesNotTranslate(""), 0)
                {
                    Outline = activeComponentGeometry.Item2,
                };
                crossSectionVM.Components.Add(activeComponent);
            }

            // Two scenes are made in a separate creator and passed as init scenes, so they are
            // nested first into the strain and stress drawing scenes.
            List <SvgScene> initStrainScenes = new List<SvgScene>();
            var svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);
            var tmpSceneStrain = svgCreator.CreateScene(0, 0);
            initStrainScenes.Add(tmpSceneStrain);

            List<SvgScene> initStressScenes = new List<SvgScene>();
            var tmpSceneStress = svgCreator.CreateScene(0, 0);
            initStressScenes.Add(tmpSceneStress);

            // Non-concrete points (reinforcement and tendons) of the full response are appended to
            // the active-polygon result, whose concrete points stay as given. The list belongs to
            // interactionResultVM, so the caller's object is changed and each call appends the
            // points again.
            interactionResultVM.ActivePolygonsResultPictureData.StrainStressPoints.AddRange(interactionResultVM.ResponseResult.StrainStressPoints.Where(c => !(c is StrainStressResultConcreteVM)));
            return CreateResponseResultIzoImage(new InputDataContainer(svgCreatorSetting, crossSectionVM, interactionResultVM.ActivePolygonsResultPictureData), null, null, true, initStrainScenes, initStressScenes);
        }

        /// <summary>
        /// Draws each joint's geometry as a polyline in the JointPen colour and width.
        /// </summary>
        private void PresentJoints(SvgScene scene, MatrixIZO matrix, List<JointVM> joints)
        {
            foreach (var joint in joints)
            {
                scene.CreatePolyLine(matrix.Transform(joint.Geometry), new SvgClassSettingsPolyLine(ClassValue.dimensionLine, settings.JointPen.StrokeColor, settings.JointPen.StrokeWidth), true);
            }
        }

        /// <summary>
        /// Draws the stress picture without a strain row, then adds row 2: column 0 holds a
        /// translated title and column 1 the section with its tension zones. The private overload
        /// returns true, so row 2 is drawn on every call. The method returns true after Create.
        /// </summary>
        public bool CreateMinAsCrackWidthEcIzoImage(InputDataContainer inputDataContainer, MinLongReinfAsForCrackWidthVM minLongReinfVM)
        {
            double sceneScaleNumber = GetSceneScaleNumber(inputDataContainer.ReinforcedCrossSectionVM);
            var svgCreator = new SvgCreator(presSetting, inputDataContainer.SvgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);
            bool presentStrain = false; // hodnoty strain jsou null z minLongReinfVM
            if (CreateResponseResultIzoImage(svgCreator, inputDataContainer, null, null, presentStrain, null, null))
            {
                var tmpSceneStrainLab = svgCreator.CreateScene(0, 2);
                tmpSceneStrainLab.CreateTextAsString(new VALTETIAStringTranslate("GUI_EffReinfAreas"), new Point2D(0.0, 0.0), new TextProperties(new SvgClassSettingsText(ClassValue.textVertex, settings.FontSize * 1.5f, Color.Black), SvgCustomText.ETextAlignments.MiddleHorizontal), true);

                var tmpScene = svgCreator.CreateScene(1, 2);
                tmpScene.SetMargin(0.0f, 0.0f, 0.0f, 150.0f);
                var matrix = CreateMatrix();
                var crossSectionVM = new ReinforcedCrossSectionVM(inputDataContainer.ReinforcedCrossSectionVM);
                // The section is drawn as outlines only, with the default boundary pen and no SLS
                // overlay.
                CreateReinforceCrossSectionIzoScene(new DrawDataContainer(tmpScene, crossSectionVM, matrix), null, true);
                // Closed concrete tension outlines are filled with the tension colour at 0.5
                // opacity; open ones are drawn as polylines 2.0 wide.
                foreach (var points2DArrayVM in minLongReinfVM.ConcreteTensionPoints)
                {
                    if (points2DArrayVM.IsClosed)
                    {
                        tmpScene.CreatePolygon(matrix.Transform(points2DArrayVM), new SvgClassSettingsPolygon(ClassValue.tensionedArea, settings.BoundaryPen, settings.TensionPartPen.StrokeColor, 0.5f));
                    }
                    else
                    {
                        tmpScene.CreatePolyLine(
                            matrix.Transform(points2DArrayVM),
                            new SvgClassSettingsPolyLine(ClassValue.dimensionLine, settings.TensionPartPen.StrokeColor, 2.0f), true);
                    }
                }
                // Tension parts of reinforcement layers are drawn as red polylines 2.0 wide, after
                // the concrete tension zones.
                foreach (var item in minLongReinfVM.AllLayersTensionPoints)
                {
                    tmpScene.CreatePolyLine(
                        matrix.Transform(item),
                        new SvgClassSettingsPolyLine(ClassValue.dimensionLine, Color.Red, 2.0f), true);
                }
            }
            svgCreator.Create();
            return true;
        }
    }
}
