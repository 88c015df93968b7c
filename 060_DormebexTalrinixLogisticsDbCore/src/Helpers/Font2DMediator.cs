using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbTools;
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.Helpers
{
    /// <summary>
    /// class acts as a Fonts managing class.
    /// </summary>
    public class Font2DMediator : CDbSet
    {
        #region Constructor
        /// <summary>
        /// Constructor of class Font2DMediator.
        /// </summary>
        /// <param name="database">Database instance.</param>
        public Font2DMediator(CDatabase database)
            : base(database)
        {
            // The cache is loaded once here, so fonts added to the database by others after
            // construction are not seen until a new instance is made.
            FillData();
        }
        #endregion

        #region Implementation
        /// <summary>
        /// throw a not supported exception.
        /// </summary>
        internal override void Populate()
        {
            // Data comes only from FillData in the constructor; the base population path is
            // deliberately unavailable for this set.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Returns the Name of Font2D with the given objectID.
        /// </summary>
        /// <param name="objectID"></param>
        /// <returns></returns>
        public string GetFontName(Guid objectID)
        {
            string fontName = string.Empty;
            // Guid.Empty is treated as "no font" and yields an empty string without touching the
            // tables.
            if (objectID != Guid.Empty)
            {
                var fontNames = from tF in DataSet.Tables["tabAttribFont"].AsEnumerable()
                        where (tF.Field<Guid>("ObjectID") == objectID)
                        select tF.Field<string>("FontName").GetSafeStringEmpty();
                // If several rows share the ObjectID, the first one in table order wins.
                if (fontNames.Count() > 0)
                    return fontNames.First();
            }
            return fontName;
        }

        /// <summary>
        /// Returns the objectID of the Font2D with the given name, adds the font if it doesn't exist yet.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public Guid GetFontID(string name)
        {
            Guid fontID = Guid.Empty;
            // The join limits matches to fonts whose object row is named Font2D in the cache; the
            // name comparison is ordinal and case-sensitive, so "Arial" and "arial" are different
            // fonts.
            var matching = (
                from tO in DataSet.Tables["tabObject"].AsEnumerable()
                join tF in DataSet.Tables["tabAttribFont"].AsEnumerable() on tO.Field<Guid>("ObjectID") equals tF.Field<Guid>("ObjectID")
                select new { tO, tF }
                ).Where(a => string.Compare(a.tF.Field<string>("FontName").GetSafeStringEmpty(), name) == 0)
                .Select(a => a.tO.Field<Guid>("ObjectID").GetSafeGuid());

            if (matching.Count() > 0)
            {
                return matching.First();
            }
            // The new rows are first added to the cache and then written through UpdateAll; on a
            // failed write UpdateAll rejects the pending changes, so the cache does not keep an
            // unsaved font.
            fontID = this.AddNewFont(name);
            // UpdateAll returns the summed row count, two for a new font (one object row, one font
            // row); zero or -1 means nothing was stored and Guid.Empty is returned.
            if(fontID != Guid.Empty)
                if(UpdateAll() > 0)
                    return fontID;
            return Guid.Empty;
        }

        /// <summary>
        /// Adds a fontname to the cache :)
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private Guid AddNewFont(string name)
        {
            // The object ID is shared by both rows and is what callers receive; the second NewGuid
            // is only the key of the font row.
            Guid newID = Guid.NewGuid();
            // The array order must match the column order of the filled tabObject table: ObjectID,
            // ObjectName.
            this.DataSet.Tables["tabObject"].Rows.Add(new object[] 
            {
                            newID, 
                            "Font2D"});
            // The order must match the filled tabAttribFont columns: AttribFontID, ObjectID,
            // FontName.
            this.DataSet.Tables["tabAttribFont"].Rows.Add(new object[]
            {
                Guid.NewGuid(),
                newID,
                name
            });
            return newID;
        }
        #endregion Implementation;

        #region SQL for data providing
        /// <summary>
        /// This method initializes DataSet with the content of the database file.
        /// </summary>
        private void FillData()
        {
            //only fill the data if the Session has been initialized.
            if (Session != null)
            {
                // Old tables are dropped so that a reload does not append to rows from an earlier
                // fill.
                if (DataSet.Tables.Count > 0)
                {
                    DataSet.Tables.Clear();
                }
                try
                {
                    Database.Connect();
                    sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                    sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand();
                    // The batch returns two result sets, which the adapter names Table and Table1;
                    // these mappings route them to the cached table names, so the order in
                    // CreateSelectCommand must stay the same.
                    sqlDataAdapter.TableMappings.Add("Table", "tabObject");
                    sqlDataAdapter.TableMappings.Add("Table1", "tabAttribFont");
                    sqlDataAdapter.Fill(DataSet);
                    // Accepting the loaded rows marks them unchanged, so UpdateAll later sends
                    // only rows added afterwards.
                    DataSet.AcceptChanges();
                }
                catch (Exception ex)
                {
                    // Load errors are handed on, not thrown, so construction still succeeds with
                    // empty or partial tables.
                    CDbTools.DelegateException(ex, "Font2DMediator initialization failed");
                }
                finally
                {
                    // A failing disconnect is swallowed so that it cannot hide the outcome of the
                    // fill.
                    try
                    {
                        // Disconnect from datbase
                        Database.Disconnect();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// This method creates the select command.
        /// </summary>
        /// <returns>Returns with the select command.</returns>
        private string CreateSelectCommand()
        {
            // Both SELECTs run as one batch; the space keeps the statements apart.
            return SelectCommand_Object() + " " + SelectComand_AttribFont();
        }

        /// <summary>
        /// This method creates the SelectCommand for the TableObject to fill the DataSet.
        /// </summary>
        /// <returns>Returns with the SelectCommand.</returns>
        private string SelectCommand_Object()
        {
            // Only objects named Font2D are loaded, while all font rows are loaded; the join in
            // GetFontID drops font rows without a matching object.
            return "SELECT dbo.tabObject.ObjectID, dbo.tabObject.ObjectName " +
                "FROM dbo.tabObject " +
                "WHERE (dbo.tabObject.ObjectName = N'Font2D')";
        }

        /// <summary>
        /// This method creates the SelectCommand for the TableAttribFont to fill the DataSet.
        /// </summary>
        /// <returns>Returns with the SelectCommand.</returns>
        private string SelectComand_AttribFont()
        {
            return "SELECT dbo.tabAttribFont.AttribFontID, dbo.tabAttribFont.ObjectID, dbo.tabAttribFont.FontName " +
                "FROM dbo.tabAttribFont ";
        }

        /// <summary>
        /// This routine represents the data adapter property for insert the tabObject.
        /// </summary>
        /// <returns>Returns the SqlDataAdapter for insert the tabObject.</returns>
        private SqlDataAdapter InsertObjectDataAdapter
        {
            get
            {
                //Create SqlDataAdapter object.
                SqlDataAdapter sqldataadapter = (System.Data.SqlClient.SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                // Only an insert command is set, so this adapter can store added tabObject rows
                // but fails on modified or deleted ones.
                sqldataadapter.InsertCommand = (System.Data.SqlClient.SqlCommand)CDbConnection.NewSqlCommand(Database);

                sqldataadapter.InsertCommand.CommandType = CommandType.Text;
                //Set the command string.
                sqldataadapter.InsertCommand.CommandText =
                    "INSERT INTO [dbo].[tabObject] ([ObjectID], [ObjectName]) " +
                    "VALUES (@ObjectID, @ObjectName)";

                sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter(
                    "@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input,
                    0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));

                sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter(
                    "@ObjectName", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input,
                    0, 0, "ObjectName", DataRowVersion.Current, false, null, "", "", ""));
                
                return sqldataadapter;
            }
        }

        /// <summary>
        /// This routine represents the data adapter property for insert and update AttribFont.
        /// </summary>
        /// <returns>Returns the SqlDataAdapter for AttribFont.</returns>
        private SqlDataAdapter InsertUpdateAttribFontDataAdapter
        {
            get
            {
                //Create SqlDataAdapter object.
                SqlDataAdapter sqldataadapter = (System.Data.SqlClient.SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                sqldataadapter.InsertCommand = (System.Data.SqlClient.SqlCommand)CDbConnection.NewSqlCommand(Database);

                sqldataadapter.InsertCommand.CommandType = CommandType.Text;
                //Set the command string.
                sqldataadapter.InsertCommand.CommandText =
                    "INSERT INTO [dbo].[tabAttribFont] ([AttribFontID], [ObjectID], [FontName]) " +
                    "VALUES (@AttribFontID, @ObjectID, @FontName)";

                sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter(
                    "@AttribFontID", System.Data.SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input,
                    0, 0, "AttribFontID", DataRowVersion.Current, false, null, "", "", ""));

                sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter(
                    "@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input,
                    0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));

                sqldataadapter.InsertCommand.Parameters.Add(new SqlParameter(
                    "@FontName", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input,
                    0, 0, "FontName", DataRowVersion.Current, false, null, "", "", ""));


                sqldataadapter.UpdateCommand = (System.Data.SqlClient.SqlCommand)CDbConnection.NewSqlCommand(Database);

                sqldataadapter.UpdateCommand.CommandType = CommandType.Text;
                //Set the command string.
                sqldataadapter.UpdateCommand.CommandText =
                    "UPDATE [dbo].[tabAttribFont] " +
                    "SET [ObjectID] = @ObjectID, [FontName] = @FontName " +
                    "WHERE ([AttribFontID] = @Original_AttribFontID)";

                // Each parameter is bound to a column through its source column name; the update
                // command is used only for modified font rows.
                sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter(
                    "@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input,
                    0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));

                sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter(
                    "@Name", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input,
                    0, 0, "Name", DataRowVersion.Current, false, null, "", "", ""));

                // The Original row version is taken so that the row is still found if its key was
                // changed in the cache.
                sqldataadapter.UpdateCommand.Parameters.Add(new SqlParameter(
                    "@Original_AttribFontID", System.Data.SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input,
                    0, 0, "AttribFontID", DataRowVersion.Original, false, null, "", "", ""));

                
                return sqldataadapter;
            }
        }
        public void Clear()
        {
            if (DataSet != null)
            {
                DataSet.Clear();
                // After this the instance has no DataSet, and UpdateAll throws
                // ArgumentNullException.
                DataSet = null;
            }
        }

        /// <summary>
        /// This method saves the Dataset to the Database.
        /// </summary>
        /// <returns>Returns values greater or equal than zero, if the update was successful.</returns>
        private int UpdateAll()
        {
            //if the database or the dataset is null, throw an exception.
            if ((Database == null) || (DataSet == null))
            {
                throw new ArgumentNullException("dataSet");
            }

            //if dataset does not have changes, return with zero.
            if (DataSet.HasChanges() == false)
            {
                return 0;
            }

            // GetChanges holds only added, modified or deleted rows, so unchanged cached rows are
            // not sent again.
            DataSet ds = DataSet.GetChanges();

            int n = 0;
            if (ds != null)
            {
                try
                {
                    Database.Connect();
                    // Both adapters write inside one transaction, and object rows go first so the
                    // font rows referencing them find their parent.
                    Database.BeginTransaction();
                    n += InsertObjectDataAdapter.Update(ds.Tables["tabObject"]);
                    n += InsertUpdateAttribFontDataAdapter.Update(ds.Tables["tabAttribFont"]);
                    Database.Commit();
                    Database.Disconnect();
                    // Changes are accepted in the cache only after the commit, so a retry after a
                    // failure would resend them.
                    DataSet.AcceptChanges();
                }
                catch (Exception ex)
                {
                    //abort all transactions.
                    Database.Abort();
                    Database.Disconnect();
                    // On failure all pending cache changes are dropped, not only the ones of this
                    // call; -1 reports the failure to GetFontID.
                    DataSet.RejectChanges();
                    CDbTools.DelegateException(ex, "FontMediator.UpdateAll(): Update Database failed");
                    n = -1;
                }
            }
            return n;
        }
        #endregion
    }
}
