using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Builder;
using ControlsLibrary;
using Equations4;
using Tortetra.ALRILIX.Framework.Protection;
using Xunit;

namespace DesignForms.Tests
{
    /// <summary>The Builder's start behind its licence, typing in its editor and saving a reopened script, under Xvfb.</summary>
    public class BuilderJobsTests
    {
        [System.Runtime.InteropServices.DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr Name);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")] static extern int XSetInputFocus(IntPtr Display, IntPtr Window, int RevertTo, IntPtr Time);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr Display);

        readonly string Dir = Path.Combine(Path.GetTempPath(), "DesignFormsTests", Guid.NewGuid().ToString("N"));

        public BuilderJobsTests()
        {
            Directory.CreateDirectory(Dir);
            // The editor's dock layout goes to a folder of the test, not to the user's.
            Constants.CalcEditorLayoutFile = Path.Combine(Dir, "Layout.xml");
        }

        /// <summary>
        /// The Builder started as a user starts it, with a script to open: the licence stand-in
        /// refuses, the licence message is shown and the program ends without its window.
        /// </summary>
        [Fact]
        public void Start_RefusedByLicence()
        {
            string CLS = Path.Combine(Dir, "Beam.cls");
            var Texts = new List<string>();
            var Seen = new List<Form>();
            using (var T = new Timer { Interval = 200 })
            {
                T.Tick += (s, e) =>
                {
                    Seen.AddRange(Application.OpenForms.Cast<Form>());
                    foreach (Form F in Application.OpenForms.Cast<Form>().Where(F => F.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        Texts.AddRange(F.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(I => I.FieldType == typeof(string)).Select(I => (string)I.GetValue(F)));
                        F.Close();
                    }
                };
                T.Start();
                typeof(TMainForm).Assembly.GetType("Builder.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { CLS } });
            }
            Assert.Contains("No valid licence of Design Forms Builder was found.", Texts);
            Assert.DoesNotContain(Seen, F => F is TMainForm);
            Assert.Empty(Application.OpenForms.OfType<TMainForm>());
            Assert.Equal(eLicence.None, DefenderBind.BuilderLicence);
        }

        /// <summary>
        /// Letters typed into the code editor of the Builder's window (its own message loop, as a
        /// user's keys reach it) land in the script; none opens a menu ("d", "o" is Debug > Step over).
        /// </summary>
        [Fact]
        public void TextTypedIntoTheEditor_LandsInTheScript()
        {
            using (TMainForm Form = new TMainForm())
            {
                ExtendedTextBox ETB = (ExtendedTextBox)Form.CalcEditor.CodeEditor.GetType().GetField("ETB", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form.CalcEditor.CodeEditor);
                const string Typed = "double qq = 2;";
                bool MenuOpened = false;
                int Ticks = 0;
                var T = new Timer { Interval = 100 };
                T.Tick += (s, e) =>
                {
                    Ticks++;
                    MenuOpened |= Form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Any(M => M.DropDown.Visible);
                    if (Ticks == 3)
                    {
                        // Xvfb has no window manager: the window is given the keyboard as one would give it.
                        IntPtr Display = XOpenDisplay(IntPtr.Zero);
                        XSetInputFocus(Display, Form.Handle, 2, IntPtr.Zero);
                        XCloseDisplay(Display);
                        ETB.Focus();
                    }
                    // One key a tick, as a user types.
                    else if (Ticks > 3 && Ticks - 4 < Typed.Length) SendKeys.Send(Typed[Ticks - 4].ToString());
                    else if (Ticks > 3)
                    {
                        T.Stop();
                        Form.CalcEditor.NeedSave = false;
                        Form.Close();
                    }
                };
                T.Start();
                Form.ShowDialog();
                T.Dispose();
                Assert.Equal(Typed, ETB.Text);
                Assert.False(MenuOpened);
            }
        }

        /// <summary>
        /// A script saved as beam.cls, reopened in a new window, changed and saved: beam.cls itself
        /// is rewritten, and no second file (beam.CLS) appears beside it.
        /// </summary>
        [Fact]
        public void SaveOfAReopenedCls_RewritesThatFile()
        {
            string CLS = Path.Combine(Dir, "beam.cls");
            using (TMainForm Form = new TMainForm())
            {
                Form.CalcEditor.CodeEditor.Code = "double M = 1;";
                Form.CalcEditor.FileName = CLS;
                Assert.True(Form.Save(false));
            }
            using (TMainForm Form = new TMainForm())
            {
                Assert.True(Form.OpenFile(CLS));
                Form.CalcEditor.CodeEditor.Code = "double M = 2;";
                Assert.True(Form.Save(false));
            }
            Assert.Equal(new[] { "beam.cls" }, Directory.GetFiles(Dir, "beam.*").Select(Path.GetFileName).Where(F => F.ToLower() == "beam.cls"));
            using (TMainForm Form = new TMainForm())
            {
                Assert.True(Form.OpenFile(CLS));
                Assert.Equal("double M = 2;", Form.CalcEditor.CodeEditor.Code.Trim());
                Form.CalcEditor.NeedSave = false;
            }
        }
    }
}
