/*
 * T-shaped cross-section that follows the L shape's pattern. Create takes the recognized shape's
 * reordered outline and derives the inner rectangle with the T manipulator. It takes that
 * rectangle's width as the web width and rebuilds the T orientation from the outline. Cloning
 * resolves a new T shape and copies base state, web width and inner rectangle.
 */
using System.Windows;
using ZalraVan.Model.Abstract;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.Model.Concrete.CrossSection.Orientations;
using XEP_GeometryUtils.Infrastructure;
using XEP_GeometryUtils.Interfaces;
using XEP_GeometryUtils.Interfaces.ShapeManipulation;
using XEP_GeometryUtils.Interfaces.ShapeRecognition;
using XEP_Prism.Interfaces;

namespace ZalraVan.Model.Concrete.CrossSection
{
    class OBVOLOR_ShapeT : OBVOLOR_Shape, IXEP_ShapeT
    {
        private readonly IXEP_Resolver<IXEP_ShapeT> m_resTShape;
        private readonly IXEP_GeomShapeRecognizer m_shapeRecognizer;
        private readonly IXEP_InnerRectTManip m_shapeManipulator;

        public OBVOLOR_ShapeT(IXEP_Resolver<IXEP_Shape> res, IXEP_Resolver<IXEP_ShapeT> resTShape, IXEP_GeomShapeRecognizer shapeRecognizer, IXEP_InnerRectTManip innerShapeManip, 
                            IXEP_ShapeOrientation4T orientationT, IXEP_ShapeKey key)
            : base(res, orientationT, key)
        {
            m_resTShape = resTShape;
            m_shapeRecognizer = shapeRecognizer;
            m_shapeManipulator = innerShapeManip;
        }

        public override object Clone()
        {
            OBVOLOR_ShapeT resultShape = m_resTShape.Resolve() as OBVOLOR_ShapeT;
            Copy(resultShape);
            return resultShape;
        }

        protected void Copy(OBVOLOR_ShapeT target)
        {
            base.Copy(target);
            target.WidthWeb = WidthWeb;
            target.InnerRectangle = InnerRectangle;
        }

        #region IXEP_ShapeT Members

        public double WidthWeb { get; private set; }

        public Rect InnerRectangle { get; private set; }

        /// <summary>
        /// The working polygon is the inner rectangle, not the outer outline; before Create it is a
        /// zero-size rectangle at the origin.
        /// </summary>
        public override IXEP_Polygon2D InnerWorkingPolygon => InnerRectangle.ToPolygon2D();

        public void Create(string material, IXEP_GeomShape geomShape)
        {
            Material = material;
            // Polygon is set first since the manipulator and the orientation both read it. The
            // orientation must be an XEP_ShapeOrientation4T, or the cast gives null and the call
            // throws.
            Polygon = geomShape.ReorderedPolygon;
            InnerRectangle = m_shapeManipulator.GetInnerRectangle(Polygon, geomShape.Orientation);
            WidthWeb = InnerRectangle.Width;
            (Orientation as XEP_ShapeOrientation4T).CreateFrom(Polygon);
        }

        #endregion
    }
}
