/*
 * Supplies the fixed colours, brushes and pens used to paint the section drawing: concrete shape,
 * cover, bars, stirrups, axes, grid lines and selection highlights. Every colour method returns a
 * fully opaque ARGB value, and the brush and pen methods build on them, so changing a colour
 * method also changes each brush or pen that calls it. Each brush and pen method constructs a new
 * object on every call, so a caller may change or freeze what it gets without touching anyone
 * else's. The gradient brushes share one pattern: origin at (0,0), stops at offsets 0 and 1.
 */
using System.Windows.Media;

namespace BeldaNia.Entity4Draw.Infrastructure
{
    public static class OBVOLOR_ColorsDefinition
    {
        public static Color PointSelectionColor()
        {
            return Color.FromArgb(255, 229, 255, 0);
        }
        public static Color SelectedBrushColor()
        {
            return Color.FromArgb(255, 255, 000, 000);
        }

        public static Color NotSelectedBrushColor()
        {
            return Color.FromArgb(255, 178, 034, 034);
        }

        public static Color FreeBarBrushColor()
        {
            return Color.FromArgb(255, 68, 149, 247);
        }

        public static Color DetailingBrushColor()
        {
            return Color.FromArgb(255, 148, 148, 140);
        }
        /// <summary>
        /// Delegates to the selected brush colour, so selected fills and outlines stay the same
        /// colour.
        /// </summary>
        public static Color SelectedPenColor()
        {
            return SelectedBrushColor();
        }
        public static Color NotSelectedPenColor()
        {
            return Color.FromArgb(255, 059, 057, 057);
        }
        //pen color
        public static Color DetailingPenColor()
        {
            // Same ARGB value as NotSelectedPenColor, but as a separate method either one can
            // change without the other.
            return Color.FromArgb(255, 059, 057, 057);
        }

        public static Color CoverBrushColor()
        {
            return Color.FromArgb(255, 105, 145, 180);
        }


        public static Color StirrupNotSelectedColor()
        {
            return Color.FromArgb(255, 236, 158, 004); 
        }

        public static Color HorizontalAxisBrushColor()
        {
            return Color.FromArgb(255, 0, 128, 0);
        }

        public static Color VerticalAxisBrushColor()
        {
            return Color.FromArgb(255, 0, 0, 255);
        }

        public static Brush FreeBarBrush()
        {
            // FreeBarPen builds its brush through this method, so the free bar fill and outline
            // both follow FreeBarBrushColor.
            return new SolidColorBrush(FreeBarBrushColor());
        }

        public static Pen FreeBarPen()
        {
            Pen result = new Pen();
            result.Brush = FreeBarBrush();
            // Free bars get a three-unit outline, thicker than the cover and axis pens.
            result.Thickness = 3;
            return result;
        }

        public static Brush SelectedBrush()
        {
            return new SolidColorBrush(SelectedBrushColor());
        }

        public static Brush PointSelectionBrush()
        {
            return new SolidColorBrush(PointSelectionColor());
        }

        public static Pen PointSelectionPen()
        {
            Pen result = new Pen();
            result.Brush = PointSelectionBrush();
            // Zero thickness means the point marker shows only through its fill, with no visible
            // outline.
            result.Thickness = 0;
            return result;
        }

        public static Pen SelectedPen()
        {
            Pen result = new Pen();
            result.Brush = SelectedBrush();
            result.Thickness = 0;
            return result;
        }

        public static Brush TransparentBrush()
        {
            // A default SolidColorBrush with opacity 0 paints nothing while still being a non-null
            // brush.
            Brush result = new SolidColorBrush();
            result.Opacity = 0;
            return result;
        }

        public static Pen TransparentPen()
        {
            Pen result = new Pen();
            // Pairing the invisible brush with zero thickness means the outline neither paints nor
            // adds width.
            result.Brush = TransparentBrush();
            result.Thickness = 0;
            return result;
        }

        public static Brush CoverBrush()
        {
            RadialGradientBrush result = new RadialGradientBrush();
            // Under the default relative mapping, origin (0,0) is the top-left corner of the
            // bounding box, so the offset-0 colour starts there and CoverBrushColor is reached at
            // offset 1 on the rim.
            result.GradientOrigin = new System.Windows.Point(0, 0);
            result.GradientStops.Add(new GradientStop(Color.FromArgb(255, 000, 100, 140), 0.0));
            result.GradientStops.Add(new GradientStop(CoverBrushColor(), 1.0));
            return result;
        }

