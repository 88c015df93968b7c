/*
 * Computes the centre points of longitudinal bars in a rectangular cross-section and returns one
 * list of points per layer. CalculateBarsPositions first reads the stirrup mandrel and diameter
 * from the first stirrup entry. It then builds a rectangle from the manager's first shape, derives
 * unit axes from its corners and records the diameters of the outermost top and bottom layers.
 * These values sit in fields that the helper methods share for the rest of the call. Each layer
 * gets a start point from CalculateLayerOrigin and a step vector from CalculateBarsOffset, and the
 * line builders repeat that step. Init must run before the first calculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using PrideLor.Utility;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.Recognizer.PositionCalculators;
using ZalraVanProperties.Model.Concrete.Recognizer.Helpers;
using ZalraVanProperties.Model.Abstract.LayoutData.Cover;
using XEP_DrawFramework.Shared.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.ReinfPosition
{
    public class XEP_BarsPositionsCalculator : IXEP_BarsPositionsCalculator
    {
        /// <summary>
        /// Source of the cross-section; only its first shape is read, through GetCssShape.
        /// </summary>
        private IXEP_ShapeManager m_cssShapeManager;

        /// <summary>
        /// Unit vector from the bottom-left toward the top-left corner, with its negation below;
        /// both are set by PrepareLocalAxis.
        /// </summary>
        private Vector m_localY; //LOCAL axis direction
        private Vector m_localYminus; //LOCAL axis direction
        /// <summary>
        /// Unit vector from the bottom-left toward the bottom-right corner, with its negation
        /// below.
        /// </summary>
        private Vector m_localX;
        private Vector m_localXminus;

        /// <summary>
        /// Mandrel value of the first stirrup, or 0 without stirrups; it feeds the rounding helper,
        /// and a value of 0 turns off the shift in CalcRoundingOffset.
        /// </summary>
        private double m_mandrelCoeff;
        /// <summary>
        /// Bar diameters of the top and bottom layers at LayerDistance 0, or 0 when no such layer
        /// exists; half of each moves top and bottom origins inward.
        /// </summary>
        private double m_topAdjacentBarDiameter;
        private double m_bottomAdjacentBarDiameter;
        private bool m_bIsStirrup;

        private XEP_RoundingHelper m_roundingCalc;
        /// <summary>
        /// Must be called before CalculateBarsPositions; it stores the shape manager and creates
        /// the rounding helper that every origin and offset calculation uses.
        /// </summary>
        public void Init(IXEP_ShapeManager cssShapeManager)
        {
            m_cssShapeManager = cssShapeManager;
            m_roundingCalc = new XEP_RoundingHelper();
        }

        public List<List<Point>> CalculateBarsPositions(IXEP_LongitudinalLayoutData longData, IXEP_ShearReinforcementLayoutData shearData)
        {
            // State is kept in fields, so it is reset on every call; the mandrel stays 0 when
            // there are no stirrups.
            m_mandrelCoeff = 0;
            m_bIsStirrup = (shearData.Stirrups.Items.Count != 0);
            if (m_bIsStirrup)
                m_mandrelCoeff = shearData.Stirrups.Items.First().Value.Mandrel;

            // Rectangle, axes and adjacent diameters must exist before any layer is processed,
            // because every helper reads them from fields.
            XEP_ReinfPositionsCalculator.XEP_Rectangle cssShape = XEP_PositionsCalcHelp.CreateRectFromPoints(GetCssShape());
            PrepareLocalAxis(cssShape);
            ReadTopBottomBarDiameters(longData);

            double stirrupDiameter = 0;
            if (m_bIsStirrup)
                stirrupDiameter = shearData.Stirrups.Items.First().Value.StirrupsDiameter;


            List<List<Point>> tempList = new List<List<Point>>();

            // One entry per layer, in collection order; a side layer contributes its left and
            // right bars to one list.
            foreach (IXEP_LayerData iLongData in longData.Layers.Items.Values)
            {
                if (iLongData.Position == XEP_eLayerPosition.eSide)
                    tempList.Add(CalculateTwoPositionsLines(iLongData, shearData.Cover, stirrupDiameter, cssShape));
                else
                {
                    // A single bar is centred between the layer's end positions by
                    // CalculatePositionsLineOneBar.
                    if (iLongData.NumberOfBars == 1)
                        tempList.Add(CalculatePositionsLineOneBar(iLongData, shearData.Cover, stirrupDiameter, cssShape));
                    else
                        tempList.Add(CalculateSimplePositionsLine(iLongData, shearData.Cover, stirrupDiameter, cssShape));
                }
            }
            
            return tempList;
        }

        private void PrepareLocalAxis(XEP_ReinfPositionsCalculator.XEP_Rectangle cssShape)
        {
            // Vector is a value type, so Normalize and Negate change only the copy tmp; e.g.
            // corners (0,0) and (0,500) give m_localY (0,1) and m_localYminus (0,-1).
            Vector tmp = cssShape.TopLeft - cssShape.BottomLeft;
            tmp.Normalize();

            this.m_localY = tmp;

            tmp = this.m_localY;
            tmp.Negate();
            this.m_localYminus = tmp;

            tmp = cssShape.BottomRight - cssShape.BottomLeft;
            tmp.Normalize();

            this.m_localX = tmp;

            tmp = this.m_localX;
            tmp.Negate();
            this.m_localXminus = tmp;
        }

        private void ReadTopBottomBarDiameters(IXEP_LongitudinalLayoutData longData)
        {
            // FirstOrDefault yields 0 when no top layer lies at distance 0, so origins then move
            // only by cover and stirrup.
            m_topAdjacentBarDiameter = longData.Layers.Items.Values.Where(i => i.Position == XEP_eLayerPosition.eTop && i.LayerDistance == 0).Select(l => l.BarDiameter).FirstOrDefault();
            m_bottomAdjacentBarDiameter = longData.Layers.Items.Values.Where(i => i.Position == XEP_eLayerPosition.eBottom && i.LayerDistance == 0).Select(l => l.BarDiameter).FirstOrDefault();
        }

        private List<Point> CalculateSimplePositionsLine(IXEP_LayerData layer, IXEP_CoverData cover, double stirrupDiameter, XEP_ReinfPositionsCalculator.XEP_Rectangle cssShape)
        {
            Point origin = CalculateLayerOrigin(layer, layer.Position, cover, stirrupDiameter, cssShape);
            Vector offset = CalculateBarsOffset(layer, cover, stirrupDiameter, cssShape, layer.NumberOfBars);

            return CreateLineOfPositions(origin, offset, layer.NumberOfBars);
        }

        /// <summary>
        /// Side layers repeat one vertical pattern from the left and from the right inner edge,
        /// using NumberOfBars + 2 steps with both ends dropped; e.g. 2 bars give an offset of
        /// innerLengthY / 3 and points at 1/3 and 2/3 of the span, and the left points come first.
        /// </summary>
        private List<Point> CalculateTwoPositionsLines(IXEP_LayerData layer, IXEP_CoverData cover, double stirrupDiameter, XEP_ReinfPositionsCalculator.XEP_Rectangle cssShape)
        {
            Point origin = CalculateLayerOrigin(layer, XEP_eLayerPosition.eLeft, cover, stirrupDiameter, cssShape);
            Point origin2 = CalculateLayerOrigin(layer, XEP_eLayerPosition.eRight, cover, stirrupDiameter, cssShape);
            Vector offset = CalculateBarsOffset(layer, cover, stirrupDiameter, cssShape, layer.NumberOfBars);

            List<Point> outPointList = CreateLineOfPositionsExceptBeginEnd(origin, offset, (layer.NumberOfBars + 2));
            List<Point> outPointList2 =
                CreateLineOfPositionsExceptBeginEnd(origin2, offset, (layer.NumberOfBars + 2));

            outPointList.AddRange(outPointList2);
            return outPointList;
        }

        /// <summary>
        /// Passing NumberOfBars + 2 = 3 makes CalculateBarsOffset halve the inner length; dropping
        /// the first and last of three points leaves origin + offset, the middle of the layer.
        /// </summary>
        private List<Point> CalculatePositionsLineOneBar(IXEP_LayerData layer, IXEP_CoverData cover, double stirrupDiameter, XEP_ReinfPositionsCalculator.XEP_Rectangle cssShape)
        {
            Point origin = CalculateLayerOrigin(layer, layer.Position, cover, stirrupDiameter, cssShape);
            Vector offset = CalculateBarsOffset(layer, cover, stirrupDiameter, cssShape, layer.NumberOfBars + 2);

            List<Point> outPointList = CreateLineOfPositionsExceptBeginEnd(origin, offset, (layer.NumberOfBars + 2));

            return outPointList;
        }

        /// <summary>
        /// Points origin + i * offset for i from 0 to numOfBars - 1; zero bars give an empty list.
        /// </summary>
        private List<Point> CreateLineOfPositions(Point origin, Vector offset, int numOfBars)
        {
            List<Point> lineOfPositions = new List<Point>();

            for (int i = 0; i < numOfBars; i++)
            {
                Vector vecOffset = i * offset;
                lineOfPositions.Add(origin + vecOffset);
            }

            return lineOfPositions;
        }

        /// <summary>
        /// Same sequence without i = 0 and i = numOfBars - 1, so numOfBars points yield numOfBars -
        /// 2 interior ones.
        /// </summary>
        private List<Point> CreateLineOfPositionsExceptBeginEnd(Point origin, Vector offset, int numOfBars)
        {
            List<Point> lineOfPositions = new List<Point>();

            for (int i = 0; i < numOfBars; i++)
            {
                Vector vecOffset = i * offset;
                if (i != 0 && !(i == numOfBars - 1))
                    lineOfPositions.Add(origin + vecOffset);
            }

            return lineOfPositions;
        }

        //return: position of begining line
        private Point CalculateLayerOrigin(IXEP_LayerData layer, XEP_eLayerPosition position, IXEP_CoverData cover, double stirrupDiameter, XEP_ReinfPositionsCalculator.XEP_Rectangle cssShape)
        {
            double edgeSideCoverLocalX = cover.SideEdgeCover;
            double edgeTopCoverLocalY = cover.TopEdgeCover;
            double edgeSideCoverLocalXminus = cover.SideEdgeCover;
            double edgeBottomCoverLocalYminus = cover.BottomEdgeCover;
            double layerDistance = layer.LayerDistance;
            double barDiameter = layer.BarDiameter;

            // Bend rounding of the stirrup; left and right layers start this far below the top
            // instead of one bar radius below it.
            double rounding = m_roundingCalc.CalcRounding(m_mandrelCoeff, stirrupDiameter);

            Vector deviationTopLeft;

            if (position == XEP_eLayerPosition.eLeft || position == XEP_eLayerPosition.eRight)
                deviationTopLeft = m_localYminus * (edgeTopCoverLocalY + stirrupDiameter + rounding);
            else
                deviationTopLeft = m_localYminus * (edgeTopCoverLocalY + stirrupDiameter + m_topAdjacentBarDiameter / 2);

            // Inward shifts from the corners: right by side cover, stirrup and bar radius; up by
            // bottom cover, stirrup and the bottom adjacent radius; left by the same side amount.
            Vector deviationBottomLeft = m_localX * (edgeSideCoverLocalX + stirrupDiameter + barDiameter / 2);
            Vector deviationBottomRight = m_localY * (edgeBottomCoverLocalYminus + stirrupDiameter + m_bottomAdjacentBarDiameter / 2);
            Vector deviationTopRight = m_localXminus * (edgeSideCoverLocalXminus + stirrupDiameter + barDiameter / 2);

            // E.g. a top-left corner at (0,500) with X right, Y up, top cover 30, stirrup 10, top
            // bar 20, side cover 30 and bar 20 gives topLeft (50,450).
            Point topLeft = cssShape.TopLeft + deviationTopLeft + deviationBottomLeft;
            Point bottomLeft = cssShape.BottomLeft + deviationBottomRight + deviationBottomLeft;
            Point topRight = cssShape.TopRight + deviationTopLeft + deviationTopRight;

            // Nonzero only for the outermost layer when stirrups and a mandrel exist.
            double roundingOffset = CalcRoundingOffset(layerDistance, stirrupDiameter, barDiameter);
            Point res = new Point();
            // Top and bottom layers step inward by LayerDistance and sideways by the rounding
            // offset; left layers step right and right layers step left; any other position leaves
            // res at the default point (0,0).
            switch (position)
            {
                case XEP_eLayerPosition.eTop: //LEFT TOP
                    res = topLeft + layerDistance * m_localYminus + roundingOffset * m_localX;
                    break;
                case XEP_eLayerPosition.eBottom:
                    res = bottomLeft + layerDistance * m_localY + roundingOffset * m_localX;
                    break;
                case XEP_eLayerPosition.eLeft:
                    res = topLeft + layerDistance * m_localX;
                    break;
                case XEP_eLayerPosition.eRight:
                    res = topRight + layerDistance * m_localXminus;
                    break;

            }

            return res;
        }

        /// <summary>
        /// Rounding minus the bar radius, e.g. rounding 20 and bar diameter 16 give 12; the value
        /// is negative when the radius exceeds the rounding, and 0 for inner layers, without
        /// stirrups or with mandrel 0.
        /// </summary>
        private double CalcRoundingOffset(double distance, double stirrupDiameter, double barDiameter)
        {
            if ((m_mandrelCoeff != 0) && (distance == 0) && m_bIsStirrup)
            {
                double roundOffset = m_roundingCalc.CalcRounding(m_mandrelCoeff, stirrupDiameter) - barDiameter / 2;

                return roundOffset;
            }

            return 0;
        }

        //retrun: offset between bar position
        private Vector CalculateBarsOffset(IXEP_LayerData layer, IXEP_CoverData cover, double stirrupDiameter, XEP_ReinfPositionsCalculator.XEP_Rectangle cssShape, int numOfBars)
        {
            // Zero or negative bar counts give a zero step.
            if (numOfBars < 1)
                return new Vector();

            double cssWidth = cssShape.Width;
            double cssHeight = cssShape.Height;
            double edgeSideCoverLocalX = cover.SideEdgeCover;
            double edgeSideCoverLocalXminus = cover.SideEdgeCover;
            double edgeTopCoverLocalY = cover.TopEdgeCover;
            double edgeBottomCoverLocalYminus = cover.BottomEdgeCover;
            double barDiameter = layer.BarDiameter;
            double layerDistance = layer.LayerDistance;
            XEP_eLayerPosition position = layer.Position;

            double roundingOffset = CalcRoundingOffset(layerDistance, stirrupDiameter, barDiameter);
            // Centre-to-centre span from first to last bar; e.g. width 300, side covers 30, bar
            // 20, stirrup 10 and no rounding offset give 300 - 60 - 20 - 20 = 200, so five bars
            // are 50 apart.
            double innerLengthX = cssWidth - edgeSideCoverLocalX - edgeSideCoverLocalXminus - barDiameter - 2 * stirrupDiameter - 2 * roundingOffset;
            double innerLengthY = CalcInnerLengthY(stirrupDiameter, position, cssHeight, edgeTopCoverLocalY, edgeBottomCoverLocalYminus, barDiameter);

            // Top, bottom, left and right layers keep bars on both ends, so n bars have n - 1
            // gaps; side layers use n + 1 gaps because their end points are dropped.
            int numOfBarsWithOffsets = numOfBars - 1;

            Vector output = new Vector();

            switch (position)
            {
                case XEP_eLayerPosition.eTop:
                case XEP_eLayerPosition.eBottom:
                    output = m_localX * innerLengthX / numOfBarsWithOffsets;
                    break;
                case XEP_eLayerPosition.eLeft:
                case XEP_eLayerPosition.eRight:
                    // Steps point downward, matching origins taken from the top corners.
                    output = m_localYminus * innerLengthY / numOfBarsWithOffsets;
                    break;
                case XEP_eLayerPosition.eSide:
                    output = m_localYminus * innerLengthY / (numOfBars + 1);
                    break;
            }

            return output;
        }

        private double CalcInnerLengthY(double stirrupDiameter, XEP_eLayerPosition position, double cssHeight, double topCover, double botomCover, double barDiameter)
        {
            double innerLengthY;
            // Side layers keep one rounding at each end, matching their origin one rounding below
            // the top; other layers subtract one bar diameter, i.e. the radius at each end.
            double rounding = m_roundingCalc.CalcRounding(m_mandrelCoeff, stirrupDiameter);

            if (position == XEP_eLayerPosition.eSide)
                innerLengthY = cssHeight - topCover - botomCover - 2 * stirrupDiameter - 2 * rounding;
            else
                innerLengthY = cssHeight - topCover - botomCover - barDiameter - 2 * stirrupDiameter;

            return innerLengthY;
        }

        /// <summary>
        /// First() throws when the manager holds no shapes.
        /// </summary>
        private IXEP_Shape GetCssShape()
        {
            return m_cssShapeManager.Items.First().Value;
        }

    }
}
