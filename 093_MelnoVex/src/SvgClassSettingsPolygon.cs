/*
 * Polygon styling settings: a pen, a fill color and a fill opacity on top of the class value.
 */
namespace MelnoVex
{
    public class SvgClassSettingsPolygon : SvgClassSettings
    {
        /// <summary>
        /// Overloads without fillOpacity set it to 1, fully opaque.
        /// </summary>
        public SvgClassSettingsPolygon(
            ClassValue classValue,
            PenSetting pen, 
            System.Drawing.Color fill) : base(classValue)
        {
            Pen = pen;
            Fill = fill;
            FillOpacity = 1f;
        }

        public SvgClassSettingsPolygon(
            ClassValue classValue,
            PenSetting pen,
            System.Drawing.Color fill,
            float fillOpacity) : base(classValue)
        {
            Pen = pen;
            Fill = fill;
            FillOpacity = fillOpacity;
        }

        /// <summary>
        /// These overloads build the pen from a nullable stroke color and the width, using black
        /// when the color is null.
        /// </summary>
        public SvgClassSettingsPolygon(
            ClassValue classValue,
            System.Drawing.Color? strokeColor,
            float strokeWidth,
            System.Drawing.Color fill,
            float fillOpacity) : base(classValue)
        {
            Pen = new PenSetting(strokeColor.HasValue ? (System.Drawing.Color)strokeColor : System.Drawing.Color.Black, strokeWidth);
            Fill = fill;
            FillOpacity = fillOpacity;
        }

        /// <summary>
        /// Same as the overload above, with FillOpacity fixed at 1.
        /// </summary>
        public SvgClassSettingsPolygon(
            ClassValue classValue,
            System.Drawing.Color? strokeColor,
            float strokeWidth,
            System.Drawing.Color fill) : base(classValue)
        {
            Pen = new PenSetting(strokeColor.HasValue ? (System.Drawing.Color)strokeColor : System.Drawing.Color.Black, strokeWidth);
            Fill = fill;
            FillOpacity = 1f;
        }

        public PenSetting Pen { get; private set; }
        public float FillOpacity { get; private set; }
        public System.Drawing.Color Fill { get; private set; }
    }
}
