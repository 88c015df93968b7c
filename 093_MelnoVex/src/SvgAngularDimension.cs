/*
 * Draws an angle dimension as an SVG scene. It has an arc polyline around the arc's centre, an
 * optional label on the bisector, an arrowhead at each end of the arc, and two lines from the
 * centre. The constructor builds the arc at a provisional radius of 100 / sceneScale and leaves
 * the arrows and lines at the origin. Scale then projects the arc onto a circle of radius 0.5 *
 * widthRatio around _center and moves the label and arrows onto that circle. When angle lines are
 * enabled, it also sets the lines' ends. Scale takes its directions from the polyline's current
 * points, so repeated calls do not compound.
 */
using Svg;
using Svg.Transforms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;

namespace MelnoVex
{
    public class SvgAngularDimension : SvgScene, IScalableSvgElement
    {
        /// <summary>
        /// Centre of the arc, converted through the parent scene's CreateSvgUnit. Scale measures
        /// every direction from this point, so the polyline points must share its coordinate frame.
        /// </summary>
        private readonly Point2D _center;
        private readonly SvgCustomPolyline _polyline;
        private readonly ISvgText _latexText;
        private readonly Vector _textDirectionFromCenter;
        private readonly SvgArrow _svgArrowStart;
        private readonly SvgArrow _svgArrowEnd;
        private readonly bool _drawAngleLines;
        private readonly SvgCustomLine _line1;
        private readonly SvgCustomLine _line2;
        private readonly float _lengthFromStratPoint = 0.5f;
        private readonly float _arrowLength = 0.2f;

        public SvgAngularDimension(
            SvgScene svgParentScene,
            VALTETIAString text,
            Arc arc,
            SvgClassSettingsLabel svgClassSettingsLabel,
            TextProperties textProperties,
            double sceneScale,
            bool insideArrows,
            bool angleLines) : base(svgParentScene.SvgDefinitionList, sceneScale)
        {
            // A zero-length start or end vector gives no angle. The constructor then returns
            // before it builds any element or adds this scene to the parent, so every element
            // field stays null.
            if (Numeric.IsZero(arc.StartVector.Length) || Numeric.IsZero(arc.EndVector.Length))
            {
                return;
            }

            _drawAngleLines = angleLines;

            double pennLength = 100 / sceneScale;
            _center = new Point2D(
                (float)svgParentScene.CreateSvgUnit(arc.CenterPoint.X, false),
                (float)svgParentScene.CreateSvgUnit(arc.CenterPoint.Y, true));

            arc.SwapVectors();
            double degreeAngle = Vector.AngleBetween(arc.StartVector, arc.EndVector);

            // AngleBetween returns a signed angle, and a negative result is mapped to 360 plus
            // itself. For example, -90 gives raspon 90 and degreeAngle 270, so the sweep is always
            // taken in the positive rotation direction from the start vector.
            if (degreeAngle < 0)
            {
                double raspon = 180 + degreeAngle;
                degreeAngle = 180 + raspon;
            }

            double angle = Numeric.DegreeToRadian(degreeAngle);
            arc.StartVector.Normalize();

            // The provisional radius is the normalized start vector scaled to 100 / sceneScale,
            // for example 50 for sceneScale 2.
            var calcVector = arc.StartVector * pennLength;

            int steps = 15;                                              
            double angleSteop = angle / steps;                          
            var points = new List<Point2D>();
            Vector startVector = new Vector();
            Vector endVector = new Vector();

            // Builds steps + 1 = 16 points by rotating calcVector through multiples of angle / 15
            // with the standard rotation formula. The first point lies on the start vector and the
            // last at the end of the sweep; for a 90 degree angle each step is 6 degrees. The
            // first and last rotated vectors are kept for the arrow directions.
            for (int i = 0; i < (steps + 1); i++)                       
            {
                double x = calcVector.X * Math.Cos(angleSteop * i) - calcVector.Y * Math.Sin(angleSteop * i);      
                double y = calcVector.X * Math.Sin(angleSteop * i) + calcVector.Y * Math.Cos(angleSteop * i);      
                var vector = new Vector(x, y);
                var point = arc.CenterPoint + vector;
                points.Add(point);
                if (i == 0)
                {
                    startVector = vector;
                }
                else if( i == steps)
                {
                    endVector = vector;
                }
            }

            _polyline = CreatePolyLine(points, new SvgClassSettingsPolyLine(svgClassSettingsLabel.ClassValue, 
                svgClassSettingsLabel.Pen.StrokeColor, svgClassSettingsLabel.Pen.StrokeWidth), true, 0f);

            // The label goes on the bisector, which is calcVector rotated by half the sweep. Only
            // its direction is kept for Scale, which rescales it to the arc radius around _center.
            if (text != null)
            {
                double x = calcVector.X * Math.Cos(angle/2) - calcVector.Y * Math.Sin(angle / 2);
                double y = calcVector.X * Math.Sin(angle / 2) + calcVector.Y * Math.Cos(angle / 2);
                var vector = new Vector(x, y);
                var point = arc.CenterPoint + vector;
                _textDirectionFromCenter = vector;
                _textDirectionFromCenter.Y *= -1;
                _latexText = CreateISvgText(text, point,
                    new TextProperties(textProperties.SvgClassSettingsText, SvgCustomText.ETextAlignments.Right, false, 0, 0), true);
            }

            // Arrow directions are tangents at the ends of the arc. CreatePerpendicularVector
            // turns (x, y) into (y, -x), and the start result is then negated. For start vector
            // (L, 0) and a 90 degree sweep, the end vector is (0, L), so the start arrow gets (0,
            // L) and the end arrow (L, 0); each points along the arc toward the other end. When
            // insideArrows is false, sign = -1 flips both.
            double sign = insideArrows ? 1 : -1;
            Vector perpendicularVector1 = CreatePerpendicularVector(startVector);
            perpendicularVector1.Negate();
            Vector perpendicularVector2 = CreatePerpendicularVector(endVector);

            // Arrows and lines are created at the origin and stay there until Scale runs. Scale
            // places each arrow with a translate and gives the lines their real ends.
            Point2D arrowPoint = new Point2D(0, 0);
            _svgArrowStart = CreateArrow(arrowPoint, sign * perpendicularVector1, _arrowLength, new SvgClassSettingsLine(svgClassSettingsLabel.ClassValue, svgClassSettingsLabel.Pen.StrokeColor, 
                svgClassSettingsLabel.Pen.StrokeWidth), EArrowTypes.OnlyArrow);
            _svgArrowEnd = CreateArrow(arrowPoint, sign * perpendicularVector2, _arrowLength, new SvgClassSettingsLine(svgClassSettingsLabel.ClassValue, svgClassSettingsLabel.Pen.StrokeColor, 
                svgClassSettingsLabel.Pen.StrokeWidth), EArrowTypes.OnlyArrow);

            _line1 = CreateLine(arrowPoint, arrowPoint, 
                new SvgClassSettingsLine(svgClassSettingsLabel.ClassValue, svgClassSettingsLabel.Pen.StrokeColor, svgClassSettingsLabel.Pen.StrokeWidth, null));
            _line2 = CreateLine(arrowPoint, arrowPoint, 
                new SvgClassSettingsLine(svgClassSettingsLabel.ClassValue, svgClassSettingsLabel.Pen.StrokeColor, svgClassSettingsLabel.Pen.StrokeWidth, null));

            svgParentScene.Children.Add(this);
        }

