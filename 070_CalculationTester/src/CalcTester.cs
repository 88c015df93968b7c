/*
 * Keeps a tree of test groups, calculation files, test input/output lists and single tests, saves
 * it as an XML project and runs the tests in parallel. A node's kind is never stored in the node;
 * NodeType works it out from the type of the node's Tag, and every add, save, load, menu and run
 * path branches on that. A run begins in IM_RunTest_Click: PrepareTest walks the selected subtree,
 * writes an outline of the log into ETB with a hash placeholder for each test list, and builds one
 * unstarted task per list. The tasks then run ExecuteTestList, which swaps its placeholder in the
 * shared Log string for the executor's output and colours nodes on the UI thread. A waiting task
 * finally copies Log back into ETB.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.IO;
using System.Xml;
using System.Collections.Concurrent;
using System.Media;
using System.Diagnostics;
using ControlsLibrary;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Reflection;
using CalcEditor;

namespace CalculationTester {
    public class CalcTester : Form {
        /// <summary>
        /// The setter puts the assembly's major.minor version and the path in the title and saves
        /// the path to user settings, which is how the constructor reopens the same project at the
        /// next start. The value "Untitled" marks a project with no file, and MM_Save_Click tests
        /// for it.
        /// </summary>
        public string ProjectFile {
            get => _ProjectFile;
            set {
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                _ProjectFile = value;
                Text = "Calculation tester " + version.Major + "." + version.Minor + " [" + _ProjectFile + "]";
                Properties.Settings.Default.Project = _ProjectFile;
                Properties.Settings.Default.Save();
            }
        }
        private string _ProjectFile = "Untitled";

        /// <summary>
        /// The node tinted light blue under the cursor during a drag; its colour goes back to the
        /// tree's own background on the next DragOver or on drop.
        /// </summary>
        TreeNode DragOverNode;

        /// <summary>
        /// One unstarted task per test list, keyed by Task.Id; it is cleared and refilled by
        /// PrepareTest on each run, and read for the progress maximum and the final WaitAll.
        /// </summary>
        ConcurrentDictionary<int, Task> TestTasks = new ConcurrentDictionary<int, Task>();
        /// <summary>
        /// Working copy of the log text during a run; worker tasks edit it under LogLock and the
        /// final UI callback writes it back into ETB.
        /// </summary>
        string Log = "";
        readonly object LogLock = new object();

        private System.ComponentModel.IContainer components;
        private SplitContainer SplitCont;
        private TreeView Tree;
        private ToolStrip IconMenu;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton IM_AddCalculation;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton IM_AddTestIO;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton IM_Delete;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton IM_RunTest;
        private OpenFileDialog CalcOpenDialog;
        private SaveFileDialog ProjectSaveDialog;
        private MenuStrip MainMenu;
        private ToolStripMenuItem MM_File;
        private ToolStripMenuItem MM_New;
        private ToolStripMenuItem MM_Open;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripMenuItem MM_Save;
        private ToolStripMenuItem MM_SaveAs;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem MM_Exit;
        private ToolStripMenuItem MM_Help;
        private ToolStripMenuItem MM_Contents;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem MM_About;
        private OpenFileDialog ProjectOpenDialog;
        private ImageList ImgList;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSplitButton IM_Group;
        private ToolStripMenuItem IM_AddGroup;
        private ToolStripMenuItem IM_AddSubGroup;
        private ExtendedTextBox ETB;
        private ContextMenuStrip ContMenu;
        private ToolStripMenuItem CM_AddGroup;
        private ToolStripMenuItem CM_AddSubGroup;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem CM_AddCalculation;
        private ToolStripMenuItem CM_AddFileIO;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem CM_DeleteNode;
        private ToolStripProgressBar IM_Progress;
        private ToolStripButton IM_OpenComparer;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem IM_AddDirectory_CLC;
        private ToolStripMenuItem IM_AddDirectory_CLS;
        private ToolStripSeparator toolStripMenuItem3;

        public CalcTester() {
            InitializeComponent();
            // This must come after InitializeComponent, which sets a NoHighlighter on ETB that
            // this line replaces.
            ETB.SyntaxHighlighter = new LogHighlighter();
            ETB.Font = new System.Drawing.Font("Courier New", 10f);

            // load the last project
            if (File.Exists(Properties.Settings.Default.Project)) {
                // If loading fails, LoadFromFile shows the error and falls back to "Untitled", so
                // a bad saved path is not reopened at the next start.
                LoadFromFile(Properties.Settings.Default.Project);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // CalcEditor is reached through the type, not an instance, so it is shared by all
            // executors and is disposed once here with the form.
            if (TTestExecutor.CalcEditor != null) {
                TTestExecutor.CalcEditor.Dispose();
            }
            base.Dispose(disposing);
        }

        private void CalcTester_FormClosing(object sender, FormClosingEventArgs e) {
            // Cancel keeps the form open. Yes goes through MM_Save_Click and may open the Save As
            // dialog; if that dialog is cancelled the form still closes.
            DialogResult Res = MessageBox.Show("Do you want to save project \"" + ProjectFile + "\" ?", "Save project", MessageBoxButtons.YesNoCancel);
            if (Res == DialogResult.Cancel) {
                e.Cancel = true;
            }
            if (Res == DialogResult.Yes) {
                MM_Save_Click(sender, e);
            }
        }

        #region Main /Icon menu / Edit commands
        private void MM_New_Click(object sender, EventArgs e) {
            // Cancel leaves the current tree untouched; No throws away unsaved changes.
            DialogResult Res = MessageBox.Show("Do you want to save project " + ProjectFile + " ?", "Save project", MessageBoxButtons.YesNoCancel);
            if (Res == DialogResult.Cancel) { return; }
            if (Res == DialogResult.Yes) { MM_Save_Click(sender, e); }
            Tree.Nodes.Clear();
            ProjectFile = "Untitled";
        }

        private void MM_Open_Click(object sender, EventArgs e) {
            DialogResult Res = MessageBox.Show("Do you want to save project " + ProjectFile + " ?", "Save project", MessageBoxButtons.YesNoCancel);
            if (Res == DialogResult.Cancel) { return; }
            if (Res == DialogResult.Yes) { MM_Save_Click(sender, e); }
            if (ProjectOpenDialog.ShowDialog() == DialogResult.OK) {
                LoadFromFile(ProjectOpenDialog.FileName);
            }
        }

        private void MM_Save_Click(object sender, EventArgs e) {
            // A project that has never had a file goes through Save As instead.
            if (ProjectFile != "Untitled") {
                SaveToFile(ProjectFile);
            } else {
                MM_SaveAs_Click(sender, e);
            }
        }

        private void MM_SaveAs_Click(object sender, EventArgs e) {
            if (ProjectSaveDialog.ShowDialog() == DialogResult.OK) {
                SaveToFile(ProjectSaveDialog.FileName);
            }
        }

        private void MM_Exit_Click(object sender, EventArgs e) {
            // Application.Exit still raises FormClosing, so the save prompt in
            // CalcTester_FormClosing appears on this path too.
            Application.Exit();
        }

        private void MM_Contents_Click(object sender, EventArgs e) {
            Process.Start("http://help.example/help/40/en/");
        }

        private void MM_About_Click(object sender, EventArgs e) {
            (new AboutForm()).ShowDialog();
        }

        /// <summary>
        /// The new group becomes a sibling of the selected node. When nothing is selected, or the
        /// selection is top-level (Parent is null), it goes to the tree root.
        /// </summary>
        private void IM_AddGroup_Click(object sender, EventArgs e) {
            if (Tree.SelectedNode != null) {
                AddGroup(Tree.SelectedNode.Parent, "New group");
            } else {
                AddGroup(null, "New group");
            }
        }

        private void IM_AddSubGroup_Click(object sender, EventArgs e) {
            if (Tree.SelectedNode != null) {
                AddGroup(Tree.SelectedNode, "New group");
            }
        }

        private void IM_AddDirectory_Click(object sender, EventArgs e) {
            FolderBrowserDialog FolderDialog = new FolderBrowserDialog();
            if (FolderDialog.ShowDialog() == DialogResult.OK) {
                // The CLC and CLS menu items share this handler, so the sender picks the file mask
                // given to Directory.GetFiles.
                string Filter = (sender == IM_AddDirectory_CLC) ? "*.CLC" : "*.CLS";
                AddDirectory(Tree.SelectedNode, new System.IO.DirectoryInfo(FolderDialog.SelectedPath), Filter);
            }
        }

        private void IM_AddCalculation_Click(object sender, EventArgs e) {
            if (CalcOpenDialog.ShowDialog() == DialogResult.OK) {
                // For each chosen file, a .TestIO file with the same path and base name is
                // attached if one exists; for example C:\calc\a.CLC picks up C:\calc\a.TestIO.
                foreach (string FileName in CalcOpenDialog.FileNames) {
                    TreeNode Node = AddCalculation(Tree.SelectedNode, FileName);
                    string TestIO = System.IO.Path.ChangeExtension(FileName, ".TestIO");
                    if (System.IO.File.Exists(TestIO)) {
                        AddTestIO(Node, TestIO);
                    }
                }
            }
        }

        private void IM_AddTestIO_Click(object sender, EventArgs e) {
            if (CalcOpenDialog.ShowDialog() == DialogResult.OK) {
                foreach (string FileName in CalcOpenDialog.FileNames) {
                    // SetUpMenu enables this only when a calculation node is selected, which
                    // AddTestIO needs because it reads the file through that node's executor.
                    AddTestIO(Tree.SelectedNode, FileName);
                }
            }
        }

        private void IM_Delete_Click(object sender, EventArgs e) {
            if (Tree.SelectedNode != null) {
                // Remove takes the whole subtree with it, and SetUpMenu then updates the buttons
                // for the new selection.
                Tree.SelectedNode.Remove();
            }
            SetUpMenu();
        }

        private void IM_RunTest_Click(object sender, EventArgs e) {
            // The progress bar is visible only while a run is under way, so it doubles as a busy
            // flag and a second click during a run is ignored.
            if (IM_Progress.Available) { return; }
            ETB.Clear();
            if (Tree.SelectedNode != null) {
                // PrepareTest initializes executors only on calculation nodes, so when a single
                // test list is selected its parent's executor is initialized here; a failure stops
                // the run before any task exists.
                if (NodeType(Tree.SelectedNode) == eNodeType.TestList) {
                    try { (Tree.SelectedNode.Parent.Tag as TTestExecutor).Initialize(); }
                    catch (Exception Ex) { MessageBox.Show(Ex.Message); return; }
                }
                TestTasks.Clear();
                PrepareTest(Tree.SelectedNode, "");
                IM_Progress.Visible = true;
                IM_Progress.Value = 0;
                // Maximum equals the number of test lists queued; each ExecuteTestList adds one to
                // Value.
                IM_Progress.Maximum = TestTasks.Values.Count;
                // The snapshot is taken after PrepareTest has written the outline, so every
                // placeholder that the tasks replace is already in Log.
                Log = ETB.Text;
                // All tasks are built before any starts, so the progress maximum is already right
                // when the first one finishes.
                foreach (var testTask in TestTasks.Values) {
                    testTask.Start();
                }
                // Waiting happens on a background task so the UI thread stays free to handle the
                // Invoke calls coming from the tasks.
                Task.Factory.StartNew(() => {
                    string Error = null;
                    try {
                        Task.WaitAll(TestTasks.Values.ToArray());
                    } catch (AggregateException Ex) {
                        // When several test lists fail, only the first flattened exception's
                        // message is shown.
                        Error = Ex.Flatten().InnerExceptions[0].Message;
                    }
                    // This runs after every task is done, so Log is final; hiding the progress bar
                    // clears the busy flag.
                    this.Invoke(new Action(() => {
                        ETB.Text = Log;
                        IM_Progress.Visible = false;
                        if (Error != null) {
                            MessageBox.Show(Error);
                        }
                        return;
                    }));
                });
                return;
            }
        }

        void IM_OpenComparer_Click(object sender, EventArgs e) {
            (new CalcEditor.TBitmapComparer()).MyShow(Tree.SelectedNode.Tag as TTest);
        }


        private void Tree_AfterSelect(object sender, TreeViewEventArgs e) {
            SetUpMenu();
        }

        private void Tree_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e) {
            // Only groups can be renamed; the other labels come from file names or test
            // descriptions.
            e.CancelEdit = !(NodeType(e.Node) == eNodeType.Group);
        }

        private void Tree_ItemDrag(object sender, ItemDragEventArgs e) {
            if (Tree.SelectedNode != null) {
                // Test lists and single tests can't be dragged, so they always stay under their
                // calculation.
                if (NodeType(Tree.SelectedNode) == eNodeType.Group || NodeType(Tree.SelectedNode) == eNodeType.CalcTest) {
                    DoDragDrop(Tree.SelectedNode, DragDropEffects.All);
                }
            }
        }

        private void Tree_DragOver(object sender, DragEventArgs e) {
            if (DragOverNode != null) {
                DragOverNode.BackColor = Tree.BackColor;
            }
            // GetNodeAt returns null over empty space, and NodeType(null) gives None, which leads
            // to the None effect below.
            DragOverNode = Tree.GetNodeAt(Tree.PointToClient(new Point(e.X, e.Y)).X, Tree.PointToClient(new Point(e.X, e.Y)).Y);
            if (NodeType(DragOverNode) == eNodeType.Group) {
                // Bit 8 of KeyState is the Ctrl key: Ctrl shows a copy cursor, otherwise a move
                // cursor. The drop handler relocates the node in both cases.
                if ((e.KeyState & 8) != 8) {
                    e.Effect = DragDropEffects.Move;
                } else {
                    e.Effect = DragDropEffects.Copy;
                }
            } else {
                e.Effect = DragDropEffects.None;
            }
            if (DragOverNode != null) {
                DragOverNode.BackColor = Color.LightBlue;
            }
        }

        private void Tree_DragDrop(object sender, DragEventArgs e) {
            TreeNode HoveredNode = Tree.GetNodeAt(Tree.PointToClient(new Point(e.X, e.Y)).X, Tree.PointToClient(new Point(e.X, e.Y)).Y);
            TreeNode DraggedNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;
            // Dropping a node onto itself or into its own subtree is skipped, since it cannot be its own ancestor.
            if (DraggedNode != null && HoveredNode != null && !IsInSubtree(HoveredNode, DraggedNode)) {
                DraggedNode.Remove();
                HoveredNode.Nodes.Add(DraggedNode);
                HoveredNode.Expand();
            }
            if (DragOverNode != null) {
                DragOverNode.BackColor = Tree.BackColor;
            }
        }

        private static bool IsInSubtree(TreeNode Node, TreeNode Root) {
            // Walks from Node up through its ancestors. It returns true when Root is Node itself
            // or any ancestor, that is, when Node lies inside Root's subtree.
            for (TreeNode N = Node; N != null; N = N.Parent) {
                if (N == Root) { return true; }
            }
            return false;
        }

        private void Tree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e) {
            eNodeType Type = NodeType(e.Node);
            string Text;
            // Each kind builds the text its section starts with in the log: a single test searches
            // for its calculation's name followed by its description, and a test list searches for
            // its calculation's name.
            switch (Type) {
                case eNodeType.TestIO:
                    Text = e.Node.Parent.Parent.Text + @"\" + e.Node.Text;
                    break;
                case eNodeType.TestList:
                    Text = e.Node.Parent.Text;
                    break;
                case eNodeType.CalcTest:
                    Text = e.Node.Text;
                    break;
                case eNodeType.Group:
                    Text = e.Node.Text;
                    break;
                default:
                    SystemSounds.Beep.Play();
                    return;
            }
            // The escaped backslash is turned into a lazy wildcard, and Singleline lets it cross
            // lines. For example, "a.CLC\Case 1" escapes to "a\.CLC\\Case\ 1" and becomes
            // "a\.CLC.*?Case\ 1", which finds the first "Case 1" after "a.CLC".
            string SearchText = Regex.Escape(Text).Replace(@"\\", ".*?");
            ControlsLibrary.Range[] Ranges = ETB.Range.GetRanges(SearchText, RegexOptions.Singleline | RegexOptions.Multiline).ToArray();
            if (Ranges.Length == 0) {
                SystemSounds.Beep.Play();
                return;
            }
            // The caret goes to the end of the first match and the view scrolls to it; with no
            // match the method only beeps.
            ETB.Selection.Start = ETB.Selection.End = Ranges[0].End;
            ETB.DoSelectionVisible();
        }
        #endregion

        #region Tester project load/save

        private void SaveToFile(string FileName) {
            try {
                XmlDocument XmlDoc = new XmlDocument();
                // Layout: one Root element, with nested Node elements carrying Type and Text
                // attributes that follow the tree's shape.
                XmlNode XmlRoot = XmlDoc.AppendChild(XmlDoc.CreateElement("Root"));
                foreach (TreeNode Node in Tree.Nodes) {
                    SaveNode(XmlRoot, Node);
                }
                XmlDoc.Save(FileName);
                // ProjectFile is changed only after a successful write; errors are shown and not
                // rethrown, so callers such as the closing prompt carry on.
                ProjectFile = FileName;
            } catch (Exception Ex) {
                MessageBox.Show(Ex.Message);
            }
        }

        private void SaveNode(XmlNode ParentNode, TreeNode Node) {
            var n = ParentNode.AppendChild(ParentNode.OwnerDocument.CreateElement("Node"));
            n.Attributes.Append(ParentNode.OwnerDocument.CreateAttribute("Type"));
            n.Attributes["Type"].Value = NodeType(Node).ToString();
            n.Attributes.Append(ParentNode.OwnerDocument.CreateAttribute("Text"));
            // Calculation and test list nodes show only a file name, so the full path from
            // ToolTipText is stored; LoadNode passes it back to AddCalculation and AddTestIO.
            if (NodeType(Node) == eNodeType.CalcTest || NodeType(Node) == eNodeType.TestList) {
                n.Attributes["Text"].Value = Node.ToolTipText;
            } else {
                n.Attributes["Text"].Value = Node.Text;
            }
            // Single tests are written under their list, but LoadNode does not read them back,
            // because the list is rebuilt from its file.
            if (NodeType(Node) == eNodeType.TestIO) { return; }
            foreach (TreeNode ChildNode in Node.Nodes) {
                SaveNode(n, ChildNode);
            }
        }

        private void LoadFromFile(string FileName) {
            try {
                // The tree and log are cleared first, so a failure partway through leaves only the
                // nodes loaded before the error.
                Tree.Nodes.Clear();
                ETB.Clear();
                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.Load(FileName);
                foreach (XmlNode N in XmlDoc["Root"].ChildNodes) {
                    LoadNode(N, null);
                }
                foreach (TreeNode Node in Tree.Nodes) {
                    // Only the top-level nodes are expanded; deeper levels load collapsed.
                    Node.Expand();
                }
                ProjectFile = FileName;
            } catch (Exception Ex) {
                ProjectFile = "Untitled";
                MessageBox.Show(Ex.Message);
            }
        }

        private void LoadNode(XmlNode N, TreeNode ParentNode) {
            TreeNode Node = null;
            // This local string hides the NodeType method inside this method, so the switch
            // compares the saved attribute text.
            string NodeType = N.Attributes["Type"].Value;
            switch (NodeType) {
                case "Group":
                    Node = AddGroup(ParentNode, N.Attributes["Text"].Value);
                    foreach (XmlNode ChildN in N.ChildNodes) {
                        LoadNode(ChildN, Node);
                    }
                    break;
                case "CalcTest":
                    Node = AddCalculation(ParentNode, N.Attributes["Text"].Value);
                    foreach (XmlNode ChildN in N.ChildNodes) {
                        LoadNode(ChildN, Node);
                    }
                    break;
                case "TestList":
                    // Test list elements have no recursion; the tests come again from the file,
                    // read through the parent calculation's executor.
                    AddTestIO(ParentNode, N.Attributes["Text"].Value);
                    break;
                default:
                    throw new Exception("Unknow node type");
            }
        }

        #endregion

        eNodeType NodeType(TreeNode N) {
            // The kind comes only from Tag: null means group, an executor means calculation, a
            // test sequence means test list and a single test means test.
            if (N == null) { return eNodeType.None; }
            if (N.Tag == null) { return eNodeType.Group; }
            if (N.Tag is TTestExecutor) { return eNodeType.CalcTest; }
            if (N.Tag is IEnumerable<TTest>) { return eNodeType.TestList; }
            if (N.Tag is TTest) { return eNodeType.TestIO; }
            // Any other Tag type is treated as corrupt and throws.
            throw new Exception("Unknown node type");
        }

        TreeNode AddDirectory(TreeNode ParentNode, System.IO.DirectoryInfo DI, string Filter) {
            // One group per directory, named after it. Subdirectories are mirrored first, then the
            // matching files are added with any .TestIO file beside them; an empty directory still
            // becomes an empty group.
            var Node = AddGroup(ParentNode, DI.Name);
            foreach (DirectoryInfo SubDI in DI.GetDirectories()) {
                AddDirectory(Node, SubDI, Filter);
            }
            foreach (FileInfo FI in DI.GetFiles(Filter)) {
                TreeNode CalcNode = AddCalculation(Node, FI.FullName);
                string TestFileIO = System.IO.Path.ChangeExtension(FI.FullName, ".TestIO");
                if (File.Exists(TestFileIO)) {
                    AddTestIO(CalcNode, TestFileIO);
                }
            }
            return Node;
        }

        TreeNode AddGroup(TreeNode ParentNode, string Text) {
            TreeNode Node = new TreeNode(Text);
            // A group never gets a Tag, and that is what makes NodeType report it as a group.
            Node.ImageKey = Node.SelectedImageKey = "Folder";
            if (ParentNode != null) {
                ParentNode.Nodes.Add(Node);
            } else {
                Tree.Nodes.Add(Node);
            }
            return Node;
        }

        TreeNode AddCalculation(TreeNode Node, string CalcFile) {
            // The label is the bare file name; the full path is kept in ToolTipText for saving.
            TreeNode NewNode = new TreeNode(Path.GetFileName(CalcFile)) { ToolTipText = CalcFile };
            // The extension test ignores case; any extension other than .CLS, including .CLC, gets
            // the CLC4 icon.
            if (Path.GetExtension(CalcFile).ToUpper() == ".CLS") {
                NewNode.ImageKey = NewNode.SelectedImageKey = "CLS";
            } else {
                NewNode.ImageKey = NewNode.SelectedImageKey = "CLC4";
            }
            Node.Nodes.Add(NewNode);
            // Every calculation node owns its own executor, and ExecuteTestList locks on that
            // executor.
            TTestExecutor Executor = new TTestExecutor(CalcFile);
            NewNode.Tag = Executor;
            return NewNode;
        }

        void AddTestIO(TreeNode CalcTestNode, string FileIO) {
            TreeNode TestListNode = new TreeNode(Path.GetFileName(FileIO)) { ToolTipText = FileIO, ImageKey = "TestList", SelectedImageKey = "TestList" };
            CalcTestNode.Nodes.Add(TestListNode);
            // The parent must be a calculation node; the list node's Tag is the sequence returned
            // by the executor, and each child's Tag is a single test.
            IEnumerable<TTest> TestList = (CalcTestNode.Tag as TTestExecutor).ReadTestIOFile(FileIO);
            TestListNode.Tag = TestList;
            foreach (var Test in TestList) {
                TreeNode TestNode = new TreeNode(Test.Description) { Tag = Test, ImageKey = "TestIO", SelectedImageKey = "TestIO" };
                TestListNode.Nodes.Add(TestNode);
            }
        }

        /// <summary>
        /// Returns false when a calculation in the subtree cannot be initialized; test failures are
        /// found later in ExecuteTestList.
        /// </summary>
        bool PrepareTest(TreeNode Node, string Indent) {
            bool Valid = true;
            if (NodeType(Node) == eNodeType.CalcTest) {
                try {
                    (Node.Tag as TTestExecutor).Initialize();
                } catch (Exception Ex) {
                    // A calculation that cannot be compiled or loaded gets no tests run; the log
                    // says why and its node and those above it turn red.
                    ETB.AppendText($"{Indent}{Node.Text}: {Ex.Message}\r\n");
                    Node.ForeColor = Color.Red;
                    return false;
                }
            }
            if (NodeType(Node) == eNodeType.TestList) {
                // fill the log
                ETB.AppendText($"{Indent}{Node.Text} {{\r\n");
                ETB.AppendText($"{Indent}  {Node.FullPath.GetHashCode().ToString("X8")}\r\n");
                ETB.AppendText($"{Indent}}}\r\n");
                // add the task
                var testTask = new Task((N) => {
                    ExecuteTestList(N as TreeNode);
                }, Node);
                TestTasks[testTask.Id] = testTask;
            } else {
                // Groups and calculations wrap their children in "name {" and "}" lines, indented
                // two more spaces per level; for example a list inside a calculation inside a
                // group is written four spaces in.
                ETB.AppendText($"{Indent}{Node.Text} {{\r\n");
                Indent += "  ";
                foreach (TreeNode SubNode in Node.Nodes) {
                    Valid &= PrepareTest(SubNode, Indent);
                }
                // Takes off the two spaces added above, so the closing brace lines up with its
                // opening line.
                Indent = Indent.Substring(2);
                ETB.AppendText($"{Indent}}}\r\n");
                // This green is provisional: a failing test later turns the node red through
                // ExecuteTestList.
                Node.ForeColor = Valid ? Color.Green : Color.Red;
            }
            return Valid;
        }

        void ExecuteTestList(TreeNode Node) {
            // Runs on a worker thread. The parent calculation's executor runs the whole list of
            // tests, in child-node order.
            TTestExecutor Executor = Node.Parent.Tag as TTestExecutor;
            List<TTest> TestList = Node.Nodes.Cast<TreeNode>().Select(N => N.Tag as TTest).ToList();
            // Locking on the executor makes several lists of the same calculation run one after
            // another, while lists of different calculations run at the same time. TestsLog is
            // read inside the same lock, so it belongs to this list's run.
            lock (Executor) {
                Executor.RunTests(TestList);

                // Several tasks may replace their placeholders at once, so every edit of Log goes
                // through LogLock.
                lock (LogLock) {
                    Log = Log.Replace("  " + Node.FullPath.GetHashCode().ToString("X8"), Executor.TestsLog.Text);
                }
            }

            // Colour and progress changes are marshalled to the UI thread with Invoke.
            this.Invoke(new Action(() => {
                foreach (TreeNode N in Node.Nodes) {
                    if ((N.Tag as TTest).TestResult) {
                        N.ForeColor = Color.Green;
                    } else {
                        // A failing test turns red along with every ancestor up to the root,
                        // overriding any green set by PrepareTest; a passing test leaves its
                        // ancestors' colours alone.
                        for (TreeNode Parent = N; Parent != null; Parent = Parent.Parent) {
                            Parent.ForeColor = Color.Red;
                        }
                    }
                }
                IM_Progress.Value++;
            }));
        }

        void SetUpMenu() {
            // Called after each selection change and after each delete. NodeType(null) returns
            // None, so the lines without a null check are also false when nothing is selected.
            IM_AddSubGroup.Enabled = Tree.SelectedNode != null && NodeType(Tree.SelectedNode) == eNodeType.Group;
            IM_AddCalculation.Enabled = Tree.SelectedNode != null && NodeType(Tree.SelectedNode) == eNodeType.Group;
            IM_AddTestIO.Enabled = NodeType(Tree.SelectedNode) == eNodeType.CalcTest;
            IM_Delete.Enabled = Tree.SelectedNode != null && NodeType(Tree.SelectedNode) != eNodeType.TestIO;
            // The comparer needs a single test that has produced a GeneratedMF.
            IM_OpenComparer.Enabled = Tree.SelectedNode != null && Tree.SelectedNode.Tag is TTest && (Tree.SelectedNode.Tag as TTest).GeneratedMF != null;

            CM_AddSubGroup.Enabled = Tree.SelectedNode != null && NodeType(Tree.SelectedNode) == eNodeType.Group;
            CM_AddCalculation.Enabled = NodeType(Tree.SelectedNode) == eNodeType.Group;
            CM_AddFileIO.Enabled = NodeType(Tree.SelectedNode) == eNodeType.CalcTest;
            CM_DeleteNode.Enabled = Tree.SelectedNode != null && NodeType(Tree.SelectedNode) != eNodeType.TestIO;
        }

        /// <summary>
        /// Builds and lays out the controls and connects their events. The context menu items reuse
        /// the toolbar handlers, both directory items share one handler, and the image keys set
        /// here are the ones AddGroup, AddCalculation and AddTestIO refer to.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalcTester));
            ControlsLibrary.NoHighlighter noHighlighter1 = new ControlsLibrary.NoHighlighter();
            this.SplitCont = new System.Windows.Forms.SplitContainer();
            this.Tree = new System.Windows.Forms.TreeView();
            this.ContMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CM_AddGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.CM_AddSubGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.CM_AddCalculation = new System.Windows.Forms.ToolStripMenuItem();
            this.CM_AddFileIO = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.CM_DeleteNode = new System.Windows.Forms.ToolStripMenuItem();
            this.ImgList = new System.Windows.Forms.ImageList(this.components);
            this.ETB = new ControlsLibrary.ExtendedTextBox();
            this.IconMenu = new System.Windows.Forms.ToolStrip();
            this.IM_Group = new System.Windows.Forms.ToolStripSplitButton();
            this.IM_AddGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.IM_AddSubGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_AddCalculation = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_AddTestIO = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_Delete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_RunTest = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_OpenComparer = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_Progress = new System.Windows.Forms.ToolStripProgressBar();
            this.CalcOpenDialog = new System.Windows.Forms.OpenFileDialog();
            this.ProjectSaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.MM_File = new System.Windows.Forms.ToolStripMenuItem();
            this.MM_New = new System.Windows.Forms.ToolStripMenuItem();
            this.MM_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.MM_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.MM_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.MM_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.MM_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.MM_Contents = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.MM_About = new System.Windows.Forms.ToolStripMenuItem();
            this.ProjectOpenDialog = new System.Windows.Forms.OpenFileDialog();
            this.IM_AddDirectory_CLC = new System.Windows.Forms.ToolStripMenuItem();
            this.IM_AddDirectory_CLS = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.SplitCont)).BeginInit();
            this.SplitCont.Panel1.SuspendLayout();
            this.SplitCont.Panel2.SuspendLayout();
            this.SplitCont.SuspendLayout();
            this.ContMenu.SuspendLayout();
            this.IconMenu.SuspendLayout();
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // SplitCont
            // 
            this.SplitCont.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitCont.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SplitCont.Location = new System.Drawing.Point(0, 49);
            this.SplitCont.Name = "SplitCont";
            this.SplitCont.Panel1.Controls.Add(this.Tree);
            this.SplitCont.Panel2.Controls.Add(this.ETB);
            this.SplitCont.Size = new System.Drawing.Size(1009, 464);
            this.SplitCont.SplitterDistance = 387;
            this.SplitCont.TabIndex = 1;
            // 
            // Tree
            // 
            this.Tree.AllowDrop = true;
            this.Tree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Tree.ContextMenuStrip = this.ContMenu;
            this.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tree.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Tree.ImageIndex = 0;
            this.Tree.ImageList = this.ImgList;
            this.Tree.LabelEdit = true;
            this.Tree.Location = new System.Drawing.Point(0, 0);
            this.Tree.Name = "Tree";
            this.Tree.SelectedImageIndex = 0;
            this.Tree.Size = new System.Drawing.Size(387, 464);
            this.Tree.TabIndex = 1;
            this.Tree.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.Tree_BeforeLabelEdit);
            this.Tree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.Tree_ItemDrag);
            this.Tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Tree_AfterSelect);
            this.Tree.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.Tree_NodeMouseDoubleClick);
            this.Tree.DragDrop += new System.Windows.Forms.DragEventHandler(this.Tree_DragDrop);
            this.Tree.DragOver += new System.Windows.Forms.DragEventHandler(this.Tree_DragOver);
            // 
            // ContMenu
            // 
            this.ContMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CM_AddGroup,
            this.CM_AddSubGroup,
            this.toolStripMenuItem1,
            this.CM_AddCalculation,
            this.CM_AddFileIO,
            this.toolStripMenuItem2,
            this.CM_DeleteNode});
            this.ContMenu.Name = "ContMenu";
            this.ContMenu.Size = new System.Drawing.Size(249, 126);
            // 
            // CM_AddGroup
            // 
            this.CM_AddGroup.Name = "CM_AddGroup";
            this.CM_AddGroup.Size = new System.Drawing.Size(248, 22);
            this.CM_AddGroup.Text = "Add group";
            this.CM_AddGroup.Click += new System.EventHandler(this.IM_AddGroup_Click);
            // 
            // CM_AddSubGroup
            // 
            this.CM_AddSubGroup.Name = "CM_AddSubGroup";
            this.CM_AddSubGroup.Size = new System.Drawing.Size(248, 22);
            this.CM_AddSubGroup.Text = "Add sub group";
            this.CM_AddSubGroup.Click += new System.EventHandler(this.IM_AddSubGroup_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(245, 6);
            // 
            // CM_AddCalculation
            // 
            this.CM_AddCalculation.Name = "CM_AddCalculation";
            this.CM_AddCalculation.Size = new System.Drawing.Size(248, 22);
            this.CM_AddCalculation.Text = "Add calculation";
            this.CM_AddCalculation.Click += new System.EventHandler(this.IM_AddCalculation_Click);
            // 
            // CM_AddFileIO
            // 
            this.CM_AddFileIO.Name = "CM_AddFileIO";
            this.CM_AddFileIO.Size = new System.Drawing.Size(248, 22);
            this.CM_AddFileIO.Text = "Add calculation input/output file";
            this.CM_AddFileIO.Click += new System.EventHandler(this.IM_AddTestIO_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(245, 6);
            // 
            // CM_DeleteNode
            // 
            this.CM_DeleteNode.Name = "CM_DeleteNode";
            this.CM_DeleteNode.Size = new System.Drawing.Size(248, 22);
            this.CM_DeleteNode.Text = "Delete node";
            this.CM_DeleteNode.Click += new System.EventHandler(this.IM_Delete_Click);
            // 
            // ImgList
            // 
            this.ImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImgList.ImageStream")));
            this.ImgList.TransparentColor = System.Drawing.Color.Transparent;
            this.ImgList.Images.SetKeyName(0, "CLC4");
            this.ImgList.Images.SetKeyName(1, "CLS");
            this.ImgList.Images.SetKeyName(2, "Folder");
            this.ImgList.Images.SetKeyName(3, "TestIO");
            this.ImgList.Images.SetKeyName(4, "TestList");
            // 
            // ETB
            // 
            this.ETB.AcceptsReturn = true;
            this.ETB.AcceptsTab = true;
            this.ETB.AllowDrop = true;
            this.ETB.AutoScroll = true;
            this.ETB.AutoScrollMinSize = new System.Drawing.Size(27, 19);
            this.ETB.BackBrush = null;
            this.ETB.BackColor = System.Drawing.Color.White;
            this.ETB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ETB.CaretColor = System.Drawing.Color.Black;
            this.ETB.CommentPrefix = "";
            this.ETB.CurrentAlphabet = default(ControlsLibrary.eAlphabet);
            this.ETB.CurrentLineColor = System.Drawing.Color.Transparent;
            this.ETB.CurrentScript = default(ControlsLibrary.eCharScript);
            this.ETB.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ETB.DelayedEventsInterval = 100;
            this.ETB.DelayedTextChangedInterval = 100;
            this.ETB.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.ETB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ETB.FoldingIndicatorColor = System.Drawing.Color.Green;
            this.ETB.HighlightFoldingIndicator = true;
            this.ETB.HighlightingRangeType = default(ControlsLibrary.HighlightingRangeType);
            this.ETB.IndentBackColor = System.Drawing.Color.White;
            this.ETB.IsChanged = true;
            this.ETB.LeftBracket = '{';
            this.ETB.LeftBracket2 = '\0';
            this.ETB.LeftPadding = 0;
            this.ETB.LineNumberColor = System.Drawing.Color.Teal;
            this.ETB.LineNumberStarValueType = ((uint)(1u));
            this.ETB.Location = new System.Drawing.Point(0, 0);
            this.ETB.Multiline = true;
            this.ETB.Name = "ETB";
            this.ETB.PaddingBackColor = System.Drawing.Color.Transparent;
            this.ETB.Paddings = new System.Windows.Forms.Padding(0);
            this.ETB.ReadOnly = true;
            this.ETB.RightBracket = '}';
            this.ETB.RightBracket2 = '\0';
            this.ETB.SelectedText = "";
            this.ETB.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.ETB.SelectionLength = 0;
            this.ETB.SelectionStart = 0;
            this.ETB.ServiceLinesColor = System.Drawing.Color.Silver;
            this.ETB.ShowLineNumbers = true;
            this.ETB.ShowScrollBars = true;
            this.ETB.Size = new System.Drawing.Size(618, 464);
            this.ETB.SourceTextBox = null;
            this.ETB.SyntaxHighlighter = noHighlighter1;
            this.ETB.TabIndex = 0;
            this.ETB.TabLength = 3;
            // 
            // IconMenu
            // 
            this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_Group,
            this.toolStripSeparator1,
            this.IM_AddCalculation,
            this.toolStripSeparator3,
            this.IM_AddTestIO,
            this.toolStripSeparator4,
            this.IM_Delete,
            this.toolStripSeparator2,
            this.IM_RunTest,
            this.toolStripSeparator6,
            this.IM_OpenComparer,
            this.toolStripSeparator7,
            this.IM_Progress});
            this.IconMenu.Location = new System.Drawing.Point(0, 24);
            this.IconMenu.Name = "IconMenu";
            this.IconMenu.Size = new System.Drawing.Size(1009, 25);
            this.IconMenu.TabIndex = 2;
            this.IconMenu.Text = "toolStrip1";
            // 
            // IM_Group
            // 
            this.IM_Group.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_AddGroup,
            this.IM_AddSubGroup,
            this.toolStripMenuItem3,
            this.IM_AddDirectory_CLC,
            this.IM_AddDirectory_CLS});
            this.IM_Group.Image = global::CalculationTester.Properties.Resources.ShowAllCommentsHS;
            this.IM_Group.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.IM_Group.Name = "IM_Group";
            this.IM_Group.Size = new System.Drawing.Size(96, 22);
            this.IM_Group.Text = "Add group";
            this.IM_Group.ButtonClick += new System.EventHandler(this.IM_AddGroup_Click);
            // 
            // IM_AddGroup
            // 
            this.IM_AddGroup.Name = "IM_AddGroup";
            this.IM_AddGroup.Size = new System.Drawing.Size(187, 22);
            this.IM_AddGroup.Text = "Add group";
            this.IM_AddGroup.Click += new System.EventHandler(this.IM_AddGroup_Click);
            // 
            // IM_AddSubGroup
            // 
            this.IM_AddSubGroup.Name = "IM_AddSubGroup";
            this.IM_AddSubGroup.Size = new System.Drawing.Size(187, 22);
            this.IM_AddSubGroup.Text = "Add sub group";
            this.IM_AddSubGroup.Click += new System.EventHandler(this.IM_AddSubGroup_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // IM_AddCalculation
            // 
            this.IM_AddCalculation.Enabled = false;
            this.IM_AddCalculation.Image = global::CalculationTester.Properties.Resources.Add;
            this.IM_AddCalculation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.IM_AddCalculation.Name = "IM_AddCalculation";
            this.IM_AddCalculation.Size = new System.Drawing.Size(110, 22);
            this.IM_AddCalculation.Text = "Add calculation";
            this.IM_AddCalculation.Click += new System.EventHandler(this.IM_AddCalculation_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // IM_AddTestIO
            // 
            this.IM_AddTestIO.Enabled = false;
            this.IM_AddTestIO.Image = global::CalculationTester.Properties.Resources.NewCardHS;
            this.IM_AddTestIO.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.IM_AddTestIO.Name = "IM_AddTestIO";
            this.IM_AddTestIO.Size = new System.Drawing.Size(91, 22);
            this.IM_AddTestIO.Text = "Add test I/O";
            this.IM_AddTestIO.Click += new System.EventHandler(this.IM_AddTestIO_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // IM_Delete
            // 
            this.IM_Delete.Enabled = false;
            this.IM_Delete.Image = global::CalculationTester.Properties.Resources.DeleteHS;
            this.IM_Delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.IM_Delete.Name = "IM_Delete";
            this.IM_Delete.Size = new System.Drawing.Size(60, 22);
            this.IM_Delete.Text = "Delete";
            this.IM_Delete.Click += new System.EventHandler(this.IM_Delete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // IM_RunTest
            // 
            this.IM_RunTest.Image = global::CalculationTester.Properties.Resources.FormRunHS;
            this.IM_RunTest.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.IM_RunTest.Name = "IM_RunTest";
            this.IM_RunTest.Size = new System.Drawing.Size(75, 22);
            this.IM_RunTest.Text = "Run tests";
            this.IM_RunTest.Click += new System.EventHandler(this.IM_RunTest_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // IM_OpenComparer
            // 
            this.IM_OpenComparer.Enabled = false;
            this.IM_OpenComparer.Image = global::CalculationTester.Properties.Resources.BitmapComparer;
            this.IM_OpenComparer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.IM_OpenComparer.Name = "IM_OpenComparer";
            this.IM_OpenComparer.Size = new System.Drawing.Size(106, 22);
            this.IM_OpenComparer.Text = "BMP comparer";
            this.IM_OpenComparer.Click += new System.EventHandler(this.IM_OpenComparer_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // IM_Progress
            // 
            this.IM_Progress.Name = "IM_Progress";
            this.IM_Progress.Size = new System.Drawing.Size(300, 22);
            this.IM_Progress.Step = 1;
            this.IM_Progress.Visible = false;
            // 
            // CalcOpenDialog
            // 
            this.CalcOpenDialog.Filter = "Design Forms files|*.CLS;*.CLC|Design Forms source files|*.CLS|Design Forms calculations|*.CLC|All files|*.*";
            this.CalcOpenDialog.Multiselect = true;
            // 
            // ProjectSaveDialog
            // 
            this.ProjectSaveDialog.DefaultExt = "xml";
            this.ProjectSaveDialog.Filter = "Calculation tester project|*.xml|All files|*.*";
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MM_File,
            this.MM_Help});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(1009, 24);
            this.MainMenu.TabIndex = 3;
            this.MainMenu.Text = "menuStrip1";
            // 
            // MM_File
            // 
            this.MM_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MM_New,
            this.MM_Open,
            this.toolStripSeparator,
            this.MM_Save,
            this.MM_SaveAs,
            this.toolStripSeparator5,
            this.MM_Exit});
            this.MM_File.Name = "MM_File";
            this.MM_File.Size = new System.Drawing.Size(37, 20);
            this.MM_File.Text = "&File";
            // 
            // MM_New
            // 
            this.MM_New.Image = ((System.Drawing.Image)(resources.GetObject("MM_New.Image")));
            this.MM_New.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MM_New.Name = "MM_New";
            this.MM_New.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.MM_New.Size = new System.Drawing.Size(146, 22);
            this.MM_New.Text = "&New";
            this.MM_New.Click += new System.EventHandler(this.MM_New_Click);
            // 
            // MM_Open
            // 
            this.MM_Open.Image = ((System.Drawing.Image)(resources.GetObject("MM_Open.Image")));
            this.MM_Open.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MM_Open.Name = "MM_Open";
            this.MM_Open.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.MM_Open.Size = new System.Drawing.Size(146, 22);
            this.MM_Open.Text = "&Open";
            this.MM_Open.Click += new System.EventHandler(this.MM_Open_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(143, 6);
            // 
            // MM_Save
            // 
            this.MM_Save.Image = ((System.Drawing.Image)(resources.GetObject("MM_Save.Image")));
            this.MM_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MM_Save.Name = "MM_Save";
            this.MM_Save.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.MM_Save.Size = new System.Drawing.Size(146, 22);
            this.MM_Save.Text = "&Save";
            this.MM_Save.Click += new System.EventHandler(this.MM_Save_Click);
            // 
            // MM_SaveAs
            // 
            this.MM_SaveAs.Name = "MM_SaveAs";
            this.MM_SaveAs.Size = new System.Drawing.Size(146, 22);
            this.MM_SaveAs.Text = "Save &As";
            this.MM_SaveAs.Click += new System.EventHandler(this.MM_SaveAs_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(143, 6);
            // 
            // MM_Exit
            // 
            this.MM_Exit.Name = "MM_Exit";
            this.MM_Exit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.X)));
            this.MM_Exit.Size = new System.Drawing.Size(146, 22);
            this.MM_Exit.Text = "E&xit";
            this.MM_Exit.Click += new System.EventHandler(this.MM_Exit_Click);
            // 
            // MM_Help
            // 
            this.MM_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MM_Contents,
            this.toolStripSeparator9,
            this.MM_About});
            this.MM_Help.Name = "MM_Help";
            this.MM_Help.Size = new System.Drawing.Size(44, 20);
            this.MM_Help.Text = "&Help";
            // 
            // MM_Contents
            // 
            this.MM_Contents.Name = "MM_Contents";
            this.MM_Contents.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.MM_Contents.Size = new System.Drawing.Size(141, 22);
            this.MM_Contents.Text = "&Contents";
            this.MM_Contents.Click += new System.EventHandler(this.MM_Contents_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(138, 6);
            // 
            // MM_About
            // 
            this.MM_About.Name = "MM_About";
            this.MM_About.Size = new System.Drawing.Size(141, 22);
            this.MM_About.Text = "&About...";
            this.MM_About.Click += new System.EventHandler(this.MM_About_Click);
            // 
            // ProjectOpenDialog
            // 
            this.ProjectOpenDialog.Filter = "Calculation tester project|*.xml|All files|*.*";
            // 
            // IM_AddDirectory_CLC
            // 
            this.IM_AddDirectory_CLC.Name = "IM_AddDirectory_CLC";
            this.IM_AddDirectory_CLC.Size = new System.Drawing.Size(187, 22);
            this.IM_AddDirectory_CLC.Text = "Add directory (*.CLC)";
            this.IM_AddDirectory_CLC.Click += new System.EventHandler(this.IM_AddDirectory_Click);
            // 
            // IM_AddDirectory_CLS
            // 
            this.IM_AddDirectory_CLS.Name = "IM_AddDirectory_CLS";
            this.IM_AddDirectory_CLS.Size = new System.Drawing.Size(187, 22);
            this.IM_AddDirectory_CLS.Text = "Add directory (*.CLS)";
            this.IM_AddDirectory_CLS.Click += new System.EventHandler(this.IM_AddDirectory_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(184, 6);
            // 
            // CalcTester
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1009, 513);
            this.Controls.Add(this.SplitCont);
            this.Controls.Add(this.IconMenu);
            this.Controls.Add(this.MainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.MainMenu;
            this.Name = "CalcTester";
            this.Text = "Calculation tester [Untitled]";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CalcTester_FormClosing);
            this.SplitCont.Panel1.ResumeLayout(false);
            this.SplitCont.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitCont)).EndInit();
            this.SplitCont.ResumeLayout(false);
            this.ContMenu.ResumeLayout(false);
            this.IconMenu.ResumeLayout(false);
            this.IconMenu.PerformLayout();
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
