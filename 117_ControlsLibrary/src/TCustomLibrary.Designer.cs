using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Equations4;
namespace ControlsLibrary
{
    public partial class TCustomLibrary
    {
        private IContainer components;
        #region INHERITED COMPONENTS
        private SplitContainer Split_Main;
        private SplitContainer Split_Lists;
        private Panel TopPanel;
        private Button BTN_Collapse;
        private Button BTN_Section;
        private Button BTN_Next;
        private Button BTN_Prev;
        private Label L_Error;
        private DataGridView Grid;
        private OpenFileDialog OpenDialog;
        private DataGridViewTextBoxColumn ALRILIX_ID;
        internal ListBox GroupList;
        internal ListBox ItemList;
        ComboBox Combo_Item;
        Panel Panel_BTN;
        Panel Panel_Combo;

        #endregion
        #region INSTANCE COMPONENTS
        private DataGridViewTextBoxColumn Description;
        private ETBColumn Symbol;
        private DataGridViewTextBoxColumn Value;
        private ETBColumn Units;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Initializes the component contents.
        /// </summary>
        protected override void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            OpenDialog = new OpenFileDialog();
            Split_Main = new SplitContainer();
            Split_Lists = new SplitContainer();
            GroupList = new ListBox();
            ItemList = new ListBox();
            Grid = new DataGridView();
            Grid.Font = new Font("Microsoft Sans Serif", 8.25F);
            Description = new DataGridViewTextBoxColumn();
            Symbol = new ETBColumn();
            Value = new DataGridViewTextBoxColumn();
            Units = new ETBColumn();
            TopPanel = new Panel();
            Panel_BTN = new Panel();
            BTN_Section = new Button();
            BTN_Next = new Button();
            BTN_Prev = new Button();
            Panel_Combo = new Panel();
            Combo_Item = new ComboBox();
            BTN_Collapse = new Button();
            L_Error = new Label();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            ALRILIX_ID = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)Split_Main).BeginInit();
            Split_Main.Panel1.SuspendLayout();
            Split_Main.Panel2.SuspendLayout();
            Split_Main.SuspendLayout();
            ((ISupportInitialize)Split_Lists).BeginInit();
            Split_Lists.Panel1.SuspendLayout();
            Split_Lists.Panel2.SuspendLayout();
            Split_Lists.SuspendLayout();
            ((ISupportInitialize)Grid).BeginInit();
            TopPanel.SuspendLayout();
            Panel_BTN.SuspendLayout();
            Panel_Combo.SuspendLayout();
            SuspendLayout();
            // 
            // OpenDialog
            // 
            OpenDialog.DefaultExt = "xml";
            OpenDialog.Filter = "Design Form databases|*.xml|All files|*.*";
            OpenDialog.FileOk += OpenDialog_FileOk;
            // 
            // Split_Main
            // 
            Split_Main.Dock = DockStyle.Fill;
            Split_Main.FixedPanel = FixedPanel.Panel1;
            Split_Main.Location = new Point(0, 61);
            Split_Main.MinimumSize = new Size(0, 300);
            Split_Main.Name = "Split_Main";
            Split_Main.Orientation = Orientation.Horizontal;
            // 
            // Split_Main.Panel1
            // 
            Split_Main.Panel1.Controls.Add(Split_Lists);
            // 
            // Split_Main.Panel2
            // 
            Split_Main.Panel2.Controls.Add(Grid);
            Split_Main.Size = new Size(200, 300);
            Split_Main.SplitterDistance = 200;
            Split_Main.SplitterWidth = 3;
            Split_Main.TabIndex = 0;
            // 
            // Split_Lists
            // 
            Split_Lists.Dock = DockStyle.Fill;
            Split_Lists.Location = new Point(0, 0);
            Split_Lists.Name = "Split_Lists";
            // 
            // Split_Lists.Panel1
            // 
            Split_Lists.Panel1.Controls.Add(GroupList);
            // 
            // Split_Lists.Panel2
            // 
            Split_Lists.Panel2.Controls.Add(ItemList);
            Split_Lists.Size = new Size(200, 200);
            Split_Lists.SplitterDistance = 90;
            Split_Lists.TabIndex = 7;
            // 
            // GroupList
            // 
            GroupList.Dock = DockStyle.Fill;
            GroupList.FormattingEnabled = true;
            GroupList.Location = new Point(0, 0);
            GroupList.Name = "GroupList";
            GroupList.Size = new Size(90, 200);
            GroupList.TabIndex = 4;
            GroupList.SelectedIndexChanged += GroupList_SelectedIndexChanged;
            // 
            // ItemList
            // 
            ItemList.Dock = DockStyle.Fill;
            ItemList.FormattingEnabled = true;
            ItemList.Location = new Point(0, 0);
            ItemList.Name = "ItemList";
            ItemList.Size = new Size(106, 200);
            ItemList.TabIndex = 5;
            ItemList.SelectedIndexChanged += ItemList_SelectedIndexChanged;
            // 
            // Grid
            // 
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.AllowUserToResizeRows = false;
            Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            Grid.Columns.AddRange(new DataGridViewColumn[] { Description, Symbol, Value, Units });
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            Grid.DefaultCellStyle = dataGridViewCellStyle1;
            Grid.Dock = DockStyle.Fill;
            Grid.EnableHeadersVisualStyles = false;
            Grid.Location = new Point(0, 0);
            Grid.Name = "Grid";
            Grid.ReadOnly = true;
            Grid.RowHeadersVisible = false;
            Grid.ScrollBars = ScrollBars.Vertical;
            Grid.Size = new Size(200, 97);
            Grid.TabIndex = 10;
            // 
            // Description
            // 
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Description.DefaultCellStyle = dataGridViewCellStyle2;
            Description.FillWeight = 400F;
            Description.HeaderText = "Description";
            Description.Name = "Description";
            Description.ReadOnly = true;
            // 
            // Symbol
            // 
            Symbol.HeaderText = "Symbol";
            Symbol.Name = "Symbol";
            Symbol.ReadOnly = true;
            Symbol.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Value
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            dataGridViewCellStyle3.NullValue = null;
            Value.DefaultCellStyle = dataGridViewCellStyle3;
            Value.HeaderText = "Value";
            Value.Name = "Value";
            Value.ReadOnly = true;
            // 
            // Units
            // 
            Units.HeaderText = "Units";
            Units.Name = "Units";
            Units.ReadOnly = true;
            Units.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // TopPanel
            // 
            TopPanel.Controls.Add(Panel_BTN);
            TopPanel.Controls.Add(Panel_Combo);
            TopPanel.Controls.Add(BTN_Collapse);
            TopPanel.Dock = DockStyle.Top;
            TopPanel.Location = new Point(0, 25);
            TopPanel.MinimumSize = new Size(2, 31);
            TopPanel.Name = "TopPanel";
            TopPanel.Padding = new Padding(3);
            TopPanel.Size = new Size(200, 36);
            TopPanel.TabIndex = 3;
            // 
            // Panel_BTN
            // 
            Panel_BTN.Controls.Add(BTN_Section);
            Panel_BTN.Controls.Add(BTN_Next);
            Panel_BTN.Controls.Add(BTN_Prev);
            Panel_BTN.Dock = DockStyle.Fill;
            Panel_BTN.Location = new Point(3, 3);
            Panel_BTN.Name = "Panel_BTN";
            Panel_BTN.Size = new Size(164, 30);
            Panel_BTN.TabIndex = 5;
            // 
            // BTN_Section
            // 
            BTN_Section.Dock = DockStyle.Fill;
            BTN_Section.Font = new Font("Arial", 14.25F);
            BTN_Section.ImeMode = ImeMode.NoControl;
            BTN_Section.Location = new Point(50, 0);
            BTN_Section.Margin = new Padding(0);
            BTN_Section.Name = "BTN_Section";
            BTN_Section.Size = new Size(64, 30);
            BTN_Section.TabIndex = 3;
            BTN_Section.UseVisualStyleBackColor = true;
            BTN_Section.Click += BTN_Section_Click;
            // 
            // BTN_Next
            // 
            BTN_Next.Dock = DockStyle.Right;
            BTN_Next.ImeMode = ImeMode.NoControl;
            BTN_Next.Location = new Point(114, 0);
            BTN_Next.Margin = new Padding(0);
            BTN_Next.Name = "BTN_Next";
            BTN_Next.Size = new Size(50, 30);
            BTN_Next.TabIndex = 2;
            BTN_Next.Text = ">>>";
            BTN_Next.UseVisualStyleBackColor = true;
            BTN_Next.Click += BTN_Next_Click;
            // 
            // BTN_Prev
            // 
            BTN_Prev.Dock = DockStyle.Left;
            BTN_Prev.Enabled = false;
            BTN_Prev.ImeMode = ImeMode.NoControl;
            BTN_Prev.Location = new Point(0, 0);
            BTN_Prev.Margin = new Padding(0);
            BTN_Prev.Name = "BTN_Prev";
            BTN_Prev.Size = new Size(50, 30);
            BTN_Prev.TabIndex = 0;
            BTN_Prev.Text = "<<<";
            BTN_Prev.UseVisualStyleBackColor = true;
            BTN_Prev.Click += BTN_Prev_Click;
            // 
            // Panel_Combo
            // 
            Panel_Combo.Controls.Add(Combo_Item);
            Panel_Combo.Dock = DockStyle.Fill;
            Panel_Combo.Location = new Point(3, 3);
            Panel_Combo.MinimumSize = new Size(0, 20);
            Panel_Combo.Name = "Panel_Combo";
            Panel_Combo.Padding = new Padding(3);
            Panel_Combo.Size = new Size(164, 30);
            Panel_Combo.TabIndex = 5;
            Panel_Combo.Visible = false;
            // 
            // Combo_Item
            // 
            Combo_Item.Dock = DockStyle.Fill;
            Combo_Item.DropDownStyle = ComboBoxStyle.DropDownList;
            Combo_Item.FlatStyle = FlatStyle.Flat;
            Combo_Item.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            Combo_Item.FormattingEnabled = true;
            Combo_Item.ItemHeight = 15;
            Combo_Item.Location = new Point(3, 3);
            Combo_Item.Name = "Combo_Item";
            Combo_Item.Size = new Size(158, 23);
            Combo_Item.TabIndex = 4;
            // 
            // BTN_Collapse
            // 
            BTN_Collapse.Dock = DockStyle.Right;
            BTN_Collapse.Font = new Font("Calibri", 12F, FontStyle.Bold);
            BTN_Collapse.ImeMode = ImeMode.NoControl;
            BTN_Collapse.Location = new Point(167, 3);
            BTN_Collapse.Margin = new Padding(0);
            BTN_Collapse.Name = "BTN_Collapse";
            BTN_Collapse.Size = new Size(30, 30);
            BTN_Collapse.TabIndex = 4;
            BTN_Collapse.Text = "↗";
            BTN_Collapse.UseVisualStyleBackColor = true;
            BTN_Collapse.Click += BTN_Collapse_Click;
            // 
            // L_Error
            // 
            L_Error.AutoSize = true;
            L_Error.Dock = DockStyle.Top;
            L_Error.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            L_Error.ForeColor = Color.Red;
            L_Error.Location = new Point(0, 0);
            L_Error.Name = "L_Error";
            L_Error.Padding = new Padding(5);
            L_Error.Size = new Size(78, 25);
            L_Error.TabIndex = 1;
            L_Error.Text = "Warning: ";
            L_Error.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewTextBoxColumn1.FillWeight = 400F;
            dataGridViewTextBoxColumn1.HeaderText = "Description";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Width = 114;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = null;
            dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle5;
            dataGridViewTextBoxColumn2.HeaderText = "Value";
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.Width = 28;
            // 
            // ALRILIX_ID
            // 
            ALRILIX_ID.Name = "ALRILIX_ID";
            // 
            // TCustomLibrary
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(Split_Main);
            Controls.Add(TopPanel);
            Controls.Add(L_Error);
            MinimumSize = new Size(200, 0);
            Name = "TCustomLibrary";
            Size = new Size(200, 61);
            Split_Main.Panel1.ResumeLayout(false);
            Split_Main.Panel2.ResumeLayout(false);
            ((ISupportInitialize)Split_Main).EndInit();
            Split_Main.ResumeLayout(false);
            Split_Lists.Panel1.ResumeLayout(false);
            Split_Lists.Panel2.ResumeLayout(false);
            ((ISupportInitialize)Split_Lists).EndInit();
            Split_Lists.ResumeLayout(false);
            ((ISupportInitialize)Grid).EndInit();
            TopPanel.ResumeLayout(false);
            Panel_BTN.ResumeLayout(false);
            Panel_Combo.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
