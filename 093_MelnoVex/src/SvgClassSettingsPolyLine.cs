/*
 * Polyline styling settings, built like the line settings from an optional stroke color, a width
 * and an optional dash array.
 */
using System.Collections.Generic;

namespace MelnoVex
{
    public class SvgClassSettingsPolyLine : SvgClassSettings
    {
        public SvgClassSettingsPolyLine(ClassValue classValue, 
            System.Drawing.Color? strokeColor,
            float strokeWidth, 
            IList<double> strokeDashArray) : base(classValue)
        {
            // A null stroke color becomes black, and the dash list reference is stored as given.
            Pen = new PenSetting(strokeColor.HasValue ? (System.Drawing.Color)strokeColor : System.Drawing.Color.Black, strokeWidth);
            StrokeDashArray = strokeDashArray;
        }

        public SvgClassSettingsPolyLine(ClassValue classValue,
            System.Drawing.Color? strokeColor,
            float strokeWidth) : base(classValue)
        {
            // This overload leaves StrokeDashArray null.
            Pen = new PenSetting(strokeColor.HasValue ? (System.Drawing.Color)strokeColor : System.Drawing.Color.Black, strokeWidth);
            StrokeDashArray = null;
        }

        public PenSetting Pen { get; private set; }
        public IList<double> StrokeDashArray { get; private set; }
    }
}
