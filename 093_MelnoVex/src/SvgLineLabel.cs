/*
 * Draws a label as a leader line at a given angle, then a short horizontal tail, then a text at
 * the tail's end. The constructor fixes both directions and creates the two lines and the text
 * with placeholder end points. Scale computes the real geometry from the start point, direction
 * and length. Each Scale call multiplies the stored length again, so repeated calls compound.
 */
using Svg;
using System.Windows;
using Matrix = System.Windows.Media.Matrix;

namespace MelnoVex
{
	public class SvgLineLabel : SvgScene, IScalableSvgElement
	{
		private readonly SvgCustomLine _labelLine;
		private readonly SvgCustomLine _line;
		private readonly ISvgText _latexText;
		/// <summary>
		/// Unit direction of the leader line: the (1,0) vector rotated by the text angle in
		/// degrees.
		/// </summary>
		private Vector _vectorLine;
		private Vector _vectorLabel;
		private double _lineLength;

		public SvgLineLabel(SvgDefinitionList svgDefinitionList, VALTETIAString label, Point2D startPoint, double length, double sceneScale,
			SvgClassSettingsLabel svgClassSettingsLabel, TextProperties textProperties)
		  : base(svgDefinitionList, sceneScale)
		{
			_lineLength = length;
			Vector vectorDefault = new Vector(1, 0);

			Matrix matrix = new Matrix();
			matrix.Rotate(textProperties.Angle);
			_vectorLine = Vector.Multiply(vectorDefault, matrix);
			_vectorLine.Normalize();
			SvgCustomText.ETextAlignments textAlignment;
			// Angles within -90..90 (tolerance 1e-06) send the tail to the right with right
			// alignment; any other angle sends it left.
			if (Numeric.IsInInterval(-90, 90, textProperties.Angle, 1e-06))
			{
				textAlignment = SvgCustomText.ETextAlignments.Right;
				_vectorLabel = new Vector(1, 0);
			}
			else
			{
				textAlignment = SvgCustomText.ETextAlignments.Left;
				_vectorLabel = new Vector(-1, 0);
			}

			// The origin end point is only a placeholder; Scale overwrites it with start plus
			// direction times length.
			_line = CreateLine(startPoint, new Point2D(0, 0), new SvgClassSettingsLine(svgClassSettingsLabel.ClassValue, textProperties.StrokeColor, svgClassSettingsLabel.Pen.StrokeWidth));
			_labelLine = CreateLine(new Point2D(0, 0), new Point2D(0, 0), new SvgClassSettingsLine(svgClassSettingsLabel.ClassValue, textProperties.StrokeColor, svgClassSettingsLabel.Pen.StrokeWidth));
			_latexText = CreateISvgText(label, startPoint, new TextProperties(textProperties.SvgClassSettingsText, textAlignment | SvgCustomText.ETextAlignments.MiddleVertical, false));
		}

		public void Scale(float widthRatio)
		{
			_line.Scale(widthRatio);
			_labelLine.Scale(widthRatio);

			_lineLength *= widthRatio;
			Vector lineVector = _vectorLine * _lineLength;
			// Example: angle 0, length 10, widthRatio 2 gives a 20-unit line ending at
			// start+(20,0), and a 10-unit tail and text ending at start+(30,0).
			Vector labelVector = _vectorLabel * _lineLength * 0.5;
			Point Start = new Point((float)_line.StartX, (float)_line.StartY);
			Point linePoint = Vector.Add(lineVector, Start);
			Point labelPoint = Vector.Add(labelVector, linePoint);

			_line.EndX = (SvgUnit)(float)linePoint.X;
			_line.EndY = (SvgUnit)(float)linePoint.Y;
			_labelLine.StartX = _line.EndX;
			_labelLine.StartY = _line.EndY;
			_labelLine.EndX = (SvgUnit)(float)labelPoint.X;
			_labelLine.EndY = (SvgUnit)(float)labelPoint.Y;
			_latexText.SetX((float)labelPoint.X);
			_latexText.SetY((float)labelPoint.Y);
			_latexText.Scale(widthRatio);
		}
	}
}
