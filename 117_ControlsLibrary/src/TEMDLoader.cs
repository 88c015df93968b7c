/*
 * Loads structural member data from an EMD data directory, either a chosen folder or a predefined
 * one, into a session data cache, lets the user pick a place and a load combination, and passes
 * that choice into calculation IO and context. Setting MemberDirectory is the central step: it
 * replaces the cache, loads the parent folder, then loads the member and the members it links to,
 * and fills the section list. A file watcher only raises NeedUpdate, and SaveValuesToDB reloads
 * the member before generating IO. For value storage, the .EMD and .TXT file texts are embedded in
 * XML; on load they are written to a temp folder, read into the cache and deleted, and the XML
 * node is kept in RestoredData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using CalcExe;
using Equations4;

namespace ControlsLibrary
{
    public class TEMDLoader : TDialogComponent
    {
        /// <summary>
        /// Set by the file watcher; SaveValuesToDB checks it and reloads the member before building
        /// IO.
        /// </summary>
        private bool NeedUpdate;
        /// <summary>
        /// Holds the data cache that every lookup below reads through, so InitSession must run
        /// before anything sets MemberDirectory.
        /// </summary>
        private TSession Session;
        private System.ComponentModel.IContainer components = null;

        public bool Active
        {
            get { return CHB_Active.Checked; }
            set { CHB_Active.Checked = value; }
        }

        private string _MemberDirectory = "";
        /// <summary>
        /// The embedded Data node from LoadValuesFromXML, kept because its temp directory is
        /// deleted after loading; SaveValuesToXML re-imports it when no live directory exists.
        /// </summary>
        private XmlNode RestoredData;
        public string MemberDirectory
        {
            get { return _MemberDirectory; }
            // Each assignment discards the old cache. A missing directory, including null, leaves
            // an empty cache and disabled combos.
            set
            {
                try
                {
                    Session.DataCache = new TDataCache();
                    RestoredData = null;

                    if (System.IO.Directory.Exists(value))
                    {
                        _MemberDirectory = value;
                        DirectoryInfo memberDI = new DirectoryInfo(value);
                        // The whole parent folder is given to the cache, because linked members
                        // live in sibling directories of the selected member.
                        DataCache.LoadFromDirectory(memberDI.Parent.FullName + @"\");
                        LoadCompleteMember(DataCache, memberDI, new List<string>());

                        // Temp folders are not watched, since the temp folder built by
                        // LoadValuesFromXML is deleted right after loading.
                        if (!memberDI.FullName.StartsWith(Path.GetTempPath()))
                        {
                            FSW.Path = memberDI.Parent.FullName;
                        }

                        NeedUpdate = false;
                        // MemberID must be set before Member is read, because Member looks the ID
                        // up in the cache; for example, the folder name "Beam.1" becomes the key.
                        MemberID = memberDI.Name;
                        if (Member != null)
                        {
                            Member.ClearResults();

                            // Sections are listed by index, not by object: a member with three
                            // places gives [0, 1, 2].
                            Combo_SectionID.DataSource = Member.Places.Select((P, i) => i).ToArray();
                            Combo_SectionID.Enabled = Combo_CombiID.Enabled = true;
                        }
                    }
                    else
                    {
                        _MemberDirectory = "";
                        MemberID = "";
                        Combo_SectionID.Enabled = Combo_CombiID.Enabled = false;
                    }
                }
                catch (Exception ex)
                {
                    if (Constants.App == eApplication.QuanevexDNDesktop) MessageBox.Show(ex.Message, "EMD Loader", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    MemberID = "";
                    Combo_SectionID.Enabled = Combo_CombiID.Enabled = false;
                }
            }
        }

        private TDataCache DataCache
        {
            get { return Session.DataCache; }
        }

        private TMember Member
        {
            get
            {
                // Returns null when there is no cache or the current MemberID has not been loaded
                // into it.
                return (DataCache != null) && DataCache.Members.ContainsKey(MemberID) ?
                    DataCache.Members[MemberID] : null;
            }
        }

        private TPlace Place
        {
            get { return Member.Places[PlaceID]; }
        }

        private TInternalForces Combi
        {
            get
            {
                // A combination missing for the selected place yields a placeholder of ID -1 with
                // all forces zero, so callers always receive an object.
                TInternalForces result = null;
                if (!Member.Places[PlaceID].InternalForces.TryGetValue(CombiID, out result))
                {
                    result = new TInternalForces1D(-1, 0f, 0f, 0f, 0f, 0f, 0f);
                }
                return result;
            }
        }


        private string MemberID
        {
            get { return L_MemberID.Text; }
            set { L_MemberID.Text = value; }
        }

        private int PlaceID
        {
            // An empty selection gives -1 instead of throwing.
            get { return Convert.ToInt32(Combo_SectionID.SelectedItem ?? -1); }
            set { Combo_SectionID.SelectedItem = value; }
        }

        private int CombiID
        {
            get { return Convert.ToInt32(Combo_CombiID.SelectedItem ?? -1); }
            set { Combo_CombiID.SelectedItem = value; }
        }

        private int PredefinedMemberIndex
        {
            get { return Combo_Predefined.SelectedIndex; }
            // The index is capped at the last item: when only "Custom" exists, asking for 1 gives
            // 0.
            set { Combo_Predefined.SelectedIndex = Math.Min(Combo_Predefined.Items.Count - 1, value); }
        }

        public TEMDLoader(TDialog _Dialog)
            : base(_Dialog)
        {
            // The predefined list and the session must exist before the index is set, because that
            // assignment fires the selection handler, which loads through Session.
            LoadPredefined();
            InitSession();
            PredefinedMemberIndex = 1;
            FolderDialog.SelectedPath = ControlsLibrary.Properties.Settings.Default.EMDLoader_InitialDir;
        }

        public TEMDLoader(TDialog _Dialog, XmlNode Node, Control _Parent)
            : base(_Dialog, Node, _Parent)
        {
            // TB_Path is filled before PredefinedMemberIndex, because choosing index 0 makes the
            // handler load whatever path TB_Path holds. Place and combination are restored last,
            // once loading has filled their combos.
            LoadPredefined();
            InitSession();
            // A missing Active attribute means active.
            if (Node.Attributes["Active"] != null) CHB_Active.Checked = CF.StrToBool(Node.Attributes["Active"].Value);
            else CHB_Active.Checked = true;
            TB_Path.Text = Node.Attributes["MemberDirectory"].Value;
            PredefinedMemberIndex = (Node.Attributes["PreDef"] != null) ? Convert.ToInt32(Node.Attributes["PreDef"].Value) : 0;
            MemberID = Node.Attributes["MemberID"].Value;
            PlaceID = CF.StrToInt(Node.Attributes["SectionID"].Value);
            CombiID = CF.StrToInt(Node.Attributes["CombiID"].Value);
        }

        public override XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext)
        {
            XmlElement Node = base.SaveToXML(ParentElement, SaveContext);
            Node.SetAttribute("Active", Active ? "1" : "0");
            // Stored as 0 or more, because SelectedIndex is -1 when nothing is selected.
            Node.SetAttribute("PreDef", Math.Max(0, PredefinedMemberIndex).ToString());
            // Only the Custom entry at index 0 needs the path; predefined members are found again
            // by their index.
            Node.SetAttribute("MemberDirectory", (PredefinedMemberIndex == 0) ? MemberDirectory : "");
            Node.SetAttribute("MemberID", MemberID);
            Node.SetAttribute("SectionID", CF.IntToStr(PlaceID));
            Node.SetAttribute("CombiID", CF.IntToStr(CombiID));
            return Node;
        }

        public override void SaveValuesToXML(XmlNode ValuesNode)
        {
            XmlElement myELement = ValuesNode.AppendChild(ValuesNode.OwnerDocument.CreateElement("EMD_Loader")) as XmlElement;
            myELement.SetAttribute("Identifier", Identifier);
            myELement.SetAttribute("Active", Active ? "1" : "0");
            // A live directory is serialized from disk; otherwise a node restored earlier is
            // written back, so values loaded from XML survive a second save.
            if (Active && System.IO.Directory.Exists(MemberDirectory))
            {
                myELement.SetAttribute("MemberID", MemberID);
                myELement.SetAttribute("SectionID", CF.IntToStr(PlaceID));
                myELement.SetAttribute("CombiID", CF.IntToStr(CombiID));

                SaveDirectory(myELement.AppendChild(myELement.OwnerDocument.CreateElement("Data")), new DirectoryInfo(MemberDirectory), MemberID);
            }
            else if (Active && RestoredData != null)
            {
                myELement.SetAttribute("MemberID", MemberID);
                myELement.SetAttribute("SectionID", CF.IntToStr(PlaceID));
                myELement.SetAttribute("CombiID", CF.IntToStr(CombiID));
                myELement.AppendChild(myELement.OwnerDocument.ImportNode(RestoredData, true));
            }
        }

        public override void LoadValuesFromXML(XmlNode N)
        {
            Active = CF.StrToBool(N.Attributes["Active"].Value);
            if (Active && N["Data"] != null)
            {
                MemberID = N.Attributes["MemberID"].Value;
                // The embedded Dir nodes are written as siblings under this temp root, and the
                // member folder keeps its own name, so root plus MemberID is the member's folder.
                string MemberDir = System.IO.Path.GetTempPath() + @"EMDLoader\";
                RestoreDirectory(N["Data"], MemberDir);
                PredefinedMemberIndex = 0;
                TB_Path.Text = MemberDir + MemberID;
                // Loading happens here through the setter; the temp files can then be deleted
                // because their data now lives in the cache.
                MemberDirectory = TB_Path.Text;
                RestoredData = N["Data"];
                System.IO.Directory.Delete(MemberDir, true);
                // Place and combination are applied after loading, once the combos hold the new
                // member's lists.
                PlaceID = CF.StrToInt(N.Attributes["SectionID"].Value);
                CombiID = CF.StrToInt(N.Attributes["CombiID"].Value);
            }
        }

        internal void SaveValuesToDB(TStructure IO)
        {
            try
            {
                // Re-running the setter reloads the changed files, but it also resets the section
                // list, so the current place and combination are saved first and reapplied
                // afterwards.
                if (NeedUpdate)
                {
                    int placeID = PlaceID, combiID = CombiID;
                    MemberDirectory = _MemberDirectory;
                    PlaceID = placeID;
                    CombiID = combiID;
                }
                SF.GenerateIO(IO, DataCache, MemberID, PlaceID, CombiID);
                IO["EMDLoaderDir"] = MemberDirectory;
                if (Member != null)
                {
                    // The calculation context is updated only when a member is loaded; otherwise
                    // it keeps its earlier values.
                    Dialog.MasterCLC.Context.Member = Member;
                    Dialog.MasterCLC.Context.Place = Place;
                    Dialog.MasterCLC.Context.Combi = Combi;
                }
            }
            catch (Exception ex)
            {
                if (Constants.App == eApplication.QuanevexDNDesktop) MessageBox.Show(ex.Message, "EMD Loader", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        internal override void SetLanguage(int NewLanguage)
        {
            // Re-applies localized resources from this type's resource set for the dialog's
            // culture.
            ComponentResourceManager resources = new ComponentResourceManager(GetType());
            ApplyResourceToControl(resources, this, Dialog.CI);
            resources.ApplyResources(this, "$this", Dialog.CI);
        }

        private void RestoreDirectory(XmlNode DataNode, string Path)
        {
            // Any existing target is wiped first, so old files never mix with the restored ones.
            if (System.IO.Directory.Exists(Path)) System.IO.Directory.Delete(Path, true);
            System.IO.Directory.CreateDirectory(Path);
            foreach (XmlNode N in DataNode.ChildNodes)
            {
                switch (N.Name)
                {
                    case "Dir":
                        // A Dir node recurses with a trailing backslash. A File node gets its text
                        // written out, and any other node name ends the restore with an exception.
                        RestoreDirectory(N, GetEntryPath(Path, N.Attributes["Name"].Value) + @"\");
                        break;
                    case "File":
                        System.IO.File.WriteAllText(GetEntryPath(Path, N.Attributes["Name"].Value), N.InnerText);
                        break;
                    default:
                        throw new Exception("Inner exception in EMDLoader.RestoreDirectory()");
                }
            }
        }

        private static string GetEntryPath(string BaseDir, string Name)
        {
            // Accepts only names that resolve strictly inside BaseDir: "a.emd" passes, but ".."
            // and "" throw, because they resolve to the parent or to the base itself.
            string baseFull = System.IO.Path.GetFullPath(BaseDir);
            if (!baseFull.EndsWith(@"\")) baseFull += @"\";
            string entryFull = System.IO.Path.GetFullPath(BaseDir + Name);
            if (!entryFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase) || entryFull.Length == baseFull.Length)
                throw new Exception("Inner exception in EMDLoader.RestoreDirectory()");
            return BaseDir + Name;
        }

        private void SaveDirectory(XmlNode DataNode, DirectoryInfo DI, string masterForLinkedMembers)
        {
            SaveDirectory(DataNode, DI, masterForLinkedMembers, new List<string>());
        }

        private void SaveDirectory(XmlNode DataNode, DirectoryInfo DI, string masterForLinkedMembers, List<string> SavedDirs)
        {
            // Each directory is written at most once, so mutual links cannot recurse forever.
            if (SavedDirs.Contains(DI.FullName)) return;
            SavedDirs.Add(DI.FullName);
            // Linked members are appended first as sibling Dir nodes in the same parent, not
            // nested, which mirrors the folder layout that the cache loads from.
            List<DirectoryInfo> linkedMembers = GetLinkedMembers(DI, masterForLinkedMembers);
            foreach (var linkedMember in linkedMembers)
            {
                SaveDirectory(DataNode, linkedMember, masterForLinkedMembers, SavedDirs);
            }

            XmlElement myNode = DataNode.AppendChild(DataNode.OwnerDocument.CreateElement("Dir")) as XmlElement;
            myNode.SetAttribute("Name", DI.Name);
            // Only top-level files with these extensions are embedded, compared case-insensitively
            // through ToUpper; subfolders are skipped.
            string[] Exts = new string[] { ".EMD", ".TXT" };
            foreach (FileInfo FI in DI.GetFiles().Where(fi => Exts.Contains(fi.Extension.ToUpper())))
            {
                XmlElement myFile = myNode.AppendChild(DataNode.OwnerDocument.CreateElement("File")) as XmlElement;
                myFile.SetAttribute("Name", FI.Name);
                myFile.InnerText = System.IO.File.ReadAllText(FI.FullName);
            }
        }

        private void CHB_Active_CheckedChanged(object sender, EventArgs e)
        {
            Combo_Predefined.Enabled = GB_MemberProperties.Enabled = CHB_Active.Checked;
            // The custom path box appears only when the loader is active and "Custom" is chosen.
            GB_CustomPath.Visible = CHB_Active.Checked && (Combo_Predefined.SelectedIndex == 0);
        }

        private void BTN_SelectPath_Click(object sender, EventArgs e)
        {
            FolderDialog.SelectedPath = ControlsLibrary.Properties.Settings.Default.EMDLoader_InitialDir;

            if (FolderDialog.ShowDialog() == DialogResult.OK)
            {
                ControlsLibrary.Properties.Settings.Default.EMDLoader_InitialDir = FolderDialog.SelectedPath;
                ControlsLibrary.Properties.Settings.Default.Save();
                // The assignment runs right to left, so the member is loaded first and TB_Path
                // then receives the selected path.
                TB_Path.Text = MemberDirectory = FolderDialog.SelectedPath;
            }
        }

        private void BTN_ViewInput_Click(object sender, EventArgs e)
        {
            TDataCacheViewer viewer = new TDataCacheViewer();
            viewer.MyShow(DataCache);
        }

        private void Combo_SectionID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A valid place fills the combination list with the integer "ID" values of the
            // member's "Load" items; otherwise the list is cleared and the dialog is told its
            // input changed.
            if (Place != null)
            {
                Combo_CombiID.DataSource = (from L in SF.GetItems(Member, "Load")
                                            select Convert.ToInt32(L["ID"])).ToArray();
                return;
            }
            Combo_CombiID.Items.Clear();
            Dialog.OnInputChanged(this, null);
        }

        private void Combo_CombiID_SelectedIndexChanged(object sender, EventArgs e)
        {
            Dialog.OnInputChanged(this, null);
        }

        public static void LoadCompleteMember(TDataCache DataCache, DirectoryInfo DI, List<string> LoadedDirs)
        {
            // The member's own folder name serves as the master ID when linked member IDs are
            // resolved.
            LoadCompleteMemberInternal(DataCache, DI, LoadedDirs, DI.Name, true);
        }

        private static void LoadCompleteMemberInternal(TDataCache DataCache, DirectoryInfo DI, List<string> LoadedDirs, string masterForLinkedMembers, bool searchLinkedMembers)
        {
            // LoadedDirs stops a directory from loading twice when several files link to it.
            if (LoadedDirs.Contains(DI.FullName))
            {
                return;
            }
            else
            {
                LoadedDirs.Add(DI.FullName);
            }

            if (searchLinkedMembers)
            {
                List<DirectoryInfo> linkedMembers = GetLinkedMembers(DI, masterForLinkedMembers);
                foreach (var linkedMember in linkedMembers)
                {
                    // Linked members are loaded with link search turned off, so only one level of
                    // links is followed, and they load before the member itself.
                    LoadCompleteMemberInternal(DataCache, linkedMember, LoadedDirs, masterForLinkedMembers, false);
                }
            }

            LoadMember(DataCache, DI.Name);
        }

        private static void LoadMember(TDataCache DataCache, string MemberID)
        {
            // The path is rebuilt from the cache directory, not from the passed DirectoryInfo, so
            // the member must be a direct subfolder of the folder the cache was loaded from.
            DirectoryInfo DI = new DirectoryInfo(DataCache.DataCacheDir + MemberID);
            TMember member = new TMember(MemberID);

            // The member is registered before its files are read.
            DataCache.Members[MemberID] = member;
            member.LoadFormDir(DataCache, DI);
        }

        private static List<DirectoryInfo> GetLinkedMembers(DirectoryInfo DI, string masterForLinkedMembers)
        {
            List<DirectoryInfo> result = new List<DirectoryInfo>();
            // Finds ":&", a first token, whitespace, then a second token ending in whitespace. In
            // ":&ab cd " the substring starts after the first space at index 5 and has length 8 -
            // 5 - 1 = 2, giving "cd", which is then resolved against the master ID.
            Regex searchPattern = new Regex(":&.+?\\s.+?\\s");
            foreach (var fileInfo in DI.GetFiles("*.emd", System.IO.SearchOption.TopDirectoryOnly))
            {
                string content = File.ReadAllText(fileInfo.FullName);
                foreach (Match match in searchPattern.Matches(content))
                {
                    var matchValueSubstringStartPosition = match.Value.IndexOf(" ") + 1;
                    var id = EMDReader.GetLinkedMemberIDWithParrent(match.Value.Substring(matchValueSubstringStartPosition, match.Length - matchValueSubstringStartPosition - 1), masterForLinkedMembers);
                    // Each link becomes a sibling directory of DI; duplicates are possible and are
                    // skipped later by LoadedDirs or SavedDirs.
                    result.Add(new DirectoryInfo(DI.Parent.FullName + @"\" + id));
                }
            }

            return result;
        }
        private void InitSession()
        {
            Session = new TSession(null);
            Session.InitExecutor(Dialog.MasterCLC);
        }

        private void LoadPredefined()
        {
            // Index 0 is always "Custom"; if the predefined folder cannot be listed, the error is
            // swallowed and only that entry remains.
            Combo_Predefined.Items.Clear();
            Combo_Predefined.Items.Add("Custom");
            try
            {
                foreach (DirectoryInfo DI in new DirectoryInfo(Constants.EMD_PredefinedMembers).GetDirectories())
                    Combo_Predefined.Items.Add(DI.Name);
            }
            catch { }
        }

        private void Combo_Predefined_SelectedIndexChanged(object sender, EventArgs e)
        {
            GB_CustomPath.Visible = Combo_Predefined.SelectedIndex == 0;
            if (Combo_Predefined.SelectedIndex == 0)
            {
                MemberDirectory = TB_Path.Text;
            }
            else
            {
                DirectoryInfo MemberFolder = new DirectoryInfo(Constants.EMD_PredefinedMembers + Combo_Predefined.Text);
                DirectoryInfo[] SubFolders = MemberFolder.GetDirectories();
                // The first subfolder is chosen in priority order: "Member0D." prefixes, then
                // "Beam.", then "Member2D."; with none, the member is cleared.
                DirectoryInfo SelectedSubFolder = SubFolders.FirstOrDefault(DI => DI.Name.StartsWith("Member0D."));
                if (SelectedSubFolder == null) SelectedSubFolder = SubFolders.FirstOrDefault(DI => DI.Name.StartsWith("Beam."));
                if (SelectedSubFolder == null) SelectedSubFolder = SubFolders.FirstOrDefault(DI => DI.Name.StartsWith("Member2D."));
                if (SelectedSubFolder != null) MemberDirectory = SelectedSubFolder.FullName;
                else MemberDirectory = null;
            }
        }

        private void FSW_FileChanged(object sender, FileSystemEventArgs e)
        {
            // Only marks the data stale; the reload waits until SaveValuesToDB.
            NeedUpdate = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the panel's controls. The watcher reports *.emd changes in all subfolders, and
        /// because SynchronizingObject is the control, its events are delivered on the UI thread.
        /// </summary>
        protected override void InitializeComponent()
        {
            this.CHB_Active = new System.Windows.Forms.CheckBox();
            this.TB_Path = new System.Windows.Forms.TextBox();
            this.Combo_CombiID = new System.Windows.Forms.ComboBox();
            this.Combo_SectionID = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.BTN_SelectPath = new System.Windows.Forms.Button();
            this.FolderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.L_MemberID = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.BTN_ViewInput = new System.Windows.Forms.Button();
            this.Combo_Predefined = new System.Windows.Forms.ComboBox();
            this.GB_CustomPath = new System.Windows.Forms.GroupBox();
            this.GB_Source = new System.Windows.Forms.GroupBox();
            this.GB_MemberProperties = new System.Windows.Forms.GroupBox();
            this.FSW = new System.IO.FileSystemWatcher();
            this.GB_CustomPath.SuspendLayout();
            this.GB_Source.SuspendLayout();
            this.GB_MemberProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FSW)).BeginInit();
            this.SuspendLayout();
            // 
            // CHB_Active
            // 
            this.CHB_Active.AutoSize = true;
            this.CHB_Active.Checked = true;
            this.CHB_Active.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CHB_Active.Dock = System.Windows.Forms.DockStyle.Top;
            this.CHB_Active.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.CHB_Active.Location = new System.Drawing.Point(3, 16);
            this.CHB_Active.Name = "CHB_Active";
            this.CHB_Active.Size = new System.Drawing.Size(334, 19);
            this.CHB_Active.TabIndex = 0;
            this.CHB_Active.Text = "EMD Loader active";
            this.CHB_Active.UseVisualStyleBackColor = true;
            this.CHB_Active.CheckedChanged += new System.EventHandler(this.CHB_Active_CheckedChanged);
            // 
            // TB_Path
            // 
            this.TB_Path.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TB_Path.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TB_Path.Location = new System.Drawing.Point(6, 19);
            this.TB_Path.Name = "TB_Path";
            this.TB_Path.ReadOnly = true;
            this.TB_Path.Size = new System.Drawing.Size(300, 20);
            this.TB_Path.TabIndex = 1;
            // 
            // Combo_CombiID
            // 
            this.Combo_CombiID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_CombiID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Combo_CombiID.FormattingEnabled = true;
            this.Combo_CombiID.Location = new System.Drawing.Point(225, 34);
            this.Combo_CombiID.Name = "Combo_CombiID";
            this.Combo_CombiID.Size = new System.Drawing.Size(50, 21);
            this.Combo_CombiID.TabIndex = 2;
            this.Combo_CombiID.SelectedIndexChanged += new System.EventHandler(this.Combo_CombiID_SelectedIndexChanged);
            // 
            // Combo_SectionID
            // 
            this.Combo_SectionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_SectionID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Combo_SectionID.FormattingEnabled = true;
            this.Combo_SectionID.Location = new System.Drawing.Point(116, 34);
            this.Combo_SectionID.Name = "Combo_SectionID";
            this.Combo_SectionID.Size = new System.Drawing.Size(50, 21);
            this.Combo_SectionID.TabIndex = 3;
            this.Combo_SectionID.SelectedIndexChanged += new System.EventHandler(this.Combo_SectionID_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(6, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "MemberID:";
            // 
            // BTN_SelectPath
            // 
            this.BTN_SelectPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_SelectPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.BTN_SelectPath.Location = new System.Drawing.Point(309, 18);
            this.BTN_SelectPath.Name = "BTN_SelectPath";
            this.BTN_SelectPath.Size = new System.Drawing.Size(25, 23);
            this.BTN_SelectPath.TabIndex = 5;
            this.BTN_SelectPath.Text = "...";
            this.BTN_SelectPath.UseVisualStyleBackColor = true;
            this.BTN_SelectPath.Click += new System.EventHandler(this.BTN_SelectPath_Click);
            // 
            // FolderDialog
            // 
            this.FolderDialog.Description = "Select member folder";
            // 
            // L_MemberID
            // 
            this.L_MemberID.AutoSize = true;
            this.L_MemberID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.L_MemberID.Location = new System.Drawing.Point(6, 37);
            this.L_MemberID.Name = "L_MemberID";
            this.L_MemberID.Size = new System.Drawing.Size(43, 13);
            this.L_MemberID.TabIndex = 6;
            this.L_MemberID.Text = "Beam.1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(113, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "SectionID:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(222, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "CombiID:";
            // 
            // BTN_ViewInput
            // 
            this.BTN_ViewInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_ViewInput.BackColor = System.Drawing.Color.White;
            this.BTN_ViewInput.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BTN_ViewInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.BTN_ViewInput.Image = global::ControlsLibrary.Properties.Resources.View;
            this.BTN_ViewInput.Location = new System.Drawing.Point(309, 32);
            this.BTN_ViewInput.Name = "BTN_ViewInput";
            this.BTN_ViewInput.Size = new System.Drawing.Size(25, 25);
            this.BTN_ViewInput.TabIndex = 9;
            this.BTN_ViewInput.UseVisualStyleBackColor = false;
            this.BTN_ViewInput.Click += new System.EventHandler(this.BTN_ViewInput_Click);
            // 
            // Combo_Predefined
            // 
            this.Combo_Predefined.Dock = System.Windows.Forms.DockStyle.Top;
            this.Combo_Predefined.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_Predefined.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Combo_Predefined.FormattingEnabled = true;
            this.Combo_Predefined.Location = new System.Drawing.Point(3, 35);
            this.Combo_Predefined.Name = "Combo_Predefined";
            this.Combo_Predefined.Size = new System.Drawing.Size(334, 23);
            this.Combo_Predefined.TabIndex = 10;
            this.Combo_Predefined.SelectedIndexChanged += new System.EventHandler(this.Combo_Predefined_SelectedIndexChanged);
            // 
            // GB_CustomPath
            // 
            this.GB_CustomPath.Controls.Add(this.TB_Path);
            this.GB_CustomPath.Controls.Add(this.BTN_SelectPath);
            this.GB_CustomPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.GB_CustomPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.GB_CustomPath.Location = new System.Drawing.Point(3, 73);
            this.GB_CustomPath.Name = "GB_CustomPath";
            this.GB_CustomPath.Size = new System.Drawing.Size(340, 50);
            this.GB_CustomPath.TabIndex = 10;
            this.GB_CustomPath.TabStop = false;
            this.GB_CustomPath.Text = "Custom EMD data directory";
            // 
            // GB_Source
            // 
            this.GB_Source.Controls.Add(this.Combo_Predefined);
            this.GB_Source.Controls.Add(this.CHB_Active);
            this.GB_Source.Dock = System.Windows.Forms.DockStyle.Top;
            this.GB_Source.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.GB_Source.Location = new System.Drawing.Point(3, 3);
            this.GB_Source.Name = "GB_Source";
            this.GB_Source.Size = new System.Drawing.Size(340, 70);
            this.GB_Source.TabIndex = 0;
            this.GB_Source.TabStop = false;
            this.GB_Source.Text = "Data source";
            // 
            // GB_MemberProperties
            // 
            this.GB_MemberProperties.Controls.Add(this.BTN_ViewInput);
            this.GB_MemberProperties.Controls.Add(this.label1);
            this.GB_MemberProperties.Controls.Add(this.Combo_CombiID);
            this.GB_MemberProperties.Controls.Add(this.label4);
            this.GB_MemberProperties.Controls.Add(this.Combo_SectionID);
            this.GB_MemberProperties.Controls.Add(this.label3);
            this.GB_MemberProperties.Controls.Add(this.L_MemberID);
            this.GB_MemberProperties.Dock = System.Windows.Forms.DockStyle.Top;
            this.GB_MemberProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.GB_MemberProperties.Location = new System.Drawing.Point(3, 123);
            this.GB_MemberProperties.Name = "GB_MemberProperties";
            this.GB_MemberProperties.Size = new System.Drawing.Size(340, 70);
            this.GB_MemberProperties.TabIndex = 10;
            this.GB_MemberProperties.TabStop = false;
            this.GB_MemberProperties.Text = "Place and combination selection";
            // 
            // FSW
            // 
            this.FSW.EnableRaisingEvents = true;
            this.FSW.Filter = "*.emd";
            this.FSW.IncludeSubdirectories = true;
            this.FSW.SynchronizingObject = this;
            this.FSW.Changed += new System.IO.FileSystemEventHandler(this.FSW_FileChanged);
            this.FSW.Created += new System.IO.FileSystemEventHandler(this.FSW_FileChanged);
            this.FSW.Deleted += new System.IO.FileSystemEventHandler(this.FSW_FileChanged);
            this.FSW.Renamed += new System.IO.RenamedEventHandler(this.FSW_FileChanged);
            // 
            // TEMDLoader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.GB_MemberProperties);
            this.Controls.Add(this.GB_CustomPath);
            this.Controls.Add(this.GB_Source);
            this.MinimumSize = new System.Drawing.Size(350, 4);
            this.Name = "TEMDLoader";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(346, 196);
            this.GB_CustomPath.ResumeLayout(false);
            this.GB_CustomPath.PerformLayout();
            this.GB_Source.ResumeLayout(false);
            this.GB_Source.PerformLayout();
            this.GB_MemberProperties.ResumeLayout(false);
            this.GB_MemberProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FSW)).EndInit();
            this.ResumeLayout(false);

        }

        private CheckBox CHB_Active;
        private TextBox TB_Path;
        private ComboBox Combo_CombiID;
        private ComboBox Combo_SectionID;
        private Label label1;
        private Button BTN_SelectPath;
        private FolderBrowserDialog FolderDialog;
        private Label L_MemberID;
        private Label label3;
        private Label label4;
        private ComboBox Combo_Predefined;
        private Button BTN_ViewInput;
        private GroupBox GB_CustomPath;
        private GroupBox GB_Source;
        private GroupBox GB_MemberProperties;
        private FileSystemWatcher FSW;
    }
}
