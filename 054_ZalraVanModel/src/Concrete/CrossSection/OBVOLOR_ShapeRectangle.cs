/*
 * Rectangular cross-section whose outline is a closed five-point ring, rebuilt by the shape
 * generator from center, width and height whenever one of them is set or Create runs. Defaults are
 * 0.3 wide by 0.5 high around the origin, but the constructor does not build the outline.
 */
using System.Windows;
using ZalraVan.Model.Abstract.CrossSection;
using XEP_GeometryUtils.Infrastructure;
using XEP_Prism.Interfaces;

namespace ZalraVan.Model.Concrete.CrossSection
{
    class OBVOLOR_ShapeRectangle : OBVOLOR_Shape, IXEP_ShapeRectangle
    {
        private readonly IXEP_Resolver<IXEP_ShapeRectangle> m_resRect;
        private readonly IXEP_ShapeGenerator m_shapeGenerator;
        private double m_width;
        private double m_height;
        private Point m_center;

        public OBVOLOR_ShapeRectangle(IXEP_ShapeGenerator shapeGenerator, IXEP_Resolver<IXEP_ShapeRectangle> resRect, IXEP_Resolver<IXEP_Shape> res, IXEP_ShapeOrientationNone orientationNone, IXEP_ShapeKey key) 
            : base(res, orientationNone, key)
        {
            m_shapeGenerator = shapeGenerator;
            m_width = 0.3;
            m_height = 0.5;
            m_center = new Point(0.0, 0.0);
            m_resRect = resRect;
        }

        public override object Clone()
        {
            OBVOLOR_ShapeRectangle resultShape = m_resRect.Resolve() as OBVOLOR_ShapeRectangle;
            Copy(resultShape);
            return resultShape;
        }

        /// <summary>
        /// Fields are written directly, bypassing the setters, so copying neither rebuilds the
        /// outline nor revalidates the size.
        /// </summary>
        protected void Copy(OBVOLOR_ShapeRectangle target)
        {
            base.Copy(target);
            target.m_center = XEP_GeometryOperations.Copy(m_center);
            target.m_height = m_height;
            target.m_width = m_width;
        }

        #region IXEP_ShapeRectangle Members

        public Point Center
        {
            get { return m_center; }
            set
            {
                // The field is stored before the rebuild, so if the generator rejects the size,
                // the new value remains.
                m_center = value;
                Polygon.CreateFrom(m_shapeGenerator.CreateRectangle(m_center, m_width, m_height));
            }
        }

        public double Height
        {
            get { return m_height; }
            set
            {
                m_height = value;
                Polygon.CreateFrom(m_shapeGenerator.CreateRectangle(m_center, m_width, m_height));
            }
        }

        public double Width
        {
            get { return m_width; }
            set
            {
                // Example: with the defaults, setting Width to 0.2 rebuilds corners at x = ±0.1
                // and y = ±0.25.
                m_width = value;
                Polygon.CreateFrom(m_shapeGenerator.CreateRectangle(m_center, m_width, m_height));
            }
        }

        #endregion

        /// <summary>
        /// All three fields are written before one rebuild, so no mix of old and new values is
        /// validated or turned into an outline.
        /// </summary>
        public void Create(Point center, double width, double height, string material)
        {
            m_width = width;
            m_height = height;
            m_center = center;
            Material = material;
            Polygon.CreateFrom(m_shapeGenerator.CreateRectangle(m_center, m_width, m_height));
        }
    }
}
