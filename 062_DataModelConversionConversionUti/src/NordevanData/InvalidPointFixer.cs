/*
 * Collects data-server items grouped by unique id, then marks for deletion every item except those
 * whose specific data is point data reporting back references. Call Add for each item first, then
 * PreperaDataForDelete, and only then read IsEmpty or DataForDelete.
 */
using DraneNia.JalvaVex.Conversion.Models.NordevanData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataModelConversion.ConversionUtils.NordevanData
{
    public class InvalidPointFixer
    {
        private readonly IDictionary<Guid, IList<NordevanDataServerItem>> data = new Dictionary<Guid, IList<NordevanDataServerItem>>();
        public IList<NordevanDataServerItem> DataForDelete { get; } = new List<NordevanDataServerItem>();

        public bool IsEmpty()
        {
            // Reflects only the prepared list, so it stays true after Add until
            // PreperaDataForDelete runs.
            return !DataForDelete.Any();
        }

        public void Add(NordevanDataServerItem item)
        {
            if (item == null)
            {
                return;
            }
            if (!data.ContainsKey(item.UniqueId))
            {
                data.Add(item.UniqueId, new List<NordevanDataServerItem>());
            }
            data[item.UniqueId].Add(item);
        }

        public void PreperaDataForDelete() {
            foreach(var item in data) {
                var items = item.Value;
                if(!items.Any()) {
                    continue;
                }

                // The list is not cleared first, so each call appends again.
                foreach(var point in items) {                    
                    var specificData = point.SpecificData as NordevanDataServerItemSpecificDataPoint;
                    if(specificData?.HasBackReferences == true) {
                        continue;
                    }
                    DataForDelete.Add(point);
                }
            }
        }
    }
}
