/*
 * Runs a calculation inside the graph window: on Shown it sets the title, passes no_dlg to the
 * main window and starts a LibWorker with this form and its progress bar. The module's events
 * arrive through the ILibCalculation handlers. Most of them only copy the event into the main
 * window's list box when there is a main window; the label, progress and point handlers also
 * update this form. Points go through AddPoint into graf_new, its grid and the graph. The Stop
 * button only sets is_stop_requested, which the next state query reads and clears. The Tcp
 * handlers skip the form and pass each event to the static LibParCommunication link.
 */
using System;
using System.Windows.Forms;
using Solver.JSON;

namespace Solver
{
    /// <summary>
    /// Window of a running calculation: it starts the native module on a worker (LibWorker), shows
    /// its texts, progress and the iterations of the nonlinear graph, and passes every event to the
    /// main window, if there is one. Under the calculation manager the events go over TCP instead
    /// (ITcpLibCalculation).
    /// Stop (Esc) asks at the module's next state query whether to end the calculation or only the
    /// increment; Pause and Table hold the calculation at its next event.
    /// </summary>
    public class LibFormPageCalcNonlinearX : LibFormNonlinearGraph, ILibCalculation, ITcpLibCalculation
    {
        /// <summary>
        /// May be null; every handler reaches it through ?. and so works without a main window.
        /// </summary>
        protected readonly ILibFormMain form_main;
        protected readonly ProgressBar progressBar1 = new ProgressBar { Dock = DockStyle.Top };
        protected readonly Label labelInfo = new Label { Dock = DockStyle.Top, Height = 36 };
        /// <summary>
        /// Set by Stop or Esc; read and cleared by GetStateCalculation, so nothing stops before the
        /// module's next query.
        /// </summary>
        private bool is_stop_requested;
        /// <summary>
        /// Count of finished steps; a point carries step + 1.
        /// </summary>
        private int step;

        public LibFormPageCalcNonlinearX(ILibFormMain p_form_main)
        {
            form_main = p_form_main;
            FlowLayoutPanel panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            Button buttonStop = AddButton(panelButtons, "Stop", (s, e) => is_stop_requested = true);
            // Pause and Table write the shared actual_state directly instead of going through a
            // flag.
            AddButton(panelButtons, "Pause", (s, e) => LibGlob.calculation_data.actual_state = LibCalcState.Pause);
            AddButton(panelButtons, "Table", (s, e) => LibGlob.calculation_data.actual_state = LibCalcState.ShowDataTableNonlinear);
            // Esc clicks Stop.
            CancelButton = buttonStop;
            // Added after the base form's controls, these are docked before them, so the progress
            // bar is topmost with the label under it, and the buttons sit below the grid.
            Controls.Add(labelInfo);
            Controls.Add(progressBar1);
            Controls.Add(panelButtons);
            // The worker starts on Shown rather than in the constructor, so the window and its
            // handle already exist.
            Shown += LibFormPageCalcNonlinearX_Shown;
        }

        private static Button AddButton(FlowLayoutPanel panel, string text, EventHandler click)
        {
            Button button = new Button { Text = text };
            button.Click += click;
            panel.Controls.Add(button);
            return button;
        }

        private void LibFormPageCalcNonlinearX_Shown(object sender, EventArgs e)
        {
            Text = LibGlob.calculation_data.fortran_modul.NameSolverDlg;
            form_main?.iSetNoSendData(LibGlob.data_ee.no_dlg);
            new LibWorker().Run(this, progressBar1);
        }

