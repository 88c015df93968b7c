/*
 * Draws a leader line from a start point to a small circle whose centre carries a centred text
 * label, in the direction given by textProperties.Angle. The constructor creates all elements at
 * the start point. Scale then computes the circle centre, the line end at the circle's edge and
 * the text position. The constructor adds this scene to no parent.
 */
using System;
using System.Drawing;
using Svg;
using System.Windows;
using Matrix = System.Windows.Media.Matrix;
using Point = System.Windows.Point;

namespace MelnoVex
{
    public class SvgCircleLabel : SvgScene, IScalableSvgElement
    {
        private readonly float _radius = 0.21f;
        private readonly SvgCustomCircle _circle;
        private readonly SvgCustomLine _line;
        private readonly ISvgText _latexText;
        private readonly Vector _vectorRotated;
        private double _lineLength;

        public SvgCircleLabel(
            SvgDefinitionList svgDefinitionList,
            VALTETIAString label,
            Point2D startPoint,
            double length,
            double sceneScale,
            SvgClassSettingsLabel svgClassSettingsLabel,
            TextProperties textProperties) : base(svgDefinitionList, sceneScale) 
        {
            _lineLength = length;

            var vector = new Vector(1, 0);

            Matrix matrix1 = new Matrix();
            matrix1.Rotate(textProperties.Angle);
            // Unit direction: (1, 0) rotated by textProperties.Angle degrees, so 90 gives (0, 1).
            _vectorRotated = Vector.Multiply(vector, matrix1);
            _vectorRotated.Normalize();

            _circle = CreateCircle(startPoint, 2 * _radius, new SvgClassSettingsCircle(svgClassSettingsLabel.ClassValue, textProperties.StrokeColor, svgClassSettingsLabel.Pen.StrokeWidth, System.Drawing.Color.White, null, textProperties.BackgroundOpacity));
            // The line's end is a placeholder until Scale sets it.
            _line = CreateLine(startPoint, new Point2D(0, 0), new SvgClassSettingsLine(svgClassSettingsLabel.ClassValue, textProperties.StrokeColor, svgClassSettingsLabel.Pen.StrokeWidth, null));
            _latexText = CreateISvgText(label, startPoint, new TextProperties(textProperties.SvgClassSettingsText, SvgCustomText.ETextAlignments.MiddleHorizontal | SvgCustomText.ETextAlignments.MiddleVertical, false, 0, 0), true);
            _latexText.AddOffset(-5, 0);
        }

        /// <summary>
        /// Scales the specified width ratio.
        /// </summary>
        /// <param name="widthRatio">The width ratio.</param>
        public void Scale(float widthRatio) 
        {
            _circle.Scale(widthRatio);
            _line.Scale(widthRatio);
            var radius = _radius * widthRatio;
            _circle.Radius = new SvgUnit((float)(radius));
            // The stored length is multiplied in place, so it compounds across calls: a length of
            // 3 scaled twice by 2 becomes 6, then 12. The radius is always 0.21 * widthRatio.
            _lineLength = _lineLength * widthRatio;

            var fullVector = _vectorRotated * _lineLength;
            var radiusUnitVector = _vectorRotated * radius;

            var startPoint = new Point((float)_line.StartX, (float)_line.StartY);
            var middlePoint = Vector.Add(fullVector, startPoint);
            // The line stops at the circle's edge. With start (0, 0), angle 0, length 3 and radius
            // 0.42, the centre is (3, 0) and the line ends at (2.58, 0).
            var endpoint = Vector.Add(radiusUnitVector*-1, middlePoint);     
            _line.EndX = new SvgUnit((float)endpoint.X);  
            _line.EndY = new SvgUnit((float)endpoint.Y);         

            _circle.CenterX = new SvgUnit((float)middlePoint.X);
            _circle.CenterY = new SvgUnit((float)middlePoint.Y);
            _latexText.SetX((float)middlePoint.X);
            _latexText.SetY((float)middlePoint.Y);

            _latexText.Scale(widthRatio);
        }
    }
}
