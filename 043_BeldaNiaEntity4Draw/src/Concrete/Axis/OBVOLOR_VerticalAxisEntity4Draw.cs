/*
 * Draws the vertical axis as one closed arrow-shaped polygon along +y, sized from the model's
 * bounds. It mirrors the horizontal axis entity with x and y swapped. The constructor sets and
 * applies the not-selected brush and pen, CreateGeoData takes a tenth of the larger bounds side as
 * the sign size, and CreateArrow lays out the outline for CreateGeoItemFomPoints. GetSignSize and
 * GetPointInAxisArrow are public static so that the vertical axis text entity can place its label
 * at the tip.
 */
namespace BeldaNia.Entity4Draw.Concrete.Axis
{
    using System.Windows;
    
    using XEP_DrawFramework.Shared.Abstract;
    using XEP_DrawFramework.Shared.Infrastructure;
    
    using PrideLor.Exceptions;

    using BeldaNia.Entity4Draw.ResTrans;

    using XEP_GeometryUtils.Infrastructure;

    using BeldaNia.Entity4Draw.Abstract.Shared;
    using BeldaNia.Entity4Draw.Abstract.Axis;
    using BeldaNia.Entity4Draw.Concrete.General;
    using BeldaNia.Entity4Draw.Infrastructure;

    using PrideLor.SharedInterface;

    internal class OBVOLOR_VerticalAxisEntity4Draw : OBVOLOR_BaseShapeEntity4Draw, IXEP_VerticalAxisEntity4Draw
    {
        #region Constructors

        /// <summary>
        /// Standar constructor
        /// </summary>
        public OBVOLOR_VerticalAxisEntity4Draw(IXEP_Entity4DrawContext context)
            : base("OBVOLOR_DrawFramework_entity4DrawVerticalAxis", context)
        {
            // The brush is kept in DrawHelp as well as applied, because CreateGeoData later passes
            // the DrawHelp brush and pen to CheckBrushAndPenEmpty.
            this.DrawHelp.BrushHelp.NotSelected = OBVOLOR_ColorsDefinition.VerticalAxisBrush();
            this.SetBrush(this.DrawHelp.BrushHelp.NotSelected);

            this.DrawHelp.PenHelp.NotSelected = OBVOLOR_ColorsDefinition.VerticalAxisPen();
            this.SetPen(this.DrawHelp.PenHelp.NotSelected);
        }
        #endregion

        #region Override Methods

        public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
        {
            // An unset ModelManager fails here with InvalidOperationException, before Bounds is
            // read.
            XEP_Exceptions.CheckNull<System.InvalidOperationException>(Language.MANAGER_IS_NOT_SET, this.ModelManager);

            IXEP_GeometryDrawingData result = XEP_DrawingSharedFactory.CreateGeometryDrawingData();

            var bounds = this.ModelManager.Bounds;
            // Example: bounds 3 wide and 8 high give 8 × 0.1 = 0.8.
            double signSize = OBVOLOR_VerticalAxisEntity4Draw.GetSignSize(bounds, 0.1);

            result.GeometryInfo.Add(CreateArrow(signSize, 0.1, 0.3));


            this.CheckBrushAndPenEmpty(this.DrawHelp.PenHelp.NotSelected, this.DrawHelp.BrushHelp.NotSelected);
            return result;
        }

        /// <summary>
        /// Uses the same formula as the horizontal axis, larger side times scale, so both arrows
        /// come out equal in length for the same bounds.
        /// </summary>
        public static double GetSignSize(Rect bounds, double scale)
        {
            double size = bounds.Width > bounds.Height ? bounds.Width : bounds.Height;

            return size * scale;
        }

        /// <summary>
        /// The offset matches the tip at (0, signSize) in CreateArrow, whose outline is built
        /// around (0, 0).
        /// </summary>
        public static Point GetPointInAxisArrow(Point start, double signSize)
        {
            Vector v = new Vector(0, signSize);
            return Point.Add(start, v);
        }
        #endregion


        #region Private Methods

        private static XEP_DrawFramework.Shared.Abstract.IXEP_GeometryDrawingDataItem CreateArrow(double signSize, double signAxisScale, double overszieScale)
        {
            var points = new System.Windows.Media.PointCollection();

            // Here ofset_X holds the barbs' y and arw_X holds the head half-width. Example with
            // signSize 1: the tail is at y = -0.3, the shaft ends at 0.75, the barbs are at 0.7
            // and the tip is at 1, with a head half-width of 0.13 and a shaft half-width of
            // 0.0325.
            double ofset_Y = -signSize * overszieScale;
            double ofset_ArwY = signSize - 2.5 * signSize * signAxisScale;
            double ofset_X = signSize - 3 * signSize * signAxisScale;

            double end_Y = signSize;
            double arw_X = 1.3 * signSize * signAxisScale;

            double arw_X2 = arw_X / 4;

            points.Add(new System.Windows.Point(-arw_X2, ofset_Y));
            points.Add(new System.Windows.Point(-arw_X2, ofset_ArwY));
            points.Add(new System.Windows.Point(-arw_X, ofset_X));
            points.Add(new System.Windows.Point(0, end_Y));
            points.Add(new System.Windows.Point(arw_X, ofset_X));
            points.Add(new System.Windows.Point(arw_X2, ofset_ArwY));
            points.Add(new System.Windows.Point(arw_X2, ofset_Y));

            points.Add(new System.Windows.Point(-arw_X2, ofset_Y));

            return CreateGeoItemFomPoints(points, "vertical axis", 0);
        }

        /// <summary>
        /// Works as in the horizontal version: a closed path figure with even-odd fill, tagged with
        /// the given name and ID.
        /// </summary>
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
