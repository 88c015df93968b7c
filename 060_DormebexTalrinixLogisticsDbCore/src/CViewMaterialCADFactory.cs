/*
 * Exposes the CAD factory material view as read-only row objects, together with a set that loads
 * them. Each row object finds its material-element attribute lazily: it first asks the database
 * for one stored under its ObjectID, otherwise it creates one with a fixed family GUID and caches
 * it. The set builds a new row object for each index from the loaded DataSet table that has the
 * set's TableName.
 */
using System;
using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CViewMaterialCADFactory:CDbTableEx
	{
		#region CAttribMaterialElement attribMaterialElement
		/// <summary>
		/// Cache for AttribMaterialElement; it stays null until the getter runs for the first time.
		/// </summary>
		private CAttribMaterialElement attribMaterialElement;

		public override CAttribMaterialElement AttribMaterialElement
		{
			get
			{
				if (attribMaterialElement == null)
				{
					// Only the first read reaches the database; later reads return the cached
					// instance, even if it is the one created locally.
					attribMaterialElement = Database.GetAttribMaterialElement(this.ObjectID);
					if (attribMaterialElement == null)
					{
						// No stored element was found, so a new one is made from this ObjectID and
						// a fixed family GUID.
						attribMaterialElement = new CAttribMaterialElement(Database, ObjectID, new Guid("A6D22BEC-0D40-4a94-8732-956404F9DE35"));
					}
				}
				return attribMaterialElement ;
			}
		}
		#endregion CAttribMaterialElement attribMaterialElement
		internal CViewMaterialCADFactory(CDatabase Database, DataRow row, bool bPopulate):
			base(Database, row, bPopulate)
		{
		}

		#region internal CViewMaterialCADFactory(CDatabase Database, Guid ObjectID) --> select
		/// <summary>
		/// Only the ObjectID attribute is set; this view registers no columns of its own in Init.
		/// </summary>
		internal CViewMaterialCADFactory(CDatabase Database, Guid ObjectID):
			base(Database)
		{
			GetAttrib("ObjectID").Guid = ObjectID;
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
			TableName = "viewMaterialCADFactory";
		}
		#endregion protected override void Init()
	}

	public class CViewMaterialCADFactorySet:CDbSet
	{
		#region public CViewMaterialCADFactory this[int nIndex]
		public CViewMaterialCADFactory this[int nIndex]
		{
			get
			{
				// The indexer returns a new object on every read, so each returned object keeps
				// its own AttribMaterialElement cache.
				return (CViewMaterialCADFactory)GetObject(nIndex);
			}
		}
		#endregion public CViewMaterialCADFactory this[int nIndex]

		#region internal override CDbTable GetObject(int nIndex)
		internal override CDbTable GetObject(int nIndex)
		{
			CViewMaterialCADFactory element = new CViewMaterialCADFactory(Database,
				DataSet.Tables[TableName].Rows[nIndex],
				true);

			return element;
		}
		#endregion public CViewMaterialCADFactory GetObject(int nIndex)

		#region internal CViewMaterialCADFactorySet(CDatabase Database, string csSqlCommand):
		internal CViewMaterialCADFactorySet(CDatabase Database, string csSqlCommand):
			base(Database)
		{
			CommandText = csSqlCommand;
		}
		#endregion internal CViewMaterialCADFactorySet(CDatabase Database, string csSqlCommand):

		#region internal CViewMaterialCADFactorySet(CDatabase Database):
		internal CViewMaterialCADFactorySet(CDatabase Database):
			base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}
		#endregion internal CViewMaterialCADFactorySet(CDatabase Database):

		#region internal CViewMaterialCADFactorySet(CDatabase Database, int nCount):
		/// <summary>
		/// nCount is buffer size...
		/// </summary>
		internal CViewMaterialCADFactorySet(CDatabase Database, int nCount):
			base(Database)
		{
			// With nCount 10 the query becomes "SELECT TOP 10 * FROM viewMaterialCADFactory".
			CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
		#endregion internal CViewMaterialCADFactorySet(CDatabase Database, int nCount):

		#region protected override void Init()
		protected override void Init()
		{
			base.Init ();
			// This must be the same string as the row class uses, because GetObject looks up
			// DataSet.Tables[TableName].
			TableName = "viewMaterialCADFactory";
		}
		#endregion protected override void Init()
	}

}
