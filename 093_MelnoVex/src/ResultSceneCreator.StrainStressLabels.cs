/*
 * Places the vertical base line and the text labels of a cross-section strain and stress diagram
 * in an SVG scene. Each label takes its Y from the result point after transformation by the given
 * matrix. Its X is either the value times a scale, so the text sits at the tip of the drawn
 * ordinate, or a fixed X with a 20-unit shift to one side. The LabelExtremeType in settings
 * chooses between no labels, one label per distinct value, and labels at extreme points only, and
 * settings pens give the colours: boundary for concrete, bar for reinforcement, post-tendon for
 * tendons. Concrete results count only when their Id is above zero, except in the concrete stress
 * labels, which use every concrete result.
 */
using System.Collections.Generic;
using System.Linq;
using MelnoVex.Results;

namespace MelnoVex
{
    public partial class ResultSceneCreator
    {
        /// <summary>
        /// Finds the section points with the smallest transformed Y (upperPoint) and the largest
        /// (lowerPoint) and returns them untransformed through the ref arguments. Concrete results
        /// with Id above zero come first; if there are none, the outline points of all components
        /// are pooled instead. If that pool is also empty, both results become null. OrderBy is
        /// stable, so on ties the first of several equal lowest points and the last of several
        /// equal highest points win.
        /// </summary>
        private void GetMinMaxBaseLinePoints(Matrix2D matrix, IEnumerable<StrainStressResultVM> strainStressPoints, ReinforcedCrossSectionVM reinforcedCrossSectionVM, ref Point2D upperPoint, ref Point2D lowerPoint)
        {
            var concretePoints = strainStressPoints.Where(c => c is StrainStressResultConcreteVM && c.Id > 0);
            if (concretePoints.Any())
            {
                // using internal concrete points
                upperPoint = concretePoints
                    .OrderBy(c => matrix.TransformPoint2d(c.Point).Y)
                    .FirstOrDefault()?.Point;
                lowerPoint = concretePoints
                    .OrderBy(c => matrix.TransformPoint2d(c.Point).Y)
                    .LastOrDefault()?.Point;
            }
            else
            {
                // using crosssection contour points
                Points2dArrayVM points2DArrayVM = new Points2dArrayVM();
                // Outlines of all components are concatenated, so the extremes span the whole
                // reinforced section and not just one component.
                foreach (CrossSectionComponentVM component in reinforcedCrossSectionVM.Components)
                    points2DArrayVM.AddRange(component.Outline);
                upperPoint = points2DArrayVM
                    .OrderBy(c => matrix.TransformPoint2d(c).Y)
                    .FirstOrDefault();
                lowerPoint = points2DArrayVM
                    .OrderBy(c => matrix.TransformPoint2d(c).Y)
                    .LastOrDefault();
            }
        }

        /// <summary>
        /// Draws the diagram's base line as a vertical segment at scene X = 0, reaching from the
        /// transformed Y of the highest-Y point to that of the lowest-Y point. Only the Y of each
        /// point is used, so the line stays on the zero axis wherever the section's extreme points
        /// lie horizontally.
        /// </summary>
        private void PresentBaseLine(SvgScene svgScene, Matrix2D matrix, IEnumerable<StrainStressResultVM> strainStressPoints, ReinforcedCrossSectionVM reinforcedCrossSectionVM)
        {
            // Both start null because GetMinMaxBaseLinePoints overwrites them through ref; they
            // stay null only when there is neither a qualifying concrete point nor an outline
            // point.
            Point2D upperPoint = null;
            Point2D lowerPoint = null;
            GetMinMaxBaseLinePoints(matrix, strainStressPoints, reinforcedCrossSectionVM, ref upperPoint, ref lowerPoint);

            // The points come back untransformed, so they are mapped here before their Y values
            // are used.
            Point2D p1 = matrix.TransformPoint2d(upperPoint);
            Point2D p2 = matrix.TransformPoint2d(lowerPoint);

            // creating vertical line on outer side
            svgScene.CreateLine(0, p2.Y, 0, p1.Y,
                new SvgClassSettingsLine(ClassValue.outerOutline, settings.BoundaryPen.StrokeColor, 2));
        }

