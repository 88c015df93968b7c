/*
 * Modal confirmation dialog that maps its three buttons to DialogResult values: Ano gives Yes, Ne
 * gives No, and UkoncitPrirustek gives Retry. Load fills the texts from the string table. It
 * enables the Retry button only when the NINCR and DYNRELAX settings from LibGlob.pro and the
 * current LibGlob.INCR allow it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Solver
{
/// <summary>
/// Dialogove okno, ktere je zobrazeno po stisknuti Esc v progrese vypoctu.
/// Zepta se uzivatele zda chce jeste pokracovat nebo ukoncit vypocet
/// </summary>
public class LibFormPreruseniIteracnihoVypoctu : Form
{
    private IContainer components;
    private Button buttonAno;
    private Button buttonUkoncitPrirustek;
    private Button buttonNe;
    private Label label1;

    public LibFormPreruseniIteracnihoVypoctu()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The title is set on Shown, which runs after Load.
    /// </summary>
    private void FormPreruseniIteracnihoVypoctu_Shown(object sender, EventArgs e)
    {
      this.Text = LibGlob.GetNameSolverDlg();
    }

    private void buttonAno_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Yes;
      this.Close();
    }

    private void buttonUkoncitPrirustek_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Retry;
      this.Close();
    }

    private void buttonNe_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.No;
      this.Close();
    }

    private void LibFormPreruseniIteracnihoVypoctu_Load(object sender, EventArgs e)
    {
      // A non-numeric NINCR value makes Convert.ToInt64 throw a FormatException.
      long nincr = Convert.ToInt64(LibGlob.pro.ReadPRO("NINCR", "1"));
      string vRelaxatdyn = LibGlob.pro.ReadPRO("DYNRELAX", "NO").ToUpper(); ;
      this.label1.Text = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0096);
      // Example: with NINCR 5, the button is enabled at INCR 3 and disabled at INCR 5. It is also
      // disabled when DYNRELAX is YES or NINCR is 1. Both branches set the same text.
      if (vRelaxatdyn == "YES" || nincr == 1 || LibGlob.INCR == nincr)
      {
        this.buttonUkoncitPrirustek.Enabled = false;
        this.buttonUkoncitPrirustek.Text = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0095);
      }
      else
      {
        this.buttonUkoncitPrirustek.Enabled = true;
        this.buttonUkoncitPrirustek.Text = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0095);
      }
      this.buttonAno.Text = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0093);
      this.buttonNe.Text = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0094);
      this.Refresh();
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
      ComponentResourceManager resources = new ComponentResourceManager(typeof(LibFormPreruseniIteracnihoVypoctu));
      this.buttonAno = new Button();
      this.buttonUkoncitPrirustek = new Button();
      this.buttonNe = new Button();
      this.label1 = new Label();
      this.SuspendLayout();
      //
      // buttonAno
      //
      this.buttonAno.Location = new Point(15, 57);
      this.buttonAno.Name = "buttonAno";
      this.buttonAno.Size = new Size(123, 23);
      this.buttonAno.TabIndex = 0;
      this.buttonAno.Text = "Ano";
      this.buttonAno.UseVisualStyleBackColor = true;
      this.buttonAno.Click += new EventHandler(this.buttonAno_Click);
      //
      // buttonUkoncitPrirustek
      //
      this.buttonUkoncitPrirustek.Enabled = false;
      this.buttonUkoncitPrirustek.Location = new Point(279, 57);
      this.buttonUkoncitPrirustek.Name = "buttonUkoncitPrirustek";
      this.buttonUkoncitPrirustek.Size = new Size(129, 23);
      this.buttonUkoncitPrirustek.TabIndex = 1;
      this.buttonUkoncitPrirustek.Text = "Ukončit přírůstek";
      this.buttonUkoncitPrirustek.UseVisualStyleBackColor = true;
      this.buttonUkoncitPrirustek.Click += new EventHandler(this.buttonUkoncitPrirustek_Click);
      //
      // buttonNe
      //
      this.buttonNe.Location = new Point(144, 57);
      this.buttonNe.Name = "buttonNe";
      this.buttonNe.Size = new Size(129, 23);
      this.buttonNe.TabIndex = 2;
      this.buttonNe.Text = "Ne";
      this.buttonNe.UseVisualStyleBackColor = true;
      this.buttonNe.Click += new EventHandler(this.buttonNe_Click);
      //
      // label1
      //
      this.label1.AutoSize = true;
      this.label1.Location = new Point(12, 18);
      this.label1.Name = "label1";
      this.label1.Size = new Size(168, 13);
      this.label1.TabIndex = 3;
      this.label1.Text = "Chcete výpočet opravdu ukončit?";
      //
      // LibFormPreruseniIteracnihoVypoctu
      //
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(417, 99);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.buttonNe);
      this.Controls.Add(this.buttonUkoncitPrirustek);
      this.Controls.Add(this.buttonAno);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.Icon = (Icon)resources.GetObject("$this.Icon");
      this.Name = "LibFormPreruseniIteracnihoVypoctu";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Přerušení iteračního výpočtu";
      this.Load += new EventHandler(this.LibFormPreruseniIteracnihoVypoctu_Load);
      this.Shown += new EventHandler(this.FormPreruseniIteracnihoVypoctu_Shown);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
}
}
