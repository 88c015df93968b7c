/*
 * Runs one LibCalculation on a BackgroundWorker so the form stays responsive. Run stores the form
 * and progress bar, hides the form for the MANAGER caller, attaches the handlers and starts the
 * worker. DoWork initializes the shared calculation data and calls START. Exceptions coming from
 * the native module are logged and marked in LibGlob.calculation_data, and the result is then 0.
 * When the worker finishes, the form is closed in every case.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Solver
{
    public class LibWorker
    {
        public BackgroundWorker background_worker { get; set; }
        public LibCalculation calculation { get; set; }
        public Form form { get; set; }
        public ProgressBar p { get; set; }

        /// <summary>
        /// LibGlob.Init runs when the worker object is created, before Run is called.
        /// </summary>
        public LibWorker()
        {
            LibGlob.Init();
        }

        public void Run(Form p_form, ProgressBar p_p)
        {
            this.form = p_form;
            if (LibGlob.Arguments.caller == eCaller.MANAGER)
            {
                this.form.Visible = false;
            }
            this.p = p_p;
            background_worker = new BackgroundWorker();
            background_worker.WorkerReportsProgress = true;
            background_worker.WorkerSupportsCancellation = true;
            // The handlers must be attached before RunWorkerAsync, or the worker would start
            // without DoWork.
            InitializeBackgroundWorker();
            background_worker.RunWorkerAsync("Spouštíme pracovní vlákno!");
        }
        private void InitializeBackgroundWorker()
        {
            background_worker.DoWork += new DoWorkEventHandler(background_worker_DoWork);
            background_worker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(background_worker_RunWorkerCompleted);
            background_worker.ProgressChanged +=
                new ProgressChangedEventHandler(background_worker_ProgressChanged);
        }
        /// <summary>
        /// Writes the three lines one after another to the job's LOG_ERR file; a failure while
        /// logging is swallowed so that the original exception handling goes on.
        /// </summary>
        private void WriteExceptionMessageToLog(string ExceptionName, string NameFortranDll, Exception ex)
        {
            try
            {
                this.calculation.status.WriteTextToLOG(ExceptionName);
                this.calculation.status.WriteTextToLOG(NameFortranDll);
                this.calculation.status.WriteTextToLOG(ex.Message);
            }
            catch
            {
            }
        }
        private void background_worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Shared calculation data is initialized with the form before the calculation object
            // exists, so START sees it ready.
            LibGlob.calculation_data.Init(this.form);

            calculation = new LibCalculation();
            try
            {
                calculation.START(background_worker);
                e.Result = 1;
            }
            catch (RuntimeWrappedException rw_ex)
            {
                LibGlob.calculation_data.IsException = true;
                this.WriteExceptionMessageToLog("RuntimeWrappedException", LibGlob.calculation_data.fortran_modul.NameFortranDll, rw_ex);
                LibGlob.calculation_data.actual_state = LibCalcState.Exception;
                e.Result = 0;
            }
            catch (AccessViolationException a_ex)
            {
                LibGlob.calculation_data.IsException = true;
                this.WriteExceptionMessageToLog("AccessViolationException", LibGlob.calculation_data.fortran_modul.NameFortranDll, a_ex);
                LibGlob.calculation_data.actual_state = LibCalcState.Exception;
                e.Result = 0;
            }
            catch (ApplicationException ae_ex)
            {
                // An ApplicationException (for example the DATA_EVENT alignment check) is logged
                // under Solver.Exe, shown and rethrown; BackgroundWorker then passes it to the
                // completed handler in e.Error instead of setting a result.
                this.WriteExceptionMessageToLog("ApplicationException", "Solver.Exe", ae_ex);
                LibGlob.MessageBoxShowException("Solver.Exe", ae_ex);
                throw ae_ex;
            }
            catch (Exception ex)
            {
                LibGlob.calculation_data.IsException = true;
                this.WriteExceptionMessageToLog("Exception", LibGlob.calculation_data.fortran_modul.NameFortranDll, ex);

                LibGlob.calculation_data.actual_state = LibCalcState.Exception;
                e.Result = 0;
            }
        }
        // This event handler deals with the results of the background operation.
        private void background_worker_RunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            try
            {
                form.Close();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Progress reports raised through the worker have no effect here.
        /// </summary>
        private void background_worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
    }
}
