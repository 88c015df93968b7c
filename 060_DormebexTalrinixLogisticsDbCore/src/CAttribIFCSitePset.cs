/*
 * Holds one row of tabAttribIFCSitePset for a linked object, with properties that read and write
 * named column attributes via GetAttrib. The three site values, TotalArea, BuildableArea and
 * BuildingHeightLimit, are kept as NVarChar text, not numbers. Init names the table and registers
 * the five columns. Constructors either wrap an existing DataRow or create a new record with a
 * generated Guid, optionally linked by objectID.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribIFCSitePset : CDbTable
    {
        //////////////////////////////////////////////////////////////
        /// <summary>
        /// AttribIFCSitePsetID
        /// </summary>
        public System.Guid AttribIFCSitePsetID
        {
            get { return (System.Guid)(GetAttrib("AttribIFCSitePsetID").Guid); }
            set { GetAttrib("AttribIFCSitePsetID").Guid = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// ObjectID
        /// </summary>
        public System.Guid ObjectID
        {
            get { return (System.Guid)(GetAttrib("ObjectID").Guid); }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// TotalArea
        /// </summary>
        public string TotalArea
        {
            // Stored and returned as a string, so any number or unit is part of the text and is
            // not parsed here.
            get { return (string)(GetAttrib("TotalArea").String); }
            set { GetAttrib("TotalArea").String = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// BuildableArea
        /// </summary>
        public string BuildableArea
        {
            get { return (string)(GetAttrib("BuildableArea").String); }
            set { GetAttrib("BuildableArea").String = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// BuildingHeightLimit
        /// </summary>
        public string BuildingHeightLimit
        {
            // Also text; a height limit is neither checked nor converted by this class.
            get { return (string)(GetAttrib("BuildingHeightLimit").String); }
            set { GetAttrib("BuildingHeightLimit").String = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// Revision
        /// </summary>
        public int Revision
        {
            get { return (int)(GetAttrib("Revision").Int); }
            set { GetAttrib("Revision").Int = value; }
        }

        #region constructors


        /// <summary>
        /// Assigns no ID on this path.
        /// </summary>
        public CAttribIFCSitePset()
        {
            // do nothing
        }

        //----------------------------------------------------
        public CAttribIFCSitePset(CDatabase Database,
			DataRow row, bool bPopulate) : base(Database, row, bPopulate)
        {
        }

        //----------------------------------------------------
		public CAttribIFCSitePset(CDatabase Database, System.Guid objectID) : base(Database)
        {
            // Each call makes a new Guid for the record before storing the given object's ID.
            this.AttribIFCSitePsetID = System.Guid.NewGuid();
            this.ObjectID = objectID; //rel
        }

        //----------------------------------------------------
		public CAttribIFCSitePset(CDatabase Database) : base(Database)
		{	
			// Only the record ID is set; ObjectID remains for the caller to assign.
			this.AttribIFCSitePsetID = System.Guid.NewGuid();
		}

        #endregion

        //----------------------------------------------------
        protected override void Init()
        {
            // Base initialisation first, then this class's table name and columns.
            base.Init();

            this.TableName = "tabAttribIFCSitePset";
            AddAttrib(new CDbAttrib("AttribIFCSitePsetID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            // Registered as NVarChar to match the String accessor the property uses; BuildableArea
            // and BuildingHeightLimit follow the same pairing.
            AddAttrib(new CDbAttrib("TotalArea", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("BuildableArea", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("BuildingHeightLimit", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
