/*
 * Drives the mapping of FEM edges to model edges. Flat 2D edge results are grouped by name, and
 * each group is then mapped on its own. Each successful match is added to the caller's dictionary,
 * keyed by FEM edge name. The dictionary is shared output and is filled in place.
 */
using System.Collections.Generic;
using GarveNor.Mappers;
using ModelExchanger.Tortetra.DataAccess.Models.Results.TwoD;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public sealed class FemToAdmSurfaceEdgeMapper : IFemToAdmSurfaceEdgeMapper
    {
        private readonly IFemEdgeListToLookupByNameConverter toLookupByNameConverter;
        private readonly IIndividualFemToAdmSurfaceEdgeMapper individualFemToAdmSurfaceEdgeMapper;

        public FemToAdmSurfaceEdgeMapper(
            IFemEdgeListToLookupByNameConverter toLookupByNameConverter,
            IIndividualFemToAdmSurfaceEdgeMapper individualFemToAdmSurfaceEdgeMapper)
        {
            this.toLookupByNameConverter = toLookupByNameConverter;
            this.individualFemToAdmSurfaceEdgeMapper = individualFemToAdmSurfaceEdgeMapper;
        }

        public void Map(
            IReadOnlyList<NordevanInternalForcesOn2DEdge> edges2DList,
            IReferenceDictionary referenceDictionary,
            IDictionary<string, SurfaceEdge> dictionary)
        {
            // Grouping first means each FEM edge name is mapped once, with all of its points
            // together.
            IReadOnlyList<FemEdge> lookup = toLookupByNameConverter.Convert(edges2DList);

            foreach (FemEdge femEdge in lookup)
            {
                // Unmatched edges add nothing, so the dictionary may end up with fewer entries
                // than the lookup.
                individualFemToAdmSurfaceEdgeMapper.Map(femEdge, referenceDictionary, dictionary);
            }
        }
    }
}
