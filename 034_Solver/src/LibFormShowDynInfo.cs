/*
 * Dialog that lists LibDynInfoData entries in a grid and sums up, in a text box, the entries not
 * marked je_definovano. Ano closes with OK and Ne with Cancel. Load localizes the buttons and the
 * column headers. Shown then fills the grid and the text from the list passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Solver
{
/// <summary>
/// Zobrazeni tabulky s vlastnimi cisly
/// </summary>
public class LibFormShowDynInfo : Form
{
    private IContainer components;
    private DataGridView dataGridView1;
    private Button buttonNe;
    private Button buttonAno;
    private RichTextBox richTextBox1;
    private DataGridViewTextBoxColumn Column1;
    private DataGridViewTextBoxColumn Column2;
    private DataGridViewTextBoxColumn Column3;

    /// <summary>
    /// The list is kept as passed; a null list throws at Count when the form is shown.
    /// </summary>
    private List<LibDynInfoData> ListDynInfo { get; set; }

    /// <summary>
    /// Tabulka s vlastnimi cisly
    /// </summary>
    public LibFormShowDynInfo(List<LibDynInfoData> p_ListDynInfo)
    {
      InitializeComponent();
      ListDynInfo = p_ListDynInfo;
    }

    private void FormShowDynInfo_Shown(object sender, EventArgs e)
    {
      this.Text = LibGlob.GetNameSolverDlg();

      ToDataGridView(dataGridView1);
      ToRichText(richTextBox1);
    }

    /// <summary>
    /// Only the first entry sets the column names, and every entry adds one row. An empty list
    /// leaves the grid as InitializeComponent built it.
    /// </summary>
    public void ToDataGridView(DataGridView dataGridView1)
    {
      bool bInitColumnName = false;
      if (ListDynInfo.Count > 0)
      {
        foreach (var info in ListDynInfo)
        {
          if (!bInitColumnName)
          {
            bInitColumnName = true;
            info.SetDataGridViewColumnName(dataGridView1);
          }
          info.AddDataGridViewRow(dataGridView1);
        }
      }
    }

    /// <summary>
    /// Example: if entries with vlastni_cislo_c 2 and 5 are not defined, the text is "2,5". It
    /// replaces each "#" in string BSOLV_IDS_X_0100. If every entry is defined, the text box is
    /// cleared.
    /// </summary>
    public void ToRichText(RichTextBox richTextBox)
    {
      string textFrekvPerion = "";
      string text = "";
      int pocitadlo = 0;
      if (ListDynInfo.Count > 0)
      {
        foreach (var info in ListDynInfo)
        {
          if (!info.je_definovano)
          {
            if (pocitadlo > 0)
            {
              textFrekvPerion += ",";
            }

            textFrekvPerion += info.vlastni_cislo_c.ToString();
            pocitadlo++;
          }
        }
      }
      if (textFrekvPerion != "")
      {
        text = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0100);
        text = text.Replace("#", textFrekvPerion);
      }
      richTextBox1.Text = text;
    }


    private void buttonAno_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void buttonNe_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
      this.Close();
    }

    private void LibFormShowDynInfo_Load(object sender, EventArgs e)
    {
      buttonAno.Text = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0093);
      buttonNe.Text = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0094);
      // The columns are looked up by the Name set in InitializeComponent, so these keys must match
      // any renamed column.
      this.dataGridView1.Columns["Column1"].HeaderText = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0101);
      this.dataGridView1.Columns["Column2"].HeaderText = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0102);
      this.dataGridView1.Columns["Column3"].HeaderText = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0103);
      this.Text = LibGlob.GetNameSolverDlg();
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
      DataGridViewCellStyle alternatingCellStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle rowsCellStyle = new DataGridViewCellStyle();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(LibFormShowDynInfo));
      this.dataGridView1 = new DataGridView();
      this.Column1 = new DataGridViewTextBoxColumn();
      this.Column2 = new DataGridViewTextBoxColumn();
      this.Column3 = new DataGridViewTextBoxColumn();
      this.buttonNe = new Button();
      this.buttonAno = new Button();
      this.richTextBox1 = new RichTextBox();
      ((ISupportInitialize)this.dataGridView1).BeginInit();
      this.SuspendLayout();
      //
      // dataGridView1
      //
      this.dataGridView1.AllowUserToAddRows = false;
      this.dataGridView1.AllowUserToDeleteRows = false;
      this.dataGridView1.AllowUserToResizeRows = false;
      alternatingCellStyle.BackColor = Color.White;
      this.dataGridView1.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
      this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.Column2, this.Column3 });
      this.dataGridView1.Location = new Point(12, 12);
      this.dataGridView1.Name = "dataGridView1";
      this.dataGridView1.ReadOnly = true;
      this.dataGridView1.RowHeadersVisible = false;
      rowsCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      this.dataGridView1.RowsDefaultCellStyle = rowsCellStyle;
      this.dataGridView1.Size = new Size(392, 313);
      this.dataGridView1.TabIndex = 2;
      //
      // Column1
      //
      this.Column1.HeaderText = "Vlastní číslo č.";
      this.Column1.Name = "Column1";
      this.Column1.ReadOnly = true;
      this.Column1.ToolTipText = "Vlastní číslo č.";
      this.Column1.Width = 110;
      //
      // Column2
      //
      this.Column2.HeaderText = "Frekvence";
      this.Column2.Name = "Column2";
      this.Column2.ReadOnly = true;
      this.Column2.ToolTipText = "Frekvence";
      this.Column2.Width = 110;
      //
      // Column3
      //
      this.Column3.HeaderText = "Vlastní Perioda";
      this.Column3.Name = "Column3";
      this.Column3.ReadOnly = true;
      this.Column3.ToolTipText = "Vlastní Perioda";
      this.Column3.Width = 110;
      //
      // buttonNe
      //
      this.buttonNe.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.buttonNe.Location = new Point(94, 402);
      this.buttonNe.Name = "buttonNe";
      this.buttonNe.Size = new Size(75, 23);
      this.buttonNe.TabIndex = 1;
      this.buttonNe.Text = "Ne";
      this.buttonNe.UseVisualStyleBackColor = true;
      this.buttonNe.Click += new EventHandler(this.buttonNe_Click);
      //
      // buttonAno
      //
      this.buttonAno.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.buttonAno.Location = new Point(13, 402);
      this.buttonAno.Name = "buttonAno";
      this.buttonAno.Size = new Size(75, 23);
      this.buttonAno.TabIndex = 0;
      this.buttonAno.Text = "Ano";
      this.buttonAno.UseVisualStyleBackColor = true;
      this.buttonAno.Click += new EventHandler(this.buttonAno_Click);
      //
      // richTextBox1
      //
      this.richTextBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.richTextBox1.BackColor = SystemColors.Window;
      this.richTextBox1.Location = new Point(13, 339);
      this.richTextBox1.Name = "richTextBox1";
      this.richTextBox1.ReadOnly = true;
      this.richTextBox1.Size = new Size(391, 57);
      this.richTextBox1.TabIndex = 3;
      this.richTextBox1.Text = "";
      //
      // LibFormShowDynInfo
      //
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(416, 437);
      this.Controls.Add(this.richTextBox1);
      this.Controls.Add(this.buttonAno);
      this.Controls.Add(this.buttonNe);
      this.Controls.Add(this.dataGridView1);
      this.Icon = (Icon)resources.GetObject("$this.Icon");
      this.Name = "LibFormShowDynInfo";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Dyn Info";
      this.Load += new EventHandler(this.LibFormShowDynInfo_Load);
      this.Shown += new EventHandler(this.FormShowDynInfo_Shown);
      ((ISupportInitialize)this.dataGridView1).EndInit();
      this.ResumeLayout(false);
    }
}
}
