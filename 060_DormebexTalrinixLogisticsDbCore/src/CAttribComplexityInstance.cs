/*
 * Maps tabAttribComplexityInstance rows, each holding one floating-point complexity value tied to
 * an object ID, to typed objects. CAttribComplexityInstance reads and writes its columns through
 * named attributes registered in Init, and CAttribComplexityInstanceSet turns rows of a loaded
 * query into such objects by index.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribComplexityInstance : CDbTable
	{
		public Guid AttribComplexityInstanceID	{ get { return GetAttrib("AttribComplexityInstanceID").Guid; }	set { GetAttrib("AttribComplexityInstanceID").Guid = value; } }
        public Guid ObjectID		            { get { return GetAttrib("ObjectID").Guid; }			set { GetAttrib("ObjectID").Guid = value; } }
		public double Complexity				{ get { return GetAttrib("Complexity").Double; }				set { GetAttrib("Complexity").Double = value; } }
		public int Revision						{ get { return GetAttrib("Revision").Int; }				set { GetAttrib("Revision").Int = value; } }
		/// <summary>
		/// A new row gets a fresh primary key and the given object ID before DefaultValues runs, so
		/// defaults never overwrite the IDs.
		/// </summary>
		public CAttribComplexityInstance(CDatabase Database, Guid ObjectID) : base(Database) 
		{ 
			GetAttrib("AttribComplexityInstanceID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
            DefaultValues();
        }
        public CAttribComplexityInstance(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) { }
        public void DefaultValues()
        {
			// Only Complexity gets a default; Revision keeps whatever the attribute holds until
			// set.
			Complexity = 0;
		}

		protected override void Init()
		{
			base.Init();
			this.TableName = "tabAttribComplexityInstance";
			AddAttrib(new CDbAttrib("AttribComplexityInstanceID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Complexity", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
	}

	public class CAttribComplexityInstanceSet : CDbSet
	{
		public CAttribComplexityInstance this[int nIndex] { get { return (CAttribComplexityInstance)GetObject(nIndex); } }
		/// <summary>
		/// Each call builds a new wrapper over the row, so two reads of the same index give two
		/// distinct objects over one DataRow.
		/// </summary>
		internal override CDbTable GetObject(int nIndex)
		{
			CAttribComplexityInstance obj = new CAttribComplexityInstance(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return obj;
		}
		internal CAttribComplexityInstanceSet(CDatabase Database, string csSqlCommand) : base(Database) { CommandText = csSqlCommand; }
		internal CAttribComplexityInstanceSet(CDatabase Database) : base(Database) { CommandText = "SELECT * FROM " + TableName; }
		/// <summary>
		/// The count is formatted in after the table name is joined, so nCount 5 yields "SELECT TOP
		/// 5 * FROM tabAttribComplexityInstance".
		/// </summary>
		internal CAttribComplexityInstanceSet(CDatabase Database, int nCount) : base(Database) { CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount); }
		protected override void Init()
		{
			base.Init();
			this.TableName = "tabAttribComplexityInstance";
		}
	}
}
