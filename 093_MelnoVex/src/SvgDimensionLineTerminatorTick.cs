/*
 * Draws a tick-style end marker at one point on the dimension line's y = 0 axis. It uses three
 * lines: a short stroke along the line, a perpendicular stroke and a diagonal tick. Their
 * constructor lengths are divided by sceneScale. Scale then replaces the endpoints with sizes
 * derived from widthRatio, using the perpendicular's x as the point position, and finally lets
 * each line apply its own scaling.
 */
using Svg;

namespace MelnoVex
{
    public class SvgDimensionLineTerminatorTick : SvgDimensionLineTerminator
    {
        private readonly SvgCustomLine _svgLineDim;
        private readonly SvgCustomLine _svgLinePerpendicular;
        private readonly SvgCustomLine _svgLineTick;
        /// <summary>
        /// Base tick size. Scale multiplies it by widthRatio, so ratio 40 gives 20, and the
        /// diagonal runs from (x−5, 5) to (x+5, −5).
        /// </summary>
        private readonly float _tickLength = 0.5f;

        public SvgDimensionLineTerminatorTick(SvgScene svgParentScene, Point2D point, DimensionLineSetting dimensionLineSetting, double sceneScale) : base(svgParentScene, dimensionLineSetting, sceneScale)
        {
            var lenght = 10 / sceneScale;
            var lenghtTick = 70 / sceneScale;
            var secondLenghtTick = 70 / sceneScale;
            _svgLineDim = CreateLine(point.X - lenght, 0, point.X + lenght, 0, new SvgClassSettingsLine(dimensionLineSetting.ClassValueLine, dimensionLineSetting.DimensionLinePen.StrokeColor, dimensionLineSetting.DimensionLinePen.StrokeWidth));
            _svgLinePerpendicular = CreateLine(point.X, -lenghtTick, point.X, lenght, new SvgClassSettingsLine(dimensionLineSetting.ClassValueLine, dimensionLineSetting.DimensionLinePen.StrokeColor, dimensionLineSetting.DimensionLinePen.StrokeWidth));
            _svgLineTick = CreateLine(point.X + secondLenghtTick, secondLenghtTick, point.X - secondLenghtTick, -secondLenghtTick, new SvgClassSettingsLine(dimensionLineSetting.ClassValueLine, dimensionLineSetting.DimensionLinePen.StrokeColor, dimensionLineSetting.DimensionLinePen.StrokeWidth));
        }

        public override void Scale(float widthRatio)
        {
            var pointX = (float)_svgLinePerpendicular.StartX;
            var tickLength = widthRatio * _tickLength;
            // The stroke along the line is lengthened from its current ends, while the other two
            // strokes are set directly around the point.
            _svgLineDim.StartX = (float)_svgLineDim.StartX - tickLength / 4;
            _svgLineDim.EndX = (float)_svgLineDim.EndX + tickLength / 4;
            _svgLinePerpendicular.StartY = -tickLength / 2;
            _svgLinePerpendicular.EndY = tickLength / 4;
            _svgLineTick.StartX = pointX - tickLength / 4;
            _svgLineTick.StartY = tickLength / 4;
            _svgLineTick.EndX = pointX + tickLength / 4;
            _svgLineTick.EndY = -tickLength / 4;

            _svgLineDim.Scale(widthRatio);
            _svgLinePerpendicular.Scale(widthRatio);
            _svgLineTick.Scale(widthRatio);
        }
    }
}
