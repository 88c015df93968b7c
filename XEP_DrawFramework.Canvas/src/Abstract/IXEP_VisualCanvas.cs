using System.Windows;
using XEP_DrawFramework.Canvas.Abstract.VisualObjects;
using XEP_DrawFramework.Shared.Abstract;

namespace XEP_DrawFramework.Canvas.Abstract.VisualObjects
{
    /// <summary>
    /// What lies under a point of the canvas: the registered visual and the shape of it that was hit.
    /// </summary>
    public interface IXEP_VisualHitTestInfo
    {
        IXEP_VisualObjectData VisualHolder { get; }

        IXEP_VisualShapes VisualItem { get; }

        /// <summary>
        /// True when a shape of a registered visual was hit.
        /// </summary>
        bool IsHit();

        /// <summary>
        /// True when both hit the same shape of the same visual, or both hit nothing.
        /// </summary>
        bool IsIdentical(IXEP_VisualHitTestInfo other);
    }
}

namespace XEP_DrawFramework.Canvas.Abstract.CanvasObjects
{
    /// <summary>
    /// A canvas of named visuals, drawn in the order of their drawing index.
    /// </summary>
    public interface IXEP_VisualCanvas
    {
        void RenderAll();

        void Create(IXEP_VisualObjectData visual, int drawingIndex);

        /// <summary>
        /// Replaces the shapes of the entity's visual with the geometry the entity creates now.
        /// </summary>
        void Change(IXEP_Entity4Draw entity);

        bool IsRegistred(string visualName);

        void Delete(string visualName);

        IXEP_VisualHitTestInfo GetHitTestInfo(Point point);

        /// <summary>
        /// The transform from section coordinates to the canvas; recalculate fits it to the
        /// bounds of the drawn shapes first.
        /// </summary>
        IXEP_MatrixTransformContext GetTransformMatrixContext(bool recalculate);
    }
}
