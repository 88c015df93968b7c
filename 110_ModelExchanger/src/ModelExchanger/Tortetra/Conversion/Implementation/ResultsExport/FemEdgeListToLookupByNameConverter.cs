/*
 * Groups flat 2D edge result rows by name into FemEdge objects, each carrying the row positions as
 * points.
 */
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Geometry;
using ModelExchanger.Tortetra.DataAccess.Models.Results.TwoD;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public sealed class FemEdgeListToLookupByNameConverter : IFemEdgeListToLookupByNameConverter
    {
        /// <summary>
        /// ToLookup keeps names in order of first appearance and rows in input order within a name,
        /// so rows A, B, A give A with two points, then B.
        /// </summary>
        public IReadOnlyList<FemEdge> Convert(IReadOnlyList<NordevanInternalForcesOn2DEdge> edges2DList) =>
            edges2DList.ToLookup(
                item => item.Name,
                item => new Point(item.PosX, item.PosY, item.PosZ))
                .Select(group => new FemEdge(group.Key, group.ToArray()))
                .ToArray();
    }
}
