/*
 * Checks data rules of the logistics database layer against a fresh database from NewDatabase. The
 * tests cover the default-column filter, copy-name numbering in the mediator, values kept by new
 * attribute rows, the text form of a line address, and two hyperlinks on one object.
 */
using System;
using System.Data;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbCore;
using Xunit;
using static Dormebex.Tests.DbCoreTests;

namespace Dormebex.Tests
{
    public class DbCoreAttribTests
    {
        // Every data source of the program loads its view in its constructor; this one only holds the column table given.
        class ColumnsOnlyDataSource : BaseObjectDataSource
        {
            public ColumnsOnlyDataSource(DataSet columns) : base(NewDatabase(), "") { DataSet = columns; }
            public override string ViewName => "viewTest";
            /// <summary>
            /// Members this test never needs throw, so any unexpected call fails loudly instead of
            /// returning made-up data.
            /// </summary>
            public override DataTable SelectDistinct(string column, string criterion, string sort) => throw new NotSupportedException();
            public override int SelectCount(string criterion) => throw new NotSupportedException();
            public override DataRow[] GetRows(string filter) => throw new NotSupportedException();
            public override void ReloadData() => throw new NotSupportedException();
        }

        [Fact]
        public void The_default_columns_are_those_marked_true_or_nonzero()
        {
            // The table takes the base class's columns-table name, so GetDefaultColumns finds it
            // inside the DataSet.
            var columns = new DataTable(BaseObjectDataSource.TABLE_COLUMNS);
            columns.Columns.Add("Name", typeof(string));
            columns.Columns.Add("Browsable", typeof(string));
            columns.Columns.Add("IsDefault", typeof(string));
            // "true" and "1" mark a default column, while "false" and "0" (the next rows) do not;
            // Browsable is left null.
            columns.Rows.Add("Name", null, "true");
            columns.Rows.Add("Weight", null, "1");
            columns.Rows.Add("Length", null, "false");
            columns.Rows.Add("Width", null, "0");
            var dataSet = new DataSet();
            dataSet.Tables.Add(columns);

            Assert.Equal(new[] { "Name", "Weight" }, new ColumnsOnlyDataSource(dataSet).GetDefaultColumns().Select(row => (string)row["Name"]));
        }

        [Fact]
        public void The_next_copy_name_counts_only_numbers_in_parentheses()
        {
            var database = NewDatabase();
            var mediator = new BaseObjectMediator(database);
            // "Line (draft)" and "Line (" hold no number, so only 2 and 1 count. "Line (1)" comes
            // last, so the result follows the highest number, not the last added.
            foreach (string name in new[] { "Line (2)", "Line (draft)", "Line (", "Line (1)" })
                mediator.AddBaseObject(Guid.NewGuid(), new CDbTableEx(database, Guid.NewGuid()) { Name = name });

            Assert.Equal("Line (3)", mediator.SetNextNameNr("Line"));
        }

        [Fact]
        public void New_planning_rows_keep_the_values_given_to_them()
        {
            var database = NewDatabase();
            var planningDate = new DateTime(2026, 3, 2);
            Assert.Equal(planningDate, new CAttribPlanningUnitElement(database, Guid.NewGuid(), planningDate).PlanningDate);

            var unit = new CAttribPlanningUnit(database, Guid.NewGuid()) { Revision = 4 };
            Assert.Equal(4, unit.Revision);
            // The insert command carries a @Revision parameter for the value set above.
            Assert.Contains("@Revision", unit.GetInsertCmdForAdapter().CommandText);
        }

        [Fact]
        public void A_line_address_typed_as_text_is_stored_in_its_four_bytes()
        {
            var line = new CAttribFileExportLineAttributes(NewDatabase(), Guid.NewGuid());
            line.IPAddress_2 = "192.168.10.20";

            Assert.Equal("192.168.10.20", line.IPAddress_2);
            // The text setter splits the dotted address into bytes; IPAddress24 reads back the
            // last one, 20.
            Assert.Equal((byte)20, line.IPAddress24);
        }

        [Fact]
        public void Two_hyperlinks_of_one_object_are_separate_rows_with_their_own_names()
        {
            var database = NewDatabase();
            Guid objectID = Guid.NewGuid();
            var manual = new CAttribHyperLink(database, objectID) { Name = "Manual" };
            var drawing = new CAttribHyperLink(database, objectID) { Name = "Drawing" };

            Assert.Equal("Manual", manual.Name);
            // Both rows share one object ID yet keep their own names and are not equal under ==.
            Assert.False(manual == drawing);
        }
    }
}
