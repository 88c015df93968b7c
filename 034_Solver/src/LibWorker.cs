/*
 * Runs a LibCalculation on a BackgroundWorker thread and closes the supplied form when it
 * finishes. The constructor initializes the shared LibGlob state. Run stores the form and progress
 * bar, wires the worker's events and starts it. The work handler initializes the shared
 * calculation data, creates the calculation and calls START. Most exceptions are logged, mark the
 * shared state as Exception and set the result to 0, while an ApplicationException is shown and
 * rethrown. Completion closes the form either way.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;

namespace Solver
{
    public class LibWorker
    {
        public BackgroundWorker background_worker { get; set; }
        public LibCalculation calculation { get; set; }
        public Form form { get; set; }
        public ProgressBar p { get; set; }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public LibWorker()
        {
            LibGlob.Init();
        }

        /// <summary>
        /// Metoda spousti vypocet.
        /// </summary>
        public void Run(Form p_form, ProgressBar p_p)
        {
            form = p_form;
            p = p_p;
            
            // Each Run creates a new worker with its own handlers, with progress reporting and
            // cancellation enabled.
            background_worker = new BackgroundWorker();
            background_worker.WorkerReportsProgress = true;
            background_worker.WorkerSupportsCancellation = true;
            InitializeBackgroundWorker();
            // The string reaches DoWork as e.Argument; the handler does not read it.
            background_worker.RunWorkerAsync("Spouštíme pracovní vlákno!");
        }

        /// <summary>
        /// Metoda inicializuje pracovni thread.
        /// </summary>
        private void InitializeBackgroundWorker()
        {
            // Handlers are attached before RunWorkerAsync so the first DoWork already has them.
            background_worker.DoWork += new DoWorkEventHandler(background_worker_DoWork);
            background_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_worker_RunWorkerCompleted);
            background_worker.ProgressChanged += new ProgressChangedEventHandler(background_worker_ProgressChanged);
        }

        /// <summary>
        /// Metoda uchovava Exception, kvuli zpetnemu volani FORTRANU, ktery vse prekryje puvodni chybove hlasky!
        /// </summary>
        void WriteExceptionMessageToLog(string ExceptionName, string NameFortranDll, Exception ex)
        {
            // Each write is attempted in order; any failure here is swallowed so logging cannot
            // change how the original exception is handled.
            try
            {
                calculation.status.WriteTextToLOG(ExceptionName);
                calculation.status.WriteTextToLOG(NameFortranDll);
                calculation.status.WriteTextToLOG(ex.Message);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Metoda pracovniho threadu.
        /// </summary>
        void background_worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Init and the constructor run outside the try, so their failures are not logged here
            // and surface through the completed event's Error.
            LibGlob.calculation_data.Init(form);
            
            calculation = new LibCalculation();

            try
            {
                calculation.START(this.background_worker);
                // Result 1 marks a normal finish; the exception paths below set 0.
                e.Result = 1;
            }
            catch (RuntimeWrappedException ex1)
            {
                // RuntimeWrappedException wraps a thrown object that is not an Exception. This
                // path and the AccessViolationException path record the DLL name from the shared
                // data, set the flag and state, and swallow the exception.
                LibGlob.calculation_data.IsException = true;
                WriteExceptionMessageToLog("RuntimeWrappedException", LibGlob.calculation_data.fortran_modul.NameFortranDll, ex1);
                LibGlob.calculation_data.actual_state = LibCalcState.Exception;
                e.Result = 0;
            }
            catch (AccessViolationException ex2)
            {
                LibGlob.calculation_data.IsException = true;
                WriteExceptionMessageToLog("AccessViolationException", LibGlob.calculation_data.fortran_modul.NameFortranDll, ex2);
                LibGlob.calculation_data.actual_state = LibCalcState.Exception;
                e.Result = 0;
            }
            catch (ApplicationException ex3)
            {
                // Unlike the other paths, this one leaves IsException and actual_state unchanged.
                // The rethrown exception reaches RunWorkerCompleted through its Error property.
                WriteExceptionMessageToLog("ApplicationException", "Solver.Exe", ex3);
                LibGlob.MessageBoxShowException("Solver.Exe", ex3);
                throw ex3;
            }
            catch (Exception ex4)
            {
                LibGlob.calculation_data.IsException = true;
                WriteExceptionMessageToLog("Exception", LibGlob.calculation_data.fortran_modul.NameFortranDll, ex4);
                LibGlob.calculation_data.actual_state = LibCalcState.Exception;
                e.Result = 0;
            }
        }

        /// <summary>
        /// Metoda pracovniho threadu.
        /// </summary>
        void background_worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Closing is attempted whatever the outcome; any error from Close is ignored.
                form.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Metoda pracovniho threadu.
        /// </summary>
        void background_worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
    }
}
