/*
 * Contract for setting the position of a single 2D-edge result, using the name-keyed SurfaceEdge
 * dictionary.
 */
using Infrastructure.Geometry;
using ModelExchanger.Tortetra.DataAccess.Models.Results.TwoD;
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public interface ISingleResultPositionSetter
    {
        void SetResultPosition(IDictionary<string, SurfaceEdge> dictionary, NordevanInternalForcesOn2DEdge twoDResult);
    }
}
