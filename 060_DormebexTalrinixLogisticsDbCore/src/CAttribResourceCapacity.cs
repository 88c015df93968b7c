/*
 * Wraps rows of tabAttribResourceCapacity, each giving one object a capacity value and a revision,
 * and reads sets of them. A new record gets a fresh AttribResourceCapacityID and the owning
 * object's ID, and then DefaultValues runs. Records built from a DataRow keep their loaded values
 * because that constructor does not call DefaultValues. CAttribResourceCapacitySet runs a query
 * given as text, as a full select or as a TOP n select, and wraps each row of its filled data set
 * on demand. All of its constructors are internal, so only code in this assembly can create one.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribResourceCapacity : CDbTable
	{

		public Guid   AttribResourceCapacityID { get { return GetAttrib("AttribResourceCapacityID").Guid;} set { GetAttrib("AttribResourceCapacityID").Guid = value;} }
        /// <summary>
        /// Id of the object, the attribute belongs to
        /// </summary>
        public Guid   ObjectID { get { return GetAttrib("ObjectID").Guid;} set { GetAttrib("ObjectID").Guid = value;} }
        /// <summary>
        /// Capacity of the object. From 0 to 1 
        /// </summary>
		public double Capacity { get { return GetAttrib("Capacity").Double;} set { GetAttrib("Capacity").Double = value;} }
		public int    Revision { get { return GetAttrib("Revision").Int;} set { GetAttrib("Revision").Int = value;} }

        /// <summary>
        /// Creates new CAttribResourceCapacity
        /// </summary>
        /// <param name="Database"></param>
        public CAttribResourceCapacity(CDatabase Database, Guid ObjectID) : base(Database)
        {
            // The attributes are set directly, not through the properties. DefaultValues runs only
            // after both IDs are in place.
            GetAttrib("AttribResourceCapacityID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            DefaultValues();
		}

		public CAttribResourceCapacity(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
		}

		/// <summary>
		/// Public, so callers can reset Capacity to 0 on a loaded record as well. Revision is left
		/// untouched.
		/// </summary>
		public void DefaultValues()
		{
		    Capacity = 0;
		}

		protected override void Init()
		{
			base.Init ();
			TableName = "tabAttribResourceCapacity";

			// In this table ObjectID carries the PKEY flag and AttribResourceCapacityID carries
			// FKEY, which is the reverse of the ID layout in the relation element tables.
			AddAttrib(new CDbAttrib("AttribResourceCapacityID"		, SqlDbType.UniqueIdentifier	, CDbAttrib.FKEY		, false));
            AddAttrib(new CDbAttrib("ObjectID"                      , SqlDbType.UniqueIdentifier    , CDbAttrib.PKEY      , false));
			AddAttrib(new CDbAttrib("Capacity"						, SqlDbType.Float				, CDbAttrib.ATTRIB	, false));
			AddAttrib(new CDbAttrib("Revision"						, SqlDbType.Int					, CDbAttrib.ATTRIB	, false));
		}
	}

	public class CAttribResourceCapacitySet : CDbSet
	{
		public CAttribResourceCapacity this[int nIndex]
		{
			get {return (CAttribResourceCapacity)GetObject(nIndex);}
		}

		internal override CDbTable GetObject(int nIndex)
		{
			// Builds a new CAttribResourceCapacity around row nIndex on each indexer read. The
			// data set must already hold a table named tabAttribResourceCapacity.
			CAttribResourceCapacity trc = new CAttribResourceCapacity(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return trc;
		}
		
		internal CAttribResourceCapacitySet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}

		internal CAttribResourceCapacitySet(CDatabase Database) : base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}

		internal CAttribResourceCapacitySet(CDatabase Database, int nCount) : base(Database)
		{
			CommandText = "SELECT TOP " + nCount + " * FROM " + TableName;
		}

		protected override void Init()
		{

			base.Init ();
			TableName = "tabAttribResourceCapacity";
		}
	}
}
