using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using Dormebex.Talrinix.Logistics.DbCore;
using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.StatusManagement;
using Xunit;

namespace Dormebex.Tests
{
    public class DbCoreTests
    {
        [Fact]
        public void Safe_conversions_read_DBNull_as_empty_values_and_convert_typed_ones()
        {
            // DBNull maps to each type's empty value: null for string and binary, an empty string
            // from the Empty variant, Guid.Empty, 0 and DateTime.MinValue; a null boolean reads as
            // false.
            Assert.True(CDbTools.IsNull(DBNull.Value));
            Assert.Null(CDbTools.GetSafeString(DBNull.Value));
            Assert.Equal(string.Empty, CDbTools.GetSafeStringEmpty(DBNull.Value));
            Assert.Equal(Guid.Empty, CDbTools.GetSafeGuid(DBNull.Value));
            Assert.Equal(0, CDbTools.GetSafeInt(DBNull.Value));
            Assert.Equal(DateTime.MinValue, CDbTools.GetSafeDateTime(DBNull.Value));
            Assert.Null(CDbTools.GetSafeBinary(DBNull.Value));
            Assert.False(CDbTools.GetSafeBoolean(null));

            var id = Guid.NewGuid();
            // Typed values are converted across types: a Guid from its string, a long 7 to int, 3
            // to short, a short 2 to byte and 1 to true.
            Assert.Equal(id, CDbTools.GetSafeGuid(id.ToString()));
            Assert.Equal(id, ((object)id).GetSafeGuid());
            Assert.Equal(7, CDbTools.GetSafeInt(7L));
            Assert.Equal((short)3, CDbTools.GetSafeShort(3));
            Assert.Equal((byte)2, CDbTools.GetSafeByte((short)2));
            // 2.5f is exactly representable, so the widened double equals 2.5 with no tolerance.
            Assert.Equal(2.5, ((object)2.5f).GetSafeDouble());
            Assert.True(CDbTools.GetSafeBoolean(1));
            Assert.Equal("12", CDbTools.GetSafeStringEmpty(12));
        }

        [Fact]
        public void An_attribute_row_is_read_from_a_DataTable_and_its_adapter_commands_take_parameters()
        {
            var database = NewDatabase();
            var table = new DataTable("tabAttribDoubleAttrib");
            table.Columns.Add("AttribDoubleAttribID", typeof(Guid));
            table.Columns.Add("ObjectID", typeof(Guid));
            table.Columns.Add("Value", typeof(double));
            table.Columns.Add("FreeAttribID", typeof(Guid));
            table.Columns.Add("Revision", typeof(int));
            table.Columns.Add("Unmapped", typeof(string));
            Guid objectID = Guid.NewGuid(), freeAttribID = Guid.NewGuid();
            // Revision holds DBNull and Unmapped has no member in the attribute class, so the row
            // covers both the null path and the skipped-column path.
            table.Rows.Add(Guid.NewGuid(), objectID, 2.75, freeAttribID, DBNull.Value, "ignored");

            var attrib = new CAttribDoubleAttrib(database, table.Rows[0], true);

            Assert.Equal(objectID, attrib.ObjectID);
            Assert.Equal(freeAttribID, attrib.FreeAttribID);
            Assert.Equal(2.75, attrib.Value);
            Assert.True(attrib.GetAttrib("Revision").IsNull);
            // Loading from the row does not mark the object as changed.
            Assert.False(attrib.IsChanged);

            var insert = (SqlCommand)attrib.GetInsertCmdForAdapter();
            // Every mapped column (in the table's own order) is a parameter bound to its source column; "Unmapped" is not.
            Assert.StartsWith("INSERT INTO tabAttribDoubleAttrib WITH (ROWLOCK) ", insert.CommandText);
            // Six columns minus Unmapped gives 5 parameters.
            Assert.Equal(5, insert.Parameters.Count);
            foreach (string column in new[] { "AttribDoubleAttribID", "ObjectID", "Value", "FreeAttribID", "Revision" })
                Assert.Contains("@" + column, insert.CommandText);
            Assert.DoesNotContain("Unmapped", insert.CommandText);
            Assert.Equal("Value", insert.Parameters["@Value"].SourceColumn);
            // A double column maps to SqlDbType.Float, SQL Server's eight-byte floating type.
            Assert.Equal(SqlDbType.Float, insert.Parameters["@Value"].SqlDbType);

            // Key columns (ObjectID, FreeAttribID) go into the WHERE clause with their original row values.
            var update = (SqlCommand)attrib.GetUpdateCmdForAdapter();
            Assert.StartsWith("UPDATE tabAttribDoubleAttrib WITH (ROWLOCK) SET ", update.CommandText);
            Assert.Contains("Value=@Value", update.CommandText);
            Assert.Contains("ObjectID=@Original_ObjectID", update.CommandText);
            Assert.Contains("FreeAttribID=@Original_FreeAttribID", update.CommandText);
            // WHERE parameters read the row's Original version and SET parameters read its Current
            // one, so an adapter update finds the row by the key values it was loaded with, even
            // after those keys are edited.
            Assert.Equal(DataRowVersion.Original, update.Parameters["@Original_ObjectID"].SourceVersion);
            Assert.Equal(DataRowVersion.Current, update.Parameters["@Value"].SourceVersion);
        }

