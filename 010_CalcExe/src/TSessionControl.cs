/*
 * A WinForms panel that shows live statistics for one TSession: local and remote endpoints,
 * elapsed connection time, queued tasks, data cache sizes and, when tracing is on, input, output
 * and error counts. The constructor takes the session and sets up fixed values, and RefreshValues
 * re-reads the session's collections each time the owner calls it. Buttons open viewer windows
 * over the session's logs and data cache.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalcExe
{
    public class TSessionControl : UserControl
    {
        internal TSession Session;

        /// <summary>
        /// Taken when the control is built, so the time shown is measured from control creation.
        /// </summary>
        private DateTime StartTime;

        private System.ComponentModel.IContainer components = null;
        private Label L_LocalEndPoint;
        private Label L_RemoteEndPoint;
        private Label L_InputLines;
        private Label L_OutputLines;
        private Button BTN_ViewInput;
        private Label L_ConnectionTime;
        private Button BTN_ViewOutput;
        private Label L_RemainingTasks;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label1;
        private Label L_OutputLinesT;
        private Label L_InputLinesT;
        private Label label7;
        private Label label8;
        private Button BTN_ViewDataCache;
        private Label L_Members;
        private Label L_LibItems;
        private Label L_ErrorsT;
        private Button BTN_ViewErrors;
        private Label L_Errors;

        //==============================================================================================
        internal TSessionControl(TSession _Session)
        {
            InitializeComponent();
            Session = _Session;
            StartTime = DateTime.Now;
            // Endpoints are read only here and never refreshed afterwards.
            L_LocalEndPoint.Text = Session.Socket.LocalEndPoint.ToString();
            L_RemoteEndPoint.Text = Session.Socket.RemoteEndPoint.ToString();

            // The trace-related labels and buttons are greyed out when the matching Program flag
            // is off; RefreshValues then leaves their text untouched as well.
            L_InputLines.Enabled = L_InputLinesT.Enabled = L_OutputLines.Enabled = L_OutputLinesT.Enabled = BTN_ViewInput.Enabled = BTN_ViewOutput.Enabled = Program.TraceIO;
            L_Errors.Enabled = L_ErrorsT.Enabled = BTN_ViewErrors.Enabled = Program.TraceErrors;
        }
        //==============================================================================================
        internal void RefreshValues()
        {
            // Counts are re-read on each call from the session's lists, so the labels show totals
            // so far, not deltas.
            if (Program.TraceIO)
            {
                L_InputLines.Text = Session.Input.Count.ToString();
                L_OutputLines.Text = Session.Output.Count.ToString();
            }

            if (Program.TraceErrors)
                L_Errors.Text = Session.Errors.Count.ToString();

            // The escaped colons give e.g. 1 h 5 min 7 s as "01:05:07"; hh shows only the hours
            // part, so a 25-hour connection shows "01:00:00".
            L_ConnectionTime.Text = (DateTime.Now - StartTime).ToString(@"hh\:mm\:ss");

            L_RemainingTasks.Text = Session.Tasks.Count.ToString();
            // DataCache can be null, in which case both cache counters show "0".
            L_Members.Text = Session.DataCache != null ? Session.DataCache.Members.Count.ToString() : "0";
            L_LibItems.Text = Session.DataCache != null ? Session.DataCache.LibraryItems.Count.ToString() : "0";
        }
        //==============================================================================================
        private void BTN_ViewInput_Click(object sender, EventArgs e)
        {
            // Each click opens a new non-modal viewer over the same list, so several can be open
            // at once.
            new TLogViewer(Session.Input, "Input messages:").Show();
        }
        //==============================================================================================
        private void BTN_ViewOutput_Click(object sender, EventArgs e)
        {
            new TLogViewer(Session.Output, "Output messages:").Show();
        }
        //==============================================================================================
        private void BTN_ViewErrors_Click(object sender, EventArgs e)
        {
            new TLogViewer(Session.Errors, "Warnings and errors:").Show();
        }
        //==============================================================================================
        private void BTN_ViewDataCache_Click(object sender, EventArgs e)
        {
            new TDataCacheViewer().MyShow(Session.DataCache);
        }
        //==============================================================================================
        protected override void Dispose(bool disposing)
        {
            // Only designer components are released here; the session and its socket are not
            // disposed by this control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Sizes, positions and texts come from the control's resource file through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSessionControl));
            this.L_LocalEndPoint = new System.Windows.Forms.Label();
            this.L_RemoteEndPoint = new System.Windows.Forms.Label();
            this.L_InputLines = new System.Windows.Forms.Label();
            this.L_OutputLines = new System.Windows.Forms.Label();
            this.L_ConnectionTime = new System.Windows.Forms.Label();
            this.BTN_ViewInput = new System.Windows.Forms.Button();
            this.BTN_ViewOutput = new System.Windows.Forms.Button();
            this.L_RemainingTasks = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.L_OutputLinesT = new System.Windows.Forms.Label();
            this.L_InputLinesT = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.BTN_ViewDataCache = new System.Windows.Forms.Button();
            this.L_Members = new System.Windows.Forms.Label();
            this.L_LibItems = new System.Windows.Forms.Label();
            this.L_ErrorsT = new System.Windows.Forms.Label();
            this.BTN_ViewErrors = new System.Windows.Forms.Button();
            this.L_Errors = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // L_LocalEndPoint
            // 
            resources.ApplyResources(this.L_LocalEndPoint, "L_LocalEndPoint");
            this.L_LocalEndPoint.Name = "L_LocalEndPoint";
            // 
            // L_RemoteEndPoint
            // 
            resources.ApplyResources(this.L_RemoteEndPoint, "L_RemoteEndPoint");
            this.L_RemoteEndPoint.Name = "L_RemoteEndPoint";
            // 
            // L_InputLines
            // 
            resources.ApplyResources(this.L_InputLines, "L_InputLines");
            this.L_InputLines.Name = "L_InputLines";
            // 
            // L_OutputLines
            // 
            resources.ApplyResources(this.L_OutputLines, "L_OutputLines");
            this.L_OutputLines.Name = "L_OutputLines";
            // 
            // L_ConnectionTime
            // 
            resources.ApplyResources(this.L_ConnectionTime, "L_ConnectionTime");
            this.L_ConnectionTime.Name = "L_ConnectionTime";
            // 
            // BTN_ViewInput
            // 
            this.BTN_ViewInput.BackColor = System.Drawing.Color.White;
            this.BTN_ViewInput.BackgroundImage = global::CalcExe.Properties.Resources.View;
            resources.ApplyResources(this.BTN_ViewInput, "BTN_ViewInput");
            this.BTN_ViewInput.Name = "BTN_ViewInput";
            this.BTN_ViewInput.UseVisualStyleBackColor = false;
            this.BTN_ViewInput.Click += new System.EventHandler(this.BTN_ViewInput_Click);
            // 
            // BTN_ViewOutput
            // 
            this.BTN_ViewOutput.BackColor = System.Drawing.Color.White;
            this.BTN_ViewOutput.BackgroundImage = global::CalcExe.Properties.Resources.View;
            resources.ApplyResources(this.BTN_ViewOutput, "BTN_ViewOutput");
            this.BTN_ViewOutput.Name = "BTN_ViewOutput";
            this.BTN_ViewOutput.UseVisualStyleBackColor = false;
            this.BTN_ViewOutput.Click += new System.EventHandler(this.BTN_ViewOutput_Click);
            // 
            // L_RemainingTasks
            // 
            resources.ApplyResources(this.L_RemainingTasks, "L_RemainingTasks");
            this.L_RemainingTasks.Name = "L_RemainingTasks";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // L_OutputLinesT
            // 
            resources.ApplyResources(this.L_OutputLinesT, "L_OutputLinesT");
            this.L_OutputLinesT.Name = "L_OutputLinesT";
            // 
            // L_InputLinesT
            // 
            resources.ApplyResources(this.L_InputLinesT, "L_InputLinesT");
            this.L_InputLinesT.Name = "L_InputLinesT";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // BTN_ViewDataCache
            // 
            this.BTN_ViewDataCache.BackColor = System.Drawing.Color.White;
            this.BTN_ViewDataCache.BackgroundImage = global::CalcExe.Properties.Resources.View;
            resources.ApplyResources(this.BTN_ViewDataCache, "BTN_ViewDataCache");
            this.BTN_ViewDataCache.Name = "BTN_ViewDataCache";
            this.BTN_ViewDataCache.UseVisualStyleBackColor = false;
            this.BTN_ViewDataCache.Click += new System.EventHandler(this.BTN_ViewDataCache_Click);
            // 
            // L_Members
            // 
            resources.ApplyResources(this.L_Members, "L_Members");
            this.L_Members.Name = "L_Members";
            // 
            // L_LibItems
            // 
            resources.ApplyResources(this.L_LibItems, "L_LibItems");
            this.L_LibItems.Name = "L_LibItems";
            // 
            // L_ErrorsT
            // 
            resources.ApplyResources(this.L_ErrorsT, "L_ErrorsT");
            this.L_ErrorsT.Name = "L_ErrorsT";
            // 
            // BTN_ViewErrors
            // 
            this.BTN_ViewErrors.BackColor = System.Drawing.Color.White;
            this.BTN_ViewErrors.BackgroundImage = global::CalcExe.Properties.Resources.View;
            resources.ApplyResources(this.BTN_ViewErrors, "BTN_ViewErrors");
            this.BTN_ViewErrors.Name = "BTN_ViewErrors";
            this.BTN_ViewErrors.UseVisualStyleBackColor = false;
            this.BTN_ViewErrors.Click += new System.EventHandler(this.BTN_ViewErrors_Click);
            // 
            // L_Errors
            // 
            resources.ApplyResources(this.L_Errors, "L_Errors");
            this.L_Errors.Name = "L_Errors";
            // 
            // TSessionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.L_ErrorsT);
            this.Controls.Add(this.BTN_ViewErrors);
            this.Controls.Add(this.L_Errors);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.BTN_ViewDataCache);
            this.Controls.Add(this.L_Members);
            this.Controls.Add(this.L_LibItems);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.L_OutputLinesT);
            this.Controls.Add(this.L_InputLinesT);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.L_RemainingTasks);
            this.Controls.Add(this.BTN_ViewOutput);
            this.Controls.Add(this.L_ConnectionTime);
            this.Controls.Add(this.BTN_ViewInput);
            this.Controls.Add(this.L_OutputLines);
            this.Controls.Add(this.L_InputLines);
            this.Controls.Add(this.L_RemoteEndPoint);
            this.Controls.Add(this.L_LocalEndPoint);
            this.Name = "TSessionControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
