/*
 * Builds straight line curves between consecutive surface nodes so the outline is closed. Exactly
 * two nodes give a single segment instead of a closed loop.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

public sealed class LineCurvesCreator : ILineCurvesCreator
{
    public IReadOnlyList<Curve<StructuralPointConnection>> Create(IReadOnlyList<StructuralPointConnection> surfaceNodes)
    {
        var curves = new List<Curve<StructuralPointConnection>>(surfaceNodes.Count);
        // With two nodes a closing segment would only repeat the first one backwards, so one curve
        // is made. For any other count, one curve is made per node: three nodes A, B, C give A-B,
        // B-C and C-A, and an empty list gives none.
        var numberOfCurves = surfaceNodes.Count == 2 ? 1 : surfaceNodes.Count;

        for (var nodeIndex = 0; nodeIndex < numberOfCurves; nodeIndex++)
        {
            CreateCurve(surfaceNodes, nodeIndex, curves);
        }

        return curves;
    }

    private static void CreateCurve(IReadOnlyList<StructuralPointConnection> surfaceNodes, int nodeIndex, IList<Curve<StructuralPointConnection>> curves)
    {
        var nodeStart = nodeIndex;
        // The last node wraps around to index 0, which closes the outline back to the first node.
        var nodeEnd = nodeIndex + 1 < surfaceNodes.Count ? nodeIndex + 1 : 0;

        var curve = new Curve<StructuralPointConnection>(CurveGeometricalShape.Line,
            new[] { surfaceNodes[nodeStart], surfaceNodes[nodeEnd] });

        curves.Add(curve);
    }
}