        public static Brush HorizontalAxisBrush()
        {
            RadialGradientBrush result = new RadialGradientBrush();
            result.GradientOrigin = new System.Windows.Point(0, 0);
            result.GradientStops.Add(new GradientStop(Color.FromArgb(255 , 239, 247, 250), 0.0));
            result.GradientStops.Add(new GradientStop(HorizontalAxisBrushColor(), 1.0));
            return result;
        }

        public static Brush VerticalAxisBrush()
        {
            RadialGradientBrush result = new RadialGradientBrush();
            result.GradientOrigin = new System.Windows.Point(0, 0);
            result.GradientStops.Add(new GradientStop(Color.FromArgb(255 , 139, 147, 250), 0.0));
            result.GradientStops.Add(new GradientStop(VerticalAxisBrushColor(), 1.0));
            return result;
        }

        public static Pen CoverPen()
        {
            Pen result = new Pen();
            // The outline uses the gradient's offset-1 colour as a solid, so the cover edge
            // matches the outer rim of CoverBrush.
            result.Brush = new SolidColorBrush(CoverBrushColor());
            result.Thickness = 1;
            return result;
        }

        public static Pen HorizontalAxisPen()
        {
            Pen result = new Pen();
            result.Brush = new SolidColorBrush(HorizontalAxisBrushColor());
            result.Thickness = 1;
            return result;
        }

        public static Pen VerticalAxisPen()
        {
            Pen result = new Pen();
            result.Brush = new SolidColorBrush(VerticalAxisBrushColor());
            // The vertical axis pen is twice as thick as the horizontal one: 2 against 1.
            result.Thickness = 2;
            return result;
        }

        public static Brush ShapeBrush()
        {
            RadialGradientBrush result = new RadialGradientBrush();
            result.GradientOrigin = new System.Windows.Point(0, 0);
            result.GradientStops.Add(new GradientStop(Color.FromArgb(255, 244, 242, 237), 0.0));
            result.GradientStops.Add(new GradientStop(Color.FromArgb(255, 160, 156, 148), 1.0));
            return result;
        }
        public static Pen ShapePen()
        {
            Pen result = new Pen();
            // Repeats the ARGB value of NotSelectedPenColor and DetailingPenColor inline rather
            // than calling them, so changing those methods leaves this pen as it is.
            result.Brush = new SolidColorBrush(Color.FromArgb(255, 059, 057, 057));
            result.Thickness = 3;
            return result;
        }

        public static Brush StirrupBrush()
        {
            RadialGradientBrush result = new RadialGradientBrush();
            result.GradientOrigin = new System.Windows.Point(0, 0);
            // Both stops use one colour, so this gradient paints as a solid fill.
            result.GradientStops.Add(new GradientStop(StirrupNotSelectedColor(), 0.0));
            result.GradientStops.Add(new GradientStop(StirrupNotSelectedColor(), 1.0));
            return result;
        }

        public static Pen StirrupPen()
        {
            Pen result = new Pen();
            result.Brush = new SolidColorBrush(Color.FromArgb(255, 059, 057, 057));
            result.Thickness = 0.5;
            return result;
        }
        // for stirrups non selection
        public static Pen StirrupDetailingPen()
        {
            Pen result = new Pen();
            result.Brush = new SolidColorBrush(Color.FromArgb(255, 059, 057, 057)); //Gray
            result.Thickness = 0.5;
            return result;
        }

        public static Pen StirrupSelectedPen()
        {
            // Built the same as StirrupPen and StirrupDetailingPen: same colour, thickness 0.5.
            Pen result = new Pen();
            result.Brush = new SolidColorBrush(Color.FromArgb(255, 059, 057, 057)); //Gray
            result.Thickness = 0.5;
            return result;
        }
        public static Color GridLinesBrushColor()
        {
            return Color.FromArgb(255, 150, 150, 150);
        }
        public static Color GridLinesMainBrushColor()
        {
            return Color.FromArgb(255, 70, 70, 70);
        }
        public static Pen GridLinesPen()
        {
            Pen result = new Pen();
            result.Brush = new SolidColorBrush(GridLinesBrushColor());
            result.Thickness = 0.4;
            return result;
        }

        public static Pen GridLinesMainPen()
        {
            // Main and ordinary grid lines share thickness 0.4 and differ only by the colour from
            // their two colour methods.
            Pen result = new Pen();
            result.Brush = new SolidColorBrush(GridLinesMainBrushColor());
            result.Thickness = 0.4;
            return result;
        }
    }
}
