/*
 * Loads the material lists and material list elements of one project into eight in-memory tables
 * and switches chosen lists between valid and deleted, in both the database and memory. A
 * project's lists are found by following relation rows from the project to its planning units and
 * from there to the lists. Setting ProjectID clears the tables and refills them from one batch of
 * eight SELECT statements, whose result sets Init maps to named tables in a fixed order.
 * DeleteMaterialLists and InsertMaterialLists choose IDs from the loaded tables by parent ID and
 * IsObjectValid, then change the database inside a transaction they open only when none is active.
 * They update the in-memory flag only to match a successful write. GetMaterialListWeight reads
 * only the loaded tables.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections.Generic;

using Dormebex.Talrinix.Logistics.DbCore;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DataSets
{
    /// <summary>
    /// Erzeugt ein speicherresidentes DataSet für alle Materiallisten und
    /// deren Materiallisten-Elemente eines Projekts.
    /// </summary>
    public class ExtraMaterialDataSet : CDbSet
    {
        #region Datenintegrität
        #region Initialisierung -> SetupDataAdapter()

        // Alle Datenbanktabellen, deren Spalten- und Constraintdefinition in
        // DataSet enthalten sein sollen, sind hier hart codiert aufgelistet.
        private const String _MaterialList_tabRelation = "MaterialList_tabRelation";
        /// <summary>
        /// Each name is used both as a key into DataSet.Tables and as the target of a TableMappings
        /// entry in Init, so renaming one constant changes both uses together.
        /// </summary>
        private const String _MaterialList_tabObject = "MaterialList_tabObject";
        private const String _MaterialList_tabAttribGeneral = "MaterialList_tabAttribGeneral";
        private const String _MaterialList_tabAttribMaterialList = "MaterialList_tabAttribMaterialList";

        /// <summary>
        /// The element tables mirror the four material list tables; the element rows are reached
        /// through one more relation level in the SELECT statements.
        /// </summary>
        private const String _MaterialListElement_tabRelation = "MaterialListElement_tabRelation";
        private const String _MaterialListElement_tabObject = "MaterialListElement_tabObject";
        private const String _MaterialListElement_tabAttribGeneral = "MaterialListElement_tabAttribGeneral";
        private const String _MaterialListElement_tabAttribMaterialListElement = "MaterialListElement_tabAttribMaterialListElement";

        /// <summary>
        /// Guid.Empty means no project is selected; the ProjectID setter then leaves the DataSet
        /// without tables.
        /// </summary>
        private Guid _ProjectID = Guid.Empty;

        /// <summary>
        /// Nothing is loaded here; the tables appear only after ProjectID is set to a non-empty ID.
        /// </summary>
        public ExtraMaterialDataSet(CDatabase Database)
            : base(Database)
        {
        }

        /// <summary>
        /// A data adapter names the successive result sets of one batch "Table", "Table1", "Table2"
        /// and so on, so the order of these mappings must match the order of the SELECT statements
        /// in SelectCommand; swapping two lines would load rows into the wrong tables.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            // Die Ergebnistabellen der Select-Abfrage werden den DataSet-Tabellen zugeordnet.
            sqlDataAdapter.TableMappings.Add("Table", _MaterialList_tabRelation);
            sqlDataAdapter.TableMappings.Add("Table1", _MaterialList_tabObject);
            sqlDataAdapter.TableMappings.Add("Table2", _MaterialList_tabAttribGeneral);
            sqlDataAdapter.TableMappings.Add("Table3", _MaterialList_tabAttribMaterialList);
            sqlDataAdapter.TableMappings.Add("Table4", _MaterialListElement_tabRelation);
            sqlDataAdapter.TableMappings.Add("Table5", _MaterialListElement_tabObject);
            sqlDataAdapter.TableMappings.Add("Table6", _MaterialListElement_tabAttribGeneral);
            sqlDataAdapter.TableMappings.Add("Table7", _MaterialListElement_tabAttribMaterialListElement);            
        }
        #endregion
        #endregion   

        /// <summary>
        /// Dieses DataSet wird bei Projektwechsel neu geladen.
        /// </summary>
        public Guid ProjectID
        {
            get
            {
                return _ProjectID;
            }
            // Assigning the current ID again reloads the data instead of doing nothing. A new ID
            // always clears the old tables first, so switching to Guid.Empty leaves the DataSet
            // empty and runs no query.
            set
            {
                if (value == _ProjectID)
                {
                    RefreshData();
                    return;
                }

                _ProjectID = value;

                ClearData();
                if (_ProjectID != Guid.Empty)
                {
                    FillData();
                }
            }
        }
        
        /// <summary>
        /// Lädt die Daten des aktuellen Projekts neu.
        /// </summary>
        public void RefreshData()
        {
            // Unlike the ProjectID setter, this runs the query even when _ProjectID is Guid.Empty.
            FillData();
        }

        /// <summary>
        /// Removes the table objects themselves, not just their rows; until FillData runs again,
        /// name lookups such as DataSet.Tables[_MaterialList_tabRelation] in the other methods find
        /// no table.
        /// </summary>
        public void ClearData()
        {
            DataSet.Tables.Clear();
        }

        private void FillData()
        {
            // Without a session nothing is loaded, and the tables stay as they were. After a
            // project switch, this means they stay empty.
            if (Session != null)
            {
                // Existing tables are dropped so that Fill builds fresh tables from the result
                // sets instead of adding rows to the old ones.
                if (DataSet.Tables.Count > 0)
                {
                    DataSet.Tables.Clear();
                }

                try
                {
                    Database.Connect();
                    // A new command is built on every load, so any parameters from an earlier load
                    // are discarded.
                    sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                    sqlDataAdapter.SelectCommand.CommandText = SelectCommand();
                    // One @ProjectID parameter serves all eight statements in the batch, because
                    // each of them filters on relPrj2PlanningUnit.RelationObjectID=@ProjectID.
                    IDbDataParameter projectIDParameter = sqlDataAdapter.SelectCommand.CreateParameter();
                    projectIDParameter.ParameterName = "@ProjectID";
                    projectIDParameter.DbType = DbType.Guid;
                    projectIDParameter.Value = _ProjectID;
                    sqlDataAdapter.SelectCommand.Parameters.Add(projectIDParameter);
                    // Fill creates one table per result set, named through the mappings set up in
                    // Init.
                    sqlDataAdapter.Fill(DataSet);
                }
                catch (Exception excp)
                {
                    // Errors are passed to CDbTools.DelegateException instead of being rethrown
                    // here.
                    CDbTools.DelegateException(excp, "ExtraMaterialDataSet initialization failed");
                }
                finally
                {
                    // Errors from Disconnect are swallowed, so cleanup cannot replace an exception
                    // raised during the load.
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

        /// <summary>
        /// Die gültigen Materiallisten und Materiallisten-Elemente der angegebenen Bedplates
        /// werden aus der Datenbank gelöscht und im DataSet als ungültig markiert.
        /// </summary>
        /// <param name="bedplateIDs">Bedplates, deren Materiallisten gelöscht werden</param>
        public void DeleteMaterialLists(List<Guid> bedplateIDs)
        {
            // Stays false unless the transaction completes, and the in-memory flags are only
            // changed when it is true.
            bool deleteSuccessfully = false;

            // With no session, nothing is deleted and no in-memory flag changes.
            if (Session != null)
            {
                // A material list ID is selected when its relation row has one of the given parent
                // IDs as ObjectID and its general attribute row is still valid. Example: for
                // bedplateIDs {B} and relation rows B→L1, B→L2 and C→L3, where L1 is valid and L2
                // is not, the result is {L1}.
                List<Guid> materialListIDs = (from relation in DataSet.Tables[_MaterialList_tabRelation].AsEnumerable()
                                              join general in DataSet.Tables[_MaterialList_tabAttribGeneral].AsEnumerable()
                                              on relation.Field<Guid>("RelationObjectID") equals general.Field<Guid>("ObjectID")

                                              where bedplateIDs.Contains(relation.Field<Guid>("ObjectID")) &&
                                                    general.Field<bool>("IsObjectValid") == true
                                              select relation.Field<Guid>("RelationObjectID")).ToList();

                // Selects only the valid elements of the lists just chosen. Elements of lists that
                // were already invalid are not included, because those lists are missing from
                // materialListIDs.
                List<Guid> materialListElementIDs = (from relation in DataSet.Tables[_MaterialListElement_tabRelation].AsEnumerable()
                                                     join general in DataSet.Tables[_MaterialListElement_tabAttribGeneral].AsEnumerable()
                                                     on relation.Field<Guid>("RelationObjectID") equals general.Field<Guid>("ObjectID")

                                                     where materialListIDs.Contains(relation.Field<Guid>("ObjectID")) &&
                                                           general.Field<bool>("IsObjectValid") == true
                                                     select relation.Field<Guid>("RelationObjectID")).ToList();

                // Set only when this method opened the transaction itself. If the caller already
                // holds a transaction, the commit or abort stays with the caller.
                bool mainTransaction = false;
                try
                {
                    Database.Connect();
                    if (Database.Transaction == null)
                    {
                        Database.BeginTransaction();
                        mainTransaction = true;
                    }
                    IDbCommand sqcom = CDbConnection.NewSqlCommand(Database);

                    // DeleteCommand returns an empty string when both ID lists are empty, and then
                    // no statement is executed.
                    sqcom.CommandText = DeleteCommand(materialListIDs, materialListElementIDs);
                    if (sqcom.CommandText != "")
                    {
                        sqcom.ExecuteNonQuery();
                    }

                    if (mainTransaction)
                    {
                        Database.Commit();
                    }

                    // Reached only after ExecuteNonQuery and, where applicable, Commit have run
                    // without an exception.
                    deleteSuccessfully = true;
                }
                catch (Exception excp)
                {
                    if (mainTransaction)
                    {
                        Database.Abort();
                    }
                    CDbTools.DelegateException(excp);
                }
                finally
                {
                    // Runs whether the delete succeeded or failed.
                    Database.Disconnect();
                }

                // DataSet: LöschFlag der betroffenen Materiallisten und deren Materiallisten-Elemente
                // wird nur gesetzt, wenn die DB-Transaktion erfolgreich war.
                if (deleteSuccessfully)
                {
                    // The rows stay in the DataSet and are only flagged as invalid.
                    // InsertMaterialLists later finds exactly these rows by IsObjectValid == false
                    // and writes them back.
                    foreach (DataRow row in DataSet.Tables[_MaterialList_tabAttribGeneral].Rows)
                    {
                        if (materialListIDs.Contains(row.Field<Guid>("ObjectID")))
                        {
                            row.SetField("IsObjectValid", false);
                        }
                    }

                    foreach (DataRow row in DataSet.Tables[_MaterialListElement_tabAttribGeneral].Rows)
                    {
                        if (materialListElementIDs.Contains(row.Field<Guid>("ObjectID")))
                        {
                            row.SetField("IsObjectValid", false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Die im DataSet als ungültig markierten Materiallisten und Materiallisten-Elemente
        /// der angegebenen Bedplates werden wieder als gültig markiert und in einer
        /// Transaktion in die Datenbank geschrieben.
        /// </summary>
        public void InsertMaterialLists(List<Guid> bedplateIDs)
        {
            // Decides at the end whether the in-memory flags set to true below are kept or reset
            // to false.
            bool insertSuccessfully = false;

            // Mirrors the selection in DeleteMaterialLists but picks invalid rows, which are the
            // lists that a delete has flagged. Example: if L1 was deleted under bedplate B, then
            // bedplateIDs {B} yields {L1}.
            List<Guid> materialListIDs = (from relation in DataSet.Tables[_MaterialList_tabRelation].AsEnumerable()
                                          join general in DataSet.Tables[_MaterialList_tabAttribGeneral].AsEnumerable()
                                          on relation.Field<Guid>("RelationObjectID") equals general.Field<Guid>("ObjectID")

                                          where bedplateIDs.Contains(relation.Field<Guid>("ObjectID")) &&
                                                general.Field<bool>("IsObjectValid") == false
                                          select relation.Field<Guid>("RelationObjectID")).ToList();

            // Only invalid elements of the selected lists are restored. An element still marked
            // valid under a restored list is not written again.
            List<Guid> materialListElementIDs = (from relation in DataSet.Tables[_MaterialListElement_tabRelation].AsEnumerable()
                                                 join general in DataSet.Tables[_MaterialListElement_tabAttribGeneral].AsEnumerable()
                                                 on relation.Field<Guid>("RelationObjectID") equals general.Field<Guid>("ObjectID")

                                                 where materialListIDs.Contains(relation.Field<Guid>("ObjectID")) &&
                                                       general.Field<bool>("IsObjectValid") == false
                                                 select relation.Field<Guid>("RelationObjectID")).ToList();

            // Kennzeichnen im DataSet
            foreach (DataRow row in DataSet.Tables[_MaterialList_tabAttribGeneral].Rows)
            {
                // The flags are set before the wrappers are built, so the rows written to the
                // database already carry IsObjectValid = true.
                if (materialListIDs.Contains(row.Field<Guid>("ObjectID")))
                {
                    row.SetField("IsObjectValid", true);
                }
            }

            foreach (DataRow row in DataSet.Tables[_MaterialListElement_tabAttribGeneral].Rows)
            {
                if (materialListElementIDs.Contains(row.Field<Guid>("ObjectID")))
                {
                    row.SetField("IsObjectValid", true);
                }
            }


            // Working set sammeln
            List<CDbTable> dbTables = new List<CDbTable>();

            // The working set is built in a fixed order: objects, general attributes,
            // type-specific attributes and relations of the material lists, then the same four for
            // the elements. Update below processes them in this order, so parents are inserted
            // before their children, the reverse of the delete order in DeleteCommand.
            foreach (DataRow row in DataSet.Tables[_MaterialList_tabObject].Rows)
            {
                if (materialListIDs.Contains(row.Field<Guid>("ObjectID")))
                {
                    dbTables.Add(new CObject(Database, row, true));
                }
            }

            foreach (DataRow row in DataSet.Tables[_MaterialList_tabAttribGeneral].Rows)
            {
                if (materialListIDs.Contains(row.Field<Guid>("ObjectID")))
                {
                    dbTables.Add(new CAttribGeneral(Database, row, true));
                }
            }

            foreach (DataRow row in DataSet.Tables[_MaterialList_tabAttribMaterialList].Rows)
            {
                if (materialListIDs.Contains(row.Field<Guid>("ObjectID")))
                {
                    dbTables.Add(new CAttribMaterialList(Database, row, true));
                }
            }

            foreach (DataRow row in DataSet.Tables[_MaterialList_tabRelation].Rows)
            {
                // Relation rows are matched by RelationObjectID, which picks the link that points
                // to each list. The other tables are matched by ObjectID, the list's own key.
                if (materialListIDs.Contains(row.Field<Guid>("RelationObjectID")))
                {
                    dbTables.Add(new CRelation(Database, row, true));
                }
            }

            foreach (DataRow row in DataSet.Tables[_MaterialListElement_tabObject].Rows)
            {
                if (materialListElementIDs.Contains(row.Field<Guid>("ObjectID")))
                {
                    dbTables.Add(new CObject(Database, row, true));
                }
            }

            foreach (DataRow row in DataSet.Tables[_MaterialListElement_tabAttribGeneral].Rows)
            {
                if (materialListElementIDs.Contains(row.Field<Guid>("ObjectID")))
                {
                    dbTables.Add(new CAttribGeneral(Database, row, true));
                }
            }

            foreach (DataRow row in DataSet.Tables[_MaterialListElement_tabAttribMaterialListElement].Rows)
            {
                if (materialListElementIDs.Contains(row.Field<Guid>("ObjectID")))
                {
                    dbTables.Add(new CAttribMaterialListElement(Database, row, true));
                }
            }

            foreach (DataRow row in DataSet.Tables[_MaterialListElement_tabRelation].Rows)
            {
                // As with the lists, each element is matched as the target of its relation, that
                // is, the link from its material list to the element.
                if (materialListElementIDs.Contains(row.Field<Guid>("RelationObjectID")))
                {
                    dbTables.Add(new CRelation(Database, row, true));
                }
            }

            foreach (CDbTable dbt in dbTables)
            {
                dbt.IsPopulated = false;
            }

            // Same rule as in DeleteMaterialLists: commit only a transaction that was opened here.
            bool mainTransaction;
            try
            {
                Database.Connect();
                mainTransaction = false;
                if (Database.Transaction == null)
                {
                    Database.BeginTransaction();
                    mainTransaction = true;
                }

                // Each wrapper writes its own row, and all of them share the one open connection
                // and transaction.
                foreach (CDbTable dbt in dbTables)
                {
                    dbt.Update();
                }

                if (mainTransaction)
                {
                    Database.Commit();
                }

                Database.Close();
                // Set only after every Update and the optional Commit have run without an
                // exception.
                insertSuccessfully = true;
            }
            catch (Exception excp)
            {
                // Errors are passed to CDbTools.DelegateException, and execution continues to the
                // flag reset below.
                CDbTools.DelegateException(excp);
            }
            finally
            {
                Database.Disconnect();
            }

            // DataSet: Bei fehlerhafter Transaktion IsObjectValid-Flag wieder zurücknehmen
            if (!insertSuccessfully)
            {
                // Resets exactly the IDs set to valid above, so after a failed write the DataSet
                // again matches the deleted state.
                foreach (DataRow row in DataSet.Tables[_MaterialList_tabAttribGeneral].Rows)
                {
                    if (materialListIDs.Contains(row.Field<Guid>("ObjectID")))
                    {
                        row.SetField("IsObjectValid", false);
                    }
                }

                foreach (DataRow row in DataSet.Tables[_MaterialListElement_tabAttribGeneral].Rows)
                {
                    if (materialListElementIDs.Contains(row.Field<Guid>("ObjectID")))
                    {
                        row.SetField("IsObjectValid", false);
                    }
                }
            }
        }

        /// <summary>
        /// Joins the eight statements into one batch. Their order (list relation, object, general,
        /// material list attribute, then the same four for elements) must match the mappings
        /// "Table" to "Table7" in Init.
        /// </summary>
        private String SelectCommand()
        {
            return Select_MaterialList_tabRelation() + " " +
                Select_MaterialList_tabObject() + " " +
                Select_MaterialList_tabAttribGeneral() + " " +
                Select_MaterialList_tabAttribMaterialList() + " " +
                Select_MaterialListElement_tabRelation() + " " +
                Select_MaterialListElement_tabObject() + " " +
                Select_MaterialListElement_tabAttribGeneral() + " " +
                Select_MaterialListElement_tabAttribMaterialListElement();
        }

        /// <summary>
        /// Two relation levels: rows named 'PlanningUnit-Project' whose RelationObjectID is the
        /// project give the planning units as ObjectID. From each planning unit, the
        /// 'PlanningUnit-MaterialList' rows lead to the lists. The method returns those
        /// second-level relation rows, whose ObjectID is the planning unit and whose
        /// RelationObjectID is the list.
        /// </summary>
        private String Select_MaterialList_tabRelation()
        {
            return "SELECT relPlanningUnit2MatList.* " +
                "FROM dbo.tabRelation relPrj2PlanningUnit INNER JOIN " +
                "dbo.tabRelation relPlanningUnit2MatList ON  relPrj2PlanningUnit.ObjectID = relPlanningUnit2MatList.ObjectID " +
                "WHERE relPrj2PlanningUnit.RelationObjectID=@ProjectID AND " +
                "relPrj2PlanningUnit.RelationName='PlanningUnit-Project' AND " +
                "relPlanningUnit2MatList.RelationName='PlanningUnit-MaterialList'";
        }

        /// <summary>
        /// Same path as the relation query, but returns the tabObject rows whose ObjectID is a
        /// material list ID.
        /// </summary>
        private String Select_MaterialList_tabObject()
        {
            return "SELECT tabObject.* " +
                "FROM dbo.tabRelation relPrj2PlanningUnit INNER JOIN " +
                "dbo.tabRelation relPlanningUnit2MatList ON  relPrj2PlanningUnit.ObjectID = relPlanningUnit2MatList.ObjectID INNER JOIN " +
                "dbo.tabObject ON relPlanningUnit2MatList.RelationObjectID = tabObject.ObjectID " +
                "WHERE relPrj2PlanningUnit.RelationObjectID=@ProjectID AND " +
                "relPrj2PlanningUnit.RelationName='PlanningUnit-Project' AND " +
                "relPlanningUnit2MatList.RelationName='PlanningUnit-MaterialList'";
        }

        /// <summary>
        /// Same path, returning each list's general attribute row, which carries the IsObjectValid
        /// flag used by the delete and insert methods.
        /// </summary>
        private String Select_MaterialList_tabAttribGeneral()
        {
            return "SELECT tabAttribGeneral.* " +
                "FROM dbo.tabRelation relPrj2PlanningUnit INNER JOIN " +
                "dbo.tabRelation relPlanningUnit2MatList ON  relPrj2PlanningUnit.ObjectID = relPlanningUnit2MatList.ObjectID INNER JOIN " +
                "dbo.tabAttribGeneral ON relPlanningUnit2MatList.RelationObjectID = tabAttribGeneral.ObjectID " +
                "WHERE relPrj2PlanningUnit.RelationObjectID=@ProjectID AND " +
                "relPrj2PlanningUnit.RelationName='PlanningUnit-Project' AND " +
                "relPlanningUnit2MatList.RelationName='PlanningUnit-MaterialList'";
        }

        /// <summary>
        /// Same path, returning the list-specific attributes, including the TypeID read by
        /// GetMaterialListWeight.
        /// </summary>
        private String Select_MaterialList_tabAttribMaterialList()
        {
            return "SELECT tabAttribMaterialList.* " +
                "FROM dbo.tabRelation relPrj2PlanningUnit INNER JOIN " +
                "dbo.tabRelation relPlanningUnit2MatList ON  relPrj2PlanningUnit.ObjectID = relPlanningUnit2MatList.ObjectID INNER JOIN " +
                "dbo.tabAttribMaterialList ON relPlanningUnit2MatList.RelationObjectID = tabAttribMaterialList.ObjectID " +
                "WHERE relPrj2PlanningUnit.RelationObjectID=@ProjectID AND " +
                "relPrj2PlanningUnit.RelationName='PlanningUnit-Project' AND " +
                "relPlanningUnit2MatList.RelationName='PlanningUnit-MaterialList'";
        }
        /// <summary>
        /// Extends the path by one level with 'MaterialList-MaterialListElement'. It returns those
        /// relation rows, whose ObjectID is the list and whose RelationObjectID is the element.
        /// </summary>
        private String Select_MaterialListElement_tabRelation()
        {
            return "SELECT relMatList2MatListElement.* " +
                "FROM dbo.tabRelation relPrj2PlanningUnit INNER JOIN " +
                "dbo.tabRelation relPlanningUnit2MatList ON  relPrj2PlanningUnit.ObjectID = relPlanningUnit2MatList.ObjectID INNER JOIN " +
                "dbo.tabRelation relMatList2MatListElement ON relPlanningUnit2MatList.RelationObjectID = relMatList2MatListElement.ObjectID " +
                "WHERE relPrj2PlanningUnit.RelationObjectID=@ProjectID AND " +
                "relPrj2PlanningUnit.RelationName='PlanningUnit-Project' AND " +
                "relPlanningUnit2MatList.RelationName='PlanningUnit-MaterialList' AND " +
                "relMatList2MatListElement.RelationName='MaterialList-MaterialListElement'";
        }

        /// <summary>
        /// Three-level path ending in the tabObject rows of the elements.
        /// </summary>
        private String Select_MaterialListElement_tabObject()
        {
            return "SELECT tabObject.* " +
                "FROM dbo.tabRelation relPrj2PlanningUnit INNER JOIN " +
                "dbo.tabRelation relPlanningUnit2MatList ON  relPrj2PlanningUnit.ObjectID = relPlanningUnit2MatList.ObjectID INNER JOIN " +
                "dbo.tabRelation relMatList2MatListElement ON relPlanningUnit2MatList.RelationObjectID = relMatList2MatListElement.ObjectID INNER JOIN " +
                "dbo.tabObject ON relMatList2MatListElement.RelationObjectID = tabObject.ObjectID " +
                "WHERE relPrj2PlanningUnit.RelationObjectID=@ProjectID AND " +
                "relPrj2PlanningUnit.RelationName='PlanningUnit-Project' AND " +
                "relPlanningUnit2MatList.RelationName='PlanningUnit-MaterialList' AND " +
                "relMatList2MatListElement.RelationName='MaterialList-MaterialListElement'";
        }

        /// <summary>
        /// Three-level path ending in the general attribute rows of the elements.
        /// </summary>
        private String Select_MaterialListElement_tabAttribGeneral()
        {
            return "SELECT tabAttribGeneral.* " +
                "FROM dbo.tabRelation relPrj2PlanningUnit INNER JOIN " +
                "dbo.tabRelation relPlanningUnit2MatList ON  relPrj2PlanningUnit.ObjectID = relPlanningUnit2MatList.ObjectID INNER JOIN " +
                "dbo.tabRelation relMatList2MatListElement ON relPlanningUnit2MatList.RelationObjectID = relMatList2MatListElement.ObjectID INNER JOIN " +
                "dbo.tabAttribGeneral ON relMatList2MatListElement.RelationObjectID = tabAttribGeneral.ObjectID " +
                "WHERE relPrj2PlanningUnit.RelationObjectID=@ProjectID AND " +
                "relPrj2PlanningUnit.RelationName='PlanningUnit-Project' AND " +
                "relPlanningUnit2MatList.RelationName='PlanningUnit-MaterialList' AND " +
                "relMatList2MatListElement.RelationName='MaterialList-MaterialListElement'";
        }

        /// <summary>
        /// Three-level path ending in the element-specific attributes, which hold the TotalWeight
        /// summed in GetMaterialListWeight.
        /// </summary>
        private String Select_MaterialListElement_tabAttribMaterialListElement()
        {
            return "SELECT tabAttribMaterialListElement.* " +
                "FROM dbo.tabRelation relPrj2PlanningUnit INNER JOIN " +
                "dbo.tabRelation relPlanningUnit2MatList ON  relPrj2PlanningUnit.ObjectID = relPlanningUnit2MatList.ObjectID INNER JOIN " +
                "dbo.tabRelation relMatList2MatListElement ON relPlanningUnit2MatList.RelationObjectID = relMatList2MatListElement.ObjectID INNER JOIN " +
                "dbo.tabAttribMaterialListElement ON relMatList2MatListElement.RelationObjectID = tabAttribMaterialListElement.ObjectID " +
                "WHERE relPrj2PlanningUnit.RelationObjectID=@ProjectID AND " +
                "relPrj2PlanningUnit.RelationName='PlanningUnit-Project' AND " +
                "relPlanningUnit2MatList.RelationName='PlanningUnit-MaterialList' AND " +
                "relMatList2MatListElement.RelationName='MaterialList-MaterialListElement'";
        }

        /// <summary>
        /// Builds a space-separated batch of DELETE statements. Elements go first and lists second,
        /// and within each group relations and attributes go before tabObject. Example: one element
        /// E1 and one list L1 give eight statements, and two empty lists give an empty string.
        /// </summary>
        private String DeleteCommand(List<Guid> materialListIDs, List<Guid> materialListElementIDs)
        {
            StringBuilder command = new StringBuilder();

            // erst die abhängigen Elemente löschen bevor die parent Objekte gelöscht werden
            if(materialListElementIDs.Count != 0)
            {
                command.Append(Delete_tabRelation_Opposite(materialListElementIDs) + " ");
                command.Append(Delete_tabAttribMaterialListElement(materialListElementIDs) + " ");
                command.Append(Delete_tabAttribGeneral(materialListElementIDs) + " ");

                command.Append(Delete_tabObject(materialListElementIDs) + " ");
            }

            // zuerst abhängige Eigenschaften löschen und zum Schluss die parent Objekte
            if (materialListIDs.Count != 0)
            {
                // These relation rows are the links from planning units to the lists. The links
                // from the lists to their elements were already removed in the element block
                // above.
                command.Append(Delete_tabRelation_Opposite(materialListIDs) + " ");
                command.Append(Delete_tabAttribMaterialList(materialListIDs) + " ");
                command.Append(Delete_tabAttribGeneral(materialListIDs) + " ");

                // No trailing space is needed, because this is always the last statement in the
                // batch.
                command.Append(Delete_tabObject(materialListIDs));
            }

            return command.ToString();
        }

        /// <summary>
        /// Deletes the relation rows in which the given IDs are the target (RelationObjectID), that
        /// is, the links that point to these objects from their parents.
        /// </summary>
        private String Delete_tabRelation_Opposite(List<Guid> objectIDs)
        {
            return "DELETE FROM dbo.tabRelation " +
                "WHERE dbo.tabRelation.RelationObjectID IN " + ToStringList(objectIDs);
        }

        private String Delete_tabObject(List<Guid> objectIDs)
        {
            return "DELETE FROM dbo.tabObject " +
                "WHERE dbo.tabObject.ObjectID IN " + ToStringList(objectIDs);
        }

        private String Delete_tabAttribGeneral(List<Guid> objectIDs)
        {
            return "DELETE FROM dbo.tabAttribGeneral " +
                "WHERE dbo.tabAttribGeneral.ObjectID IN " + ToStringList(objectIDs);
        }

        private String Delete_tabAttribMaterialList(List<Guid> materialListIDs)
        {
            return "DELETE FROM dbo.tabAttribMaterialList " +
                "WHERE dbo.tabAttribMaterialList.ObjectID IN " + ToStringList(materialListIDs);
        }

        private String Delete_tabAttribMaterialListElement(List<Guid> materialListElementIDs)
        {
            return "DELETE FROM dbo.tabAttribMaterialListElement " +
                "WHERE dbo.tabAttribMaterialListElement.ObjectID IN " + ToStringList(materialListElementIDs);
        }

        /// <summary>
        /// Gibt nur das Gesamtgewicht der Supply List wieder
        /// </summary>
        public double GetMaterialListWeight(Guid bedplateID)
        {
            // Follows the parent's list relations to the element relations, element attributes and
            // list attributes. It keeps only lists whose TypeID is MaterialListType.SupplyList and
            // sums the elements' TotalWeight. Example: a supply list with elements of 12.5 and 7.5
            // gives 20.0. With no match, Sum returns 0. IsObjectValid is not checked, so flagged
            // lists are counted as well.
            return (from relBedplate2MatList in DataSet.Tables[_MaterialList_tabRelation].AsEnumerable()
                    join relMatList2MatListEle in DataSet.Tables[_MaterialListElement_tabRelation].AsEnumerable()
                    on relBedplate2MatList.Field<Guid>("RelationObjectID") equals relMatList2MatListEle.Field<Guid>("ObjectID")

                    join tabMatEle in DataSet.Tables[_MaterialListElement_tabAttribMaterialListElement].AsEnumerable()
                    on relMatList2MatListEle.Field<Guid>("RelationObjectID") equals tabMatEle.Field<Guid>("ObjectID")

                    join tabMat in DataSet.Tables[_MaterialList_tabAttribMaterialList].AsEnumerable()
                    on relBedplate2MatList.Field<Guid>("RelationObjectID") equals tabMat.Field<Guid>("ObjectID")

                    where relBedplate2MatList.Field<Guid>("ObjectID") == bedplateID &&
                    tabMat.Field<Guid>("TypeID") == MaterialListType.SupplyList

                    select tabMatEle.Field<double>("TotalWeight")).Sum();
        }

        /// <summary>
        /// Formats the IDs as a quoted, comma-separated SQL list. Example: [a, b] becomes
        /// "('a','b')" in the default Guid string format. An empty list gives "()", but
        /// DeleteCommand calls this only for non-empty lists.
        /// </summary>
        private String ToStringList(List<Guid> list)
        {
            StringBuilder stringList = new StringBuilder();
            stringList.Append("(");

            for (int i = 0; i < list.Count; i++)
            {
                stringList.Append("'" + list[i] + "'");

                // A comma is added after every ID except the last one.
                if (i + 1 < list.Count)
                {
                    stringList.Append(",");
                }
            }

            stringList.Append(")");

            return stringList.ToString();
        }
    }
}