        /// <summary>
        /// Draws the strain labels. None returns at once. All labels each distinct strain in three
        /// groups, in order: concrete results with Id above zero, the reinforcement points from
        /// GetReinforcementSetSortedPoints, then tendons, which use strainTendonScale and the
        /// post-tendon colour. Extremes passes everything to ELabelExtremeTypeExtremes. Any other
        /// enum value draws nothing.
        /// </summary>
        private void LabelStrains(SvgScene svgScene, Matrix2D matrix, double strainScale, double strainTendonScale, IEnumerable<StrainStressResultVM> strainStressPoints)
        {
            if (settings.LabelExtremeType == ELabelExtremeType.None)
                return;
            if (settings.LabelExtremeType == ELabelExtremeType.All)
            {
                var concretePoints = strainStressPoints.Where(c => c is StrainStressResultConcreteVM && c.Id > 0);
                LabelAllItemsStrains(svgScene, matrix, concretePoints, strainScale, settings.BoundaryPen.StrokeColor, ClassValue.textOutlineStrain);

                var reinforcePoints = GetReinforcementSetSortedPoints(matrix, strainStressPoints);
                LabelAllItemsStrains(svgScene, matrix, reinforcePoints, strainScale, settings.BarPen.StrokeColor, ClassValue.textReinforcementSetStrain);

                var tendonPoints = strainStressPoints.Where(c => c is StrainStressResultTendonVM);
                LabelAllItemsStrains(svgScene, matrix, tendonPoints, strainTendonScale, settings.PostTendonPen.StrokeColor, ClassValue.textTendonStrain);
            }
            else if (settings.LabelExtremeType == ELabelExtremeType.Extremes)
            {
                ELabelExtremeTypeExtremes(svgScene, matrix, strainScale, strainTendonScale, strainStressPoints);
            }
        }

        /// <summary>
        /// Draws extreme strain labels for each group present. For concrete, the points with the
        /// smallest and largest transformed Y (not strain) are labelled. For tendons, only the
        /// largest strain is labelled. For reinforcement, the largest strain is labelled on the
        /// right of X = 0 only if positive, and the smallest on the left only if negative. Example:
        /// reinforcement strains 0.003 and 0.001 give one right-hand label for 0.003 and none on
        /// the left.
        /// </summary>
        private void ELabelExtremeTypeExtremes(SvgScene svgScene, Matrix2D matrix, double strainScale, double strainTendonScale, IEnumerable<StrainStressResultVM> strainStressPoints)
        {
            if (strainStressPoints.Any(c => c is StrainStressResultConcreteVM && c.Id > 0))
            {
                var concretePoints = strainStressPoints.Where(c => c is StrainStressResultConcreteVM && c.Id > 0);
                var minStrainPoint = concretePoints
                    .OrderBy(c => matrix.TransformPoint2d(c.Point).Y)
                    .FirstOrDefault();
                var maxStrainPoint = concretePoints
                    .OrderBy(c => matrix.TransformPoint2d(c.Point).Y)
                    .LastOrDefault();
                // The lowest-Y point is aligned Bottom and the highest-Y point Top. A concrete
                // point with zero strain still gets no text, because LabelStrainPoint skips zero
                // values.
                LabelStrainPoint(svgScene, matrix, minStrainPoint, strainScale, settings.BoundaryPen.StrokeColor, ClassValue.textOutlineStrain, SvgCustomText.ETextAlignments.Bottom);
                LabelStrainPoint(svgScene, matrix, maxStrainPoint, strainScale, settings.BoundaryPen.StrokeColor, ClassValue.textOutlineStrain, SvgCustomText.ETextAlignments.Top);
            }
            if (strainStressPoints.Any(c => c is StrainStressResultTendonVM))
            {
                var points = strainStressPoints.Where(c => c is StrainStressResultTendonVM);
                LabelExtremeItemsStrains(svgScene, matrix, points, strainTendonScale, settings.PostTendonPen.StrokeColor, ClassValue.textTendonStrain, labelOnlyMax: true);
            }
            if (strainStressPoints.Any(c => c is StrainStressResultReinforcemenLayerVM || c is StrainStressResultReinforcemenBarVM))
            {
                var reinforcePoints = GetReinforcementSetSortedPoints(matrix, strainStressPoints);
                var maxReinforcemetPoint = reinforcePoints
                    .OrderBy(c => c.Strain)
                    .LastOrDefault();
                // X is 0, so the label sits on the base line and LabelStressStrainPoint pushes it
                // 20 units right. Y is the transformed Y of the bar or layer.
                if (maxReinforcemetPoint != null && Numeric.IsMore(maxReinforcemetPoint.Strain, 0))
                    LabelStressStrainPoint(svgScene, matrix, maxReinforcemetPoint.Strain, maxReinforcemetPoint.Point, 0, maxReinforcemetPoint.PresentedStrain(settings.GetPresentedStringSetting, variables, EnumVariable.StrainUnit), true, true, settings.BarPen.StrokeColor, ClassValue.textReinforcementSetStrain);

                var minReinforcemetPoint = reinforcePoints
                    .OrderBy(c => c.Strain)
                    .FirstOrDefault();
                // Mirrors the positive case: a negative minimum goes left of the base line,
                // right-aligned and shifted 20 units left.
                if (minReinforcemetPoint != null && Numeric.IsLess(minReinforcemetPoint.Strain, 0))
                    LabelStressStrainPoint(svgScene, matrix, minReinforcemetPoint.Strain, minReinforcemetPoint.Point, 0, minReinforcemetPoint.PresentedStrain(settings.GetPresentedStringSetting, variables, EnumVariable.StrainUnit), false, true, settings.BarPen.StrokeColor, ClassValue.textReinforcementSetStrain);
            }
        }

