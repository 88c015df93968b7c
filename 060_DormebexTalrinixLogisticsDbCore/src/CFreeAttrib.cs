/*
 * Read-only view of one viewFreeAttrib row. Update and Delete throw, and AttribFreeAttrib loads
 * the matching free-attribute record on first use and caches it.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CFreeAttrib :CDbTableEx 
	{
		public CFreeAttrib( CDatabase Database, DataRow row, bool bPopulate ) 
			: base( Database, row, bPopulate ) { }

		public CFreeAttrib( CDatabase Database, Guid ObjectID ) 
			: base( Database, ObjectID ) { } 

		public override void Update()
		{
			throw new System.NotSupportedException("This is read only object!");
		}

		public override void Delete()
		{
			throw new System.NotSupportedException("This is read only object!");
		}

		protected override void Init()
		{
		    base.Init();	
			TableName     = "viewFreeAttrib"; 
		}

		private CAttribFreeAttrib attribFreeAttrib = null;
		public override CAttribFreeAttrib AttribFreeAttrib
		{
			get
			{
				// If several records exist, the first is used. If none exists, a default is built
				// with Guid.Empty, 0 and this row's Typ.
				if (attribFreeAttrib == null)
				{
					CAttribFreeAttribSet attribFreeAttribSet = Database.GetAttribFreeAttribSet(ObjectID);

					if (attribFreeAttribSet.Count > 0)
					{
						attribFreeAttrib = attribFreeAttribSet[0];
					}
					else
					{
						attribFreeAttrib = new CAttribFreeAttrib(Database, this.ObjectID, Guid.Empty, 0, Typ);
					}
				}
				return attribFreeAttrib;
			}
		}
	}
}
