/*
 * Keeps an in-memory copy of element states and element descriptions, loaded from SQL Server, and
 * writes state changes back. One of three FillData overloads runs from the constructor: it fills a
 * "tabAttribElementState" table and an element description table from one two-statement batch.
 * Getters and setters find a state row through a one-row cache and can load missing elements on
 * demand through FillIn, which merges a second instance's tables. Every write goes through
 * UpdateElementStatus, which saves the delta inside a transaction, records status communications,
 * and resets the lazily built per-element color cache. The setters then raise DataSourceChanged
 * with the old and new status IDs.
 */
using System;
using System.Collections.Generic;
using Dormebex.Talrinix.Logistics.DbTools;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Threading;
using Dormebex.Talrinix.Helpers;
using System.Linq;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
    #region class ElementStatusDataSet - declaration
    /// <summary>
    /// Implements the attribute data source interfaces on top of CDbSet; DataSet, Database,
    /// Session, sqlDataAdapter and TableName come from that base class.
    /// </summary>
    public class ElementStatusDataSet : CDbSet, IAttributesDataSource, IAttribElementStateDataSource
    {
        #region StatusChangedEventArgs
        /// <summary>
        /// Carries either one object ID (through the base class) or a list of object IDs, plus the
        /// status IDs touched by the change, so handlers can refresh every status involved.
        /// </summary>
        public class StatusChangedEventArgs : AttributeChangedEventArgs
        {
            /// <summary>
            /// Old and new status IDs of the change; may contain Guid.Empty when a state was
            /// cleared through SetStatusToElements.
            /// </summary>
            private List<Guid> statusIDs;
            /// <summary>
            /// Set only by the list constructor; it stays null when the single-object constructor
            /// is used.
            /// </summary>
            private List<Guid> objectIDs;

            public List<Guid> StatusIDs
            {
                get
                {
                    return this.statusIDs;
                }
            }

            public List<Guid> ObjectIDs
            {
                get
                {
                    return this.objectIDs;
                }
            }

            public StatusChangedEventArgs(Guid objectID, String tableName, String changedValueName, List<Guid> statusIDs)
                : base(objectID, tableName, changedValueName)
            {
                this.statusIDs = statusIDs;
            }

            /// <summary>
            /// The base object ID is Guid.Empty here, so a handler must read ObjectIDs to learn
            /// which elements changed.
            /// </summary>
            public StatusChangedEventArgs(List<Guid> objectIDs, String tableName, String changedValueName, List<Guid> statusIDs)
                : base(Guid.Empty, tableName, changedValueName)
            {
                this.objectIDs = objectIDs;
                this.statusIDs = statusIDs;
            }
        }
        #endregion

        #region StatusCommunicationCollector
        /// <summary>
        /// Holds the context of one changed element (sender, element, time, project, number) so the
        /// status mediator can report each communication app that reacts to a status without
        /// knowing that context.
        /// </summary>
        private class StatusCommunicationCollector : IStatusCommunicationCollector
        {
            private CommunicationRecordsCollector communicationsSet;
            private int senderID;
            private Guid objectID;
            private DateTime currentTime;
            private String projectName;
            private int elementNr;

            public StatusCommunicationCollector(CommunicationRecordsCollector cds, int senderID, Guid objectID, DateTime currentTime, String projectName, int elementNr)
            {
                // A collector must exist; without it no communication record could be queued.
                if (cds == null)
                {
                    throw new ArgumentNullException();
                }
                this.communicationsSet = cds;
                this.senderID = senderID;
                this.objectID = objectID;
                this.currentTime = currentTime;
                this.projectName = projectName;
                this.elementNr = elementNr;
            }
            public void RecordStatus(CAttribCommunicationApp attrib, int status)
            {
                if (attrib == null)
                {
                    throw new ArgumentNullException();
                }
                if (this.communicationsSet != null)
                {
                    // The commission number comes from the project name, which is "NotFound!" when
                    // the element has no description row.
                    communicationsSet.AddNewCommunicationWithStatusChange(attrib, this.senderID, attrib.CommunicationID, status, this.objectID, this.currentTime, CommunicationDataSet.CommissNrFromProjectName(this.projectName), this.elementNr);
                }
            }
        }
        #endregion

        #region ElementNameComparer
        /// <summary>
        /// Orders element names so that purely numeric names compare by value and names with an
        /// equal prefix compare by their trailing number as SplitNumber reports it.
        /// </summary>
        private class ElementNameComparer : IComparer<object>
        {
            #region IComparer<object> Members

            public int Compare(object x, object y)
            {
                // Only strings are compared; any other pair throws, which aborts the OrderBy in
                // TraceElements.
                if (!((x is string) && (y is string)))
                {
                    throw new NotSupportedException(String.Format("type is not supported: {0}", x.GetType()));
                }
                string s_x = x as string;
                string s_y = y as string;

                // An empty name falls back to ordinary string comparison, so it sorts before any
                // non-empty name.
                if (String.IsNullOrEmpty(s_x) || String.IsNullOrEmpty(s_y))
                {
                    return s_x.CompareTo(s_y);
                }

                Int32 i_x;
                Int32 i_y;
                // Both names are whole numbers: "9" and "12" give 9 and 12, so "9" sorts first
                // although "12" would come first as text.
                if (Int32.TryParse(s_x, out i_x) && Int32.TryParse(s_y, out i_y))
                {
                    return i_x.CompareTo(i_y);
                }

                int index_x;
                // If SplitNumber returns 4 with 2 for "Wall2" and 4 with 10 for "Wall10", both
                // prefixes are "Wall" and 2 versus 10 decides the order.
                if ((index_x = s_x.SplitNumber(out i_x)) >= 0)
                {
                    int index_y;
                    if (((index_y = s_y.SplitNumber(out i_y)) >= 0) &&
                        (s_x.Substring(0, index_x) == s_y.Substring(0, index_y)))
                    {
                        return i_x.CompareTo(i_y);
                    }
                }

                // Different prefixes, or names without a number, use ordinary string comparison.
                return s_x.CompareTo(s_y);
            }

            #endregion
        }
        #endregion

        #region ElementColorCollection
        /// <summary>
        /// Caches one color per element ObjectID together with the default color used when the
        /// cache was built, so TryGetElementColor can detect a changed default and rebuild.
        /// </summary>
        private class ElementColorCollection
        {
            private Color defaultElementColor;
            private Dictionary<Guid, Color> elementColors;

            public Color DefaultColor
            {
                get
                {
                    return this.defaultElementColor;
                }
            }


            public ElementColorCollection(Color defaultElementColor, int capacity)
            {
                this.defaultElementColor = defaultElementColor;
                this.elementColors = new Dictionary<Guid, Color>(capacity);
            }

            /// <summary>
            /// Dictionary.Add throws on a repeated ObjectID, so each element may appear only once
            /// while the cache is filled.
            /// </summary>
            public void AddColor(Guid objectID, Color color)
            {
                this.elementColors.Add(objectID, color);
            }

            public bool TryGetColor(Guid objectID, out Color color)
            {
                return this.elementColors.TryGetValue(objectID, out color);
            }

            public void Clear()
            {
                this.elementColors.Clear();
            }
        }
        #endregion

        /// <summary>
        /// Name of the second result set; the element description rows are stored under it.
        /// </summary>
        private const String TABLE_ELEMENT_DESCRIPTION = "ElementDescription";
        /// <summary>
        /// Sentinel for Name, IconID and ProjectName when a state row has no matching description
        /// row; TraceElements tests for it to choose the ID-only collector call.
        /// </summary>
        private const String ELEMENT_NOT_FOUND = "NotFound!";

        /// <summary>
        /// Backing delegate for DataSourceChanged, updated without locks by the accessors below.
        /// </summary>
        private AttributeChangedEventHandler attributeChangedEvent;

        /// <summary>
        /// One-entry cache for GetElementStatusDataRow: the ID and row of the most recent lookup.
        /// </summary>
        private Guid lastElementID = Guid.Empty;
        private DataRow lastElementRow;

        /// <summary>
        /// Every constructor overwrites this with its senderID argument; it is passed to each
        /// communication record.
        /// </summary>
        int temporarySenderID = 12288;

        /// <summary>
        /// Both this flag and Session.StatusCommunicationEnabled must be true before
        /// UpdateElementStatus records communications.
        /// </summary>
        private bool communicationEnabled;
        private bool addMissingAutomatically;

        /// <summary>
        /// Lazily built by FillElementColors and dropped whenever states or tables change.
        /// </summary>
        private ElementColorCollection elementColorCollection;

        public event AttributeChangedEventHandler DataSourceChanged
        {
            // Lock-free add: combine into a new delegate and publish it with CompareExchange; if
            // another thread replaced the field in between, the loop retries with the newer value
            // so no subscription is lost.
            add
            {
                AttributeChangedEventHandler initialHandler = this.attributeChangedEvent;
                AttributeChangedEventHandler handler2;
                do
                {
                    handler2 = initialHandler;
                    AttributeChangedEventHandler handler3 = (AttributeChangedEventHandler)Delegate.Combine(handler2, value);
                    initialHandler = Interlocked.CompareExchange<AttributeChangedEventHandler>(ref this.attributeChangedEvent, handler3, handler2);
                }
                while (initialHandler != handler2);
            }
            // Same compare-and-swap loop as add, using Delegate.Remove.
            remove
            {
                AttributeChangedEventHandler initialHandler = this.attributeChangedEvent;
                AttributeChangedEventHandler handler2;
                do
                {
                    handler2 = initialHandler;
                    AttributeChangedEventHandler handler3 = (AttributeChangedEventHandler)Delegate.Remove(handler2, value);
                    initialHandler = Interlocked.CompareExchange<AttributeChangedEventHandler>(ref this.attributeChangedEvent, handler3, handler2);
                }
                while (initialHandler != handler2);
            }
        }

        /// <summary>
        /// Nothing is built or invoked when no handler is subscribed.
        /// </summary>
        public void RaiseDataSourceChangedEvent(object sender, Guid objectID, String tableName, String changedValueName, List<Guid> statusIDs)
        {
            if (this.attributeChangedEvent != null)
            {
                ElementStatusDataSet.StatusChangedEventArgs e = new ElementStatusDataSet.StatusChangedEventArgs(objectID, tableName, changedValueName, statusIDs);
                this.attributeChangedEvent(sender, e);
            }
        }

        /// <summary>
        /// List form, used by SetStatusToElements when several elements change together.
        /// </summary>
        public void RaiseDataSourceChangedEvent(object sender, List<Guid> objectIDs, String tableName, String changedValueName, List<Guid> statusIDs)
        {
            if (this.attributeChangedEvent != null)
            {
                ElementStatusDataSet.StatusChangedEventArgs e = new ElementStatusDataSet.StatusChangedEventArgs(objectIDs, tableName, changedValueName, statusIDs);
                this.attributeChangedEvent(sender, e);
            }
        }

        #region Element status getherer / setter
        /// <summary>
        /// Returns the one state row of an element, serving repeated lookups of the same ID from
        /// the cache without running a DataTable.Select.
        /// </summary>
        private DataRow GetElementStatusDataRow(Guid objectID)
        {
            if (this.lastElementID.Equals(objectID))
            {
                return lastElementRow;
            }
            // DataTable.Select with a filter string; the Guid's string form is compared against
            // the ObjectID column.
            DataRow[] rows = DataSet.Tables["tabAttribElementState"].Select("ObjectID='" + objectID.ToString() + "'");
            // Only with AddMissingElements set is the element loaded from the database and merged
            // in before searching again.
            if (rows.Length == 0 && this.AddMissingElements)
            {
                FillIn(objectID);
                rows = DataSet.Tables["tabAttribElementState"].Select("ObjectID='" + objectID.ToString() + "'");
            }
            // No row, or more than one, is an error; callers such as TryGetElementStatus catch
            // this InvalidOperationException.
            if (rows.Length != 1)
            {
                throw new InvalidOperationException("AttribElementState is missing!");
            }
            // The cache is updated only after a single row was found, so a failed lookup leaves
            // the previous entry intact.
            this.lastElementID = objectID;
            this.lastElementRow = rows[0];
            return lastElementRow;
        }

        /// <summary>
        /// This method gets the Visual Style of the given attributes.
        /// </summary>
        public EAttribVisualStyle GetVisualStyle_ElementState(Guid objectID, String name)
        {
            // Only the "State" attribute is known; any other name falls through to
            // NotImplementedException.
            switch (name)
            {
                case "State":
                    return EAttribVisualStyle.Visible;
                default:
                    break;
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// This method gets the GUID of the given attribute.
        /// </summary>
        public Guid GetGuid_ElementState(Guid objectID, String name)
        {
            // An empty object ID returns Guid.Empty without a lookup, so it never throws the
            // missing-row exception.
            if (Guid.Empty == objectID)
            {
                return Guid.Empty;
            }
            DataRow elementStatus = GetElementStatusDataRow(objectID);
            switch (name)
            {
                case "State":
                    return CDbTools.GetSafeGuid(elementStatus[name]);
                default:
                    break;
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// This method sets the GUID of the given attribute.
        /// </summary>
        public void SetGuid_ElementState(object sender, Guid objectID, String name, Guid value)
        {
            // Collects the old and new status so listeners can refresh both: changing A to B gives
            // [A, B], clearing A gives [A], setting B on an empty state gives [B].
            List<Guid> ids = new List<Guid>(2);
            DataRow elementStatus = GetElementStatusDataRow(objectID);
            switch (name)
            {
                case "State":
                    Guid oldStatus_ID = CDbTools.GetSafeGuid(elementStatus[name]);
                    if (oldStatus_ID != Guid.Empty)
                    {
                        ids.Add(oldStatus_ID);
                    }

                    if (value == Guid.Empty)
                    {
                        // Only a non-null value is overwritten, so clearing a state that is
                        // already null leaves the row unchanged and UpdateElementStatus finds
                        // nothing to save.
                        if (!CDbTools.IsNull(elementStatus[name]))
                        {
                            elementStatus[name] = DBNull.Value;
                        }
                    }
                    else
                    {
                        elementStatus[name] = value;
                        if (value != Guid.Empty)
                        {
                            ids.Add(value);
                        }
                    }
                    break;
                default:
                    throw new NotImplementedException();
            }
            // Saves the change; the count is 0 when nothing changed and -1 when saving failed, and
            // in both cases no event is raised.
            int __update_Counter = UpdateElementStatus();
            if (__update_Counter > 0)
            {
                RaiseDataSourceChangedEvent(sender, objectID, "tabAttribElementState", name, ids);
            }
        }
        #endregion

        #region Properties AddMissingElements
        /// <summary>
        /// When true, lookups and SetStatusToElements load elements that are not yet in the tables
        /// from the database instead of failing. It defaults to false.
        /// </summary>
        public bool AddMissingElements
        {
            get
            {
                return addMissingAutomatically;
            }
            set
            {
                addMissingAutomatically = value;
            }
        }
        #endregion

        #region Property ColorCollection

        private ElementColorCollection ColorCollection
        {
            get
            {
                return this.elementColorCollection;
            }
            // The old collection is emptied before it is replaced, releasing its entries even if
            // something else still holds it.
            set
            {
                if (this.elementColorCollection != null)
                {
                    this.elementColorCollection.Clear();
                }
                this.elementColorCollection = value;
            }
        }

        #endregion

        #region ElementStatusDataSet - construction and initialization

        /// <summary>
        /// Loads the elements listed in Database.TempTORFlagTable.
        /// </summary>
        public ElementStatusDataSet(bool communicationEnabled, CDatabase database, int senderID)
            : base(database)
        {
            this.communicationEnabled = communicationEnabled;
            this.temporarySenderID = senderID;
            FillData();
        }

        /// <summary>
        /// Loads a single element by ID.
        /// </summary>
        public ElementStatusDataSet(bool communicationEnabled, CDatabase database, int senderID, Guid objectID)
            : base(database)
        {
            this.communicationEnabled = communicationEnabled;
            this.temporarySenderID = senderID;
            FillData(objectID);
        }

        /// <summary>
        /// One ID uses the single-element query; any other count, including zero, goes through the
        /// table-valued parameter query.
        /// </summary>
        public ElementStatusDataSet(bool communicationEnabled, CDatabase database, int senderID, List<Guid> elementIDs)
            : base(database)
        {
            this.communicationEnabled = communicationEnabled;
            this.temporarySenderID = senderID;
            if (elementIDs.Count == 1)
            {
                FillData(elementIDs[0]);
            }
            else
            {
                FillData(elementIDs);
            }
        }

        /// <summary>
        /// This set is filled only by the FillData overloads, so the base class's generic Populate
        /// is rejected.
        /// </summary>
        internal override void Populate()
        {
            throw new NotSupportedException();
        }

        private void FillData()
        {
            // Without a session nothing is loaded and the DataSet is left as it is.
            if (this.Session == null) return;

            // A reload discards the old tables and the color cache that was built from them.
            if (this.DataSet.Tables.Count > 0)
            {
                this.DataSet.Tables.Clear();
                this.ColorCollection = null;
            }
            try
            {
                this.Database.Connect();

                this.sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(this.Database);
                this.sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand();
                // The element IDs are sent as a table-valued parameter whose rows come from
                // Database.TempTORFlagTable; the SQL type name has to match the server's table
                // type.
                this.sqlDataAdapter.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@tempTable", SqlDbType.Structured, this.Database.TempTORFlagTable));
                ((SqlParameter)this.sqlDataAdapter.SelectCommand.Parameters["@tempTable"]).TypeName = "dbo.tempTORFlag";
                // The batch returns two result sets; the first becomes the state table and the
                // second the description table, so the SELECT order in CreateSelectCommand must
                // match these mappings.
                this.sqlDataAdapter.TableMappings.Add("Table", "tabAttribElementState");
                this.sqlDataAdapter.TableMappings.Add("Table1", ElementStatusDataSet.TABLE_ELEMENT_DESCRIPTION);

                TIMStackFrame.WriteLine(this.sqlDataAdapter.SelectCommand.CommandText);
                this.sqlDataAdapter.Fill(this.DataSet);
                // The primary key on ObjectID enables the Rows.Find below and lets later Merge
                // calls match rows by ID.
                this.DataSet.Tables["tabAttribElementState"].PrimaryKey = new DataColumn[] { this.DataSet.Tables["tabAttribElementState"].Columns["ObjectID"] };

                // Look if there are elements with no state - will be recorded as "State_Mediator.State_not_defined"
                foreach (DataRow row in this.Database.TempTORFlagTable.Rows)
                {
                    Guid id = CDbTools.GetSafeGuid(row["ObjectID"]);
                    DataRow elementState = this.DataSet.Tables["tabAttribElementState"].Rows.Find(new object[] { id });

                    // The filler rows are added after Fill, so their RowState is Added; the next
                    // UpdateElementStatus inserts them into the database together with any real
                    // change.
                    if (elementState == null)
                    {
                        elementState = this.DataSet.Tables["tabAttribElementState"].NewRow();
                        elementState["ObjectID"] = id;
                        elementState["State"] = State_Mediator.State_not_defined;

                        this.DataSet.Tables["tabAttribElementState"].Rows.Add(elementState);
                    }
                }

                // Set only after a successful fill, so after a failure TableName keeps its earlier
                // value.
                this.TableName = "tabAttribElementState";
            }
            catch (Exception e)
            {
                // Errors go to CDbTools.DelegateException instead of propagating here; the tables
                // may be empty or partly filled afterwards.
                CDbTools.DelegateException(e, "ElementStatusDataSet initialization failed");
            }
            finally
            {
                // A failing Disconnect is swallowed so that it cannot replace an exception already
                // being handled.
                try
                {
                    this.Database.Disconnect();
                }
                catch (Exception)
                {
                }
            }
        }

        private void FillData(Guid objectID)
        {
            if (this.Session == null) return;

            if (this.DataSet.Tables.Count > 0)
            {
                this.DataSet.Tables.Clear();
                this.ColorCollection = null;
            }
            try
            {
                this.Database.Connect();

                this.sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(this.Database);
                // The ID is embedded in the SQL text, so no parameter is added; no primary key or
                // filler rows are set up in this overload.
                this.sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand(objectID);
                this.sqlDataAdapter.TableMappings.Add("Table", "tabAttribElementState");
                this.sqlDataAdapter.TableMappings.Add("Table1", ElementStatusDataSet.TABLE_ELEMENT_DESCRIPTION);

                TIMStackFrame.WriteLine(this.sqlDataAdapter.SelectCommand.CommandText);
                this.sqlDataAdapter.Fill(this.DataSet);
                this.TableName = "tabAttribElementState";
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(e, "ElementStatusDataSet initialization failed");
            }
            finally
            {
                try
                {
                    this.Database.Disconnect();
                }
                catch (Exception)
                {
                }
            }
        }

        private void FillData(List<Guid> elementIDs)
        {
            if (this.Session == null) return;

            if (this.DataSet.Tables.Count > 0)
            {
                this.DataSet.Tables.Clear();
                this.ColorCollection = null;
            }
            int step = 0;
            // The shared temp table is emptied first so IDs from an earlier call are not sent
            // again.
            this.Database.TempElementStatusTable.Clear();
            try
            {
                this.Database.Connect();

                // Each ID becomes one row of the table-valued parameter; a repeated ID becomes a
                // repeated row.
                foreach (Guid objectID in elementIDs)
                {
                    this.Database.TempElementStatusTable.Rows.Add(new object[] { objectID });
                }

                this.sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(this.Database);
                this.sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommandFromIDs();

                // Same mechanism as the TempTORFlagTable load but with the dbo.tempObjectNameTable
                // type; no primary key or filler rows are added in this overload.
                this.sqlDataAdapter.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@tempTable", SqlDbType.Structured, this.Database.TempElementStatusTable));
                ((SqlParameter)this.sqlDataAdapter.SelectCommand.Parameters["@tempTable"]).TypeName = "dbo.tempObjectNameTable";

                this.sqlDataAdapter.TableMappings.Add("Table", "tabAttribElementState");
                this.sqlDataAdapter.TableMappings.Add("Table1", ElementStatusDataSet.TABLE_ELEMENT_DESCRIPTION);

                TIMStackFrame.WriteLine(this.sqlDataAdapter.SelectCommand.CommandText);
                this.sqlDataAdapter.Fill(this.DataSet);
                this.TableName = "tabAttribElementState";
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(e, "ElementStatusDataSet initialization failed");
            }
            finally
            {
                try
                {
                    // Because step is still zero here, the shared temp table is emptied again so
                    // this call's IDs are not left in Database.
                    if (step <= 0)
                    {
                        this.Database.TempElementStatusTable.Clear();
                    }
                    this.Database.Disconnect();
                }
                catch (Exception)
                {
                }
            }
        }

        #region SelectCommand
        private String CreateSelectCommand()
        {
            // Two SELECT statements joined by a space form one batch, which yields the "Table" and
            // "Table1" result sets mapped in FillData.
            return SelectCommand_AttribElementStatus() + " " + SelectCommand_ElementDescription();
        }

        private String SelectCommand_AttribElementStatus()
        {
            return "SELECT tabAttribElementState.ObjectID, tabAttribElementState.State " +
                   "FROM tabAttribElementState INNER JOIN " +
                   "@tempTable t ON tabAttribElementState.ObjectID = t.ObjectID ";
        }

        /// <summary>
        /// Static helper for callers that hold a per-dependency table; the table name is taken from
        /// Database.StatusDependencyTableName and embedded directly in the SQL.
        /// </summary>
        public static String SelectCommand_AttribElementStatusEx(CDatabase Database, long dependencyID)
        {
            return "SELECT dbo.tabAttribElementState.ObjectID, dbo.tabAttribElementState.State " +
                   "FROM dbo.tabAttribElementState INNER JOIN " +
                   "dbo.tabAttribElement ON dbo.tabAttribElement.ObjectID = dbo.tabAttribElementState.ObjectID INNER JOIN " +
                   "dbo.tabAttribType t ON dbo.tabAttribElement.ElementTyp = t.ObjectID INNER JOIN " +
                   "dbo." + Database.StatusDependencyTableName(dependencyID) + " temp ON tabAttribElementState.ObjectID = temp.ObjectID ";
        }

        /// <summary>
        /// All joins are inner joins, so an element lacking a general row, a type row, or a parent
        /// (LogParentID) general row has no description; the trace and update code then fall back
        /// to "NotFound!" and -1.
        /// </summary>
        private String SelectCommand_ElementDescription()
        {
            return "SELECT tabAttribElement.ObjectID, tabAttribElement.ElementTyp, tabAttribGeneral.Name, tabAttribType.IconID, tabAttribGeneral_1.Name AS ProjectName, tabAttribElement.Nr AS ElementNr " +
                   "FROM tabAttribElement INNER JOIN " +
                   "tabAttribGeneral ON tabAttribElement.ObjectID = tabAttribGeneral.ObjectID INNER JOIN " +
                   "tabAttribType ON tabAttribElement.ElementTyp = tabAttribType.ObjectID INNER JOIN " +
                   "@tempTable t ON tabAttribElement.ObjectID = t.ObjectID INNER JOIN " +
                   "tabAttribGeneral AS tabAttribGeneral_1 ON tabAttribElement.LogParentID = tabAttribGeneral_1.ObjectID ";
        }

        private String CreateSelectCommand(Guid objectID)
        {
            return SelectCommand_AttribElementStatus(objectID) + " " + SelectCommand_ElementDescription(objectID);
        }

        private String SelectCommand_AttribElementStatus(Guid objectID)
        {
            // The Guid's string form is embedded as a quoted literal in the WHERE clause.
            return "SELECT ObjectID, State " + "FROM tabAttribElementState " + "WHERE (ObjectID = '" + objectID.ToString() + "')";
        }

        private String SelectCommand_ElementDescription(Guid objectID)
        {
            // Same columns as the table-parameter version, restricted to a single element by a
            // literal ID.
            return "SELECT tabAttribElement.ObjectID, tabAttribElement.ElementTyp, tabAttribGeneral.Name, tabAttribType.IconID, tabAttribGeneral_1.Name AS ProjectName, tabAttribElement.Nr AS ElementNr " +
                   "FROM tabAttribElement INNER JOIN " +
                   "tabAttribGeneral ON tabAttribElement.ObjectID = tabAttribGeneral.ObjectID INNER JOIN " +
                   "tabAttribType ON tabAttribElement.ElementTyp = tabAttribType.ObjectID INNER JOIN " +
                   "tabAttribGeneral AS tabAttribGeneral_1 ON tabAttribElement.LogParentID = tabAttribGeneral_1.ObjectID " +
                   "WHERE (tabAttribElement.ObjectID = '" + objectID.ToString() + "')";
        }

        private String CreateSelectCommandFromIDs()
        {
            return SelectCommand_AttribElementStatusFromIDs() + " " + SelectCommand_ElementDescriptionFromIDs();
        }

        /// <summary>
        /// Same as SelectCommand_AttribElementStatus but uses the alias tT with the
        /// dbo.tempObjectNameTable parameter.
        /// </summary>
        private String SelectCommand_AttribElementStatusFromIDs()
        {
            return "SELECT tabAttribElementState.ObjectID, tabAttribElementState.State " +
                   "FROM tabAttribElementState INNER JOIN " +
                   "@tempTable tT ON tabAttribElementState.ObjectID = tT.ObjectID ";
        }

        private String SelectCommand_ElementDescriptionFromIDs()
        {
            return "SELECT tabAttribElement.ObjectID, tabAttribElement.ElementTyp, tabAttribGeneral.Name, tabAttribType.IconID, tabAttribGeneral_1.Name AS ProjectName, tabAttribElement.Nr AS ElementNr " +
                   "FROM tabAttribElement INNER JOIN " +
                   "tabAttribGeneral ON tabAttribElement.ObjectID = tabAttribGeneral.ObjectID INNER JOIN " +
                   "tabAttribType ON tabAttribElement.ElementTyp = tabAttribType.ObjectID INNER JOIN " +
                   "@tempTable tT ON tabAttribElement.ObjectID = tT.ObjectID INNER JOIN " +
                   "tabAttribGeneral AS tabAttribGeneral_1 ON tabAttribElement.LogParentID = tabAttribGeneral_1.ObjectID ";
        }
        #endregion

        #endregion

        /// <summary>
        /// Drops the DataSet entirely; any later access to its tables through this instance would
        /// find null. FillIn relies on this to release its temporary set.
        /// </summary>
        public void Clear()
        {
            if (this.DataSet != null)
            {
                this.DataSet.Clear();
                this.DataSet = null;
                this.ColorCollection = null;
            }
        }

        #region Public methodes

        #region element trace methodes

        /// <summary>
        /// Distinct status IDs in use, ignoring null and empty states: states A, A, null, B give
        /// [A, B].
        /// </summary>
        public List<Guid> StatusSelectedList
        {
            get
            {
                IEnumerable<Guid> __result = 
                    this.DataSet.Tables["tabAttribElementState"].AsEnumerable()
                    .Where(elementStatus => elementStatus["State"] != DBNull.Value && elementStatus.Field<Guid>("State") != Guid.Empty)
                    .Select(elementStatus => elementStatus.Field<Guid>("State"))
                    .Distinct();
                // Count() runs the query once to size the list and the foreach runs it again.
                List<Guid> statusIDs = new List<Guid>(__result.Count());
                foreach (Guid statusID in __result)
                {
                    statusIDs.Add(statusID);
                }
                return statusIDs;
            }
        }

        /// <summary>
        /// Left-joins the state rows to their descriptions so that elements without a description
        /// are still reported, then passes the ones in the given status to the collector sorted by
        /// name.
        /// </summary>
        public int TraceElements(Guid statusID, IElementCollector elementCollector)
        {
            var __result = 
                this.DataSet.Tables["tabAttribElementState"].AsEnumerable()
                .GroupJoin(this.DataSet.Tables[TABLE_ELEMENT_DESCRIPTION].AsEnumerable(),
                        elementStatus => elementStatus.Field<Guid>("ObjectID"),
                        element => element.Field<Guid>("ObjectID"),
                        (elementStatus, groupJoin) => new { elementStatus, groupJoin })
                .SelectMany(a => a.groupJoin.DefaultIfEmpty(), (a, item) => new { a, item })
                .Where(a => a.a.elementStatus["State"] != DBNull.Value && a.a.elementStatus.Field<Guid>("State") == statusID)
                .Select(a => new
                {
                    ObjectID = a.a.elementStatus.Field<Guid>("ObjectID"),
                    Name = a.item != null ? a.item.Field<String>("Name") : ELEMENT_NOT_FOUND,
                    IconID = a.item != null ? a.item.Field<String>("IconID") : ELEMENT_NOT_FOUND
                });
                
            // Name is cast to object because ElementNameComparer implements IComparer<object>; a
            // null Name reaching the comparer makes it throw.
            __result = __result.OrderBy(x => (object)x.Name, new ElementNameComparer());
        
            int counter = 0;
            foreach (var item in __result)
            {
                // Both fields are the sentinel only for a missing description, so the collector is
                // given just the ID.
                if (item.Name == ELEMENT_NOT_FOUND && item.IconID == ELEMENT_NOT_FOUND)
                {
                    elementCollector.AddElement(item.ObjectID);
                }
                else
                {
                    elementCollector.AddElement(item.ObjectID, item.Name, item.IconID);
                }
                counter++;
            }
            // The count of rows passed to the collector; several description rows for one ID would
            // each be counted.
            return counter;
        }

        /// <summary>
        /// Adds a description row for an element unless one exists. The arguments must follow the
        /// column order of the description SELECT (ObjectID, ElementTyp, Name, IconID, ProjectName,
        /// ElementNr).
        /// </summary>
        public void RecordElement(Guid elementID, Guid elementTypeID, String name, String iconID, String projectName, int elementNr)
        {
            DataRow[] __rows = this.DataSet.Tables[TABLE_ELEMENT_DESCRIPTION].Select("ObjectID='" + elementID.ToString() + "'");
            if (__rows.Length == 0)
            {
                this.DataSet.Tables[TABLE_ELEMENT_DESCRIPTION].Rows.Add(elementID, elementTypeID, name, iconID, projectName, elementNr);
                // Accepting the row at once keeps the description table from making
                // DataSet.HasChanges true, so UpdateElementStatus is not triggered by it.
                this.DataSet.Tables[TABLE_ELEMENT_DESCRIPTION].AcceptChanges();
            }
        }

        #endregion

        #region element status get / set methodes
        /// <summary>
        /// Builds the adapter that writes the state delta: INSERT for Added rows and UPDATE keyed
        /// on the original ObjectID for Modified rows. No DeleteCommand is set, so the delta must
        /// not contain deleted rows; Update would throw on one.
        /// </summary>
        private SqlDataAdapter UpdateAttribElementStatusDataAdapter
        {
            get
            {
                SqlDataAdapter _returnValue = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
                // Insert Command
                _returnValue.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(this.Database);
                _returnValue.InsertCommand.CommandType = CommandType.Text;
                _returnValue.InsertCommand.CommandText =
                    "INSERT INTO [dbo].[" + "tabAttribElementState" + "] ([AttribElementStateID], [ObjectID], [State]) " +
                    "VALUES (@AttribElementStateID, @ObjectID, @State)";
                // The key value is set again for each row in RowUpdating, so every insert in one
                // Update call gets its own AttribElementStateID; a new adapter is built on every
                // access of this property.
                _returnValue.InsertCommand.Parameters.Add(
                    CDbConnection.NewSqlParameter(
                        "@AttribElementStateID", SqlDbType.UniqueIdentifier, Guid.NewGuid()));
                // RowUpdating fires just before each row's command runs, so every inserted row
                // gets a fresh key.
                _returnValue.RowUpdating += (s, e) =>
                {
                    if (e.StatementType == StatementType.Insert)
                    {
                        e.Command.Parameters["@AttribElementStateID"].Value = Guid.NewGuid();
                    }
                };
                _returnValue.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0,
					ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
                _returnValue.InsertCommand.Parameters.Add(new SqlParameter("@State", SqlDbType.UniqueIdentifier, 0,
					ParameterDirection.Input, 0, 0, "State", DataRowVersion.Current, false, null, "", "", ""));

                // Update Command
                _returnValue.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(this.Database);
                _returnValue.UpdateCommand.CommandType = CommandType.Text;
                _returnValue.UpdateCommand.CommandText =
                    "UPDATE [dbo].[" + "tabAttribElementState" + "] " +
                    "SET [State] = @State " +
                    "WHERE ([ObjectID] = @Original_ObjectID)";
                _returnValue.UpdateCommand.Parameters.Add(new SqlParameter("@State", SqlDbType.UniqueIdentifier, 0,
					ParameterDirection.Input, 0, 0, "State", DataRowVersion.Current, false, null, "", "", ""));
                // Original version of ObjectID, so the WHERE clause finds the stored row even if
                // the in-memory key was edited.
                _returnValue.UpdateCommand.Parameters.Add(new SqlParameter("@Original_ObjectID", SqlDbType.UniqueIdentifier, 0,
					ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Original, false, null, "", "", ""));

                return _returnValue;
            }
        }

        /// <summary>
        /// Writes pending state changes and returns the number of rows saved, 0 when nothing
        /// changed, or -1 when saving failed. Status communications are collected first but sent
        /// only after a successful save.
        /// </summary>
        private int UpdateElementStatus()
        {
            if ((this.Database == null) || (this.DataSet == null))
            {
                throw new ArgumentNullException("dataSet");
            }
            if (!this.DataSet.HasChanges())
            {
                return 0;
            }
            // The delta holds only Added and Modified rows; the adapter below writes its state
            // table.
            DataSet delta = this.DataSet.GetChanges();

            // An outer transaction opened by the caller is joined: this method then neither
            // begins, commits nor aborts, and the caller decides the outcome.
            bool hasTransaction = true;
            if (this.Database.Transaction == null)
            {
                hasTransaction = false;
            }

            // Created even when communication is off; it then stays empty and its Update after a
            // successful save has nothing to record.
            CommunicationRecordsCollector cds = new CommunicationRecordsCollector(CommunicationDataSet.CommandMode.CommandID_160);
            if (this.communicationEnabled && this.Session.StatusCommunicationEnabled)
            {
                // One timestamp is shared by all records of this save.
                DateTime __currentTime = DateTime.Now;
                // Left join of the changed rows with their descriptions, so an element without one
                // still reports with ElementNr -1 and project "NotFound!"; rows whose new state is
                // null or empty produce no communication.
                var __result =
                    delta.Tables["tabAttribElementState"]
                        .AsEnumerable()
                        .GroupJoin(this.DataSet.Tables[TABLE_ELEMENT_DESCRIPTION].AsEnumerable(),
                                elementStatus => elementStatus.Field<Guid>("ObjectID"),
                                element => element.Field<Guid>("ObjectID"),
                                (elementStatus, groupJoin) => new { elementStatus, groupJoin })
                        .SelectMany(a => a.groupJoin.DefaultIfEmpty(), (a, item) => new { a, item })
                        .Where(a => a.a.elementStatus["State"] != DBNull.Value && a.a.elementStatus.Field<Guid>("State") != Guid.Empty)
                        .Select(a => new
                        {
                            ObjectID = a.a.elementStatus.Field<Guid>("ObjectID"),
                            Status = a.a.elementStatus.Field<Guid>("State"),
                            ElementNr = a.item != null ? a.item.Field<int>("ElementNr") : -1,
                            ProjectName = a.item != null ? a.item.Field<String>("ProjectName") : ELEMENT_NOT_FOUND
                        });

                foreach (var item in __result)
                {
                    // The mediator decides which communication apps react to the status and
                    // reports each one through RecordStatus on the collector, which adds it to
                    // cds.
                    Database.StatusMediator.TraceCommunication(item.Status, new ElementStatusDataSet.StatusCommunicationCollector(cds, temporarySenderID, item.ObjectID, __currentTime, item.ProjectName, item.ElementNr));
                }
            }

            int updateCounter = 0;
            if (delta != null)
            {
                try
                {
                    this.Database.Connect();
                    if (!hasTransaction)
                    {
                        this.Database.BeginTransaction();
                    }

                    // Update Tables:
                    updateCounter = updateCounter + this.UpdateAttribElementStatusDataAdapter.Update(delta.Tables["tabAttribElementState"]);

                    if (!hasTransaction)
                    {
                        this.Database.Commit();
                    }
                    this.Database.Disconnect();
                    // Accepting the changes makes the Added filler and updated rows Unchanged, so
                    // they are not written again; the colors are dropped because states may have
                    // changed.
                    this.DataSet.AcceptChanges();
                    this.ColorCollection = null;
                }
                catch (Exception e)
                {
                    if (!hasTransaction)
                    {
                        this.Database.Abort();
                    }
                    this.Database.Disconnect();
                    // On failure every unsaved edit in the DataSet is undone, including changes
                    // made by earlier callers and not yet saved, so memory matches the database
                    // again.
                    this.DataSet.RejectChanges();
                    CDbTools.DelegateException(e, "ElementStatusDataSet.UpdateElementStatus(): Update Database failed");
                    updateCounter = -1;
                }
                // Communications are sent only after at least one row was written.
                if ((updateCounter > 0) && (cds != null))
                {
                    cds.Update();
                }
            }
            return updateCounter;
        }

        /// <summary>
        /// Assigns one status to a list of elements in a single save. statusIDs returns the
        /// distinct previous states plus the new one, and stays null when the list is null or
        /// empty.
        /// </summary>
        public int SetStatusToElements(object sender, Guid statusID, List<Guid> elementIDs, out List<Guid> statusIDs)
        {
            statusIDs = null;
            try
            {
                if (statusID != Guid.Empty)
                {
                    // The returned value is not read; a NotImplementedException from the lookup is
                    // rethrown as ArgumentNullException. Guid.Empty skips the check because it
                    // means clearing the state.
                    int state = Database.StatusMediator.GetInt32_State(statusID, "State");
                }
            }
            catch (NotImplementedException e)
            {
                throw new ArgumentNullException("Status does not exist!!!", e);
            }

            if (elementIDs == null || elementIDs.Count == 0)
            {
                return 0;
            }

            // An inner join, so elements without a state row are missing from the result; a
            // repeated ID in elementIDs yields its row twice and still matches the count.
            var __result = 
                elementIDs.Join(this.DataSet.Tables["tabAttribElementState"].AsEnumerable(), id => id, (elementStatus) => elementStatus.Field<Guid>("ObjectID"), (id, elementStatus) => elementStatus);
            if (elementIDs.Count != __result.Count() && AddMissingElements)
            {
                // Starts from all requested IDs and removes one occurrence per row found; what
                // remains are the IDs to load.
                List<Guid> __differentIDs = new List<Guid>();
                __differentIDs.AddRange(elementIDs);
                foreach (DataRow __row in __result)
                {
                    Guid __elementID = CDbTools.GetSafeGuid(__row["ObjectID"]);
                    int __index = __differentIDs.IndexOf(__elementID);
                    if (__index >= 0)
                    {
                        __differentIDs.RemoveAt(__index);
                    }
                }

                // Loads the missing elements from the database and merges them in; the join is
                // then repeated so the lazy query sees the new rows.
                this.FillIn(__differentIDs);
                __result =
                    elementIDs.Join(this.DataSet.Tables["tabAttribElementState"].AsEnumerable(), id => id, (elementStatus) => elementStatus.Field<Guid>("ObjectID"), (id, elementStatus) => elementStatus);
            }
            // After any loading, every requested element must have a state row, or nothing is
            // changed.
            if (elementIDs.Count != __result.Count())
            {
                throw new InvalidOperationException("Missing status definition for elements!!!!!");
            }

            var __statusIDs = 
                __result
                .Where(row => (row["State"] != DBNull.Value && row.Field<Guid>("State") != Guid.Empty))
                .Select(row => row.Field<Guid>("State"))
                .Distinct();

            // Example: elements in A, A and B set to C give [A, B, C]; when clearing, Guid.Empty
            // is appended because empty states are filtered out above.
            statusIDs = new List<Guid>(__statusIDs.Count() + 1);
            foreach (Guid id in __statusIDs)
            {
                statusIDs.Add(id);
            }
            if (!statusIDs.Contains(statusID))
            {
                statusIDs.Add(statusID);
            }
            foreach (DataRow row in __result)
            {
                // Rows already in the target status are left unchanged; clearing a set state
                // writes DBNull, and otherwise the row is set to statusID.
                if (!statusID.Equals(row["State"]))
                {
                    if (statusID.Equals(Guid.Empty) && row["State"] != DBNull.Value)
                    {
                        row["State"] = DBNull.Value;
                    }
                    else
                    {
                        row["State"] = statusID;
                    }
                }
            }

            int __update_counter = UpdateElementStatus();
            if (__update_counter > 0)
            {
                RaiseDataSourceChangedEvent(sender, elementIDs, "tabAttribElementState", "State", statusIDs);
            }
            return __update_counter;
        }

        /// <summary>
        /// Returns the cached color of an element, rebuilding the cache when it is missing or was
        /// built with a different default color.
        /// </summary>
        public bool TryGetElementColor(Guid objectID, Color defaultElementColor, out Color color)
        {
            if (this.ColorCollection != null)
            {
                // look after change of global element color 
                if (this.ColorCollection.DefaultColor != defaultElementColor)
                {
                    this.ColorCollection = null;
                }
            }

            if (this.ColorCollection == null)
            {
                FillElementColors(defaultElementColor);
            }
            
            if (this.ColorCollection != null && this.ColorCollection.TryGetColor(objectID, out color))
            {
                return true;
            }
            // An element with no state row has no entry and gets Color.Empty with false.
            color = Color.Empty;
            return false;
        }

        /// <summary>
        /// Builds the color cache from all state rows, asking the status mediator only once for
        /// each run of equal states.
        /// </summary>
        private void FillElementColors(Color defaultPhaseElementColor)
        {
            // Sorting by State puts equal states next to each other: states A, A, B cause one
            // lookup for A and one for B.
            DataRow[] rows = this.DataSet.Tables["tabAttribElementState"].Select(String.Empty, "State");
            this.ColorCollection = new ElementColorCollection(defaultPhaseElementColor, rows.Length);
            if (rows.Length > 0)
            {
                Guid oldValue = Guid.Empty;
                Color color = defaultPhaseElementColor;
                foreach (DataRow row in rows)
                {
                    Guid value = CDbTools.GetSafeGuid(row["State"]);
                    if (!value.Equals(oldValue))
                    {
                        // An empty state uses the default color instead of asking the mediator.
                        oldValue = value;
                        color =
                            value.Equals(Guid.Empty) ? defaultPhaseElementColor : this.Database.StatusMediator.GetColor_State(oldValue, "Color");
                    }
                    this.ColorCollection.AddColor(row.Field<Guid>("ObjectID"), color);
                }
            }
        }

        /// <summary>
        /// Wraps the "State" lookup; an unknown element, an unknown attribute, or a missing row
        /// returns false with Guid.Empty. An element whose state is empty still returns true.
        /// </summary>
        public bool TryGetElementStatus(Guid objectID, out Guid statusID)
        {
            try
            {
                statusID = GetGuid_ElementState(objectID, "State");
                return true;
            }
            catch (NotImplementedException)
            {
                statusID = Guid.Empty;
            }
            catch (InvalidOperationException)
            {
                statusID = Guid.Empty;
            }
            return false;
        }

        /// <summary>
        /// Reads ElementNr from the description table; anything but exactly one row gives -1 and
        /// false.
        /// </summary>
        public bool TryGetElementPosNr(Guid objectID, out int posNr)
        {
            try
            {
                DataRow[] rows = this.DataSet.Tables[TABLE_ELEMENT_DESCRIPTION].Select("ObjectID='" + objectID.ToString() + "'");
                if (rows.Length == 1)
                {
                    posNr = CDbTools.GetSafeInt(rows[0]["ElementNr"]);
                    return true;
                }
            }
            catch (NotImplementedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
            posNr = -1;
            return false;
        }


        /// <summary>
        /// Returns the status shared by all listed elements that have a state row: [A, A] gives A,
        /// [A, B] gives Guid.Empty. Elements without a row are dropped by the join, and a null
        /// state counts as its own value.
        /// </summary>
        public Guid HighlightStatus(List<Guid> elementIDs)
        {
            if (elementIDs == null || elementIDs.Count == 0)
            {
                return Guid.Empty;
            }
            var __result = 
                elementIDs.Join(
                    this.DataSet.Tables["tabAttribElementState"].AsEnumerable(), 
                    ID => ID,
                    (elementStatus) => elementStatus.Field<Guid>("ObjectID"),
                    (ID, elementStatus) => elementStatus["State"]).Distinct();
            if (__result.Count() != 1)
            {
                return Guid.Empty;
            }
            return CDbTools.GetSafeGuid(__result.First());
        }

        /// <summary>
        /// Forces FillElementColors to rebuild on the next color request.
        /// </summary>
        public void ResetColors()
        {
            this.ColorCollection = null;
        }

        /// <summary>
        /// Counts the rows whose State equals statusID; a null State reads as a null Guid? and
        /// never matches, so Guid.Empty counts only rows storing an empty Guid.
        /// </summary>
        public int GetElementsCount(Guid statusID)
        {
            if ((this.DataSet != null) &&
                (this.DataSet.Tables["tabAttribElementState"] != null))
            {
                var __result = 
                    this.DataSet.Tables["tabAttribElementState"].AsEnumerable()
                        .Where(elementStatus => elementStatus.Field<Guid?>("State") == statusID)
                        .Select(elementStatus => new { ObjectID = elementStatus.Field<Guid>("ObjectID") });

                return __result.Count();
            }
            return 0;
        }

        public int TraceElementTypes(Guid statusID, IElementTypeCollector elementTypeCollector)
        {
            // An inner join, so elements without a description are not counted; sorting by type
            // groups equal types for the run counting below.
            var __result = 
                this.DataSet.Tables["tabAttribElementState"].AsEnumerable()
                .Join(this.DataSet.Tables[TABLE_ELEMENT_DESCRIPTION].AsEnumerable(),
                        elementStatus => elementStatus.Field<Guid>("ObjectID"),
                        element => element.Field<Guid>("ObjectID"), 
                        (elementStatus, element) => new { elementStatus, element })
                .Where(a => a.elementStatus.Field<Guid?>("State") == statusID)
                .OrderBy(a => a.element.Field<Guid>("ElementTyp"))
                .Select(a => a.element.Field<Guid>("ElementTyp"));

            int __resultElelemtTotalCount = __result.Count();
            if (__resultElelemtTotalCount == 0)
            {
                return 0;
            }

            // Counts consecutive runs: types [T1, T1, T2] report (T1, 2) and (T2, 1) and return 3.
            // A run of Guid.Empty types is counted in the total but never reported.
            Guid oldValue = Guid.Empty;
            int counter = 0;
            foreach (Guid elementTypID in __result)
            {
                if (elementTypID != oldValue)
                {
                    if (oldValue != Guid.Empty)
                    {
                        elementTypeCollector.AddElementType(oldValue, counter);
                    }
                    oldValue = elementTypID;
                    counter = 0;
                }
                counter++;
            }
            if (oldValue != Guid.Empty)
            {
                elementTypeCollector.AddElementType(oldValue, counter);
            }

            return __resultElelemtTotalCount;
        } 
        #endregion
        #endregion

        #region methodes
        /// <summary>
        /// Loads one element through a temporary instance sharing this Database and merges its
        /// tables in. The merged rows come from Fill and are Unchanged, so they are not written
        /// back. Tables are matched by index, so both sets must keep the state table first and the
        /// description table second.
        /// </summary>
        private void FillIn(Guid objectID)
        {
            ElementStatusDataSet elementStatusDataSet = new ElementStatusDataSet(this.communicationEnabled, this.Database, this.temporarySenderID, objectID);
            
            this.DataSet.Tables[0].Merge(elementStatusDataSet.DataSet.Tables[0]);
            this.DataSet.Tables[1].Merge(elementStatusDataSet.DataSet.Tables[1]);
            elementStatusDataSet.Clear();
            elementStatusDataSet = null;
            // New states may have arrived, so the color cache is rebuilt on next use.
            this.ColorCollection = null;
        }

        /// <summary>
        /// Batch version of FillIn; the temporary set uses the single-ID query when the list holds
        /// exactly one ID.
        /// </summary>
        private void FillIn(List<Guid> objectIDs)
        {
            ElementStatusDataSet elementStatusDataSet = new ElementStatusDataSet(this.communicationEnabled, this.Database, this.temporarySenderID, objectIDs);

            this.DataSet.Tables[0].Merge(elementStatusDataSet.DataSet.Tables[0]);
            this.DataSet.Tables[1].Merge(elementStatusDataSet.DataSet.Tables[1]);
            elementStatusDataSet.Clear();
            elementStatusDataSet = null;
            this.ColorCollection = null;
        }
        #endregion
    }
    #endregion
}
