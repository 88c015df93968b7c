/*
 * Saves pending in-memory edits of an object, relation and attribute DataSet to the database, adds
 * new phase and phase-element rows, walks the phase tree and caches element colours per phase
 * type. AddNewPhase and AddNewPhaseElement only add rows to DataSet. The Update and Delete methods
 * then send the pending rows through data adapters inside one database transaction and accept the
 * changes afterwards, or reject them if anything fails. The tree queries follow "Phase-Phase"
 * relations, where ObjectID is the parent and RelationObjectID the child. ColorCollection is built
 * on demand by TryGetElementColor and set to null by most successful saves, so the next lookup
 * rebuilds it from the current tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.DbCore.Views;
using System.Drawing;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
    public partial class AssemblerDataSet : CDbSet,
                                    IAttributesDataSource, IAttribObjectDataSource, IAttribGeneralDataSource, IAttribPhaseDataSource, IAttribPhaseElementDataSource
    {
        /// <summary>
        /// Builds a new adapter on each get, with only a DeleteCommand. The key parameter reads the
        /// Original row version because a deleted DataRow has no Current version to read.
        /// </summary>
        private System.Data.SqlClient.SqlDataAdapter DeleteAttribPhaseElementDataAdapter
        {
            get
            {
                System.Data.SqlClient.SqlDataAdapter cDataAdapter = (System.Data.SqlClient.SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
                cDataAdapter.DeleteCommand = (System.Data.SqlClient.SqlCommand)CDbConnection.NewSqlCommand(Database);
                cDataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
                cDataAdapter.DeleteCommand.CommandText = string.Concat(new string[]
			{
                "DELETE FROM [dbo].[",
                "tabAttribPhaseElement",
                "] ",
                "WHERE ([AttribPhaseElementID] = @Original_AttribPhaseElementID)"
			});
                cDataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_AttribPhaseElementID", System.Data.SqlDbType.UniqueIdentifier, 0, System.Data.ParameterDirection.Input, 0, 0, "AttribPhaseElementID", System.Data.DataRowVersion.Original, false, null, "", "", ""));
                return cDataAdapter;
            }
        }

        /// <summary>
        /// Returns the number of rows affected across all five adapters, 0 when nothing is pending,
        /// and -1 after a failure. Example: one AddNewPhase adds one row each to tabObject,
        /// tabRelation, tabAttribGeneral and tabAttribPhase, so a save where each insert affects
        /// one row returns 4.
        /// </summary>
        private int UpdateAll()
        {
            // A missing Database or a missing DataSet both throw ArgumentNullException with the
            // name "dataSet".
            if (Database == null || DataSet == null)
            {
                throw new ArgumentNullException("dataSet");
            }
            // Returns before connecting, so an unchanged DataSet never opens a transaction.
            if (!DataSet.HasChanges())
            {
                return 0;
            }
            // GetChanges returns a copy holding only the added, modified and deleted rows. The
            // adapters write from this copy, while AcceptChanges below resets the row states in
            // the live DataSet.
            System.Data.DataSet changesDataSet = DataSet.GetChanges();
            // Runs before any write, so the phase-element changes reach LogChange even if the
            // transaction later fails.
            LogChange(changesDataSet.Tables["tabAttribPhaseElement"]);
            int num = 0;
            if (changesDataSet != null)
            {
                try
                {
                    Database.Connect();
                    Database.BeginTransaction();

                    // Objects go first, then relations, then attributes. AddNewPhase and
                    // AddNewPhaseElement put the new object's ID into the relation and attribute
                    // rows, so the object row is sent before the rows that carry its ID.
                    num += InsertObjectDataAdapter.Update(changesDataSet.Tables["tabObject"]);
                    num += UpdateRelationDataAdapter.Update(changesDataSet.Tables["tabRelation"]);

                    num += UpdateAttribGeneralDataAdapter.Update(changesDataSet.Tables["tabAttribGeneral"]);
                    num += UpdateAttribPhaseDataAdapter.Update(changesDataSet.Tables["tabAttribPhase"]);
                    num += UpdateAttribPhaseElementDataAdapter.Update(changesDataSet.Tables["tabAttribPhaseElement"]);
                    
                    Database.Commit();
                    Database.Disconnect();

                    // Rows are marked unchanged only after Commit. The colour cache is dropped
                    // because FillElementColors reads the saved relation, phase and progress rows,
                    // and the next TryGetElementColor call rebuilds it.
                    DataSet.AcceptChanges();
                    ColorCollection = null;
                }
                catch (Exception exception)
                {
                    // Any adapter failure lands here. The catch calls Abort on the open
                    // transaction before disconnecting.
                    Database.Abort();
                    Database.Disconnect();

                    // Discards every pending edit in DataSet, including rows just added by
                    // AddNewPhase, so the in-memory data returns to its last accepted state.
                    DataSet.RejectChanges();
                    CDbTools.DelegateException(exception, "AssemblerDataSet.UpdateAll(): Update Database failed");
                    // -1 marks failure. AddNewPhase treats any result of 0 or less as failure.
                    num = -1;
                }
            }
            return num;
        }
        /// <summary>
        /// Same connect, transaction, accept and reject pattern as UpdateAll, but only tabRelation
        /// and tabObject are sent to the database.
        /// </summary>
        private int DeleteAll()
        {
            if (Database == null || DataSet == null)
            {
                throw new ArgumentNullException("dataSet");
            }
            if (!DataSet.HasChanges())
            {
                return 0;
            }
            System.Data.DataSet changesDataSet = DataSet.GetChanges();

            int num = 0;
            if (changesDataSet != null)
            {
                try
                {
                    Database.Connect();
                    Database.BeginTransaction();

                    // Relations go before objects, so the rows that point at an object are removed
                    // before the object itself.
                    num += DeleteRelationDataAdapter.Update(changesDataSet.Tables["tabRelation"]);
                    num += DeleteObjectDataAdapter.Update(changesDataSet.Tables["tabObject"]);

                    Database.Commit();
                    Database.Disconnect();

                    DataSet.AcceptChanges();
                    ColorCollection = null;
                }
                catch (Exception exception)
                {
                    Database.Abort();
                    Database.Disconnect();

                    DataSet.RejectChanges();
                    CDbTools.DelegateException(exception, "AssemblerDataSet.DeleteAll(): Update Database failed");
                    num = -1;
                }
            }
            return num;
        }
        /// <summary>
        /// Writes only tabAttribGeneral. Only that table is marked saved on success; on failure the
        /// DataSet still rejects changes in all tables.
        /// </summary>
        private int UpdateGeneral()
        {
            if (Database == null || DataSet == null)
            {
                throw new ArgumentNullException("dataSet");
            }
            if (!DataSet.HasChanges())
            {
                return 0;
            }
            System.Data.DataSet changesDataSet = DataSet.GetChanges();
            int num = 0;
            if (changesDataSet != null)
            {
                try
                {
                    Database.Connect();
                    Database.BeginTransaction();

                    num += UpdateAttribGeneralDataAdapter.Update(changesDataSet.Tables["tabAttribGeneral"]);

                    Database.Commit();
                    Database.Disconnect();

                    // Pending rows in the other tables keep their row states, so a later UpdateAll
                    // or UpdatePhaseElement still writes them.
                    DataSet.Tables["tabAttribGeneral"].AcceptChanges();
                }
                catch (Exception exception)
                {
                    Database.Abort();
                    Database.Disconnect();

                    DataSet.RejectChanges();
                    CDbTools.DelegateException(exception, "AssemblerDataSet.UpdateGeneral(): Update Database failed");
                    num = -1;
                }
            }
            return num;
        }
        /// <summary>
        /// Writes only tabAttribPhase. AcceptChanges applies to that table only; RejectChanges
        /// still applies to the whole DataSet.
        /// </summary>
        private int UpdatePhase()
        {
            if (Database == null || DataSet == null)
            {
                throw new ArgumentNullException("dataSet");
            }
            if (!DataSet.HasChanges())
            {
                return 0;
            }
            System.Data.DataSet changesDataSet = DataSet.GetChanges();

            int num = 0;
            if (changesDataSet != null)
            {
                try
                {
                    Database.Connect();
                    Database.BeginTransaction();

                    num += UpdateAttribPhaseDataAdapter.Update(changesDataSet.Tables["tabAttribPhase"]);

                    Database.Commit();
                    Database.Disconnect();

                    DataSet.Tables["tabAttribPhase"].AcceptChanges();
                    // Phase rows carry the PhaseTypeID and Color that FillElementColors reads, so
                    // the cache is rebuilt on the next lookup.
                    ColorCollection = null;
                }
                catch (Exception exception)
                {
                    Database.Abort();
                    Database.Disconnect();

                    DataSet.RejectChanges();
                    CDbTools.DelegateException(exception, "AssemblerDataSet.UpdatePhase(): Update Database failed");
                    num = -1;
                }
            }
            return num;
        }
        /// <summary>
        /// Writes all five tables, ending with tabAttribPhaseElement. Progress values feed the colouring, so the colour
        /// cache is cleared on success.
        /// </summary>
        private int UpdatePhaseElement()
        {
            if (Database == null || DataSet == null)
            {
                throw new ArgumentNullException("dataSet");
            }
            if (!DataSet.HasChanges())
            {
                return 0;
            }
            System.Data.DataSet changesDataSet = DataSet.GetChanges();
            LogChange(changesDataSet.Tables["tabAttribPhaseElement"]);
            int num = 0;
            if (changesDataSet != null)
            {
                try
                { 
                    Database.Connect();
                    Database.BeginTransaction();

                    // From here on, the steps match UpdateAll table for table. The two methods
                    // differ only in the text passed to DelegateException.
                    num += InsertObjectDataAdapter.Update(changesDataSet.Tables["tabObject"]);
                    num += UpdateRelationDataAdapter.Update(changesDataSet.Tables["tabRelation"]);
                    num += UpdateAttribGeneralDataAdapter.Update(changesDataSet.Tables["tabAttribGeneral"]);
                    num += UpdateAttribPhaseDataAdapter.Update(changesDataSet.Tables["tabAttribPhase"]);
                    num += UpdateAttribPhaseElementDataAdapter.Update(changesDataSet.Tables["tabAttribPhaseElement"]);

                    Database.Commit();
                    Database.Disconnect();

                    DataSet.AcceptChanges();
                    ColorCollection = null;
                }
                catch (Exception exception)
                {
                    Database.Abort();
                    Database.Disconnect();

                    DataSet.RejectChanges();
                    CDbTools.DelegateException(exception, "AssemblerDataSet.UpdatePhaseElement(): Update Database failed");
                    num = -1;
                }
            }
            return num;
        }
		
		/// <summary>
		/// Creates a phase under a project or another phase and returns its new object ID. It
		/// returns Guid.Empty only when a requested save fails. The number is the highest Nr among
		/// same-type siblings under this parent plus one: siblings numbered 1 and 3 give 4, and no
		/// siblings give 0 + 1 = 1. The production date is the latest date among all phases of this
		/// type, under any parent, plus one day. When no phase of the type exists, this gives
		/// today.
		/// </summary>
		public Guid AddNewPhase(Guid parentID, string relationName, Guid phaseTypeID, bool bSuccessUpdate, IPhaseCollector collector)
        {
            // An empty parent, an unknown phase type and an unsupported relation name all throw
            // ArgumentNullException.
            if (parentID == Guid.Empty)
            {
                throw new ArgumentNullException("parentID");
            }
            switch (relationName)
            {
                case "Project-Phase":
                case "Phase-Phase":
                    {
                        if (Database.PhaseTypeMediator.GetAttribPhaseType(phaseTypeID) == null)
                        {
                            throw new ArgumentNullException("phaseTypeID");
                        }

                        int maxChildPhaseNr = this.GetMaxChildPhaseNr(parentID, phaseTypeID, relationName);
                        int nr = maxChildPhaseNr + 1;
                        DateTime maxPhaseProductionDate = this.GetMaxPhaseProductionDate(phaseTypeID);
                        DateTime productionDate = maxPhaseProductionDate.AddDays(1.0);
                        Guid guid = Guid.NewGuid();
                        string phaseTypeName = Database.PhaseTypeMediator.GetPhaseTypeName(phaseTypeID);
                        // The display name is the type name, a space, the parent's path number and
                        // nr. For example, a parent path number of "2." and nr 4 give "<type name>
                        // 2.4".
                        string phaseName = Database.PhaseTypeMediator.GetPhaseTypeName(phaseTypeID) + " " + this.GetPhasePathNumber(parentID) + nr;
                        // Rows.Add fills columns in schema order and gives any trailing columns
                        // their default values. Here the new ID comes first, then the object kind.
                        DataSet.Tables["tabObject"].Rows.Add(new object[]
				        {
                            guid,
                            "Phase"
				        });
                        // The parent goes in ObjectID and the new phase in RelationObjectID.
                        // GetPhaseParent and GetPhaseChildren read Phase-Phase relations in this
                        // direction.
                        DataSet.Tables["tabRelation"].Rows.Add(new object[]
				        {
					        Guid.NewGuid(),
					        parentID,
					        guid,
					        relationName
				        });
                        // In ReadOnly mode the row gets only its ID, object and name. Otherwise
                        // two columns are set to DBNull, and the next two get the current user's
                        // object ID and the current app ID.
                        if (ReadOnly)
                        {
                            DataSet.Tables["tabAttribGeneral"].Rows.Add(new object[]
				            {
					            Guid.NewGuid(),
					            guid,
					            phaseTypeName
				            });
                        }
                        else
                        {
                            DataSet.Tables["tabAttribGeneral"].Rows.Add(new object[]
				            {
					            Guid.NewGuid(),
					            guid,
					            phaseTypeName,
					            DBNull.Value,
					            DBNull.Value,
					            this.Session.CurrentUser.ObjectID,
					            this.Session.CurrentAppID
				            });
                        }
                        // The same productionDate fills three consecutive date columns. Nr sits
                        // where GetMaxChildPhaseNr and GetInt32_Phase later read it.
                        DataSet.Tables["tabAttribPhase"].Rows.Add(new object[]
				        {
					        Guid.NewGuid(),
					        guid,
					        nr,
					        productionDate,
					        productionDate,
					        productionDate,
					        phaseTypeID
				        });
                        // Without bSuccessUpdate the rows stay pending in DataSet. No save,
                        // locking, collector call or event happens, but the returned ID already
                        // refers to the in-memory rows.
                        if (bSuccessUpdate)
                        {
                            // UpdateAll returns -1 on failure, after RejectChanges has already
                            // removed the rows added above. A result of 0 is also treated as
                            // failure.
                            if (this.UpdateAll() <= 0)
                            {
                                return Guid.Empty;
                            }
                            // Added before the collector call, so IsPhaseLocked is asked after the
                            // new ID is already in lockedPhases.
                            this.lockedPhases.Add(guid);
                            this.lockedObjects.Add(guid);
                            if (collector != null)
                            {
                                collector.AddPhase(guid, phaseName, productionDate, this.IsPhaseLocked(guid));
                            }
                            // Only for this one fixed phase type, and only when the phase sits
                            // directly under a project. The phase then gets a contract rule, and
                            // the planning levels under the parent are tagged as well.
                            if (phaseTypeID == new Guid("BD5CA90E-CD2E-4CC7-99A4-A99F4962FB5A") && relationName == "Project-Phase")
                            {
                                var rule = new CAttribContractRule(Database, guid);
                                rule.Update();
                                AddLevelsContractRuleAttribute(parentID, guid);
                            }
                            this.RaiseElementProgressChangedEvent();
                        }
                        return guid;
                    }
                default:
                    // A null relationName also reaches this default branch, because a switch on a
                    // null string matches no case label.
                    throw new ArgumentNullException("relationName");
            }
        }
        /// <summary>
        /// Walks the navigator children of parentID depth first. Each Teilbild or Topology child
        /// gets a planning-level contract rule for the phase, saved at once, and is then searched
        /// in turn. Children of any other type are neither tagged nor searched further.
        /// </summary>
        private void AddLevelsContractRuleAttribute(Guid parentID, Guid phaseID)
        {
            PLADbHelper dbHelper = new PLADbHelper(Database);
            CNavigator3DSet children = new CNavigator3DSet(Database, parentID);
            for (int i = 0; i < children.Count; ++i)
            {
                Guid childID;
                string childName;
                string topologyPath;
                int subsetPartyNr;
                object PartyNrIndexed;
                Guid containerID;
                // Only childID is used; the other out values are read and ignored.
                children.ReadElementAt(i, out childID, out childName, out topologyPath, out subsetPartyNr, out PartyNrIndexed, out containerID);
                if (childID == Guid.Empty)
                {
                    continue;
                }
                var type = dbHelper.ElementObjectType(childID);
                if ((type == ElementTypes.Teilbild) || (type == ElementTypes.Topology))
                {
                    var rule = new CAttribPlanningLevelContractRule(Database, childID, phaseID);
                    rule.Update();
                    AddLevelsContractRuleAttribute(childID, phaseID);
                }
            }
        }

        /// <summary>
        /// Adds a pending phase element linking an element to a phase with a given progress, and
        /// returns the new element-link object ID. Nothing is written to the database until one of
        /// the Update methods runs.
        /// </summary>
        private Guid AddNewPhaseElement(Guid phaseID, Guid elementID, int progress, IDropInDataExchange elementInfoProvider)
        {
            // Progress must be at least 1. Any failed check throws ArgumentNullException without a
            // parameter name, even when the problem is the progress value.
            if (phaseID == Guid.Empty || elementID == Guid.Empty || progress < 1)
            {
                throw new ArgumentNullException();
            }
            Guid guid = Guid.NewGuid();
            DataSet.Tables["tabObject"].Rows.Add(new object[]
			{
				guid,
				"PhaseElement"
			});
            // Unlike Phase-Phase, the new phase element is the ObjectID here and the phase is the
            // RelationObjectID. FillElementColors joins the two PhaseElement relations on this
            // shared ObjectID.
            DataSet.Tables["tabRelation"].Rows.Add(new object[]
			{
				Guid.NewGuid(),
				guid,
				phaseID,
				"PhaseElement-Phase"
			});
            DataSet.Tables["tabRelation"].Rows.Add(new object[]
			{
				Guid.NewGuid(),
				guid,
				elementID,
				"PhaseElement-Element"
			});
            DataSet.Tables["tabAttribGeneral"].Rows.Add(new object[]
			{
				Guid.NewGuid(),
				guid
			});
            DataSet.Tables["tabAttribPhaseElement"].Rows.Add(new object[]
			{
				Guid.NewGuid(),
				guid,
				progress
			});
            RecordElement(elementID, elementInfoProvider);
            return guid;
        }

        /// <summary>
        /// Highest Nr among all phases of the type in DataSet, across every parent, or 0 when there
        /// are none. Example: phases of the type numbered 2 and 5 give 5.
        /// </summary>
        private int GetMaxPhaseNr(Guid phaseTypeID)
        {
            int result;
            var enumableItems = DataSet.Tables["tabAttribPhase"].AsEnumerable().
                                Where< DataRow >(delegate(DataRow phase){ return phase.Field< Guid >("PhaseTypeID") == phaseTypeID; }).
                                Select(phase => new { Nr = phase.Field< int >("Nr") });
            if (enumableItems.Count() > 0) 
            {
                result = enumableItems.Max(w => w.Nr);
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Joins each relation to the phase it points at (RelationObjectID to ObjectID) and keeps
        /// matches with this name, parent and type. Example: children numbered 1 and 3 give 3.
        /// FirstOrDefault gives 0 when there is no match, so the first child becomes number 1.
        /// </summary>
        private int GetMaxChildPhaseNr(Guid parentID, Guid phaseTypeID, string relationName)
        {
            var numbers = DataSet.Tables["tabRelation"].AsEnumerable().
                    Join(DataSet.Tables["tabAttribPhase"].AsEnumerable(),
                        relations => relations.Field<Guid>("RelationObjectID"),
                        phases => phases.Field<Guid>("ObjectID"),
                        (relations, phases) => new { relations, phases }).
                    Where(pair => pair.relations.Field<string>("RelationName") == relationName &&
                                pair.relations.Field<Guid>("ObjectID") == parentID &&
                                pair.phases.Field<Guid>("PhaseTypeID") == phaseTypeID).
                    OrderByDescending(pair => pair.phases.Field<int>("Nr")).
                    Select(pair => pair.phases.Field<int>("Nr"));
            return numbers.FirstOrDefault();
        }
        /// <summary>
        /// Returns the distinct IDs of phases that hang directly under phaseID through Phase-Phase
        /// relations and have a tabAttribPhase row. It returns an empty list when there are none.
        /// Project-Phase children are not included.
        /// </summary>
        public List<Guid> GetPhaseChildren(Guid phaseID)
        {
            List<Guid> list = new List<Guid>();
            var GetPhaseChildren = DataSet.Tables["tabRelation"].AsEnumerable().Join(DataSet.Tables["tabAttribPhase"].AsEnumerable(), relations => relations.Field<Guid>("RelationObjectID"), phase => phase.Field<Guid>("ObjectID"), (relations, phase) => new
            {
                relations = relations,
                phase = phase
            }).Where(pair => (pair.relations.Field<string>("RelationName") == "Phase-Phase" && pair.relations.Field<Guid>("ObjectID") == phaseID)).Select(pair => new
            {
                PhaseID = pair.phase.Field<Guid>("ObjectID")
            });
            if (GetPhaseChildren.Count() > 0)
            {
                // Distinct on the anonymous type compares by the PhaseID value, so a child reached
                // through duplicate joins appears once.
                var Distinct = GetPhaseChildren.Select(item => new
                {
                    PhaseID = item.PhaseID
                }).Distinct();
                foreach (var item in Distinct)
                {
                    list.Add(item.PhaseID);
                }
            }
            return list;
        }
        /// <summary>
        /// Latest ProductionDate among phases of the type. With no such phase it returns yesterday,
        /// so AddNewPhase's one-day step lands on today.
        /// </summary>
        private DateTime GetMaxPhaseProductionDate(Guid phaseTypeID)
        {
            DateTime result;
            var enumableItems = DataSet.Tables["tabAttribPhase"].AsEnumerable().
                                Where<DataRow>(delegate(DataRow phase) { return phase.Field<Guid>("PhaseTypeID") == phaseTypeID; }).
                                Select(phase => new { ProductionDate = phase.Field<DateTime>("ProductionDate") });
            if (enumableItems.Count() > 0) 
            {
                result = enumableItems.Max(w => w.ProductionDate);
            }
            else
            {
                result = DateTime.Today.AddDays(-1.0);
            }
            return result;
        }
        /// <summary>
        /// Climbs through GetPhaseParent and inserts each ID at the front. The list therefore runs
        /// from the top Phase-Phase ancestor down to phaseID itself: for C under B under A, the
        /// result is [A, B, C]. Guid.Empty gives an empty list.
        /// </summary>
        public List<Guid> GetPhasePath(Guid phaseID)
        {
            Guid currentID;
            List<Guid> list = new List<Guid>();
            for (currentID = phaseID; currentID != Guid.Empty; currentID = this.GetPhaseParent(currentID))
            {
                list.Insert(0, currentID);
            }
            return list;
        }
        /// <summary>
        /// Builds a dotted number from the Nr of the phase and each Phase-Phase ancestor, with a
        /// trailing dot, or returns the empty string. Example: Nr 4 under Nr 2 under Nr 1 gives
        /// "1.2.4.". Numbers are added only when IsPhaseElement holds for phaseID. When it does
        /// not, the loop still climbs to the top, but the result stays empty.
        /// </summary>
        public string GetPhasePathNumber(Guid phaseID)
        {
            string text = string.Empty;
            Guid parentID = this.GetPhaseParent(phaseID);
            int num = 0;
            if (this.IsPhaseElement(phaseID))
            {
                num = this.GetInt32_Phase(phaseID, "Nr");
                text = num.ToString();
            }
            while (parentID != Guid.Empty)
            {
                if (this.IsPhaseElement(phaseID))
                {
                    num = this.GetInt32_Phase(parentID, "Nr");
                    text = num + "." + text;
                }
                parentID = this.GetPhaseParent(parentID);
            }
            // The dot is added only to a non-empty result, so a caller can append the next number
            // directly.
            if (text.CompareTo(string.Empty) != 0)
            {
                text += ".";
            }
            return text;
        }
        /// <summary>
        /// Each phase may have at most one Phase-Phase parent. A top-level phase, for example one
        /// linked to a project through Project-Phase, gives Guid.Empty, and a second parent throws.
        /// </summary>
        public Guid GetPhaseParent(Guid phaseID)
        {
            var source = DataSet.Tables["tabRelation"].AsEnumerable().Where(relation => relation.Field<Guid>("RelationObjectID") == phaseID && relation.Field<string>("RelationName") == "Phase-Phase").Select(relation => new
            {
                ParentID = relation.Field<Guid>("ObjectID")
            });
            switch (source.Count())
            {
                case 0:
                    return Guid.Empty;
                case 1:
                    return source.First().ParentID;
                default:
                    throw new InvalidOperationException("More parents!");
            }
        }
        
        /// <summary>
        /// The cache is keyed by phase type and default colour. Either one changing causes a
        /// rebuild, so calls that alternate between two phase types rebuild it every time. An
        /// object without an entry gives false and Color.Empty.
        /// </summary>
        public bool TryGetElementColor(Guid objectID, Guid phaseTypeID, Color defaultPhaseElementColor, out Color color)
        {
            if (this.ColorCollection != null)
            {
                if (this.ColorCollection.PhaseTypeID != phaseTypeID)
                {
                    this.ColorCollection = null;
                }
                else if (this.ColorCollection.DefaultColor != defaultPhaseElementColor)
                {
                    this.ColorCollection = null;
                }
            }
            if (this.ColorCollection == null)
            {
                this.FillElementColors(phaseTypeID, defaultPhaseElementColor);
            }
            if (this.ColorCollection != null && this.ColorCollection.TryGetColor(objectID, out color))
            {
                return true;
            }
            else
            {
                color = Color.Empty;
                return false;
            }
        }
        /// <summary>
        /// Self-joins tabRelation on ObjectID to pair the two relations of one phase element. It
        /// then keeps pairs where the first is PhaseElement-Element and the second
        /// PhaseElement-Phase, and where the phase is of the given type. Each match holds the
        /// phase's stored ARGB colour, or the default when that column is null, along with the
        /// element's progress, the phase ID and the element ID. OrderByColor is a deferred query,
        /// so each Count and each per-phase Where runs the joins again over the current tables.
        /// </summary>
        private void FillElementColors(Guid phaseTypeID, Color defaultPhaseElementColor)
        {
            var OrderByColor = this.DataSet.Tables["tabRelation"].AsEnumerable().
                                Join(DataSet.Tables["tabRelation"].AsEnumerable(),
                                    relations => relations.Field<Guid>("ObjectID"),
                                    relations2 => relations2.Field<Guid>("ObjectID"),
                                    (relations, relations2) => new { relations = relations, relations2 = relations2 }). // Hook Link, PPElement
                                Join(DataSet.Tables["tabAttribPhase"].AsEnumerable(),
                                    link => link.relations2.Field<Guid>("RelationObjectID"),
                                    phase => phase.Field<Guid>("ObjectID"),
                                    (link, phase) => new { link = link, phase = phase }). // Hook Phase
                                Join(DataSet.Tables["tabAttribPhaseElement"].AsEnumerable(),
                                    phaseLink => phaseLink.link.relations2.Field<Guid>("ObjectID"),
                                    phaseElement => phaseElement.Field<Guid>("ObjectID"),
                                    (phaseLink, phaseElement) => new { phaseLink = phaseLink, phaseElement = phaseElement }). // Hook PhaseElement
                                Where(row => row.phaseLink.link.relations.Field<string>("RelationName") == "PhaseElement-Element" &&
                                           row.phaseLink.link.relations2.Field<string>("RelationName") == "PhaseElement-Phase" &&
                                           row.phaseLink.phase.Field<Guid>("PhaseTypeID") == phaseTypeID).
                                Select(row => new
                                {
                                    Color = CDbTools.IsNull(row.phaseLink.phase["Color"]) ? defaultPhaseElementColor : Color.FromArgb(row.phaseLink.phase.Field<int>("Color")),
                                    Progress = row.phaseElement.Field<int>("Progress"),
                                    PhaseID = row.phaseLink.phase.Field<Guid>("ObjectID"),
                                    ElementID = row.phaseLink.link.relations.Field<Guid>("RelationObjectID")
                                });
            // Set even when there are no matches. An empty cache still counts as built, so
            // TryGetElementColor does not rebuild it until the key changes or a save clears it.
            this.ColorCollection = new ElementColorCollection(phaseTypeID, defaultPhaseElementColor, OrderByColor.Count());
            List<Guid> list = null;
           
            if (OrderByColor.Count() > 0)
            {
                var Distinct = OrderByColor.Select(item => new { PhaseID = item.PhaseID }).Distinct();
                list = new List<Guid>(Distinct.Count());
                foreach (var item in Distinct)
                {
                    list.Add(item.PhaseID);
                }
            }
            if (list != null && list.Count > 0)
            {
                foreach (Guid phaseID in list)
                {
                    // Within each phase, elements go to AddColor in ascending Progress order. An
                    // element linked to several phases of this type can be passed to AddColor more
                    // than once.
                    var phaseItems = OrderByColor.Where(item => item.PhaseID == phaseID).OrderBy(item => item.Progress);
                    foreach (var item in phaseItems)
                    {
                        this.ColorCollection.AddColor(item.ElementID, item.Color);
                    }
                }
            }
        }
    }
}
