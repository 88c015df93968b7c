using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Equations4;
using Equations4.UnitParser;

namespace ControlsLibrary
{
    /// <summary>Picks the variable of an input from the variables of its calculation, in a drop-down list.</summary>
    public class TVariableSelector : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) { return UITypeEditorEditStyle.DropDown; }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var Service = (IWindowsFormsEditorService)provider?.GetService(typeof(IWindowsFormsEditorService));
            TInput Input = context?.Instance as TInput;
            if (Service == null || Input?.Dialog?.MasterCLC == null) return value;
            ListBox List = new ListBox { Height = 200 };
            foreach (TVariable V in Input.Dialog.MasterCLC.ParentCalc.Variables.InOrder) List.Items.Add(V.Name);
            List.SelectedItem = (value as TVariable)?.Name;
            List.Click += (s, e) => Service.CloseDropDown();
            Service.DropDownControl(List);
            return List.SelectedItem != null ? Input.Dialog.MasterCLC.ParentCalc.Variables[(string)List.SelectedItem] : value;
        }
    }

    /// <summary>Shows a variable by its name.</summary>
    public class TVariableNameConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) { return destinationType == typeof(string) || base.CanConvertTo(context, destinationType); }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return destinationType == typeof(string) ? (value as TVariable)?.Name ?? "" : base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>Shows a unit as its text and reads it back through the unit parser.</summary>
    public class TUnitConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) { return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType); }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) { return destinationType == typeof(string) || base.CanConvertTo(context, destinationType); }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (!(value is string S)) return base.ConvertFrom(context, culture, value);
            if (UnitParser.Parse(S, out TUnit U)) return U;
            throw new FormatException(string.Format(Equations4.SM.Get("UnitError"), S));
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return destinationType == typeof(string) ? (value as TUnit)?.Text ?? "" : base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>Edits the columns of a table input as a list.</summary>
    public class TTableColumnsUIEditor : ArrayEditor
    {
        public TTableColumnsUIEditor(Type type) : base(type) { }
    }

    /// <summary>
    /// Picks a file for a property: its OpenDialogSetup attribute gives the kind (0: a custom
    /// library of the custom-library folder). The name is kept relative to that folder.
    /// </summary>
    public class TOpenDialogUIEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) { return UITypeEditorEditStyle.Modal; }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            int Setup = context?.PropertyDescriptor?.Attributes.OfType<OpenDialogSetup>().FirstOrDefault()?.Index ?? 0;
            string Folder = Setup == 0 ? Constants.CustomLibraryFolder : Constants.PublicDataFolder;
            using (OpenFileDialog D = new OpenFileDialog { InitialDirectory = Folder, Filter = "XML (*.xml)|*.xml|*.*|*.*" })
                return D.ShowDialog() == DialogResult.OK ? D.FileName.Replace(Folder, "") : value;
        }
    }

    /// <summary>Picks the kinds of sections a steel section library offers, as checked items.</summary>
    public class TSteelSectionFilterEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) { return UITypeEditorEditStyle.DropDown; }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var Service = (IWindowsFormsEditorService)provider?.GetService(typeof(IWindowsFormsEditorService));
            if (Service == null) return value;
            TSteelSectionFilterList List = new TSteelSectionFilterList((eRolledSections)value, Service);
            Service.DropDownControl(List);
            return List.GetFilter();
        }
    }

    /// <summary>
    /// A table of the symbols that scripts use (Greek letters, math signs); a click writes the
    /// symbol into the code box at its caret.
    /// </summary>
    public class TSymbolTable : Form
    {
        public ExtendedTextBox ETB;
        const string Symbols = "αβγδεζηθικλμνξοπρστυφχψωΑΒΓΔΕΖΗΘΙΚΛΜΝΞΟΠΡΣΤΥΦΧΨΩ∙×÷±≤≥≠≈∞√∑∏∂∫°⌀‰→←↑↓";

        public TSymbolTable()
        {
            Text = "Symbols";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(12 * 28, (Symbols.Length + 11) / 12 * 28);
            FlowLayoutPanel P = new FlowLayoutPanel { Dock = DockStyle.Fill };
            foreach (char C in Symbols)
            {
                Button B = new Button { Text = C.ToString(), Size = new Size(26, 26), Margin = new Padding(1), Font = new Font("Arial", 10) };
                B.Click += (s, e) => ETB?.InsertText(((Button)s).Text);
                P.Controls.Add(B);
            }
            Controls.Add(P);
            FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); } };
        }
    }

    /// <summary>A grid of points, their number in the first column.</summary>
    public class TPointGrid : TGrid
    {
        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
            Renumber();
        }

        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            base.OnRowsRemoved(e);
            Renumber();
        }

        void Renumber()
        {
            if (Columns.Count == 0) return;
            foreach (DataGridViewRow R in Rows)
                if (!R.IsNewRow) R.Cells[0].Value = R.Index + 1;
        }
    }

    /// <summary>
    /// A tab control that draws its tabs itself: the selected tab in SelectedColor, the others in
    /// TabBGColor, and with ShowClosingCross a cross that closes the tab (TabClosing).
    /// </summary>
    public class TExtTabControl : TabControl
    {
        public delegate void CloseItemDelegate(ClosePageEventArgs e);
        public event CloseItemDelegate TabClosing;

        Color _SelectedColor = Color.White, _TabBGColor = SystemColors.Control;
        public Color SelectedColor { get { return _SelectedColor; } set { _SelectedColor = value; Invalidate(); } }
        public Color TabBGColor { get { return _TabBGColor; } set { _TabBGColor = value; Invalidate(); } }
        public bool ShowClosingCross { get; set; }

        bool _HideTabs;
        /// <summary>Shows the pages without their tabs (the selected page fills the control).</summary>
        public bool HideTabs
        {
            get { return _HideTabs; }
            set
            {
                _HideTabs = value;
                Appearance = value ? TabAppearance.FlatButtons : TabAppearance.Normal;
                SizeMode = value ? TabSizeMode.Fixed : TabSizeMode.Normal;
                ItemSize = value ? new Size(0, 1) : new Size(58, 18);
            }
        }

        public TExtTabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Taking out the selected last page that holds the focus (File > New, a deleted form), Mono's tab
        /// control enters itself and asks for its selected page before it moves the selection: that page is gone.
        /// </summary>
        protected override void OnEnter(EventArgs e) { if (SelectedIndex < TabCount) base.OnEnter(e); }

        Rectangle CrossRect(int Index)
        {
            Rectangle R = GetTabRect(Index);
            return new Rectangle(R.Right - 14, R.Top + (R.Height - 10) / 2, 10, 10);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Rectangle R = e.Bounds;
            using (Brush B = new SolidBrush(e.Index == SelectedIndex ? SelectedColor : TabBGColor)) e.Graphics.FillRectangle(B, R);
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, new Rectangle(R.Left + 2, R.Top, R.Width - (ShowClosingCross ? 16 : 4), R.Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            if (ShowClosingCross)
            {
                Rectangle C = CrossRect(e.Index);
                e.Graphics.DrawLine(Pens.Gray, C.Left, C.Top, C.Right, C.Bottom);
                e.Graphics.DrawLine(Pens.Gray, C.Left, C.Bottom, C.Right, C.Top);
            }
            base.OnDrawItem(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!ShowClosingCross) return;
            for (int i = 0; i < TabCount; i++)
                if (CrossRect(i).Contains(e.Location))
                {
                    TabClosing?.Invoke(new ClosePageEventArgs(TabPages[i]));
                    return;
                }
        }
    }

    public class ClosePageEventArgs : EventArgs
    {
        public TabPage Page;
        public ClosePageEventArgs(TabPage Page) { this.Page = Page; }
    }
}
