using System.Windows;
using XEP_GeometryUtils.Implementation.ShapeRecognition;

namespace XEP_GeometryUtils.Interfaces.ShapeRecognition
{
    /// <summary>
    /// A recognised shape: its kind, its orientation and its outline in a fixed order.
    /// </summary>
    public interface IXEP_GeomShape
    {
        XEP_eGeomShapeType Type { get; }

        XEP_eShapeOrientation Orientation { get; }

        /// <summary>
        /// Counterclockwise, without repeated or collinear points, starting at the lowest of the
        /// leftmost points and closed by repeating it.
        /// </summary>
        IXEP_Polygon2D ReorderedPolygon { get; }
    }

    public interface IXEP_GeomShapeRecognizer
    {
        /// <summary>
        /// Throws ArgumentException for an outline that is no axis-parallel rectangle, T or L and
        /// no circle.
        /// </summary>
        IXEP_GeomShape RecognizeFromPolygon(IXEP_Polygon2D polygon);
    }

    public interface IXEP_ShapeOrientationRecognizer
    {
        /// <summary>
        /// eUndefined for an outline that is no T.
        /// </summary>
        XEP_eShapeOrientation RecognizeTShapeOrientation(IXEP_Polygon2D polygon);

        /// <summary>
        /// eUndefined for an outline that is no L.
        /// </summary>
        XEP_eShapeOrientation RecognizeLShapeOrientation(IXEP_Polygon2D polygon);
    }
}

namespace XEP_GeometryUtils.Interfaces.ShapeManipulation
{
    /// <summary>
    /// The web of a T over the whole depth of the section.
    /// </summary>
    public interface IXEP_InnerRectTManip
    {
        Rect GetInnerRectangle(IXEP_Polygon2D polygon, XEP_eShapeOrientation orientation);
    }

    /// <summary>
    /// The web of an L over the whole depth of the section.
    /// </summary>
    public interface IXEP_InnerRectLManip
    {
        Rect GetInnerRectangle(IXEP_Polygon2D polygon, XEP_eShapeOrientation orientation);
    }
}
