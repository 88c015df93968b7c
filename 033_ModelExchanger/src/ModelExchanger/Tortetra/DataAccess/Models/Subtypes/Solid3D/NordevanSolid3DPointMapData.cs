/*
 * Dictionary from points to indexed values, built with the point key comparer so keys match by the
 * point's own equality. KeysInOrder is a separate list that adding to the dictionary does not
 * update.
 */
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    using GarveNor.CodeContracts;

    public class NordevanSolid3DPointMapData : Dictionary<NordevanSolid3DPoint, NordevanSolid3DPointDictionaryValue>
    {
        public IList<NordevanSolid3DPoint> KeysInOrder
        {
            get => keysInOrder;
            set => keysInOrder = value.IsNotNull("NO null");
        }

        private IList<NordevanSolid3DPoint> keysInOrder = new List<NordevanSolid3DPoint>();

        public NordevanSolid3DPointMapData() : base(new NordevanSolid3DPointKeyComparer())
        {
        }
    }
}
