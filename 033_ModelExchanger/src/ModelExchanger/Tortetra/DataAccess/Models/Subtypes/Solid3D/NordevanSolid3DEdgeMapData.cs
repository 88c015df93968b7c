/*
 * Dictionary from edges to indexed values, built with the edge key comparer so an edge and its
 * reverse share a key. KeysInOrder is a separate list that adding to the dictionary does not
 * update.
 */
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    using GarveNor.CodeContracts;

    public class NordevanSolid3DEdgeMapData : Dictionary<NordevanSolid3DEdge, NordevanSolid3DEdgeDictionaryValue>
    {
        public IList<NordevanSolid3DEdge> KeysInOrder
        {
            get => keysInOrder;
            set => keysInOrder = value.IsNotNull("NO null");
        }

        private IList<NordevanSolid3DEdge> keysInOrder = new List<NordevanSolid3DEdge>();

        public NordevanSolid3DEdgeMapData() : base(new NordevanSolid3DEdgeKeyComparer())
        {
        }
    }
}
