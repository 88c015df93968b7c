/*
 * Maps one row of tabAttribPlan onto typed properties, and exposes the binary Matrix column as a
 * CMatrix object. That wrapper is created lazily on the first read and cached in dbMatrix. The
 * setter writes the binary column and keeps any cached wrapper's BinData in step. Init registers
 * the columns with their SQL types and key flags.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribPlan : CDbTable 
	{
        /// <summary>
        /// Cached CMatrix for the Matrix column; it stays null until Matrix is first read.
        /// </summary>
        private CMatrix dbMatrix;

        // Spalten
		public Guid AttribPlanID
		{
			get { return GetAttrib("AttribPlanID").Guid; }
			set { GetAttrib("AttribPlanID").Guid = value; }
		}
		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}
		public bool IsParent
		{
			get { return GetAttrib("IsParent").Bit; }
			set { GetAttrib("IsParent").Bit = value; }
		}
		public CMatrix Matrix
		{
			get 
            { 
                // The wrapper is built once from the column's bytes, even when they are null.
                // Later reads return the same object.
                if(dbMatrix == null)
                    dbMatrix = new CMatrix(GetAttrib("Matrix").Binary);
                return dbMatrix; 
            }
		    set
		    {
                // A null value clears both the column and the cached wrapper's data. Otherwise the
                // value's bytes go into the column and into the cached wrapper, which stays the
                // same object and is not replaced by value.
                if (value == null)
                {
                    GetAttrib("Matrix").Binary = null;
                    if (dbMatrix != null)
                        dbMatrix.BinData = null;                            
                }
                else
                {
                    GetAttrib("Matrix").Binary = value.BinData;
                    if (dbMatrix != null)
                        dbMatrix.BinData = value.BinData;                   
                }
		    }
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

        public CAttribPlan()
        {
        }
		// Konstruktor mit DataRow
		public CAttribPlan(CDatabase Database, DataRow row, bool bPopulate) 
			: base(Database, row, bPopulate)
		{
		}
		// Konstruktor mit Parametern
		public CAttribPlan(CDatabase Database, 
			Guid ObjectID, 
			bool isparent,
			CMatrix matrix, 
			Guid PlanLevelBottomID, 
			Guid PlanLevelTopID) 
			: base(Database)
		{
			GetAttrib("AttribPlanID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("IsParent").Bit = isparent;
			// A null matrix leaves the Matrix column at its initial value instead of writing null.
			if (matrix != null)
				GetAttrib("Matrix").Binary = matrix.BinData;
			GetAttrib("PlanLevelBottomID").Guid = PlanLevelBottomID;
			GetAttrib("PlanLevelTopID").Guid = PlanLevelTopID;
		}
		// Initialisieren
		override protected void Init() 
		{
			// Grundklassen-Initialisierung
			base.Init();

			// Tabelle
			TableName = "tabAttribPlan";

			// Attribute
			AddAttrib(new CDbAttrib("AttribPlanID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("IsParent", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Matrix", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PlanLevelBottomID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PlanLevelTopID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
	}
}
