/*
 * Two catalogs of order states are kept here, and both pair each state with a
 * CommConnectionMediator under the same ObjectID. State_Mediator is the editable one. It loads the
 * valid states of one mandant together with those from the view call that takes no mandant, and it
 * holds additions, copies, removals and field edits in memory until SaveObjects writes them and
 * raises NewState and SequenceChange. StatusMediator is a read-only DataSet filled once from
 * viewState in its constructor. It answers mandant-filtered ID lists, display labels and per-field
 * reads through a one-row cache, and it builds connection mediators lazily to report export status
 * to a collector.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;
using Dormebex.Talrinix.Logistics.Converters;
using Dormebex.Talrinix.Logistics.Resources;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class State_Mediator : BaseObjectMediatorForMandant
    {
        public static Guid State_not_defined = new Guid("0AAF5A1C-2453-40cb-9232-315119DD288F");

        /// <summary>
        /// Raised by SaveObjects, before the attributes are written, for each state whose
        /// SequenceValueChange flag is set; the sender is that state's CAttribState.
        /// </summary>
        public event EventHandler SequenceChange;
        /// <summary>
        /// Raised by SaveObjects once for each state saved for the first time; the sender is the
        /// CObject just written for it.
        /// </summary>
        public event EventHandler NewState;

        #region pseudo members

        /// <summary>
        /// Keyed by state ObjectID and kept in step with TablesEx: AddValue adds to both maps and
        /// RemoveValue removes from both.
        /// </summary>
        Dictionary<Guid, CommConnectionMediator> m_Connections;
        private Dictionary<Guid, CommConnectionMediator> Connections
        {
            get
            {
                return m_Connections;
            }
        }

        #endregion

        #region constructor

        public State_Mediator(CDatabase Database, Guid mandantID)
            : base(Database, mandantID)
        {
            // The mandant-scoped set and the set from the overload without a mandant are joined
            // with the set's + operator.
            CStateSet tableSet = m_Database.GetViewStateSet(mandantID);
            CStateSet tableSetExtra = m_Database.GetViewStateSet();

            // concatenate sets
            CStateSet tableSetSum = (CStateSet)(tableSet + tableSetExtra);

            m_Connections = new Dictionary<Guid, CommConnectionMediator>(tableSetSum.Count);
            InitDictionaries(tableSetSum.Count);

            // add values to dictionary
            for (int count = 0; count < tableSetSum.Count; count++)
            {
                CState state = tableSetSum[count];
                // States whose Valid flag is not true are skipped, so they are in neither TablesEx
                // nor m_Connections.
                if (state.Valid == true)
                {
                    AddValue(state);
                }
            }
        }

        #endregion
        #region public methods

        // new table
        public override ICatalogItem AddNewValue(string name, int type)
        {
            CState tableEx = new CState(m_Database, System.Guid.NewGuid());

            // The caller's name gets a number from FindNewNameNr; for example "State" with a
            // result of 3 becomes "State 3".
            tableEx.Name = name + " " + FindNewNameNr(string.Empty).ToString();
            tableEx.Description = "";
            // IsNewTable makes SaveObjects create the CObject row. UserID and AppID tie the entry
            // to the current session until that save resets them to Guid.Empty.
            tableEx.IsNewTable = true;
            tableEx.UserID = m_Database.Session.CurrentUser.ObjectID;
            tableEx.AppID = m_Database.Session.CurrentAppID;
            tableEx.MandantID = this.MandantID;

            AddValue(tableEx);

            return tableEx;
        }

        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
        {
            CState tableEx1 = new CState(m_Database, System.Guid.NewGuid());

            // The copy gets a new ObjectID and a renumbered name from SetNextNameNr; its attribute
            // values are then copied field by field from the source.
            tableEx1.Name = SetNextNameNr(((CState)tableEx).Name);
            tableEx1.Description = ((CState)tableEx).Description;
            tableEx1.IsNewTable = true;
            CState state = (CState)tableEx;
            tableEx1.AttribState.State = state.AttribState.State;
            tableEx1.AttribState.Lock = state.AttribState.Lock;
            tableEx1.AttribState.Color = state.AttribState.Color;
            tableEx1.AttribState.Valid = state.AttribState.Valid;
            tableEx1.AttribState.AssemblyValid = state.AttribState.AssemblyValid;
            tableEx1.AttribState.DeliveryValid = state.AttribState.DeliveryValid;
            tableEx1.AttribState.ReportValid = state.AttribState.ReportValid;
            tableEx1.AttribState.ProductionValid = state.AttribState.ProductionValid;
            tableEx1.AttribState.FileExportValid = state.AttribState.FileExportValid;
            tableEx1.UserID = m_Database.Session.CurrentUser.ObjectID;
            tableEx1.AppID = m_Database.Session.CurrentAppID;
            tableEx1.MandantID = this.MandantID;

            // AddValue must come first, since it creates the connection mediator that
            // GetConnection fetches below; without it newConnection would be null.
            AddValue(tableEx1);

            CommConnectionMediator copiedConnection = GetConnection(tableEx.ObjectID);
            CommConnectionMediator newConnection = GetConnection(tableEx1.AttribState.ObjectID);

            // Each connection of the source state is recreated under the copy, keyed by
            // CommunicationAppID, and its connection attributes are copied across.
            foreach (CViewCommConnection viewCommConnection in copiedConnection.Dictionary.Values)
            {
                newConnection.AddNewValue(tableEx1.AttribState.ObjectID, viewCommConnection.CommunicationAppID);
                newConnection.SetAttribCommConnection(viewCommConnection.CommunicationAppID, copiedConnection.GetAttribCommConnection(viewCommConnection.CommunicationAppID));
            }

            return tableEx1;
        }

        // remove existing table
        /// <summary>
        ///  Remove does not the delete in database, Save does
        /// </summary>
        /// <param name="objectID"></param>
        public override void RemoveValue(Guid objectID)
        {
            // When StateInUse returns true a warning is shown. Cancel aborts the removal, and OK
            // goes on to remove the state anyway.
            bool stateCanBeDeleted = m_Database.StateInUse(objectID);
            if (stateCanBeDeleted == true)
            {
                DialogResult dlgRes = MessageBox.Show(ResourceManagerAttributes.GetText("cannot_delete_state_in_use"), ResourceManagerForms.GetText("error"), MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                if (dlgRes == DialogResult.Cancel)
                {
                    return;
                }
            }

            // The state is dropped only from memory. SaveObjects later handles the queued ID by
            // setting IsObjectValid to false on its general attribute rather than deleting rows.
            TablesEx.Remove(objectID);
            m_Connections.Remove(objectID);
            DeleteObjects.Add(objectID);
        }

        private void AddValue(CState tableEx)
        {
            // Dictionary.Add throws ArgumentException if the ObjectID is already present in either
            // map.
            TablesEx.Add(tableEx.ObjectID, tableEx);
            m_Connections.Add(tableEx.ObjectID, new CommConnectionMediator(m_Database, tableEx.ObjectID));
        }


        /// <summary>
        /// Every type gets the same icon ID.
        /// </summary>
        public override String GetIconID(System.Guid TypeID)
        {
            return "IconString";
        }

        /// <summary>
        /// Returns null when the ID is not in the catalog, for example after RemoveValue.
        /// </summary>
        public override CAttribState GetAttribState(Guid objectID)
        {
            CDbTableEx tableEx = null;
            if (TablesEx.TryGetValue(objectID, out tableEx) == true)
            {
                return tableEx.AttribState;
            }
            return null;
        }

        /// <summary>
        /// Returns null for unknown IDs; AddNewCopiedValue relies on both the source and the copy
        /// being registered.
        /// </summary>
        public CommConnectionMediator GetConnection(Guid objectID)
        {
            CommConnectionMediator value = null;
            if (m_Connections.TryGetValue(objectID, out value) == true)
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public ActionMediator GetAction(Guid objectID)
        {
            return null;
        }

        // Save all objects
        public override void SaveObjects(string objectName)
        {
            CObject newObject;
            foreach (CState tableEx in TablesEx.Values)
            {
                // A new state first gets its CObject row under objectName. Its flags are then
                // reset so that a later save does not create that row again.
                if (tableEx.IsNewTable == true)
                {
                    newObject = new CObject(m_Database, tableEx.ObjectID);
                    newObject.ObjectName = objectName;
                    newObject.Update();
                    tableEx.IsNewTable = false;
                    tableEx.UserID = System.Guid.Empty;
                    tableEx.AppID = System.Guid.Empty;

                    if (NewState != null)
                        NewState(newObject, new System.EventArgs());
                }

                if (tableEx.AttribState.SequenceValueChange == true && SequenceChange != null)
                    SequenceChange(tableEx.AttribState, new System.EventArgs());

                // Every state's general and state attributes are written on each save, changed or
                // not.
                tableEx.AttribGeneral.Update();
                tableEx.AttribState.Update();
            }

            CAttribGeneral attribGeneral;
            // Queued removals are soft-deleted; an ID with no general attribute is skipped. The
            // queue is cleared afterwards so a second save does not repeat the work.
            foreach (Guid objectID in DeleteObjects)
            {
                attribGeneral = m_Database.GetAttribGeneral(objectID);
                if (attribGeneral != null)
                {
                    attribGeneral.IsObjectValid = false;
                    attribGeneral.Update();
                }
            }
            DeleteObjects.Clear();


            // save connections
            foreach (CommConnectionMediator commConnectionMediator in m_Connections.Values)
            {
                commConnectionMediator.SaveObjects();
            }
        }

        /// <summary>
        /// Scans every entry for a match. An unknown name or ID returns 0, which cannot be told
        /// apart from a stored 0.
        /// </summary>
        public int GetInt32_State(Guid objectID, string name)
        {
            foreach (CState tableEx in TablesEx.Values)
            {
                switch (name)
                {
                    case "Lock": if (tableEx.ObjectID == objectID) return tableEx.AttribState.Lock; break;
                    case "State": if (tableEx.ObjectID == objectID) return tableEx.AttribState.State; break;
                    case "Valid": if (tableEx.ObjectID == objectID) return tableEx.AttribState.Valid; break;
                }
            }
            return 0;
        }

        /// <summary>
        /// The sender argument is not read. Unknown names or IDs change nothing.
        /// </summary>
        public void SetInt32_State(Object sender, Guid objectID, string name, Int32 value)
        {
            foreach (CState tableEx in TablesEx.Values)
            {
                switch (name)
                {
                    case "Lock": if (tableEx.ObjectID == objectID) tableEx.AttribState.Lock = (int)value; break;
                    // Changing "State" also sets SequenceValueChange, so the next SaveObjects
                    // raises SequenceChange for this state.
                    case "State": if (tableEx.ObjectID == objectID) { tableEx.AttribState.State = (int)value; tableEx.AttribState.SequenceValueChange = true; } break;
                    case "Valid": if (tableEx.ObjectID == objectID) tableEx.AttribState.Valid = (int)value; break;
                }
            }
        }

        public System.Drawing.Color GetColor_State(Guid objectID, string name)
        {
            foreach (CState tableEx in TablesEx.Values)
            {
                switch (name)
                {
                    // Color is stored as an ARGB int: FromArgb here and ToArgb in SetColor_State
                    // convert between the two forms. Color.Empty is returned for unknown IDs or
                    // names.
                    case "Color": if (tableEx.ObjectID == objectID) return System.Drawing.Color.FromArgb(tableEx.AttribState.Color); break;
                }
            }
            return System.Drawing.Color.Empty;
        }

        public void SetColor_State(Object sender, Guid objectID, string name, System.Drawing.Color value)
        {
            foreach (CState tableEx in TablesEx.Values)
            {
                switch (name)
                {
                    case "Color": if (tableEx.ObjectID == objectID) tableEx.AttribState.Color = value.ToArgb(); break;
                }
            }
        }

        public Boolean GetBoolean_State(Guid objectID, string name)
        {
            foreach (CState tableEx in TablesEx.Values)
            {
                switch (name)
                {
                    // An unknown name or ID returns false.
                    case "FileExportValid": if (tableEx.ObjectID == objectID) return tableEx.AttribState.FileExportValid; break;
                    case "ReportValid": if (tableEx.ObjectID == objectID) return tableEx.AttribState.ReportValid; break;
                    case "DesignValid": if (tableEx.ObjectID == objectID) return tableEx.AttribState.DesignValid; break;
                }
            }
            return false;
        }

        public void SetBoolean_State(Object sender, Guid objectID, string name, bool value)
        {
            foreach (CState tableEx in TablesEx.Values)
            {
                switch (name)
                {
                    case "FileExportValid": if (tableEx.ObjectID == objectID) tableEx.AttribState.FileExportValid = value; break;
                    case "ReportValid": if (tableEx.ObjectID == objectID) tableEx.AttribState.ReportValid = value; break;
                    case "DesignValid": if (tableEx.ObjectID == objectID) tableEx.AttribState.DesignValid = value; break;
                }
            }
        }

        public override List<ICatalogItem> GetSortedItems()
        {
            // Sorted by State and then by Name. For example (2,"B"), (1,"Z"), (1,"A") comes out as
            // (1,"A"), (1,"Z"), (2,"B").
            return TablesEx.Values
                .Cast<CState>()
                .OrderBy(state => state.State)
                .ThenBy(state => state.Name)
                .Select(state => (ICatalogItem)state).ToList();
        }

        #endregion
    }

    /// <summary>
    /// Read-only view of all state rows in viewState, filtered by the database's current mandant at
    /// query time rather than at load.
    /// </summary>
    public class StatusMediator : CDbSet
    {
        public Int32 Count
        {
            get
            {
                // Assumes FillData produced a result table; it reads rows from table 0.
                return this.DataSet.Tables[0].Rows.Count;
            }
        }

        private System.Guid CurrentMandantID
        {
            get
            {
                return this.Database.CurrentTIMMandant;
            }
        }


        public Int32 CountOfValidCM
        {
            get
            {
                // Counts rows that are shared (MandantID null) or belong to the current mandant
                // and that have Valid true; this is the same filter as GetValidStatusListCM.
                return DataSet.Tables[0].AsEnumerable().Where(status =>
                    ((CDbTools.IsNull(status["MandantID"]) ||
                    status.Field<Guid>("MandantID") == CurrentMandantID) &&
                    status.Field<Boolean>("Valid"))).Count();
            }
        }

        // caching stuff
        System.Guid lastStateID = System.Guid.Empty;
        /// <summary>
        /// One-entry cache for GetStateDataRow. Because it starts as Guid.Empty with a null row, a
        /// lookup of Guid.Empty returns null without querying.
        /// </summary>
        System.Data.DataRow lastStateRow = null;

        /// <summary>
        /// Created on first use by GetCommConnectionMediator and filled with one mediator per
        /// status requested.
        /// </summary>
        Dictionary<System.Guid, CommConnectionMediator> statusCommunication;

        public StatusMediator(CDatabase database)
            : base(database)
        {
            CommandText = "SELECT  ObjectID, Name, Description, State, Color, Lock, Valid, FileExportValid, ReportValid, DesignValid, MandantID FROM viewState";
            FillData();
        }

        public void Clear()
        {
            DataSet.Clear();
        }

        /// <summary>
        /// The complement of GetValidStatusListCM: rows of another mandant, or rows not valid. They
        /// are ordered by MandantID, where null sorts first under the default nullable comparer,
        /// and then by State.
        /// </summary>
        public List<Guid> GetStatusListExceptValidCM()
        {
            return DataSet.Tables[0].AsEnumerable().Where(status =>
                      (!CDbTools.IsNull(status["MandantID"]) && status.Field<Guid>("MandantID") != CurrentMandantID) ||
                      status.Field<Boolean>("Valid") == false)
                      .OrderBy(status => status.Field<Guid?>("MandantID"))
                      .ThenBy(status => status.Field<Int32>("State"))
                      .Select(status => status.Field<Guid>("ObjectID")).ToList();
        }

        public List<Guid> GetValidStatusListCM()
        {
            return DataSet.Tables[0].AsEnumerable().Where(status =>
                ((CDbTools.IsNull(status["MandantID"]) ||
                status.Field<Guid>("MandantID") == CurrentMandantID) &&
                status.Field<Boolean>("Valid")))
                .OrderBy(status => status.Field<Int32>("State"))
                .Select(status => status.Field<Guid>("ObjectID")).ToList();
        }

        /// <summary>
        /// Label fallback: Name, else Description, else the State number in parentheses, for
        /// example "(4)". An invalid state gets the "outOfUse" text appended in brackets, and a
        /// state of another mandant gets that mandant's converted name appended in brackets.
        /// </summary>
        public String GetStatusLabel(Guid statusID)
        {
            // Zero matches return the ID as text. Exactly one match builds the label, and more
            // than one throws InvalidOperationException.
            DataRow[] s1 = this.DataSet.Tables[0].Select("(ObjectID='" + statusID.ToString() + "')");
            if (s1.Length == 1)
            {
                string label = CDbTools.GetSafeStringEmpty(s1[0]["Name"]);
                if (string.IsNullOrEmpty(label))
                {
                    label = CDbTools.GetSafeStringEmpty(s1[0]["Description"]);
                    if (string.IsNullOrEmpty(label))
                    {
                        label = "(" + CDbTools.GetSafeInt(s1[0]["State"]).ToString() + ")";
                    }
                }

                Boolean valid = CDbTools.GetSafeBoolean(s1[0]["Valid"]);
                if (valid == false)
                {
                    label += " [" + ResourceManagerForms.GetText("outOfUse") + "]";
                }

                System.Guid mandantID = CDbTools.GetSafeGuid(s1[0]["MandantID"]);
                if (mandantID != Guid.Empty && mandantID != Database.CurrentTIMMandant)
                {
                    label += " [" + Converter_PPName.GetName(Database.TIMMandantMediator.GetMandantName(mandantID)) + "]";
                }

                return label;
            }
            if (s1.Length == 0)
            {
                // ok, default not found
                return statusID.ToString();
            }
            throw new InvalidOperationException();
        }

        protected void Populate()
        {
            // Always throws NotSupportedException; FillData does the loading for this class.
            throw new NotSupportedException();
        }

        private void FillData()
        {
            if (this.Session != null)                                   // among others, sqlConnection=new SqlConnection() is needed!
            {
                // Existing tables are removed first so that Fill does not merge new rows into old
                // ones.
                if (this.DataSet.Tables.Count > 0)
                {
                    this.DataSet.Tables.Clear();
                }

                // Connect to the DB
                try
                {
                    this.Database.Connect();

                    this.sqlDataAdapter.SelectCommand = this.GetSelectCommand();
                    TIMStackFrame.WriteLine(this.sqlDataAdapter.SelectCommand.CommandText);

                    this.sqlDataAdapter.Fill(this.DataSet);
                }
                catch (Exception ex)
                {
                    // Load errors go to CDbTools.DelegateException instead of propagating from
                    // here.
                    CDbTools.DelegateException(ex, "CDbSet.Populate() method failed");
                }
                finally
                {
                    try
                    {
                        // Any Disconnect failure is swallowed, so it does not replace the outcome
                        // of the load.
                        this.Database.Disconnect();
                    }
                    catch (Exception)
                    { }
                }
            }
        }

        // tools
        DataRow GetStateDataRow(System.Guid objectID)
        {
            // Repeated reads of the same status, for example several field getters in a row, skip
            // the DataTable.Select.
            if (lastStateID == objectID)
            {
                // cache: OK
                return lastStateRow;
            }

            DataRow[] stateRows = this.DataSet.Tables[0].Select("ObjectID='" + objectID.ToString() + "'");
            // Zero or several matching rows give null and leave the cache unchanged.
            if (stateRows.Length != 1)
            {
                // unknown or ambiguos status ID
                return null;
            }

            // cache the rsult for further calls
            lastStateID = objectID;
            lastStateRow = stateRows[0];
            return lastStateRow;
        }

        // read state value from status table
        public int GetInt32_State(Guid objectID, string name)
        {
            // Looks the row up through the cache; a name outside the listed cases throws
            // NotImplementedException.
            DataRow row = GetStateDataRow(objectID);
            // intens. only! the caching workes well only when the
            // name parameter is allocated in static memory
            switch (name)
            {
                case "Lock"         : return CDbTools.GetSafeInt(row["Lock"]);
                case "State"        : return CDbTools.GetSafeInt(row["State"]);
                case "Valid"        : return CDbTools.GetSafeInt(row["Valid"]);
                case "SetStateMode" : return CDbTools.GetSafeInt(row["SetStateMode"]);
            }
            throw new System.NotImplementedException();
        }
        public double GetDouble_State(Guid objectID, string name)
        {
            DataRow row = GetStateDataRow(objectID);
            // intens. only! the caching workes well only when the
            // name parameter is allocated in static memory
            switch (name)
            {
                // The value is read as an int and widened to double.
                case "WeightFactor": return (double)CDbTools.GetSafeInt(row["WeightFactor"]);
            }
            throw new System.NotImplementedException();
        }
        public Boolean GetBoolean_State(Guid objectID, string name)
        {
            DataRow row = GetStateDataRow(objectID);
            // intens. only! the caching workes well only when the
            // name parameter is allocated in static memory
            switch (name)
            {
                case "FileExportValid": return CDbTools.GetSafeBoolean(row["FileExportValid"]);
                case "ReportValid": return CDbTools.GetSafeBoolean(row["ReportValid"]);
                case "DesignValid": return CDbTools.GetSafeBoolean(row["DesignValid"]);
            }
            throw new System.NotImplementedException();
        }
        public System.Drawing.Color GetColor_State(Guid objectID, string name)
        {
            DataRow row = GetStateDataRow(objectID);
            // intens. only! the caching workes well only when the
            // name parameter is allocated in static memory
            switch (name)
            {
                case "Color":
                    // Only this getter checks for a missing row, returning Color.Empty as it does
                    // for a null Color column.
                    if (row == null)
                    {
                        return System.Drawing.Color.Empty;
                    }
                    if (CDbTools.IsNull(row["Color"]) == false)
                    {
                        return System.Drawing.Color.FromArgb(CDbTools.GetSafeInt(row["Color"]));
                    }
                    return System.Drawing.Color.Empty;

            }
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Reports, for each communication app linked to the status whose export is enabled, the
        /// app's attributes and export status to the collector.
        /// </summary>
        internal void TraceCommunication(Guid statusID, IStatusCommunicationCollector collector)
        {
            CommConnectionMediator connection = GetCommConnectionMediator(statusID);
            if (connection != null)
            {
                List<Guid> appIDs = connection.CommunicationAppIDs;
                CAttribCommunicationApp attribCommunicationApp;
                foreach (Guid appID in appIDs)
                {
                    attribCommunicationApp = Database.CommunicationAppMediator.GetAttribCommunicationApp(appID);
                    if (attribCommunicationApp != null)
                    {
                        if (connection.GetExport(appID) == true)
                        {
                            collector.RecordStatus(attribCommunicationApp, connection.GetStatusExport(appID));
                        }
                    }
                    else
                    {
                        // An app ID with no CommunicationApp attributes throws instead of being
                        // skipped.
                        throw new InvalidOperationException("Non existing communication app!!!");
                    }
                }
            }
        }

        CommConnectionMediator GetCommConnectionMediator(Guid statusID)
        {
            CommConnectionMediator commConnectionMediator = null;

            // The dictionary is built on first call with capacity Count, and each status ID gets
            // one mediator that is reused on later calls.
            if (statusCommunication == null)
            {
                statusCommunication = new Dictionary<Guid, CommConnectionMediator>(this.Count);
            }

            if (statusCommunication.TryGetValue(statusID, out commConnectionMediator) == true)
            {
                return commConnectionMediator;
            }

            // not found, add
            commConnectionMediator = new CommConnectionMediator(Database, statusID);
            statusCommunication.Add(statusID, commConnectionMediator);

            return commConnectionMediator;
        }
    }
}
