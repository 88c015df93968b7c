/*
 * Holds two small data carriers used while drawing. PolygonData pairs the begin and end points of
 * a segment with the value at each end and the lines built from them. DrawDataContainer bundles
 * the target SVG scene, the cross-section and the projection matrix so that drawing steps can
 * share them. Both are filled in the constructor and cannot be replaced from outside.
 */
using Svg;
using System.Collections.Generic;
using System.Text.Json;
using ST = System.Text;
using MelnoVex.Document.Checks;

namespace MelnoVex
{
    #region Supplimentary Classes
    /// <summary>
    /// Stores data needed to get line and arrow points for polygons
    /// </summary>
    internal class PolygonData
    {
        #region Constructors
        public PolygonData(Point2D beginPoint, Point2D endPoint, double beginValue, double endValue, List<Line2D> valueLines, List<Line2D> endLines)
        {
            BeginPoint = beginPoint;
            EndPoint = endPoint;
            BeginValue = beginValue;
            EndValue = endValue;
            // The lists are stored by reference, not copied, so changes the caller makes to them
            // later show through ValueLines and EndLines.
            ValueLines = valueLines;
            EndLines = endLines;
        }
        #endregion

        #region Properties
        public Point2D BeginPoint { get; private set; }
        public Point2D EndPoint { get; private set; }
        public double BeginValue { get; private set; }
        public double EndValue { get; private set; }
        public List<Line2D> ValueLines { get; private set; }
        public List<Line2D> EndLines { get; private set; }
        #endregion
    }

    /// <summary>
    /// Stores data with which drawings data is painted on scene
    /// </summary>
    internal class DrawDataContainer
    {
        #region Constructor
        public DrawDataContainer(SvgScene svgScene, ReinforcedCrossSectionVM reinforcedCrossSectionVM, MatrixIZO matrix)
        {
            SvgScene = svgScene;
            ReinforcedCrossSectionVM = reinforcedCrossSectionVM;
            // The same MatrixIZO instance the caller passed is kept, so every drawing step using
            // this container projects with one shared transformation.
            Matrix = matrix;
        }
        #endregion

        #region Properties
        public SvgScene SvgScene { get; private set; }
        public ReinforcedCrossSectionVM ReinforcedCrossSectionVM { get; private set; }
        public MatrixIZO Matrix { get; private set; }
        #endregion Properties
    }
    #endregion Classes
}
