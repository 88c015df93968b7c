/*
 * Draws the horizontal axis as one closed arrow-shaped polygon whose size follows the model's
 * bounds. The constructor sets and applies the not-selected brush and pen. CreateGeoData takes a
 * tenth of the larger bounds side as the sign size and passes it to CreateArrow, which lays out
 * the outline and hands it to CreateGeoItemFomPoints. The public static GetSignSize and
 * GetPointInAxisArrow are also called by the horizontal axis text entity, so its label follows the
 * arrow's size and tip.
 */
namespace BeldaNia.Entity4Draw.Concrete.Axis
{
    using System.Windows;
    
    using PrideLor.Exceptions;
    
    using XEP_DrawFramework.Shared.Abstract;
    using XEP_DrawFramework.Shared.Infrastructure;

    using BeldaNia.Entity4Draw.ResTrans;

    using XEP_GeometryUtils.Infrastructure;

    using BeldaNia.Entity4Draw.Abstract.Shared;
    using BeldaNia.Entity4Draw.Abstract.Axis;
    using BeldaNia.Entity4Draw.Concrete.General;
    using BeldaNia.Entity4Draw.Infrastructure;
    using PrideLor.SharedInterface;

    using System.Windows.Media;

    internal class OBVOLOR_HorizontalAxisEntity4Draw : OBVOLOR_BaseShapeEntity4Draw, IXEP_HorizontalAxisEntity4Draw
    {
        #region Constructors

        /// <summary>
        /// Standar constructor
        /// </summary>
        public OBVOLOR_HorizontalAxisEntity4Draw(IXEP_Entity4DrawContext context)
            : base("OBVOLOR_DrawFramework_entity4DrawHorizontalAxis", context)
        {
            // The brush is stored in DrawHelp as well as applied, because CreateGeoData later
            // passes the DrawHelp brush and pen to CheckBrushAndPenEmpty.
            this.DrawHelp.BrushHelp.NotSelected = OBVOLOR_ColorsDefinition.HorizontalAxisBrush();
            this.SetBrush(this.DrawHelp.BrushHelp.NotSelected);

            this.DrawHelp.PenHelp.NotSelected = OBVOLOR_ColorsDefinition.HorizontalAxisPen();
            this.SetPen(this.DrawHelp.PenHelp.NotSelected);
        }
        #endregion

        #region Override Methods

        public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
        {
            // Bounds are read from ModelManager, so an unset manager fails here with
            // InvalidOperationException.
            XEP_Exceptions.CheckNull<System.InvalidOperationException>(Language.MANAGER_IS_NOT_SET, this.ModelManager);

            IXEP_GeometryDrawingData result = XEP_DrawingSharedFactory.CreateGeometryDrawingData();
            
            var bounds = this.ModelManager.Bounds;
            // Example: bounds 10 wide and 4 high give 10 × 0.1 = 1.
            double signSize = OBVOLOR_HorizontalAxisEntity4Draw.GetSignSize(bounds, 0.1);

            result.GeometryInfo.Add(CreateArrow(signSize, 0.1, 0.3));

            this.CheckBrushAndPenEmpty(this.DrawHelp.PenHelp.NotSelected, this.DrawHelp.BrushHelp.NotSelected);
            return result;
        }

        /// <summary>
        /// Returns the larger side times scale. Equal sides take Height, which is the same value,
        /// and zero-size bounds give 0.
        /// </summary>
        public static double GetSignSize(Rect bounds, double scale)
        {
            double size = bounds.Width > bounds.Height ? bounds.Width : bounds.Height;

            return size * scale;
        }

        /// <summary>
        /// The offset matches the tip at (signSize, 0) in CreateArrow, whose outline is built
        /// around (0, 0).
        /// </summary>
        public static Point GetPointInAxisArrow(Point start, double signSize)
        {
            Vector v = new Vector(signSize, 0);
            return Point.Add(start, v);
        }
        #endregion
        
        #region Private Methods

        private static XEP_DrawFramework.Shared.Abstract.IXEP_GeometryDrawingDataItem CreateArrow(double signSize, double scale, double overszieScale)
        {
            var points = new System.Windows.Media.PointCollection();

            // Example with signSize 1, scale 0.1 and oversize 0.3: the tail is at x = -0.3, the
            // shaft ends at 0.75, the barbs are at 0.7 and the tip is at 1, with a head half-width
            // of 0.13 and a shaft half-width of 0.0325.
            double ofset_X = -signSize * overszieScale;
            double ofset_ArwX = signSize - 2.5 * signSize * scale;
            double ofsetw_Y = signSize - 3 * signSize * scale;

            double end_X = signSize;
            double arw_Y = 1.3 * signSize * scale;

            double arw_Y2 = arw_Y / 4;

            points.Add(new System.Windows.Point(ofset_X, -arw_Y2));
            points.Add(new System.Windows.Point(ofset_ArwX, -arw_Y2));
            points.Add(new System.Windows.Point(ofsetw_Y, -arw_Y));
            points.Add(new System.Windows.Point(end_X, 0));
            points.Add(new System.Windows.Point(ofsetw_Y, arw_Y));
            points.Add(new System.Windows.Point(ofset_ArwX, arw_Y2));
            points.Add(new System.Windows.Point(ofset_X, arw_Y2));

            // Repeats the first point, so the list ends where it began in addition to the figure
            // being marked closed.
            points.Add(new System.Windows.Point(ofset_X, -arw_Y2));

            return CreateGeoItemFomPoints(points, "horizontal axis", 0);
        }

        private static XEP_DrawFramework.Shared.Abstract.IXEP_GeometryDrawingDataItem CreateGeoItemFomPoints(System.Windows.Media.PointCollection points, string type, int index)
        {
            var geometry = XEP_GeometryFactory.CreatePathGeometry();
            var figure = XEP_GeometryOperations.Create(points);
            figure.IsClosed = true;

            geometry.Figures.Add(figure);
            geometry.FillRule = System.Windows.Media.FillRule.EvenOdd;
            
            var result = XEP_DrawingSharedFactory.CreateGeometryDrawingDataItem();
            result.Geometry = geometry;

            (result as IXEP_IHaveName).Name = type;
            (result as IXEP_IHaveID).ID = index;

            return result;
        }
        #endregion
    }
}
