/*
 * Maps one row of tabAttribProjectStatus to typed properties that read and write named attributes
 * through GetAttrib. A new record gets a fresh AttribProjectStatusID, the given ObjectID and then
 * the defaults. A record built from a DataRow keeps the row's values.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	// -------------------------------------------------------------------------
	// -------------------------- CAttribProjectStatus -------------------------
	// -------------------------------------------------------------------------
	public class CAttribProjectStatus : CDbTable
	{
		public Guid AttribProjectStatusID
		{
			get { return GetAttrib("AttribProjectStatusID").Guid; }
			set { GetAttrib("AttribProjectStatusID").Guid = value; }
		}

		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}

		public int Sequence
		{
			get { return GetAttrib("Sequence").Int; }
			set { GetAttrib("Sequence").Int = value; }
		}

		public eProjectLoadGraphCalculation LoadGraph
		{
			// Stored as a plain Int column; the cast back to the enum succeeds even for a number
			// that matches no named member.
			get { return (eProjectLoadGraphCalculation)GetAttrib("LoadGraph").Int; }
			set { GetAttrib("LoadGraph").Int = (int)value; }
		}

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

		public CAttribProjectStatus(CDatabase Database, Guid ObjectID)
			: base(Database)
		{
			GetAttrib("AttribProjectStatusID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
			// Sets Sequence to 0 and LoadGraph to Include; Revision is left unset by this
			// constructor.
			DefaultValues();
		}

		/// <summary>
		/// DefaultValues is not called here, so loaded values are kept as they are.
		/// </summary>
		public CAttribProjectStatus(CDatabase Database, DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}

		public void DefaultValues()
		{
			Sequence = 0;
			LoadGraph = eProjectLoadGraphCalculation.Include;
		}

		/// <summary>
		/// Every name the properties pass to GetAttrib is registered here with its SQL type, so a
		/// property for a new column needs a matching AddAttrib line.
		/// </summary>
		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribProjectStatus";
			AddAttrib(new CDbAttrib("AttribProjectStatusID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("Sequence", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("LoadGraph", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
	}

}
