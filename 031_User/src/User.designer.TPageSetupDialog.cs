/*
 * Creates and lays out the dialog's controls, taking text and placement from the form's resources,
 * and wires their events: both orientation buttons to RB_CheckedChanged, the four margin spinners
 * to Margin_ValueChanged, the six line checkboxes to CHB_CheckedChanged, the paper-size list to
 * CB_PaperSize_SelectedIndexChanged and the preview's Paint to Preview_Paint. The printer list's
 * handler is attached in the constructor instead. OK and Cancel carry DialogResult values that end
 * ShowDialog.
 */
namespace User
{
    partial class TPageSetupDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TPageSetupDialog));
            this.GB_Orientation = new System.Windows.Forms.GroupBox();
            this.RB_Portrait = new System.Windows.Forms.RadioButton();
            this.RB_Landscape = new System.Windows.Forms.RadioButton();
            this.GB_Margins = new System.Windows.Forms.GroupBox();
            this.MarginBottom = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.MarginRight = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.MarginTop = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.MarginLeft = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.GB_Paper = new System.Windows.Forms.GroupBox();
            this.CB_PaperSource = new System.Windows.Forms.ComboBox();
            this.CB_PaperSize = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.Preview = new System.Windows.Forms.Panel();
            this.GB_MarginLines = new System.Windows.Forms.GroupBox();
            this.CHB_LineRight = new System.Windows.Forms.CheckBox();
            this.CHB_LineBottom = new System.Windows.Forms.CheckBox();
            this.CHB_LineFooter = new System.Windows.Forms.CheckBox();
            this.CHB_LineHeader = new System.Windows.Forms.CheckBox();
            this.CHB_LineTop = new System.Windows.Forms.CheckBox();
            this.CHB_LineLeft = new System.Windows.Forms.CheckBox();
            this.BTN_OK = new System.Windows.Forms.Button();
            this.BTN_Cancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.CB_Printer = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.GB_Orientation.SuspendLayout();
            this.GB_Margins.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MarginBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MarginRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MarginTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MarginLeft)).BeginInit();
            this.GB_Paper.SuspendLayout();
            this.GB_MarginLines.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // GB_Orientation
            // 
            this.GB_Orientation.Controls.Add(this.RB_Portrait);
            this.GB_Orientation.Controls.Add(this.RB_Landscape);
            resources.ApplyResources(this.GB_Orientation, "GB_Orientation");
            this.GB_Orientation.Name = "GB_Orientation";
            this.GB_Orientation.TabStop = false;
            // 
            // RB_Portrait
            // 
            resources.ApplyResources(this.RB_Portrait, "RB_Portrait");
            this.RB_Portrait.Name = "RB_Portrait";
            this.RB_Portrait.TabStop = true;
            this.RB_Portrait.UseVisualStyleBackColor = true;
            this.RB_Portrait.CheckedChanged += new System.EventHandler(this.RB_CheckedChanged);
            // 
            // RB_Landscape
            // 
            resources.ApplyResources(this.RB_Landscape, "RB_Landscape");
            this.RB_Landscape.Name = "RB_Landscape";
            this.RB_Landscape.TabStop = true;
            this.RB_Landscape.UseVisualStyleBackColor = true;
            this.RB_Landscape.CheckedChanged += new System.EventHandler(this.RB_CheckedChanged);
            // 
            // GB_Margins
            // 
            this.GB_Margins.Controls.Add(this.MarginBottom);
            this.GB_Margins.Controls.Add(this.label3);
            this.GB_Margins.Controls.Add(this.MarginRight);
            this.GB_Margins.Controls.Add(this.label4);
            this.GB_Margins.Controls.Add(this.MarginTop);
            this.GB_Margins.Controls.Add(this.label2);
            this.GB_Margins.Controls.Add(this.MarginLeft);
            this.GB_Margins.Controls.Add(this.label1);
            resources.ApplyResources(this.GB_Margins, "GB_Margins");
            this.GB_Margins.Name = "GB_Margins";
            this.GB_Margins.TabStop = false;
            // 
            // MarginBottom
            // 
            resources.ApplyResources(this.MarginBottom, "MarginBottom");
            this.MarginBottom.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.MarginBottom.Name = "MarginBottom";
            this.MarginBottom.ValueChanged += new System.EventHandler(this.Margin_ValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // MarginRight
            // 
            resources.ApplyResources(this.MarginRight, "MarginRight");
            this.MarginRight.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.MarginRight.Name = "MarginRight";
            this.MarginRight.ValueChanged += new System.EventHandler(this.Margin_ValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // MarginTop
            // 
            resources.ApplyResources(this.MarginTop, "MarginTop");
            this.MarginTop.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.MarginTop.Name = "MarginTop";
            this.MarginTop.ValueChanged += new System.EventHandler(this.Margin_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // MarginLeft
            // 
            resources.ApplyResources(this.MarginLeft, "MarginLeft");
            this.MarginLeft.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.MarginLeft.Name = "MarginLeft";
            this.MarginLeft.ValueChanged += new System.EventHandler(this.Margin_ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // GB_Paper
            // 
            this.GB_Paper.Controls.Add(this.CB_PaperSource);
            this.GB_Paper.Controls.Add(this.CB_PaperSize);
            this.GB_Paper.Controls.Add(this.label5);
            this.GB_Paper.Controls.Add(this.label6);
            resources.ApplyResources(this.GB_Paper, "GB_Paper");
            this.GB_Paper.Name = "GB_Paper";
            this.GB_Paper.TabStop = false;
            // 
            // CB_PaperSource
            // 
            resources.ApplyResources(this.CB_PaperSource, "CB_PaperSource");
            this.CB_PaperSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_PaperSource.FormattingEnabled = true;
            this.CB_PaperSource.Name = "CB_PaperSource";
            // 
            // CB_PaperSize
            // 
            resources.ApplyResources(this.CB_PaperSize, "CB_PaperSize");
            this.CB_PaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_PaperSize.FormattingEnabled = true;
            this.CB_PaperSize.Name = "CB_PaperSize";
            this.CB_PaperSize.SelectedIndexChanged += new System.EventHandler(this.CB_PaperSize_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // Preview
            // 
            resources.ApplyResources(this.Preview, "Preview");
            this.Preview.Name = "Preview";
            this.Preview.Paint += new System.Windows.Forms.PaintEventHandler(this.Preview_Paint);
            // 
            // GB_MarginLines
            // 
            this.GB_MarginLines.Controls.Add(this.CHB_LineRight);
            this.GB_MarginLines.Controls.Add(this.CHB_LineBottom);
            this.GB_MarginLines.Controls.Add(this.CHB_LineFooter);
            this.GB_MarginLines.Controls.Add(this.CHB_LineHeader);
            this.GB_MarginLines.Controls.Add(this.CHB_LineTop);
            this.GB_MarginLines.Controls.Add(this.CHB_LineLeft);
            resources.ApplyResources(this.GB_MarginLines, "GB_MarginLines");
            this.GB_MarginLines.Name = "GB_MarginLines";
            this.GB_MarginLines.TabStop = false;
            // 
            // CHB_LineRight
            // 
            resources.ApplyResources(this.CHB_LineRight, "CHB_LineRight");
            this.CHB_LineRight.Name = "CHB_LineRight";
            this.CHB_LineRight.UseVisualStyleBackColor = true;
            this.CHB_LineRight.CheckedChanged += new System.EventHandler(this.CHB_CheckedChanged);
            // 
            // CHB_LineBottom
            // 
            resources.ApplyResources(this.CHB_LineBottom, "CHB_LineBottom");
            this.CHB_LineBottom.Name = "CHB_LineBottom";
            this.CHB_LineBottom.UseVisualStyleBackColor = true;
            this.CHB_LineBottom.CheckedChanged += new System.EventHandler(this.CHB_CheckedChanged);
            // 
            // CHB_LineFooter
            // 
            resources.ApplyResources(this.CHB_LineFooter, "CHB_LineFooter");
            this.CHB_LineFooter.Name = "CHB_LineFooter";
            this.CHB_LineFooter.UseVisualStyleBackColor = true;
            this.CHB_LineFooter.CheckedChanged += new System.EventHandler(this.CHB_CheckedChanged);
            // 
            // CHB_LineHeader
            // 
            resources.ApplyResources(this.CHB_LineHeader, "CHB_LineHeader");
            this.CHB_LineHeader.Name = "CHB_LineHeader";
            this.CHB_LineHeader.UseVisualStyleBackColor = true;
            this.CHB_LineHeader.CheckedChanged += new System.EventHandler(this.CHB_CheckedChanged);
            // 
            // CHB_LineTop
            // 
            resources.ApplyResources(this.CHB_LineTop, "CHB_LineTop");
            this.CHB_LineTop.Name = "CHB_LineTop";
            this.CHB_LineTop.UseVisualStyleBackColor = true;
            this.CHB_LineTop.CheckedChanged += new System.EventHandler(this.CHB_CheckedChanged);
            // 
            // CHB_LineLeft
            // 
            resources.ApplyResources(this.CHB_LineLeft, "CHB_LineLeft");
            this.CHB_LineLeft.Name = "CHB_LineLeft";
            this.CHB_LineLeft.UseVisualStyleBackColor = true;
            this.CHB_LineLeft.CheckedChanged += new System.EventHandler(this.CHB_CheckedChanged);
            // 
            // BTN_OK
            // 
            this.BTN_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.BTN_OK, "BTN_OK");
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.UseVisualStyleBackColor = true;
            // 
            // BTN_Cancel
            // 
            this.BTN_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.BTN_Cancel, "BTN_Cancel");
            this.BTN_Cancel.Name = "BTN_Cancel";
            this.BTN_Cancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.CB_Printer);
            this.groupBox1.Controls.Add(this.label8);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // CB_Printer
            // 
            resources.ApplyResources(this.CB_Printer, "CB_Printer");
            this.CB_Printer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Printer.FormattingEnabled = true;
            this.CB_Printer.Name = "CB_Printer";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.GB_Margins);
            this.panel1.Controls.Add(this.GB_Orientation);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // TPageSetupDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GB_MarginLines);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.GB_Paper);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.BTN_Cancel);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.Preview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TPageSetupDialog";
            this.GB_Orientation.ResumeLayout(false);
            this.GB_Orientation.PerformLayout();
            this.GB_Margins.ResumeLayout(false);
            this.GB_Margins.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MarginBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MarginRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MarginTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MarginLeft)).EndInit();
            this.GB_Paper.ResumeLayout(false);
            this.GB_Paper.PerformLayout();
            this.GB_MarginLines.ResumeLayout(false);
            this.GB_MarginLines.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox GB_Orientation;
        private System.Windows.Forms.GroupBox GB_Margins;
        private System.Windows.Forms.GroupBox GB_Paper;
        private System.Windows.Forms.RadioButton RB_Portrait;
        private System.Windows.Forms.RadioButton RB_Landscape;
        /// <summary>
        /// Holds millimetres, capped at 999999 by InitializeComponent; the dialog converts to
        /// hundredths of an inch.
        /// </summary>
        private System.Windows.Forms.NumericUpDown MarginBottom;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown MarginRight;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown MarginTop;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown MarginLeft;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox CB_PaperSource;
        private System.Windows.Forms.ComboBox CB_PaperSize;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Drawing surface for DrawPreview.
        /// </summary>
        private System.Windows.Forms.Panel Preview;
        private System.Windows.Forms.GroupBox GB_MarginLines;
        private System.Windows.Forms.CheckBox CHB_LineRight;
        private System.Windows.Forms.CheckBox CHB_LineBottom;
        private System.Windows.Forms.CheckBox CHB_LineFooter;
        private System.Windows.Forms.CheckBox CHB_LineHeader;
        private System.Windows.Forms.CheckBox CHB_LineTop;
        private System.Windows.Forms.CheckBox CHB_LineLeft;
        /// <summary>
        /// Its OK result is what makes MyShow write the changes back.
        /// </summary>
        private System.Windows.Forms.Button BTN_OK;
        private System.Windows.Forms.Button BTN_Cancel;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Bound to the installed printer names in the constructor.
        /// </summary>
        private System.Windows.Forms.ComboBox CB_Printer;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel1;
    }
}
