/*
 * Builds bar and stirrup positions for a circular cross section. Calculate checks the inputs and
 * resolves an empty layout object. It places barCount bar centres on one circle and the stirrup
 * centre line on a second circle, both around the given centre or the origin, and stores each set
 * under index 0. The shape generator places the points; this class only derives the two radii from
 * the circle diameter, the cover and the bar and stirrup sizes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.ReinfPositions;
using ZalraVanProperties.Model.Extensions;
using PrideLor.Exceptions;
using PrideLor.Math;
using XEP_Prism.Interfaces;

namespace ZalraVanProperties.Model.Concrete.ReinfPosition
{
    /// <inheritdoc />
    internal class XEP_ReinfPositionCalculatorCircle : IXEP_ReinfPositionCalculatorCircle
    {
        #region Members

        private readonly IXEP_Resolver<IXEP_LayoutReinfPositions> m_res;
        private readonly IXEP_ShapeGenerator m_shapeGenerator;

        #endregion Members

        /// <inheritdoc />
        public XEP_ReinfPositionCalculatorCircle(IXEP_ShapeGenerator shapeGenerator,
                                                 IXEP_Resolver<IXEP_LayoutReinfPositions> res)
        {
            m_res = res;
            m_shapeGenerator = shapeGenerator;
            // Number of points used for the stirrup circle. It is read on every Calculate call, so
            // setting the property later changes the results of later calls.
            StirrupShapePartsCount = 72; // default value 
        }

        /// <inheritdoc />
        public int StirrupShapePartsCount { get; set; }

        /// <inheritdoc />
        public IXEP_LayoutReinfPositions Calculate(
            int barCount, double cover, double stirrupDiam,
            double barDiam, double circleDiam, Point? center = null)
        {
            string exceptionHeader = ResTrans.Language.REINF_POS_CALC_CIRC_CREATE_RECT;
            // Each check receives the invalid case. A negative bar count, cover or stirrup
            // diameter is flagged while zero passes, and the circle diameter must be strictly
            // positive. All checks share the same header as their message prefix.
            XEP_Exceptions.CheckBool<ArgumentException>(
                exceptionHeader + ResTrans.Language.INVALID_BAR_COUNT, XEP_MathUtils.IsLessThan(barCount, 0));

            XEP_Exceptions.CheckBool<ArgumentException>(
                exceptionHeader + ResTrans.Language.INVALID_COVER, XEP_MathUtils.IsLessThan(cover, 0));

            XEP_Exceptions.CheckBool<ArgumentException>(
                exceptionHeader + ResTrans.Language.INVALID_STIRRUP_DIAM, XEP_MathUtils.IsLessThan(stirrupDiam, 0));

            XEP_Exceptions.CheckBool<ArgumentException>(
                exceptionHeader + ResTrans.Language.INVALID_CIRCLE_DIAM, XEP_MathUtils.IsLessOrEqual(circleDiam, 0));

            // Each call gets a fresh layout object from the resolver, then fills and returns it.
            IXEP_LayoutReinfPositions retValue = m_res.Resolve();

            if (barCount != 0)   // bar positions are calculated only when bars are required
            {
                // The bar diameter is only checked when bars exist, so with barCount 0 any bar
                // diameter is accepted.
                XEP_Exceptions.CheckBool<ArgumentException>(
                    exceptionHeader + ResTrans.Language.INVALID_BAR_DIAM, XEP_MathUtils.IsLessOrEqual(barDiam, 0));

                // All bars go into a single list under key 0.
                retValue.BarsPositions.Items.Add(0, CalcBarPositions(barCount, cover, stirrupDiam, barDiam, circleDiam, center));
            }

            // Stirrup positions are built even when there are no bars.
            var stirrupPositions = CalcStirrupPositions(cover, stirrupDiam, circleDiam, center);
            // Both the ordinary and the NoRounding stirrup collections receive identical points,
            // each under index 0.
            retValue.StirrupsPositions.PrepareBranchesFromPoints(0, stirrupPositions);
            retValue.StirrupsPositionsNoRounding.PrepareBranchesFromPoints(0, stirrupPositions);

            return retValue;
        }

        #region Private methods

        private List<Point> CalcBarPositions(int barCount, double cover, double stirrupDiam, double barDiam,
            double circleDiam, Point? center = null)
        {
            // Radius to the bar centres is half the diameter minus the cover, the full stirrup
            // diameter and half the bar diameter. For circleDiam 400, cover 30, stirrup 8 and bar
            // 20 this gives 200 − 30 − 8 − 10 = 152.
            var barDistanceFromCenter = circleDiam / 2d - cover - stirrupDiam - barDiam / 2d;
            return
                m_shapeGenerator.CreateCircle(
                    center != null ? (Point)center : new Point(0, 0),
                    barDistanceFromCenter,
                    barCount, 0, 0, false).ToList();
        }

        private IList<List<Point>> CalcStirrupPositions(
            double cover, double stirrupDiam, double circleDiam, Point? center = null)
        {
            // Radius to the stirrup centre line subtracts only half the stirrup diameter. With the
            // same numbers it is 200 − 30 − 4 = 166, which places the stirrup axis 14 outside the
            // bar centres, that is half the stirrup plus half the bar diameter.
            var stirrupsDistanceFromCenter = circleDiam / 2d - cover - stirrupDiam / 2d;
            var stirrupPoints = m_shapeGenerator.CreateCircle(
                center != null ? (Point)center : new Point(0, 0),
                stirrupsDistanceFromCenter, StirrupShapePartsCount, 0, 0, true).ToList();
            // The single circle is wrapped as a one-branch list, the shape that
            // PrepareBranchesFromPoints takes.
            var retValue = new List<List<Point>> {stirrupPoints};

            return retValue;
        }
        #endregion
    }
}
