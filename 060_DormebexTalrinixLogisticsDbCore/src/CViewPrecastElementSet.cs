using System;
using System.Collections.Generic;
using System.Data;
 

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    ///  Works on the view viewPrecastElement
    /// </summary>
   public class CViewPrecastElementSet : CDbSet
    {
        #region "Properties"

        /// <summary>
        /// Read the object at the given index
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public CViewPrecastElement this[int nIndex]
        {
            get
            {
                return (CViewPrecastElement)GetObject(nIndex);
            }
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Retrieve an PrecastElement object
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        internal override CDbTable GetObject(int nIndex)
        {
            // Reads from the filled DataSet; this fails before Populate or with an index out of
            // range.
            CViewPrecastElement obj = new CViewPrecastElement(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return obj;
        }

        #endregion

        #region "Consructors"
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Database">The current database</param>
        /// <param name="csSqlCommand">The SqlCommand to retrieve the set of data</param>
        internal CViewPrecastElementSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Database">The current database</param>
        internal CViewPrecastElementSet(CDatabase Database)
            : base(Database)
        {
            // Sort order is parent, drawing, element type, then position. This groups the elements
            // of each drawing by type.
            CommandText = "SELECT * FROM " + TableName + " ORDER BY LogParentID, DrawingNr, PrecastElementtype, PositionNumber";
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Database">The current database</param>
        internal CViewPrecastElementSet(CDatabase Database, Guid parentID)
            : base(Database)
        {
            CommandText = string.Format("SELECT * FROM " + TableName + " WHERE LogParentID='{0}' ORDER BY DrawingNr, PrecastElementtype, PositionNumber", parentID.ToString());
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Database">The current database</param>
        internal CViewPrecastElementSet(CDatabase Database, Guid parentID, int drawingfileNumber)
            : base(Database)
        {
            // The parent and the drawing number are both fixed by the filter, so sorting starts
            // with element type.
            CommandText = string.Format("SELECT * FROM " + TableName + " WHERE LogParentID='{0}' AND DrawingNr={1}  ORDER BY PrecastElementtype, PositionNumber", parentID.ToString(), drawingfileNumber.ToString());
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Database">The current database</param>
        internal CViewPrecastElementSet(CDatabase Database, Guid objectID, bool bdummy)
            : base(Database)
        {
            // bdummy only tells this overload apart from the (Guid parentID) one. Its value is
            // never used, and the filter is on ObjectID instead of LogParentID.
            CommandText = string.Format("SELECT * FROM " + TableName + " WHERE ObjectID='{0}'", objectID.ToString());
        }


        /// <summary>
        /// Builds one IN list such as 'id1','id2'. With an empty list it gives "IN ()", which SQL
        /// Server rejects, so callers must pass at least one ID.
        /// </summary>
        internal CViewPrecastElementSet(CDatabase Database, List<Guid> objectIDs)
            : base(Database)
        {
            string objCondStr = "";

            // Insert first entry
            if (objectIDs.Count > 0)
            {
                // The first ID is written without a leading comma, so that the loop below can put
                // a comma before every later ID.
                objCondStr = "'" + objectIDs[0].ToString() + "'";
            }
            // Insert the rest separated by comma
            for (int i = 1; i < objectIDs.Count; i++)
            {
                objCondStr += ",'" + objectIDs[i].ToString() + "'";
            }

            CommandText = string.Format("SELECT * FROM " + TableName + " WHERE ObjectID IN ({0})", objCondStr);
        }

        /// <summary>
        /// Initializing constructor
        /// </summary>
        /// <param name="Database">Current database</param>
        internal CViewPrecastElementSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            // Shares DefTablename with CViewPrecastElement, so GetObject finds the table that
            // Populate filled.
            TableName = CViewPrecastElement.DefTablename;
        }
        #endregion

    }
}
