/*
 * Computes centre-line polylines of rectangular stirrups inside a rectangular cross section. Init
 * stores the section and cover and derives unit local axes from the bottom-left corner;
 * CalculateStirrupsPositions relies on those axes, so Init must come first. Each calculation moves
 * the section corners inward by the cover and copies the single stirrup's data into fields the
 * builders share. It returns one branch for two cuts or two branches for four. Each branch is four
 * corners moved half a stirrup diameter further inward, emitted sharp or through a rounding
 * preparator. XEP_BarPositions keys bar point lists by their list position.
 */
using System;
using System.Linq;
using System.Windows;
using System.Collections.Generic;
using ZalraVanProperties.Model.Abstract.Recognizer;
using ZalraVanProperties.Model.Abstract.ReinfPositions;
using static ZalraVanProperties.Model.Concrete.ReinfPosition.XEP_ReinfPositionsCalculator;
using PrideLor.Exceptions;
using PrideLor.Utility;
using ZalraVanProperties.Model.Abstract.LayoutData.Cover;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.Recognizer.PositionCalculators;
using ZalraVanProperties.Model.Infrastructure;
using XEP_Prism.Interfaces;

namespace ZalraVanProperties.Model.Concrete.ReinfPosition
{
    /// <summary>
    /// Calculator of stirrups positions.
    /// </summary>
    public class XEP_StirrupsPositionsCalculator : IXEP_StirrupsPositionsCalculator
    {
        #region Members

        // "inner points" - points are located in cover distance from cross section 
        // "corner points" - inner points or rounded points
        private Point m_innerLeftTop;
        private Point m_innerLeftBottom;
        private Point m_innerRightTop;
        private Point m_innerRightBottom;

        /// <summary>
        /// These five fields are refreshed from the stirrup data on every calculation and read by
        /// the branch builders, so the builders only give meaningful results after that assignment.
        /// </summary>
        private double m_stirrupD;
        private double m_mandrelCoeff;

        // When 4 cuts are used this member means distance between top and bottom branch for vertical orientation 
        // or distance between left and right branch for horizontal orientation
        private double m_branchDistance;
        private bool m_bIsOpenStirrup;
        private XEP_eBranchOrientation m_branchOrientation;

        /// <summary>
        /// Unit axes set once by Init. Every offset below is built along them, so a rotated section
        /// gets its offsets along its own edges.
        /// </summary>
        private Vector m_localY;
        private Vector m_localYminus;
        private Vector m_localX;
        private Vector m_localXminus;

        // data have to be given in Init
        private IXEP_CoverData m_cover;
        private XEP_Rectangle m_cssShape;

        /// <summary>
        /// A new preparator is resolved for every rounded branch.
        /// </summary>
        private readonly IXEP_Resolver<XEP_RoundingPointsPreparator> m_resRoundingPreparator;
        #endregion Members

        #region Public Methods

        /// <summary>
        /// XEP_StirrupsPositionsCalculator Constructor.
        /// </summary>
        /// <param name="resRoundingPreparator"> Unity resolver of <see cref="XEP_RoundingPointsPreparator"/> class. </param>
        public XEP_StirrupsPositionsCalculator(IXEP_Resolver<XEP_RoundingPointsPreparator> resRoundingPreparator)
        {
            m_resRoundingPreparator = resRoundingPreparator;
        }

        /// <summary>
        /// First step of <see cref="XEP_StirrupsPositionsCalculator"/> class.
        /// </summary>
        /// <param name="cssShape"> Cross section shape. </param>
        /// <param name="cover"> Cross section cover. </param>
        public void Init(XEP_Rectangle cssShape, IXEP_CoverData cover)
        {
            m_cover = cover;
            m_cssShape = cssShape;

            // The axes depend only on the shape, so they are computed once here; the inner points
            // are recalculated on each calculation instead.
            PrepareLocalAxis(m_cssShape);
        }

