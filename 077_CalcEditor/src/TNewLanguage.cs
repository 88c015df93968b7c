/*
 * Shows a modal dialog for picking a language from Constants.KnownLanguages, skipping those whose
 * native name is in Excluded, and returns the chosen CultureInfo or null. MyShow fills the list
 * and preselects an entry, and the selection handler keeps BTN_OK enabled only while an item is
 * chosen.
 */
#region

using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ControlsLibrary;
using Equations4;

#endregion

namespace CalcEditor
{
    public class TNewLanguage : Form
    {
        private IContainer components;
        private ComboBox LangList;
        private Label label2;
        private Button BTN_OK;

        public TNewLanguage()
        {
            InitializeComponent();
        }

        public CultureInfo MyShow(string Current, string[] Excluded)
        {
            LangList.Items.Clear();
            foreach (string s in Constants.KnownLanguages)
            {
                CultureInfo CultInfo = new CultureInfo(s);
                // Matching is by NativeName, so callers must pass native names, not culture codes.
                if (!Excluded.Contains(CultInfo.NativeName))
                {
                    LangList.Items.Add(new TComboboxItem(CultInfo.NativeName, CultInfo));
                }
            }
            // FindString returns -1 when nothing matches, which leaves no selection and OK
            // disabled.
            LangList.SelectedIndex = LangList.FindString(Current);
            BTN_OK.Enabled = (LangList.SelectedItem is TComboboxItem);
            if (ShowDialog() == DialogResult.OK)
            {
                // BTN_OK returns DialogResult.OK and is enabled only with an item selected, so a
                // selected item exists here.
                return (LangList.SelectedItem as TComboboxItem).Value as CultureInfo;
            }
            return null;
        }

        private void LangList_SelectedIndexChanged(object sender, EventArgs e)
        {
            BTN_OK.Enabled = (LangList.SelectedItem is TComboboxItem);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TNewLanguage));
            LangList = new ComboBox();
            label2 = new Label();
            BTN_OK = new Button();
            SuspendLayout();
            // 
            // LangList
            // 
            LangList.DropDownStyle = ComboBoxStyle.DropDownList;
            LangList.FormattingEnabled = true;
            resources.ApplyResources(LangList, "LangList");
            LangList.Name = "LangList";
            LangList.Sorted = true;
            LangList.SelectedIndexChanged += new EventHandler(LangList_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // BTN_OK
            // 
            BTN_OK.DialogResult = DialogResult.OK;
            resources.ApplyResources(BTN_OK, "BTN_OK");
            BTN_OK.Name = "BTN_OK";
            BTN_OK.UseVisualStyleBackColor = true;
            // 
            // TNewLanguage
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(BTN_OK);
            Controls.Add(label2);
            Controls.Add(LangList);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "TNewLanguage";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
