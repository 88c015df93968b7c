/*
 * Read-only wrappers for rows of the insulation material view, plus a set that loads them. The row
 * class adds no columns of its own and only supplies a lazily resolved AttribMaterialElement: it
 * looks the element up in the database by ObjectID, and if none is found it creates one with
 * MaterialFamily.InsulationMaterial and caches it. The set builds each row object on demand from
 * the loaded DataSet table whose name matches both classes' TableName.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore.Views
{
	public class ViewMaterialInsulationMaterial:CDbTableEx
	{
		#region CAttribMaterialElement attribMaterialElement
		/// <summary>
		/// Cache for AttribMaterialElement, filled on the first read.
		/// </summary>
		private CAttribMaterialElement attribMaterialElement;

		public override CAttribMaterialElement AttribMaterialElement
		{
			get
			{
				if (attribMaterialElement == null)
				{
					// A database hit here is cached and skips the fallback.
					attribMaterialElement = Database.GetAttribMaterialElement(this.ObjectID);
					if (attribMaterialElement == null)
					{
						// The enum value MaterialFamily.InsulationMaterial is passed straight in
						// as the family argument, with no lookup through the database.
						attribMaterialElement = new CAttribMaterialElement(Database, ObjectID, MaterialFamily.InsulationMaterial);
					}
				}
				return attribMaterialElement ;
			}
		}
		#endregion CAttribMaterialElement attribMaterialElement

		internal ViewMaterialInsulationMaterial(CDatabase Database, DataRow row, bool bPopulate):
			base(Database, row, bPopulate)
		{ 
		}

		#region internal ViewMaterialInsulationMaterial(CDatabase Database, Guid ObjectID) --> select
		internal ViewMaterialInsulationMaterial(CDatabase Database, Guid ObjectID):
			base(Database)
		{
			// Only ObjectID is assigned; nothing is loaded by this constructor.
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
			// The row class and the set must use the same view name, because the set finds its
			// table in the DataSet by this string.
			TableName = "viewMaterialNInsulationMaterials";
		}
		#endregion protected override void Init()
	}

	public class ViewMaterialInsulationMaterialSet:CDbSet
	{
		#region public ViewMaterialInsulationMaterial this[int nIndex]
		public ViewMaterialInsulationMaterial this[int nIndex]
		{
			get
			{
				return (ViewMaterialInsulationMaterial)GetObject(nIndex);
			}
		}
		#endregion public ViewMaterialInsulationMaterial this[int nIndex]

		#region internal override CDbTable GetObject(int nIndex)
		internal override CDbTable GetObject(int nIndex)
		{
			// Wraps row nIndex in a new object; a bad index throws IndexOutOfRangeException.
			ViewMaterialInsulationMaterial element = new ViewMaterialInsulationMaterial(Database,
				DataSet.Tables[TableName].Rows[nIndex],
				true);

			return element;
		}
		#endregion public ViewMaterialInsulationMaterial GetObject(int nIndex)

		#region internal ViewMaterialInsulationMaterialSet(CDatabase Database, string csSqlCommand):
		internal ViewMaterialInsulationMaterialSet(CDatabase Database, string csSqlCommand):
			base(Database)
		{
			CommandText = csSqlCommand;
		}
		#endregion internal ViewMaterialInsulationMaterialSet(CDatabase Database, string csSqlCommand):

		#region internal ViewMaterialInsulationMaterialSet(CDatabase Database):
		internal ViewMaterialInsulationMaterialSet(CDatabase Database):
			base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}
		#endregion internal ViewMaterialInsulationMaterialSet(CDatabase Database):

		#region internal ViewMaterialInsulationMaterialSet(CDatabase Database, int nCount):
		/// <summary>
		/// nCount is buffer size...
		/// </summary>
		internal ViewMaterialInsulationMaterialSet(CDatabase Database, int nCount):
			base(Database)
		{
			// With nCount 8 the query reads "SELECT TOP 8 * FROM
			// viewMaterialNInsulationMaterials".
			CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
		#endregion internal ViewMaterialInsulationMaterialSet(CDatabase Database, int nCount):

		#region protected override void Init()
		protected override void Init()
		{
			base.Init ();
			TableName = "viewMaterialNInsulationMaterials";
		}
		#endregion protected override void Init()
	}

}
