using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ControlsLibrary;
using Equations4;
using User;
using Xunit;

namespace DesignForms.Tests
{
    /// <summary>The User program (031) on its forms: contents, annotation in a second language, deleting a form, saved layout, File > New.</summary>
    public class UserProjectTests
    {
        /// <summary>The Slab script (English and German, its moment under BLOCK("Bending")) as the program opens it: saved by the form handler, with an annotation when given.</summary>
        static string SlabForm(params string[] URLs)
        {
            string Compiled = FormsTests.Compile("Slab");
            var Handler = new TCLCHandler(true) { MasterCLC = new TMasterCLC(Compiled) };
            Handler.MainDialog.MasterCLC = Handler.MasterCLC;
            if (URLs.Length > 0) Handler.MasterCLC.ParentCalc.Header.URLs = URLs;
            string Form = Path.Combine(Path.GetDirectoryName(Compiled), "SlabForm.clc");
            Handler.SaveCLC(Form, new TSaveContext(eExternCLCReferenceType.ID));
            return Form;
        }

        static List<CalcControl> CCs(MainForm M)
        {
            return (List<CalcControl>)typeof(MainForm).GetMethod("GetCCList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(M, null);
        }

        /// <summary>Clicks a command of the main menu, as the user does.</summary>
        internal static void Menu(MainForm M, string Name) { LayoutEditorTests.Field<ToolStripItem>(M, Name).PerformClick(); }

        [Fact]
        public void Content_OfFormWithBlock_ListsIt()
        {
            string Form = SlabForm();
            UserProgramTests.NoMessages(() =>
            {
                using (var M = new MainForm())
                {
                    M.Show();
                    M.NewForm("Slab", Form);
                    Menu(M, "MM_ViewContent");
                    TreeView Tree = CCs(M)[0].Content.Controls.OfType<TreeView>().Single();
                    Assert.Equal(new[] { "Bending" }, Tree.Nodes.Cast<TreeNode>().Select(N => N.Text));
                }
            });
        }

        /// <summary>
        /// A form annotated once (its first language's document), switched to German with the
        /// annotation open: the pane gets the document (Mono's browser has no engine to show it).
        /// </summary>
        [Fact]
        public void Annotation_ShownInSecondLanguage()
        {
            string Doc = Path.Combine(Path.GetTempPath(), "Slab notes.html");
            string Form = SlabForm(Doc);
            UserProgramTests.NoMessages(() =>
            {
                using (var M = new MainForm())
                {
                    M.NewForm("Slab", Form);
                    CalcControl CC = CCs(M)[0];
                    Menu(M, "MM_ViewAnnotation");
                    CC.SetLanguage(1);
                    Assert.Equal(Doc, CC.Annotation.MasterCLC.ParentCalc.Header.URLs[CC.ProjectItem.Language]);
                }
            });
        }

        [Fact]
        public void FormDeletedFromTabMenu_GoneFromSavedProject()
        {
            string Form = UserProgramTests.BeamForm();
            string CLP = Path.Combine(Path.GetDirectoryName(Form), "Deleted.clp");
            UserProgramTests.Messages(() =>
            {
                using (var M = new MainForm())
                {
                    M.Show();
                    foreach (string Caption in new[] { "First", "Second", "Third" })
                    {
                        M.NewForm("Beam", Form);
                        M.Project.Last().Caption = Caption;
                    }
                    CCs(M)[1].ContextMenuStrip.Items["CM_Delete"].PerformClick();
                    Application.DoEvents();
                    M.SaveProject(CLP);
                }
            }, "Yes");
            UserProgramTests.NoMessages(() =>
            {
                using (var M = new MainForm())
                {
                    M.OpenProject(CLP);
                    Assert.Equal(new[] { "First", "Third" }, M.Project.Select(I => I.Caption));
                }
            });
        }

        /// <summary>
        /// A form of the shipped templates: View > Output, then View > Save layout (kept in the user's data folder);
        /// the form opened again reads that layout (its two outputs) as its setup.
        /// </summary>
        [Fact]
        public void SavedLayout_UsedWhenFormOpenedAgain()
        {
            string Form = Path.Combine(Constants.TemplatesFolder, "SlabForm.clc");
            string Layout = Path.Combine(Constants.UserDataFolder, "Templates", "SlabForm.default");
            File.Copy(SlabForm(), Form, true);
            try
            {
                UserProgramTests.NoMessages(() =>
                {
                    using (var M = new MainForm())
                    {
                        M.NewForm("Slab", Form);
                        Menu(M, "MM_ViewOutput");
                        Menu(M, "MM_SaveLayout");
                    }
                    using (var M = new MainForm())
                    {
                        M.NewForm("Slab", Form);
                        Assert.Equal(2, CCs(M)[0].ProjectItem.SetupDoc.SelectNodes("/Root/Settings/Outputs/Output").Count);
                    }
                });
            }
            finally
            {
                File.Delete(Form);
                File.Delete(Layout);
            }
        }

        [Fact]
        public void FileNew_AfterOpeningForm_LeavesProgramRunning()
        {
            string Form = UserProgramTests.BeamForm();
            UserProgramTests.Messages(() =>
            {
                using (var M = new MainForm())
                {
                    M.Show();
                    M.NewForm("Beam", Form);
                    Application.DoEvents();
                    Menu(M, "MM_New");
                    Application.DoEvents();
                    Assert.Empty(M.Project);
                    Assert.Empty(CCs(M));
                    Assert.True(LayoutEditorTests.Field<TStartupScreen>(M, "StartupScreen").Visible);
                }
            }, "No");
        }
    }
}