        // A database object for a server that is not there: nothing here connects unless a test asks it to.
        internal static CDatabase NewDatabase() => new CDatabase(new CDbSession("127.0.0.1", "TIM", true), "127.0.0.1", "TIM");

        static State NewState(Guid id) => new State { _stateID = id };

        [Fact]
        public void A_status_change_is_allowed_only_to_a_state_that_holds_all_conditions_of_the_element()
        {
            // The manager is built with null, and its States, ConditionsTable, ElementStatuses and
            // ElementConditions are filled by hand.
            var manager = new CommunicationStateManager(null);
            Guid produced = Guid.NewGuid(), delivered = Guid.NewGuid(), element = Guid.NewGuid();
            Guid concreted = Guid.NewGuid(), loaded = Guid.NewGuid();
            State stateProduced = NewState(produced), stateDelivered = NewState(delivered);
            manager.States.Add(stateProduced);
            manager.States.Add(stateDelivered);
            manager.ConditionsTable[stateProduced] = new List<Guid> { concreted };
            manager.ConditionsTable[stateDelivered] = new List<Guid> { concreted, loaded };
            manager.ElementStatuses[element] = stateProduced;
            manager.ElementConditions[element] = new List<Guid> { concreted, loaded };

            // Delivered requires concreted and loaded, and the element has both, so the change is
            // allowed.
            Assert.True(manager.StatusChangeAllowed(element, delivered));
            // Produced lists only concreted, which leaves out the element's loaded condition, and
            // it is also the element's current state; the change is refused.
            Assert.False(manager.StatusChangeAllowed(element, produced));
            Assert.False(manager.StatusChangeAllowed(element, Guid.NewGuid()));
        }

        [Fact]
        public void Machine_files_are_merged_in_the_order_of_their_X_offsets()
        {
            // A folder named with a fresh GUID in "N" form keeps runs apart; the finally block
            // removes it with its contents.
            string folder = Path.Combine(Path.GetTempPath(), "uni600-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string first = Path.Combine(folder, "a.uni"), second = Path.Combine(folder, "b.uni"), output = Path.Combine(folder, "out.uni");
                File.WriteAllLines(first, new[] { "HEADER A", "SLABDATE A" });
                File.WriteAllLines(second, new[] { "HEADER B" });
                using (var merge = new CUni600(Encoding.Default))
                {
                    Assert.Equal(0, merge.AddInFileName(first, 2400.0, 0.0));
                    // b.uni is added second but has the smaller X offset, 1200 against 2400, so
                    // its lines come first in the output.
                    Assert.Equal(0, merge.AddInFileName(second, 1200.0, 0.0));
                    Assert.True(merge.CreateOutFile(output));
                }

                Assert.Equal(new[] { "HEADER B", "HEADER A", "SLABDATE A" }, File.ReadAllLines(output));
                Assert.False(File.Exists(first));
                // Creating the output file deletes both input files.
                Assert.False(File.Exists(second));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
