/*
 * Contract that adds one FemEdge's entries to the caller's name-keyed SurfaceEdge dictionary.
 */
using System.Collections.Generic;
using GarveNor.Mappers;
using ModelExchanger.AnalysisDataModel.StructuralElements;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public interface IIndividualFemToAdmSurfaceEdgeMapper
    {
        void Map(FemEdge femEdge, IReferenceDictionary referenceDictionary, IDictionary<string, SurfaceEdge> dictionary);
    }
}
