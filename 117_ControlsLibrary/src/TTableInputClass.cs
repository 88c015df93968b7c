/*
 * Lets the user edit a table of values in a dialog. The table is shown in a DataGridView and bound
 * to a TVariable, whose value becomes a list of TStructure rows keyed by column name.
 * TTableInputColumn wraps one grid column and its value type; the grid finds the wrapper again
 * through the column's Tag. Rows are saved as one string, with cells joined by "|" and rows joined
 * by "║". Grid events, paste and loading all end in OnInputChanged, which recomputes the variable
 * value and notifies the dialog. IgnoreChanges holds these updates back during bulk edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.ComponentModel;
using System.Media;

using Equations4;


namespace ControlsLibrary {
    /// <summary>
    /// Negative FixedRowCount means free rows; zero or more pins the row count and hides the add,
    /// delete and row-header controls.
    /// </summary>
    public class TTableInput : TInput {
        private int _fixedRowCount = -1;
        private Color _BackColor = Color.Gray;
        private Color _CellBackColor = Color.White;
        private Color _HeaderBGColor = Color.Silver;

        [SDF]
        [Category("Data"), Browsable(true),
         DisplayName("Columns editor"),
         Editor(typeof(TTableColumnsUIEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public TTableInputColumn[] Columns {
            // Returns the wrapper held in each column's Tag, or null for a column not created by
            // TTableInputColumn.
            get {
                TTableInputColumn[] C = new TTableInputColumn[Grid.Columns.Count];
                for (int i = 0; i < Grid.Columns.Count; i++)
                    C[i] = (Grid.Columns[i].Tag is TTableInputColumn) ? Grid.Columns[i].Tag as TTableInputColumn : null;
                return C;
            }
            set {
                // The handlers are detached so clearing and re-adding columns, and trimming rows,
                // fire no validation, row or change events. They are attached again at the end.
                Grid.CellValidating -= new DataGridViewCellValidatingEventHandler(Grid_CellValidating);
                Grid.RowsAdded -= new DataGridViewRowsAddedEventHandler(Grid_RowsAdded);
                Grid.RowsRemoved -= new DataGridViewRowsRemovedEventHandler(Grid_RowsRemoved);

                Grid.Columns.Clear();
                foreach (TTableInputColumn TC in value)
                    Grid.Columns.Add(TC.Column);

                // Texts[0] is replaced with the column descriptions joined by "|", the same format
                // SetLanguage splits.
                Texts[0] = string.Join("|", value.Cast<TTableInputColumn>().Select(TC => TC.Description));
                // Re-applies the stored row count and the user-add/delete flags to the rebuilt
                // grid.
                FixedRowCount = _fixedRowCount;

                Grid.CellValidating += new DataGridViewCellValidatingEventHandler(Grid_CellValidating);
                Grid.RowsAdded += new DataGridViewRowsAddedEventHandler(Grid_RowsAdded);
                Grid.RowsRemoved += new DataGridViewRowsRemovedEventHandler(Grid_RowsRemoved);
            }
        }

        [SDF]
        [Category("Data"), Browsable(true)]
        public int FixedRowCount {
            get {
                return _fixedRowCount;
            }
            set {
                // The lowercase setter only sets the flags; the rows are then trimmed or padded to
                // match. For example, value 3 on a grid with 5 rows removes the last two rows.
                fixedRowCount = value;
                if (value >= 0) {
                    while (Grid.Rows.Count > value)
                        Grid.Rows.RemoveAt(Grid.Rows.Count - 1);
                    while (Grid.Rows.Count < value)
                        Grid.Rows.Add();
                }
                Size = PreferredSize;
            }
        }

        /// <summary>
        /// Sets the count and the grid's add/delete/header flags without touching the existing
        /// rows. The XML constructor uses it so the saved rows are not trimmed before they are
        /// read.
        /// </summary>
        public int fixedRowCount {
            get {
                return _fixedRowCount;
            }
            set {
                _fixedRowCount = value;
                Grid.AllowUserToAddRows = value < 0;
                Grid.AllowUserToDeleteRows = value < 0;
                Grid.RowHeadersVisible = value < 0;
            }
        }

        [SDF]
        [Category("Appearance"), Browsable(true)]
        public override Font Font {
            get {
                return Grid.Font;
            }
            set {
                Grid.Font = value;
            }
        }

        [SDF]
        [Category("Appearance")]
        public override Color BackColor {
            get {
                return _BackColor;
            }
            set {
                _BackColor = value;
                // Only fully opaque colors reach the grid background; any other color is stored
                // but not shown.
                if (value.A == 255) Grid.BackgroundColor = value;
            }
        }

        [SDF]
        [Category("Appearance")]
        public Color CellBackColor {
            get {
                return _CellBackColor;
            }
            set {
                // The same color is used as the normal background of numeric cells that pass
                // validation.
                _CellBackColor = Grid.DefaultCellStyle.BackColor = value;
            }
        }

        [SDF]
        [Category("Appearance")]
        public Color HeaderBackColor {
            get {
                return _HeaderBGColor;
            }
            set {
                _HeaderBGColor = Grid.RowHeadersDefaultCellStyle.BackColor = Grid.ColumnHeadersDefaultCellStyle.BackColor = value;
            }
        }

        public override TVariable Variable {
            get {
                return base.Variable;
            }
            set {
                base.Variable = value;
                // Binding a variable fills it at once with the current grid contents.
                if (value != null) VariableValue = GetTableValue();
            }
        }


        // VISUAL COMPONENT -----------------------------------------------------------
        public TTableInput(TDialog Dialog) : base(Dialog) {
            // These setters go to the grid and its styles, so they rely on Grid already existing
            // when this runs.
            Font = new Font("MS Sans Serif", 9f);
            BackColor = Color.White;
            HeaderBackColor = SystemColors.Control;
        }

        public TTableInput(TDialog Dialog, XmlNode N, Control _Parent, XmlDocument TransDoc) : base(Dialog, N, _Parent) {
            // Columns is assigned after this, and its setter overwrites Texts[0] with the column
            // descriptions.
            Texts = CF.LoadTranslatesFromXml(N["Texts"], TransDoc);

            // columns
            List<TTableInputColumn> TML = new List<TTableInputColumn>();
            // Each child node must have Type, Name and Description attributes; the
            // TTableInputColumn(XmlNode) constructor reads them.
            foreach (XmlNode NN in N["Columns"].ChildNodes)
                TML.Add(new TTableInputColumn(NN));
            Columns = TML.ToArray();

            if(Variable!=null) VariableValue = GetTableValue();

            // appearance
            if (N.Attributes["CellBG"] != null) CellBackColor = Color.FromArgb(CF.StrToInt(N.Attributes["CellBG"].Value));
            if (N.Attributes["HeaderBG"] != null) HeaderBackColor = Color.FromArgb(CF.StrToInt(N.Attributes["HeaderBG"].Value));
            // Uses the flag-only setter so that ReadTableFromString, not the row-count logic,
            // decides which rows exist. The Value attribute read next must be present.
            if (N.Attributes["FixedRows"] != null) fixedRowCount = CF.StrToInt(N.Attributes["FixedRows"].Value);
            ReadTableFromString(N.Attributes["Value"].Value);
            // Recomputed after the rows are loaded, because the earlier call saw only the empty
            // column layout.
            if(Variable!=null) VariableValue = GetTableValue();

            Size = PreferredSize;
        }

        public override XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext) {
            XmlElement E = base.SaveToXML(ParentElement, SaveContext);
            // An empty VarName is written when no variable is bound.
            E.SetAttribute("VarName", (Variable != null) ? Variable.Name : "");
            E.SetAttribute("Value", SaveTableToString());

            E.SetAttribute("CellBG", CellBackColor.ToArgb().ToString());
            E.SetAttribute("HeaderBG", HeaderBackColor.ToArgb().ToString());
            E.SetAttribute("FixedRows", FixedRowCount.ToString());

            // texts
            XmlNode TranslatesNode = E.AppendChild(E.OwnerDocument.CreateElement("Texts"));
            // The translation key is the component ID padded to six digits, for example 42 gives
            // "DIALOG_000042".
            CF.SaveTranslatesToXml(TranslatesNode, Translate, "DIALOG_" + ComponentID.ToString("000000"), Texts);

            // columns
            XmlNode CN = E.AppendChild(E.OwnerDocument.CreateElement("Columns"));
            foreach (TTableInputColumn TC in Columns) {
                XmlElement CE = CN.AppendChild(E.OwnerDocument.CreateElement("Column")) as XmlElement;
                CE.SetAttribute("Sort", CF.BoolToStr(TC.AllowSort));
                CE.SetAttribute("Name", TC.Name);
                CE.SetAttribute("Description", TC.Description);
                CE.SetAttribute("Type", TC.Type.ToString());
                // Only numeric columns write a unit, which matches the reader constructor: it
                // loads a Unit node only for Numeric columns.
                if (TC.Type == eColType.Numeric) TC.Unit.SaveToXml(CE);
            }

            return E;
        }

        public override void SaveValuesToXML(XmlNode ValuesNode) {
            XmlElement E = ValuesNode.AppendChild(ValuesNode.OwnerDocument.CreateElement("Variable")) as XmlElement;
            E.SetAttribute("Identifier", (Variable != null) ? Variable.Name : "");
            E.SetAttribute("Value", SaveTableToString());
        }

        public override void LoadValuesFromXML(XmlNode N) {
            // ReadTableFromString suppresses change events, so the new value is pushed to the
            // variable and dialog once here.
            ReadTableFromString(N.Attributes["Value"].Value);
            OnInputChanged();
        }

        public override Size GetPreferredSize(Size proposedSize) {
            // With auto sizing the control takes the grid's preferred size plus padding; otherwise
            // it keeps its current width or height.
            int W = AutoWidth ? (Grid.PreferredSize.Width + Padding.Left + Padding.Right) : Width;
            int H = AutoHeight ? (Grid.PreferredSize.Height + Padding.Top + Padding.Bottom) : Height;
            return new Size(W, H);
        }

        public override string ToString() {
            return "TableInput (" + ((Variable != null) ? Variable.Name : " ") + ")";
        }

        public void ReadTableValue() {
            if (Variable != null) VariableValue = GetTableValue();
        }

        internal override void SetLanguage(int NewLanguage) {
            // Language texts hold headers separated by "|". Extra headers or extra columns are
            // ignored, for example 3 headers and 2 columns set only 2 headers.
            string[] Headers = Texts[NewLanguage].Split(new string[] { "|" }, StringSplitOptions.None);
            for (int i = 0; i < Math.Min(Headers.Length, Grid.Columns.Count); i++)
                Grid.Columns[i].HeaderText = Headers[i];
        }

        void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            DataGridViewColumn DGColumn = Grid.Columns[e.ColumnIndex];
            // With user-add enabled, the last row is the empty new-row placeholder and is not
            // validated.
            int RowsCount = Grid.AllowUserToAddRows ? (Grid.Rows.Count - 1) : Grid.Rows.Count;

            // validate
            if (e.RowIndex < RowsCount) {
                TTableInputColumn TC = DGColumn.Tag as TTableInputColumn;

                if (TC.Type == eColType.Numeric) {
                    // A numeric cell whose text CF.StrToDouble turns into NaN is painted red;
                    // otherwise it gets CellBackColor.
                    double V = CF.StrToDouble((e.FormattedValue ?? "").ToString());
                    Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = (double.IsNaN(V)) ? Color.Red : CellBackColor;
                }
            }

            // copy new value to the grid
            if (e.FormattedValue != Grid[e.ColumnIndex, e.RowIndex].Value) {
                Grid[e.ColumnIndex, e.RowIndex].Value = e.FormattedValue;
                OnInputChanged();
            }
        }

        void Grid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
            // Renumbers every row header from 1, so numbering stays in sequence after inserts,
            // paste or sorting.
            foreach (DataGridViewRow R in Grid.Rows)
                R.HeaderCell.Value = (R.Index + 1).ToString();
            if (AutoHeight) Height = GetPreferredSize(Size.Empty).Height;
            OnInputChanged();
        }

        void Grid_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
            foreach (DataGridViewRow R in Grid.Rows)
                R.HeaderCell.Value = (R.Index + 1).ToString();
            if (AutoHeight) Height = GetPreferredSize(Size.Empty).Height;
            OnInputChanged();
        }

        /// <summary>
        /// Data errors are swallowed so bad cell values do not raise exceptions out of the grid.
        /// </summary>
        void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            e.ThrowException = false;
        }

        string SaveTableToString() {
            // Produces, for example, "1|a║2|b" for two rows of two cells. Null cells become empty
            // strings, and the placeholder row is skipped.
            if (Grid.Rows.Count == 0) return "";
            string[] AA = new string[Grid.AllowUserToAddRows ? Grid.Rows.Count - 1 : Grid.Rows.Count];
            for (int i = 0; i < AA.Length; i++) {
                AA[i] = string.Join("|", Grid.Rows[i].Cells.Cast<DataGridViewCell>().Select(Cell => Cell.Value ?? ""));
            }
            return string.Join("║", AA);
        }

        void ReadTableFromString(string Value) {
            // IgnoreChanges stops the row events fired while rebuilding from pushing partial
            // values to the variable.
            IgnoreChanges = true; Grid.SuspendLayout();
            Grid.Rows.Clear();
            // Empty row segments are dropped, so an empty string gives no rows. Empty cells are
            // kept, so "1||3" fills three cells.
            foreach (string L in Value.Split(new string[] { "║" }, StringSplitOptions.RemoveEmptyEntries))
                Grid.Rows.Add(L.Split(new string[] { "|" }, StringSplitOptions.None));
            Grid.ResumeLayout(true); IgnoreChanges = false;
        }

        List<object> GetTableValue() {
            List<object> RowsVal = new List<object>();
            // One TStructure per real row; the new-row placeholder is excluded.
            for (int i = 0; i < Grid.Rows.Count - ((Grid.AllowUserToAddRows) ? 1 : 0); i++) {
                TStructure STi = new TStructure("");
                foreach (DataGridViewCell Cell in Grid.Rows[i].Cells) {
                    string TextVal = (Cell.Value ?? "").ToString();
                    TTableInputColumn TableCol = Grid.Columns[Cell.ColumnIndex].Tag as TTableInputColumn;
                    switch (TableCol.Type) {
                        case eColType.Numeric:
                            // Numeric text is scaled by the unit coefficient, for example "2.5"
                            // with Coef 1000 stores 2500.
                            STi[TableCol.Name] = CF.StrToDouble(TextVal) * TableCol.Unit.Coef;
                            break;
                        case eColType.Bool:
                            STi[TableCol.Name] = CF.StrToBool(TextVal);
                            break;
                        default:
                            STi[TableCol.Name] = TextVal;
                            break;
                    }
                }
                RowsVal.Add(STi);
            }
            return RowsVal;
        }

        void PasteClipboardValue() {
            IgnoreChanges = true;
            // With nothing selected, pasting starts at the top-left cell.
            if (Grid.SelectedCells.Count == 0) Grid[0, 0].Selected = true;
            int RowIndex = Grid.SelectedCells[0].RowIndex;
            int ColIndex = Grid.SelectedCells[0].ColumnIndex;

            try {
                // Clipboard text is read as lines of tab-separated cells, the layout spreadsheets
                // copy. Any failure along the way only plays a sound.
                string[] LinesApp = Clipboard.GetText().Split('\n');

                // remove empty last line
                if (LinesApp[LinesApp.Length - 1] == "") Array.Resize(ref LinesApp, LinesApp.Length - 1);

                // add rows if needed, limited to fixedRowCount
                if (FixedRowCount >= 0 && (LinesApp.Length + RowIndex) > FixedRowCount)
                    Array.Resize(ref LinesApp, Math.Max(0, FixedRowCount - RowIndex));

                // With free rows, rows are added until the grid has more rows than the last pasted
                // index, leaving the final row past the pasted block.
                while (FixedRowCount < 0 && (RowIndex + LinesApp.Length) >= Grid.Rows.Count)
                    Grid.Rows.Add();

                // copy
                for (int i = 0; i < LinesApp.Length; i++) {
                    // "\r" is stripped so CRLF text works, and cells past the last column are
                    // dropped.
                    string[] CellsValue = LinesApp[i].Replace("\r", "").Split('\t');
                    for (int j = 0; j < CellsValue.Length; j++) {
                        if (ColIndex + j < Grid.Columns.Count)
                            Grid[ColIndex + j, RowIndex + i].Value = CellsValue[j];
                    }
                }
            } catch {
                SystemSounds.Asterisk.Play();
            }

            // Per-cell updates are held back during the paste; one notification follows for the
            // whole block.
            IgnoreChanges = false;
            OnInputChanged();
        }

        void OnInputChanged() {
            // Nothing is pushed while loading or pasting, or when no variable is bound.
            if (!IgnoreChanges && Variable != null) {
                VariableValue = GetTableValue();
                Dialog.OnInputChanged(null, null);
            }
        }

        /// <summary>
        /// Moves to the next visible cell to the right, wrapping to the first column of the next
        /// row. Past the last cell the selection stays cleared.
        /// </summary>
        void SelectNextCell() {
            if (Grid.SelectedCells.Count == 0) {
                Grid[0, 0].Selected = true;
                return;
            }

            int AtCol = Grid.SelectedCells[0].ColumnIndex + 1;
            int AtRow = Grid.SelectedCells[0].RowIndex;
            Grid.ClearSelection();

            // Loops past columns beyond the end or hidden, for example from the last column of row
            // 0 to column 0 of row 1.
            while (AtCol >= Grid.Columns.Count || !Grid[AtCol, AtRow].Visible) {
                AtCol++;
                if (AtCol >= Grid.Columns.Count) {
                    AtRow++;
                    AtCol = 0;
                }
                if (AtRow >= Grid.Rows.Count) return;
            }

            Grid.CurrentCell = Grid[AtCol, AtRow];
            Grid[AtCol, AtRow].Selected = true;
        }

        void Grid_CellClick(object sender, DataGridViewCellEventArgs e) {
            // A click on the top-left corner header cell, where both indexes are -1, sorts the
            // rows with TRowIndexComparer.
            if (e.RowIndex == -1 && e.ColumnIndex == -1) {
                Grid.Sort(new TRowIndexComparer());
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // Shift+Insert and Ctrl+V paste the whole clipboard block through PasteClipboardValue
            // instead of the grid's default handling.
            if (keyData == (Keys.Insert | Keys.Shift)) {
                PasteClipboardValue();
                return true;
            }
            if (keyData == (Keys.V | Keys.Control)) {
                PasteClipboardValue();
                return true;
            }
            // Enter and Tab move to the next cell by SelectNextCell instead of the grid's default
            // handling.
            if (keyData == Keys.Enter || keyData == Keys.Return || keyData == Keys.Tab) {
                SelectNextCell();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The grid that holds every row and column; all properties above read from or write to it.
        /// </summary>
        private DataGridView Grid;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        protected override void InitializeComponent() {
            this.Grid = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            this.SuspendLayout();
            // 
            // Grid
            // 
            this.Grid.AllowUserToResizeRows = false;
            this.Grid.Font = new System.Drawing.Font("MS Sans Serif", 9F);
            this.Grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.Grid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grid.EnableHeadersVisualStyles = false;
            this.Grid.Location = new System.Drawing.Point(0, 0);
            this.Grid.Name = "Grid";
            this.Grid.RowHeadersWidth = 20;
            this.Grid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Grid.Size = new System.Drawing.Size(150, 150);
            this.Grid.TabIndex = 0;
            this.Grid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_CellClick);
            this.Grid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.Grid_CellValidating);
            this.Grid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Grid_DataError);
            this.Grid.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.Grid_RowsAdded);
            this.Grid.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.Grid_RowsRemoved);
            // 
            // TTableInput
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Grid);
            this.Name = "TTableInput";
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// Wraps one grid column and its value type, and is stored in the column's Tag so the table can
    /// map cells back to names, types and units.
    /// </summary>
    public class TTableInputColumn {
        internal DataGridViewColumn Column;
        private eColType _Type;

        [TypeConverter(typeof(TUnitConverter))]
        public TUnit Unit { get; set; }

        public eColType Type {
            get { return _Type; }
            internal set {
                // A new DataGridViewColumn of the matching kind is created only when the type
                // actually changes. Name, description and sort flag are copied from the old
                // column, or defaults are used if none exists yet.
                if (_Type != value) {
                    _Type = value;

                    string N = (Column != null) ? Name : "";
                    string D = (Column != null) ? Description : "";
                    bool A = (Column != null) ? AllowSort : true;

                    switch (value) {
                        case eColType.Bool: Column = new DataGridViewCheckBoxColumn(); break;
                        case eColType.Numeric:
                            Column = new DataGridViewTextBoxColumn();
                            Column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                        case eColType.String: Column = new DataGridViewTextBoxColumn(); break;
                        default: throw new Exception("Unknow column type.");
                    }
                    // The Tag back-reference is what the table's Columns getter, validation and
                    // GetTableValue read.
                    Column.Tag = this;

                    Name = N; Description = D; AllowSort = A;
                }
            }
        }

        /// <summary>
        /// These properties read and write Column directly, so Type must be set first; both
        /// constructors do that.
        /// </summary>
        public bool Visible { get { return Column.Visible; } set { Column.Visible = value; } }
        public string Name { get { return Column.Name; } set { Column.Name = value; } }
        public string Description { get { return Column.HeaderText; } set { Column.HeaderText = value; } }
        public bool AllowSort {
            get { return Column.SortMode == DataGridViewColumnSortMode.Automatic; }
            set { Column.SortMode = (value) ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable; }
        }
        public TTableInputColumn() {
            Type = eColType.Numeric;
            Unit = new TUnit(SIUnit.Empty, 1d, "");
            AllowSort = true;
            Name = "";
            Description = "";
        }

        public TTableInputColumn(XmlNode N) {
            Type = (eColType)Enum.Parse(typeof(eColType), N.Attributes["Type"].Value);
            // A unit is read only for numeric columns with a Unit child; otherwise a unitless
            // coefficient of 1 is used.
            Unit = (Type == eColType.Numeric && N["Unit"] != null) ? new TUnit(N["Unit"]) : new TUnit(SIUnit.Empty, 1d, "");
            // A missing Sort attribute means sorting is allowed.
            AllowSort = (N.Attributes["Sort"] != null) ? CF.StrToBool(N.Attributes["Sort"].Value) : true; // backward combatible
            Name = N.Attributes["Name"].Value;
            Description = N.Attributes["Description"].Value;
        }
    }
}
