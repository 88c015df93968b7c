/*
 * Runs dialog components in shown WinForms windows. A script is parsed into a master, and its
 * dialog fills a Form. Components are added to it, and Application.DoEvents lets them lay out.
 * Results are read back either through the dialog's UpdateIO and the master's Calculate, or
 * through XML saved and loaded again. Modal windows block the calling thread: the bitmap comparer,
 * a file open dialog and the SEN member dialog. These are handled by WhileShown, whose UI timer
 * keeps visiting every open form while the modal call runs. Windows are disposed by using blocks
 * around each test's body.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using CalcEditor;
using ControlsLibrary;
using Equations4;
using Parser;
using User;
using Xunit;

namespace DesignForms.Tests
{
    /// <summary>
    /// The calculation tester's bitmap comparer, and the input components of a form's dialog: the
    /// steel section picker, the concrete section editor, the EMD member loader, the SEN dialog.
    /// </summary>
    public class DialogInputsTests
    {
        /// <summary>Runs Open, which shows modal windows; meanwhile every open window is handed to Handle, a few times a second.</summary>
        static void WhileShown(Action Open, Action<Form> Handle)
        {
            // A System.Windows.Forms.Timer ticks through the message loop that the modal window
            // pumps, so Tick still runs while Open is blocked. Disposing the timer after Open
            // returns stops it.
            using (var T = new Timer { Interval = 200 })
            {
                // OpenForms is copied with ToList because Handle may close a form, which would
                // change the collection during the loop.
                T.Tick += (s, e) => { foreach (Form F in Application.OpenForms.Cast<Form>().ToList()) Handle(F); };
                T.Start();
                Open();
            }
        }

        /// <summary>A dialog of a script's calculation, in a shown window (the dialog's lists bind their items there).</summary>
        static TDialog ShownDialog(string Code, out Form Window)
        {
            var Master = new TMasterCLC();
            // Parsing the code declares the script's variables in Master, so components added
            // later can bind to them.
            new TParser(new TLexer()).Parse(new ExtendedTextBox { Text = Code }, Master, true, true);
            var Dialog = new TDialog { MasterCLC = Master, Dock = DockStyle.Fill };
            Window = new Form { ClientSize = new Size(420, 560) };
            Window.Controls.Add(Dialog);
            Window.Show();
            // The caller owns Window; disposing it also disposes the dialog, which is its child
            // control.
            return Dialog;
        }

        [Fact]
        public void CalculationTester_ComparerOfAGraphicalTest_ShowsItsTwoImages()
        {
            using (var Tester = RegressionTests.RunTester(RegressionTests.NewDir(), out ExtendedTextBox Log))
            {
                TreeView Tree = RegressionTests.Find<TreeView>(Tester);
                ToolStrip Tools = RegressionTests.Find<ToolStrip>(Tester);

                // The graphical test ("Report"), selected after its run: the comparer shows the saved and the drawn picture.
                Tree.SelectedNode = Tree.Nodes[0].Nodes[0].Nodes[0].Nodes[1];
                // The comparer button must be enabled, or PerformClick would do nothing and no
                // window would appear.
                Assert.True(Tools.Items["IM_OpenComparer"].Enabled);
                string Text = null;
                Bitmap[] Images = null;
                bool PanelInside = false;
                // The click opens the comparer modally. The handler reads its caption, both
                // bitmaps, and whether MainPanel fits inside its client area, then closes it.
                // Closing ends the modal loop, so WhileShown returns.
                WhileShown(() => Tools.Items["IM_OpenComparer"].PerformClick(), F =>
                {
                    // Other open forms, such as the tester itself, are passed over.
                    if (!(F is TBitmapComparer C)) return;
                    Text = C.Text;
                    Images = new[] { LayoutEditorTests.Field<Bitmap>(C, "BMP1"), LayoutEditorTests.Field<Bitmap>(C, "BMP2") };
                    PanelInside = C.ClientRectangle.Contains(LayoutEditorTests.Field<Control>(C, "MainPanel").Bounds);
                    C.Close();
                });
                Tester.Hide();
                Assert.Equal("Bitmap comparer", Text);
                Assert.True(PanelInside);
                // Both pictures must be larger than 100 pixels on each side and have one size, so
                // the comparer can set them side by side.
                Assert.All(Images, B => Assert.True(B.Width > 100 && B.Height > 100));
                Assert.Equal(Images[0].Size, Images[1].Size);
            }
        }

        [Fact]
        public void SteelSectionPicker_OverTheShippedCatalogue_GivesTheChosenAreaToTheCalculation()
        {
            // The script copies the path IO.CS.Chars.A into A, which the picker's choice has to
            // fill.
            TDialog Dialog = ShownDialog("double A = IO.CS.Chars.A;", out Form Window);
            using (Window)
            {
                var Picker = new TSteelSectionLibrary2(Dialog);
                Dialog.Controls.Add(Picker);
                Picker.SelectedGroupIndex = 0;
                // Group 0, section 6 of the shipped catalogue is IPE 200, as the next assert
                // checks.
                Picker.SelectedSectionIndex = 6;
                Assert.Equal("IPE 200", Picker.SelectedSection.Name);
                // DoEvents lets the picker lay out before AssertLaidOut inspects its controls.
                Application.DoEvents();
                SettingsFormLayoutTests.AssertLaidOut(Picker);

                // UpdateIO must run before Calculate, or A would not see the chosen section.
                Dialog.UpdateIO(Dialog.MasterCLC.IO);
                Dialog.MasterCLC.Calculate(0);
                // The chosen section's area reaches A as 2.7248e-3, compared to nine decimal
                // places.
                Assert.Equal(2.7248e-3, (double)Dialog.MasterCLC["A"], 9);
            }
        }

        [Fact]
        public void ConcreteSectionEditor_ControlsHaveTheirSizesAndTexts()
        {
            TDialog Dialog = ShownDialog("", out Form Window);
            using (Window)
            {
                var Editor = new TOldConcreteSectionLibrary(Dialog);
                Dialog.Controls.Add(Editor);
                // Each kind of section shows its own inputs, laid out inside the editor.
                for (int Type = 0; Type < 3; Type++)
                {
                    // CSType 0, 1 and 2 match the combo items Rectangle, T section and General.
                    // Each one is laid out and checked in turn.
                    Editor.CSType = Type;
                    Application.DoEvents();
                    SettingsFormLayoutTests.AssertLaidOut(Editor);
                }
                Assert.Equal("Section type", Editor.label1.Text);
                Assert.Equal(new[] { "Rectangle", "T section", "General" }, Editor.Combo_CSType.Items.Cast<string>());
                Assert.Equal("Apply", Editor.BTN_Save.Text);
                // The rectangle is selected again so that its labels and panel are the ones
                // inspected.
                Editor.CSType = 0;
                Application.DoEvents();
                Assert.Equal("Height", Editor.label2.Text);
                Assert.Equal("Number of bars", Editor.label12.Text);
                // A larger Top is lower on screen. The width input sits below the height input,
                // and the reinforcement panel starts at or below the rectangle panel's bottom.
                Assert.True(Editor.Num_Rect_B.Top > Editor.Num_Rect_H.Top && Editor.ReinfPanel.Top >= Editor.Panel_Rectangle.Bottom);
            }
        }

        /// <summary>A picker left without a group by the imperial filter (the shipped catalogue has no imperial series) still saves its choice.</summary>
        [Fact]
        public void SteelSectionPicker_JustImperialLeavesNoSection_AndIsSaved()
        {
            TDialog Dialog = ShownDialog("", out Form Window);
            using (Window)
            {
                var Picker = new TSteelSectionLibrary2(Dialog) { ShowJustImperial = true };
                Dialog.Controls.Add(Picker);
                // With only imperial series shown, choosing category 0 leaves no section.
                Picker.SelectedCategoryIndex = 0;
                Assert.Null(Picker.SelectedSection);
                var Doc = new XmlDocument();
                // The values element, written first, becomes the document's first child. SaveToXML
                // then writes onto the same root, and P4 is read from the values element.
                Picker.SaveValuesToXML(Doc.AppendChild(Doc.CreateElement("Values")));
                Picker.SaveToXML((XmlElement)Doc.DocumentElement, new TSaveContext(eExternCLCReferenceType.ID));
                Assert.Equal("-1", ((XmlElement)Doc.DocumentElement.FirstChild).GetAttribute("P4"));
            }
        }

        /// <summary>A T section keeps its height and width through the form's XML and an old dialog's; a general section's values loaded into the editor that holds them give each point once.</summary>
        [Fact]
        public void ConcreteSectionEditor_KeepsItsSectionThroughTheXML()
        {
            TDialog Dialog = ShownDialog("", out Form Window);
            using (Window)
            {
                // CSType is set before the T heights, so the editor shows the T inputs when they
                // are filled.
                var Editor = new TOldConcreteSectionLibrary(Dialog) { CSType = 1 };
                Editor.Num_T_H.Value = 600;
                Editor.Num_T_B.Value = 400;
                Dialog.Controls.Add(Editor);
                var Doc = new XmlDocument();
                Dialog.SaveToXML((XmlElement)Doc.AppendChild(Doc.CreateElement("Main")), new TSaveContext(eExternCLCReferenceType.ID));
                // Loading rebuilds the dialog's components, so the editor is fetched again and
                // must be the only one.
                Dialog.LoadFromXML(TDialog.XmlDialogVersion, Doc.DocumentElement, null);
                Editor = Dialog.GetComponents().OfType<TOldConcreteSectionLibrary>().Single();
                Assert.Equal(new[] { 600m, 400m }, new[] { Editor.Num_T_H.Value, Editor.Num_T_B.Value });

                // A version-0 layout with Panel1 and Panel2 holds the section's values as
                // attributes. SelIndex 1 picks the T section.
                Doc.LoadXml("<Dialog><Panel1><ConcreteSectionLibrary SelIndex='1' Num_Rect_H='700' Num_Rect_B='300' Num_T_th='100' Num_T_sh='100' Num_CR_Count='2' Num_CR_Diam='12' Num_CR_Cover='30' Num_TR_Count='3' Num_TR_Diam='16' Num_TR_Cover='30' /></Panel1><Panel2 /></Dialog>");
                Dialog.LoadFromXML(0, Doc.DocumentElement, null);
                Editor = Dialog.GetComponents().OfType<TOldConcreteSectionLibrary>().Single();
                // The old Num_Rect_H and Num_Rect_B values, 700 and 300, land in the T section's
                // height and width inputs.
                Assert.Equal(new[] { 700m, 300m }, new[] { Editor.Num_T_H.Value, Editor.Num_T_B.Value });

                Editor.CSType = 2;
                // Three corner points typed into the general section's grid, as text.
                Editor.Grid_CS.Rows.Add("", "0", "0");
                Editor.Grid_CS.Rows.Add("", "0.3", "0");
                Editor.Grid_CS.Rows.Add("", "0", "0.5");
                // The count is taken after the adds, whatever extra row the grid shows, so only
                // rows added by the reload would change it.
                int Rows = Editor.Grid_CS.Rows.Count;
                Doc.LoadXml("<Values />");
                Editor.SaveValuesToXML(Doc.DocumentElement);
                // The values are loaded from the element that SaveValuesToXML added under Values.
                Editor.LoadValuesFromXML(Doc.DocumentElement.FirstChild);
                Assert.Equal(Rows, Editor.Grid_CS.Rows.Count);
            }
        }

        /// <summary>A table input of two fixed rows made from the form's XML gives the rows it reads to its variable.</summary>
        [Fact]
        public void TableInput_FromTheFormsXML_GivesItsRowsToTheVariable()
        {
            TDialog Dialog = ShownDialog("", out Form Window);
            using (Window)
            {
                var T = new TObject("T");
                Dialog.MasterCLC.ParentCalc.Variables.AddVariable(T);
                // One column L and two fixed rows. The value 2║3 gives one number per row, split
                // at ║.
                var Table = new TTableInput(Dialog) { Variable = T, Columns = new[] { new TTableInputColumn { Name = "L" } }, FixedRowCount = 2 };
                Dialog.Controls.Add(Table);
                var Doc = new XmlDocument();
                Doc.LoadXml("<Variable Value='2║3' />");
                Table.LoadValuesFromXML(Doc.DocumentElement);
                Doc.LoadXml("<Main />");
                Dialog.SaveToXML(Doc.DocumentElement, new TSaveContext(eExternCLCReferenceType.ID));
                // The variable is cleared, so any rows after loading can only come from the saved
                // XML.
                Dialog.MasterCLC[T] = null;

                Dialog.LoadFromXML(TDialog.XmlDialogVersion, Doc.DocumentElement, null);
                // The variable now holds a list of TStructure rows, each keyed by its column name.
                var Rows = (System.Collections.Generic.List<object>)Dialog.MasterCLC[T];
                // 2║3 becomes two rows, with L = 2.0 and L = 3.0.
                Assert.Equal(new[] { 2.0, 3.0 }, Rows.Select(R => (double)((TStructure)R)["L"]));
            }
        }

        [Fact]
        public void EMDLoader_MembersForcesReachTheCalculation()
        {
            // The script copies the loaded member's N and My into variables of its own.
            TDialog Dialog = ShownDialog("double N = IO.InternalForces.N;\ndouble My = IO.InternalForces.My;", out Form Window);
            using (Window)
            {
                var Loader = new TEMDLoader(Dialog);
                Dialog.Controls.Add(Loader);
                // Setting MemberDirectory loads the member from the test cache. DoEvents then
                // gives the window a pass before UpdateIO.
                Loader.MemberDirectory = Path.Combine(EmdReaderTests.Cache, "Beam.B1");
                Application.DoEvents();

                Dialog.UpdateIO(Dialog.MasterCLC.IO);
                Dialog.MasterCLC.Calculate(0);
                // The cached member gives N = −100.5 and My = 35.25. This My is the same value
                // that the direct load in ControlsTests reads.
                Assert.Equal(-100.5, (double)Dialog.MasterCLC["N"], 6);
                Assert.Equal(35.25, (double)Dialog.MasterCLC["My"], 6);
            }
        }

        [Fact]
        public void EMDLoader_ClearedMemberIsNotSavedWithTheValues()
        {
            TDialog Dialog = ShownDialog("", out Form Window);
            using (Window)
            {
                var Loader = new TEMDLoader(Dialog);
                Dialog.Controls.Add(Loader);
                Loader.MemberDirectory = Path.Combine(EmdReaderTests.Cache, "Beam.B1");
                // Custom with an empty path: the member is dropped.
                Loader.MemberDirectory = "";
                var Values = new XmlDocument();
                Loader.SaveValuesToXML(Values.AppendChild(Values.CreateElement("Values")));
                // An XmlNode's ["Data"] indexer returns null when no such child element exists, so
                // the cleared member writes no Data.
                Assert.Null(Values.DocumentElement.FirstChild["Data"]);
            }
        }

        /// <summary>The User program's command for a CLC's member dialog: the file is chosen in the open dialog, the member dialog comes up with its input and its OK and Cancel.</summary>
        [Fact]
        public void UserProgram_OpensTheMemberDialogOfACLC()
        {
            // The compiled Beam calculation gets a member dialog with one double input bound to
            // its M. It is saved as Member.clc next to the compiled file.
            string Compiled = FormsTests.Compile("Beam");
            var Handler = new TCLCHandler(true) { MasterCLC = new TMasterCLC(Compiled) };
            // The member dialog shares the handler's master, so the variable looked up by name is
            // the one the input binds.
            Handler.MemberDialog.MasterCLC = Handler.MasterCLC;
            Handler.MemberDialog.Controls.Add(new TDoubleInput(Handler.MemberDialog) { Variable = Handler.MasterCLC.ParentCalc.Variables["M"], ComponentID = 1 });
            string CLC = Path.Combine(Path.GetDirectoryName(Compiled), "Member.clc");
            Handler.SaveCLC(CLC, new TSaveContext(eExternCLCReferenceType.ID));

            string[] Texts = null;
            Type[] Shown = null;
            using (var M = new MainForm())
            {
                // The handler is non-public, so it is invoked by reflection with a null sender.
                // The file dialog and then the SEN dialog are both modal, so the timer handles
                // each one in turn.
                WhileShown(() => typeof(MainForm).GetMethod("MM_OpenNORDEVANDialg_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(M, new object[] { null, EventArgs.Empty }), F =>
                {
                    if (F is TSENDialog SEN)
                    {
                        var Dialog = LayoutEditorTests.Field<TDialog>(SEN, "MemberDialog");
                        // Shown stays null unless the member dialog is visible when the SEN dialog
                        // comes up, and then the assert on it fails.
                        Shown = Dialog.Visible ? Dialog.GetComponents().Select(C => C.GetType()).ToArray() : null;
                        var Items = LayoutEditorTests.Field<ToolStrip>(SEN, "IconMenu").Items;
                        Texts = new[] { Items["IM_OK"].Text, Items["IM_Cancel"].Text };
                        // The texts are read before OK is clicked.
                        Items["IM_OK"].PerformClick();
                    }
                    else if (LayoutEditorTests.Field<object>(F, "owner") is FileDialog Open)
                    {
                        // The CLC path is typed into the open dialog's file name box, and its open
                        // button is clicked.
                        LayoutEditorTests.Field<ComboBox>(Open, "fileNameComboBox").Text = CLC;
                        LayoutEditorTests.Field<Button>(Open, "openSaveButton").PerformClick();
                    }
                });
            }
            Assert.Equal(new[] { typeof(TDoubleInput) }, Shown);
            Assert.Equal(new[] { "OK", "Cancel" }, Texts);
        }
    }
}
