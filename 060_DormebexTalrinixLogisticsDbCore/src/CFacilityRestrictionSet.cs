/*
 * Loads rows of the facility restriction view and hands them out as CFacilityRestriction objects.
 * Each constructor picks the query: a caller's SQL text, all rows, the first N rows, rows matching
 * an ObjectID, or a prepared IDbCommand. Init sets TableName, and the constructors that build SQL
 * read TableName, so they depend on it already being set.
 */
using System;
using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore
{

	/// <summary>
	/// This is a set of facility restrictions
	/// </summary>
	public class CFacilityRestrictionSet:CDbSet
	{
		#region public CFacilityRestriction this[int nIndex]
		/// <summary>
		/// Every access builds a new wrapper, so reading the same index twice gives two distinct
		/// objects.
		/// </summary>
		public CFacilityRestriction this[int nIndex]
		{
			get
			{
				return (CFacilityRestriction)GetObject(nIndex);
			}
		}
		#endregion public CFacilityRestriction this[int nIndex]

		#region internal override CDbTable GetObject(int nIndex)
		internal override CDbTable GetObject(int nIndex)
		{
			// Wraps the row at nIndex of the table named TableName with bPopulate true; an index
			// outside the loaded rows throws IndexOutOfRangeException.
			CFacilityRestriction element = new CFacilityRestriction(Database,
				DataSet.Tables[TableName].Rows[nIndex],
				true);

			return element;
		}
		#endregion public CFacilityRestriction GetObject(int nIndex)

		#region internal CFacilityRestrictionSet(CDatabase Database, string csSqlCommand):
		internal CFacilityRestrictionSet(CDatabase Database, string csSqlCommand):
			base(Database)
		{
			CommandText = csSqlCommand;
		}
		#endregion CFacilityRestrictionSet(CDatabase Database, string csSqlCommand):

		#region internal CFacilityRestrictionSet(CDatabase Database):
		internal CFacilityRestrictionSet(CDatabase Database):
			base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}
		#endregion internal CFacilityRestrictionSet(CDatabase Database):

		#region internal CFacilityRestrictionSet(CDatabase Database, int nCount):
		internal CFacilityRestrictionSet(CDatabase Database, int nCount):
			base(Database)
		{
			// The table name is joined to the text before formatting, so with nCount 25 the text
			// becomes "SELECT TOP 25 * FROM viewProductionFacilityRestrictions".
			CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
		#endregion internal CFacilityRestrictionSet(CDatabase Database, int nCount):

		#region internal CFacilityRestrictionSet(CDatabase Database, Guid ObjectID):
		internal CFacilityRestrictionSet(CDatabase Database, Guid ObjectID):
			base(Database)
		{
			// The Guid is written into the SQL as text between single quotes, in its default
			// hyphenated form.
			CommandText = "SELECT * FROM " + TableName + " WHERE (ObjectID='" + ObjectID + "')"; 
		}
		#endregion  internal CFacilityRestrictionSet(CDatabase Database, Guid ObjectID)::

		#region internal CFacilityRestrictionSet(CDatabase Database, IDbCommand cmd):
		internal CFacilityRestrictionSet(CDatabase Database, IDbCommand cmd):
			base(Database)
		{
			// The caller's command is stored as the select command and CommandText is left
			// untouched.
			this.objSelectCommand = cmd;
		}
		#endregion  internal CFacilityRestrictionSet(CDatabase Database, IDbCommand cmd)::


		#region protected override void Init()
		protected override void Init()
		{
			base.Init ();
			TableName = "viewProductionFacilityRestrictions";
		}
		#endregion protected override void Init()
	}

}
