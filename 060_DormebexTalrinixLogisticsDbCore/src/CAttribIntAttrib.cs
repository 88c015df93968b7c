/*
 * Maps one row of tabAttribIntAttrib, an integer value tied to an object and a FreeAttribID, onto
 * typed properties. Init declares the columns. The row is looked up by the pair ObjectID and
 * FreeAttribID, which are also the two columns marked PKEY.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribIntAttrib : CDbTable
	{
		public Guid AttribIntAttribID
        {
			get		{ return GetAttrib("AttribIntAttribID").Guid; }
			set		{ GetAttrib("AttribIntAttribID").Guid = value; }
		}
		public Guid ObjectID
		{
			get		{ return GetAttrib("ObjectID").Guid; }
			set		{ GetAttrib("ObjectID").Guid = value; }
		}
		public Int32 Value
		{
			get		{ return GetAttrib("Value").Int; }
			set		{ GetAttrib("Value").Int = value; }
		}
		public Guid FreeAttribID
		{
			get		{ return GetAttrib("FreeAttribID").Guid; }
			set		{ GetAttrib("FreeAttribID").Guid = value; }
		}
		public Int32 Revision
		{
			get		{ return GetAttrib("Revision").Int; }
			set		{ GetAttrib("Revision").Int = value; }
		}

		public CAttribIntAttrib()
		{
		}

		public CAttribIntAttrib(CDatabase Database, DataRow row, Boolean bPopulate) : 
			base(Database, row, bPopulate)
		{}

		/// <summary>
		/// Sets only the key; every other column keeps its default until it is assigned.
		/// </summary>
		public CAttribIntAttrib(CDatabase Database, Guid AttribIntAttribID) : base(Database)
		{
			GetAttrib("AttribIntAttribID").Guid = AttribIntAttribID;
		}

		/// <summary>
		/// Creates a new record with a fresh key; Revision is not set here.
		/// </summary>
		public CAttribIntAttrib(CDatabase Database, Guid ObjectID, int Value, Guid FreeAttribID) : base(Database)
		{
			GetAttrib("AttribIntAttribID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("Value").Int = Value;
			GetAttrib("FreeAttribID").Guid = FreeAttribID;
		}

		protected override void Init()
		{
			base.Init ();

			TableName = "tabAttribIntAttrib";

			AddAttrib(new CDbAttrib("AttribIntAttribID", SqlDbType.UniqueIdentifier,CDbAttrib.FKEY,false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier,CDbAttrib.PKEY,false));
			AddAttrib(new CDbAttrib("Value", SqlDbType.Int,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("FreeAttribID", SqlDbType.UniqueIdentifier,CDbAttrib.PKEY,false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int,CDbAttrib.ATTRIB,false));
		}

		/// <summary>
		/// These values match TableSelectColumns by position, so both arrays must keep the same
		/// order.
		/// </summary>
		public override object[] TableSelectObjects()
		{
			return new object[] {GetAttrib("ObjectID").Value, GetAttrib("FreeAttribID").Value};
		}

		public override string[] TableSelectColumns()
		{
			return new string[] {"ObjectID", "FreeAttribID"};
		}
		
	}
}
