using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Equations4;
using User;
using Xunit;

namespace DesignForms.Tests
{
    /// <summary>The Design Forms User program's dialogs (031), opened from its main window's menus, laid out from their designer resources.</summary>
    public class UserDialogsLayoutTests
    {
        static IEnumerable<Control> All(Control Parent) { return Parent.Controls.Cast<Control>().SelectMany(C => new[] { C }.Concat(All(C))); }

        /// <summary>
        /// Clicks the main window's menu item; once the dialog it shows is Ready, runs Check on it and closes it as its
        /// OK or Finish button does. A failed check is thrown when the dialog has closed.
        /// </summary>
        static void OnDialog(MainForm Main, string MenuItem, Type Dialog, Func<Form, bool> Ready, Action<Form> Check)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo Failure = null;
            bool Checked = false;
            DateTime Deadline = DateTime.Now.AddSeconds(60);
            using (var T = new Timer { Interval = 300 })
            {
                T.Tick += (s, e) =>
                {
                    Form F = Application.OpenForms.Cast<Form>().FirstOrDefault(O => O.GetType() == Dialog && O.Visible);
                    if (F == null || (!Ready(F) && DateTime.Now < Deadline)) return;
                    T.Stop();
                    try { Check(F); } catch (Exception E) { Failure = System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(E); }
                    Checked = true;
                    F.DialogResult = DialogResult.OK;
                    F.Close();
                };
                T.Start();
                UserProjectTests.Menu(Main, MenuItem);
            }
            Failure?.Throw();
            Assert.True(Checked, MenuItem + " showed no " + Dialog.Name);
        }

        /// <summary>
        /// The dialog has its title; its controls, in its groups, panels and split panels, have sizes and lie inside
        /// without overlapping; each named control or tool strip item ("Name=Text") shows its text, an item on its strip.
        /// </summary>
        static void AssertShown(Form Dialog, string Title, string[] Texts)
        {
            Assert.Equal(Title, Dialog.Text);
            SettingsFormLayoutTests.AssertLaidOut(Dialog);
            foreach (SplitContainer Split in All(Dialog).OfType<SplitContainer>())
                SettingsFormLayoutTests.AssertLaidOut(Split);
            foreach (string[] NameText in Texts.Select(T => T.Split('=')))
            {
                Control C = Dialog.Controls.Find(NameText[0], true).SingleOrDefault();
                if (C != null)
                {
                    Assert.Equal(NameText[1], C.Text);
                    continue;
                }
                ToolStrip Strip = All(Dialog).OfType<ToolStrip>().First(S => S.Items.ContainsKey(NameText[0]));
                ToolStripItem Item = Strip.Items[NameText[0]];
                Assert.Equal(NameText[1], Item.Text);
                Assert.Equal(ToolStripItemPlacement.Main, Item.Placement);
                Assert.True(Strip.ClientRectangle.Contains(Item.Bounds), Item.Name + " " + Item.Bounds + " in " + Strip.ClientRectangle);
            }
        }