        /// <summary>
        /// Second step of <see cref="XEP_StirrupsPositionsCalculator"/> class.
        /// </summary>
        /// <param name="stirrupsData"> Stirrups data. </param>
        /// <param name="bRoundedCorners"> Indication where rounded corners are required. </param>
        public List<List<Point>> CalculateStirrupsPositions(IXEP_StirrupsData stirrupsData, bool bRoundedCorners)
        {
            // The cover values are read on each call rather than at Init.
            PrepareInnerPoints(m_cssShape, m_cover);

            // Only exactly one stirrup definition is accepted. Any other count is reported as
            // NotImplementedException, with the count appended to the message.
            XEP_Exceptions.CheckBool<NotImplementedException>(ResTrans.Language.NUMBER_STIRRUPS_HAS_TO_BE_1 + stirrupsData.Items.Count,
                                                              stirrupsData.Items.Count != 1);
            IXEP_StirrupData stirrupData = stirrupsData.Items.First().Value;
            m_stirrupD = stirrupData.StirrupsDiameter;
            m_mandrelCoeff = stirrupData.Mandrel;
            m_branchDistance = stirrupData.BranchDistance;
            m_bIsOpenStirrup = stirrupData.IsOpenStirrup;
            m_branchOrientation = stirrupData.BranchOrientation;

            // Only two and four cuts are handled; any other value falls through to the
            // NotSupportedException below.
            switch (stirrupData.CutsType)
            {
                case XEP_eNumberOfCutsType.eTwo:
                    return CreateOneBranch(bRoundedCorners);
                case XEP_eNumberOfCutsType.eFour:
                    return CreateTwoBranches(bRoundedCorners);

            }

            XEP_Exceptions.Throw<NotSupportedException>(ResTrans.Language.UNSUPPORTED_CUTS_TYPE + stirrupData.CutsType);
            return null;
        }
        #endregion

        #region Private Methods, Structures
        private struct SBranchCornerPoints
        {
            public Point RightBottom;
            public Point RightTop;
            public Point LeftTop;
            public Point LeftBottom;

        }
        private enum e4LegBranchPosition { eLeft, eRight, eTop, eBottom };

        // Prepares local axis. Local axis always come from cssShape.BottomLeft point.
        private void PrepareLocalAxis(XEP_Rectangle cssShape)
        {
            // Local Y runs from bottom left to top left and local X from bottom left to bottom
            // right, both normalized to unit length.
            Vector localY = cssShape.TopLeft - cssShape.BottomLeft;
            localY.Normalize();
            m_localY = localY;
            // Vector is a value type, so negating the copy leaves m_localY pointing in the
            // positive direction.
            Vector tmpLocalY = localY;
            tmpLocalY.Negate();
            m_localYminus = tmpLocalY;

            Vector localX = cssShape.BottomRight - cssShape.BottomLeft;
            localX.Normalize();
            m_localX = localX;
            Vector tmpLocalX = localX;
            tmpLocalX.Negate();
            m_localXminus = tmpLocalX;
        }

        // Calculate corner points on positive cover distance from cross section.
        private void PrepareInnerPoints(XEP_Rectangle cssShape, IXEP_CoverData cover)
        {
            // Left and right both use the side cover; only the top and bottom covers differ.
            double coverLeft = cover.SideEdgeCover;
            double coverTop = cover.TopEdgeCover;
            double coverRight = cover.SideEdgeCover;
            double coverBottom = cover.BottomEdgeCover;

            Vector topOffset = m_localYminus * coverTop;
            Vector leftOffset = m_localX * coverLeft;
            Vector bottomOffset = m_localY * coverBottom;
            Vector rightOffset = m_localXminus * coverRight;

            // Each corner moves inward along its two adjacent edges. Example: an axis-aligned
            // section from (0,0) to (300,500) with side cover 30, top 25 and bottom 35 gives left
            // top (30,475), left bottom (30,35), right top (270,475) and right bottom (270,35).
            m_innerLeftTop = cssShape.TopLeft + topOffset + leftOffset;
            m_innerLeftBottom = cssShape.BottomLeft + bottomOffset + leftOffset;
            m_innerRightTop = cssShape.TopRight + topOffset + rightOffset;
            m_innerRightBottom = cssShape.BottomRight + bottomOffset + rightOffset;
        }

        private List<List<Point>> CreateOneBranch(bool bRoundedCorners)
        {
            List<List<Point>> branches = new List<List<Point>>();

            // Two cuts produce a single stirrup around the whole section.
            List<Point> branchPositions = CreateBranch2Leg(bRoundedCorners);
            branches.Add(branchPositions);

            return branches;
        }

        private List<List<Point>> CreateTwoBranches(bool bRoundedCorners)
        {
            List<List<Point>> branches = new List<List<Point>>();

            List<Point> firstBranchPositions;
            List<Point> secondBranchPositions;

            // Horizontal orientation gives a left and a right branch; any other value gives a top
            // and a bottom branch. Each branch is built independently from one side of the
            // section.
            if (m_branchOrientation == XEP_eBranchOrientation.eHorizontal)
            {
                firstBranchPositions = CreateBranch4Leg(e4LegBranchPosition.eLeft, bRoundedCorners);
                secondBranchPositions = CreateBranch4Leg(e4LegBranchPosition.eRight, bRoundedCorners);
            }
            else
            {
                firstBranchPositions = CreateBranch4Leg(e4LegBranchPosition.eTop, bRoundedCorners);
                secondBranchPositions = CreateBranch4Leg(e4LegBranchPosition.eBottom, bRoundedCorners);
            }

            branches.Add(firstBranchPositions);
            branches.Add(secondBranchPositions);

            return branches;
        }

