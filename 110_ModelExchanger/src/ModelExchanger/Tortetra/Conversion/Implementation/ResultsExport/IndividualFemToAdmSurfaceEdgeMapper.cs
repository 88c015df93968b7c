/*
 * Maps one FEM edge onto an edge of a surface member. The member name is derived from the FEM edge
 * name, and the StructuralSurfaceMember is fetched from the reference dictionary. The edge mapping
 * service then finds which of the member's edges the FEM points belong to.
 */
using System.Collections.Generic;
using GarveNor.Mappers;
using ModelExchanger.AnalysisDataModel.StructuralElements;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public sealed class IndividualFemToAdmSurfaceEdgeMapper : IIndividualFemToAdmSurfaceEdgeMapper
    {
        private readonly ISurfaceEdgeMappingService edgeMappingService;
        private readonly IMember2DNameExtractionService nameExtractionService;

        public IndividualFemToAdmSurfaceEdgeMapper(ISurfaceEdgeMappingService edgeMappingService, IMember2DNameExtractionService nameExtractionService)
        {
            this.edgeMappingService = edgeMappingService;
            this.nameExtractionService = nameExtractionService;
        }

        public void Map(FemEdge femEdge, IReferenceDictionary referenceDictionary, IDictionary<string, SurfaceEdge> dictionary)
        {
            // A name like "S1 /2" gives "S1", and a name with no slash makes Substring throw.
            string name = nameExtractionService.ExtractMember2DName(femEdge.Name);
            var member2D = referenceDictionary.GetReferenceObject<StructuralSurfaceMember>(name);

            MappedEdgeIndex edgeIndex = edgeMappingService.GetMappedEdgeIndexOfSameEdge(member2D, femEdge.Points);

            // A null index means no edge matched, and the FEM edge is left out; IDictionary.Add
            // throws ArgumentException if the key is already present.
            if (edgeIndex != null)
            {
                dictionary.Add(femEdge.Name, new SurfaceEdge(edgeIndex.Index, member2D, edgeIndex.RepositionedEdgesByEccentricityEz));
            }
        }
    }
}
