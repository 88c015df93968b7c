/*
 * Maps one row of tabAttribOwnerHistory onto typed properties. Each property reads or writes a
 * named attribute through GetAttrib. Init sets the table name and registers those attributes with
 * their SQL types and key flags. A row can be wrapped from an existing DataRow, created empty
 * around a given ID, or built from all values under a freshly generated ID. The names passed to
 * GetAttrib must match those registered in Init exactly, and the constructors rely on those
 * attributes already existing when their bodies run.
 */
using System;
using System.Data;
namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribOwnerHistory : CDbTable
	{
		// spalten name  und Felder,  bei spalten die Felder ist unwichtig
		public Guid AttribGeneralID
		{
			// The property name differs from its column: it reads and writes AttribOwnerHistoryID,
			// the same value the constructors set.
			get { return GetAttrib("AttribOwnerHistoryID").Guid; }
			set { GetAttrib("AttribOwnerHistoryID").Guid = value; }
		}
		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}
		public string PersonName
		{
			get { return GetAttrib("PersonName").String; }
			set { GetAttrib("PersonName").String = value; }
		}
		public string OrganisationName
		{
			get { return GetAttrib("OrganisationName").String; }
			set { GetAttrib("OrganisationName").String = value; }
		}
		public string FileChangeAction
		{
			get { return GetAttrib("FileChangeAction").String; }
			set { GetAttrib("FileChangeAction").String = value; }
		}
		public System.DateTime DateCreation
		{
			get { return GetAttrib("DateCreation").DateTime; }
			set { GetAttrib("DateCreation").DateTime = value; }
		}
		public string ApplicationDeveloperName
		{
			get { return GetAttrib("ApplicationDeveloperName").String; }
			set { GetAttrib("ApplicationDeveloperName").String = value; }
		}
		public string Version
		{
			// Backed by the VersionChar column, not by a column named Version.
			get { return GetAttrib("VersionChar").String; }
			set { GetAttrib("VersionChar").String = value; }
		}
		public string ApplicationFullName
		{
			get { return GetAttrib("ApplicationFullName").String; }
			set { GetAttrib("ApplicationFullName").String = value; }
		}
		public string ApplicationIdentifier
		{
			get { return GetAttrib("ApplicationIdentifier").String; }
			set { GetAttrib("ApplicationIdentifier").String = value; }
		}
		// Konstruktor mit DataRow
		public CAttribOwnerHistory(CDatabase Database, DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}

		// Konstruktor mit vorgegebener GUID
		public CAttribOwnerHistory(CDatabase Database, Guid AttribGeneralID)
			: base(Database)
		{
            // Only the ID is set here; every other attribute keeps its initial value until
            // assigned.
            GetAttrib("AttribOwnerHistoryID").Guid = AttribGeneralID;
		}
		// Konstruktor mit Parametern 

		public CAttribOwnerHistory(CDatabase Database, Guid ObjectID, string PersonName, string OrganisationName, string FileChangeAction, System.DateTime DateCreation, string ApplicationDeveloperName, string Version, string ApplicationFullName, string ApplicationIdentifier)
			: base(Database)
		{
			// Every row built from values gets a new random ID, so two calls with identical
			// arguments still produce two distinct IDs.
			GetAttrib("AttribOwnerHistoryID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("PersonName").String = PersonName;
			GetAttrib("OrganisationName").String = OrganisationName;
			GetAttrib("FileChangeAction").String = FileChangeAction;
			GetAttrib("DateCreation").DateTime = DateCreation;
			GetAttrib("ApplicationDeveloperName").String = ApplicationDeveloperName;
			// The Version argument is stored in VersionChar, the same column the Version property
			// uses.
			GetAttrib("VersionChar").String = Version;
			GetAttrib("ApplicationFullName").String = ApplicationFullName;
			GetAttrib("ApplicationIdentifier").String = ApplicationIdentifier;
		}
		// Initialisieren
		override protected void Init()
		{
			// Grundklassen-Initialisierung
			base.Init();
			// Tabelle
			TableName = "tabAttribOwnerHistory";
			// Attribute
			AddAttrib(new CDbAttrib("AttribOwnerHistoryID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			// The key flags are taken as written: the row's own ID carries FKEY and ObjectID
			// carries PKEY.
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			// The remaining columns, including DateCreation as DateTime, are flagged ATTRIB and
			// carry no key flag.
			AddAttrib(new CDbAttrib("PersonName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("OrganisationName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("FileChangeAction", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DateCreation", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ApplicationDeveloperName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("VersionChar", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ApplicationFullName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ApplicationIdentifier", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
		}
	}
}
