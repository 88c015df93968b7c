/*
 * Checks the forms program end to end. Each test builds a compiled Beam form on disk with
 * BeamForm, opens it in a MainForm and drives it as a user would; Fill sets input values and
 * raises the dialog's change notice. The tests then check results, saved files and exit codes.
 * Messages runs a body on the calling thread while a WinForms timer closes or answers each message
 * box and records its texts; NoMessages fails if any box appeared. Batch tests read the
 * process-wide Environment.ExitCode and reset it to 0 in finally, and the last test starts the
 * program as a separate mono process.
 */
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
            // Compile returns the compiled file's path, and the form is written into the same
            // folder, so that folder serves as the work folder for every file a test makes.
            string Compiled = FormsTests.Compile("Beam");
            var Handler = new TCLCHandler(true) { MasterCLC = new TMasterCLC(Compiled) };
            // The dialog is given the handler's MasterCLC so that both refer to the one
            // calculation whose variables the two inputs below are bound to.
            Handler.MainDialog.MasterCLC = Handler.MasterCLC;
            // ComponentID 1 (L) and 2 (q) are the IDs Fill looks up with GetComponentByID, so
            // these numbers and Fill's pairs must change together.
            Handler.MainDialog.Controls.Add(new TDoubleInput(Handler.MainDialog) { Variable = Handler.MasterCLC.ParentCalc.Variables["L"], ComponentID = 1 });
            Handler.MainDialog.Controls.Add(new TDoubleInput(Handler.MainDialog) { Variable = Handler.MasterCLC.ParentCalc.Variables["q"], ComponentID = 2 });
            string Form = Path.Combine(Path.GetDirectoryName(Compiled), "BeamForm.clc");
            // The form is saved with ID references, and the returned path is what NewForm opens
            // later.
            Handler.SaveCLC(Form, new TSaveContext(eExternCLCReferenceType.ID));
            return Form;
        }

        /// <summary>Fills the form's inputs through its dialog, as the user types them: each input's value, then the dialog's notice of the change.</summary>
        internal static void Fill(TProjectItem Item, double L, double q)
        {
            // Each tuple pairs a ComponentID from BeamForm with its value, so the span (1) is set
            // before the load (2).
            foreach (var (ID, Value) in new[] { (1, L), (2, q) })
            {
                var Input = (TInput)Item.Dialog.Dialog.GetComponentByID(ID);
                Input.VariableValue = Value;
                // The tests read M and the report right after Fill without calling Calculate, so
                // the refresh comes from this change notice, not from setting VariableValue alone.
                Item.Dialog.Dialog.OnInputChanged(Input, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Joins the text of every line of every paragraph with newlines, so Contains finds a
        /// phrase anywhere in the report; an item with no paragraphs gives an empty string.
        /// </summary>
        static string ReportText(TProjectItem Item) { return string.Join("\n", Item.Pars.SelectMany(P => P.Lines).Select(L => L.Text)); }

        /// <summary>Runs the tasks the program starts (the preview refresh after an input) at once, on the starting thread, so no two drawings of a form overlap.</summary>
        class InlineScheduler : System.Threading.Tasks.TaskScheduler
        {
            /// <summary>
            /// QueueTask runs the task at once instead of holding it, and inline execution is
            /// always allowed. Nothing is ever queued, so GetScheduledTasks has nothing to list.
            /// </summary>
            protected override void QueueTask(System.Threading.Tasks.Task T) { TryExecuteTask(T); }
            protected override bool TryExecuteTaskInline(System.Threading.Tasks.Task T, bool Queued) { return TryExecuteTask(T); }
            protected override IEnumerable<System.Threading.Tasks.Task> GetScheduledTasks() { return new System.Threading.Tasks.Task[0]; }
        }

        /// <summary>A message box's title and texts.</summary>
        internal static string MessageText(Form F)
        {
            // Gives the title, then the values of the string fields that reflection returns for
            // the box's runtime type with NonPublic|Instance, joined by spaces. A null field joins
            // as empty.
            return F.Text + ": " + string.Join(" ", F.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Where(I => I.FieldType == typeof(string)).Select(I => I.GetValue(F)));
        }

        /// <summary>Runs the body (its tasks inline); the message boxes the program shows meanwhile are closed (or answered with the button Answer), and their texts given.</summary>
        internal static List<string> Messages(Action Body, string Answer = null)
        {
            var Texts = new List<string>();
            // A System.Windows.Forms.Timer ticks through the message loop, and a modal message box
            // runs its own loop, so the tick fires while the box is open and Body is blocked on
            // it.
            using (var T = new Timer { Interval = 200 })
            {
                T.Tick += (s, e) =>
                {
                    // Boxes are matched by a type name containing "MessageBox". ToList takes a
                    // snapshot because closing a form changes Application.OpenForms during the
                    // loop.
                    foreach (Form F in Application.OpenForms.Cast<Form>().Where(F => F.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        Texts.Add(MessageText(F));
                        // Answer "Yes" clicks the Yes button, as the project tests do to confirm a
                        // delete. When Answer is null or no button has that text, the box is
                        // simply closed.
                        Button B = F.Controls.OfType<Button>().FirstOrDefault(C => C.Text == Answer);
                        if (B != null) B.PerformClick(); else F.Close();
                    }
                };
                T.Start();
                // The body runs inside StartNew on this thread. While it runs,
                // TaskScheduler.Current is the inline scheduler, so tasks it starts with
                // Task.Factory.StartNew and no scheduler also run inline. GetResult rethrows
                // Body's own exception. If boxes were shown, that exception is wrapped with their
                // texts; otherwise it propagates unchanged.
                try { System.Threading.Tasks.Task.Factory.StartNew(Body, System.Threading.CancellationToken.None, System.Threading.Tasks.TaskCreationOptions.None, new InlineScheduler()).GetAwaiter().GetResult(); }
                catch (Exception E) when (Texts.Count > 0) { throw new Exception(string.Join("\n", Texts), E); }
            }
            // An empty list means no message box was seen while Body ran.
            return Texts;
        }

        /// <summary>
        /// Fails with the collected texts as the assertion message, so a failing test shows what
        /// the program reported.
        /// </summary>
        internal static void NoMessages(Action Body)
        {
            List<string> Texts = Messages(Body);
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
                    // Assert.Single also checks that NewForm added exactly one item to the new,
                    // empty project.
                    TProjectItem Item = Assert.Single(M.Project);
                    Fill(Item, 6.0, 10000.0);

                    Assert.NotEmpty(Item.Pages);
                    // With L = 6 and q = 10000, the asserted moment is q·L²/8 = 10000·36/8 =
                    // 45000, compared to 6 decimal places.
                    Assert.Equal(45000.0, (double)Item.MasterCLC["M"], 6);
                    Assert.Contains("Simply supported beam", ReportText(Item));
                    // The report must show the same moment as "45.00 kNm".
                    Assert.Contains("45.00 kNm", ReportText(Item));
                }
            });
        }
    
        [Fact]
        public void Project_WithTwoForms_SavedAndOpened()
        {
            string Form = BeamForm();
            string CLP = Path.Combine(Path.GetDirectoryName(Form), "Two forms.clp");
            NoMessages(() =>
            {
                using (var M = new MainForm())
                {
                    M.NewForm("Beam", Form);
                    M.NewForm("Beam", Form);
                    // Different spans and loads let the reopened project tell the two forms apart
                    // by L and M.
                    Fill(M.Project[0], 6.0, 10000.0);
                    Fill(M.Project[1], 4.0, 5000.0);
                    M.Project[1].Caption = "Second beam";
                    M.SaveProject(CLP);
                }
                using (var M = new MainForm())
                {
                    M.OpenProject(CLP);
                    Assert.Equal(2, M.Project.Count);
                    Assert.Equal("Second beam", M.Project[1].Caption);
                    Assert.Equal(6.0, (double)M.Project[0].MasterCLC["L"], 9);
                    Assert.Equal(4.0, (double)M.Project[1].MasterCLC["L"], 9);
                    // Calculate runs before M is read. With L = 4 and q = 5000, the asserted M is
                    // 5000·16/8 = 10000.
                    M.Project[1].MasterCLC.Calculate();
                    Assert.Equal(5000.0 * 16 / 8, (double)M.Project[1].MasterCLC["M"], 6);
                }
            });

            // A file that is not a project, opened over it: a message, and the window no longer names the project, so Save cannot overwrite it.
            string Broken = Path.Combine(Path.GetDirectoryName(Form), "Broken.clp");
            System.IO.File.WriteAllText(Broken, "not a project");
            // A valid project is opened first, then the broken one. The program must show a
            // message and fall back to the name "Untitled".
            Assert.NotEmpty(Messages(() => { using (var M = new MainForm()) { M.OpenProject(CLP); M.OpenProject(Broken); Assert.Equal("Untitled", M.FileName); } }));
        }
    
        [Fact]
        public void HeaderFooter_SavedAndLoaded_FillsPageFields()
        {
            // A GUID file name keeps runs from sharing the settings file.
            string File = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            var Settings = new TProjectSettings();
            Settings.Properties.Project.Name = "Bridge";
            // The "<PROJECT.NAME>" placeholder is replaced with Properties.Project.Name when the
            // header is drawn, which is checked at the end.
            Settings.HF.HeaderContent.Add(new TTextBox(null, "<PROJECT.NAME>", new System.Drawing.Point(10, 5), new System.Drawing.Font("Arial", 10), System.Drawing.Color.Blue));
            Settings.HF.HeaderContent.Add(new User.TPictureBox(null, new System.Drawing.Rectangle(400, 0, 40, 30), new System.Drawing.Bitmap(8, 8)));
            Settings.HF.FooterContent.Add(new TTextBox(null, "Page <PAGE> of <PAGES>", new System.Drawing.Point(300, 2), new System.Drawing.Font("Arial", 8), System.Drawing.Color.Black) { Alignment = HorizontalAlignment.Center });
            Settings.SaveToXML(File, false);

            var Loaded = new TProjectSettings();
            Loaded.LoadFromXML(File, false);
            Assert.Equal("Bridge", Loaded.Properties.Project.Name);
            Assert.Equal(new[] { typeof(TTextBox), typeof(User.TPictureBox) }, Loaded.HF.HeaderContent.Select(C => C.GetType()));
            Assert.Equal(new System.Drawing.Rectangle(400, 0, 40, 30), Loaded.HF.HeaderContent[1].Bounds);
            // The asserted header height is the picture's bottom edge (0 + 30) plus 2.
            Assert.Equal(30 + 2, Loaded.HF.HeaderHeight);
            var Footer = (TTextBox)Assert.Single(Loaded.HF.FooterContent);
            Assert.Equal(HorizontalAlignment.Center, Footer.Alignment);

            // Drawing the footer for page 2 of 5 writes the filled text into the box's own Text,
            // so the same loaded box is checked afterwards. The metafile itself is disposed at
            // once, since only that side effect is checked.
            Loaded.HF.GetFooterMF(Loaded, 2, 5).Dispose();
            Assert.Equal("Page 2 of 5", Footer.Text);
            Loaded.HF.GetHeaderMF(Loaded, 1, 5).Dispose();
            Assert.Equal("Bridge", ((TTextBox)Loaded.HF.HeaderContent[0]).Text);
        }

        /// <summary>A project of two forms, with a header, exported to Word: captions, one picture a report page, the header's text.</summary>
        [Fact]
        public void Project_ExportedToDOCX()
        {
            string Form = BeamForm();
            string Docx = Path.Combine(Path.GetDirectoryName(Form), "Report.docx");
            {
                // The program then opens the document with the desktop's program for it, which Mono does not find: that is the one message.
                List<string> Texts = Messages(() =>
                {
                    using (var M = new MainForm())
                    {
                        M.NewForm("Beam", Form);
                        M.NewForm("Beam", Form);
                        M.Project[0].Caption = "First beam";
                        M.Project[1].Caption = "Second beam";
                        M.Project.ProjectSettings.HF.HeaderContent.Add(new TTextBox(null, "Design report", new System.Drawing.Point(0, 0), new System.Drawing.Font("Arial", 10), System.Drawing.Color.Black));
                        Export.ExportToDOCX(Docx, M.Project);
                        // The expected number of pictures is the paragraph count over all items.
                        // For example, two forms of 3 paragraphs each give 6 pictures and 6 image
                        // parts.
                        int Pages = M.Project.Sum(I => I.Pars.Count);

                        using (var Doc = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(Docx, false))
                        {
                            var Body = Doc.MainDocumentPart.Document.Body;
                            // Empty paragraphs are dropped, so only the two captions are left, in
                            // project order.
                            var Texts = Body.Elements<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().Select(P => P.InnerText).Where(T => T != "").ToList();
                            Assert.Equal(new[] { "First beam", "Second beam" }, Texts);
                            Assert.Equal(Pages, Body.Descendants<DocumentFormat.OpenXml.Drawing.Pictures.Picture>().Count());
                            Assert.Equal(Pages, Doc.MainDocumentPart.ImageParts.Count());
                            // Single also requires exactly one header part in the document.
                            Assert.Contains("Design report", Doc.MainDocumentPart.HeaderParts.Single().Header.InnerText);
                        }
                    }
                });
                // Every message must contain the localized ExportError text followed by "Access
                // denied". Assert.All also passes when there are no messages.
                Assert.All(Texts, T => Assert.Contains(User.SM.Get("ExportError") + "Access denied", T));
            }
        }

        [Fact]
        public void Forms_ExportedAsImages()
        {
            string Form = BeamForm();
            string Folder = Path.Combine(Path.GetDirectoryName(Form), "Images");
            NoMessages(() =>
            {
                using (var M = new MainForm())
                {
                    M.NewForm("Beam", Form);
                    M.Project[0].Caption = "Beam 1";
                    // GetCCList is non-public, so it is called through reflection to get the form
                    // controls that ExportImages takes.
                    var CCs = (List<CalcControl>)typeof(MainForm).GetMethod("GetCCList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(M, null);
                    List<string> Files = TExportForm.ExportImages(CCs, Folder, ".png");

                    Assert.Equal(M.Project[0].Pages.Count, Files.Count);
                    // Image files are named after the caption, an underscore and a three-digit
                    // page number starting at 001.
                    Assert.Equal(Path.Combine(Folder, "Beam 1_001.png"), Files[0]);
                    // The image width must be the page width, cut to an integer, plus 1.
                    using (var Image = System.Drawing.Image.FromFile(Files[0]))
                        Assert.Equal((int)M.Project.ProjectSettings.PageSettings.Page.Width + 1, Image.Width);
                }
            });
        }

        /// <summary>Batch regeneration: the forms of the IO file become a project with report pages in its folder; the IO file gets them and the exit code says how it went.</summary>
        [Fact]
        public void Batch_RegenerationFromIO()
        {
            string Form = BeamForm();
            string Dir = Path.GetDirectoryName(Form);
            string IOFile = Path.Combine(Dir, "IO.xml");
            // The IO file lists the form, the output folder, the output request and the language
            // DE, which the Slab summary gives as one of its languages.
            System.IO.File.WriteAllText(IOFile, "<Root><CLCs><CLC>" + Form + "</CLC></CLCs><Directory>" + Dir + "</Directory><GenerateOutput>TRUE</GenerateOutput><OutputLanguage>DE</OutputLanguage></Root>");
            // ExitCode is shared by the whole process, so finally resets it to 0 for later tests.
            try
            {
                NoMessages(() => EngReport.Regen(IOFile));
                Assert.Equal(0, Environment.ExitCode);
                var IO = new System.Xml.XmlDocument();
                IO.Load(IOFile);
                Assert.True(System.IO.File.Exists(IO["Root"]["CLP"].InnerText));
                // Backslashes are turned into '/' so File.Exists can find the paths on a system
                // that separates with '/'.
                var MFs = IO.SelectNodes("/Root/Output/Calculation/MF").Cast<System.Xml.XmlNode>().Select(N => N.InnerText.Replace('\\', '/')).ToList();
                Assert.NotEmpty(MFs);
                Assert.All(MFs, F => Assert.True(System.IO.File.Exists(F), F));
                // A missing Errors element gives null, which falls back to an empty array, so both
                // an absent and an empty Errors element pass.
                Assert.Empty(IO["Root"]["Errors"]?.ChildNodes.Cast<System.Xml.XmlNode>() ?? new System.Xml.XmlNode[0]);

                // A language the form is not written in: the pages come in its first language, with warning 0 and exit code 1.
                System.IO.File.WriteAllText(IOFile, "<Root><CLCs><CLC>" + Form + "</CLC></CLCs><Directory>" + Dir + "</Directory><GenerateOutput>TRUE</GenerateOutput><OutputLanguage>FR</OutputLanguage></Root>");
                NoMessages(() => EngReport.Regen(IOFile));
                // FR is not one of the form's languages, so the expected exit code is 1, with
                // warning code 0 in the IO file.
                Assert.Equal(1, Environment.ExitCode);
                IO.Load(IOFile);
                Assert.Equal("0", ((System.Xml.XmlElement)IO.SelectSingleNode("/Root/Warnings/Warning")).GetAttribute("Code"));

                // An IO file that does not parse (two roots): a message, exit code 99, and the file as it was.
                string Broken = "<Root><Directory>" + Dir + "</Directory></Root><Root/>";
                // Two root elements make the XML fail to parse. The file must be left unchanged
                // and the exit code must be 99.
                System.IO.File.WriteAllText(IOFile, Broken);
                Assert.NotEmpty(Messages(() => EngReport.Regen(IOFile)));
                Assert.Equal(99, Environment.ExitCode);
                Assert.Equal(Broken, System.IO.File.ReadAllText(IOFile));
            }
            finally { Environment.ExitCode = 0; }
        }

        /// <summary>Batch image export of a form: the image file and exit code 0; a CLC that is not there gives exit code 99 and no file.</summary>
        [Fact]
        public void Batch_ImageExport_AndMissingCLC()
        {
            string Form = BeamForm();
            string Target = Path.Combine(Path.GetDirectoryName(Form), "Beam");
            try
            {
                // The keys CLC, TARGET and FORMAT select the form, the output path without
                // extension and the image type. The image file is then Target + ".PNG".
                EngReport.DirectExportMFs(new Dictionary<string, string> { { "CLC", Form }, { "TARGET", Target }, { "FORMAT", "PNG" } });
                Assert.Equal(0, Environment.ExitCode);
                using (var Image = System.Drawing.Image.FromFile(Target + ".PNG")) Assert.True(Image.Height > 0);

                // The CLC path does not exist and no FORMAT is given. The expected result is exit
                // code 99 and no image at Target + "2.PNG".
                EngReport.DirectExportMFs(new Dictionary<string, string> { { "CLC", Form + ".missing" }, { "TARGET", Target + "2" } });
                Assert.Equal(99, Environment.ExitCode);
                Assert.False(System.IO.File.Exists(Target + "2.PNG"));
            }
            finally { Environment.ExitCode = 0; }
        }

        /// <summary>The menu editor's tree (a folder holding a form) saved to the user's menu and read back into the Forms menu.</summary>
        [Fact]
        public void MenuEditor_TreeSavedAndLoaded()
        {
            string Form = BeamForm();
            // TemplatesFolder and UserMenuDefinition are static, so they are saved here and
            // restored in finally to keep other tests unaffected.
            string OldTemplates = Constants.TemplatesFolder, OldMenu = Constants.UserMenuDefinition;
            Constants.TemplatesFolder = Path.GetDirectoryName(Form) + Path.DirectorySeparatorChar;
            Constants.UserMenuDefinition = Path.Combine(Path.GetDirectoryName(Form), "Menu.xml");
            try
            {
                NoMessages(() =>
                {
                    var Tree = new TMenuTree();
                    using (var Editor = new TMenuEditor(Tree))
                    {
                        var Calculations = (System.Data.DataTable)typeof(TMenuEditor).GetField("Calculations", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Editor);
                        // The editor reads the templates folder, now the form's folder, into its
                        // private Calculations table, which must list BeamForm.clc.
                        Assert.Contains(Calculations.Rows.Cast<System.Data.DataRow>(), R => (string)R["FileName"] == "BeamForm.clc");
                        var Dir = new TDirNode { Text = "Beams" };
                        Tree.InsertNode(Dir, null);
                        Tree.InsertNode(new TCLCNode("Beam", "BeamForm.clc"), Dir);
                        Tree.SaveToXML();
                    }

                    var Loaded = new TMenuTree();
                    // After reloading, the top of the tree must be the single folder node.
                    var LoadedDir = Assert.IsType<TDirNode>(Assert.Single(Loaded.Nodes.Cast<System.Windows.Forms.TreeNode>()));
                    Assert.Equal("Beams", LoadedDir.Text);
                    var CLC = Assert.IsType<TCLCNode>(Assert.Single(LoadedDir.Nodes.Cast<System.Windows.Forms.TreeNode>()));
                    Assert.Equal("BeamForm.clc", CLC.ToolTipText);
                    // The node was inserted with the caption "Beam", but after reloading its text
                    // is "BeamForm", the file name without extension. The file name itself is in
                    // ToolTipText.
                    Assert.Equal("BeamForm", CLC.Text);

                    var Forms = new ToolStripMenuItem();
                    // Two items already sit in the menu, so the loaded "Beams" entry is expected
                    // at index 2.
                    Forms.DropDownItems.AddRange(new ToolStripItem[] { new ToolStripMenuItem(), new ToolStripSeparator() });
                    Loaded.FillFormsMenu(Forms, null);
                    Assert.Equal("Beams", Forms.DropDownItems[2].Text);
                });
            }
            finally
            {
                Constants.TemplatesFolder = OldTemplates;
                Constants.UserMenuDefinition = OldMenu;
            }
        }

        /// <summary>
        /// The program started for a batch regeneration stops at the licence check: the licence
        /// stand-in refuses, so the IO file is left as it was and no project is made.
        /// </summary>
        [Fact]
        public void Start_RefusedByLicence()
        {
            // A fresh GUID folder lets the last check require that the IO file is the only file in
            // it.
            string Dir = Path.Combine(Path.GetTempPath(), "DesignFormsTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            string IOFile = Path.Combine(Dir, "IO.xml");
            string IO = "<Root><CLCs /><Directory>" + Dir + "</Directory></Root>";
            System.IO.File.WriteAllText(IOFile, IO);
            // Starts User.exe from the test output folder under mono with the single argument
            // "-ER_REGEN:" plus the IO file path, quoted because of spaces.
            var Start = new System.Diagnostics.ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "User.exe") + "\" \"-ER_REGEN:" + IOFile + "\"") { UseShellExecute = false };
            using (var P = System.Diagnostics.Process.Start(Start))
            {
                // The process must end within 60 seconds and exit with code 0.
                Assert.True(P.WaitForExit(60000));
                Assert.Equal(0, P.ExitCode);
            }
            Assert.Equal(IO, System.IO.File.ReadAllText(IOFile));
            Assert.Equal(new[] { IOFile }, Directory.GetFiles(Dir));

            // In this process, SimpleInit with "-staging" must throw ArgumentException and leave
            // UserLicence at None.
            Assert.Throws<ArgumentException>(() => Tortetra.ALRILIX.Framework.Protection.DefenderBind.SimpleInit(new[] { "-staging" }));
            Assert.Equal(Tortetra.ALRILIX.Framework.Protection.eLicence.None, Tortetra.ALRILIX.Framework.Protection.DefenderBind.UserLicence);
        }
    }
}
