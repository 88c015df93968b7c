using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Solver
{
    /// <summary>
    /// Keeps the choices of the developer window's combo boxes in an XML file between runs:
    /// &lt;Controls&gt;&lt;ComboBox Name=".." Text=".."&gt;&lt;Item&gt;..&lt;/Item&gt;&lt;/ComboBox&gt;&lt;/Controls&gt;.
    /// Only a list of files keeps its items; files that no longer exist are left out when read.
    /// </summary>
    public class LibControlXml
    {
        private readonly string file_name;
        private readonly List<(ComboBox combo_box, bool is_file)> list = new List<(ComboBox, bool)>();

        public LibControlXml(string p_file_name)
        {
            file_name = p_file_name;
        }

        public void Add(ComboBox combo_box, bool is_file)
        {
            list.Add((combo_box, is_file));
        }

        /// <summary>
        /// Reads the combo boxes from the file; without the file they stay as they are.
        /// </summary>
        public void CTI()
        {
            if (!File.Exists(file_name))
                return;
            XElement root = XElement.Load(file_name);
            foreach (var (combo_box, is_file) in list)
            {
                XElement element = root.Elements("ComboBox").FirstOrDefault(e => (string)e.Attribute("Name") == combo_box.Name);
                if (element == null)
                    continue;
                if (is_file)
                {
                    combo_box.Items.Clear();
                    foreach (XElement item in element.Elements("Item"))
                        if (File.Exists(item.Value))
                            combo_box.Items.Add(item.Value);
                }
                string text = (string)element.Attribute("Text");
                if (combo_box.Items.Contains(text))
                    combo_box.SelectedItem = text;
                else if (!is_file)
                    combo_box.Text = text;
            }
        }

        public void ZAPIS()
        {
            new XElement("Controls", list.Select(c => new XElement("ComboBox",
                new XAttribute("Name", c.combo_box.Name), new XAttribute("Text", c.combo_box.Text),
                c.is_file ? c.combo_box.Items.Cast<object>().Select(item => new XElement("Item", item)) : null))).Save(file_name);
        }

        /// <summary>
        /// Adds the text to the list unless it is there, and selects it.
        /// </summary>
        public void ComboBoxAdd(ComboBox combo_box, string text)
        {
            if (!combo_box.Items.Contains(text))
                combo_box.Items.Add(text);
            combo_box.SelectedItem = text;
        }

        /// <summary>
        /// Takes the shown entry off the list.
        /// </summary>
        public void DeleteDir(ComboBox combo_box)
        {
            combo_box.Items.Remove(combo_box.Text);
            combo_box.Text = combo_box.Items.Count > 0 ? (string)combo_box.Items[0] : "";
        }

        public bool FindOpenFile(ComboBox combo_box, string filter)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = filter, FileName = combo_box.Text })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                ComboBoxAdd(combo_box, dialog.FileName);
                return true;
            }
        }

        public bool FindSaveFile(ref string file_name, string filter)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = filter, FileName = file_name })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                file_name = dialog.FileName;
                return true;
            }
        }
    }
}
