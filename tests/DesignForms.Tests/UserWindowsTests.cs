/*
 * Checks the user program's main window with Beam forms open, reading positions through the
 * control tree. One test looks at the menus and at where the input dialog and the report stand
 * inside the form's tab. The other saves a two-form project and reopens and resaves it twice,
 * checking that each form still hosts exactly one dialog and one report, and keeps its typed
 * values.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI.Docking;
using User;
using Xunit;

namespace DesignForms.Tests
{
    /// <summary>The Design Forms User program's (031) main window with its forms: menus, input dialogs and reports, as laid out and reopened.</summary>
    public class UserWindowsTests
    {
        /// <summary>
        /// Flattens a menu depth first, each item before its drop-down children, so items at any
        /// depth of the main and tool strips are checked.
        /// </summary>
        static IEnumerable<ToolStripItem> Items(ToolStripItemCollection List)
        {
            return List.Cast<ToolStripItem>().SelectMany(I => new[] { I }.Concat(I is ToolStripDropDownItem D ? Items(D.DropDownItems) : new ToolStripItem[0]));
        }

        /// <summary>
        /// Maps a control's client area through screen coordinates into the form's client
        /// coordinates, so rectangles of nested controls can be compared with one another.
        /// </summary>
        static Rectangle InForm(Form F, Control C) { return F.RectangleToClient(C.RectangleToScreen(C.ClientRectangle)); }

        [Fact]
        public void MainWindow_WithAForm_ShowsMenusInputAndReport()
        {
            string Form = UserProgramTests.BeamForm();
            UserProgramTests.NoMessages(() =>
            {
                using (var M = new MainForm())
                {
                    M.NewForm("Beam", Form);
                    M.Show();
                    Application.DoEvents();
                    var Menus = M.Controls.OfType<ToolStrip>().ToList();
                    // Only the tool strips placed directly on the main window are counted: the
                    // main menu and one more strip.
                    Assert.Equal(2, Menus.Count);
                    Assert.All(Menus.SelectMany(S => Items(S.Items)).Where(I => !(I is ToolStripSeparator)), I => Assert.False(string.IsNullOrEmpty(I.Text), I.Name));
                    // The ampersand marks each item's access key, so it is part of the text
                    // compared.
                    Assert.Equal(new[] { "&File", "F&orms", "&Groups", "&View", "&Tools", "&Help" }, M.MainMenuStrip.Items.Cast<ToolStripItem>().Take(6).Select(I => I.Text));

                    // The form's tab fills the window below the menus; in it the input dialog and the report stand side by side.
                    var Tab = InForm(M, M.Tab);
                    Assert.True(Tab.Top >= Menus.Max(S => S.Bottom) && Tab.Width > 900 && Tab.Height > 500, Tab.ToString());
                    // The selected tab page's first control holds, as its own first control, the
                    // dock whose windows host the form's panes.
                    var Windows = ((RadDock)M.Tab.SelectedTab.Controls[0].Controls[0]).DockWindows;
                    HostWindow Input = Windows.Single(W => W.Controls[0] is TUserDialog), Report = Windows.Single(W => W.Controls[0] is TOutput);
                    Assert.Equal(("Input", "Output"), (Input.Text, Report.Text));
                    Rectangle In = InForm(M, Input), Out = InForm(M, Report);
                    Assert.True(In.Width > 300 && In.Height > 400 && Out.Width > 300 && Out.Height > 400, In + " " + Out);
                    // Input's right edge at or before Report's left edge means the two panes do
                    // not overlap, with input on the left.
                    Assert.True(In.Right <= Out.Left && Tab.Contains(In) && Tab.Contains(Out), In + " " + Out);
                }
            });
        }

        /// <summary>A project of two forms saved, opened, saved and opened again: each form keeps one input dialog and one report, and its values.</summary>
        [Fact]
        public void Project_Reopened_HasOneInputAndReportPerForm()
        {
            string Form = UserProgramTests.BeamForm();
            string CLP = Path.Combine(Path.GetDirectoryName(Form), "Reopened.clp");
            UserProgramTests.NoMessages(() =>
            {
                using (var M = new MainForm())
                {
                    M.NewForm("Beam", Form);
                    M.NewForm("Beam", Form);
                    UserProgramTests.Fill(M.Project[0], 6.0, 10000.0);
                    UserProgramTests.Fill(M.Project[1], 4.0, 5000.0);
                    M.SaveProject(CLP);
                }
                // Each pass saves back to the same file, so the second pass opens what the first
                // reopened project wrote; panes or values duplicated on save would show up there.
                for (int i = 0; i < 2; i++)
                    using (var M = new MainForm())
                    {
                        M.OpenProject(CLP);
                        var Forms = M.Tab.TabPages.Cast<TabPage>().Select(P => (CalcControl)P.Controls[0]).ToList();
                        // Component 1's box shows the first value given to Fill, formatted with
                        // two decimals: 6.0 becomes "6.00".
                        Assert.Equal(new[] { "6.00", "4.00" }, Forms.Select(C => C.ProjectItem.Dialog.Dialog.GetComponentByID(1).Controls.Find("TB", true).Single().Text));
                        foreach (CalcControl C in Forms)
                        {
                            var Windows = ((RadDock)C.Controls[0]).DockWindows;
                            // Names are sorted so the check does not depend on the order the dock
                            // lists its windows in.
                            Assert.Equal(new[] { "TOutput1", "TUserDialog1" }, Windows.Select(W => W.Name).OrderBy(N => N));
                            Assert.Same(C.ProjectItem.Dialog, Windows.Single(W => W.Name == "TUserDialog1").Controls[0]);
                            Assert.Same(Assert.Single(C.Outputs), Windows.Single(W => W.Name == "TOutput1").Controls[0]);
                        }
                        M.SaveProject(CLP);
                    }
            });
        }
    }
}