        /// <summary>
        /// One iteration of the nonlinear graph: the absolute value in the graph unit and the load in
        /// per cent. Steps are numbered from 1 and the next one begins after a point with Status 1.
        /// </summary>
        private void AddPoint(long incr, long iter, int par, int node, double value, double percent_force, int status)
        {
            LibGraf graf = LibGlob.graf_new;
            // Only the u parameter uses the U multiplier and unit; every other parameter uses the
            // FI ones.
            bool is_u = LibMyConvert.GetEParameter(par) == eParameter.u;
            LibGrafPar graf_par = new LibGrafPar();
            graf_par.incr = incr;
            graf_par.iter = iter;
            graf_par.par = par;
            graf_par.node = node;
            // The value is cast to float before Abs and the multiplier, e.g. -0.0025 with a
            // multiplier of 1000 gives 2.5.
            graf_par.value = Math.Abs((float)value) * (is_u ? graf.GRAPH_UNIT_U_MULTIPLIER : graf.GRAPH_UNIT_FI_MULTIPLIER);
            graf_par.unit = is_u ? graf.GRAPH_UNIT_U_NAME : graf.GRAPH_UNIT_FI_NAME;
            // percent_force comes as a fraction: 0.75 shows as 75, and only 1.0 or more counts as
            // full load.
            graf_par.percent_force = percent_force * 100.0;
            graf_par.is_full_load = percent_force >= 1.0;
            // With step at 0, points get step 1; a point with status 1 still gets 1, then step
            // becomes 1, so the next point gets 2.
            graf_par.step = step + 1;
            if (status == 1)
                step++;
            LibGlob.INCR = incr;
            graf.manager_data.Add(graf_par);
            // count_all - 1 is read right after Add, so it addresses the row of the point just
            // added.
            graf_par.SetData(dataGridView1, graf.manager_data.count_all - 1, graf.GRAPH_UNIT_U_NAME, graf.GRAPH_UNIT_FI_NAME);
            pictureBoxGraf.Invalidate();
        }

        #region ILibCalculation

        public void LightButton(LibEventSolverApiArgs e) { form_main?.ToListBox(e); }
        /// <summary>
        /// The label shows only the latest text; each event still goes to the main window's list.
        /// </summary>
        public void SetText(LibEventSolverApiArgs e) { labelInfo.Text = e.Message1; form_main?.ToListBox(e); }
        public void SetInfoLine(LibEventSolverApiArgs e) { labelInfo.Text = e.Message1 + " " + e.Message2; form_main?.ToListBox(e); }
        public void Konec(LibEventSolverApiArgs e) { form_main?.ToListBox(e); }
        public void Konec2(LibEventSolverApiArgs e) { form_main?.ToListBox(e); }
        public void Konec3(LibEventSolverApiArgs e) { form_main?.ToListBox(e); }
        public void ShowErrWarn(LibEventSolverApiArgs e) { form_main?.ToListBox(e); }
        public void ShowDimErr(LibEventSolverApiArgs e) { form_main?.ToListBox(e); }
        public void ShowErrorYesNo(LibEventSolverApiArgs e) { form_main?.ToListBox(e); }
        public void ShowMsg(LibEventSolverApiArgs e) { form_main?.ToListBox(e); }
        public void Dotaz(LibEventSolverApiArgs e) { form_main?.ToListBox(e); }
        /// <summary>
        /// Short2 is the value handed to the progress bar.
        /// </summary>
        public void SetProgress1(LibEventSolverApiArgs e) { LibGlob.SetProgressBarValue(progressBar1, e.Short2); form_main?.ToListBox(e); }

        /// <summary>
        /// The module asks between iterations whether to go on; after Stop the user answers here:
        /// Yes ends the calculation, the increment button ends only the increment.
        /// </summary>
        public void GetStateCalculation(LibEventSolverApiArgs e)
        {
            // Every query is logged; without a pending Stop, dialog_state is left untouched.
            form_main?.ToListBox(e);
            if (!is_stop_requested)
                return;
            // Cleared before the dialog, so one press of Stop gives exactly one question.
            is_stop_requested = false;
            using (LibFormPreruseniIteracnihoVypoctu dialog = new LibFormPreruseniIteracnihoVypoctu())
            {
                // Any other answer leaves dialog_state as it was.
                switch (dialog.ShowDialog(this))
                {
                    case DialogResult.Yes:
                        LibGlob.calculation_data.dialog_state = LibDialogState.Canceled;
                        break;
                    case DialogResult.Retry:
                        LibGlob.calculation_data.dialog_state = LibDialogState.CompleteIteration;
                        break;
                }
            }
        }