        [Theory]
        [InlineData("MM_SetPageSettings", typeof(TPageSetupDialog), "Page setup", "label8=Printer", "label5=Size", "label6=Source", "RB_Portrait=Portrait",
            "RB_Landscape=Landscape", "label1=Left", "label3=Bottom", "CHB_LineHeader=Header", "BTN_OK=OK", "BTN_Cancel=Cancel")]
        [InlineData("MM_SetHeaderFooter", typeof(HeaderFooterForm), "Header and footer", "GB_Header=Header", "GB_Footer=Footer", "IM_Open=Open",
            "IM_Save=Save", "IM_Finish=Finish", "IM_Bold=B", "IM_Italic=I", "IM_InsertField=Insert field")]
        [InlineData("MM_FormPackageManager", typeof(TMenuEditor), "Form package and menu manager", "IM_AddFolder=Folder", "IM_AdSubFolder=Subfolder",
            "IM_Rename=Rename", "IM_Remove=Remove", "IM_OK=OK")]
        [InlineData("MM_SetProjectProperties", typeof(TProjectPropertiesForm), "Project properties", "IM_Open=Open", "IM_Save=Save", "IM_Finish=Finish")]
        public void Dialog_ShowsItsControlsWithSizesAndTexts(string MenuItem, Type Dialog, string Title, params string[] Texts)
        {
            // The menu manager's OK saves the menu: to a file of the test's own.
            string OldMenu = Constants.UserMenuDefinition;
            Constants.UserMenuDefinition = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                using (var Main = new MainForm())
                {
                    Main.Show();
                    OnDialog(Main, MenuItem, Dialog, F => true, F => AssertShown(F, Title, Texts));
                }
            }
            finally { Constants.UserMenuDefinition = OldMenu; }
        }

        /// <summary>
        /// In the program's message loop, the header/footer editor finished with a header typed and the footer left
        /// empty (its edit box never opened) keeps the header and leaves the main window open.
        /// </summary>
        [Fact]
        public void HeaderFooter_FinishedWithAnEmptyBand_KeepsTheMainWindowAndTheHeader()
        {
            using (var Main = new MainForm())
            using (var T = new Timer { Interval = 100 })
            {
                bool Open = false;
                T.Tick += (s, e) =>
                {
                    T.Stop();
                    OnDialog(Main, "MM_SetHeaderFooter", typeof(HeaderFooterForm), F => true, F =>
                    {
                        THFPanel Header = LayoutEditorTests.Field<THFEditor>(F, "Header").MainPanel;
                        LayoutEditorTests.Call(Header, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 20, 10, 0));
                        Header.EditBox.Text = "Title";
                    });
                    Open = Main.Visible;
                    Main.Close();
                };
                // An exception that the loop catches leaves Application.Run, as it ends the program (Mono first shows it in a dialog).
                System.Threading.ThreadExceptionEventHandler Rethrow = (s, e) => System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.Exception).Throw();
                Application.ThreadException += Rethrow;
                T.Start();
                try { Application.Run(Main); } finally { Application.ThreadException -= Rethrow; }
                Assert.True(Open);
                Assert.Equal("Title", Assert.IsType<TTextBox>(Assert.Single(Main.Project.ProjectSettings.HF.HeaderContent)).OrigText);
            }
        }

        /// <summary>Print lists the project's forms and previews their report pages, each page drawn once in its place.</summary>
        [Fact]
        public void Print_ShowsTheReportPages()
        {
            string Form = UserProgramTests.BeamForm();
            using (var Main = new MainForm())
            {
                Main.Show();
                Main.NewForm("Beam", Form);
                var Pages = typeof(PrintForm).GetField("Pages", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                // The preview pass ends by setting the page scroll bar to the pages drawn.
                Func<Form, bool> Previewed = F => Pages.GetValue(F) is List<TOutputPage> P && ((VScrollBar)F.Controls.Find("ScrollBar", true)[0]).Maximum == P.Count - 1;
                OnDialog(Main, "MM_Print", typeof(PrintForm), Previewed, F =>
                {
                    AssertShown(F, "Print", new[] { "BTN_Print=Print...", "BTN_SetMargin=Page setup..." });
                    Assert.True(Previewed(F));
                    var Drawn = (List<TOutputPage>)Pages.GetValue(F);
                    Assert.Equal(Main.Project[0].Pages, Drawn);
                    Assert.Equal(Enumerable.Range(0, Drawn.Count), Drawn.Select(P => P.Page));
                    Control Preview = F.Controls.Find("Preview", true)[0];
                    Assert.True(Preview.Width > 400 && Preview.Height > 400, Preview.Size.ToString());
                    var Grid = (DataGridView)F.Controls.Find("Grid", true)[0];
                    Assert.Equal(new[] { "Print", "Form" }, Grid.Columns.Cast<DataGridViewColumn>().Select(C => C.HeaderText));
                    Assert.Equal("Beam", Grid.Rows[0].Cells[1].FormattedValue);
                });
            }
        }
    }
}
