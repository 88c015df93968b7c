/*
 * Loads two result tables that let callers check drawing numbers and drawing IDs against a named
 * project. The constructor stores the project name and the drawing IDs and fills the DataSet at
 * once, because Populate is refused. FillData copies the IDs into the database's shared temp table
 * and sends them with the project name in one batch of two SELECTs. It maps the results to
 * ProjectDrawings and Drawings. TryProjectDrawing checks a number-and-ID pair within that project,
 * and TryDrawing checks an ID across all projects; both return true with an empty error when
 * nothing contradicts the pair, and return false with a formatted resource text otherwise.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.Resources;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
    /// <summary>
    /// This class represents a dataset which is used to check the accordance between Project and Dormerio for special tests.
    /// </summary>
    public class AccordanceTestsDataSet : CDbSet
    {
        private string projectName;
        /// <summary>
        /// Kept for FillData, which the constructor calls; both stay unchanged after construction.
        /// </summary>
        private Guid[] drawingIds;

        public AccordanceTestsDataSet(CDatabase database, string projectName, Guid[] drawingIds)
            : base(database)
        {
            this.projectName = projectName;
            this.drawingIds = drawingIds;
            // Loading happens here, so a new instance already holds both tables unless Session was
            // null or the load raised an error.
            FillData();
        }

        internal override void Populate()
        {
            // Throws NotSupportedException; only FillData fills this set.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Fill the data.
        /// </summary>
        private void FillData()
        {
            // With no Session nothing is loaded and neither table exists, so the Try methods need
            // a set that was actually filled.
            if (Session != null)
            {
                int wait = 0;
                // The temp table lives on the shared database object, so it is cleared before use
                // and again in finally; this keeps IDs from one load out of the next.
                this.Database.TempAccordanceTestsTable.Clear();
                try
                {
                    Database.Connect();
                    foreach (Guid assemblyId in drawingIds)
                    {
                        // Each drawing ID becomes one row holding just that value.
                        Database.TempAccordanceTestsTable.Rows.Add(new object[] { assemblyId });
                    }

                    SqlDataAdapter adapter = CDbConnection.NewSqlDataAdapter() as SqlDataAdapter;
                    // The adapter names the two result sets Table and Table1. These mappings
                    // rename them to the names the Try methods select from. Swapping the order of
                    // the SELECTs in the batch would swap the tables.
                    adapter.TableMappings.Add("Table", "ProjectDrawings");
                    adapter.TableMappings.Add("Table1", "Drawings");
                    adapter.SelectCommand = CDbConnection.NewSqlCommand(this.Database) as SqlCommand;
                    adapter.SelectCommand.CommandText = CreateSelectCommand();
                    // The temp table is sent as a table-valued parameter of the server type
                    // dbo.tempObjectNameTable, so its columns must match that type.
                    adapter.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@tempTable", SqlDbType.Structured,
                        this.Database.TempAccordanceTestsTable));
                    adapter.SelectCommand.Parameters["@tempTable"].TypeName = "dbo.tempObjectNameTable";
                    adapter.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@projectName", SqlDbType.NVarChar,
                        this.projectName));

                    TIMStackFrame.WriteLine(adapter.SelectCommand.CommandText);
                    adapter.Fill(this.DataSet);
                }
                catch (Exception e)
                {
                    // Errors are passed to CDbTools.DelegateException with a message prefix rather
                    // than thrown from here.
                    CDbTools.DelegateException(e, "AccordanceTests Data Loading: " + e.Message);
                }
                finally
                {
                    // Any exception from clearing or disconnecting is caught and dropped.
                    try
                    {
                        if (wait == 0)
                        {
                            this.Database.TempAccordanceTestsTable.Clear();
                        }
                        this.Database.Disconnect();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Creates the select command.
        /// </summary>
        /// <returns></returns>
        private string CreateSelectCommand()
        {
            // The two queries are joined with a space into one batch, with ProjectDrawings first
            // to match the Table mapping.
            return SelectCommand_ProjectDrawings() + " " + SelectCommand_Drawings();
        }

        private string SelectCommand_ProjectDrawings()
        {
            // Rows of the named project only: each Dormerio_GUID with its Nr, limited to one
            // ElementTyp value.
            return
                @"SELECT dbo.tabAttribDormerio.Dormerio_GUID, dbo.tabAttribElement.Nr " +
                "FROM dbo.tabAttribGeneral INNER JOIN " +
                "dbo.tabAttribElement ON dbo.tabAttribGeneral.ObjectID = dbo.tabAttribElement.LogParentID INNER JOIN " +
                "dbo.tabAttribDormerio ON dbo.tabAttribElement.ObjectID = dbo.tabAttribDormerio.ObjectID " +
                "WHERE (dbo.tabAttribElement.ElementTyp = 'd72696e0-6f5e-4883-a54d-f36ccb3b5f3b') " +
                "AND (dbo.tabAttribGeneral.Name = @projectName)";
        }

        private string SelectCommand_Drawings()
        {
            // Covers all projects: the RIGHT OUTER JOIN on @tempTable ties rows to the requested
            // Dormerio_GUID values and adds the owning project's Name as ProjectName.
            return
                @"SELECT tabAttribGeneral.Name AS ProjectName, tabAttribDormerio.Dormerio_GUID, tabAttribElement.Nr " +
                "FROM tabAttribGeneral INNER JOIN " +
                "tabAttribElement ON tabAttribGeneral.ObjectID = tabAttribElement.LogParentID INNER JOIN " +
                "tabAttribDormerio ON tabAttribElement.ObjectID = tabAttribDormerio.ObjectID RIGHT OUTER JOIN " +
                "@tempTable tT ON tabAttribDormerio.Dormerio_GUID = tT.ObjectID " +
                "WHERE (tabAttribElement.ElementTyp = 'd72696e0-6f5e-4883-a54d-f36ccb3b5f3b')";
        }

        /// <summary>
        /// Try to load the drawing from the dataset ProjectDrawings.
        /// </summary>
        /// <param name="drawingNr">drawing number</param>
        /// <param name="drawingID">drawing ID</param>
        /// <param name="error">string with an error message</param>
        /// <returns>true if it is ok, otherwise false</returns>
        public bool TryProjectDrawing(int drawingNr, Guid drawingID, out string error)
        {
            error = String.Empty;

            // First check is by number. No row with this Nr is accepted, one row must carry the
            // same drawingID, and two or more rows fail with the Multi text. For example, Nr 7
            // found once with a different GUID returns false with Error.DrawingNr.
            DataRow[] dataRows = DataSet.Tables["ProjectDrawings"].Select(String.Format("Nr = '{0}'", drawingNr));
            switch (dataRows.Length)
            {
                case 0:
                    break;

                case 1:
                    // valid
                    if (CDbTools.GetSafeGuid(dataRows[0]["Dormerio_GUID"]).Equals(drawingID))
                    {
                        break;
                    }
                    error = String.Format(
                        ResourceManagerApplication.GetText(@"Error.DrawingNr"),
                        drawingNr);
                    return false;

                default:
                    error = String.Format(
                        ResourceManagerApplication.GetText(@"Error.DrawingNr.Multi"),
                        drawingNr);
                    return false;
            }

            // Second check is by ID. No row is accepted, one row must have the same Nr, and more
            // rows fail. A pair passes only when neither its number nor its ID is paired with
            // something else in the project.
            dataRows = DataSet.Tables["ProjectDrawings"].Select(@"Dormerio_GUID='" + drawingID.ToString() + "'");
            switch (dataRows.Length)
            {
                case 1:
                    if (CDbTools.GetSafeInt(dataRows[0]["Nr"]).Equals(drawingNr))
                    {
                        return true;
                    }
                    error = String.Format(
                        ResourceManagerApplication.GetText(@"Error.DrawingID"),
                        drawingID);
                    return false;
                default:
                    error = String.Format(
                        ResourceManagerApplication.GetText(@"Error.DrawingID.Multi"),
                        drawingID);
                    return false;
                case 0:
                    return true;
            }
        }

        /// <summary>
        /// Try to load the drawing from the dataset Drawings.
        /// </summary>
        /// <param name="projectName">the project name</param>
        /// <param name="drawingNr">drawing number or position number</param>
        /// <param name="drawingID">drawing ID</param>
        /// <param name="error">string with an error message</param>
        /// <returns>true if it is ok, otherwise false</returns>
        public bool TryDrawing(string projectName, int drawingNr, Guid drawingID, out string error)
        {
            error = String.Empty;

            // Only the ID is looked up, across all projects. Absent means true, and several rows
            // fail with Error.DrawingID.Multi. A single row must name the same project, else
            // Error.DrawingID.Project, and the same Nr, else Error.DrawingID. For example, an ID
            // found once in another project returns false with Error.DrawingID.Project.
            DataRow[] dataRows = DataSet.Tables["Drawings"].Select(@"Dormerio_GUID='" + drawingID.ToString() + "'");
            switch (dataRows.Length)
            {
                case 1:
                    // valid
                    if (CDbTools.GetSafeStringEmpty(dataRows[0]["ProjectName"]).Equals(projectName))
                    {
                        if (CDbTools.GetSafeInt(dataRows[0]["Nr"]).Equals(drawingNr))
                        {
                            error = String.Empty;
                            return true;
                        }
                        else
                        {
                            error = String.Format(
                                ResourceManagerApplication.GetText(@"Error.DrawingID"),
                                drawingID);
                            return false;
                        }
                    }
                    else
                    {
                        error = String.Format(
                            ResourceManagerApplication.GetText(@"Error.DrawingID.Project"),
                            drawingID);
                        return false;
                    }
                default:
                    error = String.Format(
                        ResourceManagerApplication.GetText(@"Error.DrawingID.Multi"),
                        drawingID);
                    return false;
                case 0:
                    return true;
            }
        }
    }
}
