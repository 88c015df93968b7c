/*
 * Loads every revision linked to a given object through a named relation, "Project-Revision" by
 * default, into the inherited DataSet with one query at construction, and answers later questions
 * from that cached table. Each row carries the revision ID, number, timestamp, department, name,
 * description, user account and module name. The Trace methods walk the rows in ascending revision
 * number, optionally filtered by department or revision ID, and hand each row's values to a
 * caller-supplied delegate. GetRevsionSchema maps a revision number and project ID to a schema
 * name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;

using System.Linq;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class RevisionMediator : CDbSet
    {
        #region Definition Deleagte
        /// <summary>
        /// Callback signatures for the Trace methods; AddRevision1 also carries division and model
        /// IDs, which TraceRevisionsID forwards unchanged.
        /// </summary>
        public delegate void AddRevision(Guid projectID, Guid revisionID, int nr, DateTime date, Guid department, string name, string description, string user, string module);
        public delegate void AddRevision1(Guid projectID, Guid divisionID, Guid modelID, Guid revisionID, int nr, DateTime date, Guid department, string name, string description, string user, string module);
        #endregion
        #region Private Atribut
        /// <summary>
        /// The ID is matched against tabRelation.ObjectID in the query; the protected constructor
        /// accepts any object ID here, not only a project.
        /// </summary>
        private Guid projectID;
        private string relationName;
        #endregion

        #region Override
        public RevisionMediator(CDatabase database, Guid projectID)
            : this(database, projectID, "Project-Revision")
        {
        }

        /// <summary>
        /// Derived classes can choose another relation name, and the data is fetched right away, so
        /// the set is filled when the constructor returns.
        /// </summary>
        protected RevisionMediator(CDatabase database, Guid objectID, string relationName)
            : base(database)
        {
            projectID = objectID;
            this.relationName = relationName;

            FillData();
        }
        internal override void Populate()
        {
            throw new NotSupportedException();
        }
        #endregion
        private void FillData()
        {
            // Without a session nothing is loaded and the DataSet keeps whatever tables it already
            // has.
            if (Session != null)
            {
                // Old tables are dropped so a refill does not leave a second table beside the
                // first, since the readers use only Tables[0].
                if (DataSet.Tables.Count > 0)
                {
                    DataSet.Tables.Clear();
                }
                try
                {
                    Database.Connect();
                    sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                    sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand();
                    // A null relation name is sent as DBNull, which matches no row because SQL
                    // equality with NULL is not true under default ANSI_NULLS settings.
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@RelationName", (object)this.relationName ?? DBNull.Value);
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@ObjectID", projectID);

                    sqlDataAdapter.Fill(DataSet);

                    // TableName is set only after the fill has succeeded.
                    TableName = "tabAttribRevision";
                }
                catch (Exception ex)
                {
                    // Failures go to CDbTools.DelegateException instead of propagating from this
                    // method, so the constructor can finish with no loaded rows.
                    CDbTools.DelegateException(ex, "RevisionMediator initialization failed!");
                }
                finally
                {
                    // Errors from Disconnect are discarded so they never replace the outcome of
                    // the fill.
                    try
                    {
                        Database.Disconnect();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
        private string CreateSelectCommand()
        {
            // The inner joins keep only relation targets that have both a general and a revision
            // attribute row; the left joins leave Module and Account as DBNull when no application
            // or user row matches.
            return
            "SELECT tabRelation.RelationObjectID AS RevisionID, tabAttribRevision.RevisionNr, tabAttribRevision.DateTime, tabAttribRevision.Department, " +
            "tabAttribGeneral.Name, " +
            "tabAttribGeneral.Description, tabAttribUser.Account, tabAttribGeneral_1.Name AS Module " +
            "FROM tabRelation INNER JOIN " +
            "tabAttribGeneral ON tabRelation.RelationObjectID = tabAttribGeneral.ObjectID INNER JOIN " +
            "tabAttribRevision ON tabRelation.RelationObjectID = tabAttribRevision.ObjectID LEFT OUTER JOIN " +
            "tabAttribGeneral AS tabAttribGeneral_1 ON tabAttribRevision.ApplicationID = tabAttribGeneral_1.ObjectID LEFT OUTER JOIN " +
            "tabAttribUser ON tabAttribRevision.UserID = tabAttribUser.ObjectID " +
            "WHERE (tabRelation.RelationName = @RelationName) AND (tabRelation.ObjectID = @ObjectID)";
        }

        public void Clear()
        {
            // DataSet.Clear removes the rows of every table but keeps the tables and columns, so
            // afterwards RevisionList returns null and MaxRevisionNumber returns 0.
            DataSet.Clear();
        }

        #region Search
        public bool ExistRevision(Guid objectID)
        {
            // True only when exactly one row has this RevisionID; zero or two matches both give
            // false.
            return (DataSet != null && DataSet.Tables != null && DataSet.Tables[0] != null
                && DataSet.Tables[0].Select("(RevisionID = '" + objectID.ToString() + "')").Length == 1);
        }

        public List<Guid> RevisionList
        {
            get
            {
                // An empty table yields null rather than an empty list, so callers have to check
                // for null.
                if (DataSet == null || DataSet.Tables == null || DataSet.Tables[0] == null || DataSet.Tables[0].Rows.Count == 0)
                    return null;
                return (from revision in DataSet.Tables[0].AsEnumerable() select revision.Field<Guid>("RevisionID")).ToList<Guid>();
            }
        }
        public int MaxRevisionNumber
        {
            get
            {
                // No rows gives 0, the same number that stands for the latest version; rows
                // numbered 1, 2 and 4 give 4.
                if (DataSet == null || DataSet.Tables == null || DataSet.Tables[0] == null || DataSet.Tables[0].Rows.Count == 0)
                    return 0;
                return (from revision in DataSet.Tables[0].AsEnumerable() select revision.Field<Int32>("RevisionNr")).Max<Int32>();
            }
        }

        public void TraceRevisions(AddRevision fncAddRevision, Guid department)
        {
            // Rows are filtered by department and sorted ascending by RevisionNr before each one
            // is passed to the callback; Field<Guid> throws if a Department value is DBNull.
            var query = from revision in DataSet.Tables[0].AsEnumerable()
                        where revision.Field<Guid>("Department") == department
                        orderby revision.Field<Int32>("RevisionNr")
                        select revision;
            foreach (DataRow row in query)
            {
                fncAddRevision(this.projectID, CDbTools.GetSafeGuid(row["RevisionID"]), CDbTools.GetSafeInt(row["RevisionNr"]),
                    CDbTools.GetSafeDateTime(row["DateTime"]), CDbTools.GetSafeGuid(row["Department"]), CDbTools.GetSafeStringEmpty(row["Name"]), CDbTools.GetSafeStringEmpty(row["Description"]),
                    CDbTools.GetSafeStringEmpty(row["Account"]), CDbTools.GetSafeStringEmpty(row["Module"]));
            }
        }
        public void TraceRevisionsID(AddRevision fncAddRevision, Guid revID)
        {
            // Every row with this RevisionID is passed in ascending number order; no match means
            // the callback is never called.
            var query = from revision in DataSet.Tables[0].AsEnumerable()
                        where revision.Field<Guid>("RevisionID") == revID
                        orderby revision.Field<Int32>("RevisionNr")
                        select revision;
            foreach (DataRow row in query)
            {
                fncAddRevision(this.projectID, CDbTools.GetSafeGuid(row["RevisionID"]), CDbTools.GetSafeInt(row["RevisionNr"]),
                    CDbTools.GetSafeDateTime(row["DateTime"]), CDbTools.GetSafeGuid(row["Department"]), CDbTools.GetSafeStringEmpty(row["Name"]), CDbTools.GetSafeStringEmpty(row["Description"]),
                    CDbTools.GetSafeStringEmpty(row["Account"]), CDbTools.GetSafeStringEmpty(row["Module"]));
            }
        }
        public void TraceRevisionsID(AddRevision1 fncAddRevision, Guid revID, Guid divisionID, Guid modelID)
        {
            var query = from revision in DataSet.Tables[0].AsEnumerable()
                        where revision.Field<Guid>("RevisionID") == revID
                        orderby revision.Field<Int32>("RevisionNr")
                        select revision;
            foreach (DataRow row in query)
            {
                // divisionID and modelID are not read from the row but passed through exactly as
                // given.
                fncAddRevision(this.projectID, divisionID, modelID, CDbTools.GetSafeGuid(row["RevisionID"]), CDbTools.GetSafeInt(row["RevisionNr"]),
                    CDbTools.GetSafeDateTime(row["DateTime"]), CDbTools.GetSafeGuid(row["Department"]), CDbTools.GetSafeStringEmpty(row["Name"]), CDbTools.GetSafeStringEmpty(row["Description"]),
                    CDbTools.GetSafeStringEmpty(row["Account"]), CDbTools.GetSafeStringEmpty(row["Module"]));
            }
        }

        public void TraceRevisions(AddRevision fncAddRevision)
        {
            // Every cached row is passed, sorted by RevisionNr and with no filter.
            var query = from revision in DataSet.Tables[0].AsEnumerable()
                        orderby revision.Field<Int32>("RevisionNr")
                        select revision;
            foreach (DataRow row in query)
            {
                fncAddRevision(this.projectID, CDbTools.GetSafeGuid(row["RevisionID"]), CDbTools.GetSafeInt(row["RevisionNr"]),
                    CDbTools.GetSafeDateTime(row["DateTime"]), CDbTools.GetSafeGuid(row["Department"]), CDbTools.GetSafeStringEmpty(row["Name"]), CDbTools.GetSafeStringEmpty(row["Description"]),
                    CDbTools.GetSafeStringEmpty(row["Account"]), CDbTools.GetSafeStringEmpty(row["Module"]));
            }
        }
        #endregion
        #region static Methods
        public static string GetRevsionSchema(Int32 revisionNr, Guid projectID)
        {
            // Positive numbers give a per-project name, so number 3 gives "rev" followed by the
            // project Guid in its default hyphenated form and "--3"; 0 and negative numbers give
            // "dbo".
            if (revisionNr > 0)
                return "rev" + projectID.ToString() + "--" + revisionNr.ToString();
            else
                return "dbo";
        }
        #endregion
    }
}