        private Vector CreatePerpendicularVector(Vector vector)
        {
            return new Vector(vector.Y, vector.X * -1);
        }

        public void Scale(float widthRatio)
        {
            // Each polyline point keeps its direction from _center but moves to distance
            // newLenght. With widthRatio 2 the arc has radius 1, whatever its previous size.
            float newLenght = widthRatio * _lengthFromStratPoint;
            Point2D startPoint = null;
            Point2D endPoint = null;
            var points = new SvgPointCollection();

            // Points is a flat list of x, y values. With 16 points (32 values), i runs 0, 2, ...
            // 30, and i == 30 == Count - 2 marks the last point. The first and last projected
            // points become the arrow positions.
            for(int i = 0; i < _polyline.Points.Count -1; i +=2)
            {
                var x = _polyline.Points[i];       // X 
                var y = _polyline.Points[i + 1];      // Y 

                var vector = new Vector((float)x - _center.X, (float)y - _center.Y);
                vector.Normalize();
                var point = _center + vector * newLenght;
                points.Add((float)point.X);
                points.Add((float)point.Y);

                if(i == 0)
                {
                    startPoint = point;
                }
                else if( i == _polyline.Points.Count - 2)
                {
                    endPoint = point;
                }
            }
            _polyline.Points = points;
            _polyline.Scale(widthRatio);

            if(_latexText != null)
            {
                _textDirectionFromCenter.Normalize();
                var latexTextPoint = _center + _textDirectionFromCenter * newLenght;
                _latexText.SetX((float)latexTextPoint.X);
                _latexText.SetY((float)latexTextPoint.Y);
                _latexText.Scale(widthRatio);
            }

            if (startPoint != null)
            {
                // Each arrow is scaled around its own origin first, and the translate then puts
                // its tip on the end of the arc.
                _svgArrowStart.Scale(widthRatio);
                // The previous translate is replaced on every call, so repeated Scale calls keep the
                // arrows at the arc ends.
                _svgArrowStart.Transforms.RemoveAll(t => t is SvgTranslate);
                _svgArrowStart.Transforms.Add(new SvgTranslate((float)startPoint.X, (float)startPoint.Y));  
            }

            if (endPoint != null)
            {
                _svgArrowEnd.Scale(widthRatio);
                _svgArrowEnd.Transforms.RemoveAll(t => t is SvgTranslate);
                _svgArrowEnd.Transforms.Add(new SvgTranslate((float)endPoint.X, (float)endPoint.Y));
            }

            // Each line runs from _center, 1.3 times the distance between _center and an end of
            // the arc, so 1.3 for an arc radius of 1. The lines use startPoint and endPoint as set
            // by the loop above.
            if (_drawAngleLines)
            {
                double lenghtRatio = 1.3;
                var firstVector = (_center - startPoint) * lenghtRatio;
                var firstPoint = _center + firstVector;
                _line1.StartX = (float)_center.X;
                _line1.StartY = (float)_center.Y;
                _line1.EndX = (float)firstPoint.X;
                _line1.EndY = (float)firstPoint.Y;

                var secondVector = (_center - endPoint) * lenghtRatio;
                var secondPoint = _center + secondVector;
                _line2.StartX = (float)_center.X;
                _line2.StartY = (float)_center.Y;
                _line2.EndX = (float)secondPoint.X;
                _line2.EndY = (float)secondPoint.Y;
                _line1.Scale(widthRatio);
                _line2.Scale(widthRatio);
            }
        }
    }
}
