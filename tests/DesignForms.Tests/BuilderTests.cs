/*
 * Each test gets a fresh TMainForm, because xUnit builds a new class instance per test. The
 * constructor shows the form and pumps its messages, and Dispose closes it. Click drives the main
 * menu by visible item text, so tests go through the same handlers a user would. The dock layout
 * is redirected into a per-test temp folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Builder;
using Equations4;
using Telerik.WinControls.UI.Docking;
using Xunit;

namespace DesignForms.Tests
{
    /// <summary>The Builder's window with the calculation editor, driven through its menus under Xvfb.</summary>
    public class BuilderTests : IDisposable
    {
        /// <summary>
        /// A GUID keeps each instance's files apart from those of other tests and earlier runs.
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), "DesignFormsTests", Guid.NewGuid().ToString("N"));
        readonly TMainForm Form;

        public BuilderTests()
        {
            Directory.CreateDirectory(Dir);
            // The editor's dock layout goes to a folder of the test, not to the user's.
            Constants.CalcEditorLayoutFile = Path.Combine(Dir, "Layout.xml");
            Form = new TMainForm();
            Form.Show();
            // Pumps pending messages so the shown window is created and laid out before any test
            // reads it.
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Cleared so that closing the form runs with no unsaved changes pending.
            Form.CalcEditor.NeedSave = false;
            Form.Close();
            Form.Dispose();
        }

        void Click(string Menu, string Item) { Click(Form, Menu, Item); }

        /// <summary>Clicks an item of a window's main menu, as a user picks it.</summary>
        internal static void Click(Form Form, string Menu, string Item)
        {
            // Ampersands are stripped so that mnemonic markers do not break the match. Single
            // throws if no item, or more than one, has the text.
            var M = Form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(I => I.Text.Replace("&", "") == Menu);
            M.DropDownItems.OfType<ToolStripMenuItem>().Single(I => I.Text.Replace("&", "") == Item).PerformClick();
            // Lets the click's handlers and the messages they post run before the caller asserts.
            Application.DoEvents();
        }

        [Fact]
        public void Builder_StartsWithTheEditorAndItsPanes()
        {
            Assert.True(Form.Visible);
            Assert.Contains(Form.CalcEditor, Form.Controls.Cast<Control>());
            // Both the code editor and the preview sit inside docking host windows, not directly
            // on the form.
            Assert.IsType<HostWindow>(Form.CalcEditor.CodeEditor.Parent);
            Assert.IsType<HostWindow>(Form.CalcEditor.Preview.Parent);
            Assert.Equal("Design Forms Builder - Untitled", Form.Text);
        }

        [Fact]
        public void ScriptTypedIntoTheEditor_Compiles_AndOneWithAnErrorIsListed()
        {
            Form.CalcEditor.CodeEditor.Code = "double a = 2;\ndouble b = a * 3;";
            Click("Calculation", "Compile");
            Assert.True(Form.CalcEditor.CalculationOK);
            Form.CalcEditor.MasterCLC.Calculate(0);
            // a = 2, so b = 2 * 3 = 6.
            Assert.Equal(6.0, Form.CalcEditor.MasterCLC["b"]);

            // The second line lacks the right operand of the multiplication.
            Form.CalcEditor.CodeEditor.Code = "double a = 2;\ndouble b = a * ;";
            Click("Calculation", "Compile");
            Assert.False(Form.CalcEditor.CalculationOK);
            Assert.IsType<HostWindow>(Form.CalcEditor.ErrorList.Parent);
            DataGridView Errors = Form.CalcEditor.ErrorList.Controls.OfType<DataGridView>().Single();
            Assert.Equal(1, Errors.Rows.Count);
            Assert.Equal(1, ((Parser.TError)Errors.Rows[0].DataBoundItem).Line);
        }

        [Fact]
        public void Script_SavedAsCls_AndLoadedInANewWindow()
        {
            string CLS = Path.Combine(Dir, "Beam.cls");
            // L is an input of the calculation: its value is kept beside the script (Beam.values).
            Form.CalcEditor.MasterCLC.ParentCalc.Variables.AddVariable(new TDouble("L") { Value = 6.0 });
            Form.CalcEditor.CodeEditor.Code = "double M = L * L / 8;";
            Form.CalcEditor.FileName = CLS;
            Assert.True(Form.Save(false));
            Assert.True(File.Exists(CLS));

            using (TMainForm Other = new TMainForm())
            {
                Assert.True(Other.OpenFile(CLS));
                Assert.Equal(Form.CalcEditor.CodeEditor.Code, Other.CalcEditor.CodeEditor.Code);
                Assert.True(Other.CalcEditor.CalculationOK);
                Other.CalcEditor.MasterCLC.Calculate(0);
                // The reopened window has L = 6 again, so M = 6 * 6 / 8 = 4.5.
                Assert.Equal(4.5, Other.CalcEditor.MasterCLC["M"]);
                Assert.Equal("Design Forms Builder - Beam.cls", Other.Text);
                // Cleared before the using block disposes the second window, so it closes with no
                // unsaved changes pending.
                Other.CalcEditor.NeedSave = false;
            }
        }
    }
}
