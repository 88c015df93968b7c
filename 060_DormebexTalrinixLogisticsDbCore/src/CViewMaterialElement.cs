/*
 * Maps the general material element view to read-only objects and loads them in sets. A row
 * carries a name, a type GUID, a parent ObjectID, an IsParent flag, a reference GUID and a
 * SysDefined flag, all registered in Init and read by the same names. The lazy
 * AttribMaterialElement first looks for a stored element by ObjectID, and otherwise builds one
 * with the family ID that the database returns for MaterialFamily.SteelGrades. The set can load
 * rows from SQL text, from all rows, from the first N rows or from a prepared command, and it
 * wraps each row on demand.
 */
using System;
using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CViewMaterialElement:CDbTableEx
	{
		#region CAttribMaterialElement attribMaterialElement
		/// <summary>
		/// Stays null until AttribMaterialElement is first read; the result is then kept for the
		/// life of this object.
		/// </summary>
		private CAttribMaterialElement attribMaterialElement;

		public override CAttribMaterialElement AttribMaterialElement
		{
			get
			{
				if (attribMaterialElement == null)
				{
					attribMaterialElement = Database.GetAttribMaterialElement(this.ObjectID);
					if (attribMaterialElement == null)
					{
						// The fallback element takes the family ID that the database returns for
						// MaterialFamily.SteelGrades.
						attribMaterialElement = new CAttribMaterialElement(Database, ObjectID,
							Database.GetMaterialFamilyIDByMandantID(MaterialFamily.SteelGrades));
					}
				}
				return attribMaterialElement ;
			}
		}
		#endregion CAttribMaterialElement attribMaterialElement

		#region public string MaterialElementName
		public string MaterialElementName
		{
			get
			{
				return GetAttrib("MaterialElementName").String;
			}
			set
			{
				GetAttrib("MaterialElementName").String = value;				
			}
		}
		#endregion public string MaterialElementName

		#region public Guid MaterialElementType
		public Guid MaterialElementType
		{
			get
			{
				return GetAttrib("MaterialElementType").Guid;
			}
			set
			{
				GetAttrib("MaterialElementType").Guid = value;				
			}
		}
		#endregion public Guid MaterialElementType

		#region public Guid ParentObjectID
		public Guid ParentObjectID
		{
			get
			{
				return GetAttrib("ParentObjectID").Guid;
			}
			set
			{
				GetAttrib("ParentObjectID").Guid = value;				
			}
		}
		#endregion public Guid ParentObjectID

		#region public bool IsParent
		public bool IsParent
		{
			get
			{
				// "IsParent" is registered as SqlDbType.Bit, which is exposed here as a bool.
				return GetAttrib("IsParent").Bit;
			}
			set
			{
				GetAttrib("IsParent").Bit = value;				
			}
		}
		#endregion public bool IsParent

		#region public Guid ReferenceID
		public Guid ReferenceID
		{
			get
			{
				return GetAttrib("ReferenceID").Guid;
			}
			set
			{
				GetAttrib("ReferenceID").Guid = value;				
			}
		}
		#endregion public Guid ReferenceID

		#region public bool SysDefined
		public bool SysDefined
		{
			get
			{
				// SysDefined is also a Bit column that is read as a bool.
				return GetAttrib("SysDefined").Bit;
			}
			set
			{
				GetAttrib("SysDefined").Bit = value;				
			}
		}
		#endregion public bool SysDefined

		internal CViewMaterialElement(CDatabase Database, DataRow row, bool bPopulate):
			base(Database, row, bPopulate)
		{
		}

		#region public CViewMaterialElement(CDatabase Database, Guid ObjectID, string Name, Guid ElementType)
		/// <summary>
		/// This is the only constructor in these view classes that is public. It sets ObjectID,
		/// MaterialElementName and MaterialElementType from its arguments; the other attributes
		/// keep what base and Init gave them.
		/// </summary>
		public CViewMaterialElement(CDatabase Database, Guid ObjectID, string Name, Guid ElementType):
			base(Database)
		{
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("MaterialElementName").String = Name;
			GetAttrib("MaterialElementType").Guid = ElementType;
		}
		#endregion

		#region public override void Update()
		public override void Update()
		{
			// Update and Delete always throw NotSupportedException.
			throw new System.NotSupportedException("This is read only object!");
		}
		#endregion public override void Update()

		#region public override void Delete()
		public override void Delete()
		{
			throw new System.NotSupportedException("This is read only object!");
		}
		#endregion public override void Delete()

		#region protected override void Init()
		protected override void Init()
		{
			base.Init ();
			TableName = "viewMaterialElement";

			// These six names must match the strings used by the properties above, because
			// GetAttrib looks each attribute up by name.
			AddAttrib(new CDbAttrib("MaterialElementName",SqlDbType.NVarChar, CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("MaterialElementType",SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("ParentObjectID",SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("IsParent",SqlDbType.Bit, CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("ReferenceID",SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("SysDefined",SqlDbType.Bit, CDbAttrib.ATTRIB,false));		}
		#endregion protected override void Init()
	}

	public class CViewMaterialElementSet:CDbSet
	{
		#region public CViewMaterialElement this[int nIndex]
		public CViewMaterialElement this[int nIndex]
		{
			get
			{
				return (CViewMaterialElement)GetObject(nIndex);
			}
		}
		#endregion public CViewMaterialElement this[int nIndex]

		#region internal override CDbTable GetObject(int nIndex)
		internal override CDbTable GetObject(int nIndex)
		{
			// Builds a new wrapper around row nIndex of the table named TableName; every call
			// returns a separate object.
			CViewMaterialElement element = new CViewMaterialElement(Database,
				DataSet.Tables[TableName].Rows[nIndex],
				true);

			return element;
		}
		#endregion public CViewMaterialElement GetObject(int nIndex)

		#region internal CViewMaterialElementSet(CDatabase Database, string csSqlCommand):
		internal CViewMaterialElementSet(CDatabase Database, string csSqlCommand):
			base(Database)
		{
			CommandText = csSqlCommand;
		}
		#endregion internal CViewMaterialElementSet(CDatabase Database, string csSqlCommand):

		#region internal CViewMaterialElementSet(CDatabase Database):
		internal CViewMaterialElementSet(CDatabase Database):
			base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}
		#endregion internal CViewMaterialElementSet(CDatabase Database):

		/// <summary>
		/// Calls the base class's parameterless constructor and assigns no CommandText or select
		/// command.
		/// </summary>
		public CViewMaterialElementSet()

		{

		}

		#region internal CViewMaterialElementSet(CDatabase Database, IDbCommand cmd):
		internal CViewMaterialElementSet(CDatabase Database, IDbCommand cmd):
			base(Database)
		{
			// The prepared command becomes the select command, and CommandText is not set.
			this.objSelectCommand = cmd;
		}
		#endregion  internal CViewMaterialElementSet(CDatabase Database, IDbCommand cmd)::

		#region internal CViewMaterialElementSet(CDatabase Database, int nCount):
		/// <summary>
		/// nCount is buffer size...
		/// </summary>
		internal CViewMaterialElementSet(CDatabase Database, int nCount):
			base(Database)
		{
			// With nCount 100 the query reads "SELECT TOP 100 * FROM viewMaterialElement".
			CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
		#endregion internal CViewMaterialElementSet(CDatabase Database, int nCount):

		#region protected override void Init()
		protected override void Init()
		{
			base.Init ();
			TableName = "viewMaterialElement";
		}
		#endregion protected override void Init()
	}

}
