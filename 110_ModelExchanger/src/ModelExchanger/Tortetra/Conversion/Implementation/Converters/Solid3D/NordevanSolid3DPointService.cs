using GarveNor.CodeContracts;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D
{
    /// <summary>
    /// Service which provide methods around <see cref="NordevanSolid3DPoint"/>
    /// </summary>
    public class NordevanSolid3DPointService : INordevanSolid3DPointService
    {
        /// <summary>
        /// Add data to map and return <see cref="NordevanSolid3DPointDictionaryValue"/> which containing key to store datastructure later in edge.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="mapData"></param>
        /// <returns></returns>
        public NordevanSolid3DPointDictionaryValue AddWithReturn(NordevanSolid3DPoint data, NordevanSolid3DPointMapData mapData)
        {
            Guard.IsNotNull(data, nameof(data));
            Guard.IsNotNull(mapData, nameof(mapData));

            // A point that is already known returns its first entry, which gives one shared index
            // for every repeat of the same point.
            NordevanSolid3DPointDictionaryValue foundType = GetInstanceData(data, mapData);

            if (foundType != null)
            {
                return foundType;
            }
            else
            {
                // The key goes into KeysInOrder before Add, so Count is read before the map grows
                // and the index is zero-based and matches the list position. Two new points get 0
                // and then 1.
                mapData.KeysInOrder.Add(data);
                NordevanSolid3DPointDictionaryValue newDictionaryValue = new NordevanSolid3DPointDictionaryValue(data, mapData.Count);
                mapData.Add(data, newDictionaryValue);
                // The point records its own index so that edges holding it carry the position it
                // will have in the output vertex list.
                newDictionaryValue.Point.Index = newDictionaryValue.Index;
                return newDictionaryValue;
            }
        }
        /// <summary>
        /// Returs true if this instance of <see cref="NordevanSolid3DPoint"/> is known by this service.
        /// </summary>
        /// <param name="mapData"></param>
        /// <param name="data"></param>
        public bool ContainsKey(NordevanSolid3DPoint data, NordevanSolid3DPointMapData mapData)
        {
            Guard.IsNotNull(data, nameof(data));
            Guard.IsNotNull(mapData, nameof(mapData));

            return mapData.ContainsKey(data);
        }

        /// <summary>
        /// Returns <see cref="NordevanSolid3DPointDictionaryValue"/> for given instance of <see cref="NordevanSolid3DPoint"/> if available, else null.
        /// </summary>
        /// <param name="mapData"></param>
        /// <param name="data"></param>
        public NordevanSolid3DPointDictionaryValue GetInstanceData(NordevanSolid3DPoint data, NordevanSolid3DPointMapData mapData)
        {
            Guard.IsNotNull(data, nameof(data));
            Guard.IsNotNull(mapData, nameof(mapData));

            if (!this.ContainsKey(data, mapData))
            {
                return null;
            }

            return mapData[data];
        }

        /// <summary>
        /// Returns count of known <see cref="NordevanSolid3DPoint"/> which added to this service.
        /// </summary>
        /// <param name="mapData"></param>
        public int Count(NordevanSolid3DPointMapData mapData)
        {
            return mapData.Count;
        }

        /// <summary>
        /// Get a List of all added Keys in order they were added
        /// </summary>
        /// <param name="mapData"></param>
        public IList<NordevanSolid3DPoint> GetAll(NordevanSolid3DPointMapData mapData)
        {
            // This is the live list in insertion order, and its positions are the indexes handed
            // out by AddWithReturn.
            return mapData.KeysInOrder;
        }

        /// <inheritdoc cref="INordevanSolid3DPointService.PreparePointMap(IList{NordevanSolid3DPoint})"></inheritdoc>
        public NordevanSolid3DPointMapData PreparePointMap(IList<NordevanSolid3DPoint> vertices)
        {
            NordevanSolid3DPointMapData pointMap = new NordevanSolid3DPointMapData();

            // Vertices are added in list order, so a duplicate vertex takes the index of its first
            // occurrence and later indexes do not shift.
            foreach (NordevanSolid3DPoint vertex in vertices)
            {
                this.AddWithReturn(vertex, pointMap);
            }

            return pointMap;
        }
    }
}
