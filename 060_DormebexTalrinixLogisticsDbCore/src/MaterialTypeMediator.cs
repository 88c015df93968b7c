/*
 * Maps material type IDs to their attribute type objects and to display names, filled either from
 * the database or from dictionaries the caller supplies. Both dictionaries share the same keys,
 * and lookups of unknown IDs return null or an empty string instead of throwing.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using Dormebex.Talrinix.Logistics.Resources;
    using System;
    using System.Collections.Generic;

    public class MaterialTypeMediator : IDisposable
    {
        private Dictionary<Guid, CAttribType> m_Dictionary = new Dictionary<Guid, CAttribType>();
        private Dictionary<Guid, String> m_stringTable = new Dictionary<Guid, String>();

        public MaterialTypeMediator(Dictionary<Guid, CAttribType> dict, Dictionary<Guid, String> str)
        {
            // The caller's dictionaries are used as they are, so Clear and Dispose later dispose
            // their CAttribType objects and empty them for the caller too.
            this.m_Dictionary = dict;
            this.m_stringTable = str;
        }

        public MaterialTypeMediator(CDatabase Database)
        {
            CAttribTypeSet materialattribsets = Database.GetMaterialAttribTypeSet();
            for (int i = 0; i < materialattribsets.Count; i++)
            {
                CAttribType materialattribtype = materialattribsets[i];
                m_Dictionary.Add(materialattribtype.ObjectID, materialattribtype);
                // The display name is the resource text for the type's ResourceNameID; a type ID
                // that appears twice in the set makes Dictionary.Add throw.
                m_stringTable.Add(materialattribtype.ObjectID, ResourceManagerType.GetText(materialattribtype.ResourceNameID));
            }
        }

        public void Clear()
        {
            foreach (CAttribType type in m_Dictionary.Values)
            {
                // Disposes every held CAttribType, so references handed out by
                // GetAttribMaterialType must not be used after Clear.
                type.Dispose();
            }
            m_Dictionary.Clear();
            m_stringTable.Clear();
        }

        public CAttribType GetAttribMaterialType(Guid MaterialTypeID)
        {
            CAttribType result = null;
            if (m_Dictionary.TryGetValue(MaterialTypeID, out result))
            {
                return result;
            }
            else
            {
                return null;
            }
        }

        public String GetMaterialTypeName(Guid MaterialTypeID)
        {
            String s = null;
            if (m_stringTable.TryGetValue(MaterialTypeID, out s))
            {
                return s;
            }
            else
            {
                return null;
            }
        }

        public String GetMaterialTypeIconID(Guid MaterialTypeID)
        {
            CAttribType type = null;
            if (m_Dictionary.TryGetValue(MaterialTypeID, out type))
            {
                return type.IconID;
            }

            // Unknown IDs give an empty string here, unlike the other two lookups, which give
            // null.
            return String.Empty;
        }

        public void Dispose()
        {
            // After Dispose both fields are null, so every later call on this instance throws.
            this.Clear();
            this.m_Dictionary = null;
            this.m_stringTable = null;
        }
    }
}
