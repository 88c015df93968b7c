/*
 * Wraps one row of tabAttribFileExportWallPanel, holding four integer edge settings for an
 * ObjectID. Typed properties read and write the columns that Init registers, through GetAttrib by
 * name. The value constructor assigns a new ID and the ObjectID, starts every edge value and
 * Revision at 0, and then calls DefaultValues. GetCopyObjectsAttribute lists the four edge
 * columns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    //-------------------------------------------------------------------------
    // class CAttribFileExportWallPanel
    //-------------------------------------------------------------------------
    public class CAttribFileExportWallPanel : CDbTable
    {
        //---------------------------------------------------------------------
        // property methods
        //---------------------------------------------------------------------
        public Guid AttribFileExportWallPanelID
        {
            // The property names match the column names passed to GetAttrib, and each of those
            // must be registered in Init.
            get { return GetAttrib("AttribFileExportWallPanelID").Guid; }
            set { GetAttrib("AttribFileExportWallPanelID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public int EdgeConsistSmoothGroove
        {
            // The four edge properties are plain ints with no range check in this class.
            get { return GetAttrib("EdgeConsistSmoothGroove").Int; }
            set { GetAttrib("EdgeConsistSmoothGroove").Int = value; }
        }

        public int EdgeConsistSmoothTongue
        {
            get { return GetAttrib("EdgeConsistSmoothTongue").Int; }
            set { GetAttrib("EdgeConsistSmoothTongue").Int = value; }
        }

        public int EdgeConsistGrooveTongue
        {
            get { return GetAttrib("EdgeConsistGrooveTongue").Int; }
            set { GetAttrib("EdgeConsistGrooveTongue").Int = value; }
        }

        public int EdgeConsistSmoothGrooveTongue
        {
            get { return GetAttrib("EdgeConsistSmoothGrooveTongue").Int; }
            set { GetAttrib("EdgeConsistSmoothGrooveTongue").Int = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        //---------------------------------------------------------------------
        // consturctors and destructors
        //---------------------------------------------------------------------
        public CAttribFileExportWallPanel()
            : base()
        {

        }

        /// <summary>
        /// Wraps an existing DataRow; bPopulate is passed straight to the base constructor.
        /// </summary>
        public CAttribFileExportWallPanel(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {

        }

        /// <summary>
        /// Assigns a new Guid as ID and stores ObjectID; the edge values and Revision start at 0
        /// before DefaultValues runs.
        /// </summary>
        public CAttribFileExportWallPanel(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            GetAttrib("AttribFileExportWallPanelID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("EdgeConsistSmoothGroove").Int = 0;
            GetAttrib("EdgeConsistSmoothTongue").Int = 0;
            GetAttrib("EdgeConsistGrooveTongue").Int = 0;
            GetAttrib("EdgeConsistSmoothGrooveTongue").Int = 0;
            GetAttrib("Revision").Int = 0;

            DefaultValues();
        }

        //---------------------------------------------------------------------
        // methods
        //---------------------------------------------------------------------
        public void DefaultValues()
        {
            // DefaultValues writes the same 0 values the constructor already set, so a new row
            // ends with all four edge settings at 0. On a loaded row it resets any stored values
            // to 0.
            EdgeConsistSmoothGroove = 0;
            EdgeConsistSmoothTongue = 0;
            EdgeConsistGrooveTongue = 0;
            EdgeConsistSmoothGrooveTongue = 0;
        }

        //---------------------------------------------------------------------
        // overriden methods
        //---------------------------------------------------------------------

        protected override void Init()
        {
            // The base setup runs before the table name and columns of this row type are assigned.
            base.Init();

            TableName = "tabAttribFileExportWallPanel";

            AddAttrib(new CDbAttrib("AttribFileExportWallPanelID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            // Only ObjectID is flagged PKEY here, and this class defines no TableSelectObjects or
            // TableSelectColumns of its own, unlike the sorting rows.
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("EdgeConsistSmoothGroove", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("EdgeConsistSmoothTongue", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("EdgeConsistGrooveTongue", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("EdgeConsistSmoothGrooveTongue", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }

        static public string[] GetCopyObjectsAttribute()
        {
            // Lists the four edge columns and leaves out the ID, ObjectID and Revision.
            return new string[] { "EdgeConsistSmoothGroove", "EdgeConsistSmoothTongue", "EdgeConsistGrooveTongue", 
                                  "EdgeConsistSmoothGrooveTongue" };
        }
    }
}
