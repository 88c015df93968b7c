/*
 * Drives the map database editor's main window inside the test process. Start builds the window
 * from parsed command-line arguments, shows it and pumps messages, and Click fires a menu item by
 * its text and pumps again. Some tests create or resave a database and open the file again in a
 * new window to check what was written. Others filter and edit a database that TeklaDb writes with
 * the mapping library. Each test closes its windows at its end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NordeVanMapDbEditor;
using NordeVanMapDbEditor.data;
using WELBENEX.Mapping;
using Xunit;

namespace Links.Tests.MapEditor
{
    /// <summary>
    /// The map editor's main window, created as its Main creates it: from the command line.
    /// </summary>
    [Collection("WinForms")]
    public class MapEditorTests
    {
        private static string TempFile()
        {
            // A new path under the temp folder on each call; the file is not created here.
            return Path.Combine(Path.GetTempPath(), "mapdb-" + Guid.NewGuid().ToString("N") + ".xml");
        }

        private static NordeVanMapDbEditorDlg Start(params string[] _args)
        {
            // The arguments go through CommandLineParser as the editor's Main does, and its
            // fileList is what the window opens.
            NordeVanMapDbEditorDlg dlg = new NordeVanMapDbEditorDlg(new CommandLineParser(_args).fileList);
            dlg.Show();
            // Processes the shown window's pending messages before the test uses it.
            Application.DoEvents();
            return dlg;
        }

        private static void Click(Form _form, string _menuItem)
        {
            // Looks only one level below each top-level menu; Single throws unless exactly one
            // item has that text, "&" included.
            ToolStripMenuItem item = _form.MainMenuStrip.Items.Cast<ToolStripMenuItem>()
                .SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(m => m.Text == _menuItem);
            item.PerformClick();
            Application.DoEvents();
        }

        /// <summary>A Tekla map database with three sections and one material, written by the library.</summary>
        private static string TeklaDb()
        {
            TeklaMapParser parser = new TeklaMapParser();
            parser.writeMapDbDetails(new MapDbDetail(1, "Tekla map", 1, MappingDbType.USER, "Tekla Structures", 1.0, 1.0));
            List<CrossSectionMapImpl> sections = new List<CrossSectionMapImpl>();
            foreach (string name in new[] { "HEA200", "HEA300", "IPE(200)" })
            {
                TeklaCrossSection css = new TeklaCrossSection();
                css.teklaName = name;
                // The section name drops the brackets, so "IPE(200)" maps to "IPE200".
                css.esaSectionName = name.Replace("(", "").Replace(")", "");
                css.esaCatalogId = "EP_CssLib.EP_ProfLib_Rolled.1";
                // Ids 0, 1 and 2 in list order.
                css.id = (uint)sections.Count;
                sections.Add(css);
            }
            parser.writeMtrlContainer(new List<MaterialMapImpl> { new TeklaMaterialMap { teklaName = "S235JR", esaMaterial = "S 235" } });
            parser.writeCssContainer(sections);
            string file = TempFile();
            // The parser's XML document is saved to a new temp file, and its path is returned.
            parser.document.Save(file);
            return file;
        }

        [Theory]
        [InlineData("Tekla Structures")]
        [InlineData("SDNF")]
        [InlineData("ETABS")]
        public void NewDatabaseIsSavedAndOpensAgain(string _application)
        {
            string file = TempFile();
            NordeVanMapDbEditorDlg dlg = Start();
            // The returned document is the one saveDocumentAs fills; its fileName is checked after
            // saving.
            MapDbDocument doc = dlg.newDocument(_application);
            CrossSectionMapImpl css = dlg.addCrossSection();
            css.esaSectionName = "HEB300";
            MaterialMapImpl material = dlg.addMaterial();
            // Null is handled here; the "ETABS" case is then expected to read back no materials.
            if (material != null)
            {
                material.esaMaterial = "S 355";
            }
            Assert.True(dlg.saveDocumentAs(file));
            Assert.Equal(file, doc.fileName);
            // Saved again in place through the menu, after a second section was added.
            dlg.addCrossSection().esaSectionName = "IPE300";
            // The menu save writes to the fileName that saveDocumentAs set, so the reopened file
            // should hold both sections.
            Click(dlg, "&Save");
            dlg.Close();

            // The path is quoted as on a command line, for CommandLineParser to read as one file.
            NordeVanMapDbEditorDlg reopened = Start("\"" + file + "\"");
            MapDbDocument read = reopened.activeDocument;
            Assert.Equal(_application, read.dbDetail.application);
            Assert.Equal(new[] { "HEB300", "IPE300" }, read.getCrossSections().Select(c => c.esaSectionName));
            // The editor adds no material to an ETABS database.
            Assert.Equal(_application == "ETABS" ? new string[0] : new[] { "S 355" }, read.getMaterials().Select(m => m.esaMaterial));
            // Two sections are expected in the list that belongs to the database's application.
            Assert.Equal(2, _application == "Tekla Structures" ? read.teklaCrossSections.Count
                : _application == "SDNF" ? read.sdnfCrossSections.Count : read.etabsCrossSections.Count);
            reopened.Close();
        }

        [Fact]
        public void EtabsMasterMaterialMapKeepsItsMaterialsAndTypeWhenSaved()
        {
            string file = TempFile();
            // The same materials file the CyvaLia runs use, turned into a master database by
            // editing its dbType attribute.
            File.WriteAllText(file, File.ReadAllText(HostRun.Data("materials.xml")).Replace("dbType=\"user\"", "dbType=\"master\""));
            NordeVanMapDbEditorDlg dlg = Start("\"" + file + "\"");
            Click(dlg, "&Save");
            dlg.Close();

            NordeVanMapDbEditorDlg reopened = Start("\"" + file + "\"");
            Assert.Equal(MappingDbType.MASTER, reopened.activeDocument.dbDetail.type);
            Assert.Equal(new[] { "S 355", "C30/37" }, reopened.activeDocument.getMaterials().Select(m => m.esaMaterial));
            reopened.Close();
        }

        [Fact]
        public void FilterByPatternAndByExactValue()
        {
            NordeVanMapDbEditorDlg dlg = Start(TeklaDb());
            MapDbDocument doc = dlg.activeDocument;

            // The last argument false matches by pattern and true by exact value; the filter
            // narrows the document's own lists.
            dlg.setFilter("teklaName", "HEA*", false);
            Assert.Equal(new[] { "HEA200", "HEA300" }, doc.teklaCrossSections.Select(c => c.teklaName));
            // The pattern's brackets are taken literally.
            dlg.setFilter("teklaName", "IPE(2*", false);
            Assert.Equal("IPE(200)", Assert.Single(doc.teklaCrossSections).teklaName);
            // Exact match: no name equals "HEA2", so nothing is left.
            dlg.setFilter("teklaName", "HEA2", true);
            Assert.Empty(doc.teklaCrossSections);
            dlg.setFilter("teklaName", "HEA200", true);
            Assert.Equal("HEA200", Assert.Single(doc.teklaCrossSections).teklaName);
            // Materials have no such property and drop out; an empty value shows all again.
            Assert.Empty(doc.teklaMaterials);
            dlg.setFilter("teklaName", "", false);
            Assert.Equal(3, doc.teklaCrossSections.Count);
            Assert.Single(doc.teklaMaterials);
            dlg.Close();
        }

        [Fact]
        public void MaterialsAndCrossSectionsAreAddedAndDeleted()
        {
            string file = TeklaDb();
            NordeVanMapDbEditorDlg dlg = Start(file);
            MapDbDocument doc = dlg.activeDocument;

            // TeklaDb starts with one material and three sections, and each menu click adds one
            // more.
            Click(dlg, "Add &material");
            Click(dlg, "Add &cross-section");
            Assert.Equal(2, doc.getMaterials().Count);
            Assert.Equal(4, doc.getCrossSections().Count);
            Assert.Equal(4, doc.teklaCrossSections.Count);

            // With false the sections grid is shown, and with true the materials grid, as the
            // deletes that follow show.
            dlg.showList("Tekla Structures", false);
            DataGridView grid = dlg.visibleGrid();
            grid.CurrentCell = grid.Rows[0].Cells[0];
            Click(dlg, "&Delete selected");
            // The first row, HEA200, is gone; the added section has no teklaName and stays last.
            Assert.Equal(new[] { "HEA300", "IPE(200)", null }, doc.getCrossSections().Select(c => (c as TeklaCrossSection).teklaName));

            dlg.showList("Tekla Structures", true);
            grid = dlg.visibleGrid();
            grid.CurrentCell = grid.Rows[0].Cells[0];
            Click(dlg, "&Delete selected");
            // Deleting the first materials row leaves one of the two.
            Assert.Single(doc.getMaterials());
            Assert.Single(doc.teklaMaterials);
            dlg.Close();
        }
    }
}
