/*
 * Builds a colour legend with one small rectangle per colour, stacked along y. The minimum value
 * is labelled at the first rectangle's outer edge and the maximum at the last one's. The
 * constructor creates the rectangles and the two number texts and adds itself to the parent scene.
 * Scale later rescales the polygon coordinates and the text Y positions.
 */
using Svg;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace MelnoVex
{

	public class SvgRangeLegendScene : SvgScene, IScalableSvgElement
	{
		private readonly List<SvgCustomPolygon> _polygons;
		private readonly float _width = 0.26f;
		private readonly float _height = 0.13f;
		private readonly float _scaleRatioTmp = 10f;

		public SvgRangeLegendScene(Variables variables, SvgScene svgParentScene, List<Color> colorsStrings, double minValue, double maxValue, float fontSize, double sceneScale) :
			base(svgParentScene.SvgDefinitionList, sceneScale)
		{
			_polygons = new List<SvgCustomPolygon>();

			// Rows are offset so the middle index sits at zero. With 5 colours, position is 2,
			// which gives rows -2..2 spanning y from -2y to 3y.
			int position = colorsStrings.Count / 2;
			// Sizes are divided by _scaleRatioTmp here and multiplied by it again in Scale.
			float y = _height / _scaleRatioTmp;
			float x = _width / _scaleRatioTmp;
			for (int i = 0; i < colorsStrings.Count; i++)
			{

				List<Point2D> pointCollection = new List<Point2D>();
				int tmpPos = i - position;
				pointCollection.Add(new Point2D(0, y * tmpPos));
				pointCollection.Add(new Point2D(x, y * tmpPos));
				pointCollection.Add(new Point2D(x, y * tmpPos + y));
				pointCollection.Add(new Point2D(0, y * tmpPos + y));

				// Stroke and fill use the same colour, so each rectangle renders as a solid block.
				PenSetting penSetting = new PenSetting(colorsStrings[i], 0.2f);
				_polygons.Add(CreatePolygon(pointCollection, new SvgClassSettingsPolygon(ClassValue.dimensionLine, penSetting, penSetting.StrokeColor)));
			}

			VALTETIAString minVALTETIAText = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.BenevoloentLeviathanStringNumberFormat), minValue), EPresentedStrings.Value);
			VALTETIAString maxVALTETIAText = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.BenevoloentLeviathanStringNumberFormat), maxValue), EPresentedStrings.Value);

			// The min text sits on the first rectangle's low-y edge, and the max text on the last
			// rectangle's high-y edge.
			CreateISvgText(minVALTETIAText, new Point2D(0, y * -position), new TextProperties(new SvgClassSettingsText(ClassValue.dimensionText, fontSize, System.Drawing.Color.Black),
				SvgCustomText.ETextAlignments.Left | SvgCustomText.ETextAlignments.Top));
			CreateISvgText(maxVALTETIAText, new Point2D(0, y * (colorsStrings.Count - position)), new TextProperties(new SvgClassSettingsText(ClassValue.dimensionText, fontSize, System.Drawing.Color.Black),
				SvgCustomText.ETextAlignments.Left | SvgCustomText.ETextAlignments.Bottom));

			svgParentScene.Children.Add(this);
		}

		public void Scale(float widthRatio)
		{

			foreach (SvgCustomPolygon polygon in _polygons)
			{
				SvgPointCollection svgPointCollection = new SvgPointCollection();
				foreach (SvgUnit svgUnit in polygon.Points)
				{
					// Every coordinate, x and y alike, is divided by sceneScale and multiplied by
					// widthRatio and _scaleRatioTmp.
					svgPointCollection.Add(new SvgUnit(svgUnit / (float)sceneScale * widthRatio * _scaleRatioTmp));
				}
				polygon.Points = svgPointCollection;
			}

			UpdateTextPositionsAndScale(this.Children, widthRatio);

			foreach (SvgElement child in this.Children.Where(c => c is SvgScene))
			{
				UpdateTextPositionsAndScale(child.Children, widthRatio);
			}
		}

		private void UpdateTextPositionsAndScale(SvgElementCollection Children, float widthRatio)
		{
			foreach (ISvgText text in Children.OfType<ISvgText>())
			{
				// Only Y is rescaled, using the same factor as the polygons; X is left as created.
				float y = text.GetY() / (float)sceneScale * widthRatio * _scaleRatioTmp;
				text.SetY(y);
				text.Scale(widthRatio);
			}
		}
	}
}
