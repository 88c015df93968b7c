/*
 * Loads, caches and saves the calculations that make up a project, along with each calculation's
 * setup XML. TUserProject is a list of TProjectItem. It opens either a zip archive (Project.xml, a
 * settings XML and one binary .CLP_CLC file per item) or a single binary stream holding every item
 * in turn, trying the zip first. Each TProjectItem owns a TMasterCLC and a dialog, renders its
 * paragraphs lazily and paginates them with the shared settings. It drops those caches when
 * language, layout or the settings change.
 */
namespace User
{
    using System;
    using System.Collections.Generic;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Xml;
    using ControlsLibrary;
    using Equations4;
    using Ionic.Zip;

    public class TProjectItem
    {
        public TUserProject Project;
        public TUserDialog Dialog;                                                  
        public TMasterCLC MasterCLC;

        private TSetupXml _SetupDoc;
        public TSetupXml SetupDoc 
        {
            get 
            {
                // Created on first use, so the private constructor can hand it to TUserDialog
                // before any file is loaded.
                if (_SetupDoc == null) _SetupDoc = new TSetupXml();
                return _SetupDoc;
            }
        }

        public string SourceFile
        {
            get { return MasterCLC.FileName; }
            // Setting the path also sets the setup document's default file, which maps it to a
            // .default name in the user data folder.
            set { MasterCLC.FileName = SetupDoc.DefaultFilename = value; }
        }

        public string LangCode
        {
            get { return MasterCLC.GetLanguageCode(Language); }
            set { Language = MasterCLC.GetLanguageIndex(value); }
        }

        private int _Language;
        public int Language
        {
            get { return _Language; }
            // Changing language or layout drops both caches, so the next read of Pars draws again.
            set { _Language = value; _Pars = null; _Pages = null; }
        }

        private int _Layout;
        public int Layout
        {
            get { return _Layout; }
            set { _Layout = value; _Pars = null; _Pages = null; }
        }

        public bool Print { get; set; }

        public string Caption { get; set; }

        private List<TParagraph> _Pars;
        public List<TParagraph> Pars 
        { 
            get 
            {
                if (_Pars == null) 
                {
                    // Drawing in the current layout and language fills MasterCLC.Context.MF, whose
                    // paragraph list becomes the cache.
                    MasterCLC.Draw(Layout, Language);
                    _Pars = MasterCLC.Context.MF.Pars;
                }
                return _Pars;
            }
            set { _Pars = value; _Pages = null; }
        }
        
        private List<TOutputPage> _Pages;
        public List<TOutputPage> Pages 
        { 
            get 
            {
                // Pages depend on the paragraphs and on the shared page settings; a Changed event
                // from those settings clears this cache through ProjectSettings_Changed.
                if (_Pages == null) _Pages = TOutputPage.ReformatPages(Project.ProjectSettings, Pars);
                return _Pages;
            }
            set { _Pages = value; }
        }

        #region Constructors
        private TProjectItem(TUserProject _Project)
        {
            Project = _Project;
            Project.ProjectSettings.Changed += new EventHandler(ProjectSettings_Changed);

            MasterCLC = new TMasterCLC();
            MasterCLC.Context.IsExporting = true;
            
            Dialog = new TUserDialog(MasterCLC, SetupDoc);
            MasterCLC.Dialog = Dialog.Dialog;
            
            Print = true;
            Caption = "";
        }

        internal TProjectItem(TUserProject _Project, string CLC) : this(_Project)
        {
            SourceFile = CLC;
            // IsExporting and Dialog are assigned again after LoadCLC, so they hold these values
            // whatever the load set.
            new TCLCHandler(MasterCLC, Dialog.Dialog, null, null, null).LoadCLC(CLC, true);
            MasterCLC.Context.IsExporting = true;
            MasterCLC.Dialog = Dialog.Dialog;
            // The caption is the calculation name in the language of the current UI culture, given
            // by its three-letter Windows name.
            Caption = MasterCLC.ParentCalc.Header.GetCalcName(System.Threading.Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName);
            SetupDoc.TryLoad(CLC);
        }

