using System;
using System.Data.SqlClient;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Works on the view viewDrawingFileset
    /// </summary>
    public class CViewDrawingFilesetSet : CDbSet
    {
        #region "Properties"

        /// <summary>
        /// Read the object at the given index
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public CViewDrawingFileset this[int nIndex]
        {
            get
            {
                return (CViewDrawingFileset)GetObject(nIndex);
            }
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Retrieve an DrawingFileset object
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        internal override CDbTable GetObject(int nIndex)
        {
            CViewDrawingFileset obj = new CViewDrawingFileset(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return obj;
        }

        #endregion

        #region "Consructors"
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Database">The current database</param>
        /// <param name="csSqlCommand">The SqlCommand to retrieve the set of data</param>
        internal CViewDrawingFilesetSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Database">The current database</param>
        internal CViewDrawingFilesetSet(CDatabase Database)
            : base(Database)
        {
            // Sorted by parent first and then by drawing number, so the drawings of each parent
            // come together in numeric order.
            CommandText = "SELECT * FROM " + TableName + " ORDER BY LogParentID, DrawingNr";
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Database">The current database</param>
        internal CViewDrawingFilesetSet(CDatabase Database, Guid parentID)
            : base(Database)
        {
            // The Guid's ToString gives only hex digits and hyphens, so quoting it inside the SQL
            // text cannot break the statement.
            CommandText = string.Format("SELECT * FROM " + TableName + " WHERE LogParentID='{0}' ORDER BY DrawingNr", parentID.ToString());
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Database">The current database</param>
        internal CViewDrawingFilesetSet(CDatabase Database, Guid parentID, int drawingfileNumber)
            : base(Database)
        {
            // Filters to one drawing number under one parent. This normally gives a single file
            // set, but the view itself does not enforce that.
            CommandText = string.Format("SELECT * FROM " + TableName + " WHERE LogParentID='{0}' AND DrawingNr={1}", parentID.ToString(), drawingfileNumber.ToString());
        }

        /// <summary>
        /// Initializing constructor
        /// </summary>
        /// <param name="Database">Current database</param>
        internal CViewDrawingFilesetSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            // Uses the shared DefTablename so the set and the row class always name the same
            // table.
            TableName = CViewDrawingFileset.DefTablename;
        }
        #endregion

    }
}
