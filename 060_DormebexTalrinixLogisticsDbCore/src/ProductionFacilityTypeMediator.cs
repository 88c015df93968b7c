/*
 * Caches production facility types, loaded once in the constructor, together with each type's
 * localized name looked up through ResourceManagerType. Lookups by type ID return the cached type,
 * its name, its icon ID or an attribute checklist built from its flag string. Clear disposes the
 * cached types and empties both tables. Dispose also drops the tables, so the instance cannot be
 * used afterwards.
 */
using System;
using System.Collections.Generic;
using Dormebex.Talrinix.Logistics.Resources;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// This class organizes the cached ProductionFacility types
    /// </summary>
    public class ProductionFacilityTypeMediator : IDisposable
    {
        /// <summary>
        /// key: ProductionFacilityType ID, value: AttribType
        /// </summary>
        private Dictionary<Guid, CAttribType> m_Dictionary = new Dictionary<Guid, CAttribType>();

        /// <summary>
        /// Maps a type ID to its localized name. It is filled alongside m_Dictionary, so both hold
        /// the same keys.
        /// </summary>
        private Dictionary<Guid, String> m_stringTable = new Dictionary<Guid, String>();
		
        public ProductionFacilityTypeMediator(CDatabase Database)
        {
            CAttribTypeSet AttribTypeSet = Database.GetProductionFacilityAttribTypeSet();
            // Add throws on a repeated type ID, so a type set with duplicates stops construction.
            for (Int32 i = 0; i < AttribTypeSet.Count; i++)
            {
                CAttribType attribType = AttribTypeSet[i];
                m_Dictionary.Add(attribType.ObjectID, attribType);
                m_stringTable.Add(attribType.ObjectID, ResourceManagerType.GetText(attribType.ResourceNameID));
            }
        }

        /// <summary>
        /// Clears the Cache
        /// </summary>
        public void Clear()
        {
            // Types handed out earlier by the lookups are disposed here as well.
            foreach (CAttribType attribType in m_Dictionary.Values)
            {
                attribType.Dispose();
            }
            m_Dictionary.Clear();
            m_stringTable.Clear();
        }

        public AttributeCheckList GetAttributeFlag(Guid type)
        {
            CAttribType attribType = null;
            if (m_Dictionary.TryGetValue(type, out attribType))
            {
                // A checklist is built only from a flag that begins with 0x, such as 0x1F. A flag
                // like 1F, an empty flag or an unknown type gives null.
                if (!string.IsNullOrEmpty(attribType.AttributeFlag)
                    && attribType.AttributeFlag.StartsWith("0x"))
                    return new AttributeCheckList(attribType.AttributeFlag);
                return null;
            }
            return null;
        }

        public CAttribType GetAttribProductionFacilityType(Guid productionFacilityTypeID)
        {
            CAttribType attribType = null;
            if (m_Dictionary.TryGetValue(productionFacilityTypeID, out attribType))
            {
                return attribType;
            }
            return null;
        }

        /// <summary>
        /// Return the Name of a specific ProductionFacilityType by ID
        /// </summary>
        /// <param name="productionFacilityTypeID"></param>
        /// <returns></returns>
        public String GetProductionFacilityTypeName(Guid productionFacilityTypeID)
        {
            string typeName = null;
            if (m_stringTable.TryGetValue(productionFacilityTypeID, out typeName))
            {
                return typeName;
            }
            return null;
        }

        /// <summary>
        /// Unlike the name lookup, an unknown type gives an empty string rather than null.
        /// </summary>
        public String GetProductionFacilityTypeIconID(Guid productionFacilityTypeID)
        {
            CAttribType attribType = null;
            if (m_Dictionary.TryGetValue(productionFacilityTypeID, out attribType))
            {
                return attribType.IconID;
            }
            return String.Empty;
        }

        #region IDisposable Members

        /// <summary>
        /// After Clear, the fields are set to null, so any later lookup or a second Clear throws
        /// NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            Clear();
            m_Dictionary = null;
            m_stringTable = null;
        }

        #endregion
    }
}
