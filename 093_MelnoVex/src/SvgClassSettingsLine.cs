/*
 * Line styling settings: a pen and an optional dash array on top of the class value.
 */
using System.Collections.Generic;

namespace MelnoVex
{
    public class SvgClassSettingsLine : SvgClassSettings
    {
        /// <summary>
        /// The dash list reference is stored as given.
        /// </summary>
        public SvgClassSettingsLine(
            ClassValue classValue,
            PenSetting pen,
            IList<double> strokeDashArray) : base(classValue)
        {
            Pen = pen;
            StrokeDashArray = strokeDashArray;
        }

        public SvgClassSettingsLine(
            ClassValue classValue,
            PenSetting pen) : base(classValue)
        {
            Pen = pen;
            StrokeDashArray = null;
        }

        public SvgClassSettingsLine(
            ClassValue classValue,
            System.Drawing.Color? strokeColor,
            float strokeWidth,
            IList<double> strokeDashArray) : base(classValue)
        {
            // A null stroke color falls back to black, and the width is used as given.
            Pen = new PenSetting(strokeColor.HasValue ? (System.Drawing.Color)strokeColor : System.Drawing.Color.Black, strokeWidth);
            StrokeDashArray = strokeDashArray;
        }

        /// <summary>
        /// Without a width the pen is 1 wide. Without a dash array, StrokeDashArray stays null.
        /// </summary>
        public SvgClassSettingsLine(
            ClassValue classValue,
            System.Drawing.Color? strokeColor,
            float strokeWidth = 1f) : base(classValue)
        {
            Pen = new PenSetting(strokeColor.HasValue ? (System.Drawing.Color)strokeColor : System.Drawing.Color.Black, strokeWidth);
            StrokeDashArray = null;
        }

        public PenSetting Pen { get; private set; }
        public IList<double> StrokeDashArray { get; private set; }
    }
}
