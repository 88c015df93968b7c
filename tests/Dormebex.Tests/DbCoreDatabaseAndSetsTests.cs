/*
 * Tests CDatabase, CDbAttrib, CDbSerialize and the project and view sets, using the database
 * object from DbCoreTests.NewDatabase. Two tests let a call against the absent server fail and
 * then check that the database name is "TIM" again. The other tests build DataTable rows by hand
 * and check equality, hashing and value reading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Dormebex.Talrinix.Logistics.DbCore;
using Microsoft.Win32;
using Xunit;
using static Dormebex.Tests.DbCoreTests;

namespace Dormebex.Tests
{
    public class DbCoreDatabaseAndSetsTests
    {
        [Fact]
        public void A_failed_database_creation_points_the_database_back_at_its_own_name()
        {
            var database = NewDatabase();
            database.TimeOut = 1;
            string script = Path.GetTempFileName();
            // A FileStream key with a Path value exists under the current user's hive only during
            // the call; the finally block removes it and the temp script.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("FileStream"))
                key.SetValue("Path", Path.GetTempPath());
            try
            {
                Assert.ThrowsAny<Exception>(() => database.RepairCreateDatabase("TIM_Plant2", script));
                // The call is given TIM_Plant2, yet after its exception DatabaseName must read
                // "TIM" again.
                Assert.Equal("TIM", database.DatabaseName);
            }
            finally
            {
                // With false, DeleteSubKeyTree does not throw if the key is already gone.
                Registry.CurrentUser.DeleteSubKeyTree("FileStream", false);
                File.Delete(script);
            }
        }

        [Fact]
        public void An_attribute_compares_with_null_and_an_empty_binary_prints_as_null()
        {
            var picture = new CDbAttrib("Picture", SqlDbType.Binary);
            CDbAttrib none = null;

            // Comparing with null answers false and true rather than throwing.
            Assert.False(picture == none);
            Assert.True(picture != none);
            Assert.True(none == null);
            // A Binary attribute without a value prints as null.
            Assert.Null(picture.ToString());
        }

        [Fact]
        public void A_serializer_over_stored_bytes_hands_back_a_copy_of_them()
        {
            var stored = new CDbSerialize();
            stored.Write(2.5);
            stored.Write(7);
            byte[] bytes = stored.GetBuffer();

            // The bytes of a double followed by an int come back unchanged through the byte-array
            // constructor.
            Assert.Equal(bytes, new CDbSerialize(bytes, false).GetBuffer());
        }

        [Fact]
        public void A_set_skips_an_object_whose_key_values_equal_a_row_it_holds()
        {
            var database = NewDatabase();
            var table = new DataTable("viewProject");
            table.Columns.Add("ObjectID", typeof(Guid));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Description", typeof(string));
            table.Columns.Add("Revision", typeof(int));
            table.Rows.Add(Guid.NewGuid(), "Hall 4", "precast hall", 2);

            var set = new CProjectSet(database);
            set.Add(table.Rows[0]);
            // This CProject wraps the row added just before, so its key values match and the
            // viewProject table keeps one row.
            set.Add(new CProject(database, table.Rows[0], true));

            Assert.Equal(1, set.DataSet.Tables["viewProject"].Rows.Count);
        }

        [Fact]
        public void Rows_with_the_same_ObjectID_hash_alike_so_a_set_keeps_one()
        {
            var database = NewDatabase();
            Guid id = Guid.NewGuid();

            // Each pair shares one ObjectID, and a count of 1 shows that Equals and GetHashCode
            // agree for all four types.
            Assert.Equal(1, new HashSet<CProject> { new CProject(database, id), new CProject(database, id) }.Count);
            Assert.Equal(1, new HashSet<CViewDrawingFileset> { new CViewDrawingFileset(database, id), new CViewDrawingFileset(database, id) }.Count);
            Assert.Equal(1, new HashSet<CViewPrecastElement> { new CViewPrecastElement(database, id), new CViewPrecastElement(database, id) }.Count);
            Assert.Equal(1, new HashSet<CViewState> { new CViewState(database, id), new CViewState(database, id) }.Count);
        }

        [Fact]
        public void Closing_the_last_connections_points_the_database_back_at_its_own_name()
        {
            var database = NewDatabase();
            database.TimeOut = 1;

            Assert.False(CStoredProcedures.CloseLastConnections(database, "planner"));
            // The failed call must still leave the name at "TIM".
            Assert.Equal("TIM", database.DatabaseName);
        }

        [Fact]
        public void A_template_hierarchy_element_reads_its_relation_object_name_as_text()
        {
            var table = new DataTable("viewMaterialElement");
            table.Columns.Add("RelationID", typeof(Guid));
            table.Columns.Add("RelationObjectName", typeof(string));
            table.Rows.Add(Guid.NewGuid(), "Wall");
            table.Rows.Add(Guid.NewGuid(), DBNull.Value);

            var named = new CViewTemplateHierarchyElement(NewDatabase(), table.Rows[0], true);
            var unnamed = new CViewTemplateHierarchyElement(NewDatabase(), table.Rows[1], true);

            Assert.Equal("Wall", named.GetAttrib("RelationObjectName").Value);
            // DBNull comes back through the property as an empty string, not null.
            Assert.Equal(string.Empty, unnamed.RelationObjectName);
        }
    }
}
