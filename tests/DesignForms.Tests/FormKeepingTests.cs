/*
 * Builds one piece of a form in a shown Builder window and checks that it survives or shows up
 * correctly: a bound dialog input, layouts, translations, an image, header fields, and result
 * groups and tables. Most tests save the form to Beam.cls in a temporary folder of their own and
 * open that file in a second TMainForm, then compare what the second window holds. The constructor
 * creates the folder, points the editor's dock layout file into it and shows the main window. Each
 * window's NeedSave is cleared before it is closed or disposed. Private controls and handlers are
 * reached through Field and Call from LayoutEditorTests.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Builder;
using CalcEditor;
using ControlsLibrary;
using Equations4;
using Xunit;
using static DesignForms.Tests.LayoutEditorTests;

namespace DesignForms.Tests
{
    /// <summary>What a form holds (dialog, layouts, translations, images, header) kept and shown in the Builder's window, under Xvfb.</summary>
    public class FormKeepingTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder under the temp path, so every test instance writes its form and
        /// layout file apart from every other.
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), "DesignFormsTests", Guid.NewGuid().ToString("N"));
        readonly string CLS;
        readonly TMainForm Form;

        public FormKeepingTests()
        {
            Directory.CreateDirectory(Dir);
            // The editor's dock layout goes to a folder of the test, not to the user's.
            Constants.CalcEditorLayoutFile = Path.Combine(Dir, "Layout.xml");
            // Only a path until Reopen saves the form there.
            CLS = Path.Combine(Dir, "Beam.cls");
            Form = new TMainForm();
            Form.Show();
            // Lets the shown window process its pending messages before the test starts driving
            // its controls.
            Application.DoEvents();
        }

        public void Dispose()
        {
            // The test's edits leave the editor marked as changed, so the flag is cleared before
            // Close.
            Form.CalcEditor.NeedSave = false;
            Form.Close();
            Form.Dispose();
        }

        /// <summary>The form saved as Beam.cls, opened in a new window of the Builder.</summary>
        TMainForm Reopen(Action<string> ChangeFile = null)
        {
            // FileName is set first so that Save(false) writes to Beam.cls, and the save must
            // report success.
            Form.CalcEditor.FileName = CLS;
            Assert.True(Form.Save(false));
            // Runs between the save and the open, so a test can rewrite the saved XML and see how
            // the Builder reads the edited file; it is skipped when null.
            ChangeFile?.Invoke(CLS);
            // The caller owns this second window and disposes it in a using block, after clearing
            // its NeedSave.
            var Other = new TMainForm();
            Other.Show();
            Assert.True(Other.OpenFile(CLS));
            Application.DoEvents();
            return Other;
        }

        static void ShowTab(TCalcEditor Editor, string Tab)
        {
            // Selects the tab by assigning the editor's private TabPage field, then pumps messages
            // so tab-change handling runs before the next step.
            Field<TabControl>(Editor, "TabCtrl").SelectedTab = Field<TabPage>(Editor, Tab);
            Application.DoEvents();
        }

        [Fact]
        public void DialogInput_SavedWithTheCalculationTabInFront_IsShownBoundAfterReopening()
        {
            TCalcEditor Editor = Form.CalcEditor;
            Editor.CodeEditor.Code = "double<m,2> L;\ndouble<kNm,2> M = 4 * L ^ 2 / 8;";
            Assert.Empty(Editor.Compile(true, false));
            ShowTab(Editor, "DialogTab");
            ListView ToolBox = Field<ListView>(Editor.DialogBuilder, "ToolBox");
            // Double-clicking the toolbox with item 1 selected adds a component to the main
            // dialog, and the Single() below requires exactly one TDoubleInput.
            ToolBox.Items[1].Selected = true;
            Call(Editor.DialogBuilder, "ToolBox_DoubleClick", ToolBox, EventArgs.Empty);
            TDoubleInput Input = Editor.DialogBuilder.MainDialog.GetComponents().OfType<TDoubleInput>().Single();
            Input.Variable = Editor.MasterCLC.ParentCalc.Variables["L"];
            Field<TextBox>(Input, "TB").Text = "5";
            // The Validating handler is called directly, as focus leaving the box would raise it,
            // to commit the typed 5 to L.
            Call(Input, "TB_Validating", Field<TextBox>(Input, "TB"), new CancelEventArgs());
            // The calculation tab is brought to the front before saving, so the reopened window
            // must build and bind the dialog only when its tab is first shown.
            ShowTab(Editor, "CalcTab");

            using (TMainForm Other = Reopen())
            {
                ShowTab(Other.CalcEditor, "DialogTab");
                TDoubleInput Shown = Other.CalcEditor.DialogBuilder.MainDialog.GetComponents().OfType<TDoubleInput>().Single();
                Assert.True(Shown.Visible);
                Assert.Same(Other.CalcEditor.MasterCLC.ParentCalc.Variables["L"], Shown.Variable);
                // L is declared double<m,2>, so the typed 5 is shown with two decimals as "5.00".
                Assert.Equal("5.00", Field<TextBox>(Shown, "TB").Text);
                Assert.Equal("m", Field<Control>(Shown, "L_Dim").Text);
                Other.CalcEditor.NeedSave = false;
            }
        }

        [Fact]
        public void FormOfOneLayout_HasSix_AndOneRenamedInTheLayoutsWindowShowsInThePreview()
        {
            // The callback keeps only the first Layout element of the saved file (Skip(1).Remove
            // drops every later one), yet the reopened calculation still has six layouts.
            using (TMainForm Other = Reopen(F => { XDocument D = XDocument.Load(F); D.Descendants("Layout").Skip(1).Remove(); D.Save(F); }))
            {
                Assert.Equal(6, Other.CalcEditor.MasterCLC.ParentCalc.Layouts.Count);
                // Declared as null first so that the lambda can refer to itself when it
                // unsubscribes.
                EventHandler Rename = null;
                Rename = (s, e) =>
                {
                    LayoutsForm Window = Application.OpenForms.OfType<LayoutsForm>().FirstOrDefault();
                    // Idle passes before the layouts window exists return at once. The first pass
                    // that finds it unsubscribes, so the rename and the OK click happen only once.
                    if (Window == null) return;
                    Application.Idle -= Rename;
                    Field<DataGridView>(Window, "Grid")[1, 1].Value = "Short";
                    Field<Button>(Window, "BTN_OK").PerformClick();
                };
                Application.Idle += Rename;
                // The click handler opens the layouts window and the Idle handler above edits it,
                // so by the time this call returns, index 1 of the preview's layout list holds the
                // new name.
                Call(Other.CalcEditor.Preview, "IM_EditLayoutList_Click", null, EventArgs.Empty);
                Assert.Equal("Short", Field<TLayoutCombo>(Other.CalcEditor.Preview, "IM_LayoutList").Items[1]);
                Other.CalcEditor.NeedSave = false;
            }
        }

        [Fact]
        public void TextTranslated_IsPrintedInTheReportOfThatLanguage()
        {
            TCalcEditor Editor = Form.CalcEditor;
            Editor.CodeEditor.Code = "TEXT(\"Beam check\");";
            Assert.Empty(Editor.Compile(true, false));
            // de-DE becomes language 1, after the original language at index 0.
            AddLanguage(Editor.LanguageGrid, "de-DE");
            // Column 2 holds the original text quoted as the script writes it and column 3 holds
            // the new language, so the translation is entered with its quotes too.
            Editor.LanguageGrid.Grid.Rows.Cast<DataGridViewRow>().Single(R => (R.Cells[2].Value ?? "").ToString() == "\"Beam check\"").Cells[3].Value = "\"Trägernachweis\"";
            // The script is compiled again after the grid edit, and the preview checks below read
            // the result of this compile.
            Assert.Empty(Editor.Compile(true, false));
            Editor.Preview.Language = 1;
            // Pars[0].Lines.Single() requires the first page to hold exactly one line, here the
            // translated text without its quotes.
            Assert.Equal("Trägernachweis", Editor.Preview.Pars[0].Lines.Single().Text);
            Editor.Preview.Language = 0;
            Assert.Equal("Beam check", Editor.Preview.Pars[0].Lines.Single().Text);
        }

        [Fact]
        public void BlockTitleTranslated_IsPrintedInTheReportOfThatLanguage()
        {
            TCalcEditor Editor = Form.CalcEditor;
            Editor.CodeEditor.Code = "BLOCK(\"Loads\") { }";
            Assert.Empty(Editor.Compile(true, false));
            AddLanguage(Editor.LanguageGrid, "de-DE");
            Editor.LanguageGrid.Grid.Rows.Cast<DataGridViewRow>().Single(R => (R.Cells[2].Value ?? "").ToString() == "\"Loads\"").Cells[3].Value = "\"Lasten\"";
            Assert.Empty(Editor.Compile(true, false));
            Editor.Preview.Language = 1;
            // The block's title is the first line of the first page.
            Assert.Equal("Lasten", Editor.Preview.Pars[0].Lines.First().Text);
        }

        [Fact]
        public void Image_AddedToAForm_IsThereAfterReopening()
        {
            string Png = Path.Combine(Dir, "Section.png");
            // A 20 by 10 bitmap is used, so the size check after reopening proves that the image
            // data, not just its name, was kept.
            using (var B = new Bitmap(20, 10)) B.Save(Png, System.Drawing.Imaging.ImageFormat.Png);
            // AddImage is private. The reopened calculation lists the image under "Section", the
            // file name without its extension.
            Call(Form.CalcEditor.ImageLibrary, "AddImage", Png);
            using (TMainForm Other = Reopen())
            {
                Assert.Equal(new Size(20, 10), Other.CalcEditor.MasterCLC.ParentCalc.Images["Section"].Image.Size);
                // The reopened image library grid has exactly one row.
                Assert.Equal(1, Field<DataGridView>(Other.CalcEditor.ImageLibrary, "Grid").Rows.Count);
                Other.CalcEditor.NeedSave = false;
            }
        }

        /// <summary>The header tab is WPF (it cannot run under Mono): its fields are set as it sets them.</summary>
        [Fact]
        public void HeaderFields_KeepTheirValuesAfterReopening()
        {
            TCalcHeader Header = Form.CalcEditor.MasterCLC.ParentCalc.Header;
            Header.CheckType = eCheckType.Steel;
            // Only the path string is compared after reopening, so the file is never created.
            Header.EWNSource = Path.Combine(Dir, "Steel.ewn");
            using (TMainForm Other = Reopen())
            {
                Assert.Equal(eCheckType.Steel, Other.CalcEditor.MasterCLC.ParentCalc.Header.CheckType);
                Assert.Equal(Header.EWNSource, Other.CalcEditor.MasterCLC.ParentCalc.Header.EWNSource);
                Other.CalcEditor.NeedSave = false;
            }
        }

        /// <summary>The header tab is WPF: a result group using a result table is made as its editors make them.</summary>
        [Fact]
        public void ResultGroupAndTable_AreThereAfterReopening_AndListedForTranslation()
        {
            Form.CalcEditor.CodeEditor.Code = "double<kNm,2> M = 4;";
            TCalculation Calc = Form.CalcEditor.MasterCLC.ParentCalc;
            Assert.Empty(Form.CalcEditor.Compile(true, false));
            // The table and the group both reference M, and the group also lists the table in
            // UsedTables, so the reopened form must restore the links between them.
            var Table = new TResultTable(new[] { Calc.Variables["M"] }) { Name = "Forces" };
            var Group = new TResultGroup(new[] { Calc.Variables["M"] }, Calc) { Name = "Bending" };
            Group.UsedTables.Add(Table);
            Calc.ResultTables.Add(Table);
            Calc.ResultGroups.Add(Group);
            using (TMainForm Other = Reopen())
            {
                TCalculation Opened = Other.CalcEditor.MasterCLC.ParentCalc;
                TResultGroup G = Opened.ResultGroups.Single();
                Assert.Equal(new[] { "Bending", "Forces" }, new[] { G.Name, Opened.ResultTables.Single().Name });
                // Assert.Same requires that the reopened group's entry points to the reopened
                // calculation's own M, not to a separate variable of the same name.
                Assert.Same(Opened.Variables["M"], G.Single().Variable);
                Assert.Same(Opened.Variables["M"], Opened.ResultTables.Single().Single().Variable);
                Assert.Same(Opened.ResultTables.Single(), G.UsedTables.Single());
                // Maps column 1 (a key such as CALC_RESULTGROUP_0) to column 2 (the original
                // text). ToDictionary throws if two rows share a key.
                var Rows = Other.CalcEditor.LanguageGrid.Grid.Rows.Cast<DataGridViewRow>().ToDictionary(R => R.Cells[1].Value, R => R.Cells[2].Value);
                Assert.Equal("Bending", Rows["CALC_RESULTGROUP_0"]);
                Assert.Equal("Forces", Rows["CALC_RESULTTABLE_0"]);
                Other.CalcEditor.NeedSave = false;
            }
        }
    }
}
