using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalcEditor;
using ControlsLibrary;
using Equations4;
using Xunit;

namespace DesignForms.Tests
{
    /// <summary>The editor's report preview, input dialog designer and translation table, driven through its forms.</summary>
    public class LayoutEditorTests
    {
        /// <summary>A field of the object's class or of a class it derives from; the default when there is none.</summary>
        internal static T Field<T>(object O, string Name)
        {
            for (Type C = O.GetType(); C != null; C = C.BaseType)
                if (C.GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) is FieldInfo F) return (T)F.GetValue(O);
            return default(T);
        }

        internal static void Call(object O, string Method, params object[] Args)
        {
            O.GetType().GetMethod(Method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(O, Args);
        }

        /// <summary>The editor in a shown form with a new calculation, its script typed in and compiled.</summary>
        static TCalcEditor NewEditor(Form Host, string Code)
        {
            var Editor = new TCalcEditor { Dock = DockStyle.Fill };
            Host.Controls.Add(Editor);
            Host.Size = new Size(1200, 900);
            Host.Show();
            Application.DoEvents();
            Editor.CreateNew();
            Editor.CodeEditor.Code = Code;
            Assert.Empty(Editor.Compile(true, false));
            return Editor;
        }

        [Fact]
        public void Preview_ShowsTheReportInPages()
        {
            using (var Host = new Form())
            {
                TCalcEditor Editor = NewEditor(Host, "TEXT(\"First page\");\ndouble a = 2;\nPAGEBREAK();\nTEXT(\"Second page\");\n");

                Assert.Equal(2, Editor.Preview.Pars.Count);
                Assert.Equal(new[] { "First page", "a = 2 = 2.000" }, Editor.Preview.Pars[0].Lines.Select(L => L.Text));
                Assert.Equal("Second page", Editor.Preview.Pars[1].Lines.Single().Text);
                // The panel scrolls to the bottom of the second page.
                Assert.Equal(2 * 1123 + 50, Field<Label>(Editor.Preview, "BorderLabel").Location.Y);
            }
        }

        /// <summary>
        /// Two components are taken from the toolbox onto the main dialog; a number typed into the
        /// one bound to an input variable shows in the report preview.
        /// </summary>
        [Fact]
        public void InputDialog_DesignedWithTwoComponentsAndPreviewed()
        {
            bool Update = BuilderSettings.DialogInputChangeUpdate;
            BuilderSettings.DialogInputChangeUpdate = true;
            try
            {
                using (var Host = new Form())
                {
                    TCalcEditor Editor = NewEditor(Host, "double a;\nbool full;\ndouble b = a * 2;\n");
                    Field<TabControl>(Editor, "TabCtrl").SelectedTab = Field<TabPage>(Editor, "DialogTab");
                    TDialogBuilder Builder = Editor.DialogBuilder;
                    ListView ToolBox = Field<ListView>(Builder, "ToolBox");
                    foreach (int Item in new[] { 1, 3 })
                    {
                        ToolBox.SelectedItems.Clear();
                        ToolBox.Items[Item].Selected = true;
                        Call(Builder, "ToolBox_DoubleClick", ToolBox, EventArgs.Empty);
                    }
                    var Components = Builder.MainDialog.GetComponents().ToList();
                    Assert.Equal(new[] { typeof(TDoubleInput), typeof(TCheckBox) }, Components.Select(C => C.GetType()).OrderBy(T => T.Name == "TCheckBox"));

                    TDoubleInput Input = Components.OfType<TDoubleInput>().Single();
                    // A click selects the input and shows it in the property grid, where its variable is set.
                    Call(Builder, "Control_MouseDown", Input, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    Call(Builder, "Control_MouseUp", Input, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    Assert.Same(Input, Field<FilteredPropertyGrid>(Builder, "PropGrid").SelectedObjects.Single());
                    Input.Variable = Editor.MasterCLC.ParentCalc.Variables["a"];
                    TextBox TB = Field<TextBox>(Input, "TB");
                    TB.Text = "5";
                    Call(Input, "TB_Validating", TB, new System.ComponentModel.CancelEventArgs());

                    Assert.Contains("b = a ∙ 2 = 10.000", Editor.Preview.Pars.SelectMany(P => P.Lines).Select(L => L.Text));
                }
            }
            finally { BuilderSettings.DialogInputChangeUpdate = Update; }
        }

        /// <summary>
        /// A language is added through the new-language dialog, a text translated in the grid, and
        /// the table exported as a workbook that holds both languages.
        /// </summary>
        [Fact]
        public void Translation_Exported()
        {
            using (var Host = new Form())
            {
                TCalcEditor Editor = NewEditor(Host, "TEXT(\"Beam\");\n");
                TLanguageGrid Grid = Editor.LanguageGrid;
                AddLanguage(Grid, "de-DE");
                Assert.Equal(2, Grid.LangCount);

                // The grid holds the text as the script writes it, quoted.
                DataGridViewRow Row = Grid.Grid.Rows.Cast<DataGridViewRow>().Single(R => (R.Cells[2].Value ?? "").ToString() == "\"Beam\"");
                Row.Cells[3].Value = "\"Träger\"";
                string File = Path.Combine(Path.GetTempPath(), "DesignFormsTests", Guid.NewGuid().ToString("N"), "Beam.xlsx");
                Directory.CreateDirectory(Path.GetDirectoryName(File));
                Editor.ExportTranslation(File);

                string[,] Table = OpenXMLTools.ReadXLSX(File);
                var Cells = Enumerable.Range(0, Table.GetLength(0)).SelectMany(i => Enumerable.Range(0, Table.GetLength(1)).Select(j => Table[i, j])).ToList();
                Assert.Contains("DEU", Cells);
                Assert.Contains("\"Beam\"", Cells);
                Assert.Contains("\"Träger\"", Cells);
            }
        }
        /// <summary>A language added to the translation grid through its new-language dialog.</summary>
        internal static void AddLanguage(TLanguageGrid Grid, string Culture)
        {
            EventHandler Choose = null;
            Choose = (s, e) =>
            {
                Form Dialog = Application.OpenForms.OfType<TNewLanguage>().FirstOrDefault();
                if (Dialog == null) return;
                Application.Idle -= Choose;
                ComboBox List = Field<ComboBox>(Dialog, "LangList");
                List.SelectedIndex = List.Items.Cast<TComboboxItem>().ToList().FindIndex(I => ((System.Globalization.CultureInfo)I.Value).Name == Culture);
                Field<Button>(Dialog, "BTN_OK").PerformClick();
            };
            Application.Idle += Choose;
            Call(Grid, "CM_AddLanguage_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// A new calculation has the six layouts the layouts form edits (it reads six rows back);
        /// a layout renamed and switched on there is what the preview's layout list then shows.
        /// </summary>
        [Fact]
        public void Layouts_OfANewCalculationEditedInTheLayoutsForm()
        {
            var Calculation = new TMasterCLC().ParentCalc;
            using (var Form = new LayoutsForm())
            {
                Form.Shown += (s, e) =>
                {
                    DataGridView Grid = Field<DataGridView>(Form, "Grid");
                    Grid[1, 1].Value = "Short";
                    Grid[0, 1].Value = true;
                    Field<Button>(Form, "BTN_OK").PerformClick();
                };
                Form.MyShow(Calculation);
            }
            Assert.Equal(new[] { "Layout 1", "Short", "Layout 3", "Layout 4", "Layout 5", "Layout 6" }, Calculation.Layouts.Select(L => L.Name[0]));
            Assert.Equal(new[] { true, true, false, false, false, false }, Calculation.Layouts.Select(L => L.Active));
            var Combo = new TLayoutCombo { Layouts = Calculation.Layouts };
            Assert.Equal("Short", Combo.Items[1]);
        }
    }
}