        /// <summary>
        /// Labels the points in input order and skips any whose strain matches, within
        /// Numeric.AreEquals tolerance, one already labelled, so the first point with each value
        /// wins. Example: strains 0.002, -0.001, 0.002 give labels for the first two points only.
        /// Every item scans the whole list, so the cost grows with the square of the number of
        /// distinct values.
        /// </summary>
        private void LabelAllItemsStrains(SvgScene scene, Matrix2D matrix, IEnumerable<StrainStressResultVM> points, double strainScale, System.Drawing.Color color, ClassValue classValue)
        {
            List<double> labeledStrains = new List<double>();
            foreach (var item in points)
            {
                if (!labeledStrains.Exists(c => Numeric.AreEquals(c, item.Strain)))
                {
                    LabelStrainPoint(scene, matrix, item, strainScale, color, classValue);
                    labeledStrains.Add(item.Strain);
                }
            }
        }

        /// <summary>
        /// Labels the stress of each point in input order and keeps only the first point for each
        /// strain value, judged within Numeric.AreEquals tolerance.
        /// </summary>
        private void LabelAllItemsStress(SvgScene scene, Matrix2D matrix, IEnumerable<StrainStressResultVM> points, double stressScale, System.Drawing.Color color, ClassValue classValue)
        {
            List<double> labeledStrains = new List<double>();
            foreach (var item in points)
            {
                if (!labeledStrains.Exists(c => Numeric.AreEquals(c, item.Strain)))
                {
                    LabelStressPoint(scene, matrix, item, stressScale, color, classValue);
                    labeledStrains.Add(item.Strain);
                }
            }
        }

        /// <summary>
        /// Labels the largest strain, and the smallest too unless labelOnlyMax is set, both centred
        /// vertically. The set must not be empty: LastOrDefault would give null and
        /// LabelStrainPoint reads Strain without a null check, which is why the shown callers test
        /// Any first.
        /// </summary>
        private void LabelExtremeItemsStrains(SvgScene scene, Matrix2D matrix, IEnumerable<StrainStressResultVM> points, double strainScale, System.Drawing.Color color, ClassValue classValue, bool labelOnlyMax = false)
        {
            var maxPoint = points
                    .OrderBy(c => c.Strain)
                    .LastOrDefault();
            LabelStrainPoint(scene, matrix, maxPoint, strainScale, color, classValue, SvgCustomText.ETextAlignments.MiddleVertical);
            if (!labelOnlyMax)
            {
                var minPoint = points
                    .OrderBy(c => c.Strain)
                    .FirstOrDefault();
                LabelStrainPoint(scene, matrix, minPoint, strainScale, color, classValue, SvgCustomText.ETextAlignments.MiddleVertical);
            }
        }

