using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using PrideLor.Math;
using XEP_DrawFramework.Canvas.Abstract.VisualObjects;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;

namespace XEP_DrawFramework.Canvas.Concrete.VisualObjects
{
    /// <summary>
    /// A named visual of the canvas: its shapes, the delegate that paints them and the callback
    /// told when they change.
    /// </summary>
    public class XEP_VisualObjectData : IXEP_VisualObjectData
    {
        private readonly List<IXEP_VisualShapes> m_shapes = new List<IXEP_VisualShapes>();

        public XEP_VisualObjectData(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public XEP_DrawDelegate CallBack4Change { get; set; }

        public XEP_DrawDelegate Delagate4Draw { get; set; }

        public ICollection<IXEP_VisualShapes> VisualShapes => m_shapes;

        public void CopyCallBacks(IXEP_VisualObjectData other)
        {
            CallBack4Change = other.CallBack4Change;
            Delagate4Draw = other.Delagate4Draw;
        }

        public IXEP_VisualShapes GetShape(int index)
        {
            return m_shapes[index];
        }

        public void AddShape(IXEP_VisualShapes shape)
        {
            m_shapes.Add(shape);
        }

        public int GetShapeCount()
        {
            return m_shapes.Count;
        }

        public void ClearShapes()
        {
            m_shapes.Clear();
        }

        public void Draw()
        {
            Delagate4Draw?.Invoke(this);
        }

        public void CallBack4ShapeChanged()
        {
            CallBack4Change?.Invoke(this);
        }
    }

    /// <summary>
    /// One drawn geometry: the geometry in section coordinates and, rendered from it, the one in
    /// canvas coordinates that its DrawingVisual paints.
    /// </summary>
    public class XEP_VisualShapes : IXEP_VisualShapes
    {
        public DrawingVisual VisualObject { get; } = new DrawingVisual();

        public IXEP_GeometryDrawingDataItem BaseGeo { get; set; }

        public Geometry RenderedGeo { get; private set; }

        public void UpdateRenderedGeometry(IXEP_MatrixTransformContext conventerContext)
        {
            var rendered = new GeometryGroup { Transform = conventerContext.GeoMatrix };
            rendered.Children.Add(BaseGeo.Geometry);
            RenderedGeo = rendered;
        }

        /// <summary>
        /// Moves the rendered geometry across to the given edge of a canvas of that size, e.g. a
        /// grid label to the left edge; eNotUsed leaves it.
        /// </summary>
        public void UpdatePosition(double width, double height, XEP_eVisualElementSpecialPosition position)
        {
            Rect bounds = RenderedGeo.Bounds;
            double dx = 0, dy = 0;
            switch (position)
            {
                case XEP_eVisualElementSpecialPosition.eMaxTop:
                    dy = -bounds.Top;
                    break;
                case XEP_eVisualElementSpecialPosition.eMaxBottom:
                    dy = height - bounds.Bottom;
                    break;
                case XEP_eVisualElementSpecialPosition.eMaxLeft:
                    dx = -bounds.Left;
                    break;
                case XEP_eVisualElementSpecialPosition.eMaxRight:
                    dx = width - bounds.Right;
                    break;
                default:
                    return;
            }
            var moved = new GeometryGroup { Transform = new TranslateTransform(dx, dy) };
            moved.Children.Add(RenderedGeo);
            RenderedGeo = moved;
        }

        public bool IsIdentical(IXEP_VisualShapes other)
        {
            return other != null && other.BaseGeo != null && BaseGeo != null
                && other.BaseGeo.Name == BaseGeo.Name && other.BaseGeo.ID == BaseGeo.ID;
        }
    }

    public class XEP_VisualHitTestInfo : IXEP_VisualHitTestInfo
    {
        public XEP_VisualHitTestInfo(IXEP_VisualObjectData visualHolder, IXEP_VisualShapes visualItem)
        {
            VisualHolder = visualHolder;
            VisualItem = visualItem;
        }

        public IXEP_VisualObjectData VisualHolder { get; }

        public IXEP_VisualShapes VisualItem { get; }

        public bool IsHit()
        {
            return VisualHolder != null && VisualItem != null;
        }

        public bool IsIdentical(IXEP_VisualHitTestInfo other)
        {
            if (other == null || !IsHit() || !other.IsHit())
            {
                return other != null && IsHit() == other.IsHit();
            }
            return VisualHolder.Name == other.VisualHolder.Name && VisualItem.IsIdentical(other.VisualItem);
        }
    }

    /// <summary>
    /// A text of the drawing; its height is given in pixels of the canvas, its origin in section
    /// coordinates, where Y grows upwards.
    /// </summary>
    public class XEP_VisualText : IXEP_VisualText
    {
        public XEP_eVerticalTextAlligment VerticalTextAlligment { get; set; } = XEP_eVerticalTextAlligment.eCenter;

        public Typeface TypeFace { get; set; } = new Typeface("Arial");

        public FlowDirection FlowDirection { get; set; } = FlowDirection.LeftToRight;

        public string Value { get; set; } = string.Empty;

        public double Height { get; set; } = 10;

        public Brush Brush { get; set; } = Brushes.Black;

        public Point Origin { get; set; }

        public TextAlignment HorizontalTextAlignment { get; set; } = TextAlignment.Left;

        public bool Bold { get; set; }

        /// <summary>
        /// The outline of the text, sized in section units so that it is Height pixels high at
        /// the given scale, and turned upright for a Y axis that grows upwards.
        /// </summary>
        public IXEP_GeometryDrawingDataItem CreateGeometry(double pixels4Meter, string name, int index)
        {
            double emSize = Math.Max(Height.SafeRatio(pixels4Meter), XEP_MathUtils.c_defaultPrecision);
            var text = new FormattedText(Value ?? string.Empty, CultureInfo.CurrentCulture, FlowDirection, TypeFace, emSize, Brush)
            {
                TextAlignment = HorizontalTextAlignment
            };
            if (Bold)
            {
                text.SetFontWeight(FontWeights.Bold);
            }
            Geometry geometry = text.BuildGeometry(new Point(0, 0));
            double shiftY = VerticalTextAlligment == XEP_eVerticalTextAlligment.eTop ? text.Height
                : VerticalTextAlligment == XEP_eVerticalTextAlligment.eBottom ? 0 : text.Height / 2;
            var upright = new Matrix(1, 0, 0, -1, Origin.X, Origin.Y + shiftY);
            var item = XEP_DrawingSharedFactory.CreateGeometryDrawingDataItem();
            item.Geometry = PathGeometry.CreateFromGeometry(geometry);
            item.Geometry.Transform = new MatrixTransform(upright);
            item.Name = name;
            item.ID = index;
            item.IsText = true;
            return item;
        }
    }
}
