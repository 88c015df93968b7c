using GarveNor.CodeContracts;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D
{
    /// <summary>
    /// Service around points of <see cref="ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D.NordevanSolid3DEdge"/>
    /// </summary>
    public class Solid3DEdgeIndexService
    {
        /// <summary>
        /// The dictionary only gives fast membership tests, and Add throws when an index repeats,
        /// so an edge whose two ends map to the same point fails here.
        /// </summary>
        private Dictionary<int, int> map = new Dictionary<int, int>();
        private IList<int> list = new List<int>();

        /// <summary>
        /// Initialize <see cref="Solid3DEdgeIndexService"/> with at least 2 indexes. Indexes are kept in adding order.
        /// </summary>
        /// <param name="indexes"></param>
        /// <exception cref="System.ArgumentNullException"/>
        /// <exception cref="System.ArgumentException"/>
        public Solid3DEdgeIndexService(IList<int> indexes)
        {
            Guard.IsNotNull(indexes, nameof(indexes));
            // An edge needs two ends. GetFirst and GetLast rely on this guard, because First and
            // Last would throw on an empty list.
            Guard.HasAtLeastNElements(indexes, 2, nameof(indexes));

            foreach (int index in indexes)
            {
                this.AddIndex(index);
            }
        }

        private void AddIndex(int index)
        {
            this.list.Add(index);
            this.map.Add(index, index);
        }

        /// <summary>
        /// First index which was added
        /// </summary>
        public int GetFirst()
        {
            return this.list.First();
        }

        /// <summary>
        /// Last index which was added
        /// </summary>
        public int GetLast()
        {
            return this.list.Last();
        }

        public bool ContainsKey(int index)
        {
            return this.map.ContainsKey(index);
        }
    }
}
