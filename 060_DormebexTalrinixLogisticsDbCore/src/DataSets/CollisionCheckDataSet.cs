/*
 * Loads, edits and saves the collision records of one collision type for a set of elements,
 * working on the DataSet this class inherits from CDbSet. The constructor runs FillData, which
 * first narrows the given element IDs to those whose element type lies under one of two hierarchy
 * roots. It then finds the collision objects linked to those elements and loads five tables for
 * them in one batch: tabObject, tabRelation, tabAttribPicture, tabAttribElement and
 * tabAttribObjectLog. Callers read IDs and polyeder blobs, add new collisions with
 * AddCollisionElement and AddCollisionObject, or mark everything deleted with DeleteAllCollisions.
 * UpdateAll writes the pending row changes back in one transaction through per-table adapters,
 * while m_collisionNr numbers the collisions added in between.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.DbCore.Helpers;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
    /// <summary>
    /// Each instance holds one loaded snapshot. The row arrays added in the AddItem region rely on
    /// the column order that FillData's SELECT statements give the five tables, so those statements
    /// and the Add methods have to change together.
    /// </summary>
    public class CollisionCheckDataSet : CDbSet
    {
        /// <summary>
        /// Set once in the constructor. It is the ElementTyp filter in every load query and also
        /// the ElementTyp value written into each tabAttribElement row the Add methods create.
        /// </summary>
        public Guid CollisionTypeID { get; private set; }
        private Guid _ProjectID = Guid.Empty;

        /// <summary>
        /// Running Nr for new collisions, starting at 1. AddCollisionElement stamps the current
        /// value, and AddCollisionObject stamps it and then increments. Adding both collision
        /// elements before their collision object therefore gives all three rows the same Nr: the
        /// first collision puts Nr 1 on three rows and moves the counter to 2. DeleteAllCollisions
        /// resets it to 1.
        /// </summary>
        private int m_collisionNr = 1;

        /// <summary>
        /// Loads data immediately. elementIDs is iterated before the Session check, so it must not
        /// be null. When the base set has no Session, no query runs and ActiveObjects stays null.
        /// </summary>
        public CollisionCheckDataSet(CDatabase database, Guid collisionTypeID, List<Guid> elementIDs, Guid projectID)
            : base(database)
        {
            CollisionTypeID = collisionTypeID;
            _ProjectID = projectID;
            FillData(elementIDs);
        }

        public int CollisionsCount
        {
            get
            {
                // Returns 0 instead of throwing when nothing was loaded, for example when there
                // was no Session or FillData failed before tabObject was created. The count covers
                // every tabObject row, Collision and Element objects alike, so one collision added
                // through this class contributes three rows.
                if (DataSet == null || DataSet.Tables == null || DataSet.Tables["tabObject"] == null)
                {
                    return 0;
                }

                return DataSet.Tables["tabObject"].Rows.Count;
            }
        }

        public List<Guid> CollisionIDs
        {
            get
            {
                // Filters tabObject by ObjectName and picks out the collision objects that
                // AddCollisionObject writes as "Collision". It expects tabObject to exist. Reading
                // the values of a Deleted row throws, so call it before DeleteAllCollisions, not
                // after.
                return
                    DataSet.Tables["tabObject"].Rows
                           .Cast<DataRow>()
                           .Where(row => CDbTools.GetSafeString(row["ObjectName"]) == "Collision")
                           .Select(row => CDbTools.GetSafeGuid(row["ObjectID"])).ToList();
            }
        }

        public List<Guid> CollisionElementIDs
        {
            get
            {
                // Same filter as CollisionIDs, but for the "Element" rows that AddCollisionElement
                // adds for each side of a collision; each collision added through this class
                // contributes two of them.
                return
                    DataSet.Tables["tabObject"].Rows
                           .Cast<DataRow>()
                           .Where(row => CDbTools.GetSafeString(row["ObjectName"]) == "Element")
                           .Select(row => CDbTools.GetSafeGuid(row["ObjectID"])).ToList();
            }
        }

        /// <summary>
        /// The subset of the constructor's element IDs that SelectActiveObjects returned. It stays
        /// null until FillData has run that query.
        /// </summary>
        public List<Guid> ActiveObjects { get; private set; }

        public bool IsObjectActive(Guid objectID)
        {
            // Null means no active-object query ran, so every ID counts as inactive. Contains is a
            // linear scan over the list.
            if (ActiveObjects == null)
            {
                return false;
            }

            return ActiveObjects.Contains(objectID);
        }

        public int ActiveCount
        {
            get
            {
                // Reports 0 in the same null case as IsObjectActive.
                if (ActiveObjects == null)
                {
                    return 0;
                }

                return ActiveObjects.Count;
            }
        }

        /// <summary>
        /// Loading only happens through FillData, called from the constructor. FillData needs the
        /// element IDs, which this parameterless override does not receive.
        /// </summary>
        internal override void Populate()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Runs three queries under one Connect: active-object filtering, collision lookup and the
        /// five-table load. Each query's result is fed as a table-valued parameter into the next.
        /// Exceptions go to CDbTools.DelegateException, and Disconnect runs in every case.
        /// </summary>
        private void FillData(List<Guid> elementIDs)
        {
            // The single ObjectID column matches what the queries read from @TVPIDS as
            // ids.ObjectID. An empty elementIDs list gives an empty table, and the inner joins
            // then return no active objects.
            DataTable elementsTVP = new DataTable();
            elementsTVP.Columns.Add("ObjectID", typeof(Guid));

            foreach (var objectID in elementIDs)
            {
                elementsTVP.Rows.Add(objectID);
            }

            // Without a Session nothing is queried, and the DataSet keeps whatever tables it
            // already had.
            if(Session != null)
            {
                // Clearing first keeps a reload from mixing new result sets with old tables, and
                // lets the Fill below create the five mapped tables fresh.
                if (DataSet.Tables.Count > 0)
                {
                    DataSet.Tables.Clear();
                }

                try
                {
                    // Connected once before all three queries and disconnected only in the finally
                    // block.
                    Database.Connect();

                    // ActiveObjects is built from the same table that is then passed on as
                    // @TVPIDS, so the later steps only see active elements.
                    DataTable activeIDsTVP = SelectActiveObjects(elementsTVP);
                    // GetSafeGuid reads each ObjectID cell. The list keeps the result order and
                    // any duplicate IDs.
                    ActiveObjects = activeIDsTVP.Rows.Cast<DataRow>().Select(row => CDbTools.GetSafeGuid(row["ObjectID"])).ToList();

                    DataSet collisionTVP = new DataSet();
                    // A separate adapter and DataSet hold the intermediate collision IDs, so they
                    // never enter this class's own DataSet.
                    SqlDataAdapter adapCollision = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                    adapCollision.SelectCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);

                    // The collision type decides how collisions are found from active elements.
                    // This switch and the one in SelectActiveObjects accept the same eight enum
                    // values, grouped differently, and throw for any other value, so a new type
                    // needs a case in both.
                    var type = Database.CollisionTypeMediator.GetCollisionType(CollisionTypeID);
                    switch (type)
                    {
                        case CollisionType.ElementElement:
                        case CollisionType.ArchitectureArchitecture:
                        case CollisionType.FreeReinforcementFreeReinforcement:
                        case CollisionType.ArchitectureTGAGeneral:
                        case CollisionType.TGAGeneralTGAGeneral:
                            // Goes from an active element over its Element-Element relation (r2)
                            // to a collision element, then back over the Collision-Element
                            // relation (r1) that shares this RelationObjectID, to reach the
                            // collision object. The row is kept only when that object's ElementTyp
                            // is CollisionTypeID. These are the links AddCollisionElement and
                            // AddCollisionObject write. DISTINCT collapses a collision reached
                            // from both of its elements into one ID.
                            adapCollision.SelectCommand.CommandText =
                                "SELECT DISTINCT r1.ObjectID " +
                                "FROM tabRelation r1 INNER JOIN " +
                                     "tabRelation r2 ON r2.RelationObjectID = r1.RelationObjectID INNER JOIN " +
                                     "@TVPIDS ids ON ids.ObjectID = r2.ObjectID INNER JOIN " +
                                     "tabAttribElement ON r1.ObjectID = tabAttribElement.ObjectID " +
                                "WHERE (r1.RelationName = N'Collision-Element') AND (r2.RelationName = N'Element-Element') AND " +
                                      "(tabAttribElement.ElementTyp = @CollisionTypeID)";
                            break;

                        case CollisionType.ReinforcementReinforcement:
                        case CollisionType.ReinforcementFixture:
                        case CollisionType.FixtureFixture:
                            // Here the link goes through parentage: e1 is any tabAttribElement row
                            // whose LogParentID is an active ID. tabRelation is a
                            // Collision-Element relation pointing at e1, and e2 is the collision
                            // object on its other end, filtered by ElementTyp. The nested INNER
                            // JOIN ... ON ... ON form joins e2 to tabRelation before that pair is
                            // joined to e1.
                            adapCollision.SelectCommand.CommandText =
                                "SELECT DISTINCT tabRelation.ObjectID " +
                                "FROM tabAttribElement e1 INNER JOIN " +
                                     "@TVPIDS ids ON e1.LogParentID = ids.ObjectID INNER JOIN " +
                                     "tabAttribElement e2 INNER JOIN " +
                                     "tabRelation ON e2.ObjectID = tabRelation.ObjectID ON e1.ObjectID = tabRelation.RelationObjectID " +
                                "WHERE (tabRelation.RelationName = N'Collision-Element') AND " +
                                      "(e2.ElementTyp = @CollisionTypeID)";
                            break;

                        default:
                            // Any other value throws. Like every exception in this try block, it
                            // ends in CDbTools.DelegateException with the DataSet left without
                            // tables.
                            throw new InvalidEnumArgumentException("New type of collision?");
                    }

                    // A structured parameter needs the server-side table type name in TypeName.
                    // [dbo].[TVP_IDs] is the type every @TVPIDS in this class uses, and the
                    // DataTable's columns have to match it.
                    SqlParameter parameter = new SqlParameter("@TVPIDS", SqlDbType.Structured);
                    parameter.Direction = ParameterDirection.Input;
                    parameter.TypeName = "[dbo].[TVP_IDs]";
                    parameter.Value = activeIDsTVP;

                    adapCollision.SelectCommand.Parameters.Add(parameter);
                    // @CollisionTypeID is compared with ElementTyp in both lookup statements.
                    adapCollision.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@CollisionTypeID", SqlDbType.UniqueIdentifier, CollisionTypeID));

                    // collisionTVP receives the collision object IDs as its first table.
                    adapCollision.Fill(collisionTVP);

                    // sqlDataAdapter is the base class adapter that fills DataSet.
                    // @CollisionTypeID is needed by both statement variants, so it is added before
                    // the branch.
                    sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                    sqlDataAdapter.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@CollisionTypeID", SqlDbType.UniqueIdentifier, CollisionTypeID));

                    // Chooses the statement variant. true joins every SELECT to a @TVPIDS holding
                    // the collision IDs; false builds the statements without that join.
                    if (collisionTVP.Tables.Count == 0)
                    {
                        sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand(false);
                    }
                    else
                    {
                        // Besides the TVP statement text, this branch needs its own SqlParameter.
                        // The first @TVPIDS object already belongs to adapCollision's parameter
                        // collection, and ADO.NET does not allow one SqlParameter in two
                        // collections.
                        sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand(true);

                        // still using the other statement but with TVP.
                        parameter = new SqlParameter("@TVPIDS", SqlDbType.Structured);
                        parameter.Direction = ParameterDirection.Input;
                        parameter.TypeName = "[dbo].[TVP_IDs]";
                        // Tables[0] holds the DISTINCT ObjectID column from the collision query,
                        // which fits the single-column TVP type.
                        parameter.Value = collisionTVP.Tables[0];

                        sqlDataAdapter.SelectCommand.Parameters.Add(parameter);
                    }

                    // Fill names a batch's result sets Table, Table1 and so on, in order. These
                    // mappings therefore depend on CreateSelectCommand joining the five SELECTs in
                    // exactly this order; swapping two parts would load rows under the wrong table
                    // names.
                    sqlDataAdapter.TableMappings.Add("Table", "tabObject");
                    sqlDataAdapter.TableMappings.Add("Table1", "tabRelation");
                    sqlDataAdapter.TableMappings.Add("Table2", "tabAttribPicture");
                    sqlDataAdapter.TableMappings.Add("Table3", "tabAttribElement");
                    sqlDataAdapter.TableMappings.Add("Table4", "tabAttribObjectLog");

                    // One Fill runs the whole batch and creates the five named tables. Their
                    // column order is what the AddItem methods assume.
                    sqlDataAdapter.Fill(DataSet);
                }
                catch (Exception ex)
                {
                    // Failures from any of the three queries or from the type switch end here
                    // rather than leaving the constructor. ActiveObjects may already be set while
                    // tabObject is absent, a case the count properties tolerate.
                    CDbTools.DelegateException(ex, "CollisionCheckDataSet.FillData() method failed");
                }
                finally
                {
                    try
                    {
                        // Runs on success and on failure. An exception from Disconnect is
                        // swallowed, so it cannot replace the original error.
                        Database.Disconnect();
                    }
                    catch (Exception) { /* Not in transaction anymore, nothing to abort */ }
                }
            }
        }

        /// <summary>
        /// Will select the active objects of a type.
        /// </summary>
        /// <param name="elementsTVP">Table with the IDs of the elements to check</param>
        private DataTable SelectActiveObjects(DataTable elementsTVP)
        {
            // structured1 and structured2 are hierarchyid paths for the two roots an element type
            // may descend from. Seven of the eight types set only structured1, so structured2
            // keeps "/0/" unless ArchitectureTGAGeneral sets a second root;
            // ArchitectureArchitecture, for example, ends with "/1/" and "/0/".
            string structured1 = string.Empty;
            string structured2 = "/0/";

            // The same collision type lookup as in FillData, repeated here for the same
            // CollisionTypeID.
            var type = Database.CollisionTypeMediator.GetCollisionType(CollisionTypeID);
            switch (type)
            {
                case CollisionType.ElementElement:
                case CollisionType.ReinforcementReinforcement:
                case CollisionType.ReinforcementFixture:
                case CollisionType.FixtureFixture:
                    structured1 = "/7/";
                    break;

                case CollisionType.ArchitectureArchitecture:
                    structured1 = "/1/";
                    break;

                case CollisionType.FreeReinforcementFreeReinforcement:
                    structured1 = "/4/";
                    break;

                case CollisionType.ArchitectureTGAGeneral:
                    structured1 = "/1/";
                    structured2 = "/9/";
                    break;

                case CollisionType.TGAGeneralTGAGeneral:
                    structured1 = "/9/";
                    break;


                default:
                    throw new InvalidEnumArgumentException("New type of collision?");
            }

            // A throwaway DataSet and adapter for this one query; only its first table is kept.
            DataSet activeIDsTVP = new DataSet();
            SqlDataAdapter adapCollision = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

            adapCollision.SelectCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
            // Keeps each ID from @TVPIDS whose tabAttribElement row has an ElementTyp pointing at
            // a tabAttribType row whose Type_Id lies under either root. IDs without such rows drop
            // out, which is what makes them inactive for this class. IsDescendantOf is also true
            // for the root node itself.
            adapCollision.SelectCommand.CommandText =
                "SELECT dbo.tabAttribElement.ObjectID " +
                "FROM @TVPIDS ids INNER JOIN " +
                     "tabAttribElement ON ids.ObjectID = tabAttribElement.ObjectID INNER JOIN " +
                     "tabAttribType t ON tabAttribElement.ElementTyp = t .ObjectID " +
                "WHERE  t.Type_Id.IsDescendantOf(@rrrr1) = 1 or t.Type_Id.IsDescendantOf(@rrrr2) = 1";

            // The root paths are sent as nvarchar strings, and SQL Server converts them to
            // hierarchyid for IsDescendantOf, which accepts the "/n/" path form.
            var rootFilterSQLParameter = new SqlParameter("@rrrr1", SqlDbType.NVarChar);
            rootFilterSQLParameter.Direction = ParameterDirection.Input;
            rootFilterSQLParameter.Value = structured1;
            adapCollision.SelectCommand.Parameters.Add(rootFilterSQLParameter);

            rootFilterSQLParameter = new SqlParameter("@rrrr2", SqlDbType.NVarChar);
            rootFilterSQLParameter.Direction = ParameterDirection.Input;
            rootFilterSQLParameter.Value = structured2;
            adapCollision.SelectCommand.Parameters.Add(rootFilterSQLParameter);

            // elementsTVP is sent as it is, so a duplicate ID in it yields duplicate rows in the
            // result and thus in ActiveObjects.
            var tvpIDsFilterSQLParameter = new SqlParameter("@TVPIDS", SqlDbType.Structured);
            tvpIDsFilterSQLParameter.Direction = ParameterDirection.Input;
            tvpIDsFilterSQLParameter.TypeName = "[dbo].[TVP_IDs]";
            tvpIDsFilterSQLParameter.Value = elementsTVP;

            adapCollision.SelectCommand.Parameters.Add(tvpIDsFilterSQLParameter);
            
            adapCollision.Fill(activeIDsTVP);

            // Fill puts the single result set into Tables[0]. Its one ObjectID column lets
            // FillData pass it straight on as the next @TVPIDS.
            return activeIDsTVP.Tables[0];
        }

        /// <summary>
        /// Joins the five SELECTs into one batch, separated by spaces, in the order FillData's
        /// TableMappings expect: objects, relations, pictures, elements, logs.
        /// </summary>
        private string CreateSelectCommand(bool withTVP)
        {
            return SelectCommandObject(withTVP) + " " +
                   SelectCommandRelation(withTVP) + " " +
                   SelectCommandPicture(withTVP) + " " +
                   SelectCommandElement(withTVP) + " " +
                   SelectCommandObjectLog(withTVP);
        }

        private string SelectCommandObject(bool withTVP)
        {
            if (withTVP)
            {
                return "SELECT tabObject.ObjectID, tabObject.ObjectName " +
                       "FROM @TVPIDS ids INNER JOIN " +
                       "tabObject ON ids.ObjectID = tabObject.ObjectID INNER JOIN " +
                       "tabAttribElement ON tabObject.ObjectID = tabAttribElement.ObjectID " +
                       "WHERE (tabAttribElement.ElementTyp = @CollisionTypeID) " +
                       "UNION " +
                       "SELECT tabObject.ObjectID, tabObject.ObjectName " +
                       "FROM @TVPIDS ids INNER JOIN " +
                       "tabRelation ON ids.ObjectId = tabRelation.ObjectID INNER JOIN " +
                       "tabObject ON tabRelation.RelationObjectID = tabObject.ObjectID INNER JOIN " +
                       "tabAttribElement ON tabObject.ObjectID = tabAttribElement.ObjectID " +
                       "WHERE (tabAttribElement.ElementTyp = @CollisionTypeID) " +
                       "       AND tabRelation.RelationName = 'Collision-Element' ";
            }
            else
            {
                return "SELECT tabObject.ObjectID, tabObject.ObjectName " +
                       "FROM tabObject INNER JOIN " +
                       "tabAttribElement ON tabObject.ObjectID = tabAttribElement.ObjectID " +
                       "WHERE (tabAttribElement.ElementTyp = @CollisionTypeID)" +
                       "UNION " +
                       "SELECT tabObject.ObjectID, tabObject.ObjectName " +
                       "FROM tabRelation " +
                       "tabObject ON tabRelation.RelationObjectID = tabObject.ObjectID INNER JOIN " +
                       "tabAttribElement ON tabObject.ObjectID = tabAttribElement.ObjectID " +
                       "WHERE (tabAttribElement.ElementTyp = @CollisionTypeID) " +
                       "       AND tabRelation.RelationName = 'Collision-Element' ";
            }
        }

        /// <summary>
        /// Second result set (tabRelation). With a TVP it holds the Collision-Element relations
        /// owned by each collision and the Project-Collision relations pointing at it. It also
        /// holds any Element-Element relation whose RelationObjectID is the target of a relation
        /// owned by a collision, which leads back to the original elements.
        /// </summary>
        private string SelectCommandRelation(bool withTVP)
        {
            if (withTVP)
            {
                return "SELECT r1.RelationID, r1.ObjectID, r1.RelationObjectID, r1.RelationName " +
                       "FROM tabRelation r1 INNER JOIN " +
                       "    @TVPIDS ids ON ids.ObjectID = r1.ObjectID " +
                       "WHERE r1.RelationName = 'Collision-Element' " +
                       "UNION " +
                       "SELECT r1.RelationID, r1.ObjectID, r1.RelationObjectID, r1.RelationName " +
                       "FROM tabRelation r1 INNER JOIN " +
                       "    @TVPIDS ids ON ids.ObjectID = r1.RelationObjectID " +
                       "WHERE r1.RelationName = 'Project-Collision' " +
                       "UNION " +
                       "SELECT r2.RelationID, r2.ObjectID, r2.RelationObjectID, r2.RelationName " +
                       "FROM @TVPIDS ids INNER JOIN " +
                       "     tabRelation r1 ON ids.ObjectID = r1.ObjectID INNER JOIN " +
                       "     tabRelation r2 ON r1.RelationObjectID = r2.RelationObjectID " +
                       "WHERE r2.RelationName = 'Element-Element' ";
            }
            else
            {
                return "SELECT r1.RelationID, r1.ObjectID, r1.RelationObjectID, r1.RelationName " +
                       "FROM tabRelation r1 INNER JOIN " +
                       "WHERE r1.RelationName = 'Collision-Element' " +
                       "UNION " +
                       "SELECT r1.RelationID, r1.ObjectID, r1.RelationObjectID, r1.RelationName " +
                       "FROM tabRelation r1 INNER JOIN " +
                       "WHERE r1.RelationName = 'Project-Collision' " +
                       "UNION " +
                       "SELECT r2.RelationID, r2.ObjectID, r2.RelationObjectID, r2.RelationName " +
                       "FROM r1 INNER JOIN " +
                       "tabRelation r2 ON r1.RelationObjectID = r2.RelationObjectID " +
                       "WHERE r2.RelationName = 'Element-Element' ";
            }
        }

        /// <summary>
        /// Third result set (tabAttribPicture). It holds only the pictures of objects that a
        /// collision's Collision-Element relations point to, that is, of the collision elements.
        /// AddCollisionObject writes no picture row for the collision object itself.
        /// </summary>
        private string SelectCommandPicture(bool withTVP)
        {
            if (withTVP)
            {
                return "SELECT tabAttribPicture.AttribPictureID, tabAttribPicture.ObjectID, tabAttribPicture.Picture, tabAttribPicture.Type, tabAttribPicture.Description, tabAttribPicture.Compress " +
                       "FROM @TVPIDS ids INNER JOIN " +
                       "tabRelation ON ids.ObjectId = tabRelation.ObjectID INNER JOIN " +
                       "tabAttribPicture ON tabRelation.RelationObjectID = tabAttribPicture.ObjectID INNER JOIN " +
                       "tabAttribElement ON tabAttribPicture.ObjectID = tabAttribElement.ObjectID " +
                       "WHERE (tabAttribElement.ElementTyp = @CollisionTypeID) " +
                       "       AND tabRelation.RelationName = 'Collision-Element' ";
            }
            else
            {
                return "SELECT tabAttribPicture.AttribPictureID, tabAttribPicture.ObjectID, tabAttribPicture.Picture, tabAttribPicture.Type, tabAttribPicture.Description, tabAttribPicture.Compress " +
                       "FROM tabRelation " +
                       "tabAttribPicture ON tabRelation.RelationObjectID = tabAttribPicture.ObjectID INNER JOIN " +
                       "tabAttribElement ON tabAttribPicture.ObjectID = tabAttribElement.ObjectID " +
                       "WHERE (tabAttribElement.ElementTyp = @CollisionTypeID) " +
                       "       AND tabRelation.RelationName = 'Collision-Element' ";
            }
        }

        /// <summary>
        /// Fourth result set (tabAttribElement). It holds the attribute rows of the collisions and
        /// of their collision elements, including LogParentID, which the Add methods leave unset in
        /// memory.
        /// </summary>
        private string SelectCommandElement(bool withTVP)
        {
            if (withTVP)
            {
                return "SELECT tabAttribElement.AttribElementID, tabAttribElement.ObjectID, tabAttribElement.Nr, tabAttribElement.ElementTyp, tabAttribElement.DivisionID, tabAttribElement.LogParentID " +
                        "FROM @TVPIDS ids INNER JOIN " +
                        "tabAttribElement ON ids.ObjectID = tabAttribElement.ObjectID " +
                        "WHERE (tabAttribElement.ElementTyp = @CollisionTypeID) " +
                        "UNION " +
                        "SELECT tabAttribElement.AttribElementID, tabAttribElement.ObjectID, tabAttribElement.Nr, tabAttribElement.ElementTyp, tabAttribElement.DivisionID, tabAttribElement.LogParentID " +
                        "FROM @TVPIDS ids INNER JOIN " +
                        "tabRelation ON ids.ObjectId = tabRelation.ObjectID INNER JOIN " +
                        "tabAttribElement ON tabRelation.RelationObjectID = tabAttribElement.ObjectID " +
                        "WHERE (tabAttribElement.ElementTyp = @CollisionTypeID) " +
                        "       AND tabRelation.RelationName = 'Collision-Element' ";
            }
            else
            {
                return "SELECT tabAttribElement.AttribElementID, tabAttribElement.ObjectID, tabAttribElement.Nr, tabAttribElement.ElementTyp, tabAttribElement.DivisionID, tabAttribElement.LogParentID " +
                        "FROM tabAttribElement " +
                        "WHERE (tabAttribElement.ElementTyp = @CollisionTypeID) " +
                        "UNION " +
                        "SELECT tabAttribElement.AttribElementID, tabAttribElement.ObjectID, tabAttribElement.Nr, tabAttribElement.ElementTyp, tabAttribElement.DivisionID, tabAttribElement.LogParentID " +
                        "FROM tabRelation " +
                        "tabAttribElement ON tabRelation.RelationObjectID = tabAttribElement.ObjectID " +
                        "WHERE (tabAttribElement.ElementTyp = @CollisionTypeID) " +
                        "       AND tabRelation.RelationName = 'Collision-Element' ";
            }
        }

        /// <summary>
        /// Fifth result set (tabAttribObjectLog). It holds the log rows of the collisions and of
        /// their collision elements. The first half uses LEFT OUTER JOIN, so a collision without a
        /// log row still yields a row, with NULL in every log column.
        /// </summary>
        private string SelectCommandObjectLog(bool withTVP)
        {
            if (withTVP)
            {
                return "SELECT tabAttribObjectLog.AttribObjectLogID, tabAttribObjectLog.ObjectID, tabAttribObjectLog.create_user, tabAttribObjectLog.create_date, tabAttribObjectLog.modify_user, tabAttribObjectLog.modify_date " +
                       "FROM @TVPIDS ids INNER JOIN " +
                       "tabAttribElement ON ids.ObjectID = tabAttribElement.ObjectID LEFT OUTER JOIN " +
                       "tabAttribObjectLog ON tabAttribElement.ObjectID = tabAttribObjectLog.ObjectID " +
                       "WHERE (tabAttribElement.ElementTyp = @CollisionTypeID)" +
                       "UNION " +
                       "SELECT tabAttribObjectLog.AttribObjectLogID, tabAttribObjectLog.ObjectID, tabAttribObjectLog.create_user, tabAttribObjectLog.create_date, tabAttribObjectLog.modify_user, tabAttribObjectLog.modify_date " +
                       "FROM @TVPIDS ids INNER JOIN " +
                       "tabRelation ON ids.ObjectId = tabRelation.ObjectID INNER JOIN " +
                       "tabAttribObjectLog ON tabRelation.RelationObjectID = tabAttribObjectLog.ObjectID INNER JOIN " +
                       "tabAttribElement ON tabAttribObjectLog.ObjectID = tabAttribElement.ObjectID " +
                       "WHERE (tabAttribElement.ElementTyp = @CollisionTypeID) " +
                       "       AND tabRelation.RelationName = 'Collision-Element' ";
            }
            else
            {
                return "SELECT tabAttribObjectLog.AttribObjectLogID, tabAttribObjectLog.ObjectID, tabAttribObjectLog.create_user, tabAttribObjectLog.create_date, tabAttribObjectLog.modify_user, tabAttribObjectLog.modify_dates " +
                       "FROM  tabAttribElement LEFT OUTER JOIN " +
                       "tabAttribObjectLog ON tabAttribElement.ObjectID = tabAttribObjectLog.ObjectID " +
                       "WHERE (tabAttribElement.ElementTyp = @CollisionTypeID) " +
                       "UNION " +
                       "SELECT tabAttribObjectLog.AttribObjectLogID, tabAttribObjectLog.ObjectID, tabAttribObjectLog.create_user, tabAttribObjectLog.create_date, tabAttribObjectLog.modify_user, tabAttribObjectLog.modify_date " +
                       "FROMtabRelation " +
                       "tabAttribObjectLog ON tabRelation.RelationObjectID = tabAttribObjectLog.ObjectID INNER JOIN " +
                       "tabAttribElement ON tabAttribObjectLog.ObjectID = tabAttribElement.ObjectID " +
                       "WHERE (tabAttribElement.ElementTyp = @CollisionTypeID) " +
                       "       AND tabRelation.RelationName = 'Collision-Element' ";
            }
        }

        #region AddItem

        /// <summary>
        /// Adds the two collision elements of one collision. Each original element is linked to its
        /// collision element through an Element-Element relation, the link FillData's first lookup
        /// query follows back. Call it before AddCollisionObject for the same pair so all three
        /// rows share one Nr. The rows stay in memory until UpdateAll.
        /// </summary>
        public void AddCollisionElement(Guid collisionID1, 
            Guid collisionID2, 
            Guid element1, 
            Guid element2, 
            byte[] polyeder1, 
            byte[] polyeder2,
            Guid divisionID1,
            Guid divisionID2, 
            byte compress,
            DateTime current)
        {
            // Both sides share compress and current; only the polyeder blob, the ID and the
            // division differ.
            AddCollisionElement(collisionID1, polyeder1, divisionID1, compress, current);
            AddCollisionElement(collisionID2, polyeder2, divisionID2, compress, current);

            //element to collision element relation
            DataSet.Tables["tabRelation"].Rows.Add(new object[]
                                                       {
                                                            Guid.NewGuid(),
                                                            element1,
                                                            collisionID1,
                                                            "Element-Element"
                                                       });
            // Relation arrays follow the column order RelationID, ObjectID, RelationObjectID,
            // RelationName, so the original element is the owner and the collision element the
            // target.
            DataSet.Tables["tabRelation"].Rows.Add(new object[]
                                                       {
                                                            Guid.NewGuid(),
                                                            element2,
                                                            collisionID2,
                                                            "Element-Element"
                                                       });
        }

        /// <summary>
        /// Writes the four rows that make up one collision element: a tabObject row, a picture
        /// holding the polyeder blob, a tabAttribElement row and a log row. It needs a loaded
        /// DataSet with those tables and a Session with a CurrentUser.
        /// </summary>
        private void AddCollisionElement(Guid collisionID, byte[] polyeder, Guid divisionID, byte compress, DateTime current)
        {
            // "Element" is the ObjectName that CollisionElementIDs filters on.
            DataSet.Tables["tabObject"].Rows.Add(new object[]
                                            {
                                                collisionID, "Element"
                                            });
            // Values follow the loaded column order AttribPictureID, ObjectID, Picture, Type,
            // Description, Compress. Type is 3 for every row this method adds, and Description is
            // DBNull.
            DataSet.Tables["tabAttribPicture"].Rows.Add(new object[]
                                            {
                                                Guid.NewGuid(),
                                                collisionID,
                                                polyeder,
                                                3,
                                                System.DBNull.Value,
                                                compress
                                            });

            //Add Element-Data

            DataSet.Tables["tabAttribElement"].Rows.Add(new object[]
                                        {
                                            Guid.NewGuid(),
                                            collisionID,
                                            m_collisionNr,
                                            this.CollisionTypeID,
                                            divisionID
                                        });

            // The create and modify columns both get the current user and the same current time.
            // m_collisionNr is not advanced here; AddCollisionObject does that.
            DataSet.Tables["tabAttribObjectLog"].Rows.Add(new object[]
                                                              {
                                                                   Guid.NewGuid(),
                                                                   collisionID,
                                                                   Database.Session.CurrentUser.ObjectID,
                                                                   current,
                                                                   Database.Session.CurrentUser.ObjectID,
                                                                   current,
                                                              });
                                                    
        }
        
        /// <summary>
        /// Adds the collision object itself: its tabObject, tabAttribElement and log rows, then a
        /// Project-Collision relation from ProjectID and Collision-Element relations to the two
        /// collision elements. The ProjectID argument is used only for that relation; _ProjectID is
        /// what UpdateAll writes as LogParentID.
        /// </summary>
        public void AddCollisionObject(Guid collisionObjID, Guid collisionID1, Guid collisionID2, Guid ProjectID, 
            DateTime current, Guid divisionID)
        {
            // Add Collision object
            DataSet.Tables["tabObject"].Rows.Add(new object[]
                                            {
                                                collisionObjID, "Collision"
                                            }); 
            
            // Uses the same Nr as the two collision elements added just before, since the counter
            // has not moved yet.
            DataSet.Tables["tabAttribElement"].Rows.Add(new object[]
                                        {
                                            Guid.NewGuid(),
                                            collisionObjID,
                                            m_collisionNr,
                                            this.CollisionTypeID,
                                            divisionID
                                        });

            // Who and when
            DataSet.Tables["tabAttribObjectLog"].Rows.Add(new object[]
                                                              {
                                                                   Guid.NewGuid(),
                                                                   collisionObjID,
                                                                   Database.Session.CurrentUser.ObjectID,
                                                                   current,
                                                                   Database.Session.CurrentUser.ObjectID,
                                                                   current,
                                                              });

            // Incremented after the collision's own rows are added, so the next
            // AddCollisionElement calls get the next number; after the first collision the counter
            // is 2.
            m_collisionNr++;

            // Project to collision relation
            DataSet.Tables["tabRelation"].Rows.Add(new object[]
                                                       {
                                                            Guid.NewGuid(),
                                                            ProjectID,
                                                            collisionObjID,
                                                            "Project-Collision"
                                                       });
            // Collision to element 1 relation
            DataSet.Tables["tabRelation"].Rows.Add(new object[]
                                                       {
                                                            Guid.NewGuid(),
                                                            collisionObjID,
                                                            collisionID1,
                                                            "Collision-Element"
                                                       });
            // Collision to element 2 relation
            DataSet.Tables["tabRelation"].Rows.Add(new object[]
                                                       {
                                                            Guid.NewGuid(),
                                                            collisionObjID,
                                                            collisionID2,
                                                            "Collision-Element"
                                                       });
        }

        #endregion //AddItem

        #region GetItem

        /// <summary>
        /// Reads the object ID from row index of tabObject, and the blob and compress flag from row
        /// index of tabAttribPicture. The two tables are matched only by position, and an index
        /// past either table's row count throws.
        /// </summary>
        public void GetPolyeder(int index, out Guid id, out byte[] polyeder, out byte compress)
        {
            id = CDbTools.GetSafeGuid(DataSet.Tables["tabObject"].Rows[index]["ObjectID"]);
            polyeder = CDbTools.GetSafeBinary(DataSet.Tables["tabAttribPicture"].Rows[index]["Picture"]);
            compress = CDbTools.GetSafeByte(DataSet.Tables["tabAttribPicture"].Rows[index]["Compress"]);
        }

        public void GetPolyeder(Guid objectID, out byte[] polyeder, out byte compress)
        {
            // Looks up the picture by ObjectID with a DataTable.Select filter expression and takes
            // the first match. With no match, rows is empty and rows[0] throws
            // IndexOutOfRangeException.
            DataRow[] rows = DataSet.Tables["tabAttribPicture"].Select("(ObjectID ='" + objectID.ToString() + "')");
            polyeder = CDbTools.GetSafeBinary(rows[0]["Picture"]);
            // "compress" resolves to the Compress column because DataTable column lookup by name
            // falls back to a case-insensitive match.
            compress = CDbTools.GetSafeByte(rows[0]["compress"]);
        }
        #endregion //GetItem

        #region TableAdapter

        /// <summary>
        /// Each access builds a new adapter that has only an InsertCommand, so it handles Added
        /// tabObject rows. Its parameters take their values from the row's current version through
        /// SourceColumn.
        /// </summary>
        private SqlDataAdapter InsertObjectDataAdapter
        {
            get
            {
                SqlDataAdapter dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                dataAdapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
                dataAdapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + CDbSetDefinition.Table_Object + "] ([ObjectID], [ObjectName]) " +
                    "VALUES (@ObjectID, @ObjectName)";
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectName", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectName", System.Data.DataRowVersion.Current, false, null, "", "", ""));

                return dataAdapter;
            }

        }

        /// <summary>
        /// A delete-only adapter. Its WHERE matches both ObjectName and ObjectID from the Original
        /// row version, the only version a deleted DataRow still has.
        /// </summary>
        private SqlDataAdapter DeleteObjectDataAdapter
        {
            get
            {
                SqlDataAdapter dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                dataAdapter.DeleteCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
                dataAdapter.DeleteCommand.CommandText = "DELETE FROM [dbo].[" + CDbSetDefinition.Table_Object + "] " +
                    "WHERE ([ObjectName] = @Original_ObjectName) AND ([ObjectID] = @Original_ObjectID)";
                dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Original_ObjectName", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectName", System.Data.DataRowVersion.Original, false, null, "", "", ""));
                dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Original_ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Original, false, null, "", "", ""));
                return dataAdapter;
            }
        }

        /// <summary>
        /// Insert and update for tabRelation. The UPDATE finds the row by its original RelationID,
        /// so a key value changed in memory still reaches the stored row.
        /// </summary>
        private SqlDataAdapter UpdateRelationDataAdapter
        {
            get
            {
                SqlDataAdapter dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                dataAdapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
                dataAdapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + CDbSetDefinition.Table_Relation + "] ([RelationID], [ObjectID], [RelationObjectID], [RelationName]) " +
                    "VALUES (@RelationID, @ObjectID, @RelationObjectID, @RelationName)";
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RelationID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "RelationID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RelationObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "RelationObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RelationName", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input, 0, 0, "RelationName", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
                dataAdapter.UpdateCommand.CommandText = "UPDATE [dbo].[" + CDbSetDefinition.Table_Relation + "] " +
                    "SET [ObjectID] = @ObjectID, [RelationObjectID] = @RelationObjectID, [RelationName] = @RelationName " +
                    "WHERE ([RelationID] = @Original_RelationID)";
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@RelationObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "RelationObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@RelationName", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input, 0, 0, "RelationName", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_RelationID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "RelationID", System.Data.DataRowVersion.Original, false, null, "", "", ""));
                return dataAdapter;
            }
        }

        /// <summary>
        /// Removes deleted relation rows by their original RelationID.
        /// </summary>
        private SqlDataAdapter DeleteRelationDataAdapter
        {
            get
            {
                SqlDataAdapter dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                dataAdapter.DeleteCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
                dataAdapter.DeleteCommand.CommandText = "DELETE FROM [dbo].[" + CDbSetDefinition.Table_Relation + "] WHERE ([RelationID] = @Original_RelationID)";
                dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Original_RelationID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "RelationID", System.Data.DataRowVersion.Original, false, null, "", "", ""));
                return dataAdapter;
            }
        }

        /// <summary>
        /// Insert and update for tabAttribPicture, keyed by the original AttribPictureID. Picture
        /// is sent as Binary and Compress as TinyInt, matching the byte the Add methods store.
        /// </summary>
        private SqlDataAdapter UpdateAttribPictureAdapter
        {
            get
            {
                SqlDataAdapter dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                dataAdapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
                dataAdapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + CDbSetDefinition.Table_AttribPicture + "] ([AttribPictureID], [ObjectID], [Picture], [Type], [Description], [Compress]) " +
                    "VALUES (@AttribPictureID, @ObjectID, @Picture, @Type, @Description, @Compress) ";
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AttribPictureID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "AttribPictureID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Picture", System.Data.SqlDbType.Binary, 0, System.Data.ParameterDirection.Input, 0, 0, "Picture", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Type", System.Data.SqlDbType.SmallInt, 0, System.Data.ParameterDirection.Input, 0, 0, "Type", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input, 0, 0, "Description", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Compress", System.Data.SqlDbType.TinyInt, 0, System.Data.ParameterDirection.Input, 0, 0, "Compress", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
                dataAdapter.UpdateCommand.CommandText = "UPDATE [dbo].[" + CDbSetDefinition.Table_AttribPicture + "] " +
                    "SET [ObjectID] = @ObjectID, [Picture] = @Picture, [Type] = @Type, [Description] = @Description, [Compress] = @Compress " +
                    "WHERE ([AttribPictureID] = @Original_AttribPictureID) ";
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Picture", System.Data.SqlDbType.Binary, 0, System.Data.ParameterDirection.Input, 0, 0, "Picture", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Type", System.Data.SqlDbType.SmallInt, 0, System.Data.ParameterDirection.Input, 0, 0, "Type", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 0, System.Data.ParameterDirection.Input, 0, 0, "Description", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Compress", System.Data.SqlDbType.TinyInt, 0, System.Data.ParameterDirection.Input, 0, 0, "Compress", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_AttribPictureID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "AttribPictureID", System.Data.DataRowVersion.Original, false, null, "", "", ""));
                return dataAdapter;
            }
        }

        /// <summary>
        /// Insert and update for tabAttribElement, keyed by the original AttribElementID.
        /// </summary>
        private SqlDataAdapter UpdateAttribElementAdapter
        {
            get
            {
                SqlDataAdapter dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                dataAdapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
                dataAdapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + CDbSetDefinition.Table_AttribElement + "] ([AttribElementID], [ObjectID], [Nr], [ElementTyp], [DivisionID], [LogParentID]) " +
                    "VALUES (@AttribElementID, @ObjectID, @Nr, @ElementTyp, @DivisionID, @LogParentID)";
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AttribElementID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "AttribElementID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Nr", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "Nr", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ElementTyp", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ElementTyp", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DivisionID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "DivisionID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                // Unlike the other parameters, this one has no SourceColumn. It carries the fixed
                // value _ProjectID, so every inserted row gets that LogParentID whatever the
                // DataRow holds.
                dataAdapter.InsertCommand.Parameters.Add(CDbConnection.NewSqlParameter("@LogParentID", System.Data.SqlDbType.UniqueIdentifier, _ProjectID));

                dataAdapter.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
                dataAdapter.UpdateCommand.CommandText = "UPDATE [dbo].[" + CDbSetDefinition.Table_AttribElement + "] " +
                    "SET [ObjectID] = @ObjectID, [Nr] = @Nr, [ElementTyp] = @ElementTyp, [DivisionID] = @DivisionID, [LogParentID] = @LogParentID " +
                    "WHERE ([AttribElementID] = @Original_AttribElementID)";
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Nr", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "Nr", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ElementTyp", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ElementTyp", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DivisionID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "DivisionID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_AttribElementID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "AttribElementID", System.Data.DataRowVersion.Original, false, null, "", "", ""));
                // The same fixed _ProjectID value is used for updates, so saving a modified row
                // overwrites its LogParentID with this set's project ID.
                dataAdapter.UpdateCommand.Parameters.Add(CDbConnection.NewSqlParameter("@LogParentID", System.Data.SqlDbType.UniqueIdentifier, _ProjectID));
                return dataAdapter;
            }
        }

        /// <summary>
        /// Insert and update for tabAttribObjectLog, keyed by the original AttribObjectLogID; each
        /// parameter maps one to one to a row column.
        /// </summary>
        private SqlDataAdapter UpdateAttribObjectLogAdapter
        {
            get
            {
                SqlDataAdapter dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                dataAdapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
                dataAdapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + CDbSetDefinition.Table_AttribObjectLog + "] ([AttribObjectLogID],[ObjectID],[create_user],[create_date],[modify_user],[modify_date]) " +
                    "VALUES (@AttribObjectLogID, @ObjectID, @create_user, @create_date, @modify_user, @modify_date)";
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AttribObjectLogID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "AttribObjectLogID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@create_user", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "create_user", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@create_date", System.Data.SqlDbType.DateTime, 0, System.Data.ParameterDirection.Input, 0, 0, "create_date", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@modify_user", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "modify_user", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@modify_date", System.Data.SqlDbType.DateTime, 0, System.Data.ParameterDirection.Input, 0, 0, "modify_date", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
                dataAdapter.UpdateCommand.CommandText = "UPDATE [dbo].[" + CDbSetDefinition.Table_AttribObjectLog + "] " +
                    "SET [ObjectID] = @ObjectID, [create_user] = @create_user, [create_date] = @create_date, [modify_user] = @modify_user, [modify_date] = @modify_date " +
                    "WHERE ([AttribObjectLogID] = @Original_AttribObjectLogID)";
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ObjectID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "ObjectID", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@create_user", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "create_user", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@create_date", System.Data.SqlDbType.DateTime, 0, System.Data.ParameterDirection.Input, 0, 0, "create_date", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@modify_user", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "modify_user", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@modify_date", System.Data.SqlDbType.DateTime, 0, System.Data.ParameterDirection.Input, 0, 0, "modify_date", System.Data.DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_AttribObjectLogID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "AttribObjectLogID", System.Data.DataRowVersion.Original, false, null, "", "", ""));
                return dataAdapter;
            }
        }

        #endregion

        /// <summary>
        /// Saves all pending changes in one transaction. It returns the total rows affected as
        /// reported by the adapters, 0 when nothing changed, or -1 after a failure.
        /// </summary>
        public int UpdateAll()
        {
            // Both a database and a DataSet are required; if either is null, ArgumentNullException
            // is thrown before anything is opened.
            if (Database == null || DataSet == null)
            {
                throw new ArgumentNullException("dataSet");
            }

            // Returning early skips opening a connection and a transaction when there is nothing
            // to send.
            if (!DataSet.HasChanges())
            {
                return 0;
            }

            // GetChanges returns copies holding only rows in the given states, or null when there
            // are none. The adapters below update those copies, and the original rows keep their
            // state until AcceptChanges.
            DataSet deletedDataSet = DataSet.GetChanges(DataRowState.Deleted);
            DataSet modifiedDataSet = DataSet.GetChanges(DataRowState.Added | DataRowState.Modified);

            int count = 0;

            if (deletedDataSet != null || modifiedDataSet != null)
            {
                try
                {
                    Database.Connect();
                    Database.BeginTransaction();

                    if (deletedDataSet != null)
                    {
                        // Only deleted relation and object rows are sent. Relation rows go first,
                        // so relations naming an object ID are removed before that object row.
                        count += DeleteRelationDataAdapter.Update(deletedDataSet.Tables["tabRelation"]);
                        count += DeleteObjectDataAdapter.Update(deletedDataSet.Tables["tabObject"]);
                    }

                    if (modifiedDataSet != null)
                    {
                        // Object rows are written before the relation and attribute rows that
                        // carry their ObjectID; for example, a new collision's tabObject row goes
                        // in before its Project-Collision relation.
                        count += InsertObjectDataAdapter.Update(modifiedDataSet.Tables[CDbSetDefinition.Table_Object]);
                        count += UpdateRelationDataAdapter.Update(modifiedDataSet.Tables[CDbSetDefinition.Table_Relation]);
                        count += UpdateAttribPictureAdapter.Update(modifiedDataSet.Tables[CDbSetDefinition.Table_AttribPicture]);
                        count += UpdateAttribElementAdapter.Update(modifiedDataSet.Tables[CDbSetDefinition.Table_AttribElement]);
                        count += UpdateAttribObjectLogAdapter.Update(modifiedDataSet.Tables[CDbSetDefinition.Table_AttribObjectLog]);
                    }

                    // Commit comes before AcceptChanges, so in-memory rows become Unchanged, and
                    // deleted rows vanish, only after the transaction succeeded.
                    Database.Commit();
                    Database.Disconnect();
                    DataSet.AcceptChanges();
                }
                catch (Exception e)
                {
                    // On any error the transaction is rolled back, and RejectChanges also discards
                    // every pending edit in memory, including newly added collisions, which then
                    // have to be added again.
                    Database.Abort();
                    Database.Disconnect();
                    DataSet.RejectChanges();

                    CDbTools.DelegateException(e, "CollisionCheckDataSet.UpdateAll(): Update Database failed");

                    // -1 separates a failed save from the 0 returned for an unchanged set.
                    count = -1;
                }
            }

            return count;
        }

        /// <summary>
        /// Marks all collision information in the data set as deleted.
        /// </summary>
        public void DeleteAllCollisions()
        {
            // Resetting the counter lets collisions added after the delete start again at Nr 1.
            m_collisionNr = 1;
          
            foreach (DataTable table in DataSet.Tables)
            {
                // The rows are copied into a list first, because Delete on an Added row removes it
                // from the collection at once, which would break enumeration of table.Rows. Loaded
                // rows are only marked Deleted; UpdateAll passes the deleted tabRelation and
                // tabObject rows to its delete adapters.
                foreach (DataRow row in table.Rows.Cast<DataRow>().ToList())
                {
                    row.Delete();
                }
            }
        }
    }
}
