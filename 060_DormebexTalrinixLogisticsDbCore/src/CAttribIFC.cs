using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore;


namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Class <c>CAttribIFC</c>.
	/// </summary>
	public class CAttribIFC : CDbTable
	{
		#region Properties

		public Guid AttribIFCID
		{
			get { return GetAttrib("AttribIFCID").Guid; }
			set { GetAttrib("AttribIFCID").Guid = value; }
		}

		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}

        public Guid IFC_ID
        {
            get { return GetAttrib("IFC_ID").Guid; }
            set { GetAttrib("IFC_ID").Guid = value; }
        }


        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }
		#endregion

		
		#region Constructors
		public CAttribIFC(CDatabase Database, DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}

        /// <summary>
        /// Constructor.  Using this constructor will create a read/write object.
        /// </summary>
        /// <param name="Database">Database connection object</param>
        /// <param name="AttribIFCID">Unique identifier</param>
        public CAttribIFC(CDatabase Database, Guid AttribIFCID)
            : base(Database)
        {
            // Only the row id is set; ObjectID, which is flagged PKEY, stays unset.
            GetAttrib("AttribIFCID").Guid = AttribIFCID;
        }

		/// <summary>
		/// Constructor.  Using this constructor will create a read/write object.
		/// </summary>
		/// <param name="Database">Database connection object</param>
		public CAttribIFC(CDatabase Database,Guid ObjectID, Guid IFC_ID)
			: base(Database)
		{
			// A fresh row id is made, while ObjectID acts as the key, so there is one IFC row per
			// object.
			GetAttrib("AttribIFCID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("IFC_ID").Guid = IFC_ID; 
		}
		
		/// <summary>
		/// Initialize the default values for new objects
		/// </summary>
		protected override void Init()
		{
			base.Init();
			// Table name in database
			TableName = "tabAttribIFC";			
			
			// The id is flagged FKEY and ObjectID PKEY, so rows are located by the object they
			// belong to.
			AddAttrib(new CDbAttrib("AttribIFCID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("IFC_ID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
		#endregion
	}
}