        internal TProjectItem(TUserProject _Project, string CLP_CLC, int FileVersion) : this(_Project)
        {
            TLoadContext LoadContext = new TLoadContext(MasterCLC);
            LoadContext.BR = new BinaryReader(File.OpenRead(CLP_CLC));
            LoadContext.Version = FileVersion;

            // The stored source path is read to advance the stream; the next line replaces it with
            // the path of the file being read.
            if (FileVersion >= 104) SourceFile = LoadContext.BR.ReadString();
            else SourceFile = "Untitled";
            MasterCLC.FileName = SourceFile = CLP_CLC;

            // The reads below follow the order SaveToCLP writes, and a change to one side must be
            // made on the other. That order is: calculation, dialog, a URL list for versions below
            // 60004, caption, print flag, and one more flag that is read and discarded.
            MasterCLC.ParentCalc.LoadFromStream(LoadContext);

            Dialog.LoadFromStream(LoadContext, false);
            
            if (FileVersion < 60004) MasterCLC.ParentCalc.Header.URLs = LoadURLsFromStream(LoadContext);

            Caption = LoadContext.BR.ReadString();
            Print = LoadContext.BR.ReadBoolean();
            bool dummy = LoadContext.BR.ReadBoolean();

            LoadContext.BR.Close();

            SetupDoc.TryLoad(CLP_CLC);

            try
            {
                // The layout index comes from the Layout attribute of the first child of
                // Root/Settings/Outputs. If any part is missing or not a number, the exception is
                // swallowed and the layout stays 0. The field is set directly, without the
                // setter's cache reset.
                _Layout = Convert.ToInt32(SetupDoc["Root"]["Settings"]["Outputs"].FirstChild.Attributes["Layout"].Value);
            }
            catch 
            {
            }
        }

        internal TProjectItem(TUserProject _Project, TLoadContext LoadContext, TProjectSettings _ProjectSettings) : this(_Project)
        {
            // All items of a single-stream project share this LoadContext. It is pointed at this
            // item's MasterCLC and calculation, and the reads must consume exactly this item's
            // bytes so the reader is left at the next item.
            LoadContext.MasterCLC = MasterCLC;
            LoadContext.Calculation = MasterCLC.ParentCalc;
            
            if (LoadContext.Version >= 104) SourceFile = LoadContext.BR.ReadString();
            else SourceFile = "Untitled";

            MasterCLC.ParentCalc.LoadFromStream(LoadContext);

            Dialog.LoadFromStream(LoadContext, false);

            if (LoadContext.Version < 60004) MasterCLC.ParentCalc.Header.URLs = LoadURLsFromStream(LoadContext);

            Caption = LoadContext.BR.ReadString();

            // Files below version 51000 carry two extra Int32 values here, which are skipped.
            if (LoadContext.Version < 51000)
            {
                LoadContext.BR.ReadInt32();
                LoadContext.BR.ReadInt32();
            }

            Print = LoadContext.BR.ReadBoolean();
            bool dummy = LoadContext.BR.ReadBoolean(); ;
        }
        #endregion

        #region Content management
        public void SaveToCLP(string Filename, TSaveContext SaveContext)
        {
            SaveContext.Calculations.Clear();
            
            BinaryWriter BW = new BinaryWriter(File.Open(Filename, FileMode.Create));
            
            BW.Write(SourceFile);

            MasterCLC.ParentCalc.SaveToStream(BW, SaveContext);
            Dialog.SaveToStream(BW, SaveContext);
            BW.Write(Caption);
            BW.Write(Print);
            // Fills the slot that the loaders read and discard after the print flag.
            BW.Write(true);
            BW.Close();
        }

        public Metafile GetMF()
        {
            // Any drawing in progress is cancelled, then the item is drawn afresh in its current
            // layout and language before the metafile is taken.
            MasterCLC.CancelDrawing();
            MasterCLC.Draw(Layout, Language);
            return MasterCLC.Context.MF.GetMF(1);
        }

        private string[] LoadURLsFromStream(TLoadContext LoadContext)
        {
            // A count-prefixed list of strings; a count of zero gives an empty array.
            int Count = LoadContext.BR.ReadInt32();
            string[] S = new string[Count];
            for (int i = 0; i < Count; i++) S[i] = LoadContext.BR.ReadString();

            return S;
        }

        private void ProjectSettings_Changed(object sender, EventArgs e)
        {
            _Pages = null;
        }
        #endregion
    }

