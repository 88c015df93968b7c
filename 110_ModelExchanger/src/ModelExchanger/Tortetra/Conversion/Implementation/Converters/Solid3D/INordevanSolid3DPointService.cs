/*
 * Contract for a store of NordevanSolid3DPoint entries. It offers the same add, lookup, count and
 * listing operations as the edge store, each taking map data. PreparePointMap builds, from a list
 * of vertices, the kind of map data that the other members take.
 */
using GarveNor.CodeContracts;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D
{
    public interface INordevanSolid3DPointService
    {
        NordevanSolid3DPointDictionaryValue AddWithReturn(NordevanSolid3DPoint data, NordevanSolid3DPointMapData mapData);

        bool ContainsKey(NordevanSolid3DPoint data, NordevanSolid3DPointMapData mapData);

        NordevanSolid3DPointDictionaryValue GetInstanceData(NordevanSolid3DPoint data, NordevanSolid3DPointMapData mapData);

        int Count(NordevanSolid3DPointMapData mapData);

        IList<NordevanSolid3DPoint> GetAll(NordevanSolid3DPointMapData mapData);

        NordevanSolid3DPointMapData PreparePointMap(IList<NordevanSolid3DPoint> vertices);
    }
}
