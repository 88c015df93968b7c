/*
 * Reads the divisions linked to one project into a DataSet once, at construction, and answers name
 * and ID lookups from that cached table. FillData builds a query that joins object, relation and
 * general-attribute rows. The query keeps objects named 'Division' that are tied to this project
 * through a 'Project-Division' relation, and fills the first table with ObjectID, Name and
 * Description. Every lookup member reads DataSet.Tables[0], so each depends on that fill having
 * produced a table. CrateNewDivision writes a new division, its relation and its name in one
 * transaction, and nothing in it reloads the cached rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore.Helpers
{

    public class ProjectDivisionMediator : CDbSet
    {
        private Guid ProjectID { get; set; }
        /// <summary>
        /// Fixed division ID that DafaultDivisionName searches for among the loaded rows.
        /// </summary>
        public static Guid DefaultDivision = new Guid("AC21B9A1-8853-4658-9FBF-0CF62340BD18");

        public ProjectDivisionMediator(CDatabase database, Guid projectID)
            : base(database)
        {
            // ProjectID must be set before FillData, because CreateSelectCommand puts it into the
            // WHERE clause.
            this.ProjectID = projectID;
            FillData();
        }

        public List<Guid> ProjectDivisionIDs
        {
            get
            {
                // Sorted by ObjectID, while ProjectDivisionNames sorts by Name, so the same
                // position in the two lists need not be the same division.
                return DataSet.Tables[0].Rows.Cast<DataRow>().OrderBy(row => row.Field<Guid>("ObjectID")).Select(row => row.Field<Guid>("ObjectID")).ToList();
            }
        }

        public List<string> ProjectDivisionNames
        {
            get
            {
                return DataSet.Tables[0].Rows.Cast<DataRow>().OrderBy(row => row.Field<string>("Name")).Select(row => row.Field<string>("Name")).ToList();
            }
        }

        public string DafaultDivisionName
        {
            get
            {
                // Null when the project has no loaded row with the DefaultDivision ID.
                return DataSet.Tables[0].Rows.Cast<DataRow>().Where(row => row.Field<Guid>("ObjectID") == DefaultDivision).Select(row => row.Field<string>("Name")).FirstOrDefault();
            }
        }

        public bool ExistDivision(string Name)
        {
            // List<string>.Contains compares strings ordinally, so "North" and "north" count as
            // different names.
            if (ProjectDivisionNames.Contains(Name))
            {
                return true;
            }
            return false;
        }

        public Guid GetProjectDivisionID(String Name)
        {
            Guid result = Guid.Empty;
            if (ExistDivision(Name))
            {
                // With duplicate names the first row in table order wins, and an unknown name
                // leaves the result at Guid.Empty.
                result = DataSet.Tables[0].Rows.Cast<DataRow>().Where(row => row.Field<String>("Name") == Name).Select(row => row.Field<Guid>("ObjectID")).FirstOrDefault();
            }
            return result;
        }

        public string GetProjectDivisionName(Guid division)
        {
            string result = string.Empty;
            // First throws InvalidOperationException when no row has this ID, so the string.Empty
            // start value is never returned.
            result = DataSet.Tables[0].Rows.Cast<DataRow>().Where(row => row.Field<Guid>("ObjectID") == division).Select(row => row.Field<string>("Name")).First();
            return result;
        }

        public Guid CrateNewDivision(string Name)
        {
            CObject objectDB = new CObject(Database, "Division");
            // The relation points from ProjectID to the new object, which matches the join
            // CreateSelectCommand uses to find this project's divisions.
            CRelation projectRelation = new CRelation(Database, ProjectID, objectDB.ObjectID, "Project-Division");
            CAttribGeneral attribGeneral = new CAttribGeneral(Database, objectDB.ObjectID, Name, "");
            try
            {
                Database.BeginTransaction();

                objectDB.Update();
                projectRelation.Update();
                attribGeneral.Update();
                Database.Commit();
            }
            catch
            {
                // If any Update fails, all three writes are rolled back and the caller gets
                // Guid.Empty instead of an exception.
                Database.Abort();
                return Guid.Empty;
            }
            return objectDB.ObjectID;
        }



        internal override void Populate()
        {
            throw new NotSupportedException();
        }

        private void FillData()
        {
            // Without a session nothing is queried and the DataSet stays without a table.
            if (Session != null)
            {
                if (DataSet.Tables.Count > 0)
                {
                    DataSet.Tables.Clear();
                }

                try
                {
                    Database.Connect();
                    sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                    sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand(TableName);
                    // Maps the adapter's default "Table" name so that the filled table is named
                    // TableName.
                    sqlDataAdapter.TableMappings.Add("Table", TableName);
                    sqlDataAdapter.Fill(DataSet);
                }
                catch (Exception ex)
                {
                    CDbTools.DelegateException(ex, "ProjectDivisionDataSet initialization failed");
                }
                finally
                {
                    try
                    {
                        // Errors on disconnect are swallowed, so FillData does not throw from its
                        // cleanup.
                        Database.Disconnect();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }


        private string CreateSelectCommand(string tableName)
        {
            return ("SELECT dbo.tabAttribGeneral.ObjectID, dbo.tabAttribGeneral.Name , dbo.tabAttribGeneral.Description " +
            "FROM dbo.tabObject INNER JOIN " +
            "dbo.tabRelation ON dbo.tabObject.ObjectID = dbo.tabRelation.RelationObjectID  INNER JOIN " +
            "dbo.tabAttribGeneral ON dbo.tabObject.ObjectID = dbo.tabAttribGeneral.ObjectID  " +
            "WHERE (dbo.tabObject.ObjectName = 'Division') AND (dbo.tabRelation.RelationName = 'Project-Division') " +
            "AND (dbo.tabRelation.ObjectID = '" + ProjectID.ToString() + "') ");
        }



        internal void Clear()
        {
            DataSet.Clear();
        }
    }
}
