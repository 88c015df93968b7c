/*
 * Maps rows of tabAttribRelationResourceInstanceElement, each linking a relation ID to a progress
 * value and a revision, onto typed objects, and reads sets of those rows. Each property of
 * CAttribRelationResourceInstanceElement reads or writes the attribute registered under the same
 * name in Init, so the names passed to GetAttrib and AddAttrib must match.
 * CAttribRelationResourceInstanceElementSet holds a query, given either as SQL text or as a
 * prepared command, and turns rows of its filled data set into element objects by index.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribRelationResourceInstanceElement : CDbTable
	{

		public Guid   AttribRelationResourceInstanceElementID { get { return GetAttrib("AttribRelationResourceInstanceElementID").Guid; } set { GetAttrib("AttribRelationResourceInstanceElementID").Guid = value; } }
		public Guid   RelationID      { get { return GetAttrib("RelationID").Guid; } set { GetAttrib("RelationID").Guid = value;} }
		public double Progress        { get { return GetAttrib("Progress").Double; } set { GetAttrib("Progress").Double = value;} }      // Fortschritt in 0 .. 1.0
		public int    Revision        { get { return GetAttrib("Revision").Int; }         set { GetAttrib("Revision").Int = value;} }

		public CAttribRelationResourceInstanceElement(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
		}

		/// <summary>
		/// Builds an unsaved element with a fresh primary key, so two calls for the same relation
		/// produce two distinct rows. Revision is not assigned here.
		/// </summary>
		public CAttribRelationResourceInstanceElement(CDatabase Database, Guid relationID) : base(Database)
		{
			AttribRelationResourceInstanceElementID = Guid.NewGuid();
			RelationID = relationID;
			Progress = 0.0;
		}

		protected override void Init()
		{
			base.Init ();
			TableName = "tabAttribRelationResourceInstanceElement";

			// The ID column carries the PKEY flag and RelationID carries FKEY. Progress maps to
			// SQL Float, which matches the double property.
			AddAttrib(new CDbAttrib("AttribRelationResourceInstanceElementID"	, SqlDbType.UniqueIdentifier	, CDbAttrib.PKEY		, false));
			AddAttrib(new CDbAttrib("RelationID"								, SqlDbType.UniqueIdentifier	, CDbAttrib.FKEY		, false));
			AddAttrib(new CDbAttrib("Progress"									, SqlDbType.Float				, CDbAttrib.ATTRIB	, false));
			AddAttrib(new CDbAttrib("Revision"								    , SqlDbType.Int					, CDbAttrib.ATTRIB	, false));
		}
	}

	public class CAttribRelationResourceInstanceElementSet : CDbSet
	{
		public CAttribRelationResourceInstanceElement this[int nIndex]
		{
			get {return (CAttribRelationResourceInstanceElement)GetObject(nIndex);}
		}

		/// <summary>
		/// Creates a new wrapper on every call from row nIndex of the table named TableName, so two
		/// reads of the same index return separate objects over the same DataRow. The data set must
		/// already contain that table.
		/// </summary>
		internal override CDbTable GetObject(int nIndex)
		{
			CAttribRelationResourceInstanceElement raresie = new CAttribRelationResourceInstanceElement(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return raresie;
		}
		
		internal CAttribRelationResourceInstanceElementSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}

        public CAttribRelationResourceInstanceElementSet(CDatabase Database)
            : base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}

		internal CAttribRelationResourceInstanceElementSet(CDatabase Database, int nCount) : base(Database)
		{
			CommandText = "SELECT TOP " + nCount + " * FROM " + TableName;
		}

    	internal CAttribRelationResourceInstanceElementSet(CDatabase Database, System.Data.IDbCommand cmd) : base(Database)
		{
 			objSelectCommand = cmd;
		}
      
		protected override void Init()
		{

			base.Init ();
			TableName = "tabAttribRelationResourceInstanceElement";
		}
	}
}
