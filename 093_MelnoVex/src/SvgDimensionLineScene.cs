/*
 * Builds a dimension line as a scene of its own. The measured points are rotated into a frame
 * where the line runs along the x axis, and lines, end ticks and length labels are created there.
 * A translate and the rotation matrix then place the whole group beside the parent scene's
 * content. The constructor fixes the order: choose the rotation, transform the points, create
 * segment lines, terminators and texts, then compute placement from the resulting bounds. Texts
 * and other scalable parts are collected so that Scale can pass the width ratio on to each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Svg;
using Svg.Transforms;
using static MelnoVex.SvgScene;
using static MelnoVex.ISvgText;
using System.Windows;

namespace MelnoVex
{
    internal class SvgDimensionLineScene : SvgScene, IScalableSvgElement
    {
        private readonly SvgScene _svgParentScene;
        private readonly IList<Point2D> _points;
        private readonly EDimensionLineType _eDimensionLineType;
        private readonly DimensionLineSetting _dimensionLineSetting;
        private readonly double _planeOfStrainAngle;
        /// <summary>
        /// Applied to the input points in the constructor; its values are also appended as the
        /// group's final SVG matrix.
        /// </summary>
        private readonly Matrix2D _matrix2d;
        private readonly List<ISvgText> _svgCustomTexts;
        private readonly List<IScalableSvgElement> _svgScalableElements;
        /// <summary>
        /// Set only for General lines: the vector from the second point to the first, both
        /// converted to SVG units.
        /// </summary>
        private readonly Vector _pointsVector;
        private readonly Point2D _point1;
        private readonly IList<double> _userValues;
        private readonly bool _avoidExistingDimLines;

        public SvgDimensionLineScene(Variables variables, SvgScene svgParentScene, IList<Point2D> points, EDimensionLineType eDimensionLineType,
            DimensionLineSetting dimensionLineSetting, double planeOfStrainAngle, double sceneScale, bool offsetDimLine = true, IList<double> userValues = null, bool avoidExistingDimLines = true) : base(svgParentScene.SvgDefinitionList, sceneScale)
        {
            _svgParentScene = svgParentScene;
            _eDimensionLineType = eDimensionLineType;
            _dimensionLineSetting = dimensionLineSetting;
            _planeOfStrainAngle = planeOfStrainAngle;
            _svgCustomTexts = new List<ISvgText>();
            _svgScalableElements = new List<IScalableSvgElement>();
            _userValues = userValues;
            _avoidExistingDimLines = avoidExistingDimLines;

            _matrix2d = new Matrix2D();

            // Each fixed direction gets a fixed rotation about the origin. General rotates by the
            // angle from the x axis to the vector between its first two points, so that case reads
            // points[0] and points[1].
            switch (eDimensionLineType)
            {
                case EDimensionLineType.VerticalRight:
                    _matrix2d.RotateAt(-Math.PI / 2, 0, 0);
                    break;
                case EDimensionLineType.VerticalLeft:
                    _matrix2d.RotateAt(Math.PI / 2, 0, 0);
                    break;
                case EDimensionLineType.HorizontalTop:
                    _matrix2d.RotateAt(Math.PI, 0, 0);
                    break;
                case EDimensionLineType.HorizontalBottom:
                    _matrix2d.RotateAt(Math.PI * 0, 0, 0);
                    break;
                case EDimensionLineType.General:
                    _point1 = new Point2D((float)svgParentScene.CreateSvgUnit(points[0].X, false), (float)svgParentScene.CreateSvgUnit(points[0].Y, true));
                    Point2D point2 = new Point2D((float)svgParentScene.CreateSvgUnit(points[1].X, false), (float)svgParentScene.CreateSvgUnit(points[1].Y, true));
                    _pointsVector = _point1 - point2;
                    var angle = Vector.AngleBetween(new Vector(1, 0), _pointsVector);
                    _matrix2d.RotateAt(Numeric.DegreeToRadian(angle), 0, 0);
                    break;
            }

            // Only the X of each transformed point is used afterwards; all drawing happens on y =
            // 0.
            _points = _matrix2d.Transform(points);
            CreateSingleDimLines();
            CreateDimensionLineTermination();
            CreateDimensionLineText(variables);

            TransformLinesAndAddToScene(offsetDimLine);
        }


        /// <summary>
        /// Wraps a value and its variable in a presentation object; the overloads differ only in
        /// whether the variable is looked up by enum in Variables or passed in directly.
        /// </summary>
        public static VALTETIAStringNumber PresentedLength(double value, EPresentedStrings presentedString, EnumVariable variariable, Variables Variables)
        {
            return new VALTETIAStringNumber(new DocumentDoubleValueHtml(Variables.Variable(variariable), value), presentedString);
        }

        public static VALTETIAStringNumber PresentedLength(double value, EPresentedStrings presentedString, DependentValue variableDirect)
        {
            return new VALTETIAStringNumber(new DocumentDoubleValueHtml(variableDirect, value), presentedString);
        }

        /// <summary>
        /// One line for each consecutive pair of points, so n points give n − 1 segments and fewer
        /// than two give none.
        /// </summary>
        private void CreateSingleDimLines()
        {
            for (var i = 0; i < _points.Count() - 1; i++)
            {
                _svgScalableElements.Add(CreateLine(_points[i].X, 0, _points[i + 1].X, 0, new SvgClassSettingsLine(_dimensionLineSetting.ClassValueLine, _dimensionLineSetting.DimensionLinePen.StrokeColor, _dimensionLineSetting.DimensionLinePen.StrokeWidth)));
            }
        }

        /// <summary>
        /// Adds a tick terminator at every point, including both ends.
        /// </summary>
        private void CreateDimensionLineTermination()
        {
            foreach (var point in _points)
            {
                _svgScalableElements.Add(new SvgDimensionLineTerminatorTick(this, point, _dimensionLineSetting, sceneScale));
            }
        }

        /// <summary>
        /// Each label sits at its segment's midpoint on y = 0 and is lifted 20 units by its offset.
        /// The label's length is the segment's x extent, unless automatic calculation is off and a
        /// user value exists at that index. A null presentation ends the loop, so later segments
        /// get no label.
        /// </summary>
        private void CreateDimensionLineText(Variables variables)
        {
            var verticalDistanceBetweenTextAndLine = 20f;
            for (var i = 0; i < _points.Count() - 1; i++)
            {
                // Example: points at x 100 and 350 give length 250 and a label centre at 225.
                Vector vectorPoints = new Vector(_points[i + 1].X - _points[i].X, 0);
                Vector vectorPerpendicular = new Vector(-vectorPoints.Y, vectorPoints.X);
                Point vectorPointForCenter =
                    Vector.Add(Vector.Divide(vectorPoints, 2), new Point(_points[i].X, 0));
                Point2D vectorOffsetTextPlane = _matrix2d.TransformPoint2d(new Point2D(vectorPerpendicular.X, vectorPerpendicular.Y));

                Matrix2D strainPlaneAngleMatrix = new Matrix2D();
                strainPlaneAngleMatrix.RotateAt(_planeOfStrainAngle, 0, 0);
                Point2D vectorOffsetTextNonePlane = strainPlaneAngleMatrix.TransformPoint2d(vectorOffsetTextPlane);
                double length = vectorPoints.Length;
                if (!_dimensionLineSetting.CalculateLenghtAutomatic && _userValues != null && i < _userValues.Count)
                {
                    length = _userValues[i];
                }

                double textRotation;
                // vectorPerpendicular.Y equals the segment's signed x extent. Rotation is 0 when
                // both it and the fully rotated offset's Y are negative, or when it is positive
                // and the rotated offset lies on the positive x axis. Otherwise a non-positive
                // value in either gives 180, and two positive values give 0.
                if (Numeric.IsLess(vectorPerpendicular.Y, 0) && Numeric.IsLess(vectorOffsetTextNonePlane.Y, 0))
                    textRotation = 0;
                else if (Numeric.AreEquals(vectorOffsetTextNonePlane.Y, 0) && Numeric.IsMore(vectorPerpendicular.Y, 0) && Numeric.IsMore(vectorOffsetTextNonePlane.X, 0))
                    textRotation = 0;
                else if (Numeric.IsLessOrEqual(vectorPerpendicular.Y, 0) ||  Numeric.IsLessOrEqual(vectorOffsetTextNonePlane.Y, 0))
                    textRotation = 180;
                else
                    textRotation = 0;


                VALTETIAStringNumber variableText = _dimensionLineSetting.VariableDirect != null ? PresentedLength(length, _dimensionLineSetting.PresentedString, _dimensionLineSetting.VariableDirect) : PresentedLength(length, _dimensionLineSetting.PresentedString, _dimensionLineSetting.Variable, variables);
                if (variableText == null)
                {
                    return;
                }

                var dimensionLineText = CreateISvgText(variableText, new Point2D(vectorPointForCenter.X, vectorPointForCenter.Y),
                    new TextProperties(new SvgClassSettingsText(_dimensionLineSetting.ClassValueText, _dimensionLineSetting.FontSize, _dimensionLineSetting.DimensionLinePen.StrokeColor), SvgCustomText.ETextAlignments.MiddleHorizontal, true, _dimensionLineSetting.TextOpacity, textRotation), true);
                // Lifts the label 20 units off the line along negative y.
                dimensionLineText.AddOffset(0, -verticalDistanceBetweenTextAndLine);
                _svgCustomTexts.Add(dimensionLineText);
            }
        }

        /// <summary>
        /// Moves the group clear of the parent's content. With offsetDimLine the gap equals this
        /// group's own bounds height, measured before any transform is added. Fixed directions
        /// translate just past the matching edge of the parent bounds; for example VerticalRight
        /// with parent X 10, width 500 and gap 40 translates by 550. General lines are placed along
        /// the normal of their point vector. The rotation matrix is appended last.
        /// </summary>
        private void TransformLinesAndAddToScene(bool offsetDimLine)
        {
            SvgUnit verticalDistanceBetweenDimensionLineAndPoints = 0;
            System.Drawing.RectangleF rectangleFGroundDimensions = Bounds;
            if (offsetDimLine)
                verticalDistanceBetweenDimensionLineAndPoints = rectangleFGroundDimensions.Height;
           
            switch (_eDimensionLineType)
            {
                case EDimensionLineType.VerticalRight:
                    float translateVertical = _svgParentScene.Bounds.Width + _svgParentScene.Bounds.X + verticalDistanceBetweenDimensionLineAndPoints;
                    Transforms.Add(new SvgTranslate(translateVertical, 0));
                    break;
                case EDimensionLineType.VerticalLeft:
                    translateVertical = _svgParentScene.Bounds.X - verticalDistanceBetweenDimensionLineAndPoints;
                    Transforms.Add(new SvgTranslate(translateVertical, 0));
                    break;
                case EDimensionLineType.HorizontalTop:
                    var translateHorizontal = _svgParentScene.Bounds.Y - verticalDistanceBetweenDimensionLineAndPoints;
                    Transforms.Add(new SvgTranslate(0, translateHorizontal));
                    break;
                case EDimensionLineType.HorizontalBottom:
                    translateHorizontal = _svgParentScene.Bounds.Height + _svgParentScene.Bounds.Y + verticalDistanceBetweenDimensionLineAndPoints;
                    Transforms.Add(new SvgTranslate(0, translateHorizontal));
                    break;
                case EDimensionLineType.General:
                    Vector vectorPerpendicular = new Vector(-_pointsVector.Y,_pointsVector.X);
                    vectorPerpendicular.Normalize();
                    // Signed distance of the origin from the line through _point1 along the unit
                    // normal. Negating the normal and scaling it by this distance gives the foot
                    // of the perpendicular from the origin onto that line.
                    var distancePoint1ToOrigin = (vectorPerpendicular.X * (0 - _point1.X) + vectorPerpendicular.Y * (0 - _point1.Y)) / vectorPerpendicular.Length;

                    // Flip vector
                    vectorPerpendicular.Negate();
                    // Scale to length to get points on line on a correct place
                    var pointOnLineVector = vectorPerpendicular * distancePoint1ToOrigin;
                    // reFlip vector
                    vectorPerpendicular.Negate();

                    if(offsetDimLine)
                    {
                        // Get all permendicular distances des from points to line
                        var perpendicularLenghts = new List<double>();
                        // Collects the signed normal distance of every polygon vertex in the
                        // parent scene; Points is a flat x,y list, hence the step of two.
                        var allSvgPolygons = _svgParentScene.Children.OfType<SvgPolygon>();
                        foreach (var point in allSvgPolygons.Select(polygon=>polygon.Points))
                        {
                            for (int i = 0; i < point.Count; i+=2)
                            {
                                perpendicularLenghts.Add(GetPerpendicularLength(new Point2D(point[i],point[i+1]), _point1, vectorPerpendicular));
                            }
                        }

                        // avoid overlaping with existing dimesnion lines
                        var svgParentDimensionLines = new List<double>();
                        // Corners of the bounds of dimension lines already in the parent scene
                        // count as obstacles too, so a new line moves out past them.
                        if(_avoidExistingDimLines)
                        {
                            var allSvgDimensionLines = _svgParentScene.Children.OfType<SvgDimensionLineScene>();

                            foreach (var svgDimensionLine in allSvgDimensionLines)
                            {
                                svgParentDimensionLines.Add(GetPerpendicularLength(new Point2D(svgDimensionLine.Bounds.Left, svgDimensionLine.Bounds.Top), _point1, vectorPerpendicular));
                                svgParentDimensionLines.Add(GetPerpendicularLength(new Point2D(svgDimensionLine.Bounds.Left, svgDimensionLine.Bounds.Bottom), _point1, vectorPerpendicular));
                                svgParentDimensionLines.Add(GetPerpendicularLength(new Point2D(svgDimensionLine.Bounds.Right, svgDimensionLine.Bounds.Top), _point1, vectorPerpendicular));
                                svgParentDimensionLines.Add(GetPerpendicularLength(new Point2D(svgDimensionLine.Bounds.Right, svgDimensionLine.Bounds.Bottom), _point1, vectorPerpendicular));
                            }
                        }
                        

                        // Get the minimal distance needed. Perpedicular transformation of points and dimension lines
                        var maxPerpendicularLenght = perpendicularLenghts.Any() ? perpendicularLenghts.Max() : 0d;
                        // The line is pushed along the normal by the larger of the two maxima,
                        // each 0 when its list is empty. A further 60 % of the own-height gap is
                        // added on top.
                        var maxParentDimensionLenght = 0d;
                        if(svgParentDimensionLines.Any())
                            maxParentDimensionLenght = svgParentDimensionLines.Max();

                        // Move vector to a point 
                        var offsetVector = vectorPerpendicular * Math.Max(maxPerpendicularLenght, maxParentDimensionLenght);
                        // Add friendly offset between object and dimension line
                        var verticalOffsetVector = vectorPerpendicular * verticalDistanceBetweenDimensionLineAndPoints * 0.6;
                        Transforms.Add(new SvgTranslate((float)(pointOnLineVector.X + offsetVector.X + verticalOffsetVector.X), (float)(pointOnLineVector.Y + offsetVector.Y + verticalOffsetVector.Y)));
                    } else
                    {
                        // Add friendly offset between points and dimension line
                        verticalDistanceBetweenDimensionLineAndPoints = rectangleFGroundDimensions.Height;
                        var offsetVertical = vectorPerpendicular * verticalDistanceBetweenDimensionLineAndPoints / 2;
                        Transforms.Add(new SvgTranslate((float)(pointOnLineVector.X + offsetVertical.X), (float)(pointOnLineVector.Y + offsetVertical.Y)));
                    }
                    
                    break;
            }

            var matrix = new SvgMatrix(_matrix2d.GetMatrixValues());
            Transforms.Add(matrix);
        }

        /// <summary>
        /// Signed distance of boundaryPoint from the line through point, measured along
        /// perpendicularVector; dividing by its length makes any non-zero vector usable. Example:
        /// normal (0,1), point (0,0) and boundary (5,3) give 3.
        /// </summary>
        private double GetPerpendicularLength(Point2D boundaryPoint, Point2D point, Vector perpendicularVector)
        {
            return (perpendicularVector.X * (boundaryPoint.X - point.X) + perpendicularVector.Y * (boundaryPoint.Y - point.Y)) / perpendicularVector.Length;
        }

        /// <summary>
        /// Passes the ratio to every label first, then to every line and terminator.
        /// </summary>
        public void Scale(float widthRatio)
        {
            foreach (var dimensionLineText in _svgCustomTexts)
            {
                dimensionLineText.Scale(widthRatio);
            }
            foreach (var scalableSvgElement in _svgScalableElements)
            {
                scalableSvgElement.Scale(widthRatio);
            }
        }
    }
}
