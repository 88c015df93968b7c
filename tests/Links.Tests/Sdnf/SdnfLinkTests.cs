/*
 * Drives the SDNF link end to end the way its host does. Each test writes map files and a
 * configuration into a fresh temporary folder. It then starts the program's Main through
 * reflection on its own STA thread and inspects what the run left behind. Imports are checked in
 * the exchange XML written under the fixed import name, and exports line by line in the SDNF text.
 * The helpers Objects, Values and Value read that XML by table class name and by the p0, p1 …
 * columns of each object. RunMain returns null when no window opened, so a passing run asserts
 * null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using ObvoVo;
using WELBENEX.Export;
using WELBENEX.Geometry;
using WELBENEX.Mapping;
using WELBENEX.Structure;
using Links.Tests.Tekla;
using Xunit;

namespace Links.Tests.Sdnf
{
    /// <summary>
    /// The SDNF link run as the host runs it: ObvoVo.Main with -import|-export|-poirot, the source,
    /// the configuration file and the temporary folder.
    /// </summary>
    [Collection("WinForms")]
    public class SdnfLinkTests
    {
        /// <summary>
        /// Every element of the exchange XML is in this namespace, so each element lookup below has
        /// to qualify its name with it.
        /// </summary>
        private static readonly XNamespace Ns = "http://www.tortetra.cz";

        /// <summary>
        /// Three linear members and one plate in millimetres. The member ends give three distinct
        /// points: (0,0,0), (0,0,4000) and (6000,0,4000). The plate corners repeat two of these and
        /// add (6000,3000,4000) and (0,3000,4000), which gives the five nodes the import test
        /// expects.
        /// </summary>
        private const string SDNF = @"Packet 00: Title Packet
""Steel Works"" ""Hall"" ""Frame A"" ""EC3""
""2026-12-13"" ""10:00:00"" 1 ""Millimeters""
Packet 10: Linear Members
3 0 0 0
1 5 ""New"" ""Column"" ""Steel"" ""C1"" ""A36""
""W12X26"" 90 0 0
0 0 0 0 0 4000
0 0 0 0
2 8 ""New"" ""Beam"" ""Steel"" ""B1"" ""A36""
""W12X26"" 0 0 0
0 0 4000, 6000 0 4000
0 -150 0 -150
3 5 ""New"" ""Brace"" ""Steel"" ""BR1"" ""A36""
""L4X4X1/2"" 0 0 0
0 0 0 6000 0 4000
0 0 0 0
Packet 20: Plates
1 0 0 0
1 ""New"" ""Plate"" ""PL1"" ""A36"" 20 4
0 0 4000 6000 0 4000 6000 3000 4000 0 3000 4000
";

        private static string TempDir()
        {
            // A GUID-named folder per test keeps apart the fixed import and export file names of
            // different runs.
            string dir = Path.Combine(Path.GetTempPath(), "sdnf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>The SDNF maps: W12X26 is HEB 300, A36 is S 235 of the application's library.</summary>
        private static string WriteConfig(string _dir)
        {
            // Only W12X26 gets a section entry; L4X4X1/2 has none, which is what lets the import
            // test see the default rectangle.
            SdnfMapParser css = new SdnfMapParser();
            css.writeMapDbDetails(new MapDbDetail(1, "SDNF sections", 1, MappingDbType.USER, "SDNF", 1.0, 1.0));
            SdnfCrossSection heb = new SdnfCrossSection();
            heb.sdnfName = "W12X26";
            heb.esaSectionName = "HEB300";
            heb.esaCatalogId = "EP_CssLib.EP_ProfLib_Rolled.1";
            heb.esaCatalogItem = 1;
            css.writeCssContainer(new List<CrossSectionMapImpl> { heb });
            css.document.Save(Path.Combine(_dir, "SdnfCss.xml"));

            SdnfMapParser mtrl = new SdnfMapParser();
            mtrl.writeMapDbDetails(new MapDbDetail(2, "SDNF materials", 1, MappingDbType.USER, "SDNF", 1.0, 1.0));
            SdnfMaterialMap s235 = new SdnfMaterialMap("A36");
            s235.esaMaterial = "S 235";
            mtrl.writeMtrlContainer(new List<MaterialMapImpl> { s235 });
            mtrl.document.Save(Path.Combine(_dir, "SdnfMaterial.xml"));

            // The configuration names both map files by absolute path; the tests pass the returned
            // path to Main as the third argument.
            string cfg = Path.Combine(_dir, "ObvoVo.cfg.xml");
            File.WriteAllText(cfg, "<Configuration><MappingInfo><CssMap file=\"" + Path.Combine(_dir, "SdnfCss.xml") +
                "\"/><MtrlMap file=\"" + Path.Combine(_dir, "SdnfMaterial.xml") + "\"/></MappingInfo><Logger/></Configuration>");
            return cfg;
        }

        /// <summary>
        /// Runs Main on its own STA thread, as the host starts the program. A window that the run
        /// opens (the error message box) is closed and its text returned.
        /// </summary>
        private static string RunMain(params string[] _args)
        {
            // Main is looked up by name on the program type, public or not, so the test calls the
            // same entry point the host starts.
            MethodInfo main = typeof(Translator).Assembly.GetType("ObvoVo.ObvoVo").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            // Main runs on its own thread so that this thread stays free to watch for any window
            // the run opens and to close it; WinForms dialogs need the STA apartment state.
            Thread thread = new Thread(() => main.Invoke(null, new object[] { _args }));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            string shown = null;
            DateTime until = DateTime.Now.AddSeconds(60);
            // Polls every 200 ms until Main returns. Each pass that finds an open form records its
            // title and text and asks the form to close on its own thread. Until it has closed, a
            // later pass can record the same box again with the same text.
            while (!thread.Join(200))
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault();
                if (box != null)
                {
                    // Mono draws the message box text itself and keeps it in this field.
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    // Without the Mono field, the message is rebuilt from the texts of all child
                    // controls, joined by spaces.
                    shown = box.Text + ": " + (text != null ? text.GetValue(box) : string.Join(" ", AllTexts(box)));
                    box.BeginInvoke(new MethodInvoker(box.Close));
                }
                // Fails after 60 seconds, so a run stuck in a dialog or a loop cannot hang the
                // test suite.
                Assert.True(DateTime.Now < until, "the run did not end");
            }
            return shown;
        }

        /// <summary>
        /// Walks the controls depth first, so each child's own text comes before the texts of its
        /// descendants; for a panel holding a label the order is panel, label.
        /// </summary>
        private static IEnumerable<string> AllTexts(Control _control)
        {
            foreach (Control child in _control.Controls)
            {
                yield return child.Text;
                foreach (string text in AllTexts(child))
                {
                    yield return text;
                }
            }
        }

        /// <summary>
        /// Only the application's material name is set; the catalogue id keeps its default value.
        /// </summary>
        private static MaterialMapImpl Material(string _name)
        {
            MaterialMapImpl material = new SdnfMaterialMap();
            material.esaMaterial = _name;
            return material;
        }

        private static string InTemp(string _dir, string _name)
        {
            return Path.Combine(_dir, _name);
        }

        [Fact]
        public void ArgumentsAndConfigurationFileAreRead()
        {
            string dir = TempDir();
            string cfgFile = WriteConfig(dir);

            // The paths are wrapped in quotes as the host passes them, and the asserts expect the
            // parser to strip the quotes.
            CmdParser parser = new CmdParser(new[] { "-poirot", "\"" + Path.Combine(dir, "a.sdnf") + "\"", "\"" + cfgFile + "\"", "\"" + dir + "\"" });
            Assert.True(parser.parse());
            // The -poirot switch counts as an import as well, so IsImport and IsPoirot are both
            // true.
            Assert.True(parser.IsImport);
            Assert.True(parser.IsPoirot);
            Assert.Equal(Path.Combine(dir, "a.sdnf"), parser.srcFileName);
            // The temp folder comes back with a trailing backslash appended.
            Assert.Equal(dir + "\\", parser.tempFolder);
            // An unknown switch makes parse return false, while too few arguments make it throw.
            Assert.False(new CmdParser(new[] { "-update", "a", "b", "c" }).parse());
            Assert.ThrowsAny<Exception>(() => new CmdParser(new[] { "-import", "a" }).parse());

            // Configuration takes the parsed values, and init reads the two map file paths out of
            // the configuration file written above.
            Configuration cfg = new Configuration(parser.IsImport, parser.IsPoirot, parser.srcFileName, parser.cfgFileName, parser.tempFolder);
            cfg.init();
            Assert.Equal(Path.Combine(dir, "SdnfCss.xml"), cfg.configData.cssMapFile);
            Assert.Equal(Path.Combine(dir, "SdnfMaterial.xml"), cfg.configData.mtrlMapFile);

            string saved = Path.Combine(dir, "saved.xml");
            // Saving to a new file and reading it with a second Configuration checks that both map
            // paths survive the write.
            cfg.save(saved);
            Configuration reread = new Configuration(true, false, "x", saved, dir);
            reread.init();
            Assert.Equal(cfg.configData.cssMapFile, reread.configData.cssMapFile);
            Assert.Equal(cfg.configData.mtrlMapFile, reread.configData.mtrlMapFile);
        }

        /// <summary>The objects of one table of the exchange file, by the table's class name.</summary>
        private static XElement[] Objects(XDocument _data, string _table)
        {
            // Matches tables by their t attribute anywhere in the document and returns their obj
            // children in document order; an unknown class name gives an empty array.
            return _data.Descendants(Ns + "table").Where(t => (string)t.Attribute("t") == _table).Elements(Ns + "obj").ToArray();
        }

        private static IEnumerable<string> Values(XElement _obj)
        {
            // Child elements without a v attribute are dropped, so the sequence holds only the
            // written values, in column order.
            return _obj.Elements().Select(e => (string)e.Attribute("v")).Where(v => v != null);
        }

        private static string Value(XElement _obj, int _column)
        {
            // Reads the v attribute of the column element pN; for example, column 4 of a section
            // is element p4.
            return (string)_obj.Element(Ns + ("p" + _column)).Attribute("v");
        }

        [Fact]
        public void ImportWritesTheSdnfModelToTheExchangeXml()
        {
            string dir = TempDir();
            string cfg = WriteConfig(dir);
            string sdnf = Path.Combine(dir, "hall.sdnf");
            File.WriteAllText(sdnf, SDNF);

            Assert.Null(RunMain("-import", sdnf, cfg, dir));

            XDocument data = XDocument.Load(InTemp(dir, Translator.IMPORT_FILE_NAME));
            // Column p0 of the project data object holds the title packet's second quoted string,
            // "Hall".
            Assert.Equal("Hall", Value(Objects(data, "ProjectData.EP_ProjectData.1")[0], 0));
            // Millimetres become metres; shared end points become one node.
            XElement[] nodes = Objects(data, "EP_DSG_Elements.EP_StructNode.1");
            Assert.Equal(5, nodes.Length);
            // The last three values of a node are its coordinates, so the plate corner
            // (6000,3000,4000) mm appears as "6 3 4" in metres.
            Assert.Contains(nodes, n => string.Join(" ", Values(n).Reverse().Take(3).Reverse()) == "6 3 4");
            XElement[] beams = Objects(data, "EP_DSG_Elements.EP_Beam.1");
            // The SDNF labels C1, B1 and BR1 are not kept; the import names the beams B1, B2 and
            // B3 in file order.
            Assert.Equal(new[] { "B1", "B2", "B3" }, beams.Select(b => (string)b.Attribute("nm")));
            // The first typed child of each beam gives its kind: Column, Beam and Brace arrive as
            // column, beam and wall_bracing.
            Assert.Equal(new[] { "column", "beam", "wall_bracing" }, beams.Select(b => b.Elements().Select(e => (string)e.Attribute("t")).First(t => t != null)));
            // The column's rotation of 90 degrees, the beam's offset of -150 mm.
            Assert.Contains(Values(beams[0]), v => v.StartsWith("1.5707963"));
            Assert.Contains("-0.15", Values(beams[1]));
            // The mapped section comes from the library in the mapped material, the unmapped
            // angle is a default rectangle.
            XElement[] sections = Objects(data, "CrossSection.EP_CssGeometry.1");
            XElement heb = sections.Single(c => (string)c.Attribute("nm") == "W12X26");
            Assert.Equal("EP_CssLib.EP_ProfLib_Rolled.1", Value(heb, 2));
            Assert.Contains(heb.Descendants(Ns + "p4"), p => (string)p.Attribute("v") == "HEB300|1");
            // The p1 under the section names its material; the SDNF grade A36 arrives as S 235
            // through the material map.
            Assert.Contains(heb.Descendants(Ns + "p1"), p => (string)p.Attribute("n") == "S 235");
            XElement angle = sections.Single(c => (string)c.Attribute("nm") == "L4X4X1/2");
            Assert.Equal("Rectangle", Value(angle, 4));
            XElement plate = Assert.Single(Objects(data, "EP_DSG_Elements.EP_Plane.1"));
            // The plate is named P1, not PL1, and its column p8 carries the 20 mm thickness as
            // 0.02 m.
            Assert.Equal("P1", (string)plate.Attribute("nm"));
            Assert.Equal("0.02", Value(plate, 8));
        }

        [Fact]
        public void ExportWritesTheExchangeXmlToSdnfThroughTheMaps()
        {
            string dir = TempDir();
            string cfg = WriteConfig(dir);
            // The project uses the application's names, so the export has to turn HEB300 back into
            // W12X26 and S 235 back into A36 through the same maps.
            ProjectInfo project = new ProjectInfo();
            project.project = "Hall";
            MaterialMapImpl steel = new SdnfMaterialMap("A36");
            steel.esaMaterial = "S 235";
            project.mapMaterials.Add(steel);
            CrossSectionMapImpl map = new SdnfCrossSection();
            map.esaSectionName = "HEB300";
            map.esaCatalogId = "EP_CssLib.EP_ProfLib_Rolled.1";
            CrossSection heb = new CrossSection("HEB300", CrossSection.CssGeometryType.Library);
            heb.crossSectionMap = map;
            heb.material = steel;
            project.crossSections.Add(heb);
            Beam beam = project.addBeam(new Beam("B1", new Point(0, 0, 3), new Point(5, 0, 3), Beam.BeamType.beam));
            beam.crossSection = heb;
            // The file is written under the fixed export name in the temp folder, which is where
            // the -export run below expects it.
            HostExchangeFile.Write(project, InTemp(dir, Translator.EXPORT_FILE_NAME));

            string sdnf = Path.Combine(dir, "out.sdnf");
            Assert.Null(RunMain("-export", sdnf, cfg, dir));

            string[] lines = File.ReadAllLines(sdnf);
            Assert.Equal("Packet 00: Title Packet", lines[0]);
            Assert.Contains("\"Hall\"", lines[1]);
            int members = Array.IndexOf(lines, "Packet 10: Linear Members");
            // The first line after the members header carries the member count, here 1.
            Assert.Equal("1 0 0 0", lines[members + 1]);
            Assert.Contains("\"Beam\"", lines[members + 2]);
            Assert.EndsWith("\"A36\"", lines[members + 2]);
            Assert.StartsWith("\"W12X26\"", lines[members + 3]);
            // The end points (0,0,3) and (5,0,3) are written as six numbers on one line.
            Assert.Equal("0 0 3 5 0 3", lines[members + 4]);
        }

        [Fact]
        public void ExportIsReadBackByTheImport()
        {
            string dir = TempDir();
            string cfg = WriteConfig(dir);
            string sdnf = Path.Combine(dir, "hall.sdnf");
            File.WriteAllText(sdnf, SDNF);
            Assert.Null(RunMain("-import", sdnf, cfg, dir));
            // Copying the import's output and its .def to the export name turns the first import's
            // result into the input of the next export.
            string export = InTemp(dir, Translator.EXPORT_FILE_NAME);
            File.Copy(InTemp(dir, Translator.IMPORT_FILE_NAME) + ".def", export + ".def");
            File.Copy(InTemp(dir, Translator.IMPORT_FILE_NAME), export);
            // AddMaterials adds a material table only if the file has none; this one carries S 235
            // and A36.
            HostExchangeFile.AddMaterials(export, new[] { Material("S 235"), Material("A36") });
            // This file is loaded now because the second import below writes to the same file name
            // and replaces it.
            XDocument first = XDocument.Load(InTemp(dir, Translator.IMPORT_FILE_NAME));

            string back = Path.Combine(dir, "back.sdnf");
            Assert.Null(RunMain("-export", back, cfg, dir));
            Assert.Null(RunMain("-import", back, cfg, dir));

            XDocument again = XDocument.Load(InTemp(dir, Translator.IMPORT_FILE_NAME));
            foreach (string table in new[] { "EP_DSG_Elements.EP_StructNode.1", "EP_DSG_Elements.EP_Beam.1", "EP_DSG_Elements.EP_Plane.1" })
            {
                // Nodes, beams and plates must come back with the same values in the same order
                // after the export and the re-import.
                Assert.Equal(Objects(first, table).Select(o => string.Join(" ", Values(o))), Objects(again, table).Select(o => string.Join(" ", Values(o))));
            }
        }

        [Fact]
        public void PoirotImportsWithoutAnyDialog()
        {
            string dir = TempDir();
            string sdnf = Path.Combine(dir, "hall.sdnf");
            File.WriteAllText(sdnf, SDNF);

            // No configuration file and no maps beside the program: every section and grade is
            // unmapped, and the unattended run still ends without a window.
            Assert.Null(RunMain("-poirot", sdnf, Path.Combine(dir, "none.xml"), dir));

            XDocument data = XDocument.Load(InTemp(dir, Translator.IMPORT_FILE_NAME));
            Assert.Equal(3, Objects(data, "EP_DSG_Elements.EP_Beam.1").Length);
            XElement[] sections = Objects(data, "CrossSection.EP_CssGeometry.1");
            // With no maps, every section is a rectangle and keeps the SDNF grade A36 as its
            // material name.
            Assert.All(sections, c => Assert.Equal("Rectangle", Value(c, 4)));
            Assert.All(sections, c => Assert.Contains(c.Descendants(Ns + "p1"), p => (string)p.Attribute("n") == "A36"));
        }

        [Fact]
        public void MissingSourceFileShowsTheProgramsError()
        {
            string dir = TempDir();
            string missing = Path.Combine(dir, "missing.sdnf");

            string shown = RunMain("-import", missing, WriteConfig(dir), dir);

            Assert.NotNull(shown);
            // The box title is the program's name, so the recorded text begins with it, followed
            // by ": " and the message.
            Assert.StartsWith("ObvoVo", shown);
            Assert.Contains("SDNF file not found: " + missing, shown);
            // The failed run leaves no import file in the temp folder.
            Assert.False(File.Exists(InTemp(dir, Translator.IMPORT_FILE_NAME)));
        }
    }
}
