using System.Windows.Media;

namespace XEP_DrawFramework.Shared.Abstract
{
    /// <summary>
    /// Implementations supply the scale from base geometry in metres to draw-area pixels; shapes
    /// take it through UpdateRenderedGeometry.
    /// </summary>
    public interface IXEP_MatrixTransformContext
    {
        /// <summary>
        /// matrix transform that can be used when baseGeo (Measured in metters) needs to be transform to fit into a draw area (measured in pixels)
        /// </summary>
        MatrixTransform GeoMatrix { get; }
    }
}
