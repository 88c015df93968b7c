/*
 * Maps one database table row onto a set of named attribute objects and reads, inserts, updates
 * and deletes that row through parameterized SQL built from those attributes. Attributes live in
 * three hashtables: ordinary columns, the names of primary-key columns, and function attributes
 * that never take part in generated SQL. Values come in from a DataRow or a single-row select, and
 * SetChangedStatus(false) then records them as the unchanged baseline. Update inserts when the
 * object was never populated and otherwise writes only changed columns. A second group of methods
 * builds SqlDataAdapter commands keyed on TableSelectColumns for batch work on a DataTable.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CDbTable : CDbObject, IDisposable
    {

        // Protected member variables
        protected Hashtable DbAttribs = new System.Collections.Hashtable();

        // Private member variables
        private Hashtable DbAttribsPK = new Hashtable();
        /// <summary>
        /// Function attributes, kept apart from DbAttribs so that no SQL built here includes them;
        /// GetAttrib still finds them by name.
        /// </summary>
        private Hashtable DbAttribsFNCT = new Hashtable();

        private string csTableName;

        /// <summary>
        /// Set only when the internal constructor is called with bPopulate false; the row is then
        /// kept here and its values are not copied into the attributes.
        /// </summary>
        private DataRow dbDataRow;

        /// <summary>
        /// Every event is raised with no arguments and only when it has subscribers; Begin and End
        /// pairs wrap the matching public operation.
        /// </summary>
        public event CDbConnection.DbOperation BeginInsert;
        public event CDbConnection.DbOperation EndInsert;
        public event CDbConnection.DbOperation BeginPopulate;
        public event CDbConnection.DbOperation EndPopulate;
        public event CDbConnection.DbOperation BeginUpdate;
        public event CDbConnection.DbOperation EndUpdate;
        public event CDbConnection.DbOperation BeginDelete;
        public event CDbConnection.DbOperation EndDelete;
        public event CDbConnection.DbOperation Serialized;
        
        [Browsable(false)]
        public bool IsChanged
        {
            get
            {
                // True as soon as any column attribute reports a change; function attributes are
                // not checked.
                foreach(string keycsTableName in DbAttribs.Keys)
                { if((DbAttribs[keycsTableName] as CDbAttrib).IsChanged)
                    {return true;}
                }
                return false;
            }
        }

        [Browsable(false)]
        public string TableName
        {
            get { return csTableName; }
            set { csTableName = value; }
        }

	    [Browsable(false)]
        public DataRow DbDataRow
        {
            get
            {
              return dbDataRow;
            }
        }

        [Browsable(false)]
        public Hashtable DbAttributes
        {
            get
            {
                return DbAttribs;
            }
        }

        [Browsable(false)]
        public Hashtable DbAttributesPK
        {
            get
            {
                return DbAttribsPK;
            }
        }

        [Browsable(false)]
        public Hashtable DbAttributesFNCT
        {
            get
            {
                return DbAttribsFNCT;
            }
        }

        #region upgrade-notes
        /// <summary>
        /// Implementation custom dispose pattern
        /// </summary>
        #endregion
        bool isDisposed = false;
        /// <summary>
        /// A second call does nothing because of the flag. Clearing the tables leaves the object
        /// unable to build SQL, and the finalizer is empty.
        /// </summary>
        public void Dispose()
        {
            if (!isDisposed)
            {
                this.isDisposed = true; // flag to indicate that this object has been disposed
                this.DbAttribs.Clear();
                this.DbAttribsPK.Clear();
                this.DbAttribsFNCT.Clear();
                System.GC.SuppressFinalize(this);
            }
        }

        #region Constructors
        protected CDbTable(CDatabase Database)
            : base(Database)
        {
        }

        public CDbTable()
        {
        }

        /// <summary>
        /// Each attribute is rebuilt through CDbAttrib's copy constructor, and AddAttrib refills
        /// the key set from the copies. The row reference is not copied.
        /// </summary>
        public CDbTable(CDbTable dbTableObject)
            : base(dbTableObject.Database)
        {
            foreach (string keycsTableName in dbTableObject.DbAttributes.Keys)
            {
                this.AddAttrib(new CDbAttrib(dbTableObject.DbAttributes[keycsTableName] as CDbAttrib));
            }
            this.TableName       = dbTableObject.TableName;
            this.IsPopulated     = dbTableObject.IsPopulated;

            // Eventhandler
            Serialized += dbTableObject.Serialized;
        }

        internal CDbTable(CDatabase Database, DataRow MineRow, bool bPopulate)
            : base(Database)
        {
            // With bPopulate true the row's values are copied and Populate raises its events; with
            // false only the row reference is kept.
            CDbTableConstruct(MineRow, bPopulate);
        }
        #endregion

        internal void CDbTableConstruct(DataRow MineRow, bool bPopulate)
        {
            if (bPopulate)
                Populate(MineRow);
            else
                this.dbDataRow = MineRow;

        }

        // Destruct
        ~CDbTable()
        {
        }
        // Methods

        public new virtual Type GetType()
        {
            // Returns the runtime type, so the equality operator treats tables of different
            // subclasses as unequal.
            return base.GetType();
        }
        internal object[] GetValues(DataTable Table)
        {
            // The array follows the column order of Table. Every column name must match an
            // attribute or function attribute, because GetAttrib returns null for any other name.
            var newArray = new object[Table.Columns.Count];
            for (var i = 0; i < Table.Columns.Count; i++)
            {
                    newArray[i] = GetAttrib(Table.Columns[i].ColumnName).Value;
            }
            return newArray;
        }

        public override void Close()
        {
            DbAttribs.Clear();
            DbAttribsPK.Clear();
            DbAttribsFNCT.Clear();
            base.Close();
        }

        protected override void Init()
        {
        }

        /// <summary>
        /// Two tables are equal when both are null, or when they have the same runtime type and
        /// every key attribute of left compares equal to right's attribute of the same name.
        /// Non-key columns are ignored. Equals and GetHashCode below defer to the base class and do
        /// not use this comparison.
        /// </summary>
        public static bool operator ==(CDbTable left, CDbTable right)
        {
            if ((object)left == null || (object)right == null)
            {
                return (object)left == (object)right;
            }
            if (left.GetType()!=right.GetType())
            {
                return false;
            }

            foreach (string keycsTableName in left.DbAttribsPK.Keys)
            {
                CDbAttrib dbAttrib = (CDbAttrib)left.DbAttribs[keycsTableName];
                if (right.GetAttrib(keycsTableName) != dbAttrib)
                { return false; }
            }
            return true;
        }
        
        public static bool operator !=(CDbTable left, CDbTable right)
        {
            return !(left == right);
        }
        
        public override bool Equals(Object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // Internal methods
        internal bool AcceptChanges(CDbTable changedObject)
        {
            // Copies values of non-key attributes from changedObject where its attribute of the
            // same name differs; names it lacks are skipped. Returns true if at least one value
            // was copied. Key values are never taken over.
            bool bChanges = false;
            foreach (string keycsTableName in DbAttribs.Keys)
            {
                CDbAttrib attrib = (CDbAttrib)DbAttribs[keycsTableName];
                if (!attrib.IsPk)
                {
                    CDbAttrib attribChanged = changedObject.GetAttrib(attrib.Name);
                    if ((object)attribChanged != null)
                    {
                        if (attribChanged != attrib)
                        {
                            attrib.Value = attribChanged.Value;
                            bChanges = true;
                        }
                    }
                }
            }
            return bChanges;
        }

        protected void AddAttrib(string Name, SqlDbType DataType, Byte AttribType)
        {
            this.AddAttrib(new CDbAttrib(Name, DataType, AttribType, false));
        }

        protected void AddAttrib(CDbAttrib Attrib)
        {
            // A function attribute goes only into the function table and is never added to the key
            // set, even when IsPk is set.
            if (Attrib.IsFunction)
            {
                if (DbAttribsFNCT.ContainsKey(Attrib.Name)) DbAttribsFNCT[Attrib.Name] = Attrib;
                else
                {
                    // LfdNr becomes the 1-based position in the table at first insertion, e.g. the
                    // third distinct name gets 3. A replacement under an existing name keeps the
                    // same key, but its LfdNr is not set here.
                    Attrib.LfdNr = (UInt16)(this.DbAttribsFNCT.Count + 1);
                    this.DbAttribsFNCT.Add(Attrib.Name, Attrib);
                }
            }
            else
            {
                if (DbAttribs.ContainsKey(Attrib.Name)) DbAttribs[Attrib.Name] = Attrib;
                else
                {
                    Attrib.LfdNr = (UInt16)(this.DbAttribs.Count + 1);
                    this.DbAttribs.Add(Attrib.Name, Attrib);
                }

                // The key set records only the name; adding the same key column twice leaves one
                // entry.
                if ((Attrib.IsPk) && (!this.DbAttribsPK.ContainsKey(Attrib.Name)))
                    this.DbAttribsPK.Add(Attrib.Name, null);
            }
        }

        protected void RemoveAttrib(CDbAttrib Attrib)
        {
            if (this.DbAttribs.ContainsKey(Attrib.Name))
                this.DbAttribs.Remove(Attrib.Name);

            if (this.DbAttribsPK.ContainsKey(Attrib.Name))
                this.DbAttribsPK.Remove(Attrib.Name);

            if (this.DbAttribsFNCT.ContainsKey(Attrib.Name))
                this.DbAttribsFNCT.Remove(Attrib.Name);
        }

        protected void RemoveAllAttribs()
        {
            DbAttribs.Clear();
            DbAttribsPK.Clear();
            DbAttribsFNCT.Clear();
        }
        public CDbAttrib GetAttrib(string csName)
        {
            // Column attributes are searched before function attributes, so a column wins if both
            // tables hold the same name.
            if (this.DbAttribs.ContainsKey(csName))
            { return (CDbAttrib)this.DbAttribs[csName]; }
            else if (this.DbAttribsFNCT.ContainsKey(csName))
            { return (CDbAttrib)this.DbAttribsFNCT[csName]; }
            else
            { return null;}
        }

        /// <summary>
        /// Passing false also copies each current Value into ValueOld, making the values just
        /// loaded or written the baseline for later change checks. Only column attributes are
        /// affected.
        /// </summary>
        protected internal void SetChangedStatus(bool bStatus)
        {
            foreach (string keycsTableName in DbAttribs.Keys)
            {
                (DbAttribs[keycsTableName] as CDbAttrib).IsChanged = bStatus;
                if (bStatus == false)
                {
                    (DbAttribs[keycsTableName] as CDbAttrib).ValueOld = (DbAttribs[keycsTableName] as CDbAttrib).Value;
                }
            }
        }
        protected virtual void Populate(DataRow row)
        {
            // If CDbTools.DelegateException returns instead of throwing, EndPopulate is still
            // raised after a failed load.
            if (BeginPopulate != null) BeginPopulate();
            try
            {
                RawPopulate(row);
                this.bIsPopulated = true;
                SetChangedStatus(false);
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(e);
            }
            if (EndPopulate != null) EndPopulate();
        }

        protected virtual void RawPopulate(DataRow row)
        {
            try
            {

                // A deleted DataRow's current values cannot be read, so such a row leaves the
                // attributes untouched.
                if (row.RowState == DataRowState.Deleted) return;

                // Matches by column name. Columns without an attribute are ignored, and attributes
                // without a column keep their values.
                foreach (DataColumn col in row.Table.Columns)
                {
                    if (this.DbAttribs.ContainsKey(col.ColumnName))
                        (DbAttribs[col.ColumnName] as CDbAttrib).Value = row[col.ColumnName];
                }
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(e);
            }
        }
        protected virtual void Populate(IDataReader dr)
        {
            try
            {
                // Reads the record the reader is positioned on, matching fields by name as
                // RawPopulate does for DataRow columns.
                for (int i = 0; i < dr.FieldCount; i++)
                {
                    string name = dr.GetName(i);
                    if (DbAttribs.ContainsKey(name))
                    {
                       (DbAttribs[name] as CDbAttrib).Value = dr.GetValue(i);
                    }
                }
                this.bIsPopulated = true;
                SetChangedStatus(false);
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(e);
            }            
        }

        public virtual void Populate()
        {
            // Passing true makes a missing row a reported error rather than a silent false
            // IsPopulated.
            Populate(true);
        }
        internal virtual void Populate(bool bException)
        {
            try
            {
                if (BeginPopulate != null) BeginPopulate();

                // The select is keyed on the primary-key attributes, so those must hold values
                // before this call.
                Database.Connect();
                // statement and command
                IDbCommand sqlSelect;
                // command
                sqlSelect = GetSqlSelectCmd();
                // open reader
                IDataReader sqlReader;

                sqlReader = sqlSelect.ExecuteReader(CommandBehavior.SingleRow);

                // The overridable Populate(IDataReader) does the copying, so a subclass override
                // applies here too. A missing row sets bIsPopulated false, which makes a later
                // Update take the insert path.
                if (sqlReader.Read())
                {
                    // populate
                    Populate(sqlReader);
                    sqlReader.Close();
                    bIsPopulated = true;
                }
                else
                {
                    sqlReader.Close();
                    bIsPopulated = false;
                    // throw exception
                    if (bException)
                    {
                        CDbTools.DelegateException(new CDbException(-1000, "Record not found!"));
                    }
                }

                // Raised only when no exception occurred earlier in the try block; the connection
                // is released in the finally block either way.
                if (EndPopulate != null) EndPopulate();
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(e);
            }
            finally
            {
                Database.Disconnect();
            }
        }
        protected virtual void Insert()
        {
            // The lock hook runs before BeginInsert, so a subclass can stop the insert before any
            // event or SQL.
            PPLockInsertTest();
            if (BeginInsert != null) BeginInsert();
            RawInsert();
            if (EndInsert != null) EndInsert();
        }

        internal void RawInsert()
        {
            try
            {
                Database.Connect();
                IDbCommand sqlInsert;
                // command
                sqlInsert = GetSqlInsertCmd();
                TIMStackFrame.WriteLine(sqlInsert.CommandText);

                // execute sql command
                sqlInsert.ExecuteNonQuery();
                // After a successful insert the values become the baseline, and IsPopulated true
                // sends the next Update down the update path.
                SetChangedStatus(false);
                bIsPopulated = true;
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(e);
            }
            finally
            {
                Database.Disconnect();
            }
        }

        public virtual void Update()
        {
            // Without a session Update returns without writing and without raising any event.
            if (this.Session == null) return;

            // An object never loaded or inserted is assumed to have no row yet, so it is inserted
            // instead.
            if (!bIsPopulated)
            {
                Insert();
                return;
            }
            PPLockTest();
            if (BeginUpdate != null) BeginUpdate();
            RawUpdate();
            if (EndUpdate != null) EndUpdate();
        }

        internal void RawUpdate()
        {
            // A null command means no non-key column changed; no connection is opened then, but
            // Serialized is still raised below.
            IDbCommand sqlUpdate = GetSqlUpdateCmd();
            if (sqlUpdate != null) 
            {

                try
                {
                    Database.Connect();
                    // execute sql command
                    TIMStackFrame.WriteLine(sqlUpdate.CommandText);
                    sqlUpdate.ExecuteNonQuery();
                    SetChangedStatus(false);
                }
                catch (Exception e)
                {
                    CDbTools.DelegateException(e);
                }
                finally
                {
                    Database.Disconnect();
                }
            }
            if (Serialized != null) Serialized();
        }

        internal void BaseDelete()
        {
            if (BeginDelete != null) BeginDelete();
            RawDelete();
            if (EndDelete != null) EndDelete();
        }

        public virtual void Delete()
        {
            // The lock hook runs before BeginDelete; BaseDelete skips the hook for internal
            // callers.
            PPLockTest();
            BaseDelete();
        }

        internal void RawDelete()
        {
            try
            {
                Database.Connect();
                // statement and command
                IDbCommand sqlDelete;
                // command
                sqlDelete = GetSqlDeleteCmd();
                TIMStackFrame.WriteLine(sqlDelete.CommandText);
                // execute sql command
                sqlDelete.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(e);
            }
            finally
            {
                Database.Disconnect();
            }
            // Set after the finally block, so it runs whenever CDbTools.DelegateException returns
            // instead of throwing; the next Update then inserts.
            bIsPopulated = false;
        }

        protected virtual IDbCommand GetSqlSelectCmd()
        {
            string selectStr = "SELECT * FROM " + TableName;

            // WHERE
            string WhereStr = " WHERE ";

            // statement and command
            bool firstTime = true;
            IDbDataParameter sqlPara;
            IDbCommand sqlCmd = CDbConnection.NewSqlCommand(this);

            // One clause per key column, e.g. keys A and B give SELECT * FROM T WHERE (A=@A) AND
            // (B=@B). Clause order follows the hashtable's enumeration, which AND does not depend
            // on.
            foreach (string keycsTableName in DbAttribsPK.Keys)
            {
                if (!firstTime)
                { WhereStr += " AND "; }
                else
                { firstTime = false; }
                WhereStr += "(" + keycsTableName + "=@" + keycsTableName + ")";

                sqlPara = CDbConnection.NewSqlParameter(DbAttribs[keycsTableName] as CDbAttrib);
                sqlCmd.Parameters.Add(sqlPara);
                sqlPara.Direction = ParameterDirection.Input;
            }
            sqlCmd.CommandText = selectStr + WhereStr;
            TIMStackFrame.WriteLine(sqlCmd.CommandText);
            // return
            return sqlCmd;
        }

        protected virtual IDbCommand GetSqlDeleteCmd()
        {
            string deleteStr = "DELETE FROM " + TableName + " WHERE " ;
            bool firstTime = true;

            IDbDataParameter sqlPara;
            IDbCommand sqlCmd = CDbConnection.NewSqlCommand(this);

            CDbAttrib attrib;
            foreach (string keycsTableName in DbAttribsPK.Keys)
            {
                attrib = ((CDbAttrib)DbAttribs[keycsTableName]);
                // Key attributes holding null and the one named TimeStamp are left out of the
                // WHERE clause and get no parameter.
                if ((!attrib.IsNull) && (keycsTableName != "TimeStamp"))
                {
                    if (!firstTime)
                    { deleteStr += " AND "; }
                    else
                    { firstTime = false; }
                    deleteStr += "(" + keycsTableName + "=@" + keycsTableName + ")";

                    sqlPara = CDbConnection.NewSqlParameter(attrib);
                    sqlPara.Direction = ParameterDirection.Input;
                    sqlCmd.Parameters.Add(sqlPara);
                }
            }

            sqlCmd.CommandText = deleteStr;
            TIMStackFrame.WriteLine(sqlCmd.CommandText);
            // return
            return sqlCmd;
        }

        protected virtual IDbCommand GetSqlInsertCmd()
        {
            // statement
            string insertStr = "INSERT INTO " + TableName ;
            string attribStr = " (";
            string valueStr  = " VALUES (";
            bool   firstTime = true;

            // param
            IDbDataParameter sqlPara;

            // new command
            IDbCommand sqlCmd = CDbConnection.NewSqlCommand(this);

            CDbAttrib attrib;
            // Only attributes with a value are listed, so null columns are left to the database.
            // For Id=5, Name null and Qty=2 the text is INSERT INTO T (Id, Qty) VALUES (@Id,
            // @Qty); both lists are built in the same loop and stay in step.
            foreach (var key1 in DbAttribs.Keys)
            {
                attrib = ((CDbAttrib)DbAttribs[key1]); 
                if (!attrib.IsNull)
                {
                    if (!firstTime)
                    { attribStr  += ", "; valueStr   += ", "; }
                    else
                    { firstTime = false; }

                    attribStr += attrib.Name;
                    valueStr  += "@" + attrib.Name;

                    // new param
                    sqlPara = CDbConnection.NewSqlParameter(attrib);
                    sqlPara.Direction = ParameterDirection.Input;
                    sqlCmd.Parameters.Add(sqlPara);
                }

            }

            // close quotes
            attribStr += ")";
            valueStr += ")";

            // fill in statement and add attribute values
            sqlCmd.CommandText = insertStr + attribStr + valueStr;
            TIMStackFrame.WriteLine(sqlCmd.CommandText);

            // return
            return sqlCmd;
        }

        protected virtual IDbCommand GetSqlUpdateCmd()
        {
            // statement
            string updateStr = "UPDATE " + TableName + " WITH (ROWLOCK) SET ";
            string whereStr = " WHERE (";

            bool firstTimePk = true;
            bool firstTime   = true;

            // param
            IDbDataParameter sqlPara;

            // new command
            IDbCommand sqlCmd = CDbConnection.NewSqlCommand(this);

            CDbAttrib attrib;
            foreach (string keycsTableName in DbAttribs.Keys)
            {
                attrib = ((CDbAttrib)DbAttribs[keycsTableName]);
                // Key columns always go into the WHERE clause. A non-key column joins the SET list
                // only if it changed, and a changed null becomes a literal NULL with no parameter.
                if (attrib.IsPk)
                {
                    if (!firstTimePk)
                    { whereStr += " AND "; }
                    else
                    { firstTimePk = false; }
                    whereStr +=  keycsTableName + "=@" + keycsTableName;
                    
                    // new param
                    sqlPara = CDbConnection.NewSqlParameter(attrib);
                    sqlCmd.Parameters.Add(sqlPara);
                    sqlPara.Direction = ParameterDirection.Input;
                }
                else
                {
                    if (attrib.IsChanged)
                    {
                        if (!firstTime)
                        { updateStr += ", "; }
                        else
                        { firstTime = false; }
                        if (attrib.IsNull)
                        { updateStr += keycsTableName + "=NULL"; }
                        else
                        {
                            updateStr += keycsTableName + "=@" + keycsTableName;

                            // new param
                            sqlPara = CDbConnection.NewSqlParameter(attrib);
                            sqlPara.Direction = ParameterDirection.Input;
                            sqlCmd.Parameters.Add(sqlPara);
                        }
                    }
                }
            }

            // No changed non-key column leaves the SET list empty, so null is returned and
            // RawUpdate skips the database. Example: key Id, changed Name and Note, Note null
            // gives UPDATE T WITH (ROWLOCK) SET Name=@Name, Note=NULL WHERE (Id=@Id).
            if (firstTime)
            { return null;}

            // close quotes
            whereStr += ")";
            updateStr += whereStr;
            // fill in sql command
            sqlCmd.CommandText = updateStr;
            TIMStackFrame.WriteLine(sqlCmd.CommandText);

            // return
            return sqlCmd;
        }
        #region TableLocking Implementation
        /// <summary>
        /// Empty hooks a subclass can override to check locks; Update and Delete call the first,
        /// Insert calls the second.
        /// </summary>
        public virtual void PPLockTest()
        {
        }

        public virtual void PPLockInsertTest()
        {
        }
        #endregion
        public SqlDataAdapter UpdateSqlDataAdapter
        {
            get
            { 
                // Each read builds a new adapter and command. UpdatedRowSource None keeps the
                // adapter from writing command results back into the updated DataRow.
                SqlDataAdapter myUpdateAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
                myUpdateAdapter.UpdateCommand = (SqlCommand)GetUpdateCmdForAdapter();
                // Specify the Updated Row to none...
                myUpdateAdapter.UpdateCommand.UpdatedRowSource = UpdateRowSource.None;

                return myUpdateAdapter;
            }
        }
        public SqlDataAdapter InsertSqlDataAdapter
        {
            get
            {
                SqlDataAdapter myUpdateAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
                myUpdateAdapter.InsertCommand = (SqlCommand)GetInsertCmdForAdapter();

                return myUpdateAdapter;
            }
        }
        public SqlDataAdapter DeleteSqlDataAdapter
        {
            get
            {
                SqlDataAdapter myUpdateAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
                myUpdateAdapter.DeleteCommand = (SqlCommand)GetDeleteCmdForAdapter();

                return myUpdateAdapter;
            }
        }

        public virtual Object[] TableSelectObjects()
        {
            // Default row selection uses the single ObjectID column; a subclass with another key
            // overrides this method and TableSelectColumns together.
            return new object[]{this.GetAttrib("ObjectID").Value};
        }

        public virtual string[] TableSelectColumns()
        {
            return new string[]{"ObjectID"};
        }

        public virtual string GetAllColumnNamesForSelectCommand(string alias)
        {
            // With alias t and column attributes A and B the result is t.A, t.B; no attributes
            // give an empty string, and function attributes are never included.
            string str = string.Empty;

            foreach (string keycsTableName in this.DbAttributes.Keys)
            {
                if (str!= string.Empty)
                {
                    str += ", ";
                }
                 str += alias + "." + keycsTableName;
            }
            return str;
        }

        /// <summary>
        /// Creates a string which could be used as a criterium in a SQL Query.
        /// TableSelectColumns are used for definition which columns are used for this criterium
        /// The values are taken from the current DbAttributes
        /// </summary>
        /// <returns>Returns the Criterium as a string</returns>
        public string GetCriterium()
        {
            string[] cols = TableSelectColumns(); // column names for row selection

            // Each value is wrapped in single quotes with embedded quotes doubled; cols must have
            // at least one entry. Two columns X and Y give X = '...' AND Y = '...'.
            string criterium = cols[0] + " = '" + Convert.ToString(this.DbAttributes[cols[0]]).Replace("'", "''") + "'";
            for (int col = 1; col < cols.Length; col++)
                criterium += " AND " + cols[col] + " = '" + Convert.ToString(this.DbAttributes[cols[col]]).Replace("'", "''") + "'";
            return criterium;
        }

        internal virtual IDbCommand GetInsertCmdForAdapter()
        {
            // statement
            string insertStr = "INSERT INTO " + TableName + " WITH (ROWLOCK) ";

            string attribStr = " (";
            string valueStr  = " VALUES (";
            bool   firstTime = true;

            // param
            IDbDataParameter sqlPara;

            // new command
            IDbCommand sqlCmd = CDbConnection.NewSqlCommand(this.Database);
            // Unlike the commands used by RawInsert, this one is created from the Database and
            // includes every column attribute, nulls too.
            sqlCmd.CommandType = CommandType.Text;

            CDbAttrib attrib;
            foreach (var key1 in DbAttribs.Keys)
            {
                attrib = ((CDbAttrib)DbAttribs[key1]);
                if (!firstTime)
                { attribStr += ", "; valueStr += ", "; }
                else
                { firstTime = false; }

                attribStr += attrib.Name;
                valueStr += "@" + attrib.Name;

                // new param
                sqlPara = new SqlParameter("@" + attrib.Name, attrib.DataType, 0, System.Data.ParameterDirection.Input, 0, 0,
                                         attrib.Name, System.Data.DataRowVersion.Current, false, null, "", "", "");
                sqlCmd.Parameters.Add(sqlPara);
            }

            // close quotes
            attribStr += ")";
            valueStr += ")";

            // fill in statement and add attribute values
            sqlCmd.CommandText = insertStr + attribStr + valueStr;

            TIMStackFrame.WriteLine(sqlCmd.CommandText);

            // return
            return sqlCmd;
        }

        internal virtual IDbCommand GetDeleteCmdForAdapter()
        {
            // new command
            IDbCommand sqlCmd = CDbConnection.NewSqlCommand(this.Database);

            // A null command from CDbConnection yields null, and the adapter then carries no
            // delete command.
            if (sqlCmd == null)
            {
                return null;
            }

            sqlCmd.CommandType = CommandType.Text;

            // statement

            string deleteStr = "DELETE FROM " + TableName + " WHERE ( ";
            bool firstTime = true;

            // Only columns listed by TableSelectColumns form the WHERE clause. For ObjectID the
            // text is DELETE FROM T WHERE ( ObjectID = @ObjectID ); a second column B appends AND
            // (B = @B ). The parameters read the Current row version.
            foreach (var attrib in DbAttribs.Keys.Cast<Object>().Select(name => ((CDbAttrib) DbAttribs[name])).Where(attrib => TableSelectColumn(attrib.Name)))
            {
                if (!firstTime)
                { deleteStr += " AND ("; }
                else
                { firstTime = false; }
                deleteStr += attrib.Name + " = @" + attrib.Name + " )";

                sqlCmd.Parameters.Add(new SqlParameter("@" + attrib.Name, attrib.DataType, 0, System.Data.ParameterDirection.Input,
                                                        0, 0, attrib.Name, System.Data.DataRowVersion.Current, false, null, "", "", ""));
            }

            sqlCmd.CommandText = deleteStr;

            TIMStackFrame.WriteLine(sqlCmd.CommandText);

            // return
            return sqlCmd;
        }

        internal bool TableSelectColumn(string column)
        {
            var columns = TableSelectColumns();
            // Names match exactly and case-sensitively, and TableSelectColumns is called again on
            // every check.
            return columns.Any(str => string.Compare(str, column, StringComparison.Ordinal) == 0);
        }

        internal virtual IDbCommand GetUpdateCmdForAdapter()
        {
            // new command
            IDbCommand sqlCmd = CDbConnection.NewSqlCommand(this);
            sqlCmd.CommandType = CommandType.Text;
            // The timeout is in seconds, i.e. ten minutes for a batch update.
            sqlCmd.CommandTimeout = 600;
            // statement
            sqlCmd.CommandText = GetUpdateCmdTextForAdapter();

            foreach (string dbAttrib in DbAttribs.Keys)
            {
                var attrib = (CDbAttrib) DbAttribs[dbAttrib];

                // Selection columns are bound to the row's Original version under an @Original_
                // prefix so the WHERE clause finds the row by its old key; all other columns get
                // their Current value.
                if (TableSelectColumn(dbAttrib))
                {
                    var originalParam = new SqlParameter("@Original_" + dbAttrib, attrib.DataType, 0,
                                          ParameterDirection.Input, 0, 0, dbAttrib,
                                          DataRowVersion.Original, false, null, "", "", "");
                    // HierarchyId columns are sent as a user-defined type, which SqlClient needs
                    // the type name for.
                    if(attrib.DataTypeEx == SqlDbTypeEx.HierarchyId)
                        originalParam.UdtTypeName = "HierarchyId";
                    sqlCmd.Parameters.Add(originalParam);
                }
                else
                {
                    var param = new SqlParameter("@" + dbAttrib, attrib.DataType, 0, System.Data.ParameterDirection.Input, 0, 0,
                                             dbAttrib, System.Data.DataRowVersion.Current, false, null, "", "", "");
                    if (attrib.DataTypeEx == SqlDbTypeEx.HierarchyId)
                        param.UdtTypeName = "HierarchyId";
                    sqlCmd.Parameters.Add(param);
                }
            }
            TIMStackFrame.WriteLine(sqlCmd.CommandText);

            // return
            return sqlCmd;
        }

        internal string GetUpdateCmdTextForAdapter()
        {
            // statement
            string updateStr = "UPDATE " + TableName + " WITH (ROWLOCK) SET ";
            string whereStr  = " WHERE (";

            bool firstTimePk = true;
            bool firstTime   = true;

            foreach (string dbAttrib in DbAttribs.Keys)
            {
                // Uses the same split as GetUpdateCmdForAdapter, so each @Original_ placeholder
                // and @ placeholder has a matching parameter.
                if (TableSelectColumn(dbAttrib))
                {
                    if (!firstTimePk)
                    { whereStr += " AND "; }
                    else
                    { firstTimePk = false; }
                    whereStr += dbAttrib + "=@Original_" + dbAttrib;
                }
                else
                {
                    if (!firstTime)
                    { updateStr += ", "; }
                    else
                    { firstTime = false; }
                    updateStr += dbAttrib + "=@" + dbAttrib;
                }
            }

            // When every attribute is a selection column the SET list is empty and null is
            // returned. For ObjectID and Name the text is UPDATE T WITH (ROWLOCK) SET Name=@Name
            // WHERE (ObjectID=@Original_ObjectID).
            if (firstTime)
            { return null; }

            // close quotes
            whereStr += ")";
            updateStr += whereStr;
            // return
            return updateStr;
        }
    }
}