    public class TSetupXml : XmlDocument
    {
        /// <summary>
        /// Matches the public data folder path anywhere in a file path, ignoring case, so it can be
        /// swapped for the user data folder.
        /// </summary>
        private static Regex R = new Regex(Regex.Escape(Constants.PublicDataFolder), RegexOptions.IgnoreCase);

        private string _DefaultFilename;
        public string DefaultFilename
        {
            get { return _DefaultFilename;  }
            // A path to Calc.clc under the public data folder becomes Calc.default at the same
            // relative place under the user data folder. A path outside that folder only gets its
            // extension changed.
            set { _DefaultFilename = R.Replace(Path.ChangeExtension(value, ".default"), Constants.UserDataFolder);  }
        }

        public TSetupXml() : base()
        {
            XmlNode N = AppendChild(CreateElement("Root"));
            N.AppendChild(CreateElement("ValueSets"));
        }

        public void Save()
        {
            Save(DefaultFilename);
        }

        public void Save(string Filename)
        {
            if (string.IsNullOrEmpty(Filename)) Filename = DefaultFilename;
            string Directory = Path.GetDirectoryName(Filename);
            // The target folder is created if needed, so a first save into the user data folder
            // does not fail on a missing directory.
            if (!System.IO.Directory.Exists(Directory)) System.IO.Directory.CreateDirectory(Directory);
            base.Save(Filename);
        }

        public void TryLoad(string CLC)
        {
            // The .Layout file beside the calculation is loaded first, then the user's .default
            // file. XmlDocument.Load replaces the whole document, so when both exist only the
            // .default content remains, and when neither exists the current content is kept.
            string SourceSetupFile = Path.ChangeExtension(CLC, ".Layout");
            if (File.Exists(SourceSetupFile)) Load(SourceSetupFile);
            string DefaultsFile = R.Replace(Path.ChangeExtension(CLC, ".default"), Constants.UserDataFolder);
            if (File.Exists(DefaultsFile)) Load(DefaultsFile);
        }

        public void Load(string Filename)
        {
            if (string.IsNullOrEmpty(Filename)) Filename = DefaultFilename;
            base.Load(Filename);
            // A document without ValueSets has its top-level children moved into a new one.
            // ValueSets is appended last, so moving the first child until one remains gathers the
            // rest: Root with A, B becomes A, B, ValueSets, then B, ValueSets(A), then
            // ValueSets(A, B).
            if (this["Root"]["ValueSets"] == null)
            {
                XmlNode VS = this["Root"].AppendChild(CreateElement("ValueSets"));
                while (this["Root"].ChildNodes.Count > 1) VS.AppendChild(this["Root"].ChildNodes[0]);
            }
        }
    }

    public class TUserProject : List<TProjectItem>
    {
        public TProjectSettings ProjectSettings = new TProjectSettings();
        public bool FullGUI = true;

        /// <summary>
        /// Skipped after each item of a single-stream project; only its length is used when
        /// reading.
        /// </summary>
        private static readonly byte[] CalculationDelimiter = new byte[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 };

        #region Project management
        /// <summary>
        /// Hides List.Clear so that the project settings and the FullGUI flag are reset along with
        /// the items.
        /// </summary>
        public new void Clear()
        {
            base.Clear();
            ProjectSettings.Clear();
            FullGUI = true;
        }

        public void OpenProject(string Name)
        {
            Clear();

            try   //5.1 Project?
            {
                OpenProject51(Name);
            }
            catch (ZipException)     //Can catch ZIP errors only if a 5.1 project has been opened - won't be slowed down by previous attempts in the catch block
            {
                OpenProject50(Name);
            }
        }

