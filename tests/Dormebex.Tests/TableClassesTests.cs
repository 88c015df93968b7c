/*
 * Checks the SQL that table classes prepare, without a server. ClosedDatabase leaves Connect and
 * Disconnect empty, so every statement is traced and then fails. Trace points the static
 * TIMStackFrame.WriteLogFile at a memory stream, runs the job expecting an exception, and returns
 * the captured text, which each test then searches for the expected statement.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using Dormebex.Talrinix.Logistics.DbCore;
using Xunit;

namespace Dormebex.Tests
{
    public class TableClassesTests
    {
        // No server here: the connection stays closed, so each statement is written to the SQL trace and then refused.
        class ClosedDatabase : CDatabase
        {
            public ClosedDatabase() : base(new CDbSession("127.0.0.1", "TIM", true), "127.0.0.1", "TIM") { }
            public override void Connect() { }
            public override void Disconnect() { }
        }

        // Runs the job and hands back the SQL trace it wrote.
        static string Trace(Action job)
        {
            var log = new MemoryStream();
            // WriteLogFile is static, so the trace of every statement run in the meantime goes to
            // this stream.
            TIMStackFrame.WriteLogFile = new StreamWriter(log);
            try
            {
                Assert.ThrowsAny<Exception>(job);
            }
            finally
            {
                // Reset in finally, so later code no longer writes into this stream, even when the
                // expected exception never came.
                TIMStackFrame.WriteLogFile = null;
            }
            return Encoding.UTF8.GetString(log.ToArray());
        }

        [Fact]
        public void Line_attributes_added_since_loading_are_inserted_on_save()
        {
            var database = new ClosedDatabase();
            var table = new DataTable("tabAttribFileExportLineAttributes");
            table.Columns.Add("AttribFileExportLineAttributesID", typeof(Guid));
            table.Columns.Add("ObjectID", typeof(Guid));
            table.Columns.Add("PouredJoints", typeof(int));
            foreach (string part in new[] { "11", "12", "13", "14", "21", "22", "23", "24", "31", "32", "33", "34" })
                table.Columns.Add("IPAddress" + part, typeof(byte));
            table.Columns.Add("Revision", typeof(int));
            var set = new CAttribFileExportLineAttributesSet(database);
            set.DataSet.Tables.Add(table);
            // As the data export does when the object has no line attributes yet.
            set.InsertUpdateDataRow(new CAttribFileExportLineAttributes(database, Guid.NewGuid()));

            // The statement is checked on the second line of the trace.
            Assert.StartsWith("INSERT INTO tabAttribFileExportLineAttributes", Trace(() => set.Update(false)).Split('\n')[1]);
        }

        [Fact]
        public void A_catalogue_line_is_inserted_into_its_table()
        {
            var line = new CCatDormerio(new ClosedDatabase(), Guid.NewGuid()) { Name = "Line 1" };

            Assert.StartsWith("INSERT INTO tabCatDormerioLine", Trace(line.Update).Split('\n')[1]);
        }

        [Fact]
        public void A_calendar_is_read_by_its_ObjectID()
        {
            var calendar = new CViewCalendar(new ClosedDatabase(), Guid.NewGuid());

            // The read is expected to select by ObjectID through a parameter, not through a
            // literal value.
            Assert.Contains("SELECT * FROM viewCalendar WHERE (ObjectID=@ObjectID)", Trace(calendar.Populate));
        }
    }
}
