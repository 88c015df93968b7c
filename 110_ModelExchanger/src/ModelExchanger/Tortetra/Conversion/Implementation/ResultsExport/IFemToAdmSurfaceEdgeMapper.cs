/*
 * Contract that fills the caller's name-keyed SurfaceEdge dictionary from 2D-edge results, using
 * the reference dictionary.
 */
using System.Collections.Generic;
using GarveNor.Mappers;
using ModelExchanger.Tortetra.DataAccess.Models.Results.TwoD;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public interface IFemToAdmSurfaceEdgeMapper
    {
        void Map( IReadOnlyList<NordevanInternalForcesOn2DEdge> edges2DList, IReferenceDictionary referenceDictionary, IDictionary<string, SurfaceEdge> dictionary);
    }
}
