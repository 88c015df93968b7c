/*
 * Turns the four corner points of a rectangular stirrup into its centre-line polygon, with either
 * sharp corners or each corner replaced by a quarter-circle arc. Init stores the local axes,
 * stirrup diameter and mandrel coefficient and creates the helper that turns them into the arc
 * radius; the rounded path depends on it. CreateRoundingPoints appends to the caller's list in a
 * fixed order: right bottom, right top, left top, left bottom, counterclockwise in the local
 * frame. On the rounded path an open stirrup keeps its two bottom corners sharp, and an open
 * stirrup is never closed back to its start.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using ZalraVanProperties.Model.Abstract.Recognizer;
using ZalraVanProperties.Model.Concrete.Recognizer.Helpers;

namespace ZalraVanProperties.Model.Concrete.ReinfPosition
{
    /// <summary>
    ///  Class that creates stirrup rounding points.
    /// </summary>
    public class XEP_RoundingPointsPreparator : IXEP_RoundingPointsPreparator
    {
        /// <summary>
        /// Number of arc points per corner; each CreateRoundingPoints call sets it anew.
        /// </summary>
        private int m_pointsPerRounding;
        private double m_stirrupD;
        /// <summary>
        /// Zero selects sharp corners; any other value makes the helper compute a rounding offset.
        /// </summary>
        private double m_mandrelCoeff;
        private XEP_RoundingHelper m_roundingCalc;

        /// <summary>
        /// The arcs are turned using m_localX alone. They therefore meet the straight-leg offset
        /// points only when m_localY is m_localX rotated a quarter turn counterclockwise and the
        /// minus vectors are their negations.
        /// </summary>
        private Vector m_localY;
        private Vector m_localYminus;
        private Vector m_localX;
        private Vector m_localXminus;

        /// <summary>
        ///  Initializes stirrup rounding points preparator.
        /// </summary>
        /// <param name="localX"> Local X orientation. </param>
        /// <param name="localXminus"> Local -X orientation. </param>
        /// <param name="localY"> Local Y orientation. </param>
        /// <param name="localYminus"> Local -Y orientation. </param>
        /// <param name="stirrupD"> Diameter of stirrup. </param>
        /// <param name="mandrelCoeff"> Mandrel coeficient. </param>
        public void Init(Vector localX, Vector localXminus, Vector localY, Vector localYminus, double stirrupD,
            double mandrelCoeff)
        {
            m_localY = localY;
            m_localYminus = localYminus;
            m_localX = localX;
            m_localXminus = localXminus;
            m_stirrupD = stirrupD;
            m_mandrelCoeff = mandrelCoeff;

            m_roundingCalc = new XEP_RoundingHelper();
        }

        /// <summary>
        ///  Create rounding points.
        /// </summary>
        /// <param name="branch"> Branch to append created rounding points. </param>
        /// <param name="leftTop"> Point in left top corner. </param>
        /// <param name="leftBottom"> Point in left bottom corner. </param>
        /// <param name="rightBottom"> Point in right bottom corner. </param>
        /// <param name="rightTop"> Point in right top corner. </param>
        /// <param name="isOpenStirrup"> Indication if you want opened stirrup.</param>
        /// <param name="pointsPerRounding"> Points count per one rounding. </param>
        public void CreateRoundingPoints(List<Point> branch, Point leftTop, Point leftBottom,
            Point rightBottom, Point rightTop, bool isOpenStirrup, int pointsPerRounding = 10)
        {
            // The count is stored before building because the arc generator reads it from the
            // field, not from a parameter.
            m_pointsPerRounding = pointsPerRounding;
            CreateRoundingPointsFromMandrelCoeff(branch, leftTop, leftBottom, rightBottom, rightTop, isOpenStirrup);
        }




        private void CreateRoundingPointsFromMandrelCoeff(List<Point> branch, Point leftTop,
                                                          Point leftBottom, Point rightBottom, Point rightTop, bool isOpenStirrup)
        {
            // Exact zero test. A zero coefficient gives the plain corner polygon, the same
            // sequence the stirrup calculator builds for unrounded branches.
            if (m_mandrelCoeff == 0)
            {
                branch.Add(rightBottom);
                branch.Add(rightTop);
                branch.Add(leftTop);
                branch.Add(leftBottom);

                // Closing repeats the first point, so a closed stirrup has five points and an open
                // one has four.
                if (!isOpenStirrup)
                {
                    branch.Add(rightBottom);
                }
                // when opened stirrup, the last point should not be added here
            }
            else
            {
                // One value serves both as the distance from each corner to its arc's tangent
                // points and as the arc radius.
                double roundingOffset = CalcRoundingOffset();
                // For an open stirrup the right bottom corner stays sharp and starts the polyline.
                if (isOpenStirrup)
                {
                    branch.Add(rightBottom);
                }
                else
                {
                    // These are tangent points on the bottom and right edges, each offset from the
                    // corner by the radius. The arc between them is centred at the corner moved
                    // inward along both edges.
                    Point roundingPoint1 = rightBottom + m_localXminus * roundingOffset;
                    Point roundingPoint2 = rightBottom + m_localY * roundingOffset;
                    branch.Add(roundingPoint1);
                    AddCornerRoundingPoints(branch, rightBottom, m_localXminus,
                                            m_localY, roundingOffset, eQuadrant.eRightDown);
                    branch.Add(roundingPoint2);
                }

                // Right top corner: the path leaves the right edge below the corner and enters the
                // top edge to the left of it.
                Point roundingPoint3 = rightTop + m_localYminus * roundingOffset;
                Point roundingPoint4 = rightTop + m_localXminus * roundingOffset;
                branch.Add(roundingPoint3);
                AddCornerRoundingPoints(branch, rightTop, m_localYminus, m_localXminus,
                                        roundingOffset, eQuadrant.eRightUp);
                branch.Add(roundingPoint4);

                Point roundingPoint5 = leftTop + m_localX * roundingOffset;
                Point roundingPoint6 = leftTop + m_localYminus * roundingOffset;
                branch.Add(roundingPoint5);
                AddCornerRoundingPoints(branch, leftTop, m_localX, m_localYminus,
                                        roundingOffset, eQuadrant.eLeftUp);
                branch.Add(roundingPoint6);

                // An open stirrup ends at the sharp left bottom corner, so no segment is drawn
                // along the bottom edge.
                if (isOpenStirrup)
                {
                    branch.Add(leftBottom);
                }
                else
                {
                    Point roundingPoint7 = leftBottom + m_localY * roundingOffset;
                    Point roundingPoint8 = leftBottom + m_localX * roundingOffset;
                    branch.Add(roundingPoint7);
                    AddCornerRoundingPoints(branch, leftBottom, m_localY, m_localX,
                                            roundingOffset, eQuadrant.eLeftDown);
                    branch.Add(roundingPoint8);
                    // This equals roundingPoint1 and closes the rounded loop back to its start.
                    Point roundingPoint9 = rightBottom + m_localXminus * roundingOffset;
                    branch.Add(roundingPoint9);
                }
            }
        }

        private double CalcRoundingOffset()
        {
            double roundingOffset = m_roundingCalc.CalcRounding2StirrupCentre(m_mandrelCoeff, m_stirrupD);
            return roundingOffset;
        }

        private void AddCornerRoundingPoints(List<Point> branch, Point cornerPoint, Vector startCornerArcDirection,
                                             Vector endCornerArcDirection, double roundingRadius, eQuadrant quadrant)
        {
            // The arc centre is the corner moved by the radius along both directions, so it lies
            // one radius from both tangent points. Example: corner (100,100), directions −X and +Y
            // and radius 20 give centre (80,120), with tangent points (80,100) and (100,120).
            Vector offset1 = startCornerArcDirection * roundingRadius;
            Vector offset2 = endCornerArcDirection * roundingRadius;
            Vector roundingOffsetForCenter = offset1 + offset2;
            Point roundingCenter = cornerPoint + roundingOffsetForCenter;

            AddRoundingPoints(branch, roundingCenter, roundingRadius, quadrant);
        }

        private void AddRoundingPoints(List<Point> branch, Point center, double roundingRadius, eQuadrant quadrant)
        {
            // Every arc uses m_localX as its reference direction, whatever corner it belongs to.
            var points = CreateRoundingPoints(center, m_localX, roundingRadius, quadrant);
            branch.AddRange(points);
        }

        private List<Point> CreateRoundingPoints(Point center, Vector localX, double radius, eQuadrant quadrant)
        {
            List<Point> roundingPoints = new List<Point>();

            double startAngle = 0;
            // Start angle per corner, measured counterclockwise from local X: right up 0, left up
            // π/2, left down π, right down 3π/2. Each arc then sweeps a quarter turn
            // counterclockwise, which matches the traversal order of the corners.
            switch (quadrant)
            {
                case eQuadrant.eLeftDown:
                    startAngle = Math.PI;
                    break;
                case eQuadrant.eLeftUp:
                    startAngle = Math.PI / 2d;
                    break;
                case eQuadrant.eRightDown:
                    startAngle = 3 * Math.PI / 2d;
                    break;
                case eQuadrant.eRightUp:
                    startAngle = 0;
                    break;
            }

            // The step splits a quarter turn into m_pointsPerRounding parts. With 10 the step is
            // π/20 (9°) and the angles run from start to start + 81°. The 90° end comes from the
            // caller's second tangent point, and the i = 0 point lands on the first tangent point.
            // With zero the step is infinite and the loop adds nothing.
            double step = Math.PI / ( 2 * m_pointsPerRounding );
            for (int i = 0; i < m_pointsPerRounding; i++)
            {
                // local points from (1,0)
                double angle = i * step + startAngle;
                double localPointX = Math.Cos(angle);
                double localPointY = Math.Sin(angle);

                // rotate local point in base plane
                Vector localAxisDirection = localX;
                // Rotates the unit point (cos, sin) by the angle of localX, so the arc is placed
                // in the section's local frame rather than the global one.
                Vector rotatedLocalDirection = new Vector(localPointX * localAxisDirection.X - localPointY * localAxisDirection.Y,
                                                           localPointY * localAxisDirection.X + localPointX * localAxisDirection.Y);

                Vector examinedPointOffset = radius * rotatedLocalDirection;
                Point pointOnStirrupCenterLine = center + examinedPointOffset;

                roundingPoints.Add(pointOnStirrupCenterLine);
            }

            return roundingPoints;
        }

        private enum eQuadrant { eLeftUp, eLeftDown, eRightUp, eRightDown };
    }
}
