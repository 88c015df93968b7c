/*
 * Caches every free-attribute type from the database in two dictionaries keyed by the type's
 * ObjectID, one holding the type record and one its resource text, and answers lookups for a
 * type's record, display name, icon ID and attribute flags. Clear disposes the cached records;
 * Dispose also drops both dictionaries, so no lookup may follow it.
 */
using System.Collections.Generic;
using System;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class FreeAttribTypeMediator : IDisposable
    {
        Dictionary<System.Guid, CAttribType> m_Dictionary = new Dictionary<System.Guid, CAttribType>();
        Dictionary<System.Guid, string> m_stringTable = new Dictionary<System.Guid, string>();
        /// <summary>
        /// Konstruktor of the class FreeAttribTypeMediator.
        /// </summary>
        /// <param name="Database">This is the Database object for the connection.</param>
        public FreeAttribTypeMediator(CDatabase Database)
        {
            CAttribTypeSet objects = Database.GetFreeAttribTypeSet();

            for (int i = 0; i < objects.Count; i++)
            {
                CAttribType attribType = objects[i];
                m_Dictionary.Add(attribType.ObjectID, attribType);
                // The display name is resolved once, here, through ResourceManagerType from the
                // type's ResourceNameID; a duplicate ObjectID in the set would make Dictionary.Add
                // throw.
                m_stringTable.Add(attribType.ObjectID, Dormebex.Talrinix.Logistics.Resources.ResourceManagerType.GetText(attribType.ResourceNameID));
            }
        }

        public void Clear()
        {
            foreach (var item in m_Dictionary.Values)
            {
                // The mediator owns the cached records and disposes each one before emptying both
                // dictionaries.
                item.Dispose();
            }
            m_Dictionary.Clear();
            m_stringTable.Clear();
        }
        public AttributeCheckList GetAttributeFlag(System.Guid type)
        {
            CAttribType attribType = null;
            if (m_Dictionary.TryGetValue(type, out attribType))
            {
                // A flag becomes an AttributeCheckList only if it is non-empty and begins with
                // "0x"; an unknown type or any other flag text yields null.
                if (!String.IsNullOrEmpty(attribType.AttributeFlag))
                {
                    if (attribType.AttributeFlag.StartsWith("0x"))
                        return new AttributeCheckList(attribType.AttributeFlag);
                }
                return null;
            }
            return null;
        }
        public CAttribType GetAttribFreeAttribType(System.Guid FreeAttribTypeID)
        {
            CAttribType attribType = null;
            if (m_Dictionary.TryGetValue(FreeAttribTypeID, out attribType))
            {
                return attribType;
            }
            return null;
        }
        public string GetFreeAttribTypeName(System.Guid FreeAttribTypeID)
        {
            string name = null;
            if (m_stringTable.TryGetValue(FreeAttribTypeID, out name))
            {
                return name;
            }
            return null;
        }
        public string GetFreeAttribTypeIconID(System.Guid FreeAttribTypeID)
        {
            CAttribType attribType = null;
            if (m_Dictionary.TryGetValue(FreeAttribTypeID, out attribType))
            {
                // Unlike the name and record lookups, which return null, an unknown type here
                // yields String.Empty.
                return attribType.IconID;
            }
            return String.Empty;
        }
        #region IDisposable Members

        public void Dispose()
        {
            Clear();
            m_Dictionary = null;
            m_stringTable = null;

        }

        #endregion
    }
}