        /// <summary>
        /// Stress counterpart of LabelExtremeItemsStrains that orders by Stress; it has the same
        /// non-empty precondition.
        /// </summary>
        private void LabelExtremeItemsStresses(SvgScene scene, Matrix2D matrix, IEnumerable<StrainStressResultVM> points, double stressScale, System.Drawing.Color color, ClassValue classValue, bool labelOnlyMax = false)
        {
            var maxPoint = points
                    .OrderBy(c => c.Stress)
                    .LastOrDefault();
            LabelStressPoint(scene, matrix, maxPoint, stressScale, color, classValue, SvgCustomText.ETextAlignments.MiddleVertical);
            if (!labelOnlyMax)
            {
                var minPoint = points
                    .OrderBy(c => c.Stress)
                    .FirstOrDefault();
                LabelStressPoint(scene, matrix, minPoint, stressScale, color, classValue, SvgCustomText.ETextAlignments.MiddleVertical);
            }
        }

        /// <summary>
        /// Draws one strain label unless the strain is zero by Numeric.IsZero. The anchor X is
        /// strain times strainScale, the tip of the strain ordinate, and Y is the transformed
        /// section Y. The sign chooses the horizontal alignment, and the caller's vertical
        /// alignment is ORed into the flags. Example: strain -0.002 with scale 10000 anchors at X =
        /// -20, right-aligned.
        /// </summary>
        private void LabelStrainPoint(SvgScene scene, Matrix2D matrix, StrainStressResultVM point, double strainScale, System.Drawing.Color color, ClassValue classValue, SvgCustomText.ETextAlignments verticalTextAlignment = SvgCustomText.ETextAlignments.MiddleVertical)
        {
            if (!Numeric.IsZero(point.Strain))
            {
                Point2D p = matrix.TransformPoint2d(point.Point);
                if (Numeric.IsLess(point.Strain, 0))
                {
                    SvgCustomText.ETextAlignments alignment = SvgCustomText.ETextAlignments.Right | verticalTextAlignment;
                    scene.CreateISvgText(point.PresentedStrain(settings.GetPresentedStringSetting, variables, EnumVariable.StrainUnit),
                        new Point2D(point.Strain * strainScale, p.Y), new TextProperties(new SvgClassSettingsText(classValue, settings.FontSize, color), alignment),
                        true);
                }
                else
                {
                    SvgCustomText.ETextAlignments alignment = SvgCustomText.ETextAlignments.Left | verticalTextAlignment;
                    ISvgText text = scene.CreateISvgText(point.PresentedStrain(settings.GetPresentedStringSetting, variables, EnumVariable.StrainUnit),
                        new Point2D(point.Strain * strainScale, p.Y), new TextProperties(new SvgClassSettingsText(classValue, settings.FontSize, color), alignment),
                        true);
                    // Only positive labels are moved, 20 units to the left; negative labels keep
                    // their anchor.
                    text.AddOffset(-20, 0);
                }
            }
        }

        /// <summary>
        /// Draws a label at a caller-chosen X (the shown callers pass 0, the base line) and the
        /// transformed Y of point, and skips zero values. onRightSize true gives Left alignment and
        /// a +20 shift, false gives Right alignment and -20, with the shift applied only when
        /// addOffset is set. value only decides whether anything is drawn; the text shown is
        /// presentedValue.
        /// </summary>
        private void LabelStressStrainPoint(SvgScene scene, Matrix2D matrix, double value, Point2D point, double positionValueX, VALTETIAString presentedValue, bool onRightSize, bool addOffset,
            System.Drawing.Color color, ClassValue classValue)
        {
            if (!Numeric.IsZero(value))
            {
                SvgCustomText.ETextAlignments text_alignment = (onRightSize ? SvgCustomText.ETextAlignments.Left : SvgCustomText.ETextAlignments.Right) | SvgCustomText.ETextAlignments.MiddleVertical;
                ISvgText generatedText = scene.CreateISvgText(presentedValue,
                        new Point2D(positionValueX, matrix.TransformPoint2d(point).Y), new TextProperties(new SvgClassSettingsText(classValue, settings.FontSize, color), text_alignment),
                        true);
                if (addOffset)
                {
                    float offset = ((onRightSize) ? 20 : -20);
                    generatedText.AddOffset(offset, 0);
                }
            }
        }

