using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Builder;
using CalcEditor;
using ControlsLibrary;
using Equations4;
using Xunit;
using static DesignForms.Tests.BuilderTests;
using static DesignForms.Tests.LayoutEditorTests;

namespace DesignForms.Tests
{
    /// <summary>The Builder's tools (EWN texts, undo, Excel import, custom library columns), driven through its window under Xvfb.</summary>
    public class BuilderToolsTests : IDisposable
    {
        readonly string Dir = Path.Combine(Path.GetTempPath(), "DesignFormsTests", Guid.NewGuid().ToString("N"));
        readonly TMainForm Form;

        public BuilderToolsTests()
        {
            Directory.CreateDirectory(Dir);
            // The editor's dock layout goes to a folder of the test, not to the user's.
            Constants.CalcEditorLayoutFile = Path.Combine(Dir, "Layout.xml");
            Form = new TMainForm();
            Form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            Form.CalcEditor.NeedSave = false;
            Form.Close();
            Form.Dispose();
        }

        /// <summary>The window's events for a while (the editor's delayed changes come after 100 ms).</summary>
        static void Pause()
        {
            for (Stopwatch W = Stopwatch.StartNew(); W.ElapsedMilliseconds < 300; System.Threading.Thread.Sleep(10)) Application.DoEvents();
        }

        /// <summary>
        /// Runs the body; the dialogs it opens are answered by Answer (a tick at a time, until each
        /// closes). Message boxes, and a dialog still open after ten answers, are closed and their
        /// texts given.
        /// </summary>
        static List<string> Dialogs(Action Body, Action<Form> Answer = null)
        {
            var Texts = new List<string>();
            Form Last = null;
            int Ticks = 0;
            using (var T = new Timer { Interval = 200 })
            {
                T.Tick += (s, e) =>
                {
                    Form Top = Application.OpenForms.Cast<Form>().LastOrDefault(F => F.Modal && F.Visible);
                    if (Top == null) return;
                    Ticks = Top == Last ? Ticks + 1 : 0;
                    Last = Top;
                    if (!Top.GetType().Name.Contains("MessageBox") && Answer != null && Ticks < 10) { Answer(Top); return; }
                    Texts.Add(UserProgramTests.MessageText(Top));
                    Top.Close();
                };
                T.Start();
                Body();
            }
            return Texts;
        }

        /// <summary>Answers an open or save dialog with the file, as a user types its path and presses the button.</summary>
        static void Choose(Form Dialog, string File)
        {
            Dialog.Controls.OfType<ComboBox>().Single(C => C.DropDownStyle == ComboBoxStyle.DropDown).Text = File;
            ((Button)Dialog.AcceptButton).PerformClick();
        }

        /// <summary>
        /// A text of an error saved by the EWN editor in the shipped EWN folder: the form's header
        /// names the file relative to that folder, and the file opened in another window gives the text again.
        /// </summary>
        [Fact]
        public void EwnText_SavedInTheShippedFolder_Reloads()
        {
            string Name = "beam" + Guid.NewGuid().ToString("N") + ".ewn", File = Constants.EWNFilesFolder + Name;
            try
            {
                Assert.Empty(Dialogs(() => Click(Form, "View", "Errors, warnings and notes")));
                TEWNEditor Editor = Form.CalcEditor.EWNEditor;
                Field<DataGridView>(Editor, "Grid").Rows.Add("W1", "Span too long", "Shorten it");
                Assert.Empty(Dialogs(() => Field<ToolStripButton>(Editor, "IM_SaveAs").PerformClick(), D => Choose(D, File)));
                Assert.Equal(Name, Form.CalcEditor.MasterCLC.ParentCalc.Header.EWNSource);

                using (TMainForm Other = new TMainForm())
                {
                    Other.Show();
                    Assert.Empty(Dialogs(() => Click(Other, "View", "Errors, warnings and notes")));
                    Assert.Empty(Dialogs(() => Field<ToolStripButton>(Other.CalcEditor.EWNEditor, "IM_Open").PerformClick(), D => Choose(D, File)));
                    DataGridViewRow Row = Field<DataGridView>(Other.CalcEditor.EWNEditor, "Grid").Rows[0];
                    Assert.Equal(new object[] { "W1", "Span too long", "Shorten it" }, Row.Cells.Cast<DataGridViewCell>().Select(C => C.Value));
                    Other.CalcEditor.NeedSave = false;
                }
            }
            finally { System.IO.File.Delete(File); }
        }

        /// <summary>
        /// Two lines typed with a pause: Edit > Undo takes back one line after the other and Redo,
        /// still offered after a pause, brings them back in their order.
        /// </summary>
        [Fact]
        public void TypedText_UndoneAndRedone_StepByStep()
        {
            ExtendedTextBox ETB = Field<ExtendedTextBox>(Form.CalcEditor.CodeEditor, "ETB");
            ToolStripItem Redo = ((ToolStripMenuItem)Form.MainMenuStrip.Items[1]).DropDownItems[1];
            ETB.InsertText("double a = 1;\n");
            Pause();
            ETB.InsertText("double b = 2;");
            Pause();

            Click(Form, "Edit", "Undo");
            Pause();
            Assert.Equal("double a = 1;\n", ETB.Text);
            Assert.True(Redo.Enabled);
            Click(Form, "Edit", "Undo");
            Pause();
            Assert.Equal("", ETB.Text);

            var Texts = new List<string> { ETB.Text };
            for (int i = 0; i < 6 && Redo.Enabled; i++)
            {
                Click(Form, "Edit", "Redo");
                Pause();
                if (ETB.Text != Texts.Last()) Texts.Add(ETB.Text);
            }
            Assert.Equal(new[] { "", "double a = 1;\n", "double a = 1;\ndouble b = 2;" }, Texts);
        }

