/*
 * Wraps one row of tabAttribFileExportSorting as a CDbTable whose typed properties read and write
 * named attributes. Init registers the eight columns. The value constructor fills them with a new
 * ID and the given keys, then calls DefaultValues to derive the sort direction from Type.
 * TableSelectObjects and TableSelectColumns give the four key columns and their current values in
 * the same order, and GetCopyObjectsAttribute lists the value columns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    //-------------------------------------------------------------------------
    // class CAttribFileExportSorting
    //-------------------------------------------------------------------------
    public class CAttribFileExportSorting : CDbTable
    {
        //---------------------------------------------------------------------
        // property methods
        //---------------------------------------------------------------------
        public Guid AttribFileExportSortingID
        {
            // Each property goes through GetAttrib by column name, so every name used here must
            // match one registered in Init.
            get { return GetAttrib("AttribFileExportSortingID").Guid; }
            set { GetAttrib("AttribFileExportSortingID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public int OrderNr
        {
            get { return GetAttrib("OrderNr").Int; }
            set { GetAttrib("OrderNr").Int = value; }
        }

        public int Type
        {
            get { return GetAttrib("Type").Int; }
            set { GetAttrib("Type").Int = value; }
        }

        public int SortAscDesc
        {
            get { return GetAttrib("SortAscDesc").Int; }
            set { GetAttrib("SortAscDesc").Int = value; }
        }

        public int MainOrType
        {
            get { return GetAttrib("MainOrType").Int; }
            set { GetAttrib("MainOrType").Int = value; }
        }

        public int ReinfOrGird
        {
            get { return GetAttrib("ReinfOrGird").Int; }
            set { GetAttrib("ReinfOrGird").Int = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        //---------------------------------------------------------------------
        // consturctors and destructors
        //---------------------------------------------------------------------
        public CAttribFileExportSorting()
            : base()
        {

        }

        public CAttribFileExportSorting(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {

        }

        /// <summary>
        /// Builds a new row: the ID gets a new Guid and SortAscDesc and Revision start at 0.
        /// DefaultValues then runs on the assigned Type and MainOrType, so with MainOrType 0 a Type
        /// outside 0 to 7 makes this constructor throw.
        /// </summary>
        public CAttribFileExportSorting(CDatabase Database, Guid ObjectID, int type, int orderNr, int mainORtype, int reinfORgird)
            : base(Database)
        {
            GetAttrib("AttribFileExportSortingID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("OrderNr").Int = orderNr;
            GetAttrib("Type").Int = type;
            // This 0 survives only when DefaultValues leaves SortAscDesc alone, that is when
            // MainOrType is not 0 or Type is 5, 6 or 7.
            GetAttrib("SortAscDesc").Int = 0;
            GetAttrib("MainOrType").Int = mainORtype;
            GetAttrib("ReinfOrGird").Int = reinfORgird;
            GetAttrib("Revision").Int = 0;

            DefaultValues();
        }

        //---------------------------------------------------------------------
        // methods
        //---------------------------------------------------------------------

        public void DefaultValues()
        {
            // Only MainOrType 0 is handled; for any other value SortAscDesc keeps what it held, so
            // calling this on a loaded row with MainOrType 1 changes nothing.
            if (MainOrType == 0)
            {
                // Maps Type to a direction: for example Type 2 gives 1, Type 4 gives -1 and Type 6
                // gives 0.
                switch (Type)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        SortAscDesc = 1;
                        break;
                    case 4:
                        SortAscDesc = -1;
                        break;
                    case 5:
                    case 6:
                    case 7:
                        SortAscDesc = 0;
                        break;
                    default:
                        // Any Type outside 0 to 7 raises InvalidEnumArgumentException, and no
                        // field is changed before the throw.
                        throw new System.ComponentModel.InvalidEnumArgumentException();
                }
            }
        }

        //---------------------------------------------------------------------
        // overriden methods
        //---------------------------------------------------------------------

        protected override void Init()
        {
            // The base setup runs first, then the table name and column list of this row type are
            // set.
            base.Init();

            TableName = "tabAttribFileExportSorting";

            // The four columns flagged PKEY here, ObjectID, Type, MainOrType and ReinfOrGird, are
            // the same four that TableSelectColumns returns.
            AddAttrib(new CDbAttrib("AttribFileExportSortingID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("OrderNr", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Type", SqlDbType.Int, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("SortAscDesc", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MainOrType", SqlDbType.Int, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ReinfOrGird", SqlDbType.Int, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }

        public override object[] TableSelectObjects()
        {
            // Position i of this array pairs with column i of TableSelectColumns, so both lists
            // must keep the same order.
            return new object[] { GetAttrib("ObjectID").Value, GetAttrib("Type").Value,
                                   GetAttrib("MainOrType").Value, GetAttrib("ReinfOrGird").Value };
        }

        public override string[] TableSelectColumns()
        {
            return new string[] { "ObjectID", "Type", "MainOrType", "ReinfOrGird" };
        }

        static public string[] GetCopyObjectsAttribute()
        {
            // Lists the value columns and leaves out AttribFileExportSortingID, ObjectID and
            // Revision.
            return new string[] { "OrderNr", "Type", "SortAscDesc", "MainOrType", "ReinfOrGird" };
        }
    }
}
