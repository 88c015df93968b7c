/*
 * Tests several parts of the code without showing a window. Concrete section classes lay out their
 * reinforcement bars and re-import them. The library editor writes a custom library file, and a
 * dialog's TCustomLibrary reads it back in SI units. A dialog of two inputs survives an XML round
 * trip, and the code box keeps indexes and component ids that the parser then reads. The library
 * test points Constants.CustomLibraryFolder at a fresh temporary folder and restores it in
 * finally. Non-public members are reached by name through LayoutEditorTests.Field or by
 * reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using CalcExe;
using ControlsLibrary;
using Equations4;
using Parser;
using Xunit;

namespace DesignForms.Tests
{
    /// <summary>The dialog components, libraries, concrete sections and code editor box of 117, and 107's library editor.</summary>
    public class ControlsTests
    {
        [Fact]
        public void ConcreteSection_GivesBarPositionsForCoverAndBarCount()
        {
            // Judged by the bar coordinates below, the first argument is the 0.5 m height (Y) and
            // the second the 0.3 m width (X).
            var CS = new TCS_Rectangle(0.5, 0.3);
            var R = (TCS_Rectangle_Reinf1)CS.Reinf;
            R.Cover = 0.025;
            R.N_lower = 3; R.D_lower = 0.016;
            R.N_upper = 2; R.D_upper = 0.012;
            // Update lays out the bars from the reinforcement settings, so it must run before Bars
            // is read.
            CS.Update();

            // Bar centres sit at cover + stirrup (8 mm) + half the bar from the edges, evenly spaced.
            double[][] Expected = { new[] { 0.041, 0.041 }, new[] { 0.150, 0.041 }, new[] { 0.259, 0.041 }, new[] { 0.039, 0.461 }, new[] { 0.261, 0.461 } };
            // Lower bars come first: 0.025 + 0.008 + 0.016/2 = 0.041 from the bottom and sides.
            // The three lower bars span 0.041 to 0.3 − 0.041 = 0.259, with the middle one at
            // 0.150. The upper 12 mm pair sits 0.025 + 0.008 + 0.006 = 0.039 in, so Y = 0.5 −
            // 0.039 = 0.461.
            Assert.Equal(Expected.Length, R.Bars.Length);
            for (int i = 0; i < Expected.Length; i++)
            {
                Assert.Equal(Expected[i][0], R.Bars[i].X, 6);
                Assert.Equal(Expected[i][1], R.Bars[i].Y, 6);
            }
            Assert.Equal(0.016, R.Bars[0].D, 6);
        }

        /// <summary>
        /// Renders bars as one string that can be compared. Rounding to six places hides tiny
        /// floating differences. Adding 0.0 turns a rounded −0 into +0, so a negative zero and a
        /// zero print the same text.
        /// </summary>
        static string Layout(TReinfBar[] Bars) => string.Join(" ", Bars.Select(B => (Math.Round(B.X, 6) + 0.0) + ";" + (Math.Round(B.Y, 6) + 0.0) + ";" + B.D));

        [Fact]
        public void TSection_ImportsTheBarsOfItsOwnLayout()
        {
            // No upper web row; both flange rows hold a mirrored pair a side.
            var Given = new TCS_T();
            ((TCS_T_Reinf1)Given.Reinf).N_upper = 0;
            Given.Update();

            var CS = new TCS_T();
            // The new section must accept bars that its own type laid out, with Given's stirrup
            // set; TryUpdateFromIO reports this through its result.
            Assert.True(CS.Reinf.TryUpdateFromIO(Given.Reinf.Bars, Given.Reinf.StirrupSet));
            CS.Update();
            // After Update, the imported section must reproduce exactly the same positions and
            // diameters.
            Assert.Equal(Layout(Given.Reinf.Bars), Layout(CS.Reinf.Bars));
        }

        [Fact]
        public void ISection_ImportsTheBarsOfItsOwnLayout()
        {
            // Two bars a side under the upper flange, none over the lower flange.
            var Given = new TCS_I();
            ((TCS_I_Reinf1)Given.Reinf).N_LU = 2;
            ((TCS_I_Reinf1)Given.Reinf).N_UL = 0;
            Given.Update();

            var CS = new TCS_I();
            Assert.True(CS.Reinf.TryUpdateFromIO(Given.Reinf.Bars, Given.Reinf.StirrupSet));
            CS.Update();
            Assert.Equal(Layout(Given.Reinf.Bars), Layout(CS.Reinf.Bars));
        }

        /// <summary>
        /// The library editor's grid is filled as its column editor and the user leave it; its Save
        /// button writes the file, which the dialog's custom library reads into the IO in SI units.
        /// </summary>
        [Fact]
        public void CustomLibrary_EditedSavedAndReadByTheDialog()
        {
            // A unique folder per run keeps runs apart. The trailing separator is needed because
            // file names are appended to Folder by plain concatenation.
            string Folder = Path.Combine(Path.GetTempPath(), "DesignFormsTests", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Folder);
            // Kept so that finally can put back the global folder that other tests rely on.
            string OldFolder = Constants.CustomLibraryFolder;
            try
            {
                using (var Editor = new Builder.CustomLibraryEditorForm())
                {
                    var Grid = LayoutEditorTests.Field<TGrid>(Editor, "Grid");
                    UnitParserParse("MPa", out TUnit MPa);
                    // fy is declared in MPa, so the saved text 355 is read back as 355e6 in SI
                    // units.
                    Grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "fy", Tag = new TPropertySet("Yield strength") { Symbol = "fy", ESA_ID = "fy", Unit = MPa } });
                    UnitParserParse("mm", out TUnit mm);
                    // Point is an object column whose x and y members are in mm. The text "30;40;"
                    // gives y = 40 mm, which reads back as 0.04 m.
                    Grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Point", Tag = new TPropertySet("Point") { Symbol = "P", ESA_ID = "Shape.Point", Type = eOpType.otObject, StructMembers = new List<TStructMember> { new TStructMember("x", eOpType.otNumeric, mm), new TStructMember("y", eOpType.otNumeric, mm) } } });
                    Grid.Rows.Add("Steel", "S235", "235", "10;20;");
                    Grid.Rows.Add("Steel", "S355", "355", "30;40;");
                    // FileName is a non-public instance property, so it is set by reflection to
                    // make Save write into the temporary folder.
                    Editor.GetType().GetProperty("FileName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Editor, Folder + "Mine.xml");
                    // The button is enabled by hand because ToolStripItem.PerformClick does
                    // nothing on a disabled item.
                    LayoutEditorTests.Field<ToolStripButton>(Editor, "IM_Save").Enabled = true;
                    LayoutEditorTests.Field<ToolStripButton>(Editor, "IM_Save").PerformClick();
                }
                Assert.True(File.Exists(Folder + "Mine.xml"));

                // From here on, the dialog's library looks up "Mine.xml" in the temporary folder.
                Constants.CustomLibraryFolder = Folder;
                var Dialog = new TDialog { MasterCLC = new TMasterCLC() };
                var Lib = new TCustomLibrary(Dialog, "Mine.xml") { TargetNodeIO = "STEEL" };
                Dialog.Controls.Add(Lib);
                // Zero-based, so item 1 is the second row, S355.
                Lib.SelectedItem = 1;
                // UpdateIO writes the chosen row under the TargetNodeIO prefix STEEL, where the
                // asserts read Item, fy and Shape.Point.y.
                Dialog.UpdateIO(Dialog.MasterCLC.IO);

                Assert.Equal("S355", Dialog.MasterCLC.IO["STEEL.Item", false]);
                Assert.Equal(355e6, (double)Dialog.MasterCLC.IO["STEEL.fy", false], 3);
                Assert.Equal(0.04, (double)Dialog.MasterCLC.IO["STEEL.Shape.Point.y", false], 9);
            }
            finally
            {
                Constants.CustomLibraryFolder = OldFolder;
            }
        }

        /// <summary>
        /// Fails the test on unit text that does not parse, rather than going on with an unset
        /// unit.
        /// </summary>
        static void UnitParserParse(string Text, out TUnit Unit) { Assert.True(Equations4.UnitParser.UnitParser.Parse(Text, out Unit)); }

        /// <summary>A dialog with two inputs saved to XML and made again from it binds the same variables, and their values reach the calculation.</summary>
        [Fact]
        public void Dialog_WithTwoComponents_SavedAndLoaded()
        {
            var Master = new TMasterCLC();
            var L = new TDouble("L") { Unit = ParseUnit("m") };
            var Check = new TBoolean("Check");
            Master.ParentCalc.Variables.AddVariable(L);
            Master.ParentCalc.Variables.AddVariable(Check);
            var Dialog = new TDialog { MasterCLC = Master };
            // The component ids 1 and 2 are the keys by which the loaded dialog is queried below.
            Dialog.Controls.Add(new TDoubleInput(Dialog) { Variable = L, ComponentID = 1 });
            Dialog.Controls.Add(new TCheckBox(Dialog) { Variable = Check, ComponentID = 2 });
            var Doc = new XmlDocument();
            var Node = (XmlElement)Doc.AppendChild(Doc.CreateElement("Main"));
            Dialog.SaveToXML(Node, new TSaveContext(eExternCLCReferenceType.ID));

            var Loaded = new TDialog { MasterCLC = Master };
            // The new dialog loads over the same master, so its inputs must bind the very same
            // variable objects; Assert.Same checks identity, not equality.
            Loaded.LoadFromXML(TDialog.XmlDialogVersion, Node, null);
            var Components = Loaded.GetComponents();
            // The types must come back in the saved order.
            Assert.Equal(new[] { typeof(TDoubleInput), typeof(TCheckBox) }, Components.Select(C => C.GetType()));
            Assert.Same(L, ((TInput)Loaded.GetComponentByID(1)).Variable);

            ((TInput)Loaded.GetComponentByID(2)).VariableValue = true;
            Assert.Equal(true, Master["Check"]);
        }

        static TUnit ParseUnit(string Text) { UnitParserParse(Text, out TUnit U); return U; }

        /// <summary>Text typed into the box with a lower index and a component id keeps both, and the parser reads the name with its index.</summary>
        [Fact]
        public void CodeBox_KeepsIndexesAndIds_AndParserReadsThem()
        {
            // The text starts with the id prefix →00000000-0003 before M. Text later hides it,
            // TextWithIDs keeps it, and GetMaxVC_ID reads 3 from it.
            var ETB = new ExtendedTextBox { Text = "→00000000-0003M = 2;" };
            ETB.Selection = new Range(ETB, 0, 0, 0, 0);
            ETB.InsertText("double ");
            // Column 8 is just after "double M" once the 7 characters of "double " are in, so the
            // id prefix takes no column in the visible text.
            ETB.Selection = new Range(ETB, 8, 0, 8, 0);
            // The lower script makes the inserted Ed an index, which Text shows as ↓Ed←.
            ETB.CurrentScript = eCharScript.Lower;
            ETB.InsertText("Ed");
            Assert.Equal("double M↓Ed← = 2;", ETB.Text);
            Assert.Equal("double →00000000-0003M↓Ed← = 2;", ETB.Range.TextWithIDs);
            Assert.Equal(3, ETB.GetMaxVC_ID());

            var Master = new TMasterCLC();
            new TParser(new TLexer()).Parse(ETB, Master, true, true);
            Master.Calculate(0);
            // The parsed variable's name includes its index, M↓Ed←, and its value is the script's
            // 2.
            Assert.Equal(2.0, Master["M↓Ed←"]);
        }

        [Fact]
        public void EMDLoader_LoadsMemberWithItsLinkedMembers()
        {
            // The member's data is read from the test cache folder, given here with a trailing
            // separator.
            var DataCache = new TDataCache { DataCacheDir = EmdReaderTests.Cache + Path.DirectorySeparatorChar };
            DataCache.LoadLibItemFromEMD(Path.Combine(EmdReaderTests.Cache, "Materials.emd"));
            TEMDLoader.LoadCompleteMember(DataCache, new DirectoryInfo(Path.Combine(EmdReaderTests.Cache, "Beam.B1")), new List<string>());
            TMember Member = DataCache.Members["Beam.B1"];
            Assert.Equal(2, Member.Places.Count);
            // The 'as' cast yields null for another force type, so a mismatch surfaces as a
            // NullReferenceException rather than as an assert failure.
            Assert.Equal(35.25f, (Member.Places[0].InternalForces[1] as TInternalForces1D).My);
        }
    }
}
