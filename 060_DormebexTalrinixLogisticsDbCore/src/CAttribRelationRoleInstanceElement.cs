/*
 * Maps rows of tabAttribRelationRoleInstanceElement, each holding a relation ID, a progress value
 * and a revision, to CAttribRelationRoleInstanceElement objects. Their properties go through
 * GetAttrib using the column names registered in Init. New elements get a fresh ID, the given
 * relation and a progress of 0, while the row constructor wraps data that is already loaded.
 * CAttribRelationRoleInstanceElementSet stores either SQL text or a prepared command, and on each
 * indexer read it wraps the matching row of its filled data set in a new element.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribRelationRoleInstanceElement : CDbTable
	{

		public Guid   AttribRelationRoleInstanceElementID { get { return GetAttrib("AttribRelationRoleInstanceElementID").Guid; } set { GetAttrib("AttribRelationRoleInstanceElementID").Guid = value; } }
		public Guid   RelationID      { get { return GetAttrib("RelationID").Guid; } set { GetAttrib("RelationID").Guid = value;} }
		public double Progress        { get { return GetAttrib("Progress").Double; } set { GetAttrib("Progress").Double = value;} }      // Fortschritt in 0 .. 1.0
		public int    Revision        { get { return GetAttrib("Revision").Int; }         set { GetAttrib("Revision").Int = value;} }

		public CAttribRelationRoleInstanceElement(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
		}

		/// <summary>
		/// Revision is not set here. Two elements created for the same relation still get different
		/// primary keys.
		/// </summary>
		public CAttribRelationRoleInstanceElement(CDatabase Database, Guid relationID) : base(Database)
		{
			AttribRelationRoleInstanceElementID = Guid.NewGuid();
			RelationID = relationID;
			Progress = 0.0;
		}

		protected override void Init()
		{
			base.Init ();
			TableName = "tabAttribRelationRoleInstanceElement";

			AddAttrib(new CDbAttrib("AttribRelationRoleInstanceElementID"	, SqlDbType.UniqueIdentifier	, CDbAttrib.PKEY		, false));
			AddAttrib(new CDbAttrib("RelationID"							, SqlDbType.UniqueIdentifier	, CDbAttrib.FKEY		, false));
			AddAttrib(new CDbAttrib("Progress"								, SqlDbType.Float				, CDbAttrib.ATTRIB	, false));
			AddAttrib(new CDbAttrib("Revision"								, SqlDbType.Int					, CDbAttrib.ATTRIB	, false));
		}
	}

	public class CAttribRelationRoleInstanceElementSet : CDbSet
	{
		public CAttribRelationRoleInstanceElement this[int nIndex]
		{
			get {return (CAttribRelationRoleInstanceElement)GetObject(nIndex);}
		}

		/// <summary>
		/// Wraps row nIndex with bPopulate true. An index at or past the row count throws from the
		/// DataRowCollection.
		/// </summary>
		internal override CDbTable GetObject(int nIndex)
		{
			CAttribRelationRoleInstanceElement raresie = new CAttribRelationRoleInstanceElement(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return raresie;
		}
		
		internal CAttribRelationRoleInstanceElementSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}

		public CAttribRelationRoleInstanceElementSet(CDatabase Database) : base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}

		internal CAttribRelationRoleInstanceElementSet(CDatabase Database, int nCount) : base(Database)
		{
			// For nCount 50 the text becomes SELECT TOP 50 * FROM
			// tabAttribRelationRoleInstanceElement. TableName must already hold the value Init
			// assigns by the time this body runs.
			CommandText = "SELECT TOP " + nCount + " * FROM " + TableName;
		}

		internal CAttribRelationRoleInstanceElementSet(CDatabase Database, System.Data.IDbCommand cmd) : base(Database)
		{
			// Takes the caller's command as it is and sets no CommandText.
			objSelectCommand = cmd;
		}

		protected override void Init()
		{
			base.Init ();
			TableName = "tabAttribRelationRoleInstanceElement";
		}
	}
}
