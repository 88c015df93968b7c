/*
 * Contract for converting a list of 2D-edge internal force results into a read-only list of
 * FemEdge.
 */
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Geometry;
using ModelExchanger.Tortetra.DataAccess.Models.Results.TwoD;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public interface IFemEdgeListToLookupByNameConverter
    {
        IReadOnlyList<FemEdge> Convert(IReadOnlyList<NordevanInternalForcesOn2DEdge> edges2DList);
    }
}
