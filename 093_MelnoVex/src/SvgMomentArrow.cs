/*
 * Draws a moment symbol: a three-quarter circular arc around a center point, an arrowhead at the
 * arc's top point, and optional text. The constructor builds the path with a radius of
 * 16/sceneScale and adds itself to the parent scene. Scale then rebuilds the arc using the stored
 * radius times widthRatio, moves the arrowhead and places every text at the arc's horizontal end
 * point. The positive flag picks which side the arc starts on and which way the arrow points.
 */
using Svg;
using Svg.Pathing;
using System.Linq;
using System.Windows;

namespace MelnoVex
{
	public class SvgMomentArrow : SvgScene, IScalableSvgElement
	{
		private readonly float _radius;
		private readonly float _centerX;
		private readonly float _centerY;
		private readonly SvgArcSegment _svgArcSegment;
		private readonly SvgArrow _svgArrow;
		private readonly SvgPath _svgPath;
		private readonly bool _positive;

		public SvgMomentArrow(SvgScene svgParentScene, Point2D center, bool positive, double radius,
			SvgClassSettingsLine svgClassSettingsLine, float arrowLength, double sceneScale) :
			base(svgParentScene.SvgDefinitionList, sceneScale)
		{
			_radius = (float)radius;
			_positive = positive;
			// This radius is used only until Scale replaces it with the radius argument times
			// widthRatio.
			float scaleRatio = 16 / (float)sceneScale;
			_centerX = (float)svgParentScene.CreateSvgUnit(center.X, false);
			_centerY = (float)svgParentScene.CreateSvgUnit(center.Y, true);

			Vector arrowVector;
			SvgMoveToSegment svgMoveToSegment;
			if (positive)
			{
				svgMoveToSegment = new SvgMoveToSegment(new System.Drawing.PointF(_centerX + scaleRatio, _centerY));
				// Positive case: a large, positive-sweep arc from the right point (cx+r, cy) to
				// the top point (cx, cy-r).
				_svgArcSegment = new SvgArcSegment(new System.Drawing.PointF(_centerX + scaleRatio, _centerY), scaleRatio, scaleRatio, 0f,
					SvgArcSize.Large, SvgArcSweep.Positive, new System.Drawing.PointF(_centerX, _centerY - scaleRatio));
				arrowVector = new Vector(-1, -0.25);
			}
			else
			{
				svgMoveToSegment = new SvgMoveToSegment(new System.Drawing.PointF(_centerX, _centerY - scaleRatio));
				// Negative case: a large, positive-sweep arc from the top point to the left point
				// (cx-r, cy).
				_svgArcSegment = new SvgArcSegment(new System.Drawing.PointF(_centerX, _centerY - scaleRatio), scaleRatio, scaleRatio, 0f,
					SvgArcSize.Large, SvgArcSweep.Positive, new System.Drawing.PointF(_centerX - scaleRatio, _centerY));
				arrowVector = new Vector(1, -0.2);
			}


			// The arrow is built at the origin; Scale translates it to the arc's top point.
			_svgArrow = CreateArrow(new Point2D(), arrowVector, arrowLength, svgClassSettingsLine, EArrowTypes.OnlyArrow);

			_svgPath = new SvgPath();
			// A transparent fill leaves only the stroked arc visible.
			_svgPath.Fill = new SvgColourServer(System.Drawing.Color.Transparent);
			_svgPath.PathData = new SvgPathSegmentList { svgMoveToSegment, _svgArcSegment };

			if (SvgCreator.UseClassAttribute())
			{
				// With class attributes enabled, the class goes on this scene rather than the
				// path, and the path gets no explicit stroke.
				base.CustomAttributes[svgClassSettingsLine.ClassAttributeName] = svgClassSettingsLine.ClassAttributeValue;
			}
			else
			{
				_svgPath.StrokeWidth = new SvgUnit(svgClassSettingsLine.Pen.StrokeWidth);
				_svgPath.Stroke = new SvgColourServer(svgClassSettingsLine.Pen.StrokeColor);

			}
			this.Children.Add(_svgPath);

			svgParentScene.Children.Add(this);
		}

		public void CreateTextAtTheEnd(VALTETIAString text, SvgCustomText.ETextAlignments textAlignment, SvgClassSettingsText SvgClassSettingsText, bool backgroundRect = false, float backgroundOpacity = 0f)
		{
			// The text is created at the origin; Scale moves it to the arc's end point.
			CreateISvgText(text, new Point2D(), new TextProperties(SvgClassSettingsText, textAlignment, backgroundRect)).SetBackgroundOpacity(backgroundOpacity);
		}

		public void Scale(float widthRatio)
		{
			float radius = widthRatio * _radius;
			float scaleRatio = widthRatio / 37.795277f;
			_svgPath.StrokeWidth = _svgPath.StrokeWidth * scaleRatio;
			_svgArcSegment.RadiusX = radius;
			_svgArcSegment.RadiusY = radius;
			System.Drawing.PointF textEndPoint;
			if (!_positive)
			{
				// The move-to segment is replaced because its point must match the arc's new
				// start.
				_svgPath.PathData[0] = new SvgMoveToSegment(new System.Drawing.PointF(_centerX, _centerY - radius));
				_svgArcSegment.Start = new System.Drawing.PointF(_centerX, _centerY - radius);
				textEndPoint = new System.Drawing.PointF(_centerX - radius, _centerY);
				_svgArcSegment.End = textEndPoint;
			}
			else
			{
				_svgPath.PathData[0] = new SvgMoveToSegment(new System.Drawing.PointF(_centerX + radius, _centerY));
				_svgArcSegment.Start = new System.Drawing.PointF(_centerX + radius, _centerY);
				_svgArcSegment.End = new System.Drawing.PointF(_centerX, _centerY - radius);
				// Example: with _radius 2, widthRatio 5 and center (100,50), the arc runs from
				// (110,50) to (100,40), the arrow goes to (100,40) and the texts to (110,50).
				textEndPoint = new System.Drawing.PointF(_centerX + radius, _centerY);
			}

			_svgArrow.Scale(widthRatio);
			_svgArrow.Transforms.Add(new Svg.Transforms.SvgTranslate(_centerX, _centerY - radius));

			UpdateTextPositionsAndScale(this.Children, widthRatio, textEndPoint);

			// Texts inside nested scenes, one level deep, are moved the same way.
			foreach (SvgElement child in this.Children.Where(c => c is SvgScene))
			{
				UpdateTextPositionsAndScale(child.Children, widthRatio, textEndPoint);
			}
		}

		private void UpdateTextPositionsAndScale(SvgElementCollection Children, float widthRatio, System.Drawing.PointF textEndPoint)
		{
			foreach (ISvgText text in Children.OfType<ISvgText>())
			{
				text.SetX(textEndPoint.X);
				text.SetY(textEndPoint.Y);
				text.Scale(widthRatio);
			}
		}
	}
}