        private List<Point> CreateBranch2Leg(bool bRoundedCorners)
        {
            SBranchCornerPoints cornerPoints;
            CreateBranchCornerPoints2Leg(out cornerPoints);
            // Unrounded branches use CreateBranch. Otherwise the preparator decides from the
            // mandrel coefficient, and a zero coefficient still gives sharp corners.
            if (!bRoundedCorners)
            {
                return CreateBranch(m_bIsOpenStirrup, cornerPoints);
            }

            return CreateBranchWithRoundingPoints(cornerPoints);
        }

        private List<Point> CreateBranch4Leg(e4LegBranchPosition branchPosition, bool bRoundedCorners)
        {
            SBranchCornerPoints cornerPoints = new SBranchCornerPoints();

            switch (branchPosition)
            {
                case e4LegBranchPosition.eLeft:
                    CreateLeftBranchCornerPoints4Leg(out cornerPoints);
                    break;
                case e4LegBranchPosition.eRight:
                    CreateRightBranchCornerPoints4Leg(out cornerPoints);
                    break;
                case e4LegBranchPosition.eTop:
                    CreateTopBranchCornerPoints4Leg(out cornerPoints);
                    break;
                case e4LegBranchPosition.eBottom:
                    CreateBottomBranchCornerPoints4Leg(out cornerPoints);
                    break;

                default:
                    // Only reached for a value outside the four positions, since each listed case
                    // assigns the corners.
                    XEP_Exceptions.Throw<NotImplementedException>("");
                    break;
            }

            if (!bRoundedCorners)
            {
                return CreateBranch(m_bIsOpenStirrup, cornerPoints);
            }

            return CreateBranchWithRoundingPoints(cornerPoints);
        }

        private void CreateBranchCornerPoints2Leg(out SBranchCornerPoints cornerPoints)
        {
            cornerPoints = new SBranchCornerPoints();

            // Each offset moves a corner inward by half the stirrup diameter along both edges,
            // putting the point on the stirrup centre line. Continuing the inner-point example
            // with diameter 10: left top (35,470), left bottom (35,40), right bottom (265,40),
            // right top (265,470).
            Vector lefttopOffset = m_localYminus * (m_stirrupD / 2d) + m_localX * (m_stirrupD / 2d);
            Vector leftBottomOffset = m_localY * (m_stirrupD / 2d) + m_localX * (m_stirrupD / 2d);
            Vector rightBottomOffset = m_localY * (m_stirrupD / 2d) + m_localXminus * (m_stirrupD / 2d);
            Vector rightTopOffset = m_localYminus * (m_stirrupD / 2d) + m_localXminus * (m_stirrupD / 2d);

            cornerPoints.LeftTop = m_innerLeftTop + lefttopOffset;
            cornerPoints.LeftBottom = m_innerLeftBottom + leftBottomOffset;
            cornerPoints.RightBottom = m_innerRightBottom + rightBottomOffset;
            cornerPoints.RightTop = m_innerRightTop + rightTopOffset;
        }

        private void CreateRightBranchCornerPoints4Leg(out SBranchCornerPoints cornerPoints)
        {
            cornerPoints = new SBranchCornerPoints();

            Vector rightTopOffset = m_localYminus * (m_stirrupD / 2d) + m_localXminus * (m_stirrupD / 2d);
            Vector rightBottomOffset = m_localY * (m_stirrupD / 2d) + m_localXminus * (m_stirrupD / 2d);
            // The right-side corners come from the inner points, and the left side is the right
            // side shifted by m_branchDistance towards local −X. The distance is therefore
            // measured between the centre lines of the two legs. Example: right top (265,470) and
            // distance 100 give left top (165,470).
            Vector branchOffset = m_localXminus * m_branchDistance;

            cornerPoints.RightTop = m_innerRightTop + rightTopOffset;
            cornerPoints.RightBottom = m_innerRightBottom + rightBottomOffset;
            cornerPoints.LeftTop = cornerPoints.RightTop + branchOffset;
            cornerPoints.LeftBottom = cornerPoints.RightBottom + branchOffset;
        }

        private void CreateLeftBranchCornerPoints4Leg(out SBranchCornerPoints cornerPoints)
        {
            cornerPoints = new SBranchCornerPoints();

            Vector leftTopOffset = m_localYminus * (m_stirrupD / 2d) + m_localX * (m_stirrupD / 2d);
            Vector leftBottomOffset = m_localY * (m_stirrupD / 2d) + m_localX * (m_stirrupD / 2d);
            // Mirror of the right branch: the left side comes from the inner points and the right
            // side is shifted by m_branchDistance along +X.
            Vector branchOffset = m_localX * m_branchDistance;

            cornerPoints.LeftTop = m_innerLeftTop + leftTopOffset;
            cornerPoints.LeftBottom = m_innerLeftBottom + leftBottomOffset;
            cornerPoints.RightBottom = cornerPoints.LeftBottom + branchOffset;
            cornerPoints.RightTop = cornerPoints.LeftTop + branchOffset;
        }

