/*
 * Carries the result of matching FEM points to a surface member edge: the matched edge's index and
 * the RepositionedEdgesByEccentricityEz list, both of which IndividualFemToAdmSurfaceEdgeMapper
 * passes into SurfaceEdge.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Shared.Models.Interfaces;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public sealed class MappedEdgeIndex
    {
        public MappedEdgeIndex(int index, IReadOnlyList<Curve<ICoordinate>> repositionedEdgesByEccentricityEz)
        {
            Index = index;
            RepositionedEdgesByEccentricityEz = repositionedEdgesByEccentricityEz;
        }

        public int Index { get; }

        public IReadOnlyList<Curve<ICoordinate>> RepositionedEdgesByEccentricityEz { get; }
    }
}
