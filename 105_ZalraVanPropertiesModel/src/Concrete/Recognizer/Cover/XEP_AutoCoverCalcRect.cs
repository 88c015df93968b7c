/*
 * Calculates cover for rectangular-like sections. Each edge's cover is the absolute distance
 * between an extreme of the section's inner working polygon and the matching extreme inner
 * reinforcement position. Top and bottom use the largest and smallest Y, and left and right use
 * the smallest and largest X. Side cover is returned only when left and right agree, and uniform
 * cover always returns -1.
 */
using System;
using System.Linq;
using System.Windows;
using PrideLor.Math;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVanProperties.Model.Abstract.Recognizer.Cover;
using ZalraVanProperties.Model.Abstract.Shared;
using ZalraVanProperties.Model.Concrete.LayoutData.Cover;
using JalteRex.EmdDirectory.Interface;
using XEP_GeometryUtils.Interfaces;
using XEP_Prism.Interfaces;

namespace ZalraVanProperties.Model.Concrete.Recognizer.Cover
{
    internal class XEP_AutoCoverCalcRect : XEP_AutoCoverCalcBase
    {
        public XEP_AutoCoverCalcRect(
            IXEP_AutoCoverInnerPositions innerPositions,
            IXEP_Resolver<IZalraVanPropertiesManager> resConSectionProperties,
            IXEP_EmdDirectory emdDir)
            : base(innerPositions, resConSectionProperties, emdDir)
        { }

        protected override double CalcSideCover()
        {
            var left = CalcLeftSideCover();
            var right = CalcRightSideCover();
            // The two sides must match within 0.0001. For example, left 0.03 and right 0.03
            // returns 0.03, while left 0.03 and right 0.035 returns -1, which the recognizer
            // reports as an unknown layout.
            if (XEP_MathUtils.CompareDouble(left, right, 0.0001))
            {
                return left;
            }
            else
            {
                return -1;
            }
        }

        private double CalcLeftSideCover()
        {
            double cssLeftX = GetCssLeftX();
            double innerLeftX = m_innerPositions.GetLeftX();
            // Taking the absolute value makes the result independent of which value is larger. For
            // example, a section left X of -0.15 and an inner left X of -0.11 give 0.04.
            return Math.Abs(cssLeftX - innerLeftX);
        }

        private double CalcRightSideCover()
        {
            double cssRightX = GetCssRightX();
            double innerRightX = m_innerPositions.GetRightX();
            return Math.Abs(cssRightX - innerRightX);
        }

        protected override double CalcTopCover()
        {
            double cssTopY = GetCssTopY();
            double innerTopY = m_innerPositions.GetTopY();
            return Math.Abs(cssTopY - innerTopY);
        }

        protected override double CalcBottomCover()
        {
            double cssBottomY = GetCssBottomY();
            double innerBottomY = m_innerPositions.GetBottomY();
            return Math.Abs(cssBottomY - innerBottomY);
        }

        protected override double CalcUniformCover4Circle()
        {
            // A uniform cover has no meaning for this shape, so -1 marks it as not applicable.
            return -1;
        }

        private IXEP_Shape GetCssShape()
        {
            // Only the first entry of the shape manager is used. The LINQ First call throws when
            // there are no items.
            return m_cssShapeManager.Items.First().Value;
        }
        
        private double GetCssTopY()
        {
            var poly = GetCssWorkingPolygon();
            double maxY = poly.Points.Max(p => p.Y);
            return maxY;
        }

        private double GetCssBottomY()
        {
            var poly = GetCssWorkingPolygon();
            double minY = poly.Points.Min(p => p.Y);
            return minY;
        }

        private double GetCssLeftX()
        {
            var poly = GetCssWorkingPolygon();
            double minX = poly.Points.Min(p => p.X);
            return minX;
        }

        private double GetCssRightX()
        {
            var poly = GetCssWorkingPolygon();
            double maxX = poly.Points.Max(p => p.X);
            return maxX;
        }

        /// <summary>
        /// Each extreme lookup calls this again, so the polygon is fetched once per edge query.
        /// </summary>
        private IXEP_Polygon2D GetCssWorkingPolygon()
        {
            var shape = GetCssShape() as IXEP_ShapeInner;
            return shape.InnerWorkingPolygon;
        }
    }
}
