/*
 * Wraps one row of the tabAttribIFCBuildingPset table, where each property reads or writes an
 * attribute by the column name registered in Init, so a property's name string must match its Init
 * entry exactly. The constructors that take a database generate a new row identifier, and the
 * DataRow constructor keeps the values that were loaded.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore;


namespace Dormebex.Talrinix.Logistics.DbCore
{	
	/// <summary>
	/// Class <c>CAttribIFCBuildingPset</c>.
	/// </summary>
	public class CAttribIFCBuildingPset : CDbTable
	{
		#region Properties

		public Guid AttribIFCBuildingPsetID
		{
			get { return GetAttrib("AttribIFCBuildingPsetID").Guid; }
			set { GetAttrib("AttribIFCBuildingPsetID").Guid = value; }
		}

		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}

        /// <summary>
        /// BuildingID and YearOfConstruction are both NVarChar text, so the year is kept as a
        /// string and nothing here checks its format.
        /// </summary>
        public string BuildingID
        {
            get { return GetAttrib("BuildingID").String; }
            set { GetAttrib("BuildingID").String = value; }
        }

        public string YearOfConstruction
        {
            get { return GetAttrib("YearOfConstruction").String; }
            set { GetAttrib("YearOfConstruction").String = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        #endregion
		
		
		#region Constructors
        /// <summary>
        /// The parameterless constructor passes no database and assigns no identifier.
        /// </summary>
        public CAttribIFCBuildingPset()
            : base()
        {
        }

		public CAttribIFCBuildingPset(CDatabase Database, DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}

        /// <summary>
        /// Constructor.  Using this constructor will create a read/write object.
        /// </summary>
        /// <param name="Database">Database connection object</param>
        /// <param name="objectID">Unique identifier</param>
        public CAttribIFCBuildingPset(CDatabase Database, Guid objectID)
            : base(Database)
        {
            // A new random identifier is made on every call, so two objects built for the same
            // objectID get different AttribIFCBuildingPsetID values.
            AttribIFCBuildingPsetID = Guid.NewGuid();
            ObjectID = objectID;
        }

        /// <summary>
        /// Constructor.  Using this constructor will create a read/write object.
        /// </summary>
        /// <param name="Database">Database connection object</param>
        public CAttribIFCBuildingPset(CDatabase Database)
            : base(Database)
        {
            AttribIFCBuildingPsetID = Guid.NewGuid();
        }

 

		/// <summary>
		/// Initialize the default values for new objects
		/// </summary>
		protected override void Init()
		{
			base.Init();
			// Table name in database
			TableName = "tabAttribIFCBuildingPset";			
			
			AddAttrib(new CDbAttrib("AttribIFCBuildingPsetID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			// Here ObjectID, not the generated AttribIFCBuildingPsetID, is the column flagged
			// PKEY.
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("BuildingID", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("YearOfConstruction", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
		#endregion	

    }
}
