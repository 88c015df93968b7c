/*
 * Extends CDbTableEx records with a MandantID column, which Init appends after the base columns.
 * Both database constructors start MandantID at Guid.Empty.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;
namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Summary description for tabCDbTableExMandant.
	/// </summary>
	public class CDbTableExMandant : CDbTableEx
	{
		public System.Guid MandantID
		{
			get { return GetAttrib("MandantID").Guid; }
			set { GetAttrib("MandantID").Guid = value; }
		}


		public CDbTableExMandant(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
		}

		/// <summary>
		/// Chains to base(Database), which clears the four Guid links, then sets ObjectID and
		/// MandantID here. The result matches the base ObjectID constructor plus MandantID.
		/// </summary>
		public CDbTableExMandant(CDatabase Database, System.Guid ObjectID) : base(Database)
		{
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("MandantID").Guid = System.Guid.Empty;
		}

		public CDbTableExMandant(CDatabase Database) : base(Database)
		{
			GetAttrib("MandantID").Guid = System.Guid.Empty;
		}

		protected override void Init()
		{
			base.Init();

			AddAttrib(new CDbAttrib("MandantID",	SqlDbType.UniqueIdentifier,	CDbAttrib.ATTRIB));
		}
	}
}
