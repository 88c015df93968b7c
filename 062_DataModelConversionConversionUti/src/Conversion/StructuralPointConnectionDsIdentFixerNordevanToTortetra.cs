/*
 * Collects point connections that were not fixed, in two dictionaries keyed by each connection's
 * own Id: one for the general case and one for the unique-id case. AddNotFixedNodes merges a
 * fix-info object's two dictionaries into these. On a repeated Id, the entry added first is kept.
 * The Get methods return list copies of the values, and the Are methods report whether either set
 * is non-empty.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelConversion.ConversionUtils.Conversion
{
    public class StructuralPointConnectionDsIdentFixerNordevanToTortetra
    {
        public IDictionary<System.Guid, NordevanStructuralPointConnection> NotFixedPoints { get; private set; } = new Dictionary<System.Guid, NordevanStructuralPointConnection>();
        public IDictionary<System.Guid, NordevanStructuralPointConnection> NotFixedPointsUniqueId { get; private set; } = new Dictionary<System.Guid, NordevanStructuralPointConnection>();
        
        /// <summary>
        /// A null info object is ignored and nothing changes.
        /// </summary>
        public void AddNotFixedNodes(StructuralPoinConnectionDsIdentFixInfo structuralPoinConnectionDsIdentFixInfo)
        {
            if (structuralPoinConnectionDsIdentFixInfo == null)
            {
                return;
            }

            this.AddNotFixed(this.NotFixedPoints, structuralPoinConnectionDsIdentFixInfo.NotFixedPoints);
            this.AddNotFixed(this.NotFixedPointsUniqueId, structuralPoinConnectionDsIdentFixInfo.NotFixedPointsUniqueId);
        }

        public List<NordevanStructuralPointConnection> GetNotFixed()
        {
            return this.NotFixedPoints.Values.ToList();
        }

        public List<NordevanStructuralPointConnection> GetNotFixedUniqueId()
        {
            return this.NotFixedPointsUniqueId.Values.ToList();
        }

        /// <summary>
        /// Returns false if either dictionary is null or if any Id was already present. Items added
        /// before the duplicate stay in place, and the merge continues after it.
        /// </summary>
        private bool AddNotFixed(IDictionary<System.Guid, NordevanStructuralPointConnection> actual, IDictionary<System.Guid, NordevanStructuralPointConnection> addition)
        {
            if (actual == null || addition == null)
            {
                return false;
            }

            bool retVal = true;
            foreach (var item in addition.Values)
            {
	            // The key is item.Id, not the key the item has in the addition dictionary.
	            if (actual.ContainsKey(item.Id))
	            {
		            retVal = false;
                    continue;
	            }

                actual.Add(item.Id, item);
            }

            return retVal;
        }

        public bool AreNotFixedPoints()
        {
            // Returns false for an empty dictionary.
            return this.NotFixedPoints?.Any() ?? false;
        }

        public bool AreNotFixedPointsUniqueId()
        {
            return this.NotFixedPointsUniqueId?.Any() ?? false;
        }
    }
}
