/*
 * Draws a shortened view of a member on an SVG scene. The span between a left and a right cut
 * point is left out, and only the end parts are drawn: outline, zigzag cut marks, stationings,
 * tendon stress diagrams, limit-stress markers and dimension lines. CreatePoint2D turns every
 * member position into a scene point. When only the right part is shown, it shifts the right part
 * to the scene origin. DrawTendonLimitStress is the main path for tendon graphs: it gathers
 * diagram points, splits them at the cut points, stores the two halves in CutSettings, draws each
 * visible side, then adds ULS or SLS dimension lines. CutSettings is shared mutable state
 * (DrawAxis, LineTypeDash and the stored stress lists), so each drawing call depends on what the
 * call before it wrote there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace MelnoVex
{
    public partial class ResultSceneCreator
    {
        /// <summary>
        /// Returns (stationing, extreme result) pairs for the one tendon that matches both tendonId
        /// and ownerId, at one extremIndex. The positions come from anchorageResult, sorted by
        /// stationing. A position whose tendon list or extreme list has no match is skipped, so the
        /// result can be empty. The member length is the largest stationing, and Enumerable.Max
        /// throws on an empty stationing list.
        /// </summary>
        private List<Tuple<double, MelnoVex.Results.AnchorageTendonExtremeResultVm>> GetTendonStressDiagram(MelnoVex.Results.AnchorageSectionResultVm anchorageResult, MelnoVex.Results.TendonStressDiagramsVm tendonDiagram, int tendonId, int ownerId, int extremIndex)
        {
            //Description: Get prestress tendon diagram. 
            //             We can't use the result from tendon diagram, because it silt debonding length and trans length
            //Parameter:   anchorageResult - full diagram
            //             tendonDiagram - tendon diagram
            //             tendonId - tendon id
            //             ownerId - owner id
            //             extremIndex - extreme index
            // Result:     list if points stress on beam

            double memberLenght = anchorageResult.Stationing.Max();
            double lpt = tendonDiagram.Lpt;
            // GetCoeffLpt2 throws NotSupportedException for a diagram type other than the three it
            // checks. For the AASHTO type it returns 0, so the end zones shrink to the debonded
            // lengths alone.
            double coeffLpt2 = this.GetCoeffLpt2(tendonDiagram);
            // A position is kept when it belongs to a main part (MainPartGlobalId > 0), or lies
            // within DebondLengthBeg + coeffLpt2*lpt of the start, or within DebondLengthEnd +
            // coeffLpt2*lpt of the end (tolerance 1e-6). Example: length 20, DebondLengthBeg 1,
            // DebondLengthEnd 0, coeffLpt2 1.5, lpt 0.8 keeps stations up to 2.2 and from 18.8 on.
            IOrderedEnumerable<MelnoVex.Results.AnchoragePositionResultVm> filterAnchorageResults = anchorageResult.TendonsStresses.Where(c => c.MainPartGlobalId > 0 || Numeric.IsLessOrEqual(c.Stationing, tendonDiagram.DebondLengthBeg + coeffLpt2 * lpt, 1e-06) || Numeric.IsMoreOrEqual(c.Stationing, memberLenght - tendonDiagram.DebondLengthEnd - coeffLpt2 * lpt, 1e-06)).OrderBy(c => c.Stationing);
            List<Tuple<double, MelnoVex.Results.AnchorageTendonExtremeResultVm>> stressList = new List<Tuple<double, MelnoVex.Results.AnchorageTendonExtremeResultVm>>();
            foreach (MelnoVex.Results.AnchoragePositionResultVm anchorageResultFar in filterAnchorageResults)
            {
                // List.Find returns the first match or null, so if a tendon id/owner pair appears
                // twice at one position, only the first entry is used.
                MelnoVex.Results.AnchorageTendonResultVm tendonResult = anchorageResultFar.TendonsResult.Find(c => c.Id == tendonId && c.OwnerId == ownerId);
                if (tendonResult != null)
                {
                    MelnoVex.Results.AnchorageTendonExtremeResultVm tendonExtrResult = tendonResult.ExtremesTendonResult.Find(c => c.ExtremIndex == extremIndex);
                    if (tendonExtrResult != null)
                    {
                        // Item1 is the stationing of the position, not of the tendon, so the pairs
                        // stay in the ascending order produced by OrderBy.
                        stressList.Add(new Tuple<double, MelnoVex.Results.AnchorageTendonExtremeResultVm>(anchorageResultFar.Stationing, tendonExtrResult));
                    }
                }
            }
            return stressList;
        }

        /// <summary>
        /// Get Member height
        /// </summary>
        /// <param name="memberLength">Member length</param>
        /// <param name="leftCutPoint">Cut left point.</param>
        /// <param name="rightCutPoint">Cut right point.</param>
        /// <returns>Member height</returns>
        private double GetMemberHeight(double memberLength, double leftCutPoint, double rightCutPoint)
        {
            // The height is the displayed length (see GetCutMemberLength) times
            // _memberHeightCoeff, capped at 1. Example: length 20 with cuts at 6 and 14 gives 12 ×
            // _memberHeightCoeff, and the result is 1 whenever that product exceeds 1.
            return Math.Min(GetCutMemberLength(memberLength, leftCutPoint, rightCutPoint) * _memberHeightCoeff, 1);
        }

        private double GetStationingLineLength(double height)
        {
            // The stationing line overshoots the member by this amount at both top and bottom.
            // DrawCutLines starts its zigzag at the same depth below the member.
            return _addStationingCoeff * height;
        }

        internal void DrawStationingLine(SvgScene scene, CutSettings cutSettings, double position, double stationingLineLenght, Color strokeColor, float strokeWidth)
        {
            // A one-entry dash list passed to the line settings gives the stationing line its
            // dashed style.
            List<double> dash = new List<double>() { 0.005 };
            // The line runs from -stationingLineLenght to Height + stationingLineLenght, centred
            // vertically on the member outline.
            Point2D stationingBeg = CreatePoint2D(cutSettings, position, -stationingLineLenght);
            Point2D stationingEnd = CreatePoint2D(cutSettings, position, cutSettings.Height + stationingLineLenght);
            scene.CreateLine(stationingBeg, stationingEnd, new SvgClassSettingsLine(ClassValue.localAxis, strokeColor, strokeWidth, dash));
        }

        /// <summary>
        /// Get Cut member length
        /// </summary>
        /// <param name="memberLength">Member length</param>
        /// <param name="leftCutPoint">Cut left point.</param>
        /// <param name="rightCutPoint">Cut right point.</param>
        /// <returns>Cut member length</returns>
        private double GetCutMemberLength(double memberLength, double leftCutPoint, double rightCutPoint)
        {
            // NaN in either cut point means the member is not cut, and the full length is
            // returned. Otherwise the removed span is subtracted. Example: 20 - (14 - 6) = 12.
            return double.IsNaN(leftCutPoint) || double.IsNaN(rightCutPoint) ? memberLength : memberLength - (rightCutPoint - leftCutPoint);
        }

        /// <summary>
        /// Draws the outline of each visible end part from the member end to its cut point, then a
        /// zigzag cut mark at that cut point. The stationing marks are drawn last.
        /// </summary>
        internal void DrawCutMemberScene(SvgScene scene, MelnoVex.Results.AnchorageSectionResultVm anchorageResult, CutSettings cutSettings, bool drawBoundary)
        {
            double height = cutSettings.Height;
            if (cutSettings.DrawLeftPart)
            {
                // The corners of the left part run from x = 0 to LeftCutPoint and from y = 0 to
                // Height, listed from the cut's top edge around to the cut's bottom edge.
                List<Point2D> points = new List<Point2D>()
                {
                    CreatePoint2D(cutSettings, cutSettings.LeftCutPoint, height),
                    CreatePoint2D(cutSettings, 0.0, height),
                    CreatePoint2D(cutSettings, 0.0, 0.0),
                    CreatePoint2D(cutSettings, cutSettings.LeftCutPoint, 0.0)
                };
                // The outline is optional, but the cut mark is always drawn for a visible part, so
                // a shortened member is still shown as cut.
                if (drawBoundary) scene.CreatePolyLine(points, new SvgClassSettingsPolyLine(ClassValue.dimensionLine, settings.BoundaryPen.StrokeColor, settings.BoundaryPen.StrokeWidth), true, 0);
                DrawCutLines(scene, cutSettings, cutSettings.LeftCutPoint);
            }
            if (cutSettings.DrawRigthPart)
            {
                // The right part spans from RightCutPoint to MemberLength. Its corners start at
                // the cut's bottom edge.
                List<Point2D> points = new List<Point2D>()
                {
                    CreatePoint2D(cutSettings, cutSettings.RightCutPoint, 0.0),
                    CreatePoint2D(cutSettings, cutSettings.MemberLength, 0.0),
                    CreatePoint2D(cutSettings, cutSettings.MemberLength, height),
                    CreatePoint2D(cutSettings, cutSettings.RightCutPoint,height)
                };
                if (drawBoundary) scene.CreatePolyLine(points, new SvgClassSettingsPolyLine(ClassValue.dimensionLine, settings.BoundaryPen.StrokeColor, settings.BoundaryPen.StrokeWidth), true, 0);
                DrawCutLines(scene, cutSettings, cutSettings.RightCutPoint);
            }
            // Called whichever parts are visible. DrawStationings itself drops the stations that
            // fall on a hidden part or in the removed span.
            DrawStationings(scene, anchorageResult, cutSettings);
        }

        internal Point2D CreatePoint2D(CutSettings cutSetting, double x, double y)
        {
            // When the left part is drawn, x keeps its member coordinate, so with both parts
            // visible the removed span stays as empty space between them. When only the right part
            // is drawn, x is shifted by -RightCutPoint, so the right part starts at 0. Example:
            // RightCutPoint 14, x 17 gives 3.
            return new Point2D(cutSetting.DrawLeftPart ? x : x - cutSetting.RightCutPoint, y);
        }

        /// <summary>
        /// Draw planned stationings on cut scene.
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="anchorageResult"></param>
        /// <param name="cutSettings"></param>
        internal void DrawStationings(SvgScene scene, MelnoVex.Results.AnchorageSectionResultVm anchorageResult, CutSettings cutSettings)
        {
            //Draw stationings
            double height = cutSettings.Height;
            double stationingLineLenght = GetStationingLineLength(height);
            SvgCustomText.ETextAlignments alignment = SvgCustomText.ETextAlignments.Top;

            foreach (double stationing in anchorageResult.Stationing)
            {
                // A station is drawn if it lies in [0, LeftCutPoint) while the left part is shown,
                // or in (RightCutPoint, MemberLength] while the right part is shown (tolerance
                // 1e-6). Example: cuts 6 and 14, length 20: stations 3 and 20 are drawn, while 10
                // and 14 are skipped.
                if (Numeric.IsMoreOrEqual(stationing, 0, 1e-06) && Numeric.IsLess(stationing, cutSettings.LeftCutPoint, 1e-06) && cutSettings.DrawLeftPart ||
                    Numeric.IsMore(stationing, cutSettings.RightCutPoint, 1e-06) && Numeric.IsLessOrEqual(stationing, cutSettings.MemberLength, 1e-06) && cutSettings.DrawRigthPart)
                {
                    DrawStationingLine(scene, cutSettings, stationing, stationingLineLenght, settings.BoundaryPen.StrokeColor, settings.BoundaryPen.StrokeWidth);
                    // The label is anchored at the foot of the station on the member's bottom edge
                    // (y = 0).
                    Point2D stationingPos = CreatePoint2D(cutSettings, stationing, 0.0);
                    // The number is formatted through the presentation of variable L0, so units
                    // and rounding follow that variable.
                    VALTETIAStringNumber strStationing = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.L0), stationing), EPresentedStrings.Value);
                    scene.CreateISvgText(strStationing, stationingPos, new TextProperties(new SvgClassSettingsText(ClassValue.localAxis, settings.FontSize * 0.8f, settings.BoundaryPen.StrokeColor), alignment, true, 0.5f, -90.0), true);
                }
            }
        }

        internal void DrawCutLines(SvgScene scene, CutSettings cutSettings, double cutPoint)
        {
            double height = cutSettings.Height;
            // The zigzag size scales with the member height. Example: height 1 and _cutLengthCoeff
            // 0.2 give halfCutLength 0.2. The mark then jogs to x - 0.2 at y 0.95 and to x + 0.2
            // at y 1.05, between straight runs ending at y 0.9 and resuming at y 1.1.
            double halfCutLength = height * _cutLengthCoeff;
            // The polyline starts as deep below the member as the stationing lines do. It ends at
            // (_stressScaleCoff + _addStationingCoeff) × height, so the cut mark also crosses the
            // stress-graph area drawn above the member.
            List<Point2D> points = new List<Point2D>()
            {
                CreatePoint2D(cutSettings, cutPoint, -_addStationingCoeff * height),
                CreatePoint2D(cutSettings,cutPoint, height - halfCutLength / 2.0),
                CreatePoint2D(cutSettings,cutPoint + -halfCutLength, height - halfCutLength / 4.0),
                CreatePoint2D(cutSettings,cutPoint + halfCutLength, height + halfCutLength / 4.0),
                CreatePoint2D(cutSettings,cutPoint, height + halfCutLength / 2.0),
                CreatePoint2D(cutSettings,cutPoint, (_stressScaleCoff + _addStationingCoeff) * height),
            };
            // The colour and the 0.5 width are fixed here and do not come from settings, unlike
            // the outline pen.
            Color color= Color.DimGray;
            scene.CreatePolyLine(points, new SvgClassSettingsPolyLine(ClassValue.dimensionLine, color, 0.5f), true, 0);
        }

        /// <summary>
        /// Get points cut beam to save lentgh beam. 
        /// </summary>
        /// <param name="tendonExtrDiagram"></param>
        /// <param name="memberLength"></param>
        /// <returns></returns>
        private void GetPointsCutMember(MelnoVex.Results.TendonStressDiagramExtremeDiagramVm tendonExtrDiagram, double memberLength, ref double leftPoint, ref double rightPoint)
        {
            //Description: Get points of cut member to cut results.
            //Parameter:   tendonExtrDiagram - extreme tendon diagram
            //             memberLength - member length
            // Result:     left and right cut point 

            double leftPointMax = tendonExtrDiagram.Points.Where(c => Numeric.IsLessOrEqual(c.Position, memberLength / 2.0, 1e-06)).Max(c => c.Position);
            // leftPointMax is the largest diagram position at or before midspan, and rightPointMin
            // is the smallest at or after it. Max and Min throw if one half has no point. A point
            // exactly at midspan makes both values equal, so the gap is 0.
            double rightPointMin = tendonExtrDiagram.Points.Where(c => Numeric.IsMoreOrEqual(c.Position, memberLength / 2.0, 1e-06)).Min(c => c.Position);
            // The member is cut only when the gap between the two middle points is at least a
            // fifth of its length. Otherwise leftPoint and rightPoint keep whatever values the
            // caller passed in.
            if (Numeric.IsMoreOrEqual(rightPointMin - leftPointMax, memberLength / 5.0, 1e-06))
            {
                double beamEliminetcoeff = 0.5; // part of the beam for eliminate
                // Each cut point moves half a margin into the gap. Example: length 20 with middle
                // points at 4 and 16 (gap 12 ≥ 4) gives leftPoint 4 × 1.5 = 6 and rightPoint 16 -
                // (20 - 16) × 0.5 = 14.
                leftPoint = leftPointMax * (1 + beamEliminetcoeff);
                rightPoint = rightPointMin - (memberLength - rightPointMin) * beamEliminetcoeff;
            }
        }

        /// <summary>
        /// Draw tendon graph with limit stress and stress cut member
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="tendonExtrDiagram"></param>
        /// <param name="tendonDiagram"></param>
        /// <param name="limitStressSettings"></param>
        /// <param name="cutSettings"></param>
        /// <param name="forULS"></param>
        internal void DrawTendonLimitStress(SvgScene scene, MelnoVex.Results.TendonStressDiagramExtremeDiagramVm tendonExtrDiagram, MelnoVex.Results.TendonStressDiagramsVm tendonDiagram, LimitStressSettings limitStressSettings, CutSettings cutSettings, bool forULS)
        {
            // Max throws on an empty point list. A peak stress of zero is read as "no stresses
            // stored" and draws nothing, not even dimension lines.
            double maxTendonStress = tendonExtrDiagram.Points.Max(c => c.SigmaPd);
            if (Numeric.IsZero(maxTendonStress, 1e-06))
            {
                //older version don't have stresses in resultfile => stress = 0 => don't draw
                return;
            }

            SvgCustomText.ETextAlignments alignment = SvgCustomText.ETextAlignments.Top;
            // This list is filled by the first DrawCutMemberTendonLimitStress call, because that
            // call appends to the list it receives. It is later handed to the dimension-line
            // drawing.
            List<Tuple<double, double>> pointsStressFirstDiagram = new List<Tuple<double, double>>();

            List<double> pattern= null;
            List<Tuple<double, double>> pointsStressSecondDiagram = null;
            // With a second diagram, the first one is drawn dashed (pattern 0.1), without axis or
            // label, and the second one is drawn solid with both. With no second diagram, the
            // first is drawn solid with axis and label.
            if (tendonExtrDiagram.PointsSecondDiagram != null)
            {
                pattern = new List<double>() { 0.1 }; 
                pointsStressSecondDiagram = new List<Tuple<double, double>>();
            }

            // One TendonGraphSettings instance serves both diagrams. Only its Label flag is
            // changed between the two calls.
            TendonGraphSettings tendonGraphSettingsFirstDiagram = new TendonGraphSettings(cutSettings.StressScale, _tendonStressColor, true, alignment, 1f);
            // These writes to cutSettings outlive this method. On either path it returns with
            // DrawAxis true and LineTypeDash null.
            cutSettings.DrawAxis = tendonExtrDiagram.PointsSecondDiagram == null;
            cutSettings.LineTypeDash = pattern;
            tendonGraphSettingsFirstDiagram.Label = tendonExtrDiagram.PointsSecondDiagram == null;
            // The tendon diagram is passed as null here, so no overhang line or overhang dimension
            // is drawn for the first diagram.
            DrawCutMemberTendonLimitStress(scene, null, tendonExtrDiagram.Points, cutSettings, tendonGraphSettingsFirstDiagram, limitStressSettings, pointsStressFirstDiagram);

            if (tendonExtrDiagram.PointsSecondDiagram != null)
            {
                //If exists second diagram then draw it too.
                cutSettings.DrawAxis = true;
                cutSettings.LineTypeDash = null;
                tendonGraphSettingsFirstDiagram.Label = true;
                // This second call stores new cut-point lists in cutSettings, replacing the ones
                // from the first diagram. It is also the only call that passes tendonDiagram, so
                // overhangs appear with this diagram.
                DrawCutMemberTendonLimitStress(scene, tendonDiagram, tendonExtrDiagram.PointsSecondDiagram, cutSettings, tendonGraphSettingsFirstDiagram, limitStressSettings, pointsStressSecondDiagram);
            }
            // The dimension lines are placed using the first diagram's points, even when a second
            // diagram was drawn.
            DrawTendonLimitStressDimLines(scene, tendonDiagram, forULS, pointsStressFirstDiagram, cutSettings);
        }

        /// <summary>
        /// Draw tendon limit stress.
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="pointsStress">Points</param>
        /// <param name="positionOnMember">Position on member</param>
        /// <param name="limitTendonStress">Limit tendon stress</param>
        /// <param name="cutSettings">Cut setting.</param>
        /// <param name="tendonGraphSettings">Tendon graph settings</param>
        internal void DrawTendonLimitStressAtPosition(SvgScene scene, List<Tuple<double, double>> pointsStress, double positionOnMember, double limitTendonStress, CutSettings cutSettings, TendonGraphSettings tendonGraphSettings)
        {
            // The marker needs labels enabled, at least one point and a limit that is not NaN.
            if (tendonGraphSettings.Label && pointsStress.Count > 0 && !double.IsNaN(limitTendonStress))
            {
                double position = positionOnMember;
                // The limit position must lie between the first and last point of this half. The
                // ends are read by index, so the check relies on the points being in ascending
                // position order.
                if ((Numeric.IsMoreOrEqual(position, pointsStress[0].Item1, 1e-06) &&
                        Numeric.IsLessOrEqual(position, pointsStress[pointsStress.Count - 1].Item1, 1e-06)))
                {
                    // A dashed vertical line rises from the member axis to the limit stress scaled
                    // by the graph's Scale, and the label sits at its top.
                    Point2D lineEnd = CreatePoint2D(cutSettings, position, limitTendonStress * tendonGraphSettings.Scale);
                    List<double> pattern = new List<double>() { 0.05 }; 
                    scene.CreateLine(CreatePoint2D(cutSettings, position, 0.0), lineEnd, new SvgClassSettingsLine(ClassValue.localAxis, tendonGraphSettings.Color, 1f, pattern));
                    // The limit stress is wrapped in a result object only to reuse its formatted
                    // stress text for variable SigmaP. The other constructor values are zeros.
                    MelnoVex.Results.StrainStressResultPreTendonVM tendonStrength = new MelnoVex.Results.StrainStressResultPreTendonVM(0.0, limitTendonStress, 0.0, 0.0, new Point2D(), 0, 0);
                    scene.CreateISvgText(tendonStrength.PresentedStress(settings.GetPresentedStringSetting, variables, EnumVariable.SigmaP), lineEnd, new TextProperties(new SvgClassSettingsText(ClassValue.localAxis, settings.FontSize * tendonGraphSettings.FontSizeScale, tendonGraphSettings.Color), tendonGraphSettings.Alignment, true, 0.5f, -90.0), true);
                }
            }
        }

        /// <summary>
        /// Draw tendon limit stress dimensioning lines.
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="tendonDiagram"></param>
        /// <param name="forULS">Draw limit tendon stress dim lines for ULS or for SLS</param>
        /// <param name="cutSettings"></param>
        /// <param name="pointsStress"></param>
        internal void DrawTendonLimitStressDimLines(SvgScene scene, MelnoVex.Results.TendonStressDiagramsVm tendonDiagram, bool forULS, List<Tuple<double, double>> pointsStress, CutSettings cutSettings)
        {
            //Description: Draw limit tendon stress dimensioning linies for prestress.
            if (forULS) DrawUlsTendonLimitStressDimLines(scene, tendonDiagram, pointsStress, cutSettings);
            else DrawSlsTendonLimitStressDimLines(scene, tendonDiagram, pointsStress, cutSettings);
        }

        /// <summary>
        /// Draw limit tendon stress dimensioning lines for SLS
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="tendonDiagram"></param>
        /// <param name="pointsStress"></param>
        /// <param name="cutSettings"></param>
        internal void DrawSlsTendonLimitStressDimLines(SvgScene scene, MelnoVex.Results.TendonStressDiagramsVm tendonDiagram, List<Tuple<double, double>> pointsStress, CutSettings cutSettings)
        {
            double memberLength = cutSettings.MemberLength;

            // Only points strictly between the two debonded lengths are kept. Example: length 20,
            // DebondLengthBeg 1, DebondLengthEnd 2 keeps positions in (1, 18).
            List<Tuple<double, double>> pointsStressTrans = new List<Tuple<double, double>>(pointsStress.Where(c => Numeric.IsMore(c.Item1, tendonDiagram.DebondLengthBeg, 1e-06) && Numeric.IsLess(c.Item1, memberLength - tendonDiagram.DebondLengthEnd, 1e-06)));
            // Write dimensionings lines only on the first extreme tendon diagram.

            EnumVariable transVariable = GetSlsDimVariable(tendonDiagram);
            //Write dimensionings lines on the debonded length
            DrawTransDimLine(scene, cutSettings, ref pointsStressTrans, tendonDiagram.DebondLengthBeg, true, transVariable, cutSettings.DrawLeftPart);
            // The list is passed by ref, so this end-side call sees whatever list the start-side
            // call left in pointsStressTrans.
            DrawTransDimLine(scene, cutSettings, ref pointsStressTrans, tendonDiagram.DebondLengthEnd, false, transVariable, cutSettings.DrawRigthPart);
        }

        /// <summary>
        /// Draw limit tendon stress dimensioning lines for ULS
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="tendonDiagram"></param>
        /// <param name="pointsStress"></param>
        /// <param name="cutSettings"></param>
        internal void DrawUlsTendonLimitStressDimLines(SvgScene scene, MelnoVex.Results.TendonStressDiagramsVm tendonDiagram, List<Tuple<double, double>> pointsStress, CutSettings cutSettings)
        {
            double height = cutSettings.Height;
            double memberLength = cutSettings.MemberLength;
            double stationingLineLenght = GetStationingLineLength(height);

            // Same filtering as the SLS case: the list holds only points strictly inside the
            // bonded region, and it is shared by ref across all DrawTransDimLine calls below.
            List<Tuple<double, double>> pointsStressTrans = new List<Tuple<double, double>>(pointsStress.Where(c => Numeric.IsMore(c.Item1, tendonDiagram.DebondLengthBeg, 1e-06) && Numeric.IsLess(c.Item1, memberLength - tendonDiagram.DebondLengthEnd, 1e-06)));
            // Write dimensionings lines only on the first extreme tendon diagram.

            double position;
            EnumVariable variable;

            // A start-side transfer dimension is drawn for a transfer-length anchorage type. It is
            // also drawn for a crack-length type, but only when the crack position differs from
            // the debonded length (tolerance 1e-6).
            if (tendonDiagram.TransLengthTypeBeg == MelnoVex.Results.TendonAnchorageType.TransLength || (tendonDiagram.TransLengthTypeBeg == MelnoVex.Results.TendonAnchorageType.CrackLength && !Numeric.AreEquals(tendonDiagram.DebondLengthBeg, tendonDiagram.CrackPosOnMemberBeg, 1e-06)))
            {
                EnumVariable transVariable = GetFirstPointTendonDiagramVariable(tendonDiagram, tendonDiagram.TransLengthTypeBeg);
                DrawTransDimLine(scene, cutSettings, ref pointsStressTrans, tendonDiagram.DebondLengthBeg, true, transVariable, cutSettings.DrawLeftPart);
            }

            // The same rule applies at the end, using the end-side type, debonded length and crack
            // position.
            if (tendonDiagram.TransLengthTypeEnd == MelnoVex.Results.TendonAnchorageType.TransLength || (tendonDiagram.TransLengthTypeEnd == MelnoVex.Results.TendonAnchorageType.CrackLength && !Numeric.AreEquals(tendonDiagram.DebondLengthEnd, tendonDiagram.CrackPosOnMemberEnd, 1e-06)))
            {
                EnumVariable transVariable = GetFirstPointTendonDiagramVariable(tendonDiagram, tendonDiagram.TransLengthTypeEnd);
                DrawTransDimLine(scene, cutSettings, ref pointsStressTrans, tendonDiagram.DebondLengthEnd, false, transVariable, cutSettings.DrawRigthPart);
            }

            //Only when variable or max position on member is set
            position = 0.0;
            // position and variable are reset before the left query. They are not reset before the
            // right query, so the right call receives whatever the left query left in them.
            variable = EnumVariable.ES1;
            //Draw dimensioning lines on the developed length
            //Left part of tendon graph.                
            if (GetTendonDiagramDimPosition(tendonDiagram, true, ref position, ref variable) &&
                (cutSettings.DrawLeftPart))
            {
                // On the left, position is measured from the member start. The dimension runs from
                // the debonded length to that position, and a stationing line marks the position.
                DrawDimLine(scene, cutSettings, tendonDiagram.DebondLengthBeg, position, variable);
                DrawStationingLine(scene, cutSettings, position, stationingLineLenght, Color.DimGray, 1);
            }

            // On the right, position is measured from the member end and mirrored. Example: length
            // 20, position 3, DebondLengthEnd 1 gives a dimension from 17 to 19 and a stationing
            // line at 17.
            if (GetTendonDiagramDimPosition(tendonDiagram, false, ref position, ref variable) &&
                (cutSettings.DrawRigthPart))
            {
                //right part of tendon graph. 
                DrawDimLine(scene, cutSettings, memberLength - position, memberLength - tendonDiagram.DebondLengthEnd, variable);
                DrawStationingLine(scene, cutSettings, memberLength - position, stationingLineLenght, Color.DimGray, 1);
            }

            // A third set of transfer dimensions, labelled with the last-point variable, is drawn
            // on both sides whatever the anchorage types are.
            variable = GetLastPointTendonDiagramVariable(tendonDiagram);
            //Write dimensionings lines on the debonded length
            DrawTransDimLine(scene, cutSettings, ref pointsStressTrans, tendonDiagram.DebondLengthBeg, true, variable, cutSettings.DrawLeftPart);
            DrawTransDimLine(scene, cutSettings, ref pointsStressTrans, tendonDiagram.DebondLengthEnd, false, variable, cutSettings.DrawRigthPart);
        }

        /// <summary>
        /// Draw beam axis on cut graph.
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="leftPoint"></param>
        /// <param name="rightPoint"></param>
        /// <param name="sigmaAxisPoint"></param>
        /// <param name="maxSigma"></param>
        internal void DrawBeamAxisCut(SvgScene scene, double leftPoint, double rightPoint, double sigmaAxisPoint, double maxSigma, CutSettings cutSettings, EnumVariable sigmaPdVariable = EnumVariable.SigmaPd)
        {
            // Lets DrawTendonLimitStress suppress the axis for a dashed first diagram that lies
            // under a second one.
            if (!cutSettings.DrawAxis) return;

            // The axis extends past each end by a twentieth of the drawn range. Example: 0 to 6
            // gives a margin of 0.3 on each side.
            double intervalPointCut = (rightPoint - leftPoint) / 20.0;
            // NaN means only the horizontal x axis is drawn, with no stress label.
            if (double.IsNaN(sigmaAxisPoint))
                scene.CreateSingleAxis(CreatePoint2D(cutSettings, leftPoint - intervalPointCut, 0), CreatePoint2D(cutSettings, rightPoint + intervalPointCut, 0), true, new VALTETIAStringDoesNotTranslate("x"), new TextProperties(new SvgClassSettingsText(ClassValue.localAxis, 0.3f, default), SvgCustomText.ETextAlignments.MiddleVertical, false, 0, 0), ClassValue.localAxis);
            else
            {
                // Otherwise a vertical stress axis is placed at sigmaAxisPoint, reaching maxSigma
                // × StressScale plus the same margin. It is labelled with maxSigma formatted
                // through sigmaPdVariable.
                VALTETIAStringNumber strMaxSigma = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(sigmaPdVariable), maxSigma), EPresentedStrings.Value);
                scene.CreateAxis(CreatePoint2D(cutSettings, leftPoint - intervalPointCut, 0), CreatePoint2D(cutSettings, rightPoint + intervalPointCut, maxSigma * cutSettings.StressScale + intervalPointCut), CreatePoint2D(cutSettings, sigmaAxisPoint, 0), true, new VALTETIAStringDoesNotTranslate("x"), strMaxSigma, new TextProperties(new SvgClassSettingsText(ClassValue.localAxis, 0.3f, Color.Black), SvgCustomText.ETextAlignments.MiddleVertical, true,0.5f, 0), ClassValue.localAxis);
            }
        }

        /// <summary>
        /// Draw cut member tendon limit stress.
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="tendonDiagram">Tendon diagram to get extra information.</param>
        /// <param name="tendonDiagramPoints">Tendon diagram points</param>
        /// <param name="cutSettings">Settings for cut member</param>
        /// <param name="tendonGraphSettings">Settings for tendon graph</param>
        /// <param name="limitStressSettings">Settings for limit stress line</param>
        /// <param name="pointsStress">Tendon stress point on beam</param>
        internal void DrawCutMemberTendonLimitStress(SvgScene scene, MelnoVex.Results.TendonStressDiagramsVm tendonDiagram, List<MelnoVex.Results.TendonStressDiagramPointVm> tendonDiagramPoints, CutSettings cutSettings, TendonGraphSettings tendonGraphSettings, LimitStressSettings limitStressSettings, List<Tuple<double, double>> pointsStress)
        {
            // Get points
            foreach (MelnoVex.Results.TendonStressDiagramPointVm pointStress in tendonDiagramPoints)
            {
                // The points are appended to the caller's list, so the caller can still use them
                // after the drawing, as DrawTendonLimitStress does for dimension lines.
                pointsStress.Add(new Tuple<double, double>(pointStress.Position, pointStress.SigmaPd));
            }

            // Cut diagram
            List<Tuple<double, double>> pointsStressLeft = pointsStress.Where(c => Numeric.IsLess(c.Item1, cutSettings.LeftCutPoint, 1e-06)).ToList();
            // Points strictly before LeftCutPoint form the left half and points strictly after
            // RightCutPoint form the right half. Points in the removed span, and any point exactly
            // on a cut point, are dropped.
            List<Tuple<double, double>> pointsStressRight = pointsStress.Where(c => Numeric.IsMore(c.Item1, cutSettings.RightCutPoint, 1e-06)).ToList();
            //Beam is cut correctly
            if (pointsStressLeft.Any() && pointsStressRight.Any() && !Numeric.IsZero(pointsStressRight[0].Item1 - pointsStressLeft[pointsStressLeft.Count - 1].Item1, 1e-06))
            {
                // Drawing needs both halves non-empty and different positions for the last left
                // and first right points. Otherwise the slope in the interpolation would divide by
                // zero. If the condition fails, nothing is drawn and the lists already stored in
                // cutSettings are left as they were.
                cutSettings.SetCutPointsStress(pointsStressLeft, pointsStressRight);
                DrawCutMemberTendonLimitStress(scene, tendonDiagram, cutSettings, tendonGraphSettings, limitStressSettings);
            }
        }

        /// <summary>
        /// Draw cut member tendon limit stress.
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="tendonDiagram">Tendon diagram to get extra information.</param>
        /// <param name="cutSettings">Settings for cut member</param>
        /// <param name="tendonGraphSettings">Settings for tendon graph</param>
        /// <param name="limitStressSettings">Settings for limit stress line</param>
        internal void DrawCutMemberTendonLimitStress(SvgScene scene, MelnoVex.Results.TendonStressDiagramsVm tendonDiagram, CutSettings cutSettings, TendonGraphSettings tendonGraphSettings, LimitStressSettings limitStressSettings)
        {
            // These are the lists stored by SetCutPointsStress. They are read and changed in
            // place.
            List<Tuple<double, double>> pointsStressLeft = cutSettings.LeftPointsStress;
            List<Tuple<double, double>> pointsStressRight = cutSettings.RightPointsStress;
            if (pointsStressLeft == null || pointsStressRight == null) return;

            // Recalculation points of cut
            Tuple<double, double> leftCutPoint = pointsStressLeft[pointsStressLeft.Count - 1];
            Tuple<double, double> rightCutPoint = pointsStressRight[0];
            // The stress at each cut point is linearly interpolated between the last left point
            // and the first right point. Example: (4, 1200) and (16, 1400) with cuts at 6 and 14
            // give 1200 + 200/12 × 2 ≈ 1233.3 and 1200 + 200/12 × 10 ≈ 1366.7.
            double sigmaLeft = leftCutPoint.Item2 + (rightCutPoint.Item2 - leftCutPoint.Item2) / (rightCutPoint.Item1 - leftCutPoint.Item1) * (cutSettings.LeftCutPoint - leftCutPoint.Item1);
            double sigmaRight = leftCutPoint.Item2 + (rightCutPoint.Item2 - leftCutPoint.Item2) / (rightCutPoint.Item1 - leftCutPoint.Item1) * (cutSettings.RightCutPoint - leftCutPoint.Item1);

            //Add cut points.
            pointsStressLeft.Add(new Tuple<double, double>(cutSettings.LeftCutPoint, sigmaLeft));
            // The interpolated points are added to the stored lists themselves. The left half now
            // ends, and the right half starts, exactly at its cut point.
            pointsStressRight.Insert(0, new Tuple<double, double>(cutSettings.RightCutPoint, sigmaRight));

            if (cutSettings.DrawLeftPart)
            {
                // The left axis starts at the first diagram point and is extended back by any
                // overhang below.
                double beamAxisPointBeg = pointsStressLeft[0].Item1;
                CreateTendonGraph(scene, cutSettings, pointsStressLeft, cutSettings.LineTypeDash, EnumVariable.SigmaEs1, tendonGraphSettings);
                DrawTendonLimitStressAtPosition(scene, pointsStressLeft, limitStressSettings.PositionOnMember, limitStressSettings.TendonLimitStress, cutSettings, tendonGraphSettings);

                // Add overhang
                if (tendonDiagram != null && Numeric.IsMore(tendonDiagram.OverhangLengthBeg, 0, 1e-06))
                {
                    Tuple<double, double> firstPointStress = pointsStressLeft[0];
                    // The overhang is drawn as a thin dashed line from zero stress at the overhang
                    // start up to the first point's stress, followed by its dimension.
                    scene.CreateLine(CreatePoint2D(cutSettings, firstPointStress.Item1 - tendonDiagram.OverhangLengthBeg, 0), CreatePoint2D(cutSettings, firstPointStress.Item1, firstPointStress.Item2 * tendonGraphSettings.Scale), new SvgClassSettingsLine(ClassValue.localAxis, tendonGraphSettings.Color, 0.5f, new List<double>() { 0.1 }));
                    DrawDimLine(scene, cutSettings, firstPointStress.Item1 - tendonDiagram.OverhangLengthBeg, firstPointStress.Item1, GetOvehangVariable(tendonDiagram));
                    beamAxisPointBeg -= tendonDiagram.OverhangLengthBeg;
                }
                // The left stress axis stands at position 0 and is labelled with the interpolated
                // stress at the left cut.
                DrawBeamAxisCut(scene, beamAxisPointBeg, pointsStressLeft[pointsStressLeft.Count - 1].Item1, 0, pointsStressLeft[pointsStressLeft.Count - 1].Item2, cutSettings, EnumVariable.SigmaPd);
            }
            if (cutSettings.DrawRigthPart)
            {
                // The right axis ends at the last diagram point and is extended by any overhang at
                // the end.
                double beamAxisPointEnd = pointsStressRight[pointsStressRight.Count - 1].Item1;
                CreateTendonGraph(scene, cutSettings, pointsStressRight, cutSettings.LineTypeDash, EnumVariable.SigmaEs1, tendonGraphSettings);
                DrawTendonLimitStressAtPosition(scene, pointsStressRight, limitStressSettings.PositionOnMember, limitStressSettings.TendonLimitStress, cutSettings, tendonGraphSettings);

                // Add overhang
                if (tendonDiagram != null && Numeric.IsMore(tendonDiagram.OverhangLengthEnd, 0, 1e-06))
                {
                    Tuple<double, double> lastPointStress = pointsStressRight[pointsStressRight.Count - 1];
                    // The end overhang mirrors the start one: a line from the last point's stress
                    // down to zero at the overhang end.
                    scene.CreateLine(CreatePoint2D(cutSettings, lastPointStress.Item1, lastPointStress.Item2 * tendonGraphSettings.Scale), CreatePoint2D(cutSettings, lastPointStress.Item1 + tendonDiagram.OverhangLengthEnd, 0), new SvgClassSettingsLine(ClassValue.localAxis, tendonGraphSettings.Color, 0.5f, new List<double>() { 0.1 }));
                    DrawDimLine(scene, cutSettings, lastPointStress.Item1, lastPointStress.Item1 + tendonDiagram.OverhangLengthEnd, GetOvehangVariable(tendonDiagram));
                    beamAxisPointEnd += tendonDiagram.OverhangLengthEnd;
                }
                // When the left part is also drawn, NaN leaves the right part with a plain x axis.
                // When only the right part is shown, a stress axis is placed at the last point and
                // labelled with the interpolated stress at the right cut.
                DrawBeamAxisCut(scene, pointsStressRight[0].Item1, beamAxisPointEnd, cutSettings.DrawLeftPart? double.NaN: pointsStressRight[pointsStressRight.Count - 1].Item1, pointsStressRight[0].Item2, cutSettings, EnumVariable.SigmaPd);
            }
        }

        /// <summary>
        /// Chooses CoeffLpt1 according to the concrete diagram type: the two EC types read their
        /// own property, AASHTO gives 0, and any other type throws NotSupportedException.
        /// </summary>
        private double GetCoeffLpt1(MelnoVex.Results.TendonStressDiagramsVm tendonDiagram)
        {
            if (tendonDiagram is MelnoVex.Results.TendonStressDiagramsVmEC2)
            {
                return (tendonDiagram as MelnoVex.Results.TendonStressDiagramsVmEC2).CoeffLpt1;
            }
            else if (tendonDiagram is MelnoVex.Results.TendonStressDiagramsVmEC23)
            {
                return (tendonDiagram as MelnoVex.Results.TendonStressDiagramsVmEC23).CoeffLpt1;
            }
            else if (tendonDiagram is MelnoVex.Results.TendonStressDiagramsVmAashto)
            {
                return 0.0;
            }
            else throw new NotSupportedException();
        }

        /// <summary>
        /// Same type dispatch as GetCoeffLpt1, but reading CoeffLpt2. The AASHTO 0 makes
        /// GetTendonStressDiagram's end zones equal the debonded lengths.
        /// </summary>
        private double GetCoeffLpt2(MelnoVex.Results.TendonStressDiagramsVm tendonDiagram)
        {
            if (tendonDiagram is MelnoVex.Results.TendonStressDiagramsVmEC2)
            {
                return (tendonDiagram as MelnoVex.Results.TendonStressDiagramsVmEC2).CoeffLpt2;
            }
            else if (tendonDiagram is MelnoVex.Results.TendonStressDiagramsVmEC23)
            {
                return (tendonDiagram as MelnoVex.Results.TendonStressDiagramsVmEC23).CoeffLpt2;
            }
            else if (tendonDiagram is MelnoVex.Results.TendonStressDiagramsVmAashto)
            {
                //In overhang doesn't exists position of 2500 MPa stress
                return 0.0;
            }
            else throw new NotSupportedException();
        }

        /// <summary>
        /// Picks the label variable for overhang dimensions: UST1 for both EC types, H for AASHTO.
        /// Any other type throws NotSupportedException.
        /// </summary>
        private EnumVariable GetOvehangVariable(MelnoVex.Results.TendonStressDiagramsVm tendonDiagram)
        {
            if (tendonDiagram is MelnoVex.Results.TendonStressDiagramsVmEC2)
            {
                return EnumVariable.UST1;
            }
            else if (tendonDiagram is MelnoVex.Results.TendonStressDiagramsVmEC23)
            {
                return EnumVariable.UST1;
            }
            else if (tendonDiagram is MelnoVex.Results.TendonStressDiagramsVmAashto)
            {
                return EnumVariable.H;

            }
            else throw new NotSupportedException();
        }
    }
}