        /// <summary>
        /// A sheet of a beam (span and load, the moment and a check by formulas) imported by
        /// Calculation > Import Excel sheet, its input cells named: the script compiles and gives
        /// the sheet's values.
        /// </summary>
        [Fact]
        public void ExcelSheet_ImportedIntoTheBuilder_Compiles()
        {
            string XLSX = Path.Combine(Dir, "Beam.xlsx");
            OpenXMLTools.ExportToXLS(XLSX, new[,] { { "Span", "Load", "Moment", "Big" }, { "6", "12", "=B2*B1^2/8", "=IF(B3>50,1,0)" } });
            Assert.Empty(Dialogs(() => Click(Form, "Calculation", "Import Excel sheet..."), D =>
            {
                if (!(D is TExcelImportWizard)) { Choose(D, XLSX); return; }
                DataGridView Grid = Field<DataGridView>(D, "VarGrid");
                foreach (DataGridViewRow R in Grid.Rows.Cast<DataGridViewRow>().Where(R => "B1 B2".Contains(R.Cells[0].Value.ToString())))
                {
                    Grid.CurrentCell = R.Cells[1];
                    Grid.BeginEdit(true);
                    Grid.EditingControl.Text = R.Cells[0].Value.ToString() == "B1" ? "span" : "load";
                    Grid.EndEdit();
                }
                ((Button)D.AcceptButton).PerformClick();
            }));

            Assert.Empty(Dialogs(() => Click(Form, "Calculation", "Compile")));
            Assert.True(Form.CalcEditor.CalculationOK, Form.CalcEditor.CodeEditor.Code);
            Form.CalcEditor.MasterCLC.Calculate(0);
            Assert.Equal(54.0, (double)Form.CalcEditor.MasterCLC["B3"], 9);
            Assert.Equal(1.0, Form.CalcEditor.MasterCLC["B4"]);
        }

        /// <summary>
        /// Tools > Custom library editor: a column added with symbol F, target LIB.F and unit kN (typed
        /// into its boxes) and an item saved as a library, whose header keeps them; opened again, the
        /// library has that column.
        /// </summary>
        [Fact]
        public void CustomLibraryColumn_Saved_AndOpenedAgain()
        {
            string XML = Path.Combine(Dir, "Loads.xml");
            Click(Form, "Tools", "Custom library editor");
            CustomLibraryEditorForm Editor = Application.OpenForms.OfType<CustomLibraryEditorForm>().Single();
            try
            {
                bool Typed = false;
                Assert.Empty(Dialogs(() => Click(Editor, "Data", "Add column..."), D =>
                {
                    if (!Typed)
                    {
                        Field<TextBox>(D, "TB_Description").Text = "Force";
                        Field<ExtendedTextBox>(D, "ETB_Symbol").InsertText("F");
                        Field<ExtendedTextBox>(D, "ETB_Target").InsertText("LIB.F");
                        Field<ExtendedTextBox>(D, "ETB_Unit").InsertText("kN");
                        Typed = true;
                        return;
                    }
                    D.ValidateChildren();
                    Field<Button>(D, "BTN_OK").PerformClick();
                }));
                DataGridView Grid = Field<DataGridView>(Editor, "Grid");
                Grid.Rows.Add("Loads", "Q1", "5");
                Assert.Empty(Dialogs(() => Click(Editor, "File", "Save as..."), D => Choose(D, XML)));

                XmlElement Column = (XmlElement)new XmlDocument { InnerXml = File.ReadAllText(XML) }.SelectSingleNode("/Root/Header/Property");
                Assert.Equal(new[] { "F", "LIB.F", "kN" }, new[] { Column.GetAttribute("Symbol"), Column.GetAttribute("ESA_ID"), Column["Unit"].GetAttribute("Text") });

                Click(Editor, "File", "New");
                Assert.Empty(Dialogs(() => Click(Editor, "File", "Open..."), D => Choose(D, XML)));
                TPropertySet Opened = (TPropertySet)Grid.Columns[2].Tag;
                Assert.Equal(new[] { "F", "LIB.F", "kN", "5" }, new[] { Opened.Symbol, Opened.ESA_ID, Opened.Unit.ToString(), Grid[2, 0].Value });
            }
            finally { Editor.Dispose(); }
        }

        /// <summary>
        /// A library saved, then File > New and an item: Save asks for a name of its own and the
        /// saved library keeps its item.
        /// </summary>
        [Fact]
        public void NewLibrary_AfterASavedOne_IsSavedUnderItsOwnName()
        {
            string First = Path.Combine(Dir, "First.xml"), Second = Path.Combine(Dir, "Second.xml");
            Click(Form, "Tools", "Custom library editor");
            CustomLibraryEditorForm Editor = Application.OpenForms.OfType<CustomLibraryEditorForm>().Single();
            try
            {
                DataGridView Grid = Field<DataGridView>(Editor, "Grid");
                Grid.Rows.Add("Loads", "Q1");
                Assert.Empty(Dialogs(() => Click(Editor, "File", "Save as..."), D => Choose(D, First)));
                Click(Editor, "File", "New");
                Grid.Rows.Add("Loads", "Q2");
                Assert.Empty(Dialogs(() => Click(Editor, "File", "Save"), D => Choose(D, Second)));

                Assert.Contains("Q1", File.ReadAllText(First));
                Assert.Contains("Q2", File.ReadAllText(Second));
            }
            finally { Editor.Dispose(); }
        }
    }
}
