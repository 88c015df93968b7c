/*
 * Maps ApiGuid unique ids of model items to the integer ids used inside named data containers.
 * UniqueIdDictionary is a Guid-to-int table that can be filled from a JSON array of id1/id2 pairs.
 * UniqueIdMappingTables keeps one such table per container, fetching it lazily from the service
 * wrapper on the first lookup and reusing it afterwards. SetServiceWrapper must be called before
 * any Find method, and it drops every cached table so that later lookups fetch fresh ones. A
 * missing table or a missing id is logged through the wrapper and reported as -1.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.IO;

namespace TORTETRA.OpenAPI
{
    internal class UniqueIdDictionary
    {
        private Dictionary<Guid, int> table = new Dictionary<Guid, int>();

        public UniqueIdDictionary() { }

        public UniqueIdDictionary(string filename)
        {
            ReadDictionaryFromFile(filename);
        }

        /// <summary>
        /// Returns false, with id set to 0, when the Guid is not in the table.
        /// </summary>
        public bool GetID(Guid uniqueId, out int id)
        {
            return table.TryGetValue(uniqueId, out id);
        }

        private void ReadDictionaryFromFile(string filename)
        {
            table.Clear();

            using (var sr = new StreamReader(filename))
            {
                var json = sr.ReadToEnd();
                // For input [{"id1": "<guid>", "id2": 5}], the table ends up with that Guid mapped
                // to 5.
                var list = JsonConvert.DeserializeObject<List<JSItem>>(json);
                foreach (var item in list)
                {
                    // Add throws on a repeated id1, so a file containing a duplicate Guid fails to
                    // load.
                    table.Add(item.id1, item.id2);
                }
            }
        }

        /// <summary>
        /// The property names must match the keys used in the JSON items.
        /// </summary>
        private class JSItem
        {
            public Guid id1 { get; set; }
            public int id2 { get; set; }
        };
    }

    internal class UniqueIdMappingTables
    {
        private AdmToAdmServiceWrapper ServiceWrapper;
        private UniqueIdDictionary LoadCaseDictionary;
        private UniqueIdDictionary CombiDictionary;
        private UniqueIdDictionary ClassDictionary;
        private UniqueIdDictionary NonlinearCombiDictionary;
        private UniqueIdDictionary PointSupportPointDictionary;
        private UniqueIdDictionary LineSupportLineDictionary;
        private UniqueIdDictionary LineSupportSurfaceDictionary;

        public UniqueIdMappingTables() { }

        public void SetServiceWrapper(AdmToAdmServiceWrapper wrapper)
        {
            ServiceWrapper = wrapper;
            // The cached tables came from the previous wrapper, so they are dropped here.
            ClearMapping();
        }

        public void ClearMapping()
        {
            LoadCaseDictionary = null;
            CombiDictionary = null;
            ClassDictionary = null;
            NonlinearCombiDictionary = null;
            PointSupportPointDictionary = null;
            LineSupportLineDictionary = null;
            LineSupportSurfaceDictionary = null;
        }

        public int FindLoadCaseDsId(ApiGuid uniqueId)
        {
            return GetDsId(ref LoadCaseDictionary, NordevanContainers.EP_LoadCase, uniqueId);
        }
        public int FindCombinationDsId(ApiGuid uniqueId)
        {
            return GetDsId(ref CombiDictionary, NordevanContainers.EP_LoadCombi, uniqueId);
        }
        public int FindClassDsId(ApiGuid uniqueId)
        {
            return GetDsId(ref ClassDictionary, NordevanContainers.EP_SelectedLC, uniqueId);
        }
        public int FindNonlinearCombinationDsId(ApiGuid uniqueId)
        {
            return GetDsId(ref NonlinearCombiDictionary, NordevanContainers.EP_NonlinearCombination, uniqueId);
        }
        public int FindPointSupportPointDsId(ApiGuid uniqueId)
        {
            return GetDsId(ref PointSupportPointDictionary, NordevanContainers.EP_PointSupportPoint, uniqueId);
        }
        public int FindLineSupportLineDsId(ApiGuid uniqueId)
        {
            return GetDsId(ref LineSupportLineDictionary, NordevanContainers.EP_LineSupportLine, uniqueId);
        }
        public int FindLineSupportSurfaceDsId(ApiGuid uniqueId)
        {
            return GetDsId(ref LineSupportSurfaceDictionary, NordevanContainers.EP_LineSupportSurface, uniqueId);
        }

        /// <summary>
        /// The cache field is passed by ref, so a fetched table is stored back into it. A null
        /// fetch stores nothing, so the next call for that container tries again.
        /// </summary>
        private int GetDsId(ref UniqueIdDictionary dict, Guid container, ApiGuid uniqueId)
        {
            if (dict == null)
            {
                dict = ServiceWrapper.GetMappingTableUniqueID(container);
                if (dict == null)
                {
                    ServiceWrapper.LogError($"Error - GetDsId: null table returned by ServiceWrapper.GetMappingTableUniqueID! Container: {container} ");
                    return -1;
                }
            }

            int dsId;
            if (!dict.GetID((Guid)uniqueId, out dsId))
            {
                ServiceWrapper.LogError($"Error - GetDsId: UniqueId doesn't exist in mapping table - Container: {container} UniqueId: {uniqueId}");
                return -1;
            }
            return dsId;
        }
    }
}
