/*
 * Exercises the Tekla link through its real main window. The fixture builds one dialog per test
 * class, and the tests drive it by setting its private text boxes, combo box and check boxes
 * through reflection and pressing its buttons. Most tests write map files and an exchange project
 * into a fresh temporary folder. They then import it into the Tekla model and check the parts,
 * profiles, welds and report that result. Every test reuses the same dialog and model, so each one
 * sets all the fields it depends on and clears the model before an import. Other tests cover the
 * link's project file and the start of the map editor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DraroNia;
using log4net.Core;
using Tekla.Structures.Model;
using WELBENEX.Export;
using WELBENEX.Geometry;
using WELBENEX.Mapping;
using WELBENEX.Structure;
using WELBENEX.Structure.AddData;
using WELBENEX.Tools.Logger;
using Xunit;
using TeklaBeam = Tekla.Structures.Model.Beam;
using Beam = WELBENEX.Structure.Beam;
using Material = WELBENEX.Structure.Material;

namespace Links.Tests.Tekla
{
    /// <summary>
    /// Tests in the WinForms collection run one after another, so the open-form polling of one test
    /// never sees another test's window; the SDNF tests belong to this collection too.
    /// </summary>
    [CollectionDefinition("WinForms", DisableParallelization = true)]
    public class WinFormsCollection
    {
    }

    /// <summary>
    /// The main window of the Tekla link, created once as Program.Main creates it: its report
    /// repository can be created only once per process. A report repository that another test
    /// made before is set aside first.
    /// </summary>
    public sealed class DraroNiaDlgFixture : IDisposable
    {
        /// <summary>
        /// All tests of the class share this dialog and change its fields, so none of them relies
        /// on values that another test left behind.
        /// </summary>
        public readonly DraroNiaDlg Dialog;

        public DraroNiaDlgFixture()
        {
            SetReportRepositoryAside();
            // The report repository is removed before the dialog is built, so the constructor can
            // create it afresh even if another test already did.
            Dialog = new DraroNiaDlg();
            Dialog.Show();
            Application.DoEvents();
        }

        private static void SetReportRepositoryAside()
        {
            object selector = LoggerManager.RepositorySelector;
            // Reaches into log4net's repository selector for its private name-to-repository
            // dictionary; removing the entry lets a repository of the same name be created again.
            FieldInfo map = selector.GetType().GetField("_name2Repository", BindingFlags.Instance | BindingFlags.NonPublic);
            ((IDictionary)map.GetValue(selector)).Remove(LogDefs.REPORT_REPOSITY);
        }

        public void Dispose()
        {
            Dialog.Close();
            // The entry is removed again after the window closes, so a later fixture or test can
            // create the repository anew.
            SetReportRepositoryAside();
        }
    }

    [Collection("WinForms")]
    public class TeklaLinkTests : IClassFixture<DraroNiaDlgFixture>
    {
        private readonly DraroNiaDlg m_dlg;

        public TeklaLinkTests(DraroNiaDlgFixture _fixture)
        {
            m_dlg = _fixture.Dialog;
        }

        private static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tekla-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private T Field<T>(string _name)
        {
            // Finds a private instance field of the dialog by its exact name and casts its value
            // to the requested control type.
            return (T)typeof(DraroNiaDlg).GetField(_name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m_dlg);
        }

        private void Type(string _box, string _text)
        {
            // Assigning Text directly raises the box's TextChanged event, as typing would.
            Field<TextBox>(_box).Text = _text;
        }

        /// <summary>
        /// The report as the dialog shows it, filtered by the check boxes. (Mono's browser control
        /// has no engine here, so the dialog shows it as plain text in the browser's place.)
        /// </summary>
        private string ReportText()
        {
            // The report box's contents already follow the current state of the level check boxes.
            return Field<TextBox>("m_reportBox").Text;
        }

        private void Click(string _button)
        {
            Field<Button>(_button).PerformClick();
            // DoEvents processes the messages that the click queued before the test reads any
            // result.
            Application.DoEvents();
        }

        /// <summary>
        /// The Tekla maps: S 235 is S235JR, the library's HEB300 is Tekla's HEB300.
        /// </summary>
        private static void WriteMaps(string _dir)
        {
            TeklaMapParser mtrl = new TeklaMapParser();
            mtrl.writeMapDbDetails(new MapDbDetail(1, "Tekla materials", 1, MappingDbType.USER, "Tekla Structures", 1.0, 1.0));
            mtrl.writeMtrlContainer(new List<MaterialMapImpl> { new TeklaMaterialMap { teklaName = "S235JR", esaMaterial = "S 235" } });
            mtrl.document.Save(Path.Combine(_dir, "TkMaterial.xml"));

            TeklaMapParser css = new TeklaMapParser();
            css.writeMapDbDetails(new MapDbDetail(2, "Tekla sections", 1, MappingDbType.USER, "Tekla Structures", 1.0, 1.0));
            css.writeCssContainer(new List<CrossSectionMapImpl> { HebMap() });
            css.document.Save(Path.Combine(_dir, "TkCss.xml"));
        }

        private static TeklaCrossSection HebMap()
        {
            TeklaCrossSection heb = new TeklaCrossSection();
            heb.teklaName = "HEB300";
            // The library name and the Tekla name are the same, so the import keeps "HEB300" as
            // the Tekla profile.
            heb.esaSectionName = "HEB300";
            heb.esaCatalogId = "EP_CssLib.EP_ProfLib_Rolled.1";
            heb.esaCatalogItem = 1;
            return heb;
        }

        /// <summary>
        /// A column, a beam, a curved member of three straight segments, a haunched welded I beam
        /// and a welded U beam, all in S 235; S 355 is in the project but not in the Tekla map.
        /// </summary>
        private static string WriteProject(string _dir, ProjectInfo _project = null)
        {
            string file = Path.Combine(_dir, "Hall.xml");
            // Builds the default project when none is given; tests that alter a project pass their
            // own.
            HostExchangeFile.Write(_project ?? BuildProject(), file);
            return file;
        }

        private static ProjectInfo BuildProject()
        {
            ProjectInfo project = new ProjectInfo();
            project.project = "Hall";
            Material steel = new Material("S 235", Material.MaterialType.Steel);
            steel.esaMaterial = "S 235";
            steel.esaCatalogId = 1;
            project.mapMaterials.Add(steel);
            // A material that the Tekla map lacks: the import warns and keeps Tekla's default.
            Material unmapped = new Material("S 355", Material.MaterialType.Steel);
            unmapped.esaMaterial = "S 355";
            unmapped.esaCatalogId = 2;
            project.mapMaterials.Add(unmapped);

            CrossSection rect = new CrossSection("R300x500", CrossSection.CssGeometryType.Rectangle);
            // H 0.5 m and B 0.3 m come out as the Tekla profile "500*300", in millimetres.
            rect.H = 0.5;
            rect.B = 0.3;
            CrossSection heb = new CrossSection("HEB300", CrossSection.CssGeometryType.Library);
            heb.crossSectionMap = HebMap();
            CrossSection wi = new CrossSection("WI400", CrossSection.CssGeometryType.I_w);
            wi.Ba = 0.4;
            wi.tha = 0.008;
            wi.Bb = 0.2;
            wi.thb = 0.012;
            // The web height has no property; the exchange file carries it as a parameter.
            typeof(CrossSection).GetMethod("setValByName", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wi, new object[] { "Hw", 0.376 });
            CrossSection uw = new CrossSection("UW300", CrossSection.CssGeometryType.U_w);
            uw.Ba = 0.3;
            uw.tha = 0.008;
            uw.Bb = 0.1;
            uw.thb = 0.01;
            uw.A = 0.05;
            foreach (CrossSection css in new[] { rect, heb, wi, uw })
            {
                css.material = steel;
                project.crossSections.Add(css);
            }

            // addBeam returns the beam it added, so its section can be set in the same statement.
            project.addBeam(new Beam("C1", new Point(0, 0, 0), new Point(0, 0, 4), Beam.BeamType.column)).crossSection = rect;
            project.addBeam(new Beam("B1", new Point(0, 0, 4), new Point(6, 0, 4), Beam.BeamType.beam)).crossSection = heb;
            List<Curve> arc = new List<Curve> {
                new Line(new Point(0, 3, 4), new Point(2, 3, 5)),
                new Line(new Point(2, 3, 5), new Point(4, 3, 5)),
                new Line(new Point(4, 3, 5), new Point(6, 3, 4)) };
            // The three lines pass through X = 0, 2, 4 and 6 m, which the import test expects as
            // the polybeam contour in millimetres.
            project.addBeam(new Beam("A1", new Polyline(arc))).crossSection = heb;
            Beam haunched = project.addBeam(new Beam("H1", new Point(0, 6, 4), new Point(6, 6, 4), Beam.BeamType.beam));
            haunched.crossSection = wi;
            // The haunch sits at the beam's start and is 1.5 m long; with Hw 0.6 its deep end is
            // 0.6 + 2 × 0.012 = 0.624 m, hence the expected profile beginning "WI62".
            Haunch haunch = new Haunch("HA", haunched, wi, HaunchPosition.Begin, Alignment.top_surface, CoordDef.Abso, 1.5);
            haunch.setParam("Hw", 0.6);
            haunch.setParam("Bb", 0.2);
            project.haunch.Add(haunch);
            project.addBeam(new Beam("U1", new Point(0, 9, 4), new Point(6, 9, 4), Beam.BeamType.beam)).crossSection = uw;
            return project;
        }

        private void ImportIntoTekla(string _dir, ProjectInfo _project = null)
        {
            WriteMaps(_dir);
            Type("TortetraEnFileNameEdt", WriteProject(_dir, _project));
            Type("TeklaPrjNameEdt", "Hall");
            Type("MtrlMapFileNameEdt", Path.Combine(_dir, "TkMaterial.xml"));
            Type("CssMapFileNameEdt", Path.Combine(_dir, "TkCss.xml"));
            Field<ComboBox>("TortetraEnModelCombo").SelectedItem = PluginManager.NordeVanModel.Structural;
            // Clearing the model first means the assertions count only this import's objects, not
            // those left by an earlier test.
            Model.Clear();
            Click("LoadToTeklaBtn");
        }

        [Fact]
        public void ExchangeProjectIsImportedIntoTekla()
        {
            ImportIntoTekla(TempDir());

            // The import leaves the loaded project on the program's manager.
            Assert.NotNull(Program.manager.project);
            IList<ModelObject> objects = Model.Objects;
            TeklaBeam column = objects.OfType<TeklaBeam>().Single(b => b.Name == "C1");
            Assert.Equal("500*300", column.Profile.ProfileString);
            Assert.Equal("S235JR", column.Material.MaterialString);
            // The 4 m end point becomes 4000 mm, compared to 6 decimal places.
            Assert.Equal(4000, column.EndPoint.Z, 6);
            Assert.Equal("JalvaVex Import", column.Finish);
            Assert.Equal("HEB300", objects.OfType<TeklaBeam>().Single(b => b.Name == "B1").Profile.ProfileString);

            PolyBeam curved = Assert.Single(objects.OfType<PolyBeam>());
            Assert.Equal("A1", curved.Name);
            Assert.Equal(new[] { 0.0, 2000.0, 4000.0, 6000.0 }, curved.Contour.Select(p => p.X));

            // The haunch turns the first 1.5 m into a tapered welded I piece.
            TeklaBeam haunchPiece = objects.OfType<TeklaBeam>().Single(b => b.Name == "H1HAL");
            Assert.StartsWith("WI62", haunchPiece.Profile.ProfileString);
            Assert.Contains("-400-8-12*200", haunchPiece.Profile.ProfileString);
            // The piece spans the 1.5 m haunch length along X, which is 1500 mm.
            Assert.Equal(1500, Math.Abs(haunchPiece.EndPoint.X - haunchPiece.StartPoint.X), 6);

            // The welded U beam is three plates held by two fillet welds.
            Weld[] welds = objects.OfType<Weld>().ToArray();
            // Three plates need two welds, one joining the top plate and one joining the bottom
            // plate to the centre plate.
            Assert.Equal(2, welds.Length);
            Assert.All(welds, w => Assert.Equal(BaseWeld.WeldTypeEnum.WELD_TYPE_FILLET, w.TypeAbove));
            // Each weld's main part is a flange plate, top first, and its secondary part is the
            // centre plate.
            Assert.Equal(new[] { "U1Top", "U1Bottom" }, welds.Select(w => ((Part)w.MainObject).Name));
            Assert.All(welds, w => Assert.Equal("U1Center", ((Part)w.SecondaryObject).Name));
        }

        /// <summary>
        /// A haunch that lowers the 400 mm welded I to 224 mm is shifted by half the 176 mm depth
        /// difference; a welded U beam turned by 90° keeps its flanges Ba − thb = 290 mm apart.
        /// </summary>
        [Fact]
        public void DecreasingHaunchIsShiftedAndTurnedWeldedPlatesStayTogether()
        {
            ProjectInfo project = BuildProject();
            // Hw 0.2 gives 0.224 m at the haunch, shallower than the 0.4 m beam, so this haunch
            // decreases.
            project.haunch[0].setParam("Hw", 0.2);
            // Turning U1 by π/2 moves its flanges out of the vertical plane; the check below uses
            // the 3-D distance, so it holds for any direction.
            project.findBeamByName("U1").alpha = Math.PI / 2;
            ImportIntoTekla(TempDir(), project);

            TeklaBeam[] beams = Model.Objects.OfType<TeklaBeam>().ToArray();
            TeklaBeam haunchPiece = beams.Single(b => b.Name == "H1HAL");
            // 88 = 176 / 2; only the size of the offset is checked, not its sign.
            Assert.Equal(88, Math.Abs(haunchPiece.StartPointOffset.Dz), 6);
            global::Tekla.Structures.Geometry3d.Point top = beams.Single(b => b.Name == "U1Top").StartPoint;
            global::Tekla.Structures.Geometry3d.Point bottom = beams.Single(b => b.Name == "U1Bottom").StartPoint;
            // The straight-line distance between the two flange start points is compared with 300
            // − 10 = 290 mm.
            Assert.Equal(290, Math.Sqrt(Math.Pow(top.X - bottom.X, 2) + Math.Pow(top.Y - bottom.Y, 2) + Math.Pow(top.Z - bottom.Z, 2)), 6);
        }

        [Fact]
        public void LinkProjectFileIsSavedAndReadBack()
        {
            string dir = TempDir();
            Type("TortetraEnFileNameEdt", Path.Combine(dir, "Hall.xml"));
            Type("TeklaPrjNameEdt", "Hall");
            Type("MtrlMapFileNameEdt", Path.Combine(dir, "TkMaterial.xml"));
            Type("CssMapFileNameEdt", Path.Combine(dir, "TkCss.xml"));
            Type("LogFileNameEdt", Path.Combine(dir, "report.txt"));
            Field<ComboBox>("TortetraEnModelCombo").SelectedItem = PluginManager.NordeVanModel.Structural;

            string file = Path.Combine(dir, "Hall.sts");
            // The file is saved from Program.manager, and the asserts below show that it carries
            // the values typed into the dialog.
            new TeklaLinkPrjParser(Program.manager).save(file);
            TeklaLinkPrjParser read = new TeklaLinkPrjParser(file);

            Assert.Equal(Path.Combine(dir, "Hall.xml"), read.esaProject);
            Assert.Equal("Hall", read.newProjectName);
            Assert.Equal(PluginManager.NordeVanModel.Structural, read.model);
            Assert.Equal(Path.Combine(dir, "TkMaterial.xml"), read.materialMapDb);
            Assert.Equal(Path.Combine(dir, "TkCss.xml"), read.crossSectionMapDb);
            Assert.Equal(Path.Combine(dir, "report.txt"), read.logFile);

            // A file missing one of the settings is refused.
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            // Dropping the last child element removes one setting, and reading the file must then
            // throw.
            doc.DocumentElement.RemoveChild(doc.DocumentElement.LastChild);
            doc.Save(file);
            Assert.ThrowsAny<Exception>(() => new TeklaLinkPrjParser(file));
        }

        [Fact]
        public void ReportIsShownAndLoggedFilteredByLevel()
        {
            string dir = TempDir();
            ImportIntoTekla(dir);
            // The asserts below expect this file to hold exactly the filtered text that is shown
            // once a level check box changes.
            Type("LogFileNameEdt", Path.Combine(dir, "report.txt"));
            string all = ReportText();
            Assert.Contains("INFO : ", all);
            Assert.Contains("WARNING : ", all);

            Field<CheckBox>("LogInfoCheck").Checked = false;
            string warnings = ReportText();
            Assert.DoesNotContain("INFO : ", warnings);
            Assert.Contains("WARNING : ", warnings);
            Assert.Equal(warnings, File.ReadAllText(Path.Combine(dir, "report.txt")));

            Field<CheckBox>("LogWarningCheck").Checked = false;
            Assert.DoesNotContain("WARNING : ", ReportText());
            Field<CheckBox>("LogInfoCheck").Checked = true;
            // Both check boxes are set back because the shared dialog carries them into the next
            // test.
            Field<CheckBox>("LogWarningCheck").Checked = true;
        }

        /// <summary>
        /// The editor is looked for beside the running program, which in the test host is the
        /// host, so the user is asked for the editor: the file dialog gets the editor's path and
        /// is confirmed. The started editor is found by its command line and ended.
        /// </summary>
        [Fact]
        public void MapEditorIsStartedWithTheMapFile()
        {
            string dir = TempDir();
            WriteMaps(dir);
            // The editor beside the test's own files (not the shadow copy that the runner loads).
            string editor = new Uri(typeof(NordeVanMapDbEditor.NordeVanMapDbEditorDlg).Assembly.CodeBase).LocalPath;
            string map = Path.Combine(dir, "TkCss.xml");
            Type("CssMapFileNameEdt", map);

            // The click opens a modal file dialog and blocks until it closes, so the answer has to
            // come from a thread started before the click.
            Thread answer = new Thread(() => AnswerFileDialog(editor));
            answer.Start();
            Click("EditCssDbBtn");
            answer.Join();

            int pid = 0;
            // Up to 50 tries 100 ms apart, about 5 seconds, for the editor's process to appear.
            for (int i = 0; i < 50 && pid == 0; ++i)
            {
                Thread.Sleep(100);
                pid = FindProcess(editor, map);
            }
            Assert.True(pid != 0, "no editor process for " + map);
            Process started = Process.GetProcessById(pid);
            // The one-second wait means an editor that fails at start-up would have exited before
            // the check.
            Thread.Sleep(1000);
            Assert.False(started.HasExited);
            // The editor is killed so it does not outlive the test.
            started.Kill();
        }

        /// <summary>Mono's file dialog keeps its controls on the dialog that owns the form.</summary>
        private static void AnswerFileDialog(string _fileName)
        {
            // Up to 100 tries 100 ms apart, about 10 seconds; if no file dialog shows up in that
            // time, the thread returns without answering.
            for (int i = 0; i < 100; ++i)
            {
                Thread.Sleep(100);
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    FieldInfo owner = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
                    // A form without an owner field, or one whose owner is not an OpenFileDialog,
                    // is passed over.
                    OpenFileDialog dialog = owner != null ? owner.GetValue(form) as OpenFileDialog : null;
                    if (dialog != null)
                    {
                        Control name = (Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                        Button open = (Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                        // The controls belong to the UI thread, so setting the name and clicking
                        // Open are marshalled onto that thread with BeginInvoke.
                        form.BeginInvoke(new MethodInvoker(() => { name.Text = _fileName; open.PerformClick(); }));
                        return;
                    }
                }
            }
        }

        private static int FindProcess(string _program, string _argument)
        {
            // Reads each process's command line from the Linux /proc file system; the arguments
            // there are separated by NUL characters, and Contains searches the whole line.
            foreach (string proc in Directory.GetDirectories("/proc"))
            {
                // Entries of processes that end during the scan, or that cannot be read, are
                // skipped.
                try
                {
                    string cmdline = File.ReadAllText(Path.Combine(proc, "cmdline"));
                    if (cmdline.Contains(_program) && cmdline.Contains(_argument))
                    {
                        // A process entry's directory name is its pid.
                        return int.Parse(Path.GetFileName(proc));
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            // 0 means that no running process matched both strings.
            return 0;
        }
    }
}
