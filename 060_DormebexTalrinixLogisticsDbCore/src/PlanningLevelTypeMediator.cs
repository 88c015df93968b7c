/*
 * Caches the database's planning level types by ObjectID, together with their localized names from
 * ResourceManagerType, so lookups by ID need no further queries. The cache owns the CAttribType
 * objects: Clear disposes them and empties both tables. Dispose also sets both tables to null, so
 * the instance cannot be used afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Windows.Forms;

using Dormebex.Talrinix.Logistics.DbTools;
using Microsoft.SqlServer.Types;
using Dormebex.Talrinix.Logistics.Resources;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class PlanningLevelTypeMediator : IDisposable
	{
        public PlanningLevelTypeMediator(CDatabase Database)
        {
            CAttribTypeSet pSet = Database.GetPlanningLevelTypeSet();
            
            for (int i = 0; i < pSet.Count; i++)
            {
                // An entry that is not a CAttribType becomes null and fails when ObjectID is read.
                // A repeated ObjectID makes Dictionary.Add throw.
                CAttribType tmp = pSet[i] as CAttribType;

                m_Dictionary.Add(tmp.ObjectID, tmp);
                m_stringTable.Add(tmp.ObjectID, ResourceManagerType.GetText(tmp.ResourceNameID));
            }
        }

        public void Clear()
        {
            foreach (CAttribType pTmp in m_Dictionary.Values)
            {
                pTmp.Dispose();
            }

            m_Dictionary.Clear();
            m_stringTable.Clear();
        }

        /// <summary>
        /// Returns a checklist only for a known type whose flag text starts with '0x'. Unknown
        /// types and any other flag text yield null.
        /// </summary>
        public AttributeCheckList GetAttributeFlag(Guid type)
        {
            CAttribType type_res = null;
            if (m_Dictionary.TryGetValue(type, out type_res))
            {
                if (!String.IsNullOrEmpty(type_res.AttributeFlag) && type_res.AttributeFlag.StartsWith("0x"))
                    return new AttributeCheckList(type_res.AttributeFlag);
                else
                    return null;
            }
            
            return null;
        }

        public CAttribType GetAttribPlanningLevelType(Guid PlanningLevelTypeID)
        {
            CAttribType res = null;
            if (m_Dictionary.TryGetValue(PlanningLevelTypeID, out res))
            {
                return res;
            }

            return null;
        }

        public string GetPlanningLevelTypeName(Guid PlanningLevelTypeID)
        {
            string res = null;
            if (m_stringTable.TryGetValue(PlanningLevelTypeID, out res))
            {
                return res;
            }

            return null;
        }
        /// <summary>
        /// Unknown IDs give an empty string here, whereas the other lookups return null.
        /// </summary>
        public string GetPlanningLevelTypeIconID(Guid PlanningLevelTypeID)
        {
            CAttribType type_res = null;
            if (m_Dictionary.TryGetValue(PlanningLevelTypeID, out type_res))
            {
                return type_res.IconID;
            }
            return string.Empty;
        }

        /// <summary>
        /// These dictionaries are initialized before the constructor body runs, even though they
        /// are declared below it.
        /// </summary>
        private Dictionary<Guid, CAttribType> m_Dictionary = new Dictionary<Guid, CAttribType>();
        private Dictionary<Guid, string> m_stringTable = new Dictionary<Guid, string>();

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
