/*
 * L-shaped cross-section built from an already recognized geometric shape. Create takes that
 * shape's reordered outline and derives an inner rectangle through the injected manipulator. It
 * uses that rectangle's width as the web width and rebuilds the L orientation from the outline.
 * Cloning resolves a new L shape and copies base state, web width and inner rectangle.
 */
using System.Windows;
using System.Windows.Media;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.Model.Concrete.CrossSection.Orientations;
using XEP_GeometryUtils.Infrastructure;
using XEP_GeometryUtils.Interfaces;
using XEP_GeometryUtils.Interfaces.ShapeManipulation;
using XEP_GeometryUtils.Interfaces.ShapeRecognition;
using XEP_Prism.Interfaces;

namespace ZalraVan.Model.Concrete.CrossSection
{
    class OBVOLOR_ShapeL : OBVOLOR_Shape, IXEP_ShapeL
    {
        private readonly IXEP_Resolver<IXEP_ShapeL> m_resLShape;
        private readonly IXEP_GeomShapeRecognizer m_shapeRecognizer; 
        private readonly IXEP_InnerRectLManip m_shapeManipulator;  

        public OBVOLOR_ShapeL(IXEP_Resolver<IXEP_Shape> res, IXEP_Resolver<IXEP_ShapeL> resLShape, IXEP_GeomShapeRecognizer shapeRecognizer, IXEP_InnerRectLManip innerShapeManip,
                            IXEP_ShapeOrientation4L orientationL, IXEP_ShapeKey key)
            : base(res, orientationL, key)
        {
            m_resLShape = resLShape;
            m_shapeRecognizer = shapeRecognizer;
            m_shapeManipulator = innerShapeManip;
        }

        public override object Clone()
        {
            OBVOLOR_ShapeL resultShape = m_resLShape.Resolve() as OBVOLOR_ShapeL;
            Copy(resultShape);
            return resultShape;
        }

        protected void Copy(OBVOLOR_ShapeL target)
        {
            base.Copy(target);
            target.WidthWeb = WidthWeb; 
            target.InnerRectangle = InnerRectangle;
        }

        #region IXEP_ShapeL Members

        public double WidthWeb { get; private set; }

        public Rect InnerRectangle { get; private set; }

        public PointCollection InnerRectanglePoints { get; private set; }

        /// <summary>
        /// The working polygon is the inner rectangle rather than the outer outline; before Create
        /// it is a zero-size rectangle at the origin.
        /// </summary>
        public override IXEP_Polygon2D InnerWorkingPolygon => InnerRectangle.ToPolygon2D();

        public void Create(string material, IXEP_GeomShape geomShape)
        {
            Material = material;
            // Polygon is set first because the inner rectangle and the orientation are both
            // computed from it. The orientation cast gives null unless the injected orientation is
            // an XEP_ShapeOrientation4L, and the call then throws.
            Polygon = geomShape.ReorderedPolygon;
            InnerRectangle = m_shapeManipulator.GetInnerRectangle(Polygon, geomShape.Orientation);
            WidthWeb = InnerRectangle.Width;
            (Orientation as XEP_ShapeOrientation4L).CreateFrom(Polygon);
        }

        #endregion
    }
}
