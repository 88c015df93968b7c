/*
 * Draws a dashed axis line that extends beyond both given points, with an optional arrowhead and
 * label at the far end. The constructor computes the extended line from the unit direction from
 * start to end. Scale resizes the first line and its dash, then the child arrows, then the texts
 * held directly or one scene level down.
 */
using Svg;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace MelnoVex
{
    internal class SvgAxis : SvgScene, IScalableSvgElement
    {
        /// <summary>
        /// Dash length per unit of widthRatio. Scale writes it into the first dash entry, replacing
        /// the 0.12 set at construction.
        /// </summary>
        private readonly float _dashLinelength = 0.15f;
        private readonly float _addLineLength = 50;

        /// <summary>
        /// Initializes a new instance of the <see cref="SvgAxis"/> class.
        /// </summary>
        /// <param name="svgDefinitionList">The SVG definition list.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endpoint">The endpoint.</param>
        /// <param name="sceneScale">Scene scale.</param>
        /// <param name="labelAxis">if set to <c>true</c> [label axis].</param>
        /// <param name="label">The label.</param>
        /// <param name="textProperties">The text properties.</param>
        /// <param name="lineClassValue">The class value.</param>
        public SvgAxis(SvgDefinitionList svgDefinitionList,
                       Point2D startPoint, 
                       Point2D endpoint,
                       double sceneScale,
                       bool labelAxis,
                       VALTETIAString label,
                       TextProperties textProperties,
                       ClassValue lineClassValue) :
            base(svgDefinitionList, sceneScale)
        {
            // The line extends addLineLength = 50 / sceneScale before the start. Past the end it
            // extends by the same amount, or by 2.5 times it when labelled. For sceneScale 1 with
            // a label that is 50 before and 125 after.
            double addLineLength = _addLineLength / sceneScale;
            double longStepLine = labelAxis ? 2.5 * addLineLength : addLineLength;

            var vector = new Vector(endpoint.X - startPoint.X, endpoint.Y - startPoint.Y);
            vector.Normalize();
            Vector vectorForLabel = vector * longStepLine;
            // After negation the unit vector points from end back toward start. It serves as the
            // arrow orientation and, when scaled, as the extension before the start point.
            vector.Negate();
            Vector vectorForArrow = vector;
            Vector vectorForEndL = vector * addLineLength;
            Point point1 = new Point(startPoint.X, startPoint.Y);
            Point point2 = new Point(endpoint.X, endpoint.Y);
            var newPoint1 = vectorForEndL + point1;
            var newPoint2 = vectorForLabel + point2;
            var p1 = new Point2D(newPoint1.X, newPoint1.Y);
            var p2 = new Point2D(newPoint2.X, newPoint2.Y);
            CreateLine(p1, p2, textProperties.StrokeColor, lineClassValue);
            // The arrowhead and label both sit at the extended end point p2.
            if (labelAxis)
            {
                LabelAxis(p2, label, vectorForArrow, textProperties, lineClassValue);
            }
        }

        private void CreateLine(Point2D startPoint, 
                                Point2D endPoint,
                                System.Drawing.Color? strokeColor,
                                ClassValue lineClassValue) 
        { 
            // Axis lines always use width 1 and a single-entry dash array.
            CreateLine(startPoint, endPoint, 
                new SvgClassSettingsLine(lineClassValue, strokeColor, 1f, new List<double> {0.12})); 
        }

        private void LabelAxis(Point2D endPoint, 
                               VALTETIAString label, 
                               Vector vectorForArrow, 
                               TextProperties textProperties,
                               ClassValue lineClassValue)
        {
            // Arrowhead length 0.25 is the value the arrow's own Scale multiplies by widthRatio.
            // OnlyArrow gives it no shaft and no text.
            float arrowLenght = 0.25f;
            CreateArrow(endPoint, vectorForArrow,
                arrowLenght,
                new SvgClassSettingsLine(lineClassValue, textProperties.StrokeColor, 1f), EArrowTypes.OnlyArrow);
            CreateISvgText(label, endPoint, textProperties, true);
        }

        public void Scale(float widthRatio)
        {
            float newDashLineLenght = widthRatio * _dashLinelength;
            // Only the first SvgCustomLine child is rescaled. Its dash array is edited only when
            // it exists and is non-empty.
            var customLine = Children.FirstOrDefault(c => c is SvgCustomLine) as SvgCustomLine;
            if (customLine != null)
            {
                if (customLine.StrokeDashArray != null && customLine.StrokeDashArray.Any())
                {
                    customLine.StrokeDashArray[0] = new SvgUnit(newDashLineLenght);
                }
                customLine.Scale(widthRatio);
            }

            var svgArrows = Children.Where(c => c is SvgArrow);
            foreach (SvgArrow svgArrow in svgArrows)
            {
                svgArrow.Scale(widthRatio);
            }

            var svgElementTexts = Children.Where(c => c is ISvgText).ToList();

            foreach (var svgText in svgElementTexts)
            {
                ((ISvgText)svgText).Scale(widthRatio);
            }

            // Texts nested one scene level down are scaled here as well as direct children.
            var childScenes = Children.Where(c => c is SvgScene).ToList();
            foreach (SvgElement sceneSvgElement in childScenes)
            {
                var svgTexts = sceneSvgElement.Children.Where(c => c is ISvgText).ToList();
                foreach (var svgText in svgTexts)
                {
                    ((ISvgText)svgText).Scale(widthRatio);
                }
            }
        }
    }
}