        private void OpenProject51(string Name)
        {
            // The fixed extraction folder is emptied first, so files left from a previously opened
            // project cannot be picked up.
            string P = Path.GetTempPath() + "\\SDF_Project";
            if (Directory.Exists(P)) Directory.Delete(P, true);
            Directory.CreateDirectory(P);

            ZipFile Z = new ZipFile(Name);
            Z.ExtractAll(P);
            Z.Dispose();

            // A combined ProjectProperties.xml is used when present. Without it, separate
            // page-settings XML and header/footer files are read if they exist.
            if (File.Exists(P + "\\ProjectProperties.xml")) ProjectSettings.LoadFromXML(P + "\\ProjectProperties.xml", false);
            else
            {
                if (File.Exists(P + "\\PageSettings.xml")) ProjectSettings.LoadFromXML(P + "\\PageSettings.xml", false);
                if (File.Exists(P + "\\HeaderFooter.hf")) ProjectSettings.HF.LoadFromFile_HF(P + "\\HeaderFooter.hf");
            }

            XmlDocument D = new XmlDocument();
            D.Load(P + "\\Project.xml");
            FullGUI = CF.StrToBool(D["Root"]["Project"].Attributes["FullGUI"].Value);
            int Version = CF.StrToInt(D["Root"]["Project"].Attributes["Version"].Value);
            int Files = CF.StrToInt(D["Root"]["Project"].Attributes["Files"].Value);

            // Item files are named by their zero-based index padded to six digits, such as
            // 000000.CLP_CLC, matching SaveProject.
            for (int i = 0; i < Files; i++) Add(new TProjectItem(this, P + "\\" + i.ToString("000000") + ".CLP_CLC", Version));
        }

        private void OpenProject50(string Name)
        {
            TLoadContext LoadContext = new TLoadContext(null, null);
            LoadContext.BR = new BinaryReader(File.OpenRead(Name));
            LoadContext.Version = LoadContext.BR.ReadInt32();
            // The version is the first Int32 of the file. Below 100 the file is refused, and the
            // FullGUI flag is present only from 50001 on.
            if (LoadContext.Version < 100) throw new Exception(Strings.Messages.Project3Error);
            if (LoadContext.Version >= 50001) FullGUI = LoadContext.BR.ReadBoolean();
            else FullGUI = true;
            int Count = LoadContext.BR.ReadInt32();
            for (int i = 0; i < Count; i++)
            {
                Add(new TProjectItem(this, LoadContext, ProjectSettings));
                // Only the delimiter's length matters here; the header/footer block follows the
                // last item.
                LoadContext.BR.ReadBytes(CalculationDelimiter.Length);
            }
            ProjectSettings.HF.LoadFromStream(LoadContext);
            LoadContext.BR.Close();
        }

        public void SaveProject(string Name, List<CalcControl> CCs)
        {
            string P = Path.GetTempPath() + "\\SDF_Project_" + Guid.NewGuid().ToString("D");
            if (Directory.Exists(P)) Directory.Delete(P, true);
            Directory.CreateDirectory(P);
            ZipFile Z = new ZipFile();

            //Project.xml
            XmlDocument D = new XmlDocument();
            XmlElement M = D.AppendChild(D.CreateElement("Root")).AppendChild(D.CreateElement("Project")) as XmlElement;
            M.SetAttribute("Version", CF.IntToStr(170005));
            M.SetAttribute("FullGUI", CF.BoolToStr(FullGUI));
            // Files records this list's Count, which the reader uses as the number of item files
            // to open.
            M.SetAttribute("Files", CF.IntToStr(Count));
            D.Save(P + "\\Project.xml");   Z.AddFile(P + "\\Project.xml", "");

            //ProjectProperties.xml
            ProjectSettings.SaveToXML(P + "\\ProjectProperties.xml", false);  Z.AddFile(P + "\\ProjectProperties.xml", "");

            //*.clp_clc
            TSaveContext SaveContext = new TSaveContext(eExternCLCReferenceType.ByFullFillePath, P);

            // When CCs is given, its controls are saved instead of the list items, and each also
            // adds the .Layout file with the same base name to the archive.
            for (int i = 0; i < (CCs == null ? Count : CCs.Count); i++)
            {
                string ProjFile = P + "\\" + i.ToString("000000") + ".CLP_CLC";
                if (CCs != null) 
                {
                    CCs[i].SaveToCLP(ProjFile, SaveContext);
                    Z.AddFile(Path.ChangeExtension(ProjFile, ".Layout"), "");
                }
                else this[i].SaveToCLP(ProjFile, SaveContext);
                Z.AddFile(ProjFile, "");
            }

            // Collected errors abort before the archive is written, so no zip is produced for a
            // save that reported errors.
            if (SaveContext.ErrorMsgs.Count > 0) throw new Exception(string.Join("\r\n", SaveContext.ErrorMsgs));
            foreach (string F in SaveContext.GetExternCLCFiles()) Z.AddFile(F, "");

            //save
            Z.Save(Name);
        }
        #endregion
    }
}
