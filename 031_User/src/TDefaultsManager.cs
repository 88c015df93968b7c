/*
 * Lists the value sets under Root/ValueSets of a dialog's setup document and lets the user delete
 * one or mark one as the default. MyShow stores the dialog, fills the list and shows the form
 * modally. Each Delete or Default click edits the XML in place, saves the whole document, sets
 * Changed and refills the list. The caller learns from the return value whether anything was
 * saved. MyShow must run before the buttons are used, since Fill and Save read UserDialog.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ControlsLibrary;

namespace User
{
    /// <summary>
    /// The value sets of a form's dialog (Root/ValueSets of its setup file): one is deleted, or
    /// made the default that a new form starts with.
    /// </summary>
    public class TDefaultsManager : Form
    {
        readonly ListBox List = new ListBox { Left = 10, Top = 10, Width = 260, Height = 180 };
        TUserDialog UserDialog;
        bool Changed;

        public TDefaultsManager()
        {
            Text = "Value sets";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(370, 200);
            Button Delete = new Button { Text = "Delete", Left = 280, Top = 10, Width = 80 };
            Button Default = new Button { Text = "Default", Left = 280, Top = 40, Width = 80 };
            Button Close = new Button { Text = "Close", Left = 280, Top = 165, Width = 80, DialogResult = DialogResult.Cancel };
            // Each list item carries the XmlNode of its set as its value; with nothing selected, a
            // click does nothing.
            Delete.Click += (s, e) => { if (List.SelectedItem is TComboboxItem I) DeleteSet((XmlNode)I.Value); };
            Default.Click += (s, e) => { if (List.SelectedItem is TComboboxItem I) SetDefault((XmlNode)I.Value); };
            Controls.AddRange(new Control[] { List, Delete, Default, Close });
            CancelButton = Close;
        }

        /// <summary>Shows the value sets of the dialog; true when they were changed (and saved).</summary>
        public bool MyShow(TUserDialog Dialog)
        {
            UserDialog = Dialog;
            Fill();
            ShowDialog();
            return Changed;
        }

        void Fill()
        {
            List.Items.Clear();
            // One entry per child of ValueSets, labelled by its Description attribute, with " *"
            // added when it has a Default attribute.
            foreach (XmlNode N in UserDialog.SetupDoc["Root"]["ValueSets"].ChildNodes)
                List.Items.Add(new TComboboxItem(N.Attributes["Description"].Value + (N.Attributes["Default"] != null ? " *" : ""), N));
        }

        internal void DeleteSet(XmlNode Set)
        {
            Set.ParentNode.RemoveChild(Set);
            Save();
        }

        internal void SetDefault(XmlNode Set)
        {
            // Default is first removed from every set, so after a successful call exactly one set
            // carries Default="1".
            foreach (XmlElement N in UserDialog.SetupDoc["Root"]["ValueSets"].ChildNodes) N.RemoveAttribute("Default");
            ((XmlElement)Set).SetAttribute("Default", "1");
            Save();
        }

        void Save()
        {
            // The save runs before the refill, so the list shows what was written; Changed then
            // stays true, and MyShow returns it.
            UserDialog.SetupDoc.Save();
            Changed = true;
            Fill();
        }
    }
}
