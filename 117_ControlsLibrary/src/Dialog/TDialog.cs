using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Equations4;

namespace ControlsLibrary
{
    public class DialogEventArgs : EventArgs
    {
        public eEventType EventType;
        public object Data;

        public DialogEventArgs(eEventType EventType, object Data)
        {
            this.EventType = EventType;
            this.Data = Data;
        }
    }

    /// <summary>
    /// The input dialog of a calculation: a panel of dialog components bound to the variables of
    /// its MasterCLC. Inputs write their variables; libraries write their records into the IO
    /// structure on UpdateIO. A change by the user raises InputChanged (unless
    /// IgnoreInputChange). The dialog is kept in the CLS as XML (SaveToXML, LoadFromXML) and in
    /// the CLC as that XML text (SaveToStream, LoadFromStream); older CLCs keep TOldDialog's
    /// binary form.
    /// </summary>
    public class TDialog : UserControl
    {
        /// <summary>The first CLC version whose dialogs are kept as XML text.</summary>
        public const int XmlDialogVersion = 170000;

        public TMasterCLC MasterCLC { get; set; }

        /// <summary>While set, changes of the components are not reported (values being loaded).</summary>
        public bool IgnoreInputChange { get; set; }

        /// <summary>Loaded library records are kept even when the library file now differs.</summary>
        public bool IgnoreCustomLibChanges { get; set; }

        /// <summary>The culture of the dialog's own texts (library captions).</summary>
        public CultureInfo CI { get; set; } = CultureInfo.GetCultureInfo("en-US");

        public int Language { get; private set; }

        public event EventHandler InputChanged;
        public event DialogEvent DialogEvent;
        public event EventHandler ComponentListChanged;

        public TDialog()
        {
            AutoScroll = true;
        }

        /// <summary>The widest component's preferred width plus the scroll bar.</summary>
        public int PrefferredWidth
        {
            get { return GetComponents().Where(C => C.Parent == this).Select(C => C.PreferredSize.Width).DefaultIfEmpty(200).Max() + SystemInformation.VerticalScrollBarWidth; }
        }

        /// <summary>All components of the dialog, parents before their children.</summary>
        public List<TDialogComponent> GetComponents()
        {
            return DialogFunctions.GetComponents(this);
        }

        public TDialogComponent GetComponentByID(int ID)
        {
            return GetComponents().FirstOrDefault(C => C.ComponentID == ID);
        }

        public TDialogComponent GetComponentByName(string Name)
        {
            return GetComponents().FirstOrDefault(C => C.Name == Name);
        }

