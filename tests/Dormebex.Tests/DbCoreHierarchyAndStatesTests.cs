/*
 * Checks DbCore data sets, element-type names, state actions and locking without a SQL server.
 * Most tests build a database with a null Session, add DataTables to the data set's DataSet by
 * hand, and then call the method under test on those rows. The Table helper creates a named table
 * with Guid columns, so each test adds only the extra columns it needs. The last two tests cover
 * the undo of conditions when an action's callback refuses it, and the restoring of the session's
 * application id after a lock that cannot reach a server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbCore;
using Dormebex.Talrinix.Logistics.DbCore.DataSets;
using Dormebex.Talrinix.Logistics.Locking;
using Dormebex.Talrinix.StatusManagement;
using Microsoft.SqlServer.Types;
using Xunit;
using static Dormebex.Tests.DbCoreTests;

namespace Dormebex.Tests
{
    public class DbCoreHierarchyAndStatesTests
    {
        // No SQL server here: a data set built on a database without a session loads nothing, and the tables are filled by hand.
        static CDatabase OfflineDatabase()
        {
            var database = NewDatabase();
            database.Session = null;
            return database;
        }

        /// <summary>
        /// Adds the table to the given DataSet, with one Guid column for each name passed. A second
        /// table with the same name in one DataSet throws, so each test adds each table only once.
        /// </summary>
        static DataTable Table(DataSet dataSet, string name, params string[] guidColumns)
        {
            var table = dataSet.Tables.Add(name);
            foreach (string column in guidColumns)
                table.Columns.Add(column, typeof(Guid));
            return table;
        }

        [Fact]
        public void Element_type_names_get_the_dotted_hierarchy_prefix_and_the_root_none()
        {
            Guid root = Guid.NewGuid(), wall = Guid.NewGuid();
            var types = new Dictionary<Guid, CAttribType>
            {
                [root] = new CAttribType { Type_Id = SqlHierarchyId.Parse("/"), Topology_Id = SqlHierarchyId.Parse("/") },
                [wall] = new CAttribType { Type_Id = SqlHierarchyId.Parse("/2/5/"), Topology_Id = SqlHierarchyId.Parse("/100/3/") },
            };
            var names = new Dictionary<Guid, string> { [root] = "Element", [wall] = "Wall" };
            var mediator = new ElementTypeMediator(types, new Dictionary<Guid, CAttribFormat>(), names);

            // The root's id "/" has no levels, so the name comes back with no prefix, whether the
            // hierarchy id or the topology id is used.
            Assert.Equal("Element", mediator.GetElementTypeNameWithHierarchy(root));
            Assert.Equal("Element", mediator.GetElementTypeNameWithTopology(root));
            // The levels of "/2/5/" are joined with dots in front of the name, which gives "2.5
            // Wall". The topology call below does the same with "/100/3/".
            Assert.Equal("2.5 Wall", mediator.GetElementTypeNameWithHierarchy(wall));
            Assert.Equal("100.3 Wall", mediator.GetElementTypeNameWithTopology(wall));
        }

        [Fact]
        public void Resetting_powercons_passes_over_hierarchy_rows_without_a_drawing()
        {
            var munitec = new MunitecDataSet(OfflineDatabase(), Guid.NewGuid(), true);
            var hierarchy = Table(munitec.DataSet, "MunitecHierarchy", "ObjectID", "DrawingID", "ElementID");
            var general = Table(munitec.DataSet, "tabAttribGeneral", "ObjectID");
            general.Columns.Add("Name", typeof(string));
            Guid drawing = Guid.NewGuid(), element = Guid.NewGuid(), powercon = Guid.NewGuid(), loose = Guid.NewGuid();
            // The drawing row has no parent, the element and the powercon hang under the drawing,
            // and the powercon also names the element. The loose row has neither a drawing nor an
            // element.
            hierarchy.Rows.Add(drawing, DBNull.Value, DBNull.Value);
            hierarchy.Rows.Add(element, drawing, DBNull.Value);
            hierarchy.Rows.Add(powercon, drawing, element);
            hierarchy.Rows.Add(loose, DBNull.Value, DBNull.Value);
            general.Rows.Add(powercon, "POWERCON_D");
            // Committing here means that HasChanges afterwards shows only what the reset itself
            // changed.
            munitec.DataSet.AcceptChanges();

            // The loose id passed in has no drawing, and the reset has to step over it.
            munitec.ResetPowercons(new List<Guid> { element, loose });

            // Only the one row named POWERCON_D is counted, and no row is left modified.
            Assert.Equal(1, munitec.CountOfPowercons);
            Assert.False(munitec.DataSet.HasChanges());
        }

        [Fact]
        public void Topology_rows_are_only_those_under_the_requested_parents()
        {
            var topology = new TopologyDataSource(OfflineDatabase(), null, "", null);
            var objects = Table(topology.DataSet, BaseObjectDataSource.TABLE_OBJECTS, "ObjectID");
            Guid parentA = Guid.NewGuid(), parentB = Guid.NewGuid(), shared = Guid.NewGuid(), single = Guid.NewGuid(), other = Guid.NewGuid();
            foreach (Guid id in new[] { shared, single, other })
                objects.Rows.Add(id);
            // Without the hierarchy table nothing lies under any parent.
            Assert.Empty(topology.GetRows(parentA.ToString()));

            // The shared object sits under both parents, and single sits under A only.
            var hierarchy = Table(topology.DataSet, "Hierarchy", "ObjectID", "ParentID");
            hierarchy.Rows.Add(shared, parentA);
            hierarchy.Rows.Add(shared, parentB);
            hierarchy.Rows.Add(single, parentA);

            // Three hierarchy matches for three objects, but only two distinct objects lie under A or B.
            var ids = topology.GetRows(parentA + " " + parentB).Where(r => r != null).Select(r => (Guid)r["ObjectID"]).ToList();

            // Each object appears once, in the order of the objects table, even though shared
            // matches two hierarchy rows. Null entries were filtered out before this comparison.
            Assert.Equal(new[] { shared, single }, ids);
        }

        [Fact]
        public void Elements_without_a_state_are_not_counted_for_a_state()
        {
            var statuses = new ElementStatusDataSet(false, OfflineDatabase(), 0);
            var states = Table(statuses.DataSet, "tabAttribElementState", "ObjectID", "State");
            Guid produced = Guid.NewGuid();
            states.Rows.Add(Guid.NewGuid(), produced);
            // A row whose State is DBNull matches no state id, so only the two produced rows are
            // counted.
            states.Rows.Add(Guid.NewGuid(), DBNull.Value);
            states.Rows.Add(Guid.NewGuid(), produced);

            Assert.Equal(2, statuses.GetElementsCount(produced));
        }

        [Fact]
        public void The_elements_of_phase_elements_leave_out_their_phases()
        {
            var assembler = new AssemblerDataSet(OfflineDatabase(), Guid.Empty);
            var relations = Table(assembler.DataSet, "tabRelation", "RelationID", "ObjectID", "RelationObjectID");
            relations.Columns.Add("RelationName", typeof(string));
            Guid phase = Guid.NewGuid(), phaseElement = Guid.NewGuid(), element = Guid.NewGuid();
            // The phase element is linked to a phase and to an element. Only the relation named
            // "PhaseElement-Element" should reach the result.
            relations.Rows.Add(Guid.NewGuid(), phaseElement, phase, "PhaseElement-Phase");
            relations.Rows.Add(Guid.NewGuid(), phaseElement, element, "PhaseElement-Element");
            var elementIDs = new List<Guid>();

            // The ids are appended to the list the caller passes in rather than returned.
            assembler.GetPhaseElementsElementIDs(new List<Guid> { phaseElement }, elementIDs);

            Assert.Equal(new[] { element }, elementIDs);
        }

        // The conditions are written to the database elsewhere; here they stay in memory.
        class OfflineStateManager : CommunicationStateManager
        {
            /// <summary>
            /// A null base argument leaves the manager without a database. The empty override below
            /// keeps SaveElementConditions from writing anywhere.
            /// </summary>
            public OfflineStateManager() : base(null) { }
            public override void SaveElementConditions(Guid elementID) { }
        }

        [Fact]
        public void An_action_refused_by_its_callback_takes_back_the_conditions_it_set()
        {
            var manager = new OfflineStateManager();
            Guid element = Guid.NewGuid(), produce = Guid.NewGuid(), produced = Guid.NewGuid();
            // "Produce" needs the element not yet produced, sets "produced", and its reverse resets it.
            manager.ActionsTable[produce] = new[] { new List<Guid>(), new List<Guid> { produced } };
            manager.ActionsConditions[produce] = new[] { new List<Guid> { produced }, new List<Guid>(), new List<Guid>(), new List<Guid> { produced }, new List<Guid>() };
            manager.ElementConditions[element] = new List<Guid>();
            var action = new ActionBase(element, produce, manager);
            // A callback that returns false refuses the action after its conditions have been set.
            action.ActionCallback += (context, args) => false;

            // DoAction reports false, the produced condition is removed again, and the action can
            // be tried once more.
            Assert.False(action.DoAction());
            Assert.Empty(manager.ElementConditions[element]);
            Assert.True(action.ActionPossible());
        }

        [Fact]
        public void A_failed_lock_gives_the_session_its_own_application_back()
        {
            var session = new CDbSession("127.0.0.1", "TIM", true);
            // A one-second TimeOut makes the failing connection to the loopback address come back
            // quickly.
            session.Database = new CDatabase(session, "127.0.0.1", "TIM") { TimeOut = 1 };
            session.CurrentUser = new CUser(session.Database, Guid.NewGuid());
            Guid ownApp = Guid.NewGuid();
            session.CurrentAppID = ownApp;

            // No server answers, so the lock fails.
            Assert.ThrowsAny<Exception>(() => PPLockHelper.LockObjectWithChilds(session, Guid.NewGuid(), Guid.NewGuid()));

            // The lock helper changes CurrentAppID while it works, and the test expects the id to
            // be put back even though the lock threw.
            Assert.Equal(ownApp, session.CurrentAppID);
        }
    }
}
