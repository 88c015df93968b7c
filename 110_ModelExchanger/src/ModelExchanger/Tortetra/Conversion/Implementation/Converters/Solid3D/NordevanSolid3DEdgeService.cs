using GarveNor.CodeContracts;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;
using System.Collections.Generic;
namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D
{
    /// <summary>
    /// Service which provide methods around <see cref="NordevanSolid3DEdge"/>
    /// </summary>
    public class NordevanSolid3DEdgeService : INordevanSolid3DEdgeService
    {
        /// <summary>
        /// Add data to map and return <see cref="NordevanSolid3DEdgeDictionaryValue"/> which containing key to store datastructure later in planes.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="mapData"></param>
        /// <returns></returns>
        public NordevanSolid3DEdgeDictionaryValue AddWithReturn(NordevanSolid3DEdge data, NordevanSolid3DEdgeMapData mapData)
        {
            Guard.IsNotNull(data, nameof(data));
            Guard.IsNotNull(mapData, nameof(mapData));

            // An edge already in the map returns its existing entry, so repeated edges share one
            // index rather than being added twice.
            NordevanSolid3DEdgeDictionaryValue foundType = GetInstanceData(data, mapData);

            if (foundType != null)
            {
                return foundType;
            }
            else
            {
                // KeysInOrder is appended before Add, so mapData.Count still holds the old size
                // and the new edge's index equals its position in KeysInOrder. The first edge gets
                // 0, the third gets 2.
                mapData.KeysInOrder.Add(data);
                NordevanSolid3DEdgeDictionaryValue newDictionaryValue = new NordevanSolid3DEdgeDictionaryValue(data, mapData.Count);
                mapData.Add(data, newDictionaryValue);
                return newDictionaryValue;
            }
        }

        /// <inheritdoc cref="INordevanSolid3DEdgeService.ContainsKey(NordevanSolid3DEdge, NordevanSolid3DEdgeMapData)"/>
        public bool ContainsKey(NordevanSolid3DEdge data, NordevanSolid3DEdgeMapData mapData)
        {
            Guard.IsNotNull(data, nameof(data));
            Guard.IsNotNull(mapData, nameof(mapData));

            return mapData.ContainsKey(data);
        }

        /// <inheritdoc cref="INordevanSolid3DEdgeService.GetInstanceData(NordevanSolid3DEdge, NordevanSolid3DEdgeMapData)"/>
        public NordevanSolid3DEdgeDictionaryValue GetInstanceData(NordevanSolid3DEdge data, NordevanSolid3DEdgeMapData mapData)
        {
            Guard.IsNotNull(data, nameof(data));
            Guard.IsNotNull(mapData, nameof(mapData));

            // Lookup goes through the map's own key matching, so how equal edges are found depends
            // on NordevanSolid3DEdge's equality, not on this service.
            if (!this.ContainsKey(data, mapData))
            {
                return null;
            }

            return mapData[data];
        }

        /// <inheritdoc cref="INordevanSolid3DEdgeService.Count(NordevanSolid3DEdgeMapData)"/>
        public int Count(NordevanSolid3DEdgeMapData mapData)
        {
            return mapData.Count;
        }

        /// <inheritdoc cref="INordevanSolid3DEdgeService.GetAll(NordevanSolid3DEdgeMapData)"/>
        public IList<NordevanSolid3DEdge> GetAll(NordevanSolid3DEdgeMapData mapData)
        {
            // The live list is returned, not a copy, so later additions to the same map show up in
            // it.
            return mapData.KeysInOrder;
        }
    }
}
