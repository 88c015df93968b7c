/*
 * Loads the projects, and the plans related to each of them, in one database round trip and
 * answers lookups from the loaded tables. The constructor runs FillData, which sends the
 * two-statement batch built by CreateSelectCommand. The first result set goes to the Projects
 * table and the second to Plans. ProjectIDs, GetProjectName, GetPlanIDs and GetPlan then read only
 * those in-memory tables. Populate is refused, so an instance's data is loaded once and never
 * refreshed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
    public sealed class Navigator2DDataSet : CDbSet
    {
        #region Member

        /// <summary>
        /// Lazily built cache of project IDs that is never reset, which matches the tables being
        /// filled only once, in the constructor.
        /// </summary>
        private List<Guid> projectIDs;

        #endregion
        #region Constructor

        public Navigator2DDataSet(CDatabase database)
            : base(database)
        {
            FillData();
        }

        #endregion

        #region Properties

        public List<Guid> ProjectIDs
        {
            get
            {
                // Built on first access from the Projects rows in result order; later calls return
                // this same list instance, so a caller that modifies it changes what every other
                // caller sees.
                if (this.projectIDs == null)
                {
                    this.projectIDs = DataSet.Tables["Projects"].Rows.Cast<DataRow>().Select(row => CDbTools.GetSafeGuid(row["ProjectID"])).ToList();
                }
                return this.projectIDs;
            }
        }

        #endregion

        #region Methods

        public string GetProjectName(Guid id)
        {
            // First throws InvalidOperationException when no loaded project row has this ID; the
            // matching row's Name is converted through CDbTools.GetSafeStringEmpty.
            var result = DataSet.Tables["Projects"].Rows.Cast<DataRow>().Where(row => row.Field<Guid>("ProjectID") == id).Select(row => CDbTools.GetSafeStringEmpty(row["Name"])).First();
            return result;
        }

        public List<Guid> GetPlanIDs(Guid projectID)
        {
            // Returns an empty list for a project without plans, otherwise PlanIDs sorted by
            // DrawingFileNr; the plan query has no DISTINCT, so a plan reached through several
            // elements appears once per element.
            var result = DataSet.Tables["Plans"].Rows.Cast<DataRow>().Where(row => row.Field<Guid>("ProjectID") == projectID).OrderBy(row => row.Field<int>("DrawingFileNr")).Select(row => CDbTools.GetSafeGuid(row["PlanID"])).ToList();
            return result;
        }

        public string GetPlan(Guid planID)
        {
            // Like GetProjectName, First throws when the ID is not among the loaded plans, and
            // when a plan has several rows the first one's name is returned.
            var result = DataSet.Tables["Plans"].Rows.Cast<DataRow>().Where(row => row.Field<Guid>("PlanID") == planID).Select(row => CDbTools.GetSafeStringEmpty(row["PlanName"])).First();
            return result;
        }

        #endregion
        #region CDbSet Members

        /// <summary>
        /// Data enters only through the constructor's FillData; the generic populate path is
        /// refused.
        /// </summary>
        internal override void Populate() { throw new NotSupportedException(); }

        #endregion

        #region Visual Studio Data Designer

        private void FillData()
        {
            // With no session nothing is queried and no tables exist, so the lookups above would
            // find no Projects or Plans table.
            if (this.Session != null)
            {
                #region Clear existing datatables
                if (DataSet.Tables.Count > 0)
                {
                    DataSet.Tables.Clear();
                }
                #endregion

                #region Fill table(s) on database level
                try
                {
                    this.Database.Connect();
                    sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                    sqlDataAdapter.SelectCommand.CommandText = this.CreateSelectCommand(false);
                    // The adapter names the result sets of a batch Table, Table1 and so on in
                    // statement order; these mappings give them the names the lookups use.
                    sqlDataAdapter.TableMappings.Add("Table", "Projects");
                    sqlDataAdapter.TableMappings.Add("Table1", "Plans");

                    sqlDataAdapter.Fill(DataSet);
                }
                catch (Exception ex)
                {
                    // The exception is handed to CDbTools.DelegateException instead of
                    // propagating, so the constructor can finish with missing or partly filled
                    // tables.
                    CDbTools.DelegateException(ex, "Navigator2DDataSet.FillData() method failed");
                }
                finally
                {
                    try
                    {
                        // Disconnect runs after success and failure alike; its own errors are
                        // swallowed so they cannot surface from the finally block.
                        this.Database.Disconnect();
                    }
                    catch { }
                }
                #endregion
            }
        }

        /// <summary>
        /// The first statement returns distinct projects (ID and name) that are the logical parent
        /// of elements of the fixed ElementTyp having a 'Project-Plan' relation. The second limits
        /// itself to those projects through the CTE and returns one row per such element: its Nr as
        /// DrawingFileNr and the related object's ID and name as PlanID and PlanName.
        /// </summary>
        private string CreateSelectCommand(bool withTVP)
        {
            string sqlCommand =
                "SELECT DISTINCT IDs.ObjectID AS ProjectID, tabAttribGeneral.Name " +
                "FROM tabAttribElement INNER JOIN " +
                      "viewProject AS IDs ON tabAttribElement.LogParentID = IDs.ObjectID INNER JOIN " +
                      "tabRelation ON tabAttribElement.ObjectID = tabRelation.ObjectID INNER JOIN " +
                      "tabAttribGeneral ON IDs.ObjectID = tabAttribGeneral.ObjectID " +
                "WHERE (tabAttribElement.ElementTyp = 'D72696E0-6F5E-4883-A54D-F36CCB3B5F3B') " +
                    "AND (tabRelation.RelationName = N'Project-Plan') " +

                "; " +

                "WITH Projects(ObjectID) AS (SELECT DISTINCT IDs.ObjectID " +
                "FROM tabAttribElement INNER JOIN " +
                      "viewProject AS IDs ON tabAttribElement.LogParentID = IDs.ObjectID INNER JOIN " +
                      "tabRelation ON tabAttribElement.ObjectID = tabRelation.ObjectID INNER JOIN " +
                      "tabAttribGeneral ON tabRelation.RelationObjectID = tabAttribGeneral.ObjectID " +
                "WHERE (tabAttribElement.ElementTyp = 'D72696E0-6F5E-4883-A54D-F36CCB3B5F3B') " +
                "AND (tabRelation.RelationName = N'Project-Plan')) " +

                "SELECT IDs.ObjectID AS ProjectID, tabAttribElement.Nr AS DrawingFileNr, pg.ObjectID AS PlanID, pg.Name AS PlanName " +
                "FROM tabAttribElement INNER JOIN " +
                      "Projects AS IDs ON tabAttribElement.LogParentID = IDs.ObjectID INNER JOIN " +
                      "tabRelation ON tabAttribElement.ObjectID = tabRelation.ObjectID INNER JOIN " +
                      "tabAttribGeneral AS pg ON tabRelation.RelationObjectID = pg.ObjectID " +
                "WHERE (tabAttribElement.ElementTyp = 'D72696E0-6F5E-4883-A54D-F36CCB3B5F3B') " +
                "AND (tabRelation.RelationName = N'Project-Plan')";

            return sqlCommand;
        }

        #endregion
    }
}