        /// <summary>Reports that components were added or removed (the designer's tree follows).</summary>
        public void UpdateComponentList()
        {
            ComponentListChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Called by the components when the user changes a value.</summary>
        public void OnInputChanged(object sender, EventArgs e)
        {
            if (!IgnoreInputChange) InputChanged?.Invoke(sender, e);
        }

        internal void OnDialogEvent(object sender, DialogEventArgs e)
        {
            DialogEvent?.Invoke(sender, e);
        }

        public void Clear()
        {
            Controls.Clear();
            UpdateComponentList();
        }

        /// <summary>Shows the values of the calculation in every component.</summary>
        public void UpdateContent()
        {
            bool Old = IgnoreInputChange;
            IgnoreInputChange = true;
            try { foreach (TDialogComponent C in GetComponents()) C.UpdateContent(); }
            finally { IgnoreInputChange = Old; }
        }

        public void SetLanguage(int NewLanguage)
        {
            Language = NewLanguage;
            foreach (TDialogComponent C in GetComponents()) C.SetLanguage(NewLanguage);
        }

        /// <summary>Shows the texts of the calculation's language with the code (EN, DE, ENU ..); an unknown code shows the first language.</summary>
        public void SetLanguage(string LangCode)
        {
            try { CI = CultureInfo.GetCultures(CultureTypes.AllCultures).FirstOrDefault(C => C.ThreeLetterWindowsLanguageName == LangCode) ?? CultureInfo.GetCultureInfo(LangCode); }
            catch (CultureNotFoundException) { }
            string[] Languages = MasterCLC.ParentCalc.Header.Languages.Codes;
            int i = Array.FindIndex(Languages, L => string.Equals(L, LangCode, StringComparison.OrdinalIgnoreCase) || string.Equals(L, CI.TwoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase));
            SetLanguage(Math.Max(0, i));
        }

        /// <summary>
        /// Writes the member data of the EMD loaders and the records of the libraries into IO, anew.
        /// The loaders go first: a member's data replaces the whole IO.
        /// </summary>
        public void UpdateIO(TStructure IO)
        {
            IO.Clear();
            foreach (TEMDLoader E in GetComponents().OfType<TEMDLoader>()) E.SaveValuesToDB(IO);
            foreach (TDialogComponent C in GetComponents())
                if (C is TLibrary L) L.SaveValuesToDB(IO);
        }

        /// <summary>
        /// Runs the calculation's function of that name (without parameters), when it has one, so
        /// the script can adapt the inputs, and shows the values again.
        /// </summary>
        public void RunUpdateScript(string FunctionName)
        {
            if (MasterCLC == null || !MasterCLC.ParentCalc.UserFunctions.TryGetValue(FunctionName + "|0", out TFunction F)) return;
            TContext C = MasterCLC.Context;
            C.MasterCLC = MasterCLC;
            C.Calc = MasterCLC.ParentCalc;
            C.IO = MasterCLC.IO;
            F.Invoke(C, null, new object[0]);
            UpdateContent();
        }

        #region XML
        public void SaveToXML(XmlElement Node, TSaveContext SaveContext)
        {
            Node.SetAttribute("Width", CF.IntToStr(Width));
            foreach (Control C in Controls)
                if (C is TDialogComponent DC) DC.SaveToXML(Node, SaveContext);
        }

        /// <summary>The components of a dialog node; a node with Panel1 and Panel2 is an old dialog.</summary>
        public void LoadFromXML(int FileVersion, XmlNode Node, XmlDocument TransDoc)
        {
            SuspendLayout();
            Controls.Clear();
            if (Node != null)
            {
                if (Node["Panel1"] != null && Node["Panel2"] != null) new TOldDialog(this).LoadFromXML(Node, TransDoc);
                else TDialogComponent.LoadChilds(Node, TransDoc, this, this);
            }
            ResumeLayout();
            SetLanguage(0);
            UpdateComponentList();
        }

        /// <summary>The values of the components, one child node each, as a values set.</summary>
        public void SaveValuesToXML(XmlNode ValuesNode)
        {
            foreach (TDialogComponent C in GetComponents()) C.SaveValuesToXML(ValuesNode);
        }

        /// <summary>
        /// Gives each component the values of the node's child with its Identifier. A component
        /// whose values are missing keeps its own, unless Strict.
        /// </summary>
        public void LoadValuesFromXML(XmlNode ValuesNode, bool Strict)
        {
            bool Old = IgnoreInputChange;
            IgnoreInputChange = true;
            try
            {
                foreach (TDialogComponent C in GetComponents())
                {
                    XmlNode N = ValuesNode.ChildNodes.OfType<XmlElement>().FirstOrDefault(E => E.GetAttribute("Identifier") == C.Identifier);
                    if (N != null) C.LoadValuesFromXML(N);
                    else if (Strict && C.Identifier != "") throw new Exception("No values for '" + C.Identifier + "' !");
                }
            }
            finally { IgnoreInputChange = Old; }
        }
        #endregion

        #region CLC
        /// <summary>The dialog in the CLC: its XML as text.</summary>
        public void SaveToStream(BinaryWriter BW, TSaveContext SaveContext)
        {
            XmlDocument Doc = new XmlDocument();
            XmlElement Root = (XmlElement)Doc.AppendChild(Doc.CreateElement("Dialog"));
            SaveToXML(Root, SaveContext);
            BW.Write(Doc.OuterXml);
        }

        public void LoadFromStream(TLoadContext LoadContext, bool IgnoreCustomLibChanges)
        {
            bool Old = this.IgnoreCustomLibChanges;
            this.IgnoreCustomLibChanges = IgnoreCustomLibChanges;
            IgnoreInputChange = true;
            try
            {
                Controls.Clear();
                if (LoadContext.Version < XmlDialogVersion) new TOldDialog(this).LoadFromStream(LoadContext);
                else
                {
                    XmlDocument Doc = new XmlDocument();
                    Doc.LoadXml(LoadContext.BR.ReadString());
                    TDialogComponent.LoadChilds(Doc.DocumentElement, null, this, this);
                }
                SetLanguage(0);
            }
            finally
            {
                this.IgnoreCustomLibChanges = Old;
                IgnoreInputChange = false;
            }
            UpdateComponentList();
        }
        #endregion
    }
}
