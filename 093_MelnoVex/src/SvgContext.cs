/*
 * Immutable style settings for SVG circles, text and labels, each tied to a class value through
 * the base class. Circle settings carry a pen, fill colour, fill opacity and an optional dash
 * pattern. Text settings carry a font size and an optional stroke colour. Label settings pair a
 * pen and font size with a second class value.
 */
using MelnoVex.Document;
using Svg;
using System.Collections.Generic;
using System.Drawing;

namespace MelnoVex
{
	public class SvgClassSettingsCircle : SvgClassSettings
	{
		public SvgClassSettingsCircle(ClassValue classValue, PenSetting pen, Color fill) : base(classValue)
		{
			this.Pen = pen;
			this.Fill = fill;
			// Opacity 1 is fully opaque, and a null dash array leaves the drawn circle's stroke
			// solid.
			this.FillOpacity = 1;
			this.StrokeDashArray = null;
		}

		public SvgClassSettingsCircle(ClassValue classValue, Color? strokeColor, float strokeWidth, Color fill, IList<double> strokeDashArray,
			float fillOpacity) : base(classValue)
		{
			// A missing stroke colour falls back to black.
			this.Pen = new PenSetting(strokeColor.HasValue ? strokeColor.Value : Color.Black, strokeWidth);
			this.Fill = fill;
			this.FillOpacity = fillOpacity;
			this.StrokeDashArray = strokeDashArray;
		}


		public SvgClassSettingsCircle(ClassValue classValue, Color? strokeColor, float strokeWidth, Color fill, IList<double> strokeDashArray) : base(classValue)
		{
			this.Pen = new PenSetting(strokeColor.HasValue ? strokeColor.Value : Color.Black, strokeWidth);
			this.Fill = fill;
			this.FillOpacity = 1;
			this.StrokeDashArray = strokeDashArray;
		}

		/// <summary>
		/// Fill is never assigned here, so it keeps default(Color), which is Color.Empty.
		/// </summary>
		public SvgClassSettingsCircle(ClassValue classValue, PenSetting pen) : base(classValue)
		{
			Pen = pen;
			FillOpacity = 1;
			StrokeDashArray = null;
		}

		public SvgClassSettingsCircle(ClassValue classValue, PenSetting pen, float fillOpacity) : base(classValue)
		{
			Pen = pen;
			FillOpacity = fillOpacity;
			StrokeDashArray = null;
		}

		public PenSetting Pen { get; }

		public float FillOpacity { get; }

		public Color Fill { get; }

		public IList<double> StrokeDashArray { get; }
	}

	public class SvgClassSettingsText : SvgClassSettings
	{
		public SvgClassSettingsText(ClassValue classValue, float fontSize, Color? strokeColor = null) : base(classValue)
		{
			this.FontSize = fontSize;
			this.StrokeColor = strokeColor;
		}

		public float FontSize { get; }

		public Color? StrokeColor { get; }
	}

	public class SvgClassSettingsLabel : SvgClassSettings
	{
		public SvgClassSettingsLabel(ClassValue classValue, ClassValue classValueText, PenSetting pen, float fontSize) : base(classValue)
		{
			this.Pen = pen;
			this.FontSize = fontSize;
			ClassValueText = classValueText;
		}


		public PenSetting Pen { get; }

		public float FontSize { get; }

		/// <summary>
		/// A class value separate from the one passed to the base constructor.
		/// </summary>
		public ClassValue ClassValueText { get; }
	}
}
