/*
 * Circular cross-section whose outline is a polygon approximating the circle. The outline is
 * rebuilt from center, diameter and segment count whenever any of them is set or Create runs. The
 * constructor does not build it, and every rebuild goes through the shape generator, which rejects
 * a radius at or below zero.
 */
using System.Windows;
using ZalraVan.Model.Abstract.CrossSection;
using XEP_GeometryUtils.Infrastructure;
using XEP_Prism.Interfaces;

namespace ZalraVan.Model.Concrete.CrossSection
{
    class OBVOLOR_ShapeCircle : OBVOLOR_Shape, IXEP_ShapeCircle
    {
        private readonly IXEP_Resolver<IXEP_ShapeCircle> m_resCircle;
        private readonly IXEP_ShapeGenerator m_shapeGenerator;
        private double m_diameter;
        private int m_partsCount;
        private Point m_center;

        public OBVOLOR_ShapeCircle(IXEP_ShapeGenerator shapeGenerator, IXEP_Resolver<IXEP_ShapeCircle> resCircle, IXEP_Resolver<IXEP_Shape> res, IXEP_ShapeOrientationNone orientationNone, IXEP_ShapeKey key)
            : base(res, orientationNone, key)
        {
            m_shapeGenerator = shapeGenerator;
            m_diameter = 0.0;
            m_partsCount = 36;
            m_center = new Point(0.0, 0.0);
            m_resCircle = resCircle;
        }

        public override object Clone()
        {
            OBVOLOR_ShapeCircle resultShape = m_resCircle.Resolve() as OBVOLOR_ShapeCircle;
            Copy(resultShape);
            return resultShape;
        }

        /// <summary>
        /// Fields are written directly rather than through the setters, so copying neither rebuilds
        /// the outline nor revalidates the radius.
        /// </summary>
        protected void Copy(OBVOLOR_ShapeCircle target)
        {
            base.Copy(target);
            target.m_center = XEP_GeometryOperations.Copy(m_center);
            target.m_partsCount = m_partsCount;
            target.m_diameter = m_diameter;
        }

        #region IXEP_ShapeCircle Members

        public Point Center
        {
            get { return m_center; }
            set
            {
                // The field changes before the rebuild, so when the generator throws, as on a
                // fresh instance whose diameter is still 0, the new center stays stored.
                m_center = value;
                Polygon.CreateFrom(m_shapeGenerator.CreateCircle(m_center, Radius, m_partsCount, 0d, 0d, true));
            }
        }

        public int PartsCount
        {
            get { return m_partsCount; }
            // A count of 0 yields an empty point list, and a negative count makes the generator
            // throw.
            set { m_partsCount = value;
            Polygon.CreateFrom(m_shapeGenerator.CreateCircle(m_center, Radius, m_partsCount, 0d, 0d, true));
            }
        }

        public double Diameter
        {
            get { return m_diameter; }
            set { m_diameter = value;
            Polygon.CreateFrom(m_shapeGenerator.CreateCircle(m_center, Radius, m_partsCount, 0d, 0d, true));
            }
        }

        public double Radius
        {
            get { return m_diameter / 2.0; }
        }

        public void Create(Point center, double diameter, int partCounts, string material)
        {
            m_diameter = diameter;
            m_partsCount = partCounts;
            m_center = center;
            Material = material;
            // Example: diameter 0.4 and 36 parts give radius 0.2, 36 points 10 degrees apart and
            // one appended copy of the first point, 37 points in all.
            Polygon.CreateFrom(m_shapeGenerator.CreateCircle(m_center, Radius, m_partsCount, 0d, 0d, true));
        }

        #endregion
    }
}
