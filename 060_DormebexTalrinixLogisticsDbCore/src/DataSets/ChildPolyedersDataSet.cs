/*
 * Loads, for one parent element or a list of them, a LastChange table of export dates and
 * optionally a Polyeders table of child geometry rows, then answers lookups against those tables.
 * Each constructor runs one FillData. FillData connects, sends a batch of SELECT statements
 * through the adapter, maps the result sets by position onto the two table names, and disconnects
 * in a finally block. When the single parent element has an ArticleID, geometry comes from
 * tabAttribGeometryTemplate through that article; otherwise it comes from tabAttribPicture. The
 * list variant passes the IDs as a table-valued parameter and adds LogParentID so that rows can be
 * split per parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
    public class ChildPolyedersDataSet : CDbSet
    {
        /// <summary>
        /// The article flag must be set before FillData, because CreateSelectCommand reads it. If
        /// the parent element is not found, the flag stays false and the picture query is used.
        /// </summary>
        public ChildPolyedersDataSet(CDatabase database, Guid parentID)
            : base(database)
        {
            CAttribElement ae = database.GetAttribElement(parentID);            
            if(ae != null)
            {
                if (ae.ArticleID != Guid.Empty)
                    _isProjectWithArtiles = true;
                else
                    _isProjectWithArtiles = false;
            }
            FillData(parentID);
        }

        /// <summary>
        /// This constructor never sets the article flag, so with bOnlyDateTime false the
        /// tabAttribPicture query is used. Polyeders and PolyedersOf need bOnlyDateTime false,
        /// since only then is a Polyeders table mapped.
        /// </summary>
        public ChildPolyedersDataSet(CDatabase database, List<Guid> parentIDs, bool bOnlyDateTime)
            : base(database)
        {
            FillData(parentIDs, bOnlyDateTime);
        }

        private void FillData(Guid parentID)
        {
            // Without a session, the query is skipped entirely and no table is filled.
            if (this.Session != null)
            {               
                // Existing tables are dropped so that the fill recreates LastChange and Polyeders
                // from the mappings.
                if (DataSet.Tables.Count > 0)
                    DataSet.Tables.Clear();

                try
                {  
                    Database.Connect();

                    this.sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                    this.sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand();
                    this.sqlDataAdapter.SelectCommand.Parameters.Add(new SqlParameter("@ParentID", SqlDbType.UniqueIdentifier) { Value = parentID });

                    // The adapter names a batch's result sets Table, Table1 and so on, so these
                    // mappings put the first SELECT into LastChange and the second into Polyeders.
                    // The order of the statements in the command text must match.
                    this.sqlDataAdapter.TableMappings.Add("Table", "LastChange");
                    this.sqlDataAdapter.TableMappings.Add("Table1", "Polyeders");
                    TIMStackFrame.WriteLine(this.sqlDataAdapter.SelectCommand.CommandText);

                    this.sqlDataAdapter.Fill(this.DataSet);
                }
                catch (Exception ex)
                {
                    // Failures go to DelegateException instead of being rethrown here, and the
                    // finally block still disconnects.
                    CDbTools.DelegateException(ex, "ChildPolyedersDataSet.FillData() method failed");
                }
                finally
                {
                    // Errors from Disconnect are ignored, so disconnecting adds no exception of
                    // its own.
                    try
                    {
                        Database.Disconnect();
                    }
                    catch (Exception) { }
                }
            }
        }

        private void FillData(List<Guid> parentIDs, bool bOnlyDateTime)
        {
            // The IDs go into a one-column DataTable sent as @TVPIDS, and its column must match
            // the server table type [dbo].[TVP_IDs]. An empty list sends an empty table, and the
            // joins then return no rows.
            DataTable tvpIds = new DataTable();
            tvpIds.Columns.Add("ObjectID", typeof(Guid));
            foreach (Guid id in parentIDs)
                tvpIds.Rows.Add(id);

            if (this.Session != null)
            {
                if (DataSet.Tables.Count > 0)
                    DataSet.Tables.Clear();

                try
                {
                    Database.Connect();

                    this.sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                    this.sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommandList(bOnlyDateTime);

                    SqlParameter param = new SqlParameter("@TVPIDS", SqlDbType.Structured);
                    param.Direction = ParameterDirection.Input;
                    param.TypeName = "[dbo].[TVP_IDs]";
                    param.Value = tvpIds;
                    this.sqlDataAdapter.SelectCommand.Parameters.Add(param);

                    this.sqlDataAdapter.TableMappings.Add("Table", "LastChange");
                    // The Polyeders mapping is added only when the command text contains the
                    // second SELECT.
                    if(!bOnlyDateTime)
                        this.sqlDataAdapter.TableMappings.Add("Table1", "Polyeders");
                    TIMStackFrame.WriteLine(this.sqlDataAdapter.SelectCommand.CommandText);

                    this.sqlDataAdapter.Fill(this.DataSet);
                }
                catch (Exception ex)
                {
                    CDbTools.DelegateException(ex, "ChildPolyedersDataSet.FillData() method failed");
                }
                finally
                {
                    try
                    {
                        Database.Disconnect();
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Data is loaded only through the constructors, so the base Populate path is rejected.
        /// </summary>
        internal override void Populate()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Builds a two-statement batch for one parent. The first statement takes the parent's own
        /// tabAttribDormerio export date when present, else that of the object related to it
        /// through a Project-Element or Element-Element relation. Because that relation join is
        /// inner, a parent with no such relation yields no LastChange row, and several relations
        /// yield several rows. The second statement lists the children whose LogParentID is the
        /// parent, with type 3 or 7.
        /// </summary>
        private string CreateSelectCommand()
        {
            // With an article, geometry comes from the article's tabAttribGeometryTemplate row;
            // otherwise it comes from the child's own tabAttribPicture row. The columns get the
            // same names either way.
            if (_isProjectWithArtiles)
                    return (
                        "SELECT ids.ObjectID, " +
                        "CASE WHEN tabAttribDormerio_1.DateOfExport IS NULL " +
                        "THEN tabAttribDormerio.DateOfExport " +
                        "ELSE tabAttribDormerio_1.DateOfExport " +
                        "END AS DateOfExport " +
                        "FROM tabAttribElement AS ids INNER JOIN " +
                        "tabRelation ON ids.ObjectID = tabRelation.RelationObjectID LEFT OUTER JOIN " +
                        "tabAttribDormerio ON tabRelation.ObjectID = tabAttribDormerio.ObjectID LEFT OUTER JOIN " +
                        "tabAttribDormerio AS tabAttribDormerio_1 ON ids.ObjectID = tabAttribDormerio_1.ObjectID " +
                        "WHERE (ids.ObjectID = @ParentID) " +
                        "AND ((tabRelation.RelationName = N'Project-Element') " +
                        "OR (tabRelation.RelationName = N'Element-Element'))" +
                        "SELECT tabAttribElement.ObjectID, gt.Geometry AS Picture, gt.Compress, tabAttribElement.ElementTyp, tabAttribElement.Matrix, gt.GeometryType AS Type " +
                        "FROM tabAttribElement INNER JOIN " +
                        "tabAttribGeometryTemplate gt ON tabAttribElement.ArticleID = gt.ObjectID " +
                        "WHERE (tabAttribElement.LogParentID = @ParentID) AND " +
                        "((gt.GeometryType = 3) OR (gt.GeometryType = 7)) "
                        );

            return (
                "SELECT ids.ObjectID, " +
                "CASE WHEN tabAttribDormerio_1.DateOfExport IS NULL " +
                "THEN tabAttribDormerio.DateOfExport " +
                "ELSE tabAttribDormerio_1.DateOfExport " +
                "END AS DateOfExport " +
                "FROM tabAttribElement AS ids INNER JOIN " +
                "tabRelation ON ids.ObjectID = tabRelation.RelationObjectID LEFT OUTER JOIN " +
                "tabAttribDormerio ON tabRelation.ObjectID = tabAttribDormerio.ObjectID LEFT OUTER JOIN " +
                "tabAttribDormerio AS tabAttribDormerio_1 ON ids.ObjectID = tabAttribDormerio_1.ObjectID " +
                "WHERE (ids.ObjectID = @ParentID) " +
                "AND ((tabRelation.RelationName = N'Project-Element') " +
                "OR (tabRelation.RelationName = N'Element-Element'))" +
                "SELECT tabAttribPicture.ObjectID, tabAttribPicture.Picture, tabAttribPicture.Compress, tabAttribElement.ElementTyp, tabAttribElement.Matrix, tabAttribPicture.Type " +
                "FROM tabAttribElement INNER JOIN " +
                "tabAttribPicture ON tabAttribElement.ObjectID = tabAttribPicture.ObjectID " +
                "WHERE (tabAttribElement.LogParentID = @ParentID) AND " +
                "((tabAttribPicture.Type = 3) OR (tabAttribPicture.Type = 7)) "
            );
        }

        private string CreateSelectCommandList(bool bOnlyDateTime)
        {
            if (bOnlyDateTime)
            {
                return (
                        "SELECT ids.ObjectID, " +
                        "CASE WHEN tabAttribDormerio_1.DateOfExport IS NULL " +
                        "THEN tabAttribDormerio.DateOfExport " +
                        "ELSE tabAttribDormerio_1.DateOfExport " +
                        "END AS DateOfExport " +
                        "FROM @TVPIDS AS ids INNER JOIN " +
                        "tabRelation ON ids.ObjectID = tabRelation.RelationObjectID LEFT OUTER JOIN " +
                        "tabAttribDormerio ON tabRelation.ObjectID = tabAttribDormerio.ObjectID LEFT OUTER JOIN " +
                        "tabAttribDormerio AS tabAttribDormerio_1 ON ids.ObjectID = tabAttribDormerio_1.ObjectID " +
                        "WHERE (tabRelation.RelationName = N'Project-Element') " +
                        "OR (tabRelation.RelationName = N'Element-Element') "
                        );
            }
             else  if (_isProjectWithArtiles)
                return (
                        "SELECT ids.ObjectID, " +
                        "CASE WHEN tabAttribDormerio_1.DateOfExport IS NULL " +
                        "THEN tabAttribDormerio.DateOfExport " +
                        "ELSE tabAttribDormerio_1.DateOfExport " +
                        "END AS DateOfExport " +
                        "FROM @TVPIDS AS ids INNER JOIN " +
                        "tabRelation ON ids.ObjectID = tabRelation.RelationObjectID LEFT OUTER JOIN " +
                        "tabAttribDormerio ON tabRelation.ObjectID = tabAttribDormerio.ObjectID LEFT OUTER JOIN " +
                        "tabAttribDormerio AS tabAttribDormerio_1 ON ids.ObjectID = tabAttribDormerio_1.ObjectID " +
                        "WHERE (tabRelation.RelationName = N'Project-Element') " +
                        "OR (tabRelation.RelationName = N'Element-Element') " +
                        "SELECT tabAttribElement.ObjectID, gt.Geometry AS Picture, gt.Compress, tabAttribElement.ElementTyp, tabAttribElement.Matrix, tabAttribElement.LogParentID, gt.GeometryType AS Type " +
                        "FROM @TVPIDS ids INNER JOIN " +
                        "tabAttribElement ON ids.ObjectID = tabAttribElement.LogParentID INNER JOIN " +
                        "tabAttribGeometryTemplate gt ON tabAttribElement.ArticleID = gt.ObjectID " +
                        "WHERE ((gt.GeometryType = 3) OR (gt.GeometryType = 7)) "
                        );
                        

            return (
                "SELECT ids.ObjectID, " +
                "CASE WHEN tabAttribDormerio_1.DateOfExport IS NULL " +
                "THEN tabAttribDormerio.DateOfExport " +
                "ELSE tabAttribDormerio_1.DateOfExport " +
                "END AS DateOfExport " +
                "FROM @TVPIDS AS ids INNER JOIN " +
                "tabRelation ON ids.ObjectID = tabRelation.RelationObjectID LEFT OUTER JOIN " +
                "tabAttribDormerio ON tabRelation.ObjectID = tabAttribDormerio.ObjectID LEFT OUTER JOIN " +
                "tabAttribDormerio AS tabAttribDormerio_1 ON ids.ObjectID = tabAttribDormerio_1.ObjectID " +
                "WHERE (tabRelation.RelationName = N'Project-Element') " +
                "OR (tabRelation.RelationName = N'Element-Element') " +
                "SELECT tabAttribPicture.ObjectID, tabAttribPicture.Picture, tabAttribPicture.Compress, tabAttribElement.ElementTyp, tabAttribElement.Matrix, tabAttribElement.LogParentID, tabAttribPicture.Type " +
                "FROM @TVPIDS ids INNER JOIN " +
                "tabAttribElement ON ids.ObjectID = tabAttribElement.LogParentID INNER JOIN " +
                "tabAttribPicture ON tabAttribElement.ObjectID = tabAttribPicture.ObjectID " +
                "WHERE ((tabAttribPicture.Type = 3) OR (tabAttribPicture.Type = 7)) "
            );
        }

        /// <summary>
        /// An empty LastChange table yields DateTime.MinValue.
        /// </summary>
        public DateTime DateOfExport
        {
            get
            {
                if (DataSet.Tables["LastChange"].Rows.Count > 0)
                    return CDbTools.GetSafeDateTime(DataSet.Tables["LastChange"].Rows[0][0]);

                return DateTime.MinValue;
            }
        }

        public DataRowCollection Polyeders
        {
            get { return DataSet.Tables["Polyeders"].Rows; }
        }

        /// <summary>
        /// Compares the date only when exactly one LastChange row exists for id. Zero rows, or
        /// several rows from multiple matching relations, give false. For example, an ID with both
        /// a Project-Element and an Element-Element relation has two rows and never matches.
        /// </summary>
        public bool MatchDateOfExport(Guid id, DateTime dateOfExport)
        {
            IEnumerable<DataRow> rows = DataSet.Tables["LastChange"].Rows.Cast<DataRow>().Where(dr => CDbTools.GetSafeGuid(dr["ObjectID"]).Equals(id));
            if (rows.Count() == 1)
                return CDbTools.GetSafeDateTime(rows.First()["dateOfExport"]).Equals(dateOfExport);
            return false;
        }

        /// <summary>
        /// Same lookup as MatchDateOfExport, but anything other than exactly one row throws
        /// DataException instead of returning a date.
        /// </summary>
        public DateTime DateOfExportOf(Guid id)
        {
            IEnumerable<DataRow> rows = DataSet.Tables["LastChange"].Rows.Cast<DataRow>().Where(dr => CDbTools.GetSafeGuid(dr["ObjectID"]).Equals(id));
            if (rows.Count() == 1)
                return CDbTools.GetSafeDateTime(rows.First()["dateOfExport"]);
            throw new DataException("Not found");
        }

        /// <summary>
        /// Filters on LogParentID, which only the list queries return, so this needs the list
        /// constructor. An ID with no children gives an empty list.
        /// </summary>
        public List<DataRow> PolyedersOf(Guid id)
        {
            return DataSet.Tables["Polyeders"].Rows.Cast<DataRow>().Where(dr => CDbTools.GetSafeGuid(dr["LogParentID"]).Equals(id)). ToList<DataRow>();
        }

        /// <summary>
        /// Chooses between the geometry-template and picture queries. Only the single-parent
        /// constructor sets it.
        /// </summary>
        private bool _isProjectWithArtiles = false;
    }
}
