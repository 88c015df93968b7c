/*
 * Contract for setting positions on 2D-edge results, using the name-keyed SurfaceEdge dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.Tortetra.DataAccess.Models.Results.TwoD;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public interface IMultipleResultPositionSetter
    {
        void SetPositions( IReadOnlyList<NordevanInternalForcesOn2DEdge> only2DEdges, IDictionary<string, SurfaceEdge> dictionary);
    }
}
