/*
 * Orientation of a T-shaped section, filled in by recognizing it from a polygon outline.
 */
using ZalraVan.Model.Abstract.CrossSection;
using XEP_GeometryUtils.Interfaces;
using XEP_GeometryUtils.Implementation.ShapeRecognition;

namespace ZalraVan.Model.Abstract.CrossSection {
    public interface IXEP_ShapeOrientation4T : IXEP_ShapeOrientationBase<XEP_eShapeOrientation> {
        void CreateFrom(IXEP_Polygon2D polygon);
    }
}
