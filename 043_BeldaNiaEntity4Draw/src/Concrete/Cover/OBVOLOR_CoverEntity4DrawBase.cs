/*
 * Supplies the shared geometry and colouring for cover signs. Each sign is a three-point figure: a
 * base of length signSize centred on one edge of the bounds, and an apex offset from that edge by
 * the cover value of the requested type. CreateGeoItemFomPoints turns the points into a named,
 * indexed drawing item. SelectBrushPen and AddBrushAndPen pick selected or not-selected colours,
 * so derived entities can append one brush and one pen per sign in step with the geometry items.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using ZalraVan.Model.Abstract.Cover;
using ZalraVan.Model.Infrastructure;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using XEP_GeometryUtils.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.General;
using BeldaNia.Entity4Draw.Abstract.Shared;
using BeldaNia.Entity4Draw.Concrete.General;
using BeldaNia.Entity4Draw.Infrastructure;
using BeldaNia.Entity4Draw.ResTrans;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;

namespace BeldaNia.Entity4Draw.Concrete.Cover
{
    internal abstract class OBVOLOR_CoverEntity4DrawBase : OBVOLOR_BaseTextEntity4Draw
    {
        protected double m_moveLimit;

        /// <summary>
        /// Sets the not-selected brush to a solid brush of the cover colour and applies it, and
        /// applies whatever not-selected pen DrawHelp already holds. Derived constructors run after
        /// this and may replace both.
        /// </summary>
        public OBVOLOR_CoverEntity4DrawBase(string visualObjectName, IXEP_Entity4DrawContext context)
            : base(visualObjectName, context)
        {
            DrawHelp.BrushHelp.NotSelected = new SolidColorBrush(OBVOLOR_ColorsDefinition.CoverBrushColor());
            SetBrush(DrawHelp.BrushHelp.NotSelected);
            SetPen(DrawHelp.PenHelp.NotSelected);
            m_moveLimit = 0.1;
        }

        /// <summary>
        /// The sign size is one tenth of the bounds width, so a width of 0.5 gives 0.05; the height
        /// has no effect.
        /// </summary>
        public static double GetSignSize(Rect bounds)
        {
            return bounds.Width / 10;
        }

        /// <param name="isBottom">determines whether the cover is on the bottom border, otherwise its on the top</param>
        public static IXEP_GeometryDrawingDataItem AddOneCoverSignHorizontal(Rect bounds, double signSize, IXEP_CoverData cover, XEP_eCoverValueType type, bool isBottom, int index)
        {
            PointCollection points = new PointCollection();
            Point p =  isBottom ? bounds.GetBottomCenter() : bounds.GetTopCenter();

            points.Add(new Point(p.X - signSize / 2, p.Y));
            points.Add(new Point(p.X + signSize / 2, p.Y));
            double coverSize = cover.Covers[type];

            if (!isBottom) coverSize = -coverSize;
            points.Add(new Point(p.X, p.Y + coverSize));

            return CreateGeoItemFomPoints(points, type, index);
        }

        /// <summary>
        /// Returns the cover sign at the left center of given rectangle
        /// </summary>
        public static IXEP_GeometryDrawingDataItem AddOneCoverSignVertical(Rect bounds, double signSize, IXEP_CoverData cover, XEP_eCoverValueType type, int index)
        {
            PointCollection points = new PointCollection();

            Point p = bounds.GetLeftCenter();
            points.Add(new Point(p.X, p.Y - signSize / 2));
            points.Add(new Point(p.X, p.Y + signSize / 2));
            double coverSize = cover.Covers[type];
            points.Add(new Point(p.X + coverSize, p.Y));

            return CreateGeoItemFomPoints(points, type, index);
        }

        public static IXEP_GeometryDrawingDataItem AddOneCoverSignVerticalOnRight(Rect bounds, double signSize, IXEP_CoverData cover, XEP_eCoverValueType type, int index)
        {
            PointCollection points = new PointCollection();

            Point p = bounds.GetRightCenter();
            points.Add(new Point(p.X, p.Y - signSize / 2));
            points.Add(new Point(p.X, p.Y + signSize / 2));
            double coverSize = cover.Covers[type];
            points.Add(new Point(p.X - coverSize, p.Y));

            return CreateGeoItemFomPoints(points, type, index);
        }

        /// <summary>
        /// The item is named after the cover type and takes the caller's index as its ID, and the
        /// Nonzero fill rule fills the figure's interior.
        /// </summary>
        public static IXEP_GeometryDrawingDataItem CreateGeoItemFomPoints(PointCollection points, XEP_eCoverValueType type, int index)
        {
            PathGeometry pathGeo = XEP_GeometryFactory.CreatePathGeometry();
            pathGeo.Figures.Add(points.Create());
            pathGeo.FillRule = System.Windows.Media.FillRule.Nonzero;

            IXEP_GeometryDrawingDataItem item = XEP_DrawingSharedFactory.CreateGeometryDrawingDataItem();
            item.Geometry = pathGeo;
            item.Name = type.ToString();
            item.ID = index;

            return item;
        }


        public static void AddBrushAndPen(IXEP_CoverData cover, XEP_eCoverValueType type, IXEP_DrawColorHelp drawHelp, IList<Brush> visualBrushes, IList<Pen> visualPens)
        {
            var brushPen = SelectBrushPen(cover, type, drawHelp);
            visualBrushes.Add(brushPen.Key);
            visualPens.Add(brushPen.Value);
        }

        /// <summary>
        /// Returns the Selected brush and pen only when the cover has a focus type equal to type;
        /// with no focus or a different one it returns the NotSelected pair. For example, a focus
        /// of eBottom gives Selected for the eBottom sign and NotSelected for eTop and eSide.
        /// </summary>
        public static KeyValuePair<Brush, Pen> SelectBrushPen(IXEP_CoverData cover, XEP_eCoverValueType type, IXEP_DrawColorHelp drawHelp)
        {
            Brush brush = drawHelp.BrushHelp.Selected;
            Pen pen = drawHelp.PenHelp.Selected;

            if (!cover.FocusType.HasValue || !(cover.FocusType.Value == type))
            {
                brush = drawHelp.BrushHelp.NotSelected;
                pen = drawHelp.PenHelp.NotSelected;
            }

            return new KeyValuePair<Brush, Pen>(brush, pen);
        }
    }
}
