/*
 * Maps one row of tabAttribPhase onto typed properties backed by named attributes, which Init
 * registers with their SQL types and key flags. Instances come from a parameterless constructor,
 * an existing DataRow, a given ID, or a full set of values under a freshly generated ID. The two
 * value constructors differ only in whether Color is set. No constructor here sets Revision.
 */
using System;
using System.Data;

// DbCore.CAttribPhase 
//
// Diese DB-Klasse keineswegs mit dem CAttribPhaseElement verwechseln!

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribPhase : CDbTable 
	{
		// Spalten

		public System.Guid AttribPhaseID
		{
			get { return GetAttrib("AttribPhaseID").Guid; }
			set { GetAttrib("AttribPhaseID").Guid = value; }
		}
		public System.Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}
		public int Nr
		{
			get { return GetAttrib("Nr").Int; }
			set { GetAttrib("Nr").Int = value; }
		}
		public System.DateTime StartDate
		{
			get { return GetAttrib("StartDate").DateTime; }
			set { GetAttrib("StartDate").DateTime = value; }
		}
		public System.DateTime EndDate
		{
			get { return GetAttrib("EndDate").DateTime; }
			set { GetAttrib("EndDate").DateTime = value; }
		}		
		public System.DateTime ProductionDate
		{
			get { return GetAttrib("ProductionDate").DateTime; }
			set { GetAttrib("ProductionDate").DateTime = value; }
		}	
		public System.Guid PhaseTypeID
		{
			get { return GetAttrib("PhaseTypeID").Guid; }
			set { GetAttrib("PhaseTypeID").Guid = value; }			
		}
		public int Color
		{
			get { return GetAttrib("Color").Int; }
			set { GetAttrib("Color").Int = value; }
		}	
		public int Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}
		// base-Konstruktor, der von DataReadern benutzt wird
		public CAttribPhase()
		{
		}
		// Konstruktor mit DataRow
		public CAttribPhase(CDatabase Database, DataRow row, bool bPopulate) 
			: base(Database, row, bPopulate)
		{
		}
		// Konstruktor mit vorgegebener GUID
		public CAttribPhase(CDatabase Database, Guid objectID) 
			: base(Database)
		{
			// Only AttribPhaseID is set; the other columns stay at their initial values until
			// assigned.
			AttribPhaseID = objectID;
		}
		// Konstruktor mit Parametern
		public CAttribPhase(CDatabase Database, Guid objectID, int nr, 
			DateTime startDate, DateTime endDate, 
			DateTime productionDate, Guid phaseTypeID) 
            : base(Database)
		{
			// A new ID is generated on each call; Color and Revision are left unset in this
			// overload.
			AttribPhaseID = Guid.NewGuid();
			ObjectID = objectID;
			Nr = nr;
			StartDate = startDate;
			EndDate = endDate;
			ProductionDate = productionDate;
			PhaseTypeID = phaseTypeID;
		}

		// Konstruktor mit Parametern
        public CAttribPhase(CDatabase Database, Guid objectID, int nr,
            DateTime startDate, DateTime endDate,
            DateTime productionDate, Guid phaseTypeID, int color)
            : base(Database)
        {
            // Same steps as the overload above, plus Color; each call still generates its own new
            // ID.
            AttribPhaseID = Guid.NewGuid();
            ObjectID = objectID;
            Nr = nr;
            StartDate = startDate;
            EndDate = endDate;
            ProductionDate = productionDate;
            PhaseTypeID = phaseTypeID;
            Color = color;
        }


		// Initialisieren
		override protected void Init() 
		{
			// Grundklassen-Initialisierung
			base.Init();

			// Tabelle
			TableName = "tabAttribPhase";

			// Attribute
			AddAttrib(new CDbAttrib("AttribPhaseID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			// Besides ObjectID, PhaseTypeID is also flagged PKEY, so two columns in this table
			// carry that flag, while the row's own ID carries FKEY.
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("Nr", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("StartDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("EndDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ProductionDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PhaseTypeID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("Color", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));

		}
	}
}
