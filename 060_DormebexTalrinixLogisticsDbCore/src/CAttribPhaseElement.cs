/*
 * Maps one row of tabAttribPhaseElement, a progress value with a date for an object, onto typed
 * properties. Init names the table and registers each column with its SQL type and key flag. New
 * rows built from values get a fresh ID, the ID-only constructor wraps a given ID, and the DataRow
 * constructor wraps data that has already been loaded.
 */
using System;
using System.Data;

// DbCore.CAttribPhaseElement

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribPhaseElement : CDbTable 
	{
		// Spalten

		public System.Guid AttribPhaseElementID
		{
			get { return GetAttrib("AttribPhaseElementID").Guid; }
			set { GetAttrib("AttribPhaseElementID").Guid = value; }
		}
		public System.Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}
		public int Progress
		{
			get { return GetAttrib("Progress").Int; }
			set { GetAttrib("Progress").Int = value; }
		}
		public System.DateTime Date
		{
			get { return GetAttrib("Date").DateTime; }
			set { GetAttrib("Date").DateTime = value; }
		}
		public int Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}

		// base-Konstruktor, der von DataReadern benutzt wird
		public CAttribPhaseElement()
		{
		}
		// Konstruktor mit DataRow
		public CAttribPhaseElement(CDatabase Database, DataRow row, bool bPopulate) 
			: base(Database, row, bPopulate)
		{
		}
		// Konstruktor mit vorgegebener GUID
		public CAttribPhaseElement(CDatabase Database, Guid objectID) 
			: base(Database)
		{
			// Only the element's own ID is set; Progress, Date and Revision stay at their initial
			// values.
			AttribPhaseElementID = objectID;
		}
		// Konstruktor mit Parametern
		public CAttribPhaseElement(CDatabase Database, Guid objectID, int progress, DateTime date) 
			: base(Database)
		{
			// A new ID is generated on each call; Revision is not set here.
			AttribPhaseElementID = Guid.NewGuid();
			ObjectID = objectID;
			Progress = progress;
			Date = date;
		}


		// Initialisieren
		override protected void Init() 
		{
			// Grundklassen-Initialisierung
			base.Init();

			// Tabelle
			TableName = "tabAttribPhaseElement";

			// Attribute
			AddAttrib(new CDbAttrib("AttribPhaseElementID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			// ObjectID carries PKEY and the element's own ID carries FKEY.
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("Progress", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Date", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));

		}
	}
}
