using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore;


namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Class <c>CAttribIFCBeamPset</c>.
	/// </summary>
	public class CAttribIFCBeamPset : CDbTable
	{
		#region Properties

		public Guid AttribIFCBeamPsetID
		{
			get { return GetAttrib("AttribIFCBeamPsetID").Guid; }
			set { GetAttrib("AttribIFCBeamPsetID").Guid = value; }
		}

		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}

        public double Span
        {
            get { return GetAttrib("Span").Double; }
            set { GetAttrib("Span").Double = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        #endregion
		
		
		#region Constructors
        /// <summary>
        /// Has no database, so this object cannot load or save until it is attached to one.
        /// </summary>
        public CAttribIFCBeamPset() : base()
        {
        }

		public CAttribIFCBeamPset(CDatabase Database, DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}

        /// <summary>
        /// Constructor.  Using this constructor will create a read/write object.
        /// </summary>
        /// <param name="Database">Database connection object</param>
        /// <param name="objectID">Unique identifier</param>
        public CAttribIFCBeamPset(CDatabase Database, Guid objectID)
            : base(Database)
        {
            // ObjectID is the PKEY column, so two psets made for the same object refer to the same
            // row.
            AttribIFCBeamPsetID = Guid.NewGuid();
            ObjectID = objectID;
        }

        /// <summary>
        /// Constructor.  Using this constructor will create a read/write object.
        /// </summary>
        /// <param name="Database">Database connection object</param>
        public CAttribIFCBeamPset(CDatabase Database)
            : base(Database)
        {
            // ObjectID is left unset, and it has to be assigned before the row can be identified.
            AttribIFCBeamPsetID = Guid.NewGuid();
        }


 

		/// <summary>
		/// Initialize the default values for new objects
		/// </summary>
		protected override void Init()
		{
			base.Init();
			// Table name in database
			TableName = "tabAttribIFCBeamPset";			
			
			// The same key layout as the other IFC tables: a generated id flagged FKEY, and
			// ObjectID as the key.
			AddAttrib(new CDbAttrib("AttribIFCBeamPsetID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Span", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
		#endregion	

    }
}
