/*
 * Wraps the generic calculation dialog with a toolbar for named input value sets and for the
 * output language. Input changes from the inner dialog clear the value-set selection, cancel
 * drawing, rerun the UpdateDialog script and are passed on through InputChanged. Dialog events are
 * forwarded unchanged, and a language pick is raised as LanguageChanged with its index and code.
 * Value sets are child elements of /Root/ValueSets in the setup XML: they fill the combo, are
 * applied through LoadDefaultValues, and are appended and saved through SaveDefaultValueSet.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Equations4;

using ControlsLibrary;
using User.Properties;


namespace User
{
    public partial class TUserDialog : UserControl
    {
        internal TSetupXml SetupDoc;

        public event EventHandler InputChanged;
        public event DialogEvent DialogEvent;
        public event LanguageChangedDelegate LanguageChanged;

        public TMasterCLC MasterCLC { get { return Dialog.MasterCLC; } }
        public int PrefferedWidth { get { return Dialog.PrefferredWidth + 10; } }

        public TUserDialog(TMasterCLC _MasterCLC, TSetupXml _SetupDoc)
        {
            InitializeComponent();
            SetupDoc = _SetupDoc; //only temporarily until TProjectSettings is initialized

            //default values
            Dialog.MasterCLC = _MasterCLC;
            Dialog.InputChanged += new EventHandler(Dialog_InputChanged);
            Dialog.DialogEvent += new DialogEvent(Dialog_DialogEvent);
        }

        #region interface

        public void LoadFromStream(TLoadContext LoadContext, bool IgnoreCustomLibChanges)
        {
            // Values are loaded first, then the update script adjusts them, then the controls are
            // refreshed to show the result.
            Dialog.LoadFromStream(LoadContext, IgnoreCustomLibChanges);
            Dialog.RunUpdateScript("UpdateDialog"); //this is needed just for compatibility from v11 to v12
            Dialog.UpdateContent();
        }

        public void SaveToStream(BinaryWriter BW, TSaveContext SaveContext)
        {
            Dialog.SaveToStream(BW, SaveContext);
        }

        internal void RunUpdateScript()
        {
            Dialog.RunUpdateScript("UpdateDialog");
        }

        internal void SetLanguage(int LangIndex, int AppLangIndex)
        {
            Dialog.SetLanguage(AppLangIndex);
            IM_LanguageList.SetSelectedIndex(LangIndex, true);
        }

        internal void UpdateContent()
        {
            // This can be called from a worker thread: the update is marshalled to the UI thread,
            // and Invoke waits for it to finish. When the handle does not exist yet, the update is
            // skipped.
            if (Dialog.InvokeRequired)
            {
                //necessary to avoid invoking when control handle not yet created (causing exception)
                if (Dialog.IsHandleCreated)
                    Dialog.Invoke(new Action(delegate() { Dialog.UpdateContent(); }));
            }
            else
                Dialog.UpdateContent();
        }

        internal void UpdateLanguages()
        {
            // Items are TLanguage objects in the order of the calculation header's languages.
            IM_LanguageList.Items.Clear();
            foreach (TLanguage Lang in MasterCLC.ParentCalc.Header.Languages.Values)
                IM_LanguageList.Items.Add(Lang);
        }

        internal void UpdateIO()
        {
            Dialog.UpdateIO(MasterCLC.IO);
        }

        void Dialog_DialogEvent(object sender, DialogEventArgs e)
        {
            if (DialogEvent != null) DialogEvent(sender, e);
        }

        void Dialog_InputChanged(object sender, EventArgs e)
        {
            IM_ValueSet.SelectedIndex = -1; //This is important to blof sure defaults are not overwritten when changing input on the last active defaults set
            MasterCLC.CancelDrawing();
            Dialog.RunUpdateScript("UpdateDialog");
            if (InputChanged != null) InputChanged(sender, e);
        }

        private void IM_ValueSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 comes from clearing the selection when input changes, and it applies
            // nothing.
            if (IM_ValueSet.SelectedIndex >= 0)
                LoadDefaultValues((IM_ValueSet.SelectedItem as TComboboxItem).Value as XmlNode);
        }

        private void IM_SaveValueSet_Click(object sender, EventArgs e)
        {
            string NodeDescription = "";
            if (!new InputBox(null).MyShow(SM.Get("InputDefaultValuesName_Caption"), SM.Get("InputDefaultValuesName_Prompt"), ref NodeDescription))
                return;

            // A description ending in one of these suffixes, for example Beam|DIN, is saved as an
            // EC set with Description Beam and NAD DIN; anything else becomes a User set with the
            // full text as its Description.
            Match m = new Regex("(\\|STD|\\|BS|\\|CSN|\\|DIN|\\|NF|\\|NEN|\\|ONORM|\\|PN|\\|STN|\\|NBN|\\|SFS|\\|IS|\\|SIST|\\|ELOT|\\|SR|\\|LU)$").Match(NodeDescription);
            if (m.Success)
                SaveDefaultValueSet("EC", NodeDescription.Substring(0, m.Index), m.Value.Substring(1));
            else
                SaveDefaultValueSet("User", NodeDescription, null);

            FillValueSetCombo();
            // The handler is detached while the saved entry is selected, so that selection does
            // not reload the values that were just saved.
            IM_ValueSet.SelectedIndexChanged -= new EventHandler(IM_ValueSet_SelectedIndexChanged);
            IM_ValueSet.SelectedIndex = IM_ValueSet.FindStringExact(NodeDescription);
            IM_ValueSet.SelectedIndexChanged += new EventHandler(IM_ValueSet_SelectedIndexChanged);
        }

        private void IM_OpenValueSetManager_Click(object sender, EventArgs e)
        {
            // The combo is refilled only when the manager returns true.
            if (new TDefaultsManager().MyShow(this))
                FillValueSetCombo();
        }

        private void IM_LanguageList_SelectedIndexChanged(object sender, EventArgs e)
        {
            int LangIndex = IM_LanguageList.GetSelectedIndex();
            // Passes the calculation's language code for the chosen index along with the index
            // itself.
            if (LanguageChanged != null) LanguageChanged(this, new LanguageChangedEventArgs(LangIndex, MasterCLC.GetLanguageCode(LangIndex)));
        }

        public TDialogComponent GetComponentByID(int ID)
        {
            return Dialog.GetComponentByID(ID);
        }

        public TDialogComponent GetComponentByName(string Name)
        {
            return Dialog.GetComponentByName(Name);
        }

        /// <summary>
        /// Looks for a value set in this order: the node given, the set marked Default, an EC set
        /// whose NAD equals the DialogInitValuesEC setting, then the only set if exactly one
        /// exists. SetupDoc must contain /Root/ValueSets, since it is read without a null check.
        /// </summary>
        internal void LoadDefaultValues(XmlNode N)
        {
            //tries regardless of whether it was already tried, more precise indication by the partner is necessary to prevent this
            if (N == null)
                N = SetupDoc.SelectSingleNode("/Root/ValueSets/*[@Default]");

            //try if the set with the same alias exists
            if (N == null && Settings.Default.DialogInitValuesEC != "")
                foreach (XmlNode ECNode in SetupDoc.SelectNodes("/Root/ValueSets/EC[@NAD]"))
                    if (ECNode.Attributes["NAD"].Value == Settings.Default.DialogInitValuesEC)
                    {
                        N = ECNode;
                        break;
                    }

            //if there is just one, use it
            if (N == null && SetupDoc["Root"]["ValueSets"].ChildNodes.Count == 1)
                N = SetupDoc["Root"]["ValueSets"].ChildNodes[0];

            //proceed if found
            if (N != null)
            {
                Dialog.LoadValuesFromXML(N, false);
                Dialog.UpdateContent();
                // FindString matches by prefix, so the first entry starting with the Description
                // is selected.
                IM_ValueSet.SetSelectedIndex(IM_ValueSet.FindString(N.Attributes["Description"].Value), true);
            }
            else //if not force a new update - it is necessary to inform calculations about changes in defaults because it does not come by itself (only through changes in the form of inputs or similar )
            {
                // Going through the input-change path reruns the update script and notifies
                // listeners even though no values were loaded.
                Dialog_InputChanged(this, null);
                if (Visible && SetupDoc["Root"]["ValueSets"].HasChildNodes) //Show the dialog if it was not defined by auto-detection, but there are some records in the database
                    new TDefaultsManager().MyShow(this);
            }
        }

        internal void SaveDefaultValueSet(string NodeName, string NodeDescription, string NAD)
        {
            try
            {
                // NodeName becomes the element name, EC or User; the element is added to the
                // in-memory document before the values are written into it and the file is saved.
                XmlElement Node = SetupDoc["Root"]["ValueSets"].AppendChild((XmlElement)SetupDoc.CreateElement(NodeName)) as XmlElement;
                if (NAD != null)
                    Node.SetAttribute("NAD", NAD);
                Node.SetAttribute("Description", NodeDescription);

                Dialog.SaveValuesToXML(Node);
                SetupDoc.Save();
            }
            catch (Exception e)
            {
                MessageBox.Show(Strings.Messages.DefValuesSaveError + e.Message);
            }
        }

        internal void FillValueSetCombo()
        {
            IM_ValueSet.Items.Clear();
            // Each value set needs a Description attribute, and each entry keeps its XmlNode so
            // that selecting it can load the values.
            foreach (XmlNode N in SetupDoc["Root"]["ValueSets"].ChildNodes)
                IM_ValueSet.Items.Add(new TComboboxItem(N.Attributes["Description"].Value, N));

            //for TortetraConcreteSection, ensure default values are loaded
            string clcFileName = MasterCLC.FileName;
            bool isSci = false;
            if (!string.IsNullOrWhiteSpace(clcFileName))
            {
                string clcFile = Path.GetFileName(clcFileName);
                // Compared by file name only, ignoring case and directory.
                isSci = string.Compare("TortetraConcreteSection.clc", clcFile, true) == 0;
            }
            if (isSci)
            {
                // For that calculation, the Default set is applied every time the combo is filled,
                // even when nothing was selected.
                XmlNode defaultsNode = SetupDoc.SelectSingleNode("/Root/ValueSets/*[@Default]");
                if (defaultsNode != null)
                    LoadDefaultValues(defaultsNode);
            }
        }
        #endregion
    }

    /// <summary>
    /// Carries the chosen language both as its position in the language list and as the
    /// calculation's language code.
    /// </summary>
    public class LanguageChangedEventArgs : EventArgs
    {
        public int LangIndex;
        public string LangCode;

        public LanguageChangedEventArgs(int _LangIndex, string _LangCode)
        {
            LangIndex = _LangIndex;
            LangCode = _LangCode;
        }
    }
}
