/*
 * Read-only objects for the lattice girder material view, each with an integer GirderType and a
 * double Weight, plus a set that loads them. Init adds both columns, and the properties access
 * them by the same names. AttribMaterialElement is resolved once: it comes from the database by
 * ObjectID when one exists there, and otherwise a new element is built with a fixed family GUID
 * and cached. The set's indexer creates a fresh row object from the loaded DataSet table each time
 * it is read.
 */
using System;
using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CViewMaterialLatticeGirder:CDbTableEx
	{
		#region CAttribMaterialElement attribMaterialElement
		/// <summary>
		/// Lazily filled cache behind AttribMaterialElement.
		/// </summary>
		private CAttribMaterialElement attribMaterialElement;

		public override CAttribMaterialElement AttribMaterialElement
		{
			get
			{
				if (attribMaterialElement == null)
				{
					// A stored element found by ObjectID takes priority over the fallback.
					attribMaterialElement = Database.GetAttribMaterialElement(this.ObjectID);
					if (attribMaterialElement == null)
					{
						// The fallback uses a fixed family GUID written into the code, not a
						// lookup through the database.
						attribMaterialElement = new CAttribMaterialElement(Database, ObjectID, new Guid("FDB885D7-1CE7-4D36-B681-3DCEA11FCEB3"));
					}
				}
				return attribMaterialElement ;
			}
		}
		#endregion CAttribMaterialElement attribMaterialElement

		#region public int GirderType
		public int GirderType
		{
			get
			{
				// GirderType maps to an SqlDbType.Int column.
				return GetAttrib("GirderType").Int;
			}
			set
			{
				GetAttrib("GirderType").Int = value;				
			}
		}
		#endregion public int GirderType

		#region public double Weight
		public double Weight
		{
			get
			{
				return GetAttrib("Weight").Double;
			}
			set
			{
				GetAttrib("Weight").Double = value;				
			}
		}
		#endregion public double Weight

		internal CViewMaterialLatticeGirder(CDatabase Database, DataRow row, bool bPopulate):
			base(Database, row, bPopulate)
		{
		}

		#region internal CViewMaterialLatticeGirder(CDatabase Database, Guid ObjectID) --> select
		/// <summary>
		/// Sets ObjectID, GirderType and Weight in memory without any database access.
		/// </summary>
		internal CViewMaterialLatticeGirder(CDatabase Database, Guid ObjectID, int girderType, double weight):
			base(Database)
		{
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("GirderType").Int = girderType;
			GetAttrib("Weight").Double = weight;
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
			TableName = "viewMaterialLatticeGirder";

			// The two columns are registered after base.Init and must keep the names used by the
			// properties.
			AddAttrib(new CDbAttrib("GirderType",SqlDbType.Int, CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Weight",SqlDbType.Float, CDbAttrib.ATTRIB,false));
		}
		#endregion protected override void Init()
	}

	public class CViewMaterialLatticeGirderSet:CDbSet
	{
		#region public CViewMaterialLatticeGirder this[int nIndex]
		public CViewMaterialLatticeGirder this[int nIndex]
		{
			get
			{
				return (CViewMaterialLatticeGirder)GetObject(nIndex);
			}
		}
		#endregion public CViewMaterialLatticeGirder this[int nIndex]

		#region internal override CDbTable GetObject(int nIndex)
		internal override CDbTable GetObject(int nIndex)
		{
			// Wraps row nIndex with bPopulate true; an index past the loaded rows throws
			// IndexOutOfRangeException.
			CViewMaterialLatticeGirder element = new CViewMaterialLatticeGirder(Database,
				DataSet.Tables[TableName].Rows[nIndex],
				true);

			return element;
		}
		#endregion public CViewMaterialLatticeGirder GetObject(int nIndex)

		#region internal CViewMaterialLatticeGirderSet(CDatabase Database, string csSqlCommand):
		internal CViewMaterialLatticeGirderSet(CDatabase Database, string csSqlCommand):
			base(Database)
		{
			CommandText = csSqlCommand;
		}
		#endregion internal CViewMaterialLatticeGirderSet(CDatabase Database, string csSqlCommand):

		#region internal CViewMaterialLatticeGirderSet(CDatabase Database):
		internal CViewMaterialLatticeGirderSet(CDatabase Database):
			base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}
		#endregion internal CViewMaterialLatticeGirderSet(CDatabase Database):

		#region internal CViewMaterialLatticeGirderSet(CDatabase Database, int nCount):
		internal CViewMaterialLatticeGirderSet(CDatabase Database, int nCount):
			base(Database)
		{
			// With nCount 3 the query reads "SELECT TOP 3 * FROM viewMaterialLatticeGirder".
			CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
		#endregion internal CViewMaterialLatticeGirderSet(CDatabase Database, int nCount):

		#region protected override void Init()
		protected override void Init()
		{
			base.Init ();
			// Must match the row class's TableName, because GetObject looks up the table under
			// this name.
			TableName = "viewMaterialLatticeGirder";
		}
		#endregion protected override void Init()
	}

}
