/*
 * Shapes a curve segment can take, from lines and arcs to Bézier curves and splines; Line is 0, so
 * default(CurveGeometricalShape) is Line.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum CurveGeometricalShape
    {
        Line,
        Arc,
        CircularArcZ1Z3Z4,
        GSLine,
        GSQuadraticBezier,
        GSCubicBezier,
        GSCubicBSpline,
        GSArc,
        GSArcOneAngleCenter,
        GSArcOneAngleEndpoints,
        GSSpline,
        Arc3Points,
        CircleCenterPoint,
        CircleEnclosingPoints,
        SplineInternalPoints,
        SplineControlPoints,
        SplineByContinualTangent
    }
}
