/*
 * Maps rows of tabAttribActionConditions to typed objects and defines integer codes that describe
 * a condition. CAttribActionConditions gives each column a property that reads or writes a named
 * attribute registered in Init, and TableSelectColumns and TableSelectObjects give the object,
 * condition and type triple that selects one row. CAttribActionConditionsSet holds a SELECT text
 * and wraps row n of its loaded table in a new CAttribActionConditions on each indexer read.
 * ActionConditionTypes and ActionConditionValues give fixed numbers for the Type and Value
 * columns.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// The codes are static readonly rather than const, so C# does not accept them as switch case
	/// labels; compare with if or ==.
	/// </summary>
	public class ActionConditionTypes
	{
		public static readonly int ON_ACTION_SET				= 0;
		public static readonly int ON_ACTION_RESET				= 1;
		public static readonly int ON_REVERSE_ACTION_SET		= 2;
		public static readonly int ON_REVERSE_ACTION_RESET		= 3;

		public static readonly int VALIDATOR					= 4;
		/// <summary>
		/// Hard-coded to match the five codes 0 through 4; a new code needs this raised too, or
		/// loops bounded by Count will skip it.
		/// </summary>
		public static int Count { get { return 5; } }
	}
	public class ActionConditionValues
	{
		/// <summary>
		/// TRUE is 0 and FALSE is 1, the reverse of Convert.ToInt32(bool), so compare stored ints
		/// with these fields rather than with a converted bool.
		/// </summary>
		public static readonly int TRUE		= 0;
		public static readonly int FALSE	= 1;
	}
	public class CAttribActionConditions : CDbTable
	{
        public Guid AttribActionConditionID { get { return GetAttrib("AttribActionConditionID").Guid; } set { GetAttrib("AttribActionConditionID").Guid = value; } }
        public Guid ObjectID        { get { return GetAttrib("ObjectID").Guid; } set { GetAttrib("ObjectID").Guid = value; } }
        public Guid ConditonID      { get { return GetAttrib("ConditonID").Guid; } set { GetAttrib("ConditonID").Guid = value; } }
		public int Type				{ get { return GetAttrib("Type").Int; }		set { GetAttrib("Type").Int = value; } }
		public int Value			{ get { return GetAttrib("Value").Int; }	set { GetAttrib("Value").Int = value; } }
		public int Revision			{ get { return GetAttrib("Revision").Int; }	set { GetAttrib("Revision").Int = value; } }

		public CAttribActionConditions() : base()
		{
		}
        /// <summary>
        /// Gives the row a fresh ID and sets two of the three select-key columns; DefaultValues
        /// does nothing, so the caller must also set Type before the triple can address one row.
        /// </summary>
        public CAttribActionConditions(CDatabase Database, Guid ObjectID, Guid ConditonID) : base(Database) 
		{
            GetAttrib("AttribActionConditionID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid   = ObjectID;
            GetAttrib("ConditonID").Guid = ConditonID;
			DefaultValues();
        }
        public CAttribActionConditions(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
        {
        }
		public void DefaultValues()
		{
		}
		/// <summary>
		/// Kept in the same order as TableSelectColumns, so element i here is the value for column
		/// i there; reordering one array without the other pairs values with the wrong columns.
		/// </summary>
		public override object[] TableSelectObjects()
		{
            return new object[] { GetAttrib("ObjectID").Value, GetAttrib("ConditonID").Value, GetAttrib("Type").Value};
		}
		public override string[] TableSelectColumns()
		{
            return new string[] { "ObjectID", "ConditonID", "Type" };
		}
		protected override void Init()
		{
            base.Init();
            this.TableName = "tabAttribActionConditions";
            // The generated ID is flagged FKEY, while the three PKEY columns below form the key
            // that TableSelectColumns also uses.
            AddAttrib(new CDbAttrib("AttribActionConditionID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ConditonID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Type", SqlDbType.Int, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Value", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
	}

	public class CAttribActionConditionsSet : CDbSet
	{
		public CAttribActionConditions this[int nIndex] { get { return (CAttribActionConditions)GetObject(nIndex); } }
		internal override CDbTable GetObject(int nIndex)
		{
			CAttribActionConditions obj = new CAttribActionConditions(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return obj;
		}
		internal CAttribActionConditionsSet(CDatabase Database, string csSqlCommand) : base(Database) { CommandText = csSqlCommand; }
		internal CAttribActionConditionsSet(CDatabase Database) : base(Database) { CommandText = "SELECT * FROM " + TableName; }
		/// <summary>
		/// The table name is joined in before formatting, so nCount 10 yields "SELECT TOP 10 * FROM
		/// tabAttribActionConditions".
		/// </summary>
		internal CAttribActionConditionsSet(CDatabase Database, int nCount) : base(Database) { CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount); }
		protected override void Init()
		{
			base.Init();
			this.TableName = "tabAttribActionConditions";
		}
	}
}
