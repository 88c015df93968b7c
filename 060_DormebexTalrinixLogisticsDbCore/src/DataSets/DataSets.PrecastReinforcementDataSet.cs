/*
 * Loads the rows of the PrecastData.viewPrecastReinforcement view for a list of precast IDs and
 * returns the rows of one precast sorted by reinforcement type. The constructor's FillData fills
 * the Database's shared TempElementStatusTable with the IDs and sends it as a table-valued
 * parameter. The view is joined on its PrecastID column, so each ID can yield many reinforcement
 * rows. GetRows works on the filled table in memory, and Clear releases the DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
    public class PrecastReinforcementDataSet : CDbSet
    {
        /// <summary>
        /// Table name shared by the adapter mapping and GetRows.
        /// </summary>
        private const string TABLE_ELEMENT_DESCRIPTION = "PrecastData.viewPrecastReinforcement";


        #region Constructor

        public PrecastReinforcementDataSet(CDatabase database, List<Guid> elementIDs)
            : base(database)
        {
            FillData(elementIDs);
        }

        #endregion

        #region CDbSet Members

        internal override void Populate() { throw new NotSupportedException(); }

        #endregion

        public List<DataRow> GetRows(Guid PrecastID)
        {
            var table = DataSet.Tables[TABLE_ELEMENT_DESCRIPTION];
            // Filters on PrecastID rather than ObjectID, matching the join in the query, then
            // sorts by ReinforcementType using the default comparer on the boxed value; an unknown
            // ID gives an empty list.
            var rows = table.Rows.Cast<DataRow>().Where(dr => CDbTools.GetSafeGuid(dr["PrecastID"]).Equals(PrecastID)).OrderBy(dr => dr["ReinforcementType"]);
            return rows.ToList();
        }

        #region Visual Studio Data Designer

        private void FillData(List<Guid> elementIDs)
        {
            if (this.Session != null)
            {
                #region Remove existing tables
                if (DataSet.Tables.Count > 0)
                {
                    DataSet.Tables.Clear();
                }
                #endregion

                #region Fill table(s) on database level

                int status = 0;
                // Because the temp table lives on the shared Database object, it is emptied before
                // this fill adds IDs.
                this.Database.TempElementStatusTable.Clear();
                try
                {
                    this.Database.Connect();

                    #region FIll TempTable
                    foreach (var id in elementIDs)
                    {
                        // Each ID fills the first column of one new row.
                        this.Database.TempElementStatusTable.Rows.Add(id);
                    }
                    #endregion

                    sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                    sqlDataAdapter.SelectCommand.CommandText = this.CreateSelectCommandFromIDs();
                    // The ID table is passed whole as a structured parameter typed as the server
                    // table type in TypeName; its ObjectID column is matched to the view's
                    // PrecastID.
                    sqlDataAdapter.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@tempTable", SqlDbType.Structured, Database.TempElementStatusTable)); ((SqlParameter)sqlDataAdapter.SelectCommand.Parameters["@tempTable"]).TypeName = "dbo.tempObjectNameTable";
                    sqlDataAdapter.TableMappings.Add("Table", TABLE_ELEMENT_DESCRIPTION);

                    sqlDataAdapter.Fill(DataSet);
                    this.TableName = TABLE_ELEMENT_DESCRIPTION;
                }
                catch (Exception ex)
                {
                    // The failure is delegated and not rethrown, so the object exists even without
                    // loaded rows.
                    CDbTools.DelegateException(ex, "PrecastReinforcementDataSet initialization failed");
                }
                finally
                {
                    try
                    {
                        if (status == 0)
                        {
                            // Clears the shared temp table after the query, whether or not it
                            // succeeded.
                            this.Database.TempElementStatusTable.Clear();
                        }
                        this.Database.Disconnect();
                    }
                    catch { }
                }
                #endregion
            }
        }

        /// <summary>
        /// Unlike the attribute and layer views, the join here uses PrecastID, so the input IDs
        /// identify precast elements that own the reinforcement rows.
        /// </summary>
        private string CreateSelectCommandFromIDs()
        {
            string sqlCommand =
                "SELECT * " +
                "FROM PrecastData.viewPrecastReinforcement AS t1 INNER JOIN " +
                      "@tempTable tT ON t1.PrecastID = tT.ObjectID ";
            return sqlCommand;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Clears the data set.
        /// </summary>
        public void Clear()
        {
            if (this.DataSet != null)
            {
                // Removes the rows, then drops the DataSet reference; a later call sees null and
                // returns.
                this.DataSet.Clear();
                this.DataSet = null;
            }
        }


        #endregion
    }
}
