/*
 * Drives the CyvaLia program end to end through HostRun. Each test writes a model into a new
 * folder, runs one action and checks the dialogs recorded and the files written. "-poirot" is
 * expected to import without dialogs, and "-import" goes through the import, material and report
 * dialogs. "-export" needs an earlier import's exchange file, renamed by HostFile, plus a cfg.xml
 * naming the section map. Round-trip checks read exchange files into a ProjectInfo through
 * ExportMgr. Other tests cover pound-force conversion, an unconvertible section, the size-limit
 * prompt and an unknown action.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Links.Tests.Tekla;
using WELBENEX.Export;
using WELBENEX.Geometry;
using WELBENEX.Mapping;
using WELBENEX.Structure;
using WELBENEX.Structure.Loads;
using Xunit;

namespace Links.Tests
{
    /// <summary>
    /// Sharing the "WinForms" collection keeps these tests from running alongside the map editor
    /// tests.
    /// </summary>
    [Collection("WinForms")]
    public class CyvaLiaTests
    {
        /// <summary>
        /// Namespace of the exchange file's XML elements; Names matches "obj" elements in it.
        /// </summary>
        private static readonly XNamespace Ns = "http://www.tortetra.cz";

        private static string Model()
        {
            // Every test starts from the frame.e2k data file and edits it as text where it needs
            // another model.
            return File.ReadAllText(HostRun.Data("frame.e2k"));
        }

        private static string[] Names(string _folder)
        {
            XDocument doc = XDocument.Load(Path.Combine(_folder, "CyvaLia.import.xml"));
            // Gives the "nm" attribute of every obj element, or an empty string for objects
            // without one.
            return doc.Descendants(Ns + "obj").Select(o => (string)o.Attribute("nm") ?? "").ToArray();
        }

        /// <summary>
        /// Turns the import's exchange file into the file the application writes back
        /// (CyvaLia.export.xml): with its material table.
        /// </summary>
        private static void HostFile(string _folder)
        {
            // The .def companion is copied beside the new file before one material map, "S 235"
            // with catalog id 1, is added to it.
            string file = Path.Combine(_folder, "CyvaLia.export.xml");
            File.Copy(Path.Combine(_folder, "CyvaLia.import.xml.def"), file + ".def");
            File.Copy(Path.Combine(_folder, "CyvaLia.import.xml"), file);
            HostExchangeFile.AddMaterials(file, new MaterialMapImpl[] { new EtabsMaterialMap { esaMaterial = "S 235", esaCatalogId = 1 } });
        }

        [Fact]
        public void PoirotImportWritesTheExchangeFileWithoutDialogs()
        {
            string folder = HostRun.Folder(Model());

            string[] seen = HostRun.Start("-poirot", folder);

            Assert.Empty(seen);
            string[] names = Names(folder);
            // Six names of two characters starting with "B" are expected: the frame's beams.
            Assert.Equal(6, names.Count(n => n.StartsWith("B") && n.Length == 2));
            Assert.Contains("COL", names);
            Assert.Contains("GIRDER", names);
            Assert.Contains("S0", names);
            Assert.Contains("DEAD", names);
            Assert.Contains("LIVE", names);
            Assert.Contains("COMB1", names);
        }

        [Fact]
        public void ImportThroughDialogsMapsMaterialsAndShowsTheReport()
        {
            string folder = HostRun.Folder(Model());

            string[] seen = HostRun.Start("-import", folder);

            // Entries of seen follow the order in which the DialogDriver answered the dialogs.
            Assert.Equal("ImportDlg: Link tests (ETABS ver.9.7.4)", seen[0]);
            // The material dialog is recorded once no entry is left to map, listing the mapped
            // names in order.
            Assert.Equal("MaterialSelectEqDlg: S 355, C30/37", seen[1]);
            Assert.StartsWith("ReportDlg: ", seen[2]);
            Assert.Contains("INFO : Imported beams <6>.", seen[2]);
            string xml = File.ReadAllText(Path.Combine(folder, "CyvaLia.import.xml"));
            Assert.Contains("n=\"S 355\"", xml);
        }
    
        [Fact]
        public void ExportWritesTheExchangeFileAsAnEtabsModel()
        {
            // The exchange file comes from the import of the frame without its slab.
            string frame = string.Join("\n", Model().Split('\n').Where(l => !l.TrimStart().StartsWith("AREA")));
            string folder = HostRun.Folder(frame, "sections.xml");
            HostRun.Start("-poirot", folder);
            HostFile(folder);
            // HostRun passes cfg.xml as the program's third argument; its CssMap entry points at
            // the copied sections.xml.
            File.WriteAllText(Path.Combine(folder, "cfg.xml"),
                "<Configuration><MappingInfo><CssMap file=\"" + Path.Combine(folder, "sections.xml") + "\"/></MappingInfo></Configuration>");

            string[] seen = HostRun.Start("-export", folder);

            Assert.StartsWith("ExportDlg", seen[0]);
            Assert.StartsWith("ReportDlg: INFO : Export from JalvaVex to ETABS", seen[1]);
            string etabs = File.ReadAllText(Path.Combine(folder, "model.e2k"));
            Assert.Contains("FRAMESECTION  \"COL\"  MATERIAL \"S235\"  SHAPE \"I/Wide Flange\"", etabs);
            Assert.Contains("LOADCASE  \"LIVE\"", etabs);
            Assert.Equal(6, etabs.Split('\n').Count(l => l.TrimStart().StartsWith("LINEASSIGN")));
        }
    
        /// <summary>The project of an import's exchange file, read with the material table the host adds.</summary>
        private static ProjectInfo Imported(string _folder)
        {
            // Each call copies into its own GUID-named subfolder, so a second read in one test
            // does not overwrite the first copy.
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(_folder, Guid.NewGuid().ToString("N"))).FullName, "CyvaLia.import.xml");
            File.Copy(Path.Combine(_folder, "CyvaLia.import.xml.def"), file + ".def");
            File.Copy(Path.Combine(_folder, "CyvaLia.import.xml"), file);
            HostExchangeFile.AddMaterials(file, new MaterialMapImpl[] { new EtabsMaterialMap { esaMaterial = "S 235", esaCatalogId = 1 } });
            ProjectInfo project = null;
            // importFromXml fills the project through the ref parameter, starting from null.
            ExportMgr.importFromXml(ref project, file);
            return project;
        }

        private static string[] Releases(ProjectInfo _project)
        {
            // A release is its position and six freedom types joined by spaces; hinges failing
            // isValid are left out.
            return _project.hinges.Where(h => h.isValid()).Select(h => string.Join(" ", h.position, h.uXType, h.uYType, h.uZType, h.fiXType, h.fiYType, h.fiZType)).ToArray();
        }

        [Fact]
        public void ExportIsReadBackWithItsReleasesMaterialsLoadsAndCaseTypes()
        {
            // Adds release "M2J M3J" to beam B1 and a WIND load case after LIVE, so the round trip
            // has a hinge and a third case to carry.
            string model = Model()
                .Replace("LINEASSIGN  \"B1\"  \"STORY1\"  SECTION \"GIRDER\"", "LINEASSIGN  \"B1\"  \"STORY1\"  SECTION \"GIRDER\"  RELEASE \"M2J M3J\"")
                .Replace("  LOADCASE \"LIVE\"  TYPE  \"LIVE\"  SELFWEIGHT  0", "  LOADCASE \"LIVE\"  TYPE  \"LIVE\"  SELFWEIGHT  0\r\n  LOADCASE \"WIND\"  TYPE  \"WIND\"  SELFWEIGHT  0");
            string folder = HostRun.Folder(model, "sections.xml");
            HostRun.Start("-poirot", folder);
            ProjectInfo imported = Imported(folder);
            HostFile(folder);
            File.WriteAllText(Path.Combine(folder, "cfg.xml"),
                "<Configuration><MappingInfo><CssMap file=\"" + Path.Combine(folder, "sections.xml") + "\"/></MappingInfo></Configuration>");

            HostRun.Start("-export", folder);
            string etabs = File.ReadAllText(Path.Combine(folder, "model.e2k"));
            // The export overwrote model.e2k, so this import reads the exported model back.
            HostRun.Start("-poirot", folder);
            ProjectInfo back = Imported(folder);

            // Every newline in the exported file must belong to a "\r\n" pair.
            Assert.DoesNotContain("\n", etabs.Replace("\r\n", ""));
            Assert.Contains("MATERIAL  \"S235\" M 7850 W 76982.2025 TYPE ISOTROPIC  E 210000000000 ", etabs);
            Assert.Contains("FY 235000000 FU 360000000", etabs);
            // The single release is expected as one valid hinge, and it must come back unchanged
            // after export and import.
            Assert.Equal(new[] { "End Fixed Fixed Fixed Fixed Rigid Rigid" }, Releases(imported));
            Assert.Equal(Releases(imported), Releases(back));
            Assert.Equal(new[] { "DEAD Permanent SelfWeight", "LIVE Variable Standard", "WIND Variable Standard" },
                back.loadCases.Select(c => string.Join(" ", c.name, c.type, c.loadType)));
            // The third case, WIND, comes back with medium duration.
            Assert.Equal(LoadDuration.Medium, back.loadCases[2].duration);
            SurfaceForceSurface load = Assert.Single(back.loadSFS);
            Assert.Equal(Direction.Z, load.direction);
            Assert.Equal(Assert.Single(imported.loadSFS).force, load.force, 6);
            // The surface load keeps its value to six decimals across export and import, along Z
            // with a negative force.
            Assert.True(load.force < 0);
        }

        [Fact]
        public void PoundForceIsConvertedToNewtons()
        {
            // 1000 lbf × 4.4482216 N/lbf = 4448.2216 N, compared to three decimals.
            Assert.Equal(4448.2216, CyvaLia.UnitCoversion.toTortetraUnitForce(1000, CyvaLia.UnitCoversion.UnitForceType.libra), 3);
        }

        [Fact]
        public void UnreadableSectionIsReportedAndReplaced()
        {
            // Gives the GIRDER section a shape the importer is expected to fail to convert.
            string folder = HostRun.Folder(Model().Replace("SHAPE \"I/Wide Flange\"  D 0.45", "SHAPE \"Castellated\"  D 0.45"));

            string[] seen = HostRun.Start("-import", folder);

            Assert.Contains("WARNING : Profile <GIRDER> referenced in <{1}> couldn't be converted.", seen.Last());
            // The section still reaches the exchange file under its own name.
            Assert.Contains("GIRDER", Names(folder));
        }

        [Fact]
        public void OversizedModelAsksBeforeImporting()
        {
            string[] lines = Model().Split('\n');
            // Adds points P0 to P2001 and 2001 beams, each linking point i to point i + 1 and
            // assigned GIRDER. Each generated line ends in '\r' to match the split lines.
            var points = Enumerable.Range(0, 2002).Select(i => string.Format("  POINT \"P{0}\"  {0}  0\r", i));
            var beams = Enumerable.Range(0, 2001).Select(i => string.Format("  LINE  \"L{0}\"  BEAM  \"P{0}\"  \"P{1}\"  0\r", i, i + 1));
            var assigns = Enumerable.Range(0, 2001).Select(i => string.Format("  LINEASSIGN  \"L{0}\"  \"STORY1\"  SECTION \"GIRDER\"\r", i));
            // Each generated block goes right after its section's header line; every other line is
            // kept as it is.
            string model = string.Join("\n", lines.SelectMany(l =>
                l.StartsWith("$ POINT COORDINATES") ? new[] { l }.Concat(points)
                : l.StartsWith("$ LINE CONNECTIVITIES") ? new[] { l }.Concat(beams)
                : l.StartsWith("$ LINE ASSIGNS") ? new[] { l }.Concat(assigns)
                : new[] { l }));
            string folder = HostRun.Folder(model);

            // "Abort" makes the driver press SkipBtn on the limit dialog.
            string[] seen = HostRun.Start("-import", folder, "Abort");

            // The limit prompt is the third dialog recorded, and after Abort no generated beam
            // reaches the exchange file.
            Assert.Equal("ImportLimitErrorDlg", seen[2]);
            Assert.DoesNotContain("L0", Names(folder));
        }
    
        [Fact]
        public void UnknownActionShowsTheStartErrorDialog()
        {
            // "-convert" is not one of the handled actions; the error dialog falls to the driver's
            // default case, which records its class name and title.
            string[] seen = HostRun.Start("-convert", HostRun.Folder(Model()));

            Assert.Equal(new[] { "ErrorMessageDlg: CyvaLia - Error" }, seen);
        }
    }
}
