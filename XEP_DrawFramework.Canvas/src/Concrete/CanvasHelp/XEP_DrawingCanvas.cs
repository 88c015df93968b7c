/*
 * Keeps named visuals in a list sorted by drawing index, turns an entity's geometry into shapes,
 * and hosts each shape's DrawingVisual as a WPF visual child. Change replaces a visual's shapes
 * and raises the callback set in Create, which rebuilds the children. RenderAll then fits one
 * shared transform to the shape bounds, renders every shape through it and lets each visual paint.
 * Hit tests map the WPF hit back to its shape and visual.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using XEP_DrawFramework.Canvas.Abstract.CanvasObjects;
using XEP_DrawFramework.Canvas.Abstract.VisualObjects;
using XEP_DrawFramework.Canvas.Concrete.VisualObjects;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Concrete;

namespace XEP_DrawFramework.Canvas.Concrete.CanvasHelp
{
    /// <summary>
    /// The drawing surface: keeps the registered visuals in the order of their drawing index,
    /// fits the section into its size (Y upwards) and hosts the shapes' DrawingVisuals.
    /// </summary>
    public class XEP_DrawingCanvas : FrameworkElement, IXEP_VisualCanvas
    {
        private const double c_defaultSize = 600;
        /// <summary>
        /// Fraction left free on each side, so the fitted section spans 1 - 2 × 0.1 = 0.8 of the
        /// limiting dimension.
        /// </summary>
        private const double c_margin = 0.1;
        /// <summary>
        /// Pairs of drawing index and visual, kept sorted by index; names stay unique because
        /// Create first deletes any visual of the same name.
        /// </summary>
        private readonly List<KeyValuePair<int, IXEP_VisualObjectData>> m_visuals = new List<KeyValuePair<int, IXEP_VisualObjectData>>();
        private readonly List<Visual> m_children = new List<Visual>();
        private readonly IXEP_CanvasDrawContext m_drawContext = new XEP_CanvasDrawContext();
        /// <summary>
        /// Every GetTransformMatrixContext call returns this one instance, so holders of it see the
        /// new GeoMatrix after each recalculation.
        /// </summary>
        private readonly XEP_MatrixTransformContext m_transform = new XEP_MatrixTransformContext();

        public XEP_DrawingCanvas()
        {
            Width = c_defaultSize;
            Height = c_defaultSize;
        }

        /// <summary>
        /// WPF renders and hit-tests the DrawingVisuals only through these two overrides together
        /// with AddVisualChild.
        /// </summary>
        protected override int VisualChildrenCount => m_children.Count;

        protected override Visual GetVisualChild(int index)
        {
            return m_children[index];
        }

        public void Create(IXEP_VisualObjectData visual, int drawingIndex)
        {
            Delete(visual.Name);
            // Inserts after all entries of an equal or lower index, so equal indices keep creation
            // order: keys 1,2,2,5 with a new 2 give position 3.
            int position = m_visuals.Count(item => item.Key <= drawingIndex);
            m_visuals.Insert(position, new KeyValuePair<int, IXEP_VisualObjectData>(drawingIndex, visual));
            // Overwrites any callback the visual had. Its current shapes join the visual children
            // only at the next rebuild, e.g. when Change raises this callback.
            visual.CallBack4Change = changed => RebuildChildren();
        }

        public bool IsRegistred(string visualName)
        {
            return Find(visualName) != null;
        }

        public void Delete(string visualName)
        {
            // Children are rebuilt only when something was removed, so deleting an unknown name
            // does nothing.
            if (m_visuals.RemoveAll(item => item.Value.Name == visualName) > 0)
            {
                RebuildChildren();
            }
        }

        public void Change(IXEP_Entity4Draw entity)
        {
            IXEP_VisualObjectData visual = Find(entity.VisualObjectName);
            if (visual == null)
            {
                return;
            }
            // The entity sizes its geometry against the set Width and Height, not the laid-out
            // size.
            m_drawContext.ActualPixelWidth = Width;
            m_drawContext.ActualPixelHeight = Height;
            visual.ClearShapes();
            foreach (IXEP_GeometryDrawingDataItem item in entity.CreateGeoData(m_drawContext).GeometryInfo)
            {
                visual.AddShape(new XEP_VisualShapes { BaseGeo = item });
            }
            // Raises the callback from Create, which swaps the old DrawingVisuals for the new
            // ones; nothing is rendered until RenderAll.
            visual.CallBack4ShapeChanged();
        }

        /// <summary>
        /// Fits the transform to the shapes, renders them through it and lets every visual paint.
        /// </summary>
        public void RenderAll()
        {
            // Must come first: UpdateRenderedGeometry reads the matrix, and UpdatePosition then
            // reads the rendered bounds.
            GetTransformMatrixContext(true);
            foreach (IXEP_VisualObjectData visual in m_visuals.Select(item => item.Value))
            {
                foreach (IXEP_VisualShapes shape in visual.VisualShapes)
                {
                    shape.UpdateRenderedGeometry(m_transform);
                    shape.UpdatePosition(Width, Height, shape.BaseGeo.SpecialPosition);
                }
                visual.Draw();
            }
        }

        public IXEP_VisualHitTestInfo GetHitTestInfo(Point point)
        {
            var hit = VisualTreeHelper.HitTest(this, point)?.VisualHit as DrawingVisual;
            // Each shape owns one DrawingVisual, so the owner is found by reference; a null or
            // non-drawing hit matches none and yields an info whose IsHit is false.
            foreach (IXEP_VisualObjectData visual in m_visuals.Select(item => item.Value).Reverse())
            {
                IXEP_VisualShapes shape = visual.VisualShapes.FirstOrDefault(item => item.VisualObject == hit);
                if (shape != null)
                {
                    return new XEP_VisualHitTestInfo(visual, shape);
                }
            }
            return new XEP_VisualHitTestInfo(null, null);
        }

        /// <summary>
        /// Scales the bounds of the shapes that take part in them (texts and marks may not) into
        /// the canvas less a margin, centred, with Y turned upwards.
        /// </summary>
        public IXEP_MatrixTransformContext GetTransformMatrixContext(bool recalculate)
        {
            if (recalculate)
            {
                Rect bounds = Rect.Empty;
                foreach (IXEP_VisualShapes shape in m_visuals.SelectMany(item => item.Value.VisualShapes))
                {
                    if (shape.BaseGeo.Is4BoundRecalculation && shape.BaseGeo.Geometry != null)
                    {
                        bounds.Union(shape.BaseGeo.Geometry.Bounds);
                    }
                }
                var matrix = Matrix.Identity;
                // An empty bound or a single point keeps the identity matrix.
                if (!bounds.IsEmpty && bounds.Width + bounds.Height > 0)
                {
                    // A zero extent counts as MaxValue, so only the other dimension limits the
                    // scale. Example: a 600 × 600 canvas and bounds 2 wide, 1 high give min(300,
                    // 600) × 0.8 = 240.
                    double scale = (1 - 2 * c_margin) * System.Math.Min(
                        bounds.Width > 0 ? Width / bounds.Width : double.MaxValue,
                        bounds.Height > 0 ? Height / bounds.Height : double.MaxValue);
                    // Centre to origin, scale with Y negated, then move to the canvas centre: in
                    // that example point (0,0) goes to (-1,-0.5), then (-240,120), then (60,420).
                    matrix.Translate(-(bounds.Left + bounds.Width / 2), -(bounds.Top + bounds.Height / 2));
                    matrix.Scale(scale, -scale);
                    matrix.Translate(Width / 2, Height / 2);
                }
                m_transform.GeoMatrix = new MatrixTransform(matrix);
            }
            return m_transform;
        }

        private IXEP_VisualObjectData Find(string visualName)
        {
            return m_visuals.Select(item => item.Value).FirstOrDefault(item => item.Name == visualName);
        }

        /// <summary>
        /// Re-adds the DrawingVisual of every shape in drawing-index order, so later visuals lie
        /// above earlier ones.
        /// </summary>
        private void RebuildChildren()
        {
            foreach (Visual child in m_children)
            {
                RemoveVisualChild(child);
            }
            m_children.Clear();
            foreach (IXEP_VisualShapes shape in m_visuals.SelectMany(item => item.Value.VisualShapes))
            {
                m_children.Add(shape.VisualObject);
                AddVisualChild(shape.VisualObject);
            }
        }

        private class XEP_MatrixTransformContext : IXEP_MatrixTransformContext
        {
            /// <summary>
            /// Identity until the first recalculation, so a call with recalculate false before it
            /// applies no scaling.
            /// </summary>
            public MatrixTransform GeoMatrix { get; set; } = new MatrixTransform(Matrix.Identity);
        }
    }
}
