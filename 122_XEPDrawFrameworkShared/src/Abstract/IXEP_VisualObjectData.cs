/*
 * Declares WPF drawing contracts. A named visual object holds a collection of shapes and two
 * draw-delegate hooks. Each shape pairs a DrawingVisual with its base geometry and a rendered
 * geometry obtained through an IXEP_MatrixTransformContext. A text item turns its own settings
 * into geometry for a given pixels-per-meter scale, and the two delegates give the signatures for
 * those hooks and for a callback that returns bounds as a Rect.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using XEP_DrawFramework.Shared.Infrastructure;

namespace XEP_DrawFramework.Shared.Abstract
{

    public interface IXEP_VisualObjectData
    {
        String Name { get; }
        void CopyCallBacks(IXEP_VisualObjectData other);
        XEP_DrawDelegate CallBack4Change { get; set; }
        XEP_DrawDelegate Delagate4Draw { get; set; }
        ICollection<IXEP_VisualShapes> VisualShapes { get; }

        IXEP_VisualShapes GetShape(int index);
        void AddShape(IXEP_VisualShapes shape);
        int GetShapeCount();
        void ClearShapes();
        void Draw();
        void CallBack4ShapeChanged();
    }

    public interface IXEP_VisualShapes
    {
        DrawingVisual VisualObject { get; }
        IXEP_GeometryDrawingDataItem BaseGeo { get; set; }
        Geometry RenderedGeo { get; }
        /// <summary>
        /// The context supplies GeoMatrix, the transform from base geometry in meters to draw-area
        /// pixels.
        /// </summary>
        void UpdateRenderedGeometry (IXEP_MatrixTransformContext conventerContext);
        void UpdatePosition (double width , double height, XEP_eVisualElementSpecialPosition position);
        /// <summary>
        /// method to check whether this = other
        /// </summary>
        /// <param name="other"></param>
        bool IsIdentical(IXEP_VisualShapes other);
    }

    public interface IXEP_VisualText
    {
        XEP_eVerticalTextAlligment VerticalTextAlligment { get; set; }
        Typeface TypeFace { get; set; }
        FlowDirection FlowDirection { get; set; }
        String Value { get; set; }
        double Height { get; set; }
        Brush Brush { get; set; }
        Point Origin { get; set; }
        TextAlignment HorizontalTextAlignment { get; set; }
        bool Bold { get; set; }
        IXEP_GeometryDrawingDataItem CreateGeometry(double pixels4Meter, String name, int index);
    }

    /// <summary>
    /// Receives the visual object that is being drawn or changed.
    /// </summary>
    public delegate void XEP_DrawDelegate(IXEP_VisualObjectData visual);
    public delegate Rect XEP_GetBoundCallBack();

}
