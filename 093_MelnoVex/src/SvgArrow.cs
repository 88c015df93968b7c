/*
 * Draws an arrowhead as two short barb lines from a tip point, optionally with a longer shaft line
 * and a text label at the shaft's end. The constructor sizes the barbs from sceneScale. Scale
 * later resizes them from the stored arrow length and keeps the tip, read from _line1's start,
 * fixed. Text created by CreateTextAtTheEnd starts at a default point and only moves to the shaft
 * end when Scale runs, so Scale must follow that call.
 */
using Svg;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Matrix = System.Windows.Media.Matrix;

namespace MelnoVex
{
    public class SvgArrow : SvgScene, IScalableSvgElement
    {
        private readonly SvgCustomLine _line1;
        private readonly SvgCustomLine _line2;
        private readonly SvgCustomLine _line3;
        private readonly float _arrowLength;
        /// <summary>
        /// Directions of the two barbs and the shaft. After construction only their directions
        /// matter, because Scale renormalizes them before it applies a new length.
        /// </summary>
        private Vector _vector1;
        private Vector _vector2;
        private Vector _vector3;

        /// <summary>
        /// Initializes a new instance of the <see cref="SvgArrow"/> class.
        /// </summary>
        /// <param name="svgParentScene">The SVG parent scene.</param>
        /// <param name="arrowPoint">The arrow point.</param>
        /// <param name="arrowOrientation">The arrow orientation.</param>
        /// <param name="classSettingsLine">The class settings line.</param>
        /// <param name="arrowLength">Length of the arrow.</param>
        /// <param name="sceneScale">Scene scale.</param>
        /// <param name="arrowType">Type of the arrow.</param>
        public SvgArrow(SvgScene svgParentScene,
                        Point2D arrowPoint,
                        Vector arrowOrientation,
                        SvgClassSettingsLine classSettingsLine,
                        float arrowLength,
                        double sceneScale,
                        EArrowTypes arrowType) : base(svgParentScene.SvgDefinitionList, sceneScale)
        {
            _arrowLength = arrowLength;
            double length = 16 / sceneScale;

            // The barbs are the orientation rotated by +20 and -20 degrees, and the identity
            // matrix3 leaves the shaft along the orientation itself.
            double angle = 20;

            // Vector is a struct, so flipping Y on the parameter does not change the caller's
            // vector. The flip happens before all three directions are derived from it.
            arrowOrientation.Y *= -1;

            Matrix matrix1 = new Matrix();
            matrix1.Rotate(angle);
            Matrix matrix2 = new Matrix();
            matrix2.Rotate(-angle);
            Matrix matrix3 = new Matrix();

            _vector1 = Vector.Multiply(arrowOrientation, matrix1);
            _vector2 = Vector.Multiply(arrowOrientation, matrix2);
            _vector3 = Vector.Multiply(arrowOrientation, matrix3);

            // Barbs get length 16 / sceneScale and the shaft four times that, for example 4 and 16
            // for sceneScale 4.
            _vector1.Normalize();
            _vector1 = _vector1 * length;
            _vector2.Normalize();
            _vector2 = _vector2 * length;
            _vector3.Normalize();
            _vector3 = _vector3 * length * 4;

            Point arrowCenterPoint = new Point(arrowPoint.X, arrowPoint.Y);

            Point endpoint1 = Vector.Add(_vector1, arrowCenterPoint);
            Point endpoint2 = Vector.Add(_vector2, arrowCenterPoint);
            Point endpoint3 = Vector.Add(_vector3, arrowCenterPoint);
            // Every line starts at the tip, so the barbs and the shaft extend away from it along
            // their directions.
            _line1 = CreateLine(arrowCenterPoint.X, arrowCenterPoint.Y, endpoint1.X, endpoint1.Y, classSettingsLine);
            _line2 = CreateLine(arrowCenterPoint.X, arrowCenterPoint.Y, endpoint2.X, endpoint2.Y, classSettingsLine);
            _line1.StrokeLineCap = SvgStrokeLineCap.Round;
            _line2.StrokeLineCap = SvgStrokeLineCap.Round;

            // Only IncludeArrowLine creates the shaft. With any other type _line3 stays null, and
            // both label creation and label placement are then skipped.
            if (arrowType == EArrowTypes.IncludeArrowLine)
            {
                _line3 = CreateLine(arrowCenterPoint.X, arrowCenterPoint.Y, endpoint3.X, endpoint3.Y, classSettingsLine);
            }

            svgParentScene.Children.Add(this);
        }

