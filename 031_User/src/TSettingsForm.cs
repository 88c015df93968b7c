/*
 * A settings dialog that shows the stored user settings and writes them back when the user
 * confirms with OK. The constructor fills the language and code lists with TComboboxItem entries
 * built from Constants. MyShow copies the current settings into the controls and shows the dialog
 * modally. Only when the user closes it with OK does it read the controls back into
 * Properties.Settings.Default and save them.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ControlsLibrary;
using Equations4;

namespace User
{
    public partial class TSettingsForm : Form
    {
        public TSettingsForm() {
            InitializeComponent();

            Combo_AppLangCode.Items.Clear();
            // Each language code becomes an item that shows the culture's English name and carries
            // its IETF tag as the value; the initial selection is found by matching that English
            // name as a prefix.
            foreach (CultureInfo Culture in Constants.DefinedLanguages.Select(Code => new CultureInfo(Code))) {
                Combo_AppLangCode.Items.Add(new TComboboxItem(Culture.EnglishName, Culture.IetfLanguageTag));
            }
            Combo_AppLangCode.SelectedIndex = Combo_AppLangCode.FindString(CF.GetCulture_Ietf(Properties.Settings.Default.AppLangCode).EnglishName);
            Combo_FormLangCode.Items.Clear();
            foreach (CultureInfo Culture in Constants.KnownLanguages.Select(Code => new CultureInfo(Code))) {
                Combo_FormLangCode.Items.Add(new TComboboxItem(Culture.EnglishName, Culture.IetfLanguageTag));
            }
            Combo_FormLangCode.SelectedIndex = Combo_FormLangCode.FindString(CF.GetCulture_Ietf(Properties.Settings.Default.FormLangCode).EnglishName);
            Combo_InitDialogValuesEC.Items.Clear();
            // Each entry shows the pair's Value and carries its Key, which FindValue compares
            // against and ReadDialog stores.
            foreach (var Entry in Constants.NAD_Codes) { Combo_InitDialogValuesEC.Items.Add(new TComboboxItem(Entry.Value, Entry.Key));}
        }

        /// <summary>
        /// Returns true only when the user closed the dialog with OK; cancelling leaves every
        /// setting unchanged.
        /// </summary>
        public bool MyShow() {
            SetUpDialog();
            if (ShowDialog() == DialogResult.OK) {
                ReadDialog();
                return true;
            }
            return false;
        }
        private void SetUpDialog() {
            Combo_AppLangCode.SelectedValue = Thread.CurrentThread.CurrentUICulture.IetfLanguageTag;
            Combo_FormLangCode.SelectedValue = Properties.Settings.Default.FormLangCode;
            CHB_AutoDownloadUpdate.Checked = Properties.Settings.Default.DownloadUpdatesAutomatically;
            CHB_ExportCaptions.Checked = Properties.Settings.Default.ExportCaptions;
            FindValue(Combo_InitDialogValuesEC, Properties.Settings.Default.DialogInitValuesEC);
            // Zoom is stored as a factor, so 1.25 is shown as 125%.
            CB_Zoom.Text = (100 * Properties.Settings.Default.Zoom).ToString("0") + "%";
        }

        private void ReadDialog() {
            // When nothing is selected, the stored language is kept as it is.
            if (Combo_AppLangCode.SelectedItem != null) { Properties.Settings.Default.AppLangCode = ((Combo_AppLangCode.SelectedItem as TComboboxItem).Value).ToString(); }
            if (Combo_FormLangCode.SelectedItem != null) { Properties.Settings.Default.FormLangCode = ((Combo_FormLangCode.SelectedItem as TComboboxItem).Value).ToString(); }
            Properties.Settings.Default.DownloadUpdatesAutomatically = CHB_AutoDownloadUpdate.Checked;
            Properties.Settings.Default.ExportCaptions = CHB_ExportCaptions.Checked;
            // With no selection, an empty string is stored.
            Properties.Settings.Default.DialogInitValuesEC = Combo_InitDialogValuesEC.SelectedItem is TComboboxItem ? ((Combo_InitDialogValuesEC.SelectedItem as TComboboxItem).Value).ToString() : "";
            // The percent sign and spaces are stripped before parsing with the current culture, so
            // 150 % gives 1.5.
            try { Properties.Settings.Default.Zoom = 0.01f * Convert.ToSingle(CB_Zoom.Text.Replace("%", "").Replace(" ", "")); } catch { } //keep old value on error
            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// Selects the first item whose Value equals the given value; with no match the selection
        /// is left unchanged.
        /// </summary>
        private void FindValue(ComboBox CB, object Value) {
            for (int i = 0; i < CB.Items.Count; i++) { if (((CB.Items[i] as TComboboxItem).Value).Equals(Value)) { CB.SelectedIndex = i; return; } }
        }
    }
}
