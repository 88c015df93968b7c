/*
 * Builds the SVG figures for one tendon's anchorage result. There are two kinds: a limit-stress
 * diagram and a tendon stress diagram along the member. Each figure gets its own scene of a single
 * SvgCreator. CheckResultsImages picks the figures that apply from the design-code-specific result
 * type. CreateCutSettings then derives one CutSettings object that both figures share: cut
 * positions that shorten the member drawing, member length and height, a stress scale, and flags
 * for which side the anchorage lies on. Cut positions and the stress scale come only from the
 * requested diagrams and are combined so that both fit. The stress figure keeps the points on one
 * side of a cut, interpolates a point at the cut, and pads zero-stress points over the debonded
 * length and the member end.
 */
using MelnoVex.Document;
using MelnoVex.Document.AASHTO;
using MelnoVex.Results;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex
{
    public partial class ResultSceneCreator
    {
        Matrix3D matrix3D;        
        protected readonly PresentationSettings settings;
        private readonly ResultSceneCreator.EChapter _chapter;
        protected readonly Variables variables;
        protected readonly MelnoVex.Document.Logger logger;
        /// <summary>
        /// This and presSetting are handed to every SvgCreator built in this code.
        /// </summary>
        protected readonly MelnoVex.PictureHandler documentPicturesDictionary;
        protected readonly MelnoVex.Document.DocumentSettings presSetting;

        /// <summary>
        /// Figures are chosen first and the cut settings are computed once. One scene is then
        /// filled per figure, and a single Create call follows at the end.
        /// </summary>
        public void CreateTendonAnchorageResultsImage(SvgCreatorSetting svgCreatorSetting, AnchorageSectionResultVm anchorageResult, int tendonId, int ownerId, int extremIndex, bool forULS)
        {
            // Both flags must start false, because CheckResultsImages can return early without
            // assigning them when an extreme or tendon result is missing.
            bool tendonLimitsImage = false;
            bool tendonStressesImage = false;
            CheckResultsImages(anchorageResult, extremIndex, tendonId, ownerId, ref tendonLimitsImage, ref tendonStressesImage);
            if (!tendonLimitsImage && !tendonStressesImage)
                return;
         
            SvgCreator creator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary);
            // CutSettings may be null here when the cut points are NaN; both images then draw nothing.
            CutSettings cutSettings = CreateCutSettings(anchorageResult, tendonId, ownerId, extremIndex, forULS, tendonLimitsImage, tendonStressesImage);
            int sceneCount = 0;
            if (tendonLimitsImage)
            {
                // The post-increment gives the limit scene index 0 and moves the counter. A
                // following stress scene therefore gets 1, while a stress scene drawn alone gets
                // 0.
                SvgScene scene = creator.CreateScene(0,sceneCount++);              
                CreateTendonLimitStressImage(scene, anchorageResult, cutSettings, tendonId, ownerId, extremIndex, forULS);
            }
            if (tendonStressesImage)
            {
                SvgScene scene = creator.CreateScene(0, sceneCount);              
                CreateTendonStressesImage(scene, anchorageResult, cutSettings, tendonId, ownerId, extremIndex);
            }
            creator.Create();
        }

        /// <summary>
        /// Returns null when either cut position is NaN, meaning no requested diagram produced a
        /// cut. Member length is the largest stationing value. Height is derived from length and
        /// cuts, and the stress scale from height and the largest stress of the requested diagrams.
        /// </summary>
        internal CutSettings CreateCutSettings(AnchorageSectionResultVm anchorageResult, int tendonId, int ownerId, int extremIndex, bool forULS, bool tendonLimitsImage, bool tendonStressesImage)
        {
            Tuple<double, double> cutPoints = GetCutMemberPositions(anchorageResult, tendonId, ownerId, extremIndex, forULS, tendonLimitsImage, tendonStressesImage);
            if (cutPoints == null || double.IsNaN(cutPoints.Item1) || double.IsNaN(cutPoints.Item2))
                return null;
        
            double maxStress = GetMaxStress(anchorageResult, tendonId, ownerId, extremIndex, forULS, tendonLimitsImage, tendonStressesImage);
            double memberLength = anchorageResult.Stationing.Max();
            double memberHeight = GetMemberHeight(memberLength, cutPoints.Item1, cutPoints.Item2);
            double stressScale = GetStressScale(memberHeight, maxStress);
            // These flags record on which side of the cut range the anchorage section lies.
            // Example with length 20 and cuts at 3 and 17: position 1 sets only offLeft, and
            // position 18 sets only offRight.
            bool offLeft = Numeric.IsLess(anchorageResult.PositionOnMember, cutPoints.Item1);
            bool offRight = Numeric.IsMore(anchorageResult.PositionOnMember, cutPoints.Item2);
            // A position between the cuts is assigned by the member midpoint. With length 20,
            // position 10 is not less than 10, so offRight is set, while position 9 sets offLeft.
            if (!offLeft && !offRight)
            {
                offLeft = Numeric.IsLess(anchorageResult.PositionOnMember, memberLength / 2);
                offRight = !offLeft;
            }
            return new CutSettings(new OneSideCutSettings(cutPoints.Item1, offLeft),
                new OneSideCutSettings(cutPoints.Item2, offRight), memberLength, memberHeight, stressScale, true);
        }

        /// <summary>
        /// Looks up the tendon by id and owner, then the extreme diagram by extreme index and ULS
        /// flag, and returns the largest SigmaPd. Either lookup failing yields NaN.
        /// </summary>
        private double GetMaxStressTendonLimitDiagram(AnchorageSectionResultVm anchorageResult, int tendonId, int ownerId, int extremIndex, bool forULS)
        {
           
            TendonStressDiagramsVm tendonLimitDiagram = anchorageResult.TendonsStressDiagram.Find((TendonStressDiagramsVm c) => c.Id == tendonId && c.OwnerId == ownerId);
            if (tendonLimitDiagram != null)
            {
                TendonStressDiagramExtremeDiagramVm extremeDiagram = tendonLimitDiagram.ExtremesDiagram.Find(c => c.ExtremIndex == extremIndex && forULS == c.ForULS);
                if (extremeDiagram == null)
                    return double.NaN;
                return extremeDiagram.Points.Max(c => c.SigmaPd);
            }
            return double.NaN;
        }
        /// <summary>
        /// Returns the largest StressPA over the tendon's stress points. It yields NaN when the
        /// tendon has no EC2 or EC23 diagram or no point list is returned.
        /// </summary>
        private double GetmaxStressTendonSigmaPa(AnchorageSectionResultVm anchorageResult, int tendonId, int ownerId, int extremIndex)
        {   
            TendonStressDiagramsVm tendonDiagram = GetTendonStressDiagramVM(anchorageResult, tendonId, ownerId);
            if(tendonDiagram != null)
            {
                List<Tuple<double, AnchorageTendonExtremeResultVm>> tendonRes = GetTendonStressDiagram(anchorageResult, tendonDiagram, tendonId, ownerId, extremIndex);
                if (tendonRes != null)
                    return tendonRes.Max(c => c.Item2.StressPA);
            }
            return double.NaN;
        }
        /// <summary>
        /// Only the EC2 and EC23 diagram subtypes are accepted. A diagram of any other type for the
        /// same tendon yields null, so no stress figure or stress maximum comes from it. The second
        /// Find repeats the same search for the second cast.
        /// </summary>
        private TendonStressDiagramsVm GetTendonStressDiagramVM(AnchorageSectionResultVm anchorageResult, int tendonId, int ownerId)
        {
            TendonStressDiagramsVmEC2 tendonStressDiagramEc2 = anchorageResult.TendonsStressDiagram.Find(c => c.Id == tendonId && c.OwnerId == ownerId) as TendonStressDiagramsVmEC2;
            if (tendonStressDiagramEc2 != null)
                return tendonStressDiagramEc2;
            TendonStressDiagramsVmEC23 tendonStressDiagramEc23 = anchorageResult.TendonsStressDiagram.Find(c => c.Id == tendonId && c.OwnerId == ownerId) as TendonStressDiagramsVmEC23;
            if (tendonStressDiagramEc23 != null)
                return tendonStressDiagramEc23;

            return null;
        }
        /// <summary>
        /// Takes the larger of the two maxima when both exist. Example: a limit maximum of 1200 and
        /// a stress maximum of 1350 give 1350. A NaN limit maximum leaves the stress maximum alone,
        /// and NaN comes back only when neither is found.
        /// </summary>
        private double GetMaxStress(AnchorageSectionResultVm anchorageResult, int tendonId, int ownerId, int extremIndex, bool forULS, bool tendonLimitsImage, bool tendonStressesImage)
        {
            double maxStress = double.NaN;
            if (tendonLimitsImage)
            {
                maxStress = GetMaxStressTendonLimitDiagram(anchorageResult, tendonId, ownerId, extremIndex, forULS);
            }
            if (tendonStressesImage)
            {
                double tendonStress = GetmaxStressTendonSigmaPa(anchorageResult, tendonId, ownerId, extremIndex);
                if (!double.IsNaN(tendonStress))
                    maxStress = double.IsNaN(maxStress) ? tendonStress : Math.Max(maxStress, tendonStress);
            }
            return maxStress;
        }

        /// <summary>
        /// Only diagrams of requested figures are passed on, so a figure that is not drawn has no
        /// effect on the cut positions.
        /// </summary>
        private Tuple<double, double> GetCutMemberPositions(AnchorageSectionResultVm anchorageResult, int tendonId, int ownerId, int extremIndex, bool forULS, bool tendonLimitsImage, bool tendonStressesImage)
        {
            TendonStressDiagramExtremeDiagramVm tendonLimitDiagram = null;
            if (tendonLimitsImage)
            {
                TendonStressDiagramsVm tendonVm = anchorageResult.TendonsStressDiagram.Find((TendonStressDiagramsVm c) => c.Id == tendonId && c.OwnerId == ownerId);
                if(tendonVm != null)
                    tendonLimitDiagram = tendonVm.ExtremesDiagram.Find(c => c.ExtremIndex == extremIndex && forULS == c.ForULS);
            }
            TendonStressDiagramsVm tendonStressDiagram = null;
            if (tendonStressesImage)
            {
                tendonStressDiagram = GetTendonStressDiagramVM(anchorageResult, tendonId, ownerId);
            }
            return GetCutMemberPoints(anchorageResult, tendonLimitDiagram, tendonStressDiagram);
        }

        /// <summary>
        /// For EC2 and EC23, the limit figure follows IsLbpdDataOk of the matching extreme, and the
        /// stress figure follows whether the tendon's result is affected by Lpt1 or Lpt2. For
        /// AASHTO, an existing extreme always means the limit figure only. Any other result type
        /// throws NotImplementedException.
        /// </summary>
        private void CheckResultsImages(AnchorageSectionResultVm anchorageResult, int extremeId, int tendonId, int ownerId, ref bool tendonLimitsImage, ref bool tendonStressesImage)
        {
            
            if (anchorageResult is AnchorageSectionResultVmEc2)
            {
                TendonAchorageExtreme extreme = (anchorageResult as AnchorageSectionResultVmEc2).AnchorageLengthTendonResultsVm.TendonAchorageExtremes.Find(c => c.ExtremeId == extremeId);
                if (extreme == null)
                    return;
                tendonLimitsImage = extreme.IsLbpdDataOk;
                // When the tendon has no result here, the limit flag already assigned stays set
                // and the stress flag stays false.
                TendonAchorageResult tendonRes = extreme.GetExtremes().ToList().Find(c => c.TendonData.Id == tendonId && c.TendonData.IdOwner == ownerId);
                if (tendonRes == null)
                    return;
                tendonStressesImage = tendonRes.AffctedByLpt1OrLpt2;
            }
            else if(anchorageResult is AnchorageSectionResultVmEc23)
            {
                TendonAchorageExtreme extreme = (anchorageResult as AnchorageSectionResultVmEc23).AnchorageLengthTendonResultsVm.TendonAchorageExtremes.Find(c => c.ExtremeId == extremeId);
                if (extreme == null)
                    return;
                tendonLimitsImage = extreme.IsLbpdDataOk;
                TendonAchorageResult tendonRes = extreme.GetExtremes().ToList().Find(c => c.TendonData.Id == tendonId && c.TendonData.IdOwner == ownerId);
                if (tendonRes == null)
                    return;
                tendonStressesImage = tendonRes.AffctedByLpt1OrLpt2;
            }
            else if (anchorageResult is AnchorageSectionResultVmAashto)
            {
                TendonDevelopmentExtremeVm extreme = (anchorageResult as AnchorageSectionResultVmAashto).DevelopmentLengthTendonResultsVm.TendonDevelopmentExtremesVm.Find(c => c.ExtremeId == extremeId);
                if (extreme == null)
                    return;
                tendonLimitsImage = true;
                tendonStressesImage = false;
            }
            else
                throw new NotImplementedException();
        }
        /// <summary>
        /// Both cuts start as NaN. The limit diagram sets them through GetPointsCutMember. The
        /// stress diagram's end zone is the debond length plus twice coeffLpt2 times Lpt. Example:
        /// debondBeg 0.5, Lpt 0.8 and coefficient 1.2 give a left cut of 2.42; length 20 with no
        /// end debond gives a right cut of 17.58.
        /// </summary>
        private Tuple<double, double> GetCutMemberPoints(AnchorageSectionResultVm anchorageResult, TendonStressDiagramExtremeDiagramVm tendonLimitDiagram, TendonStressDiagramsVm tendonStressDiagram)
        {
            double leftCutPoint = double.NaN;
            double rightCutPoint = double.NaN;
            double memberLength = anchorageResult.Stationing.Max();

            if (tendonLimitDiagram != null)
            {
                GetPointsCutMember(tendonLimitDiagram, memberLength, ref leftCutPoint, ref rightCutPoint);
            }

            if (tendonStressDiagram != null)
            {
                double lpt = tendonStressDiagram.Lpt;
                double coeffLpt2 = GetCoeffLpt2(tendonStressDiagram);
                double debondLengthBeg = tendonStressDiagram.DebondLengthBeg;
                double debondLengthEnd = tendonStressDiagram.DebondLengthEnd;

                double leftCutPointStresses = debondLengthBeg + 2 * coeffLpt2 * lpt;
                double rightCutPointStresses = memberLength - debondLengthEnd - 2 * coeffLpt2 * lpt;

                // The larger left cut and the smaller right cut keep the longer end segment, so
                // both diagrams' zones stay inside the drawn ends. Example: limit cuts 3.0/16.0
                // and stress cuts 2.42/17.58 combine to 3.0/16.0.
                leftCutPoint = double.IsNaN(leftCutPoint) ? leftCutPointStresses : Math.Max(leftCutPoint, leftCutPointStresses);
                rightCutPoint = double.IsNaN(rightCutPoint) ? rightCutPointStresses : Math.Min(rightCutPoint, rightCutPointStresses);

            }
            return new Tuple<double, double>(leftCutPoint, rightCutPoint);
        }
        /// <summary>
        /// Draws nothing when cutSettings is null or the tendon's matching limit diagram is
        /// missing. Otherwise the cut member is drawn before the limit-stress diagram.
        /// </summary>
        internal void CreateTendonLimitStressImage(SvgScene scene, AnchorageSectionResultVm anchorageResult, CutSettings cutSettings, int tendonId, int ownerId, int extremIndex, bool forULS)
        {
            if (cutSettings == null)
                return;
            double positionOnMember = anchorageResult.PositionOnMember;
            TendonStressDiagramsVm tendonDiagramVm = anchorageResult.TendonsStressDiagram.Find((TendonStressDiagramsVm c) => c.Id == tendonId && c.OwnerId == ownerId);
            if (tendonDiagramVm != null)
            {
                TendonStressDiagramExtremeDiagramVm tendonLimitDiagram = tendonDiagramVm.ExtremesDiagram.Find(c => c.ExtremIndex == extremIndex && forULS == c.ForULS);
                if (tendonLimitDiagram != null)
                {
                    DrawCutMemberScene(scene, anchorageResult, cutSettings, false);
                    // This value is NaN when the extreme or tendon result is missing. It is still
                    // passed on, together with the anchorage position.
                    double tendonLimitStress = GetTendonLimitStress(anchorageResult, extremIndex, tendonId, ownerId, forULS);
                    LimitStressSettings limitSettings = new LimitStressSettings(positionOnMember, tendonLimitStress);
                    DrawTendonLimitStress(scene, tendonLimitDiagram, tendonDiagramVm, limitSettings, cutSettings, forULS);
                }
            }
        }

        /// <summary>
        /// For EC2 and EC23, SLS reads SigmapaLim from the transmission-length stresses and ULS
        /// reads SigmaPLim from the anchorage-length sigmas. Both require a non-null
        /// anchorage-length result, even in the SLS case. AASHTO ignores forULS and always reads
        /// SigmaPLim.
        /// </summary>
        private double GetTendonLimitStress(AnchorageSectionResultVm anchorageResult, int extremeId, int tendonId, int ownerId, bool forULS)
        {
            double tendonLimitStress = double.NaN;
            if (anchorageResult is AnchorageSectionResultVmEc2)
            {
                TendonAchorageExtreme extreme = (anchorageResult as AnchorageSectionResultVmEc2).AnchorageLengthTendonResultsVm.TendonAchorageExtremes.Find(c => c.ExtremeId == extremeId);
                if (extreme == null)
                    return double.NaN;
                TendonAchorageResult tendonRes = extreme.GetExtremes().FirstOrDefault(c => c.TendonData.Id == tendonId && c.TendonData.IdOwner == ownerId);
                if (tendonRes == null || tendonRes.ExtremeAnchorageLengthLbpdVm == null)
                    return double.NaN;
                if (!forULS)
                    tendonLimitStress = tendonRes.ExtremeTransmitionLengthLptStressesVm.TransmitionStresses.SigmapaLim;
                else
                    tendonLimitStress = tendonRes.ExtremeAnchorageLengthLbpdVm.AnchorageLengthLbpdSigmas.SigmaPLim;
            }
            else if (anchorageResult is AnchorageSectionResultVmEc23)
            {
                TendonAchorageExtreme extreme = (anchorageResult as AnchorageSectionResultVmEc23).AnchorageLengthTendonResultsVm.TendonAchorageExtremes.Find(c => c.ExtremeId == extremeId);
                if (extreme == null)
                    return double.NaN;
                TendonAchorageResult tendonRes = extreme.GetExtremes().FirstOrDefault(c => c.TendonData.Id == tendonId && c.TendonData.IdOwner == ownerId);
                if (tendonRes == null || tendonRes.ExtremeAnchorageLengthLbpdVm == null)
                    return double.NaN;
                if (!forULS)
                    tendonLimitStress = tendonRes.ExtremeTransmitionLengthLptStressesVm.TransmitionStresses.SigmapaLim;
                else
                    tendonLimitStress = tendonRes.ExtremeAnchorageLengthLbpdVm.AnchorageLengthLbpdSigmas.SigmaPLim;
            }
            else if (anchorageResult is AnchorageSectionResultVmAashto)
            {
                TendonDevelopmentExtremeVm extreme = (anchorageResult as AnchorageSectionResultVmAashto).DevelopmentLengthTendonResultsVm.TendonDevelopmentExtremesVm.Find(c => c.ExtremeId == extremeId);
                if (extreme == null)
                    return double.NaN;
                TendonDevelopmentResultsVm tendonRes = extreme.GetExtremes().FirstOrDefault(c => c.TendonData.Id == tendonId && c.TendonData.IdOwner == ownerId);
                if (tendonRes == null)
                    return double.NaN;
                tendonLimitStress = tendonRes.AnchorageLengthLbpdSigmas.SigmaPLim;
            }
            else
                throw new NotImplementedException();

            return tendonLimitStress;
        }
        /// <summary>
        /// Fills drawTendonRes, through the ref parameter, with the left end segment: every point
        /// at or before the left cut, a point exactly at the cut, and zero-stress points from the
        /// member start through the debonded length.
        /// </summary>
        internal void CreateTendonStressesLeftPartImage(SvgScene scene, CutSettings cutSettings, List<Tuple<double, AnchorageTendonExtremeResultVm>> tendonRes, double debondLengthBeg, ref List<Tuple<double, AnchorageTendonExtremeResultVm>> drawTendonRes)
        {
            double leftCutPoint = cutSettings.LeftCutPoint;
            drawTendonRes = tendonRes.Where(c => Numeric.IsLessOrEqual(c.Item1, leftCutPoint)).ToList();

            if (!drawTendonRes.Exists(c => Numeric.AreEquals(c.Item1, leftCutPoint)))
            {
                // When no point lies exactly at the cut, stress is interpolated linearly between
                // the last kept point and the first point past the cut. Example: 100 at 2.0 and
                // 200 at 3.0 with cut 2.42 give 100 + 100 / 1.0 × 0.42 = 142. A zero gap adds
                // nothing.
                double nextResPos = tendonRes.Where(c => Numeric.IsMore(c.Item1, leftCutPoint)).Min(c => c.Item1);

                Tuple<double, AnchorageTendonExtremeResultVm> nextRes = tendonRes.Find(c => Numeric.AreEquals(c.Item1, nextResPos));
                if (nextRes != null)
                {
                    double diff = nextResPos - drawTendonRes[drawTendonRes.Count - 1].Item1;
                    if (!Numeric.IsZero(diff))
                    {
                        AnchorageTendonExtremeResultVm memberPointRes = new AnchorageTendonExtremeResultVm(drawTendonRes[drawTendonRes.Count - 1].Item2.StressPA +
                        (nextRes.Item2.StressPA - drawTendonRes[drawTendonRes.Count - 1].Item2.StressPA) / diff * (leftCutPoint - drawTendonRes[drawTendonRes.Count - 1].Item1),
                        nextRes.Item2.ExtremIndex);
                        drawTendonRes.Add(new Tuple<double, AnchorageTendonExtremeResultVm>(leftCutPoint, memberPointRes));
                    }
                }
            }

            // Padding puts (0, 0) and (debondLengthBeg, 0) at the front unless the points already
            // start there. Example: debondBeg 0.5 with the first point at 0.5 adds only (0, 0).
            // The second check compares against the point just inserted.
            if (drawTendonRes.Any())
            {
                if (!Numeric.AreEquals(debondLengthBeg, drawTendonRes[0].Item1))
                {
                    drawTendonRes.Insert(0, new Tuple<double, AnchorageTendonExtremeResultVm>(debondLengthBeg, new AnchorageTendonExtremeResultVm(0, drawTendonRes[0].Item2.ExtremIndex)));
                }
                if (!Numeric.AreEquals(0, drawTendonRes[0].Item1))
                {
                    drawTendonRes.Insert(0, new Tuple<double, AnchorageTendonExtremeResultVm>(0, new AnchorageTendonExtremeResultVm(0, drawTendonRes[0].Item2.ExtremIndex)));
                }
            }
            // The axis cut runs from the member start to the cut position and receives the stress
            // at the cut.
            double memberPosBeg = 0;
            DrawBeamAxisCut(scene, memberPosBeg, drawTendonRes[drawTendonRes.Count - 1].Item1,
               0, drawTendonRes[drawTendonRes.Count - 1].Item2.StressPA, cutSettings);
        }

        /// <summary>
        /// Mirror of the left part. It fills drawTendonRes with every point at or after the right
        /// cut, a point at the cut, and zero-stress points over the end debond length up to the
        /// member end.
        /// </summary>
        internal void CreateTendonStressRightPartImage(SvgScene scene, CutSettings cutSettings, List<Tuple<double, AnchorageTendonExtremeResultVm>> tendonRes, double debondLengthEnd, ref List<Tuple<double, AnchorageTendonExtremeResultVm>> drawTendonRes)
        {
            double memberLength = cutSettings.MemberLength;
            double rightCutPoint = cutSettings.RightCutPoint;
            drawTendonRes = tendonRes.Where(c => Numeric.IsMoreOrEqual(c.Item1, rightCutPoint)).ToList();

            if (!drawTendonRes.Exists(c => Numeric.AreEquals(c.Item1, rightCutPoint)))
            {
                // The interpolated cut point uses the last point before the cut and the first kept
                // point. Example: 180 at 17.0 and 120 at 18.0 with cut 17.58 give 180 − 60 / 1.0 ×
                // 0.58 = 145.2. It is inserted at the front.
                double prevResPos = tendonRes.Where(c => Numeric.IsLess(c.Item1, rightCutPoint)).Max(c => c.Item1);

                Tuple<double, AnchorageTendonExtremeResultVm> prevRes = tendonRes.Find(c => Numeric.AreEquals(c.Item1, prevResPos));
                if (prevRes != null)
                {
                    double diff = drawTendonRes[0].Item1 - prevResPos;
                    if (!Numeric.IsZero(diff))
                    {
                        AnchorageTendonExtremeResultVm memberPointRes = new AnchorageTendonExtremeResultVm(prevRes.Item2.StressPA +
                            (drawTendonRes[0].Item2.StressPA - prevRes.Item2.StressPA) / diff * (rightCutPoint - prevResPos),
                            prevRes.Item2.ExtremIndex);
                        drawTendonRes.Insert(0, new Tuple<double, AnchorageTendonExtremeResultVm>(rightCutPoint, memberPointRes));
                    }
                }
            }

            // Padding appends (length − debondLengthEnd, 0) and then (length, 0) unless the list
            // already ends there. Example: length 20 with end debond 1 adds points at 19 and 20.
            if (drawTendonRes.Any())
            {             
                if (!Numeric.AreEquals(memberLength - debondLengthEnd, drawTendonRes[drawTendonRes.Count - 1].Item1))
                {
                    drawTendonRes.Add(new Tuple<double, AnchorageTendonExtremeResultVm>(memberLength - debondLengthEnd, new AnchorageTendonExtremeResultVm(0, drawTendonRes[drawTendonRes.Count - 1].Item2.ExtremIndex)));
                }
                if (!Numeric.AreEquals(memberLength, drawTendonRes[drawTendonRes.Count - 1].Item1))
                {
                    drawTendonRes.Add(new Tuple<double, AnchorageTendonExtremeResultVm>(memberLength, new AnchorageTendonExtremeResultVm(0, drawTendonRes[drawTendonRes.Count - 1].Item2.ExtremIndex)));
                }
            }
            // The axis cut runs from the cut position to the member length. The third argument is
            // the last point's position, which is the member length after padding, and the stress
            // at the cut is passed.
            DrawBeamAxisCut(scene, drawTendonRes[0].Item1, cutSettings.MemberLength,
               drawTendonRes[drawTendonRes.Count - 1].Item1, drawTendonRes[0].Item2.StressPA, cutSettings);
        }
        /// <summary>
        /// Needs cut settings and an EC2 or EC23 diagram for the tendon, otherwise it draws
        /// nothing. Only one end segment is drawn: the left one when DrawLeftPart is set, else the
        /// right one. With neither set, only the cut member has been drawn when the method returns.
        /// </summary>
        internal void CreateTendonStressesImage(SvgScene scene, AnchorageSectionResultVm anchorageResult, CutSettings cutSettings, int tendonId, int ownerId, int extremIndex)
        {
            if (cutSettings == null)
                return;
            double memberLength = cutSettings.MemberLength;
            TendonStressDiagramsVm tendonDiagramVm = GetTendonStressDiagramVM(anchorageResult, tendonId, ownerId);
            if (tendonDiagramVm == null)
                return;
            double lpt = tendonDiagramVm.Lpt;
            double coeffLpt1 = GetCoeffLpt1(tendonDiagramVm);
            double coeffLpt2 = GetCoeffLpt2(tendonDiagramVm);
            double debondLengthBeg = tendonDiagramVm.DebondLengthBeg;
            double debondLengthEnd = tendonDiagramVm.DebondLengthEnd;
            DrawCutMemberScene(scene, anchorageResult, cutSettings, false);
            List<System.Tuple<double, AnchorageTendonExtremeResultVm>> tendonRes = GetTendonStressDiagram(anchorageResult, tendonDiagramVm, tendonId, ownerId, extremIndex);
            List<Tuple<double, AnchorageTendonExtremeResultVm>> drawTendonRes = null;
            // The same CutSettings object is passed to the limit figure first by
            // CreateTendonAnchorageResultsImage. These assignments change that shared object for
            // everything that uses it afterwards.
            cutSettings.DrawAxis = true;
            cutSettings.LineTypeDash = null;
            if (cutSettings.DrawLeftPart)
            {
                CreateTendonStressesLeftPartImage(scene, cutSettings,  tendonRes, debondLengthBeg, ref drawTendonRes);
            }
            else if (cutSettings.DrawRigthPart)
            {
                CreateTendonStressRightPartImage(scene, cutSettings, tendonRes, debondLengthEnd, ref drawTendonRes);
            }
            else
                return;
            // Lpt, both coefficients and the debond lengths are bundled with the member length and
            // passed to DrawTendonStresses together with the padded, interpolated point list.
            Lengths lengths = new Lengths(memberLength, lpt, coeffLpt1, coeffLpt2, debondLengthBeg, debondLengthEnd);
            DrawTendonStresses(scene, cutSettings, drawTendonRes, lengths);
        }
    }
}
