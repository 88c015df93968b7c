/*
 * Contract for a store of NordevanSolid3DEdge entries. It can add an edge and return the stored
 * value, test whether an edge is present, fetch its value, count the entries and list them all.
 * Every call takes the map data it works on.
 */
using GarveNor.CodeContracts;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D
{
    public interface INordevanSolid3DEdgeService
    {
        NordevanSolid3DEdgeDictionaryValue AddWithReturn(NordevanSolid3DEdge data, NordevanSolid3DEdgeMapData mapData);

        bool ContainsKey(NordevanSolid3DEdge data, NordevanSolid3DEdgeMapData mapData);

        NordevanSolid3DEdgeDictionaryValue GetInstanceData(NordevanSolid3DEdge data, NordevanSolid3DEdgeMapData mapData);

        int Count(NordevanSolid3DEdgeMapData mapData);

        IList<NordevanSolid3DEdge> GetAll(NordevanSolid3DEdgeMapData mapData);
    }
}