        public void CreateTextAtTheEnd(VALTETIAString text,
                                       SvgCustomText.ETextAlignments textAlignment,
                                       SvgClassSettingsText SvgClassSettingsText,
                                       bool backgroundRect = false,
                                       float backgroundOpacity = 0)
        {
            // The text is built with background opacity 0 and angle 0. Its opacity is then set
            // from backgroundOpacity on the created element, and Scale gives it its position.
            if (_line3 != null)
            {
                ISvgText svgText = CreateISvgText(text, 
                    new Point2D(), 
                    new TextProperties(SvgClassSettingsText, textAlignment, backgroundRect, 0, 0),
                    true);
                svgText.SetBackgroundOpacity(backgroundOpacity);
            }
        }

        /// <summary>
        /// Scales the specified width ratio.
        /// </summary>
        /// <param name="widthRatio">The width ratio.</param>
        public void Scale(float widthRatio)
        {
            // The new length replaces the constructor's 16 / sceneScale instead of multiplying it.
            // Barbs become widthRatio * _arrowLength and the shaft four times that, for example 2
            // and 8 for length 0.2 and ratio 10. The vectors are renormalized first, so repeated
            // calls do not accumulate.
            float newLenght = widthRatio * _arrowLength;
            Point arrowCenterPoint = new Point((float)_line1.StartX, (float)_line1.StartY);

            _vector1.Normalize();
            _vector1 = _vector1 * newLenght;
            _vector2.Normalize();
            _vector2 = _vector2 * newLenght;
            _vector3.Normalize();
            _vector3 = _vector3 * newLenght * 4;

            Point endpoint1 = Vector.Add(_vector1, arrowCenterPoint);
            Point endpoint2 = Vector.Add(_vector2, arrowCenterPoint);
            Point endpoint3 = Vector.Add(_vector3, arrowCenterPoint);

            _line1.EndX = new SvgUnit((float)endpoint1.X);
            _line1.EndY = new SvgUnit((float)endpoint1.Y);
            _line2.EndX = new SvgUnit((float)endpoint2.X);
            _line2.EndY = new SvgUnit((float)endpoint2.Y);

            _line1.Scale(widthRatio);
            _line2.Scale(widthRatio);
            if (_line3 != null)
            {
                _line3.EndX = new SvgUnit((float)endpoint3.X);
                _line3.EndY = new SvgUnit((float)endpoint3.Y);
                _line3.Scale(widthRatio);
            }

            // Labels may sit directly in this scene or one level down in child scenes. Both sets
            // are moved to the shaft end and scaled.
            UpdateTextPositionsAndScale(Children, widthRatio);

            var childScenes = Children.Where(c => c is SvgScene);
            foreach (SvgElement sceneSvgElement in childScenes)
            {
                UpdateTextPositionsAndScale(sceneSvgElement.Children, widthRatio);
            }
        }

        /// <summary>
        /// Updates the text positions and scale.
        /// </summary>
        /// <param name="Children">The children.</param>
        /// <param name="widthRatio">The width ratio.</param>
        private void UpdateTextPositionsAndScale(SvgElementCollection Children, float widthRatio)
        {
            IEnumerable<ISvgText> svgElementTexts = Children.OfType<ISvgText>();
            foreach (var iSvgText in svgElementTexts)
            {
                // Without a shaft, found texts are left where they are and unscaled.
                if (_line3 != null)
                {
                    iSvgText.SetX((float)_line3.EndX);
                    iSvgText.SetY((float)_line3.EndY);
                    iSvgText.Scale(widthRatio);
                }
            }
        }
    }
}