        public void ShowDynInfo(LibEventSolverApiArgs e) { form_main?.ToListBox(e); }
        public void GetText(LibEventSolverApiArgs e) { form_main?.ToListBox(e); }
        public void GetName(LibEventSolverApiArgs e) { form_main?.ToListBox(e); }
        /// <summary>
        /// The first variant fixes the parameter to u, Graf2 takes it from MessageId, and Graf2long
        /// also takes increment and iteration from Long1 and Long2.
        /// </summary>
        public void AddPointToGraf(LibEventSolverApiArgs e) { AddPoint(e.Short1, e.Short2, (int)eVector_u_fi.u, e.Short3, e.Value, e.PercentForce, e.Status); form_main?.ToListBox(e); }
        public void AddPointToGraf2(LibEventSolverApiArgs e) { AddPoint(e.Short1, e.Short2, e.MessageId, e.Short3, e.Value, e.PercentForce, e.Status); form_main?.ToListBox(e); }
        public void AddPointToGraf2long(LibEventSolverApiArgs e) { AddPoint(e.Long1, e.Long2, e.MessageId, e.Short3, e.Value, e.PercentForce, e.Status); form_main?.ToListBox(e); }
        public void NewLogBatData(LibEventSolverApiArgs e) { form_main?.ToListBox(e); }
        public void LogBatLine(LibEventSolverApiArgs e) { form_main?.ToListBox(e); }
        public void SetNumberToText(LibEventSolverApiArgs e) { form_main?.ToListBox(e); }
        public void Trace(LibEventSolverApiArgs e) { form_main?.ToListBox(e); }
        public void WriteTextToLOG(LibEventSolverApiArgs e) { form_main?.ToListBox(e); }
        public void SetKill(LibEventSolverApiArgs e) { form_main?.ToListBox(e); }
        public void SetCursorDefault() { Cursor = Cursors.Default; }

        #endregion

        #region ITcpLibCalculation

        public void TcpLightButton(LibEventSolverApiArgs e) { LibParCommunication.StreamLocLightButton(e); }
        public void TcpKonec3(LibEventSolverApiArgs e) { LibParCommunication.StreamLocKonec3(e); }
        public void TcpShowDimErr(LibEventSolverApiArgs e) { LibParCommunication.StreamLocSendMessage(e); }
        public void TcpSetProgress1(LibEventSolverApiArgs e) { LibParCommunication.StreamLocSetProgress1(e); }
        /// <summary>
        /// StreamLocGetStateCalculation waits for the manager's reply, and Canceled there sets
        /// dialog_state; the Stop flag of this window plays no part.
        /// </summary>
        public void TcpGetStateCalculation(LibEventSolverApiArgs e) { LibParCommunication.StreamLocGetStateCalculation(e); }
        public void TcpSoilinIteration(LibEventSolverApiArgs e) { LibParCommunication.StreamLocSoilinIteration(e.Short1); }
        public void TcpAddPointToGraf(LibEventSolverApiArgs e) { LibParCommunication.StreamLocAddPointToGraf(e); }
        public void TcpAddPointToGraf2(LibEventSolverApiArgs e) { LibParCommunication.StreamLocAddPointToGraf2(e); }
        public void TcpAddPointToGraf2long(LibEventSolverApiArgs e) { LibParCommunication.StreamLocAddPointToGraf2long(e); }
        public void TcpNewLogBatData(LibEventSolverApiArgs e) { LibParCommunication.StreamLocNewLogBatData(e); }
        /// <summary>
        /// Events without a message type of their own all go as send_message.
        /// </summary>
        public void TcpLogBatLine(LibEventSolverApiArgs e) { LibParCommunication.StreamLocSendMessage(e); }
        public void TcpTrace(LibEventSolverApiArgs e) { LibParCommunication.StreamLocSendMessage(e); }
        public void TcpWriteTextToLOG(LibEventSolverApiArgs e) { LibParCommunication.StreamLocSendMessage(e); }
        public void TcpSetKill(LibEventSolverApiArgs e) { LibParCommunication.StreamLocSendMessage(e); }
        /// <summary>
        /// Sends the error and then blocks until the manager answers.
        /// </summary>
        public void Tcp_SM_Error(LibEventSolverApiArgs e) { LibParCommunication.SM_StreamLocError(e); }

        #endregion
    }
}
