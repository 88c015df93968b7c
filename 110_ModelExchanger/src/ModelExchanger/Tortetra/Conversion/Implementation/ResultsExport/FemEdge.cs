/*
 * Holds one FEM edge's name and its result points, as grouped by
 * FemEdgeListToLookupByNameConverter and passed to the edge matchers.
 */
using System.Collections.Generic;
using Infrastructure.Geometry;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public sealed class FemEdge
    {
        public FemEdge(string name, IReadOnlyList<Point> points)
        {
            Name = name;
            Points = points;
        }

        public string Name { get; }

        public IReadOnlyList<Point> Points { get; }
    }
}