        /// <summary>
        /// Stress counterpart of LabelStrainPoint: it skips zero the same way, aligns by sign the
        /// same way and shifts positive labels 20 units left, with X equal to stress times
        /// stressScale.
        /// </summary>
        private void LabelStressPoint(SvgScene scene, Matrix2D matrix, StrainStressResultVM point, double stressScale, System.Drawing.Color color, ClassValue classValue, SvgCustomText.ETextAlignments verticalTextAlignment = SvgCustomText.ETextAlignments.MiddleVertical)
        {
            if (!Numeric.IsZero(point.Stress))
            {
                Point2D p = matrix.TransformPoint2d(point.Point);
                if (Numeric.IsLess(point.Stress, 0))
                {
                    SvgCustomText.ETextAlignments alignment = SvgCustomText.ETextAlignments.Right | verticalTextAlignment;
                    scene.CreateISvgText(point.PresentedStress(settings.GetPresentedStringSetting, variables, EnumVariable.StressUnit),
                        new Point2D(point.Stress * stressScale, p.Y), new TextProperties(new SvgClassSettingsText(classValue, settings.FontSize, color), alignment),
                        true);
                }
                else
                {
                    SvgCustomText.ETextAlignments alignment = SvgCustomText.ETextAlignments.Left | verticalTextAlignment;
                    ISvgText text = scene.CreateISvgText(point.PresentedStress(settings.GetPresentedStringSetting, variables, EnumVariable.StressUnit),
                        new Point2D(point.Stress * stressScale, p.Y), new TextProperties(new SvgClassSettingsText(classValue, settings.FontSize, color), alignment),
                        true);
                    text.AddOffset(-20, 0);
                }
            }
        }

        /// <summary>
        /// Draws concrete stress labels for every concrete result, whatever its Id. All and
        /// Extremes act alike here; only None stops them. The point with the largest absolute
        /// strain is always passed on. The point with the smallest absolute strain is passed on
        /// only when its strain is negative. Example: strains -0.0035, -0.001, 0.0005: -0.0035 is
        /// labelled, while 0.0005 has the smallest magnitude but is positive, so there is no second
        /// label.
        /// </summary>
        private void LabelStressConcrete(SvgScene svgScene, Matrix2D matrix, double scaleStress, IEnumerable<StrainStressResultVM> strainStressPoints)
        {
            if (settings.LabelExtremeType == ELabelExtremeType.None)
                return;

            var pressureConcretePoint = strainStressPoints
                .Where(c => c is StrainStressResultConcreteVM)
                .OrderBy(c => System.Math.Abs(c.Strain))
                .LastOrDefault();
            LabelStressConcrete(svgScene, matrix, scaleStress, pressureConcretePoint);
            var tensionConcretePoint = strainStressPoints
                .Where(c => c is StrainStressResultConcreteVM)
                .OrderBy(c => System.Math.Abs(c.Strain))
                .FirstOrDefault();
            if (tensionConcretePoint != null && Numeric.IsLess(tensionConcretePoint.Strain, 0))
                LabelStressConcrete(svgScene, matrix, scaleStress, tensionConcretePoint);
        }

        /// <summary>
        /// Draws nothing for a null point. A point with transformed Y above zero gets Top
        /// alignment; any other, Y = 0 included, gets Bottom.
        /// </summary>
        private void LabelStressConcrete(SvgScene svgScene, Matrix2D matrix, double scaleStress, StrainStressResultVM pressureConcretePoint)
        {
            if (pressureConcretePoint != null)
            {
                if (matrix.TransformPoint2d(pressureConcretePoint.Point).Y > 0)
                    LabelStressPoint(svgScene, matrix, pressureConcretePoint, scaleStress, settings.BoundaryPen.StrokeColor, ClassValue.textOutlineStrain, SvgCustomText.ETextAlignments.Top);
                else
                    LabelStressPoint(svgScene, matrix, pressureConcretePoint, scaleStress, settings.BoundaryPen.StrokeColor, ClassValue.textOutlineStrain, SvgCustomText.ETextAlignments.Bottom);
            }
        }

