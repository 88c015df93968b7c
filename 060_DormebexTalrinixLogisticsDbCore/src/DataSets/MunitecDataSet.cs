/*
 * Loads one project's object hierarchy from SQL Server into an in-memory DataSet and answers
 * queries on it about elements, their powercons and their phases. The constructor calls FillData.
 * FillData runs a stored procedure that fills Database.TempMunitecTable, then passes that table as
 * a table-valued parameter to a batch of two or four SELECTs, which are mapped to the hierarchy,
 * tabAttribGeneral, element and powercon tables. The Trace methods push IDs into collector
 * interfaces. TraceElementTrackUnits must run before TracePowercons, because it creates the
 * powercon/element link that TracePowercons adds to. Pictures, article picture IDs and color codes
 * are cached in dictionaries built on first use, and powercon names are edited in tabAttribGeneral
 * rows and written back by UpdatePowerconNames.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
    /// <summary>
    /// Munitec data set. Represents compound hierarchy object with specialized
    /// elements for munitec system:
    /// hierarchy (tabObject)
    /// Element (tabAttribElement)
    /// </summary>
    public class MunitecDataSet : CDbSet, IPictureProvider
    {
        /// <summary>
        /// Hierarchy table's name
        /// </summary>
		private const string TABLE_HIERARCHY = "MunitecHierarchy";
        /// <summary>
        /// AttribElement table's name
        /// </summary>
		private const string TABLE_ELEMENT = "MunitecElement";
        /// <summary>
        /// Powercon table's name
        /// </summary>
		private const string TABLE_POWERCON = "MunitecPowercon";

        /// <summary>
        /// Projekt ID
        /// </summary>
		private Guid projectID = Guid.Empty;
        /// <summary>
        /// Projekt ID
        /// </summary>
		public Guid ProjectID { get { return projectID; } }

        /// <summary>
        /// Element filter
        /// </summary>
        private List<Guid> elementFilter;
		/// <summary>
        /// Element filter
        /// </summary>
        public List<Guid> ElementFilter 
		{ 
			// Keeps only the IDs that have a row in the element table. If every ID matched, the
			// caller's list object itself is stored rather than a new list. Example: value {A, B,
			// C}, where only A and C are elements, stores a new list {A, C}. Null removes the
			// filter, so the count and trace methods fall back to the whole table.
			set
			{ 
				if(value != null)
				{
					// The join keeps the order of value and yields an ID once for each matching
					// element row. It needs the element table, which only a full initialization
					// loads.
					var unitIDs =
						(from Guid objectID in value.AsEnumerable()
						 join element in DataSet.Tables[TABLE_ELEMENT].AsEnumerable()
						   on objectID equals element.Field<Guid>("ObjectID")
						 select objectID);

						 // The query is deferred, so each Count() and the foreach below run the
						 // join again.
						 if(unitIDs.Count() != value.Count)
						 {
							elementFilter = new List<Guid>(unitIDs.Count());
							foreach(Guid unitID in unitIDs)
								elementFilter.Add(unitID);
						 }
					 else
						 	elementFilter = value;
				}
				else
					elementFilter = value;
			} 
		}

        /// <summary>
        /// Powercon/Element link. "Powercons" beeing a key. Value "Element".
        /// </summary>
        private Dictionary<Guid, Guid> powerconElementLink = null;

        /// <summary>
        /// Element/Article picture link. "Element" beeing a key. Value "Picture".
        /// </summary>
        private Dictionary<Guid, Guid> articlePictures = null;

        /// <summary>
        /// Count of subelements
        /// </summary>
        public int CountOfElements
        {
            get
            {
                // With a filter set, its size is returned, even when it is empty. Otherwise the
                // elements are counted in the hierarchy table.
                if (elementFilter != null)
                {
                    return elementFilter.Count;
                }
                if (DataSet != null)
                {
                    // An element is a hierarchy row with a DrawingID and no ElementID.
                    // TraceElementTrackUnits reports the same rows.
                    var counterQuery =
                        from DataRow hierarchy in DataSet.Tables[TABLE_HIERARCHY].AsEnumerable()
                        where (hierarchy["DrawingID"] != DBNull.Value &&
                                hierarchy["ElementID"] == DBNull.Value)
                    select hierarchy.Field<Guid>("ObjectID");
                    return counterQuery.Count();
                }
                return 0;
            }
        }

        /// <summary>
        /// Count of powercons
        /// </summary>
        public int CountOfPowercons
        {
            get
            {
                if (DataSet != null)
                {
                    // A powercon is a hierarchy row with both a DrawingID and an ElementID, where
                    // the ElementID is the element it belongs to. This count ignores the element
                    // filter and sizes the link dictionary in TraceElementTrackUnits.
                    var counterQuery =
                        from DataRow hierarchy in DataSet.Tables[TABLE_HIERARCHY].AsEnumerable()
                        where ((hierarchy["DrawingID"] != DBNull.Value &&
                                hierarchy["ElementID"] != DBNull.Value))
                        select hierarchy.Field<Guid>("ObjectID");
                    return counterQuery.Count();
                }
                return 0;
            }
        }


        /// <summary>
        /// Count of phases
        /// </summary>
        public int CountOfPhases
        {
            get
            {
                if (DataSet != null)
                {
                    // Counts distinct non-null PhaseIDs over all element rows, whatever the filter
                    // holds. Example: three elements in phase P and one in phase Q give 2.
                    var counterQuery =
                        (from DataRow element in DataSet.Tables[TABLE_ELEMENT].AsEnumerable()
                        where element["PhaseID"] != DBNull.Value
                         select element.Field<Guid>("PhaseID")).Distinct();
                    return counterQuery.Count<Guid>();
                }
                return 0;
            }
        }

        /// <summary>
        /// Fast fill data set with Munitec data
        /// Ctor. of Munitec data set
        /// </summary>
        /// <param name="database">Open CDatabase</param>
        /// <param name="projectID"></param>
        /// <param name="bFullInitialization"></param>
        public MunitecDataSet(CDatabase database, Guid projectID, bool bFullInitialization) : base(database)
        {

            // FillData uses Session, Database and sqlDataAdapter from the base class. Without a
            // Session it loads nothing.
            FillData(projectID, bFullInitialization);

        }

        /// <summary>
        /// Populate cause MunitecDataset has no Populate() method
        /// </summary>
        internal override void Populate()
        {
            // Data is loaded only through FillData with a project ID, so the base Populate entry
            // point throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Fast fill data set with Munitec data
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="bFullInitialization">If false only a part of filling will be done</param>
        protected void FillData(Guid projectID, bool bFullInitialization)
        {
            // Returns before touching the data set, so ProjectID keeps its previous value
            // (Guid.Empty on a new instance).
            if (Session == null)
            {
                return;
            }
            if (DataSet.Tables.Count > 0)
            {
                // Old tables are dropped so that a refill does not merge into rows from an earlier
                // project.
                DataSet.Tables.Clear();
            }
            try
            {
                Database.Connect();
                // The stored procedure fills the shared temp table with the project's objects. The
                // count it returns decides below whether that table is emptied after the load.
                int objectsCount = CStoredProcedures.InitializePPMunitec(Database, projectID,
                    Database.TempMunitecTable);
                // Every SELECT in the batch reads the temp table as @tempTable. The parameter
                // carries the table type name dbo.tempMunitecObjectTable so SQL Server can accept
                // it as a structured value.
                sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand(bFullInitialization);
                sqlDataAdapter.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@tempTable", SqlDbType.Structured,
                    Database.TempMunitecTable));
                ((SqlParameter)sqlDataAdapter.SelectCommand.Parameters["@tempTable"]).TypeName = "dbo.tempMunitecObjectTable";
                // Result sets arrive as Table, Table1, Table2 and Table3 in the order of the batch
                // from CreateSelectCommand, so these mappings must match that order. A partial
                // initialization fills only the first two.
                sqlDataAdapter.TableMappings.Add("Table", TABLE_HIERARCHY);
                sqlDataAdapter.TableMappings.Add("Table1", "tabAttribGeneral");
                sqlDataAdapter.TableMappings.Add("Table2", TABLE_ELEMENT);
                sqlDataAdapter.TableMappings.Add("Table3", TABLE_POWERCON);
                
                TIMStackFrame.WriteLine(sqlDataAdapter.SelectCommand.CommandText);

                sqlDataAdapter.Fill(DataSet);
                // When the procedure reported no objects, the shared temp table is emptied;
                // otherwise its rows are kept.
                if(objectsCount == 0)
                    Database.TempMunitecTable.Clear();
                // Marks all loaded rows as unchanged. After this, GetChanges in
                // UpdatePowerconNames returns only edits made afterwards.
                DataSet.AcceptChanges(); // <-- bz: accept data from first fill

                // Set only after a successful fill, so a failed load keeps the earlier project ID.
                this.projectID = projectID;

            }
            catch (Exception e)
            {
                // The exception is passed to CDbTools.DelegateException instead of being rethrown
                // here.
                CDbTools.DelegateException(e, "CDbSet.Populate() method failed");
            }
            finally
            {
                // Disconnect runs after success and after failure alike, and any error it raises
                // is ignored.
                try
                {
                    Database.Disconnect();
                }
                catch (Exception)
                {
                }
            }
            
        }

        /// <summary>
        /// Create command text for Populate method
        /// </summary>
        /// <param name="bFullInitialization"></param>
        /// <returns>Command text</returns>
        private string CreateSelectCommand(bool bFullInitialization)
        {
            // A full load returns four SELECTs in the order hierarchy, general, element, powercon,
            // matching the four mappings in FillData. A partial load returns only the first two,
            // so the element and powercon tables are never created. The parts are joined with
            // spaces into one batch.
            if (bFullInitialization)
                return SelectCommand_Hierarchy() + " " + SelectCommand_AttribGeneral() + " " + SelectComand_Element() + " " + SelectComand_Powercon();
            else
                return SelectCommand_Hierarchy() + " " + SelectCommand_AttribGeneral();
        }

        /// <summary>
        /// Build hierarchy command of CDbSet.SelectCommand text
        /// </summary>
        /// <returns>0 command string</returns>
        private string SelectCommand_Hierarchy()
        {
            StringBuilder sb = new StringBuilder();

            // Returns one row per temp-table row with no filter. FillPictures later collects
            // PictureID from this table.
            sb.Append("SELECT tT.ObjectID, tT.PictureID, tT.DrawingID, tT.ElementID ");
            sb.Append("FROM @tempTable tT");

            return sb.ToString();
        }

        /// <summary>
        /// Build attribute general command of CDbSet.SelectCommand text
        /// </summary>
        /// <returns>0 command string</returns>
        private string SelectCommand_AttribGeneral()
        {
            StringBuilder sb = new StringBuilder();

            // Returns general attributes only for rows on a drawing, which covers both elements
            // and powercons. GetPowerconName, GetColorCode and ResetPowercons read Name from this
            // table.
            sb.Append("SELECT tabAttribGeneral.AttribGeneralID, tabAttribGeneral.ObjectID, tabAttribGeneral.Name, ");
            sb.Append("tabAttribGeneral.Description, tabAttribGeneral.UserRoleID, tabAttribGeneral.UserID, ");
            sb.Append("tabAttribGeneral.AppID ");
            sb.Append("FROM @tempTable tT INNER JOIN ");
            sb.Append("tabAttribGeneral ON tabAttribGeneral.ObjectID = tT.ObjectID ");
            sb.Append("WHERE (tT.DrawingID IS NOT NULL)");

            return sb.ToString();
        }

        /// <summary>
        /// Build element command of CDbSet.SelectCommand text
        /// </summary>
        /// <returns>0 command string</returns>
        private string SelectComand_Element()
        {
            StringBuilder sb = new StringBuilder();

            // Returns one result row per element, meaning DrawingID set and ElementID null,
            // together with its assembly phase data, picture, matrix and wall flag.
            sb.Append("SELECT tt.ObjectID, ");
            sb.Append("rp.RelationObjectID AS PhaseID, ");
            sb.Append("tp.StartDate, ");
            sb.Append("tpe.Progress, ");
            // When an element has no ArticleID, its own ObjectID becomes its PictureID.
            // GetPictureID treats a row whose PictureID differs from its ObjectID as using an
            // article picture.
            sb.Append("CASE ISNULL(te.ArticleID, '00000000-0000-0000-0000-000000000000') WHEN '00000000-0000-0000-0000-000000000000' THEN tt.ObjectID ELSE te.ArticleID END AS PictureID, ");
            sb.Append("te.Matrix, ");
            // IsSolidWall comes back as the text 'true' or 'false', taken from the element type's
            // PreviousType and PreviousSubType. GetColorCode prefixes it with 'E:'.
            sb.Append("CASE tet.PreviousType WHEN 14030 THEN CASE tet.PreviousSubType WHEN 14032 THEN 'true' ELSE 'false' END ELSE 'false' END AS IsSolidWall ");
            // The RIGHT OUTER JOIN keeps every temp-table row even without a tabAttribElement row.
            // Such an element gets a null Matrix, IsSolidWall 'false' and its own ObjectID as
            // PictureID.
            sb.Append("FROM tabAttribElement AS te INNER JOIN ");
            sb.Append("tabAttribType AS tet ON te.ElementTyp = tet.ObjectID RIGHT OUTER JOIN ");
            sb.Append("@tempTable AS tt ON te.ObjectID = tt.ObjectID LEFT OUTER JOIN ");
            // The nested LEFT OUTER JOIN attaches a phase element related to this element, its
            // related phase and that phase's start date. It accepts only phases whose type is the
            // AssemblyPhase GUID from PhaseTypeMediator, which is written into the text. Elements
            // without such a phase get null PhaseID, StartDate and Progress, and an element with
            // several matches yields several rows.
            sb.Append("tabAttribPhaseElement AS tpe INNER JOIN ");
            sb.Append("tabRelation AS rpe ON tpe.ObjectID = rpe.ObjectID INNER JOIN ");
            sb.Append("tabRelation AS rp ON rpe.ObjectID = rp.ObjectID AND rp.RelationName = N'PhaseElement-Phase' INNER JOIN ");
            sb.Append("tabAttribPhase AS tp ON rp.RelationObjectID = tp.ObjectID ON tt.ObjectID = rpe.RelationObjectID AND rpe.RelationName = N'PhaseElement-Element' AND (tp.PhaseTypeID='" +  Database.PhaseTypeMediator.GetPhaseTypeGuid(ePhaseType.AssemblyPhase).ToString() + "') ");
            sb.Append("WHERE (tt.DrawingID IS NOT NULL) AND (tt.ElementID IS NULL)");
            
            return sb.ToString();
        }

        /// <summary>
        /// Build powercon command of CDbSet.SelectCommand text
        /// </summary>
        /// <returns>0 command string</returns>
        private string SelectComand_Powercon()
        {
            StringBuilder sb = new StringBuilder();

            // Returns one row per powercon. The LEFT OUTER JOIN keeps powercons without a
            // tabAttribElement row and gives them a null Matrix.
            sb.Append("SELECT tt.ObjectID, te.Matrix ");
            sb.Append("FROM @tempTable AS tt LEFT OUTER JOIN ");
            sb.Append("tabAttribElement AS te ON tt.ObjectID = te.ObjectID ");
            sb.Append("WHERE (tt.DrawingID IS NOT NULL) AND (tt.ElementID IS NOT NULL)");

            return sb.ToString();
        }

        
        /// <summary>
        /// Track truck element units
        /// </summary>
        /// <param name="collector">Target collector</param>
        public void TraceElementTrackUnits(ITrackUnitCollector collector)
        {
            // Reports the filtered IDs when a filter is set; otherwise it reports every element in
            // the hierarchy table, in table order.
            if (elementFilter != null)
            {
                foreach (Guid objectID in elementFilter)
                    collector.AddUnit(objectID);
            }
            else
            {
                var count =
                    from DataRow hierarchy in DataSet.Tables[TABLE_HIERARCHY].AsEnumerable()
                    where (hierarchy["DrawingID"] != DBNull.Value && 
                            hierarchy["ElementID"] == DBNull.Value)
                    select hierarchy.Field<Guid>("ObjectID");
                
                foreach (Guid objectID in count)
                    collector.AddUnit(objectID);
            }
            // The previous link is discarded and a new empty one is sized by the powercon count.
            // TracePowercons fills it, so TracePowercons needs this method to have run first.
            if (powerconElementLink != null)
            {
                powerconElementLink.Clear();
            }
            powerconElementLink = new Dictionary<Guid, Guid>(CountOfPowercons);
        }

        /// <summary>
        /// Trace powercons for element with defined objectID
        /// </summary>
        /// <param name="elementID"></param>
        /// <param name="collector"></param>
        /// <returns>0 - powercons count</returns>
        public int TracePowercons(Guid elementID, IPowerconCollector collector)
        {
            if (DataSet != null)
            {
                // Selects the hierarchy rows whose ElementID is the given element, which are that
                // element's powercons.
                var powercons =
                    from DataRow hierarchy in DataSet.Tables[TABLE_HIERARCHY].AsEnumerable()
                    where (hierarchy["ElementID"] != DBNull.Value &&
                            hierarchy.Field<Guid>("ElementID") == elementID)
                    select hierarchy.Field<Guid>("ObjectID");

                foreach (Guid objectID in powercons)
                {
                    // Each powercon is linked to its element before it goes to the collector.
                    // Dictionary.Add throws when the link has not been created yet, and also when
                    // the same powercon is traced twice before TraceElementTrackUnits starts a new
                    // link.
                    powerconElementLink.Add(objectID, elementID);
                    collector.AddPowercon(objectID);
                }
                // Count() runs the deferred query again rather than counting the loop.
                return powercons.Count<Guid>();
            }
            return 0;
        }

        /// <summary>
        /// Track phase units
        /// </summary>
        /// <param name="collector"></param>
        public void TracePhaseTrackUnits(IPhaseUnitCollector collector)
        {
            if (DataSet != null)
            {
                // Only the filtered elements' phases are reported, sorted by StartDate before
                // Distinct. Anonymous types compare by value, so Distinct drops repeated ID/date
                // pairs. Example: elements A and B, both in phase P, give a single AddUnit(P,
                // date).
                if (elementFilter != null)
                {
                    var units =
                        (from DataRow element in DataSet.Tables[TABLE_ELEMENT].AsEnumerable()
                         join elementID in elementFilter
                         on element.Field<Guid>("ObjectID") equals elementID
                         select new { objectID = elementID, element = element })
                         .Where( a => (a.element["PhaseID"] != DBNull.Value))
                        .OrderBy(a => a.element.Field<DateTime>("StartDate"))
                       .Select( a => new { ID = a.element.Field<Guid>("PhaseID"), Date = a.element.Field<DateTime>("StartDate")});
                     foreach (var unit in units.Distinct())
                        collector.AddUnit(unit.ID, unit.Date);
                }
                else
                {
                    // Without a filter, the same selection runs over every element row.
                    var units =  
                        (from DataRow element in DataSet.Tables[TABLE_ELEMENT].AsEnumerable()
                         where element["PhaseID"] != DBNull.Value
                         orderby element.Field<DateTime>("StartDate")
                         select new { ID = element.Field<Guid>("PhaseID") , Date = element.Field<DateTime>("StartDate")}).Distinct();
                    foreach (var unit in units)
                        collector.AddUnit(unit.ID, unit.Date);
                }
            }
        }

        /// <summary>
        /// Track phase units
        /// </summary>
        public void TracePhaseElements(Guid phaseID, IPhaseUnitElementCollector collector)
        {
            // Reports the elements of one phase with their Progress, in ascending Progress order,
            // limited to the filter when one is set. Field<int> needs a non-null Progress on each
            // matching row.
            if (DataSet == null)
                return;
            if (elementFilter != null)
            {
                var elements = 
                    (from DataRow element in DataSet.Tables[TABLE_ELEMENT].AsEnumerable()
                     join elementID in elementFilter
                     on element.Field<Guid>("ObjectID") equals elementID
                     select new { objectID = elementID, element = element})
                   .Where(a => (a.element["PhaseID"] != DBNull.Value &&
                        a.element.Field<Guid>("PhaseID") == phaseID))
                   .OrderBy(a => a.element.Field<int>("Progress"))
                   .Select(a => new { ID = a.element.Field<Guid>("ObjectID"),  Progress = a.element.Field<int>("Progress") });
                foreach (var unit in elements)
                {
                    collector.AddElement(unit.ID, unit.Progress);
                }
            }
            else
            {
                var elements =
                    (from DataRow element in DataSet.Tables[TABLE_ELEMENT].AsEnumerable()
                     where (element["PhaseID"] != DBNull.Value &&
                        element.Field<Guid>("PhaseID") == phaseID)
                     orderby element.Field<int>("Progress")
                     select new { ID = element.Field<Guid>("ObjectID"), Progress = element.Field<int>("Progress") });
                
                foreach (var element in elements)
                {
                    collector.AddElement(element.ID, element.Progress);
                }
            }
        }

        /// <summary>
        /// Get 3D geometry XML-Array of element or powercon with defined ID
        /// </summary>
        /// <param name="pictureID"></param>
        /// <param name="pictureType"></param>
        /// <returns>XML-Array of geometry</returns>
        public List<BytePoly> GetDxPictureData(Guid pictureID, PictureType pictureType)
        {
            return null;
        }

        /// <summary>
        /// Dictionary of pictures has to be in memory all the time, because of occuring
        /// exception on getting binary data from data row. Original exception:
        /// "Object reference not set to an instance of an object". Could not resolve this
        /// last, simply load all and dispose them in method DisposePictureData().
        /// </summary>
		private Dictionary<Guid, BytePoly> pictures = null;
        
        /// <summary>
        /// Get 3D geometry XML-Array of element or powercon with defined ID
        /// </summary>
        /// <param name="pictureID"></param>
        /// <param name="pictureType"></param>
        /// <returns>XML-Array of geometry</returns>
        public BytePoly GetPictureData(Guid pictureID, PictureType pictureType)
		{
            // The cache is loaded on the first request. If FillPictures leaves it null (no
            // Session, or a failure before the dictionary exists), null is returned and the next
            // call tries again.
            if (pictures == null)
            {
                FillPictures();
                if (pictures == null)
                    return null;
            }

            BytePoly picture = null;
            // An ID with no loaded picture row gives null.
            if (pictures.TryGetValue(pictureID, out picture))
                return picture;
            return null;
		}

        /// <summary>
        /// Getting picture ID of element. Article picture if the element has one,
        /// otherwise the element ID itself.
        /// </summary>
        /// <param name="elementID"></param>
        /// <returns>Picture ID</returns>
        public Guid GetPictureID(Guid elementID)
        {
            // The article link is built once and ignores the filter. It stores only rows whose
            // PictureID differs from their ObjectID. Example: element E with article X maps E to
            // X; element F without an article is not stored.
            if (articlePictures == null && DataSet != null)
            {
                var links =
                    from DataRow element in DataSet.Tables[TABLE_ELEMENT].AsEnumerable()
                    where element.Field<Guid>("ObjectID") != element.Field<Guid>("PictureID")
                    select new { ObjectID = element.Field<Guid>("ObjectID"), PictureID = element.Field<Guid>("PictureID") };

                // Count() and the foreach each run the deferred query.
                articlePictures = new Dictionary<Guid, Guid>(links.Count());
                foreach (var link in links)
                    articlePictures.Add(link.ObjectID, link.PictureID);
            }
            // Any ID missing from the link, such as a powercon or an unknown ID, is returned
            // unchanged.
            if (articlePictures != null && articlePictures.Count > 0)
            {
                Guid pictureID = Guid.Empty;
                if (articlePictures.TryGetValue(elementID, out pictureID))
                    return pictureID;
            }
            return elementID;
        }

        /// <summary>
        /// Loads the picture rows for every distinct PictureID in the hierarchy table into the
        /// pictures cache with one query. It reuses Database.TempMunitecTable as the table-valued
        /// parameter, so the rows FillData left there are cleared first.
        /// </summary>
        private void FillPictures()
        {
            if (Session == null)
            {
                return;
            }

            // Nothing in this method changes it, so the finally block clears the temp table every
            // time.
            int objectsCount = 0; // <-- temptable occupied

            Database.TempMunitecTable.Clear();

            try
            {
                Database.Connect();
                
                DataSet pictureSet = new DataSet();
                // Distinct sends each picture ID to the database only once, even when many
                // hierarchy rows share it.
                var pictureIDs = (from DataRow hierarchy in DataSet.Tables[TABLE_HIERARCHY].AsEnumerable()
                                  select hierarchy.Field<Guid>("PictureID")).Distinct<Guid>();
                foreach (Guid pictureID in pictureIDs)
                {
                    // Each row is given only one value, for its first column, and the query below
                    // joins on st.ObjectID.
                    Database.TempMunitecTable.Rows.Add(new object[] { pictureID });
                }
                SqlDataAdapter pictureSetAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();


                pictureSetAdapter.TableMappings.Add("Table", "Picture");

                pictureSetAdapter.SelectCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                // The WHERE test on tabAttribPicture.Type drops temp rows that have no picture
                // row, so only pictures of type 3 or 7 are returned.
                pictureSetAdapter.SelectCommand.CommandText = "SELECT tabAttribPicture.ObjectID, tabAttribPicture.Picture, tabAttribPicture.Compress, tabAttribPicture.Type " +
                    "FROM @tempTable AS st LEFT OUTER JOIN " +
                    "tabAttribPicture ON st.ObjectID = tabAttribPicture.ObjectID " +
                    "WHERE ((tabAttribPicture.Type = 3) OR (tabAttribPicture.Type = 7))";

                pictureSetAdapter.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@tempTable", SqlDbType.Structured,
                  Database.TempMunitecTable));
                pictureSetAdapter.SelectCommand.Parameters["@tempTable"].TypeName = "dbo.tempMunitecObjectTable";
                
                TIMStackFrame.WriteLine(pictureSetAdapter.SelectCommand.CommandText);

                pictureSetAdapter.Fill(pictureSet);
                
                // Sized from the loaded rows. Add throws when one ObjectID has more than one
                // picture row, for example one of each type.
                pictures = new Dictionary<Guid, BytePoly>(pictureSet.Tables["Picture"].Rows.Count);
                foreach (DataRow row in pictureSet.Tables["Picture"].Rows)
                {
                    BytePoly item = new BytePoly();
                    item.Picture = CDbTools.GetSafeBinary(row["Picture"]);
                    item.Compress = CDbTools.GetSafeByte(row["Compress"]);
                    // The short read from the Type column is stored as a PictureType value.
                    item.GeomType = (PictureType)CDbTools.GetSafeShort(row["Type"]);
                    pictures.Add(CDbTools.GetSafeGuid(row["ObjectID"]), item); //WARNING: THIS METHOD SHOULD BE CALLED ONLY ONCE TIME (USED BY DICTIONARY)
                }
                pictureSet.Clear();
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(e, "MunitecDataSet.FillPictures() method failed");
            }
            finally
            {
                try
                {
                    // The temp table is cleared and the connection closed even after a failure;
                    // errors raised here are ignored.
                    if (objectsCount == 0)
                        Database.TempMunitecTable.Clear();
                    Database.Disconnect();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Getting color code for current element or powercon
        /// </summary>
        /// <param name="objectID"></param>
        /// <returns>Return color code</returns>
        public string GetColorCode(Guid objectID)
        {
            // Builds two caches on first use and looks the ID up among elements first, then among
            // powercons. Elements map to 'E:' plus IsSolidWall, for example 'E:true'. Powercons
            // map to 'P:D', 'P:M', 'P:F' or 'P:?' according to their general Name. Unknown IDs
            // return an empty string.
            string result = String.Empty;

            if (colorCodeElement == null)
            {
                colorCodeElement = new Dictionary<Guid, string>(DataSet.Tables[TABLE_ELEMENT].Rows.Count);
                foreach (DataRow dr in DataSet.Tables[TABLE_ELEMENT].Rows)
                {
                    // The element cache is never reset. Add throws if an ObjectID appears in more
                    // than one element row.
                    colorCodeElement.Add(CDbTools.GetSafeGuid(dr["ObjectID"]), "E:" + CDbTools.GetSafeStringEmpty(dr["IsSolidWall"]));
                }
            }
            if (colorCodeElement.TryGetValue(objectID, out result))
            {
                return result;
            }

            string powerconType = string.Empty;
            if(colorCodePowercon == null)
            {
                int counter = DataSet.Tables[TABLE_POWERCON].Rows.Count;
                colorCodePowercon = new Dictionary<Guid, string>(counter);
                // The join with tabAttribGeneral leaves out powercons without a general row. They
                // get no cache entry and return an empty string.
                if(counter > 0) 
                {
                    var powercons = (from DataRow powercon in DataSet.Tables[TABLE_POWERCON].AsEnumerable()
                                    join DataRow general in DataSet.Tables["tabAttribGeneral"].AsEnumerable()
                                    on powercon.Field<Guid>("ObjectID") equals general.Field<Guid>("ObjectID")
                                    select new { ObjectID = powercon.Field<Guid>("ObjectID"),
                                        Name = general.Field<string>("Name")});
                    foreach(var pc in powercons)
                    {
                        powerconType = string.Empty;
                        // Names are upper-cased before matching, so 'powercon_m' also gives 'P:M'.
                        switch(pc.Name.ToUpper())
                        {
                            case "POWERCON_D": 
                                powerconType = "P:"+ "D";
                                break;
                            case "POWERCON_M": 
                                powerconType = "P:" + "M";
                                break;
                            case "POWERCON_F": 
                                powerconType = "P:" + "F"; 
                                break;
                            case "POWERCON_?": 
                                powerconType = "P:" + "?";
                                break;
                        }
                        // A powercon whose name matches none of the cases is still cached, with an
                        // empty code.
                        colorCodePowercon.Add(pc.ObjectID, powerconType); 
                    }
                }
            }
            if(colorCodePowercon.TryGetValue(objectID, out result))
            {
                return result;
            }
            return String.Empty;
        }

        /// <summary>
        /// Getting matrix for element or powercon
        /// </summary>
        /// <param name="elementID"></param>
        /// <returns>Transformation matrix</returns>
        public CMatrix GetMatrix(Guid elementID)
        {
            // Looks in the element table first, then in the powercon table. A table counts as a
            // hit only with exactly one row for the ID; otherwise the next table is tried, or null
            // is returned. A null Matrix column also gives null.
            if (DataSet == null)
                return null;

            var matrix = from DataRow element in DataSet.Tables[TABLE_ELEMENT].AsEnumerable()
                         where element.Field<Guid>("ObjectID") == elementID
                         select element["Matrix"];

            // Count() and First() each run the deferred query, so the table is scanned twice.
            if (matrix.Count<object>() == 1)
            {
                object obj = matrix.AsEnumerable<object>().First<object>();
                if (!CDbTools.IsNull(obj))
                    return new CMatrix(CDbTools.GetSafeBinary(obj));
                return null;
            }
            else
            {
                matrix = from DataRow powercon in DataSet.Tables[TABLE_POWERCON].AsEnumerable()
                         where powercon.Field<Guid>("ObjectID") == elementID
                         select powercon["Matrix"];
                if (matrix.Count<object>() == 1)
                {
                    object obj = matrix.AsEnumerable<object>().First<object>();
                    if (!CDbTools.IsNull(obj))
                        return new CMatrix(CDbTools.GetSafeBinary(obj));
                    return null;
                }
                else 
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Getting color code for current element or powercon
        /// </summary>
		private Dictionary<Guid, string> colorCodeElement = null;
		/// <summary>
		/// Getting color code for current element or powercon
		/// </summary>
		private Dictionary<Guid, string> colorCodePowercon = null;

        /// <summary>
        /// Has data set the powercon?
        /// </summary>
        /// <param name="powerconID"></param>
        /// <returns></returns>
        public bool ContainsPowercon(Guid powerconID)
        {
            // Filters the table on the GUID's text form. Only exactly one matching row returns
            // true, so duplicates count as absent.
            DataRow[] rows = DataSet.Tables[TABLE_POWERCON].Select("(ObjectID='" + powerconID.ToString() + "')");
            if (rows != null && rows.Length == 1)
                return true;
            return false;
        }

        /// <summary>
        /// Has data set the element?
        /// </summary>
        /// <param name="elementID"></param>
        /// <returns></returns>
        public bool ContainsElement(Guid elementID)
        {
            // Same rule as ContainsPowercon, applied to the element table.
            DataRow[] rows = DataSet.Tables[TABLE_ELEMENT].Select("(ObjectID='" + elementID.ToString() + "')");
            if (rows != null && rows.Length == 1)
                return true;
            return false;
        }
        
        /// <summary>
        /// Getting name of defined powercon
        /// </summary>
        /// <param name="powerconID">Defined powercon</param>
		/// <exception cref="System.InvalidOperationException">If data set has not powercon general 
		/// table or powercon is not included in the data set</exception>
        /// <returns>Powercon name</returns>
        public string GetPowerconName(Guid powerconID)
        {
            // Any tabAttribGeneral row with this ObjectID is accepted, element rows included. Zero
            // or several matching rows throw.
            if (DataSet == null || DataSet.Tables["tabAttribGeneral"] == null)
            {
                throw (new InvalidOperationException());
            }
            DataRow[] rows = DataSet.Tables["tabAttribGeneral"].Select("(ObjectID='" + powerconID.ToString() + "')");
            if (rows != null && rows.Length == 1)
            {
                DataRow powerconNameRow = rows[0];
                return CDbTools.GetSafeStringEmpty(powerconNameRow["Name"]);
            }
            throw (new InvalidOperationException("Not included powercon!"));
        }
        
        /// <summary>
        /// Setting name of defined powercon
        /// </summary>
        /// <param name="powerconID">Defined powercon</param>
        /// <param name="newName">Defined name</param>
		/// <exception cref="System.InvalidOperationException">If data set has not powercon general 
		/// table or powercon is not included in the data set</exception>
        public void SetPowerconName(Guid powerconID, string newName)
        {
            if (DataSet == null || DataSet.Tables["tabAttribGeneral"] == null)
            {
                throw (new InvalidOperationException());
            }
            DataRow[] rows = DataSet.Tables["tabAttribGeneral"].Select("(ObjectID='" + powerconID.ToString() + "')");
            if (rows != null && rows.Length == 1)
            {
                DataRow powerconNameRow = rows[0];
                // The row is written only when the name differs. An unchanged name leaves the row
                // unmodified, so GetChanges does not pick it up.
                if (CDbTools.GetSafeStringEmpty(powerconNameRow["Name"]) != newName)
                {
                    powerconNameRow["Name"] = newName;
                    // sets powercon update cache valid
                    if (colorCodePowercon != null)
                    {
                        // A null cache makes GetColorCode rebuild the powercon codes from the
                        // current names on its next call. The new name reaches the database only
                        // through UpdatePowerconNames.
                        colorCodePowercon.Clear();
                        colorCodePowercon = null;
                    }
                }
                return;
            }
            throw (new InvalidOperationException("Not included powercon!"));
        }

        /// <summary>
        /// Update powercon names
        /// </summary>
        public bool UpdatePowerconNames()
        {
            // Writes changed tabAttribGeneral rows back to the database in one transaction.
            // Returns true only when changes exist, none of them carry row errors and the commit
            // succeeds. With no pending changes it returns false without connecting.
            bool bResult = false;
            try
            {
                DataSet changeSet = DataSet.GetChanges();
                if (changeSet != null)
                {
                    DataTable div = changeSet.Tables["tabAttribGeneral"];
                    // Rows flagged with errors block the whole save, and the method returns false.
                    DataRow[] rows = div.GetErrors();
                    if (rows.Length == 0)
                    {
                        try
                        {
                            Database.Connect();
                            Database.BeginTransaction();
                            SqlDataAdapter updateContext = InitPowerconAdapter();
                            // Only an UpdateCommand is configured, which sets Name by ObjectID for
                            // each modified row.
                            updateContext.Update(changeSet.Tables["tabAttribGeneral"]);
                            Database.Commit();
                            // Accepts on the main data set, not on the copy from GetChanges, so
                            // the saved edits stop counting as changes.
                            DataSet.AcceptChanges();
                            bResult = true;
                        }
                        catch (Exception e)
                        {
                            // Rolls back the transaction, then undoes every pending edit in the
                            // data set back to the last AcceptChanges, including names that were
                            // never saved.
                            Database.Abort();
                            DataSet.RejectChanges();
                            CDbTools.DelegateException(e, "UpdateStates(): Update Database failed");
                        }
                        finally
                        {
                            Database.Disconnect();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(e, "UpdateHierarchy() method failed");
            }
            return bResult;
        }

        /// <summary>
        /// Init. powercon update adapter
        /// </summary>
        /// <returns>Update context</returns>
        private SqlDataAdapter InitPowerconAdapter()
        {
            // Maps the data set's tabAttribGeneral table to the adapter's default source table
            // "Table", so Update finds the table by that name.
            SqlDataAdapter powerconAttributes = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

            System.Data.Common.DataTableMapping tableMapping = new System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "tabAttribGeneral";
            tableMapping.ColumnMappings.Add("ObjectID", "ObjectID");
            tableMapping.ColumnMappings.Add("Name", "Name");
            powerconAttributes.TableMappings.Add(tableMapping);
            powerconAttributes.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
            powerconAttributes.UpdateCommand.CommandText = "UPDATE tabAttribGeneral\r\nSET Name = @Name\r\nWHERE (ObjectID = @Original_ObjectID)";
            powerconAttributes.UpdateCommand.CommandType = CommandType.Text;
            // @Name takes the row's current Name value.
            SqlParameter parameter = new SqlParameter("@Name", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Name", DataRowVersion.Current, false, null, "", "", "");
            powerconAttributes.UpdateCommand.Parameters.Add(parameter);
            // @Original_ObjectID takes the original version of ObjectID, so the row is found by
            // the key it had when it was loaded. 0x10 is the 16-byte size of a uniqueidentifier.
            parameter = new SqlParameter("@Original_ObjectID", SqlDbType.UniqueIdentifier, 0x10, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Original, false, null, "", "", "");
            powerconAttributes.UpdateCommand.Parameters.Add(parameter);
            return powerconAttributes;
        }

        /// <summary>
        /// Transform "Polyeder picture" matrix
        /// </summary>
        /// <param name="elementID">element ID matrix is related to</param>
        /// <param name="pictureObject">object to be modified</param>
        public void LocalizePolyeder(Guid elementID, IPictureSetup pictureObject)
        {
            // The picture is left untouched when GetMatrix finds no single row or finds a null
            // matrix.
            CMatrix matrix = GetMatrix(elementID);
            if (matrix != null)
                pictureObject.MultiplyWithMatrix(matrix);
        }

        /// <summary>
        /// Reset powercons 
        /// </summary>
        /// <param name="elementIDs"></param>
        public void ResetPowercons(List<Guid> elementIDs)
        {
            // Renames every powercon on the drawings of the given elements to POWERCON_D and saves
            // the names. Example: elements A and B on drawing D1 reset all powercons on D1,
            // including those of other elements on it.
            if (elementIDs == null || elementIDs.Count == 0)
                return;

            // Finds the drawings the given elements belong to; IDs without a hierarchy row or
            // without a drawing are ignored.
            var drawingIDs = (
                from Guid elementID in elementIDs.AsEnumerable()
                join DataRow hierarchy in DataSet.Tables[TABLE_HIERARCHY].AsEnumerable()
                  on elementID equals hierarchy.Field<Guid>("ObjectID")
                where hierarchy["DrawingID"] != DBNull.Value
                select hierarchy.Field<Guid>("DrawingID")).Distinct();

            // Count() runs the join. If no drawing remains, nothing is renamed or saved.
            if (drawingIDs.Count() == 0)
                return;

            // Joins each drawing to all of its hierarchy rows using nullable Guid keys, so rows
            // with a null DrawingID can be compared. It keeps rows that have an ElementID, which
            // are the powercons, and returns their tabAttribGeneral rows.
            var lateElements =
                 (from Guid drawingID in drawingIDs.AsEnumerable()
                  join DataRow hierarchy in DataSet.Tables[TABLE_HIERARCHY].AsEnumerable()
                       on (Guid?)drawingID equals hierarchy.Field<Guid?>("DrawingID")
                  join DataRow general in DataSet.Tables["tabAttribGeneral"].AsEnumerable()
                       on hierarchy.Field<Guid>("ObjectID") equals general.Field<Guid>("ObjectID")
                  select new { hierarchy = hierarchy, general = general })
                    .Where(a => (a.hierarchy["ElementID"] != DBNull.Value))
                     .Select( a => a.general);

            if (lateElements.Count<DataRow>() > 0)
            {
                foreach (DataRow row in lateElements)
                {
                    // row["Name"] is an object, so Equals compares the stored value with the
                    // string. Rows already named POWERCON_D stay unmodified.
                    if (!row["Name"].Equals("POWERCON_D"))
                        row["Name"] = "POWERCON_D";
                }
                // Saves these edits together with any other pending name edits. The boolean result
                // is not checked here.
                UpdatePowerconNames();
            }
            return;
        }
    }
}
