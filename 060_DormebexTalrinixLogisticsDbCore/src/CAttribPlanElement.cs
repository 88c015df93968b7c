/*
 * Maps one row of tabAttribPlanElement, a bottom and a top plan level for an object, onto typed
 * properties backed by named attributes that Init registers. The constructors either wrap a loaded
 * DataRow or create a row from values under a fresh ID.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribPlanElement : CDbTable 
	{
		// Columns
		public Guid AttribPlanID
		{
			// The property is named AttribPlanID, but it reads and writes the AttribPlanElementID
			// column.
			get { return GetAttrib("AttribPlanElementID").Guid; }
			set { GetAttrib("AttribPlanElementID").Guid = value; }
		}
		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}
		public Guid PlanLevelBottomID
		{
			get { return GetAttrib("PlanLevelBottomID").Guid; }
			set { GetAttrib("PlanLevelBottomID").Guid = value;}
		}
		public Guid PlanLevelTopID
		{
			get { return GetAttrib("PlanLevelTopID").Guid; }
			set { GetAttrib("PlanLevelTopID").Guid = value; }
		}
		public int Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}

		// Konstruktor mit DataRow
		public CAttribPlanElement(CDatabase Database, DataRow row, bool bPopulate) 
			: base(Database, row, bPopulate)
		{
		}
		// Konstruktor mit Parametern
		public CAttribPlanElement(CDatabase Database, 
			Guid ObjectID, 
			Guid PlanLevelBottomID, 
			Guid PlanLevelTopID) 
			: base(Database)
		{
			// A new ID is generated on each call; Revision is left unset.
			GetAttrib("AttribPlanElementID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("PlanLevelBottomID").Guid = PlanLevelBottomID;
			GetAttrib("PlanLevelTopID").Guid = PlanLevelTopID;
		}
		// Initialisieren
		override protected void Init() 
		{
			// Grundklassen-Initialisierung
			base.Init();

			// Tabelle
			TableName = "tabAttribPlanElement";

			// Attribute
			AddAttrib(new CDbAttrib("AttribPlanElementID", SqlDbType.UniqueIdentifier, 			
				CDbAttrib.FKEY, false));
			// ObjectID carries PKEY and the element's own ID carries FKEY; both plan level IDs are
			// plain attributes.
			AddAttrib(new CDbAttrib("ObjectID", 
				SqlDbType.UniqueIdentifier, 
				CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("PlanLevelBottomID", SqlDbType.UniqueIdentifier, 
				CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PlanLevelTopID", SqlDbType.UniqueIdentifier, 
				CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
	}
}
