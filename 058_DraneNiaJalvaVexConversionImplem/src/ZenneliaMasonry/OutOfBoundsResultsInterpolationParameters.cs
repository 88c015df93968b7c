/*
 * Groups an original edge, a new edge's start and end points, and that edge's internal-force
 * results into one immutable record value.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Results;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using Infrastructure.Geometry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

public sealed record OutOfBoundsResultsInterpolationParameters(
    Curve<StructuralPointConnection> OriginalEdge,
    Point NewEdgeStartPoint,
    Point NewEdgeEndPoint,
    IReadOnlyList<ResultAnalysis2DInternalForces> ResultsForEdge);
