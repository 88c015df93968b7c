/*
 * Orientation of an L-shaped section, set by recognizing it from a polygon.
 */
using ZalraVan.Model.Abstract.CrossSection;
using XEP_GeometryUtils.Interfaces;
using XEP_GeometryUtils.Implementation.ShapeRecognition;

namespace ZalraVan.Model.Abstract.CrossSection {
    public interface IXEP_ShapeOrientation4L : IXEP_ShapeOrientationBase<XEP_eShapeOrientation> {
        void CreateFrom(IXEP_Polygon2D polygon);
        /// <summary>
        /// In the shown implementation an undefined orientation also counts as left.
        /// </summary>
        bool IsLeft();
    }
}