        private void CreateTopBranchCornerPoints4Leg(out SBranchCornerPoints cornerPoints)
        {
            cornerPoints = new SBranchCornerPoints();

            Vector leftTopOffset = m_localYminus * (m_stirrupD / 2d) + m_localX * (m_stirrupD / 2d);
            Vector rightTopOffset = m_localYminus * (m_stirrupD / 2d) + m_localXminus * (m_stirrupD / 2d);
            // Top branch: the top corners come from the inner points and the bottom corners sit
            // m_branchDistance lower, along −Y.
            Vector branchOffset = m_localYminus * m_branchDistance;

            cornerPoints.LeftTop = m_innerLeftTop + leftTopOffset;
            cornerPoints.RightTop = m_innerRightTop + rightTopOffset;
            cornerPoints.LeftBottom = cornerPoints.LeftTop + branchOffset;
            cornerPoints.RightBottom = cornerPoints.RightTop + branchOffset;
        }

        private void CreateBottomBranchCornerPoints4Leg(out SBranchCornerPoints cornerPoints)
        {
            cornerPoints = new SBranchCornerPoints();

            Vector leftBottomOffset = m_localY * (m_stirrupD / 2d) + m_localX * (m_stirrupD / 2d);
            Vector rightBottomOffset = m_localY * (m_stirrupD / 2d) + m_localXminus * (m_stirrupD / 2d);
            // Bottom branch: the bottom corners come from the inner points and the top corners sit
            // m_branchDistance higher, along +Y.
            Vector branchOffset = m_localY * m_branchDistance;

            cornerPoints.LeftBottom = m_innerLeftBottom + leftBottomOffset;
            cornerPoints.RightBottom = m_innerRightBottom + rightBottomOffset;
            cornerPoints.LeftTop = cornerPoints.LeftBottom + branchOffset;
            cornerPoints.RightTop = cornerPoints.RightBottom + branchOffset;
        }

        private List<Point> CreateBranch(bool isOpenStirrup, SBranchCornerPoints cornerPoints)
        {
            List<Point> branchPositions = new List<Point>();

            // The order is right bottom, right top, left top, left bottom, matching the
            // preparator's sharp output. A closed stirrup repeats the first point, while an open
            // one leaves the bottom edge between left bottom and right bottom undrawn.
            branchPositions.Add(cornerPoints.RightBottom);
            branchPositions.Add(cornerPoints.RightTop);
            branchPositions.Add(cornerPoints.LeftTop);
            branchPositions.Add(cornerPoints.LeftBottom);

            if (!isOpenStirrup)
            {
                branchPositions.Add(cornerPoints.RightBottom);
            }

            return branchPositions;
        }

        private List<Point> CreateBranchWithRoundingPoints(SBranchCornerPoints cornerPoints)
        {
            List<Point> branchPositions = new List<Point>();

            // Each branch gets a fresh preparator, initialized with the current axes, stirrup
            // diameter and mandrel coefficient. The default of 10 points per rounded corner
            // applies.
            XEP_RoundingPointsPreparator roundingPreparator = m_resRoundingPreparator.Resolve();
            roundingPreparator.Init(m_localX, m_localXminus, m_localY,
                                    m_localYminus, m_stirrupD, m_mandrelCoeff);
            // The arguments follow the parameter order of CreateRoundingPoints (left top, left
            // bottom, right bottom, right top), not the order in which the points are emitted.
            roundingPreparator.CreateRoundingPoints(branchPositions, cornerPoints.LeftTop,
                                                    cornerPoints.LeftBottom, cornerPoints.RightBottom,
                                                    cornerPoints.RightTop, m_bIsOpenStirrup);

            return branchPositions;
        }

        #endregion Methods
    }

    /// <summary>
    /// Stores bar point lists keyed by their position in a source list.
    /// </summary>
    internal class XEP_BarPositions : IXEP_BarPositions
    {
        public XEP_BarPositions()
        {
            Items = new Dictionary<int, List<Point>>();
        }

        public IDictionary<int, List<Point>> Items { get; set; }

        public void CreateFrom(IList<List<Point>> source)
        {
            // Clearing first drops keys beyond the new source count. The lists are stored as
            // references, not copied, so later edits to a source list show up here.
            Items.Clear();
            for (int index = 0; index < source.Count; index++)
            {
                Items[index] = source[index];
            }
        }
    }
}
