using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Equations4;

namespace ControlsLibrary
{
    /// <summary>A tool-strip list of the layouts of a calculation, by their names in the shown language.</summary>
    public class TLayoutCombo : ToolStripComboBox
    {
        List<TLayout> _Layouts = new List<TLayout>();
        int _Language;

        public TLayoutCombo() { DropDownStyle = ComboBoxStyle.DropDownList; }

        public List<TLayout> Layouts { get { return _Layouts; } set { _Layouts = value ?? new List<TLayout>(); UpdateItems(); } }

        /// <summary>The language of the names shown (a layout without a name in it shows its first).</summary>
        public int Language { get { return _Language; } set { _Language = Math.Max(0, value); UpdateItems(); } }

        /// <summary>The index of the selected layout, 0 when none is.</summary>
        public int SelectedLayout
        {
            get { return Math.Max(0, SelectedIndex); }
            set { SelectedIndex = Math.Min(value, Items.Count - 1); }
        }

        bool Filling;

        /// <summary>
        /// Lists the layouts again, keeping the selection (the first when there was none). Filling
        /// the list raises no change of the selection: its owner may still be being made.
        /// </summary>
        public void UpdateItems()
        {
            int Selected = SelectedIndex;
            Filling = true;
            try
            {
                Items.Clear();
                foreach (TLayout L in _Layouts)
                    Items.Add(L.Name == null || L.Name.Length == 0 ? "" : _Language < L.Name.Length && L.Name[_Language] != "" ? L.Name[_Language] : L.Name[0]);
                if (Items.Count > 0) SelectedIndex = Math.Max(0, Math.Min(Selected, Items.Count - 1));
            }
            finally { Filling = false; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!Filling) base.OnSelectedIndexChanged(e);
        }
    }
}