        /// <summary>
        /// Draws tendon stress labels. All labels each tendon point once per strain value. Extremes
        /// labels only the highest stress, and the Any guard keeps LabelExtremeItemsStresses from
        /// receiving an empty set.
        /// </summary>
        private void LabelStressTendon(SvgScene svgScene, Matrix2D matrix, double scaleStress, IEnumerable<StrainStressResultVM> strainStressPoints)
        {
            if (settings.LabelExtremeType == ELabelExtremeType.None)
                return;
            if (settings.LabelExtremeType == ELabelExtremeType.All)
            {
                var points = strainStressPoints.Where(c => c is StrainStressResultTendonVM);
                LabelAllItemsStress(svgScene, matrix, points, scaleStress, settings.PostTendonPen.StrokeColor, ClassValue.textTendonStrain);
            }
            else if (settings.LabelExtremeType == ELabelExtremeType.Extremes)
            {
                if (strainStressPoints.Any(c => c is StrainStressResultTendonVM))
                {
                    var points = strainStressPoints.Where(c => c is StrainStressResultTendonVM);
                    LabelExtremeItemsStresses(svgScene, matrix, points, scaleStress, settings.PostTendonPen.StrokeColor, ClassValue.textTendonStrain, labelOnlyMax: true);
                }
            }
        }

        /// <summary>
        /// Draws reinforcement stress labels over the points from GetReinforcementSetSortedPoints.
        /// All labels each point once per strain value at its stress ordinate. Extremes, when any
        /// layer or bar result exists, follows the strain logic in ELabelExtremeTypeExtremes but by
        /// Stress. Example: stresses 400 and -50 give one label on each side of X = 0, while 400
        /// and 200 give only the right-hand one.
        /// </summary>
        private void LabelStressReinforcement(SvgScene svgScene, Matrix2D matrix, double scaleStress, IEnumerable<StrainStressResultVM> strainStressPoints)
        {
            if (settings.LabelExtremeType == ELabelExtremeType.None)
                return;
            if (settings.LabelExtremeType == ELabelExtremeType.All)
            {
                var reinforcePoints = GetReinforcementSetSortedPoints(matrix, strainStressPoints);
                LabelAllItemsStress(svgScene, matrix, reinforcePoints, scaleStress, settings.BarPen.StrokeColor, ClassValue.textReinforcementSetStrain);
            }
            else if (settings.LabelExtremeType == ELabelExtremeType.Extremes)
            {
                if (strainStressPoints.Any(c => c is StrainStressResultReinforcemenLayerVM || c is StrainStressResultReinforcemenBarVM))
                {
                    var reinforcePoints = GetReinforcementSetSortedPoints(matrix, strainStressPoints);
                    var maxReinforcemetPoint = reinforcePoints
                        .OrderBy(c => c.Stress)
                        .LastOrDefault();
                    // A positive maximum goes right of the base line; a maximum at or below zero
                    // is not labelled.
                    if (maxReinforcemetPoint != null && Numeric.IsMore(maxReinforcemetPoint.Stress, 0))
                        LabelStressStrainPoint(svgScene, matrix, maxReinforcemetPoint.Stress, maxReinforcemetPoint.Point, 0, maxReinforcemetPoint.PresentedStress(settings.GetPresentedStringSetting, variables, EnumVariable.StressUnit), true, true, settings.BarPen.StrokeColor, ClassValue.textReinforcementSetStrain);

                    var minReinforcemetPoint = reinforcePoints
                        .OrderBy(c => c.Stress)
                        .FirstOrDefault();
                    // A negative minimum goes left of the base line; a minimum at or above zero is
                    // not labelled.
                    if (minReinforcemetPoint != null && Numeric.IsLess(minReinforcemetPoint.Stress, 0))
                        LabelStressStrainPoint(svgScene, matrix, minReinforcemetPoint.Stress, minReinforcemetPoint.Point, 0, minReinforcemetPoint.PresentedStress(settings.GetPresentedStringSetting, variables, EnumVariable.StressUnit), false, true, settings.BarPen.StrokeColor, ClassValue.textReinforcementSetStrain);
                }
            }
        }
    }
}
