/*
 * Loads the attribute types and formats for one object name, keys them by ObjectID and answers
 * lookups of names, icons, flags, formats and hierarchy children. The constructor fills three
 * tables: types, formats, and texts resolved through ResourceManagerType from each type's
 * ResourceNameID. Name, icon and flag lookups read these tables, while the hierarchy and topology
 * queries read the rows of the type set's first DataTable directly. GetAttribFormat adds a default
 * format for an unknown ID, and SaveObjects then decides for each held format whether to update
 * it, delete it or skip it.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Linq;
using Dormebex.Talrinix.Logistics.Resources;
using Microsoft.SqlServer.Types;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class AttribTypeMediator: IDisposable
	{
		/// <summary>
		/// Source sets from the database; after construction, the type set's first DataTable is
		/// queried again by the hierarchy and topology methods.
		/// </summary>
		private CAttribTypeSet			m_AttribTypeSet;
		private CAttribFormatSet		m_AttribFormatSet;
		private CDatabase				m_databasee;
		private Dictionary<Guid,CAttribType> m_Dictionary = new Dictionary<Guid, CAttribType>();
		private Dictionary<Guid, CAttribFormat> m_Format = new Dictionary<Guid, CAttribFormat>();
		private Dictionary<Guid, string> m_stringTable = new Dictionary<Guid, string>();

		public AttribTypeMediator(CDatabase Database, string ObjectName)
		{
			CAttribType AttribType;
			CAttribFormat AttribFormat; 

			m_databasee = Database;

			m_AttribTypeSet = m_databasee.GetAttribTypeSet(ObjectName);
			for(int nIndex = 0; nIndex < m_AttribTypeSet.Count; nIndex++)
			{
				AttribType = m_AttribTypeSet[nIndex];
				// Add throws on a repeated ObjectID; types and texts are added together, so both
				// tables hold the same keys.
				m_Dictionary.Add(AttribType.ObjectID, AttribType);
				m_stringTable.Add(AttribType.ObjectID, ResourceManagerType.GetText(AttribType.ResourceNameID));
			}

			m_AttribFormatSet = m_databasee.GetAttribFormatSet(ObjectName);
			for(int nIndex = 0; nIndex < m_AttribFormatSet.Count; nIndex++)
			{
				AttribFormat = m_AttribFormatSet[nIndex];
				// A null entry carries no ObjectID; its default format is created on demand in GetAttribFormat.
				if (AttribFormat == null)
					continue;
				m_Format.Add(AttribFormat.ObjectID, AttribFormat);
			}
		}

		/// <summary>
		/// Disposes every held type and format before emptying the tables; the loaded DataSet is
		/// kept, so the hierarchy queries still read its rows afterwards.
		/// </summary>
		public void Clear()
		{
			foreach (CAttribType a in m_Dictionary.Values)
				a.Dispose();
			m_Dictionary.Clear();

			foreach (CAttribFormat a in m_Format.Values)
				a.Dispose();
			m_Format.Clear();
			
			m_stringTable.Clear();
		}

		public CAttribType GetAttribType(Guid attribTypeID)
		{
			CAttribType attribType = null;
			if (m_Dictionary.TryGetValue(attribTypeID,out attribType) == true)
			{
				return attribType;
			}
			return null;
		}

		public CAttribFormat GetAttribFormat(Guid attribTypeID)
		{
			CAttribFormat attribFormat = null;
			if (m_Format.TryGetValue(attribTypeID,out attribFormat) == true)
			{
				return attribFormat;
			}
			if (attribFormat == null)
			{
				// zur Sicherheit anlegen der nicht vorhandenen Defaulteinträge
				attribFormat = new CAttribFormat(m_databasee, attribTypeID);

				// The default gets a fresh AttribFormatID and a Silver fill, which differs from
				// LightSkyBlue, so SaveObjects counts it as defined; each DbAttributes entry then
				// has IsChanged cleared.
				attribFormat.AttribFormatID = Guid.NewGuid();
				attribFormat.FillColor = Color.Silver.ToArgb();
				foreach (string strName in attribFormat.DbAttributes.Keys)
				{
					(attribFormat.DbAttributes[strName] as CDbAttrib).IsChanged = false;
				}
			}
			m_Format.Add(attribFormat.ObjectID, attribFormat);
			return attribFormat;
		}

		/// <summary>
		/// Returns how many formats were updated or deleted. A format is defined when its fill
		/// differs from LightSkyBlue or its Texture is not string.Empty. A defined format is
		/// written with Update only if IsChanged is set, and an undefined one is deleted only if
		/// IsPopulated is set. Example: a LightSkyBlue fill, an empty texture and IsPopulated true
		/// give Delete and a count of 1.
		/// </summary>
		public int SaveObjects()
		{
			int AttribFormatCount = 0;

			foreach (CAttribFormat attribFormat in m_Format.Values)
			{
				bool Defined = false;
                bool IsChanged = false;
                bool IsPopulated = false;
				if (attribFormat.FillColor != Color.LightSkyBlue.ToArgb())
				{
					Defined = true;
                    if (attribFormat.IsChanged)
					{
						IsChanged = true;
					}
				}
                else if(attribFormat.IsPopulated)
                {
                    IsPopulated = true;
                }
				if (attribFormat.Texture != string.Empty)
				{
					Defined = true;
                    if (attribFormat.IsChanged)
					{
						IsChanged = true;
					}
				}
                else if (attribFormat.IsPopulated)
                {
                    IsPopulated = true;
                }
				if (Defined)
				{
					if (IsChanged)
					{
						// insert oder update
						attribFormat.Update();
						AttribFormatCount++;
					}
				}
				else if (IsPopulated)
				{
					// delete
					attribFormat.Delete();
					AttribFormatCount++;
				}
			}
			return AttribFormatCount;
		}

		/// <summary>
		/// hierarchyType 0 prefixes the Type_Id path and 1 the Topology_Id path; IDs without a
		/// resource text give null.
		/// </summary>
		public string GetAttribTypeNameWithHierarchyID(Guid attribTypeID, int hierarchyType)
		{
			string hierarchy			= null;
			string text					= null;

			CAttribType attribType              = null;
			
			if (m_stringTable.TryGetValue(attribTypeID, out text) == true)
			{
				if (m_Dictionary.TryGetValue(attribTypeID, out attribType) == true)
				{
					if (hierarchyType == 0)
					{
						SqlHierarchyId Type_Id		= attribType.Type_Id;
						hierarchy = Type_Id.ToString();
					}
					else if (hierarchyType == 1)
					{
						hierarchy = attribType.Topology_Id.ToString();
					}
					// Example: "/1/3/" loses its outer slashes to become "1/3", then "1.3", giving
					// "1.3 Name"; the root "/" has length 1 and leaves the text alone.
					if (hierarchy.Length > 1)
					{
						hierarchy = hierarchy.Substring(1, hierarchy.Length - 2);
						hierarchy = hierarchy.Replace('/', '.');
						text = hierarchy + " " + text;
					}
				}
				return text;
			}
			return null;
		}

		public string GetAttribTypeName(Guid attribTypeID)
		{
			string text			= null;

			if (m_stringTable.TryGetValue(attribTypeID, out text) == true)
			{
				return text;
			}
			return null;
		}

		public string GetAttribTypeIconID(Guid attribTypeID)
		{
			CAttribType attribType			= null;

			if (m_Dictionary.TryGetValue(attribTypeID, out attribType) == true)
			{
				return attribType.IconID;
			}
			return string.Empty;
		}

		public void Dispose()
		{
			Clear();
			// After Dispose the tables are null; GetKeysGuid then returns an empty list.
			m_Dictionary = null;
			 
			m_Format = null;
			 
			m_stringTable = null;
		}

		/// <summary>
		/// Returns the direct children of parentID in the Type_Id tree, sorted by hierarchy ID;
		/// parentID must match a row, or First throws.
		/// </summary>
		public List<Guid> GetHierarchyChilds(Guid parentID, bool onlyVisible)
		{
			SqlHierarchyId hid = m_AttribTypeSet.DataSet.Tables[0].Rows.Cast<DataRow>()
				.Where(attribType => attribType.Field<Guid>("ObjectID") == parentID)
				.Select(attribType => attribType.Field<SqlHierarchyId>("Type_Id")).First();

			// A parent with a null Type_Id is treated as "/1/", so that node's children are
			// returned.
			if (hid.IsNull)
			{
				hid = SqlHierarchyId.Parse("/1/");
			}

			// onlyVisible true keeps rows with VisibilityFlag above 0; false uses -1 and so also
			// keeps rows with flag 0.
			var compareVisibility = (onlyVisible) ? Convert.ToInt64(0) : -1;

			var childs = m_AttribTypeSet.DataSet.Tables[0].Rows.Cast<DataRow>()
				.Where(attribType =>
				{
					var parent = attribType.Field<SqlHierarchyId>("Type_Id");
					// Direct children only: for hid "/2/", "/2/1/" matches but "/2/1/1/" does not,
					// since its parent is "/2/1/". The comparison is on the string forms.
					return parent.GetAncestor(1).ToString() == hid.ToString() && attribType.Field<long>("VisibilityFlag") > compareVisibility;
				})
				.OrderBy(attribType => attribType.Field<SqlHierarchyId>("Type_Id"))
				.Select(attribType => attribType.Field<Guid>("ObjectID"));

			return childs.ToList();
		}

		public List<Guid> GetTopologyChilds(Guid parentID)
		{
			SqlHierarchyId hid = m_AttribTypeSet.DataSet.Tables[0].Rows.Cast<DataRow>()
				.Where(attribType => attribType.Field<Guid>("ObjectID") == parentID)
				.Select(attribType => attribType.Field<SqlHierarchyId>("Topology_Id")).First();

			if (hid.IsNull)
				hid = SqlHierarchyId.Parse("/1/");

			var childs = m_AttribTypeSet.DataSet.Tables[0].Rows.Cast<DataRow>()
				.Where(attribType =>
				{
					var parent = attribType.Field<SqlHierarchyId>("Topology_Id");
					return parent.GetAncestor(1).ToString() == hid.ToString();
				})
				.OrderBy(attribType => attribType.Field<SqlHierarchyId>("Topology_Id"))
				.Select(attribType => attribType.Field<Guid>("ObjectID"));

			return childs.ToList();
		}

		public List<Guid> GetHierarchyRoots()
		{
			var childs = m_AttribTypeSet.DataSet.Tables[0].Rows.Cast<DataRow>()
				.Where(attribType =>
				{
					var type = attribType.Field<SqlHierarchyId>("Type_Id");
					// Level 1 nodes such as "/1/" and "/2/"; the root "/" is level 0, and null IDs
					// are skipped before GetLevel is called.
					return (!type.IsNull && attribType.Field<SqlHierarchyId>("Type_Id").GetLevel().Value == 1) ? true : false;
				})
				.OrderBy(attribType => attribType.Field<SqlHierarchyId>("Type_Id"))
				.Select(attribType => attribType.Field<Guid>("ObjectID"));

			return childs.ToList();
		}

        public AttributeCheckList GetAttributeFlag(Guid type)
        {
            CAttribType attribType;
            if (m_Dictionary.TryGetValue(type, out attribType))
            {
                // Only flags with a lowercase "0x" prefix are decoded; anything else yields null,
                // just like an unknown ID.
                if (!string.IsNullOrEmpty(attribType.AttributeFlag) && attribType.AttributeFlag.StartsWith("0x"))
                {
                    return new AttributeCheckList(attribType.AttributeFlag);
                }
                return null;
            }
            return null;
        }

        public List<Guid> GetKeysGuid()
        {
            if (m_Dictionary != null) 
            {
                var keys = new List<Guid>(m_Dictionary.Keys);
                return keys;
            }

            return new List<Guid>();
        }
    }
}
