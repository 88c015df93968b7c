/*
 * Builds SVG images for AASHTO interaction results of a reinforced cross section. Each public
 * method sizes a new SvgCreator with GetSceneScaleNumber and builds extra scenes such as
 * shear-effective outlines, cross marks and dimension lines. It then hands these to a
 * section-drawing routine, through PresentCrossSectionSetting.AdditionalScenes, or to
 * CreateResponseResultImage, and returns the SVG string. The extreme result is found by matching
 * IdExtreme against Id in OverViewResults and ShearModel.Items. Null is returned when the result
 * has the wrong type or required data is missing, and CreateInteractionResultAASHTOImage rewrites
 * parts of the result's picture data in place.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
namespace MelnoVex
{
	public partial class ResultSceneCreator
	{
		/// <summary>
		/// Create the Interaction Design Model AASHTO Svg image.
		/// </summary>
		/// <param name="svgCreatorSetting">The svg creator setting.</param>
		/// <param name="reinforcedCrossSectionVM">The reinforced cross section view model.</param>
		/// <param name="baseResultVM">The result.</param>
		/// <returns>The SVG image, or <see langword="null"/> if the result is not an AASHTO interaction result.</returns>
		public string CreateInteractionDesignModelAASHTOImage(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseResultVM baseResultVM)
		{
			// The pattern match fails for a null result and for any other result type, and both
			// cases give null.
			if ((!(baseResultVM is InteractionResultAASHTOVM interactionResultVM)))
			{
				return null;
			}
			double sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
			SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, this.documentPicturesDictionary, sceneScaleNumber);
			IList<SvgScene> list = new List<SvgScene>();
			// Shear effective areas part
			InteractionResultOverviewAASHTOVM extremeResult = interactionResultVM.OverViewResults.Find((InteractionResultOverviewAASHTOVM c) => c.Id == interactionResultVM.IdExtreme);
			// Stays General unless both an extreme overview and a shear model item with the same
			// Id exist; the chosen type is then used for every outline drawn below, not only the
			// extreme one.
			EShearAreaType shearAreaType = EShearAreaType.General;
			if (extremeResult != null)
			{
				ShearModelItemVM shearModelItem = interactionResultVM.ShearModel.Items.FirstOrDefault((ShearModelItemVM c) => c.Id == extremeResult.Id);
				if (shearModelItem != null)
				{
					shearAreaType = shearModelItem.Type;
				}
			}
			// A single scene collects the outlines of all results.
			SvgScene svgSheareffectiveOutlineScene = svgCreator.CreateScene(0, 0);
			// Outlines are added in a fixed order: not-calculated results, then overview results,
			// both without the extreme, and the extreme result last, so it is added once and after
			// all others.
			foreach (InteractionResultOverviewAASHTOVM overResult in interactionResultVM.NotCalculatedResults.Where(c => c.Id != interactionResultVM.IdExtreme))
			{
				AddShearEffectOutlineToScene(svgSheareffectiveOutlineScene, interactionResultVM, overResult, shearAreaType);
			}
			foreach (InteractionResultOverviewAASHTOVM overResult in interactionResultVM.OverViewResults.Where(c => c.Id != interactionResultVM.IdExtreme))
			{
				AddShearEffectOutlineToScene(svgSheareffectiveOutlineScene, interactionResultVM, overResult, shearAreaType);
			}
			if (extremeResult != null)
			{
				AddShearEffectOutlineToScene(svgSheareffectiveOutlineScene, interactionResultVM, extremeResult, shearAreaType);
			}
			// The outline scene is passed on as an additional scene rather than drawn here, so
			// CreateCrossSectionScene places it together with the section.
			list.Add(svgSheareffectiveOutlineScene);
			SvgScene svgCrossSectionScene = svgCreator.CreateScene(0, 0);
			PresentCrossSectionSetting cListSetting = new PresentCrossSectionSetting()
			{
				AdditionalScenes = list
			};
			CreateCrossSectionScene(svgCrossSectionScene, reinforcedCrossSectionVM, cListSetting);
			// Produces the SVG text from the scenes created on svgCreator.
			return svgCreator.Create();
		}
		/// <summary>
		/// Create the Interaction result AASHTO Svg image.
		/// </summary>
		/// <param name="svgCreatorSetting">The SVG creator setting.</param>
		/// <param name="reinforcedCrossSectionVM">The reinforced cross section view model.</param>
		/// <param name="interactionResultVM">The Interaction result view model.</param>
		/// <returns>The SVG image, or <see langword="null"/> if there is no result.</returns>
		public virtual string CreateInteractionResultAASHTOImage(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, InteractionResultAASHTOVM interactionResultVM)
		{
			if (interactionResultVM == null)
			{
				return null;
			}
			double sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
			SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, this.documentPicturesDictionary, sceneScaleNumber);
			IList<SvgScene> list = new List<SvgScene>();
			// Shear effective areas part          
			SvgCreator areaSvgCreator = new SvgCreator(presSetting, svgCreatorSetting, this.documentPicturesDictionary, sceneScaleNumber);
			// This scene comes from a separate SvgCreator, so it reaches the image only through
			// the list given to CreateResponseResultImage.
			SvgScene svgSheareffectiveOutlineScene = areaSvgCreator.CreateScene(0, 0);
			// A one-value dash pattern of 0.01 gives dashed DimGray lines for every component
			// outline and opening of the full section.
			List<double> dash = new List<double> { 0.01d };
			foreach (CrossSectionComponentVM component in reinforcedCrossSectionVM.Components)
			{
				svgSheareffectiveOutlineScene.CreatePolyLine(component.Outline, new SvgClassSettingsPolyLine(ClassValue.dimensionLine, Color.DimGray, 1f, dash));
				foreach (OpeningVM opening in component.Openings)
				{
					svgSheareffectiveOutlineScene.CreatePolyLine(opening.Opening, new SvgClassSettingsPolyLine(ClassValue.dimensionLine, Color.DimGray, 1f, dash));
				}
			}
			// Marks the center point of the shear model item whose Id equals IdExtreme with a
			// cross of size 0.25; with no such item no mark is drawn.
			ShearModelItemVM extremeResult = interactionResultVM.ShearModel.Items.FirstOrDefault((ShearModelItemVM c) => c.Id == interactionResultVM.IdExtreme);
			if (extremeResult != null)
			{
				svgSheareffectiveOutlineScene.CreateCrossMark(extremeResult.CenterPoint, new SvgClassSettingsLine(ClassValue.dimensionLine, shearEffectiveOutlineColor, 0.5f), 0.25f);
			}
			list.Add(svgSheareffectiveOutlineScene);
			// Create new for image 						
			ReinforcedCrossSectionVM crossSectionForImage = new ReinforcedCrossSectionVM(reinforcedCrossSectionVM);
			// The copy keeps the section data but drops its components; they are rebuilt from
			// ActivePolygonsGeometry, where Item1 is the component Id and Item2 its outline, with
			// an empty name and 0.0. The image thus shows only the active polygons over the dashed
			// full section.
			crossSectionForImage.Components.Clear();
			foreach (Tuple<int, Points2dArrayVM> activeOutline in interactionResultVM.ActivePolygonsGeometry)
			{
				CrossSectionComponentVM component = new CrossSectionComponentVM(activeOutline.Item1, new VALTETIAStringDoesNotTranslate(""), 0.0)
				{
					Outline = activeOutline.Item2
				};
				crossSectionForImage.Components.Add(component);
			}
			// Points are grouped by the absolute value of their Id, so points with Id 3 and -3
			// fall into the same group.
			IEnumerable<int> distinctActiveIds = interactionResultVM.ActivePolygonsResultPictureData.StrainStressPoints.Select(c => Math.Abs(c.Id)).Distinct();
			// Each point is transformed with the matrix built from IncrementPlaneOfStrain, and
			// only its Y is kept with X set to 0, so all points lie on one vertical axis.
			Matrix2D matrixPres = CreatePresentationMatrix(interactionResultVM.ResponseResult.IncrementPlaneOfStrain);
			List<List<Tuple<Point2D, StrainStressResultVM>>> activeConcreteListOfLists = new List<List<Tuple<Point2D, StrainStressResultVM>>>();
			foreach (int compid in distinctActiveIds)
			{
				IEnumerable<StrainStressResultVM> selectedPoints = interactionResultVM.ActivePolygonsResultPictureData.StrainStressPoints.Where(c => Math.Abs(c.Id) == compid);
				List<Tuple<Point2D, StrainStressResultVM>> concreteStressPoints = new List<Tuple<Point2D, StrainStressResultVM>>();
				foreach (StrainStressResultVM point in selectedPoints)
				{
					Point2D presPt = matrixPres.TransformPoint2d(point.Point);
					concreteStressPoints.Add(new Tuple<Point2D, StrainStressResultVM>(new Point2D(0.0, presPt.Y), point));
				}
				// An earlier group is merged with the new one when the new group's first or last
				// point lies on the segment between that group's first and last points, within
				// 1e-06. For example, a group spanning Y 0 to 0.5 and a new group starting at Y
				// 0.5 are merged. Every group has at least one point, since its Id came from a
				// point.
				List<Tuple<Point2D, StrainStressResultVM>> stressLabelpoints = activeConcreteListOfLists.Find((List<Tuple<Point2D, StrainStressResultVM>> c) =>
					BoolOperations.IsPointOnAbscissa(c[0].Item1, c[c.Count - 1].Item1, concreteStressPoints[0].Item1, 1e-06) ||
					BoolOperations.IsPointOnAbscissa(c[0].Item1, c[c.Count - 1].Item1, concreteStressPoints[concreteStressPoints.Count - 1].Item1, 1e-06)
					);
				if (stressLabelpoints != null)
				{
					// Only the first matching group is merged; removing and re-adding it moves it
					// to the end of the list.
					activeConcreteListOfLists.Remove(stressLabelpoints);
					stressLabelpoints.AddRange(concreteStressPoints);
					activeConcreteListOfLists.Add(stressLabelpoints);
				}
				else
				{
					activeConcreteListOfLists.Add(concreteStressPoints);
				}
			}
			// The grouped lists replace any previous value, keeping only the StrainStressResultVM
			// of each tuple.
			interactionResultVM.ActivePolygonsResultPictureData.PointsStrainStressConcreteComponent = new List<List<StrainStressResultVM>>();
			foreach (List<Tuple<Point2D, StrainStressResultVM>> activeConcreteList in activeConcreteListOfLists)
			{
				interactionResultVM.ActivePolygonsResultPictureData.PointsStrainStressConcreteComponent.Add(activeConcreteList.Select(c => c.Item2).ToList());
			}
			// Non-concrete points from ResponseResult are appended after the grouping, so they
			// never enter a concrete group; the list is extended in place on the view model.
			interactionResultVM.ActivePolygonsResultPictureData.StrainStressPoints.AddRange(interactionResultVM.ResponseResult.StrainStressPoints.Where(c => (!(c is StrainStressResultConcreteVM))));
			// Append center point stress
			if (interactionResultVM.CenterPointsStrainStress != null)
			{
				foreach (StrainStressResultVM item in interactionResultVM.CenterPointsStrainStress)
				{
					// Each center point's Stress is set to NaN before it is used as a label.
					item.Stress = double.NaN;
					Tuple<StrainStressResultVM, EnumVariable, EPresentedStrings> pointsStrainStressLabelMainText = new Tuple<StrainStressResultVM, EnumVariable, EPresentedStrings>(item, EnumVariable.eStress, EPresentedStrings.Value);
					// Each pass assigns a new one-element list, so after the loop only the last
					// center point remains as a label.
					interactionResultVM.ActivePolygonsResultPictureData.StressStrainLabelPoints = new List<Tuple<StrainStressResultVM, EnumVariable, EPresentedStrings>>
					{
						pointsStrainStressLabelMainText
					};
				}
			}
			// Draws the rebuilt section with the picture data and the dashed outline scene,
			// passing null and the thin boundary pen.
			return CreateResponseResultImage(new ImageData(svgCreator, crossSectionForImage, interactionResultVM.ActivePolygonsResultPictureData), list, null, settings.BoundaryPenThin);
		}
		/// <summary>
		/// Create Shear Component Result AASHTO Svg image
		/// </summary>
		/// <param name="reinforcedCrossSectionVM">The reinforced cross section VM.</param>
		/// <param name="variables">The variables.</param>
		/// <param name="svgCreatorSetting">The SVG creator setting.</param>
		/// <param name="crossSectionVM">The cross section view model.</param>
		/// <param name="baseResultVM">The results VM.</param>
		/// <returns>If successful then the image, otherwise <see langword="null"/></returns>
		public string CreateInteractionShearComponentResultAASHTOImage(ReinforcedCrossSectionVM reinforcedCrossSectionVM, Variables variables, SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM crossSectionVM, BaseResultVM baseResultVM)
		{
			// Null is returned for a non-AASHTO result, for a CrackSpacingTheta within 1e-06 of
			// zero, or for a Theta whose cosine is within 1e-06 of zero, such as Theta = π/2.
			if (!(baseResultVM is InteractionResultAASHTOVM interactionResultVM) || Numeric.IsZero(interactionResultVM.CrackSpacingTheta, 1e-06) || Numeric.IsZero(Math.Cos(interactionResultVM.Theta), 1e-06))
			{
				return null;
			}
			InteractionResultOverviewAASHTOVM overviewResult = interactionResultVM.OverViewResults.Find((InteractionResultOverviewAASHTOVM c) => c.Id == interactionResultVM.IdExtreme);
			// Both the extreme overview, which holds the outline, and the shear model item, which
			// holds the type and center point, are needed.
			if (overviewResult == null)
			{
				return null;
			}
			ShearModelItemVM shearModelItem = interactionResultVM.ShearModel.Items.FirstOrDefault((ShearModelItemVM c) => c.Id == interactionResultVM.IdExtreme);
			if (shearModelItem == null)
			{
				return null;
			}
			double sceneScaleNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
			SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScaleNumber);

			Points2dArrayVM shearEffectiveOutline = overviewResult.ShearEffectiveOutline;
			IList<SvgScene> additional = new List<SvgScene>();
			SvgScene areaScene = svgCreator.CreateScene(0, 0);
			// The shear-effective outline is drawn filled, with a 0.25 cross at the shear item's
			// center point.
			areaScene.CreatePolygon(shearEffectiveOutline, new SvgClassSettingsPolygon(ClassValue.dimensionLine, shearEffectiveOutlineColor, 1, shearEffectiveOutlineFillColor, 1));
			areaScene.CreateCrossMark(shearModelItem.CenterPoint, new SvgClassSettingsLine(ClassValue.dimensionLine, shearEffectiveOutlineColor, 0.5f), 0.25f);
			additional.Add(areaScene);
			// The basic section
			SvgScene sectionScene = svgCreator.CreateScene(0, 1);
			// One dimension setting serves both branches and labels the line as the shear
			// calculation outline.
			DimensionLineSetting dimensionLineSetting = new DimensionLineSetting(ClassValue.dimensionLine, ClassValue.dimensionText, settings.DimensionLineSetting.DimensionLinePen,
															  settings.DimensionLineSetting.FontSize,
															  EPresentedStrings.Value,
															  EnumVariable.eShearCalculationOutline);
			// For a Horizontal item the top edge from (minX, maxY) to (maxX, maxY) is rotated by
			// π/2 about the origin before dimensioning, to match the -90 degree rotation of the
			// components below.
			if (shearModelItem.Type == EShearAreaType.Horizontal)
			{
				Matrix2D origo = new Matrix2D();
				origo.RotateAt(Math.PI / 2.0, 0, 0);
				double minX = shearEffectiveOutline.Min(c => c.X);
				double maxX = shearEffectiveOutline.Max(c => c.X);
				double maxY = shearEffectiveOutline.Max(c => c.Y);
				List<Point2D> yArrowPoints = new List<Point2D>
				{
					origo.TransformPoint2d(new Point2D(minX, maxY)),
					origo.TransformPoint2d(new Point2D(maxX, maxY))
				};
				sectionScene.CreateDimensionLine(variables, yArrowPoints,
					 SvgScene.EDimensionLineType.VerticalRight, dimensionLineSetting, 0, true);
			}
			else
			{
				// Otherwise the dimension runs along the right edge; an outline with Y from 0.1 to
				// 0.6 and largest X 0.4 gives the points (0.4, 0.1) and (0.4, 0.6), a span of 0.5.
				double minY = shearEffectiveOutline.Min(c => c.Y);
				double maxY = shearEffectiveOutline.Max(c => c.Y);
				double maxX = shearEffectiveOutline.Max(c => c.X);
				List<Point2D> xArrowPoints = new List<Point2D>
				{
					new Point2D(maxX,minY),
					new Point2D(maxX,maxY),
				};
				sectionScene.CreateDimensionLine(variables, xArrowPoints,
					 SvgScene.EDimensionLineType.VerticalRight, dimensionLineSetting, 0, true);
			}
			// Get the new cross section
			ReinforcedCrossSectionVM crossSectionForImage = new ReinforcedCrossSectionVM(crossSectionVM);
			// Each reinforcement list is copied from crossSectionVM and kept only where its (Id,
			// OwnerId) pair appears in the matching active list; reinforcedCrossSectionVM is used
			// here only for the scale.
			crossSectionForImage.ReinforcementLayers = crossSectionForImage.ReinforcementLayers.Where(c => interactionResultVM.ActivePolygonReinforcement.Exists((cc) => cc.Item1 == c.Id && cc.Item2 == c.OwnerId)).ToList();
			crossSectionForImage.ReinforcementBars = crossSectionForImage.ReinforcementBars.Where(c => interactionResultVM.ActivePolygonReinfBars.Exists((cc) => cc.Item1 == c.Id && cc.Item2 == c.OwnerId)).ToList();
			crossSectionForImage.Stirrups = crossSectionForImage.Stirrups.Where(c => interactionResultVM.ActivePolygonStirrups.Exists((cc) => cc.Item1 == c.Id && cc.Item2 == c.OwnerId)).ToList();
			crossSectionForImage.PostTendons = crossSectionForImage.PostTendons.Where(c => interactionResultVM.ActivePolygonTendons.Exists((cc) => cc.Item1 == c.Id && cc.Item2 == c.OwnerId)).ToList();
			SvgScene components = svgCreator.CreateScene(0, 0);
			PresentCrossSectionSetting cListSetting = new PresentCrossSectionSetting()
			{
				AdditionalScenes = additional
			};
			// The area scene goes in as an additional scene, so it is drawn with the components.
			CreateCrossSectionComponentsScene(components, crossSectionForImage, cListSetting, true);
			if (shearModelItem.Type == EShearAreaType.Horizontal)
			{
				// RadianToDegree(-π/2) gives -90 degrees, so a horizontal area is shown upright.
				components.Rotate(Numeric.RadianToDegree(-Math.PI / 2.0));
			}
			// Append loading forces and geometry of strand
			CreateShearItemResult(svgCreator, crossSectionForImage, interactionResultVM);
			return svgCreator.Create();
		}
	}
}
