using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ControlsLibrary;
using Equations4;
using User;
using Xunit;

namespace DesignForms.Tests
{
    /// <summary>The Design Forms User program (031): forms filled and reported, projects, header/footer, exports, batch runs, menus, licence.</summary>
    public class UserProgramTests
    {
        /// <summary>
        /// A form as the program opens it: the Beam script compiled by the compiler program, with a
        /// dialog of two inputs (span L, load q), saved by the form handler into a CLC.
        /// </summary>
        internal static string BeamForm()
        {
            string Compiled = FormsTests.Compile("Beam");
            var Handler = new TCLCHandler(true) { MasterCLC = new TMasterCLC(Compiled) };
            Handler.MainDialog.MasterCLC = Handler.MasterCLC;
            Handler.MainDialog.Controls.Add(new TDoubleInput(Handler.MainDialog) { Variable = Handler.MasterCLC.ParentCalc.Variables["L"], ComponentID = 1 });
            Handler.MainDialog.Controls.Add(new TDoubleInput(Handler.MainDialog) { Variable = Handler.MasterCLC.ParentCalc.Variables["q"], ComponentID = 2 });
            string Form = Path.Combine(Path.GetDirectoryName(Compiled), "BeamForm.clc");
            Handler.SaveCLC(Form, new TSaveContext(eExternCLCReferenceType.ID));
            return Form;
        }

        /// <summary>Fills the form's inputs through its dialog (as the user types them).</summary>
        static void Fill(TProjectItem Item, double L, double q)
        {
            ((TInput)Item.Dialog.Dialog.GetComponentByID(1)).VariableValue = L;
            ((TInput)Item.Dialog.Dialog.GetComponentByID(2)).VariableValue = q;
        }

        static string ReportText(TProjectItem Item) { return string.Join("\n", Item.Pars.SelectMany(P => P.Lines).Select(L => L.Text)); }

        /// <summary>Runs the body; a message box the program shows meanwhile is closed and fails the test.</summary>
        static void NoMessages(Action Body)
        {
            var Texts = new List<string>();
            using (var T = new Timer { Interval = 200 })
            {
                T.Tick += (s, e) =>
                {
                    foreach (Form F in Application.OpenForms.Cast<Form>().Where(F => F.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        Texts.Add(F.Text + ": " + string.Join(" ", F.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                            .Where(I => I.FieldType == typeof(string)).Select(I => I.GetValue(F))));
                        F.Close();
                    }
                };
                T.Start();
                Body();
            }
            Assert.True(Texts.Count == 0, string.Join("\n", Texts));
        }

        [Fact]
        public void NewForm_FilledAndCalculated_ShowsReportPages()
        {
            string Form = BeamForm();
            NoMessages(() =>
            {
                using (var M = new MainForm())
                {
                    M.NewForm("Beam", Form);
                    TProjectItem Item = Assert.Single(M.Project);
                    Fill(Item, 6.0, 10000.0);
                    Item.Pars = null;

                    Assert.NotEmpty(Item.Pages);
                    Assert.Equal(45000.0, (double)Item.MasterCLC["M"], 6);
                    Assert.Contains("Simply supported beam", ReportText(Item));
                    Assert.Contains("45.00 kNm", ReportText(Item));
                }
            });
        }
    }
}
