/*
 * Runs the native solver for one calculation and serves as its event bridge. START frees any
 * loaded library, writes an aborted status up front, then calls the 32- or 64-bit export
 * CallFunctionFromDLL with a callback. The native code calls MyDelegatePageCalc for each event.
 * That callback raises UdalostPriselPaket, whose handler EventSolverApi hands the work to the UI
 * thread, where SolverApiEvent updates the form, shows dialogs and writes status. Results flow
 * back into the native DATA_EVENT, along with a Cancel code that comes from the shared
 * actual_state and dialog_state in LibGlob.calculation_data. Ending events call HardSolverExit,
 * which throws ApplicationException("SolverExit"); START catches it and frees the library.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace Solver
{

  /// <summary>
  /// Class pro spusteni solveru.
  /// </summary>
  public class LibCalculation
  {
    /// <summary>
    /// Set by START; eSetProgress1 reports progress through it, so events must not arrive before
    /// START runs.
    /// </summary>
    public BackgroundWorker bw;        

    /// <summary>
    /// Funkce pro spusteni vnitrniho vypoctu RFEM
    /// </summary>    
    [DllImport("For.dll", EntryPoint = "CallFunctionFromDLL", CallingConvention = CallingConvention.Cdecl)]
    public static extern Int32 CallFunctionFromDLL(DelegatePageCalcStruct delegatePageCalc,
                                                              string dll, string funkce, string projekt, string pracovni_adresar, string par_lang,
                                                             Int64 hwnd_rfem, Int32 typ_dialogu, Int16 rfem_isNelin, Int32 rfem_Incr, Int32 rfem_NComb, Int32 rfem_NCase, Int32 NoDlg, Int32 rfem_iComb);

    /// <summary>
    /// 64-bit twin of the import above, chosen by LibGlob.calculation_data.platform.
    /// </summary>
    [DllImport("For64.dll", EntryPoint = "CallFunctionFromDLL", CallingConvention = CallingConvention.Cdecl)]
    public static extern Int32 CallFunctionFromDLL64(DelegatePageCalcStruct delegatePageCalc,
                                                            string dll, string funkce, string projekt, string pracovni_adresar, string par_lang,
                                                            Int64 hwnd_rfem, Int32 typ_dialogu, Int16 rfem_isNelin, Int32 rfem_Incr, Int32 rfem_NComb, Int32 rfem_NCase, Int32 NoDlg, Int32 rfem_iComb);

    /// <summary>
    /// Funkce uvolni knihovnu DLL
    /// </summary>
    [DllImport("For.dll", EntryPoint = "FreeLibraryDLL", CallingConvention = CallingConvention.Cdecl)]
    public static extern Int32 FreeLibraryDLL();


    /// <summary>
    /// 64-bit twin of FreeLibraryDLL.
    /// </summary>
    [DllImport("For64.dll", EntryPoint = "FreeLibraryDLL", CallingConvention = CallingConvention.Cdecl)]
    public static extern Int32 FreeLibraryDLL64();
   

    public bool IsCancel             { get; set; }      // nastavena zrusena akce
    /// <summary>
    /// Holding the delegate in a property keeps it reachable while native code may still call it
    /// through the pointer it was given.
    /// </summary>
    DelegatePageCalcStruct delegatePageCalc { get; set; }
   

    private LibFileLOG file_log { get; set; }
    private LibFileLOG_ERR file_log_err { get; set; }   
  

    private LibNumberToText number_to_text { get; set; }
    public LibStatus status { get; set; }


    /// <summary>
    /// Native code calls this with a DATA_EVENT by reference, so the Cancel and Status values
    /// written here are what the solver reads back.
    /// </summary>
    public delegate void DelegatePageCalcStruct(ref DATA_EVENT data);
    public delegate void PriselPaketEventHandler(object sender, LibEventSolverApiArgs e); // definice typu udalosti    
    public event PriselPaketEventHandler UdalostPriselPaket;     // Definice udalosti


    /// <summary>
    /// Globalni promenna.
    /// Aktivni formular pretypovany na ILibCalculation.
    /// </summary>    
    public ILibCalculation i_form_solver { get; set; }

    /// <summary>
    /// 126 is the Windows system error code for a module that cannot be found; START tests the
    /// native return value against it.
    /// </summary>
    public enum eERROR : int
    {
      ERROR_SUCCESS = 0,
      ERROR_MOD_NOT_FOUND = 126,
    }
    /// <summary>
    /// Konstruktor nastavi poziadavky na vypocet
    /// </summary>
    public LibCalculation()
    {     
      IsCancel = false;
      // Cast through object, so a form that does not implement ILibCalculation fails here with an
      // invalid cast.
      i_form_solver = (ILibCalculation)(object)LibGlob.calculation_data.form_active;      
      

      // Every helper is tied to the working directory, project name and language of the current
      // EE$ data, so that data must be loaded before construction.
      number_to_text = new LibNumberToText(LibGlob.calculation_data.data_ee.work_dir, LibGlob.calculation_data.data_ee.name,
                                            LibGlob.calculation_data.fortran_modul.system, LibGlob.calculation_data.command_line_arguments.GetELang(),
                                            LibGlob.calculation_data.solver_string_table);

      status = new LibStatus(LibGlob.calculation_data.data_ee.work_dir, LibGlob.calculation_data.data_ee.name,
                            LibGlob.calculation_data.command_line_arguments.GetELang());

      file_log_err = new LibFileLOG_ERR(LibGlob.calculation_data.data_ee.work_dir, LibGlob.calculation_data.data_ee.name,
                            LibGlob.calculation_data.command_line_arguments.GetELang());


      file_log = new LibFileLOG(LibGlob.calculation_data.data_ee.work_dir, LibGlob.calculation_data.data_ee.name,
          LibGlob.calculation_data.data_ee.prg_dir, LibGlob.calculation_data.command_line_arguments.GetELang());


      ForDiagnosticLogFile file_fordiag = new ForDiagnosticLogFile(LibGlob.calculation_data.data_ee.work_dir,
            LibGlob.calculation_data.command_line_arguments.GetELang());

      // Removes the diagnostic log left from an earlier run before a new one starts.
      file_fordiag.Delete();
    }

    /// <summary>
    /// Swallows every exception, unlike FREE_DLL; START uses it on the SolverExit path, where no
    /// dialog should appear.
    /// </summary>
    public void MakeFreeLibraryDLL()
    {
      try
      {
        switch (LibGlob.calculation_data.platform)
        {
          case ePlatform.x86: FreeLibraryDLL(); break;
          case ePlatform.x64: FreeLibraryDLL64(); break;
          default: break;
        }
      }
      catch { }    
    }
    
    /// <summary>
    /// Pauses only for as long as the message box stays open, then resumes by setting the state
    /// back to Calculating.
    /// </summary>
    private void PauseBreakClick()
    {
      LibGlob.MessageBoxShowInformation("Pause");
      LibGlob.calculation_data.actual_state = LibCalcState.Calculating;

    }

    /// <summary>
    /// Maps the dialog result to a state: Yes gives Canceled, Retry gives CompleteIteration, No
    /// gives Calculating; any other result leaves the state unchanged.
    /// </summary>
    private void PauseBreakClick_OLD()
    {
      LibFormPreruseniIteracnihoVypoctu DialogPreruseniIteracnihoVypoctu = new LibFormPreruseniIteracnihoVypoctu();
      DialogResult dialog_result_breakcalc = DialogPreruseniIteracnihoVypoctu.ShowDialog(new ArbitraryWindow(LibGlob.FORM_parentWindow));

      switch (dialog_result_breakcalc)
      {
        case DialogResult.Yes: // STOP VÝPOČTU
          LibGlob.calculation_data.actual_state = LibCalcState.Canceled;
          break;
        case DialogResult.Retry: // Dokončit iteracni krok
          LibGlob.calculation_data.actual_state = LibCalcState.CompleteIteration;
          break;
        case DialogResult.No:  // POKRACOVÁNÍ VÝPOČTU
          LibGlob.calculation_data.actual_state = LibCalcState.Calculating;
          break;
      }   
    }

    /// <summary>
    /// Modal dialog; the calculation resumes only after it is closed.
    /// </summary>
    private void PauseShowDataTableNonlinear()
    {
      LibFormShowDataTableNonlinear DataTable= new LibFormShowDataTableNonlinear();
      DataTable.ShowDialog();     
      LibGlob.calculation_data.actual_state = LibCalcState.Calculating;
    }

    /// <summary>
    /// Samotny vypocet
    /// </summary>
    public void START(BackgroundWorker p_bw)
    {
    
      bw = p_bw;

      Int64 r = 0;
      // Frees any library still loaded before a new call.
      FREE_DLL();

      file_log.WriteSolverVersion("");                // zapis do logu
      file_log.WriteSolverVersion_VER();              // zapis do logu
      
    

      // The aborted status is written before the run; Konec3 later writes the status the solver
      // reports, through status.WriteStatus.
      switch (LibGlob.calculation_data.fortran_modul.system)
      {
        case eSystem.ESA: status.MakeCalculationAbortedESA(); break;
        case eSystem.RFEM: status.MakeCalculationAbortedRFEM(); break;
      }

      delegatePageCalc = new DelegatePageCalcStruct(MyDelegatePageCalc);

      
      // Subscribes only when the event has no handlers, so repeated START calls do not add
      // EventSolverApi twice.
      if (UdalostPriselPaket == null)
      {
        UdalostPriselPaket += EventSolverApi;
      }



      // Must be set before the native call, because MyDelegatePageCalc exits at once if the state
      // is still Canceled.
      LibGlob.calculation_data.actual_state = LibCalcState.Calculating;


           // NoDlg 0 means a normal run with dialogs; any other value turns dialogs off.
           int _NoDlg = LibGlob.calculation_data.data_ee.NoDlg;
           if (_NoDlg == 0)                // normalni vypocet
           {
             LibGlob.IsDialog = true;
           }                                       
           else
           {
             LibGlob.IsDialog = false;            
           }

      string EnvironmentVARIABLE;
      // Read from the user scope. When it is set, the work directory is copied there with tag BEG
      // before the run and END after it.
      EnvironmentVARIABLE = System.Environment.GetEnvironmentVariable("HERCULE_DIR_TEMP", EnvironmentVariableTarget.User);
      if (EnvironmentVARIABLE != null)
      {
        LibGlob.CopyFolder(LibGlob.calculation_data.data_ee.work_dir, EnvironmentVARIABLE, "BEG");      // zkopiruj soubory pro ladeni
      }

      try
      {
        // Only WIN_SOLVER keeps the return code. WIN_SPRUT discards it, so r stays 0 and the
        // module check at the end never fires for it. A platform other than x86 or x64 makes no
        // call at all.
        switch (LibGlob.calculation_data.fortran_modul.typSolverWnd)  
        {
          case eSolverWnd.WIN_SOLVER:
            switch (LibGlob.calculation_data.platform)
            {
              case ePlatform.x86:
                r = CallFunctionFromDLL(delegatePageCalc,
                            LibGlob.calculation_data.fortran_modul.NameFortranDll,
                            LibGlob.calculation_data.fortran_modul.NameFortranFce,
                            LibGlob.calculation_data.data_ee.name, 
                            LibGlob.calculation_data.data_ee.work_dir,
                            LibGlob.calculation_data.command_line_arguments.GetLanguage(),
                            LibGlob.calculation_data.command_line_arguments.GetHwndRfem(),
                            LibGlob.calculation_data.fortran_modul.GetTypDialog(),
                            LibGlob.calculation_data.fortran_modul.GetNelin(),
                            LibGlob.calculation_data.fortran_modul.iIncr,
                            LibGlob.calculation_data.fortran_modul.nNComb,
                            LibGlob.calculation_data.fortran_modul.iNCase,
                            LibGlob.calculation_data.data_ee.NoDlg,
                            LibGlob.calculation_data.fortran_modul.iNComb
                             );
              break;

              case ePlatform.x64:
                r = CallFunctionFromDLL64(delegatePageCalc,
                             LibGlob.calculation_data.fortran_modul.NameFortranDll,
                             LibGlob.calculation_data.fortran_modul.NameFortranFce,
                             LibGlob.calculation_data.data_ee.name,
                             LibGlob.calculation_data.data_ee.work_dir,
                             LibGlob.calculation_data.command_line_arguments.GetLanguage(),
                             LibGlob.calculation_data.command_line_arguments.GetHwndRfem(),
                             LibGlob.calculation_data.fortran_modul.GetTypDialog(),
                             LibGlob.calculation_data.fortran_modul.GetNelin(),
                             LibGlob.calculation_data.fortran_modul.iIncr,
                             LibGlob.calculation_data.fortran_modul.nNComb,
                             LibGlob.calculation_data.fortran_modul.iNCase,
                             LibGlob.calculation_data.data_ee.NoDlg,
                             LibGlob.calculation_data.fortran_modul.iNComb
                              );
              break;
            }
              break;

          case eSolverWnd.WIN_SPRUT:
            
            switch (LibGlob.calculation_data.platform)
            {
              case ePlatform.x86:

                CallFunctionFromDLL(delegatePageCalc,
                                         LibGlob.calculation_data.fortran_modul.NameFortranDll,
                                         LibGlob.calculation_data.fortran_modul.NameFortranFce,
                                         LibGlob.calculation_data.data_ee.name,
                                         LibGlob.calculation_data.data_ee.work_dir,
                                         LibGlob.calculation_data.command_line_arguments.GetLanguage(),
                                         LibGlob.calculation_data.command_line_arguments.GetHwndRfem(),
                                         LibGlob.calculation_data.fortran_modul.GetTypDialog(),
                                         LibGlob.calculation_data.fortran_modul.GetNelin(),
                                         LibGlob.calculation_data.fortran_modul.iIncr,
                                         LibGlob.calculation_data.fortran_modul.nNComb,
                                         LibGlob.calculation_data.fortran_modul.iNCase,
                                         LibGlob.calculation_data.data_ee.NoDlg,
                                         LibGlob.calculation_data.fortran_modul.iNComb
                                         );
              break;            
              case ePlatform.x64:
                                 CallFunctionFromDLL64(delegatePageCalc,
                                         LibGlob.calculation_data.fortran_modul.NameFortranDll,
                                         LibGlob.calculation_data.fortran_modul.NameFortranFce,
                                         LibGlob.calculation_data.data_ee.name,
                                         LibGlob.calculation_data.data_ee.work_dir,
                                         LibGlob.calculation_data.command_line_arguments.GetLanguage(),
                                         LibGlob.calculation_data.command_line_arguments.GetHwndRfem(),
                                         LibGlob.calculation_data.fortran_modul.GetTypDialog(),
                                         LibGlob.calculation_data.fortran_modul.GetNelin(),
                                         LibGlob.calculation_data.fortran_modul.iIncr,
                                         LibGlob.calculation_data.fortran_modul.nNComb,
                                         LibGlob.calculation_data.fortran_modul.iNCase,
                                         LibGlob.calculation_data.data_ee.NoDlg,
                                         LibGlob.calculation_data.fortran_modul.iNComb
                                         );
              break;
            }
              break;
        }
                                          
      }
      catch (ApplicationException ae)
      {
        // The SolverExit exception from HardSolverExit is caught here and the library is freed,
        // then execution continues to the END copy and the unsubscription. Any other
        // ApplicationException is rethrown, and other exception types skip that cleanup.
        if (ae.Message == "SolverExit")        // chycena a potlacena vyjimka ze SolverExit
        {
          MakeFreeLibraryDLL();
        }        
        else
        {
          throw ae;
        }
      }


      if (EnvironmentVARIABLE != null)
      {
        LibGlob.CopyFolder(LibGlob.calculation_data.data_ee.work_dir, EnvironmentVARIABLE, "END");      // zkopiruj soubory pro ladeni
      }

      // Removes EventSolverApi so a later START can subscribe it again.
      if (UdalostPriselPaket != null)
      {
        UdalostPriselPaket -= EventSolverApi;
      }


      // Only code 126 becomes an exception, naming the DLL and function; every other nonzero code
      // is ignored here.
      if (r != 0 && r == (Int32)eERROR.ERROR_MOD_NOT_FOUND)
      {   
        throw new Exception("Error detected in module CallFunctionFromDLL: Error Code is ERROR_MOD_NOT_FOUND (defined in winerror.h).\n\nThe specified module could not be found.\n\nfortran_dll ='" + LibGlob.calculation_data.fortran_modul.NameFortranDll + "'.\nfortran_fce ='" + LibGlob.calculation_data.fortran_modul.NameFortranFce + "'.");
      }
    }

    /// <summary>
    /// Sets End first so the state is final, then throws. Callers depend on the throw unwinding
    /// back to the catch in START rather than on a return.
    /// </summary>
    public void HardSolverExit()
    {
      LibGlob.calculation_data.actual_state = LibCalcState.End;
      throw new ApplicationException("SolverExit");
    }

     /// <summary>
     /// Called by the native solver for each event. It raises UdalostPriselPaket, then sets the
     /// Cancel code, then copies the answers from the event arguments back into data_event.
     /// </summary>
     private void MyDelegatePageCalc(ref DATA_EVENT data_event)
     {          
       // A cancellation seen on an earlier event stops the run before any further event is
       // processed.
       if (LibGlob.calculation_data.actual_state == LibCalcState.Canceled)
       {
         HardSolverExit();
         return;
       }

       LibEventSolverApiArgs e = new LibEventSolverApiArgs(LibGlob.calculation_data.command_line_arguments.GetELang(), ref data_event);

       object sender = System.Threading.Thread.CurrentThread;
       // Invoked with no null check; START subscribes a handler before the native call.
       UdalostPriselPaket(sender, e);
       
       // A dialog choice is consumed once: it sets Cancel and actual_state, and dialog_state is
       // reset to NotDefined.
       switch(LibGlob.calculation_data.dialog_state)
       {      
        case LibDialogState.Canceled: data_event.Cancel = (Int16)eCancel.iC_FORM_SOLVER_IMMED_BREAK; 
          LibGlob.calculation_data.actual_state = LibCalcState.Canceled;
          LibGlob.calculation_data.dialog_state = LibDialogState.NotDefined;
          break;
        case LibDialogState.CompleteIteration:
 
          data_event.Cancel = (Int16)eCancel.iC_FORM_SOLVER_COMPLETE_ITERATION;
          LibGlob.calculation_data.actual_state = LibCalcState.CompleteIteration;  
          LibGlob.calculation_data.dialog_state = LibDialogState.NotDefined;
          break;
       
        default:  data_event.Cancel = (Int16)eCancel.iC_FORM_SOLVER_CONTINUE;

          break;
       }

       // The second switch can override the first. Example: CompleteIteration chosen during an
       // eSetText event sends COMPLETE_ITERATION at once and leaves actual_state at
       // CompleteIteration. The next eGetStateCalculation event first gets CONTINUE from the
       // dialog switch, then COMPLETE_ITERATION here, and the state returns to Calculating. For
       // other event types under CompleteIteration, Cancel keeps the value from the first switch.
       switch (LibGlob.calculation_data.actual_state)
       {
         case LibCalcState.Canceled: data_event.Cancel = (Int16)eCancel.iC_FORM_SOLVER_IMMED_BREAK;
           break;
         case LibCalcState.CompleteIteration:
           if ((eEVENT)data_event.Type == eEVENT.eGetStateCalculation)
           {
             data_event.Cancel = (Int16)eCancel.iC_FORM_SOLVER_COMPLETE_ITERATION;
             LibGlob.calculation_data.actual_state = LibCalcState.Calculating;
           }
           break;
         
         default: data_event.Cancel = (Int16)eCancel.iC_FORM_SOLVER_CONTINUE;

           break;
       }


       // Copies back only what each event type produces: text for eGetText and eGetName, a status
       // for dialogs, and both for eSetNumberToText.
       switch ((eEVENT)data_event.Type)
       {
         case eEVENT.eGetText:
         case eEVENT.eGetName:
           e.MessageTo(LibGlob.calculation_data.command_line_arguments.GetELang(), ref data_event);           
           break;

         case eEVENT.eShowErrWarn:
         case eEVENT.eShowErrorYesNo:
         case eEVENT.eShowMsg:
         case eEVENT.eDotaz:
         case eEVENT.eShowDynInfo:           
           data_event.Status = (Int16)e.Status;
           break;

         case eEVENT.eSetNumberToText:           
           e.MessageTo(LibGlob.calculation_data.command_line_arguments.GetELang(), ref data_event);
           data_event.Status = (Int16)e.Status;
           break;

         case eEVENT.eShowDimErr:          
         case eEVENT.eSetProgress1:          
         case eEVENT.eGetStateCalculation:         
         case eEVENT.eAddPointToGraf:          
         case eEVENT.eAddPointToGraf2:         
         case eEVENT.eAddPointToGraf2long:          
           break;

         default:
           break;
       }
     }


     /// <summary>
     /// Runs on the worker thread inside the native call, while SolverApiEvent needs the form's
     /// thread.
     /// </summary>
     public void EventSolverApi(object sender, LibEventSolverApiArgs e)
     {       
       if (LibGlob.calculation_data.form_active.InvokeRequired)      // Pokud je v jine threadu
       {
         // Assignment, not +=, so the invocation list becomes this single handler. Re-entering on
         // the UI thread, InvokeRequired is false and SolverApiEvent runs. Invoke waits until it
         // finishes, so e holds the answers when MyDelegatePageCalc reads them.
         UdalostPriselPaket = EventSolverApi;
         LibGlob.calculation_data.form_active.Invoke(UdalostPriselPaket, new Object[] { sender, e });
       }
       else     // Pokud je stejna thred 
       {
         SolverApiEvent(e);
       }
     }

    /// <summary>
    /// Funkce uvolni DLL
    /// </summary>
    public void FREE_DLL()
    {
      // Unlike MakeFreeLibraryDLL, a failure here is shown to the user, but START still continues.
      try
      {
        switch (LibGlob.calculation_data.platform)
        {
          case ePlatform.x86: FreeLibraryDLL(); break;
          case ePlatform.x64: FreeLibraryDLL64(); break;
        }
      }
      catch (Exception e)
      {
        LibGlob.MessageBoxShowException("Exception - FREE_DLL", e);
      }
    }  

    /// <summary>
    /// Runs on the UI thread. A pending Pause or ShowDataTableNonlinear state is handled before the
    /// event itself. Most events do local work first and then notify i_form_solver.
    /// </summary>
    public void SolverApiEvent(LibEventSolverApiArgs e)
    {
      switch (LibGlob.calculation_data.actual_state)
      {
        case LibCalcState.Pause:
          PauseBreakClick();
          i_form_solver.SetCursorDefault();     // Nastav opet defaultní kursor
          break;

        case LibCalcState.ShowDataTableNonlinear:
          PauseShowDataTableNonlinear();
          i_form_solver.SetCursorDefault();     // Nastav opet defaultní kursor
          break;        
      }      

      switch ((eEVENT)e.Type)
      {
        case eEVENT.eLightButton: i_form_solver.LightButton(e); break;
        case eEVENT.eSetText: i_form_solver.SetText(e); break;
        case eEVENT.eSetInfoLine: i_form_solver.SetInfoLine(e); break;
        // The final status is written and the form notified before HardSolverExit throws. The
        // throw leaves through EventSolverApi and MyDelegatePageCalc toward the catch in START.
        case eEVENT.eKonec: Konec3(e.Short1, e.Short2, e.Short3); i_form_solver.Konec3(e); HardSolverExit(); break;
        case eEVENT.eKonec2: Konec3(e.Short1, e.Short2, e.Short3); i_form_solver.Konec3(e); HardSolverExit(); break;
        case eEVENT.eKonec3: Konec3(e.Short1, e.Short2, e.Short3); i_form_solver.Konec3(e); HardSolverExit(); break;
        // kill goes into e.Status, which MyDelegatePageCalc copies back to the solver: 0
        // continues, 1 breaks.
        case eEVENT.eShowErrWarn: ShowErrWarnC(e.Message1, out e.Status); i_form_solver.ShowErrWarn(e); break;
        case eEVENT.eShowDimErr: LibGlob.MessageBoxShowError(e.Message1, e.Message2); i_form_solver.ShowDimErr(e); break;
        case eEVENT.eShowErrorYesNo: e.Status = LibGlob.ShowErrorYesNo(e.Message1); i_form_solver.ShowErrorYesNo(e); break;
        case eEVENT.eShowMsg: LibGlob.ShowMsg(e.Message1, e.Message2); i_form_solver.ShowMsg(e); break;
        case eEVENT.eDotaz: e.Status = LibGlob.ShowErrorYesNo("Are you sure to exit calculation ?"); i_form_solver.Dotaz(e); break;
        case eEVENT.eSetProgress1: bw.ReportProgress(e.Short2); i_form_solver.SetProgress1(e); break;
        case eEVENT.eGetStateCalculation: i_form_solver.GetStateCalculation(e); break;
        case eEVENT.eShowDynInfo: e.Status = LibGlob.AddDynInfo(e); i_form_solver.ShowDynInfo(e); break;

        case eEVENT.eGetText: e.Message1 = LibGlob.calculation_data.solver_string_table.LoadString(e.MessageId);
          // Turns the two characters backslash and n from the string table into real line breaks.
          e.Message1 = e.Message1.Replace("\\n", "\n"); i_form_solver.GetText(e); break;

        case eEVENT.eGetName: e.Message1 = LibGlob.calculation_data.data_ee.GetWorPathNameNoEx();           
          i_form_solver.GetName(e); break;

        case eEVENT.eAddPointToGraf: i_form_solver.AddPointToGraf(e); break;
        case eEVENT.eAddPointToGraf2: i_form_solver.AddPointToGraf2(e); break;
        case eEVENT.eAddPointToGraf2long: i_form_solver.AddPointToGraf2long(e); break;
        case eEVENT.eNewLogBatData: i_form_solver.NewLogBatData(e); break;
        case eEVENT.eSetNumberToText:           
          // On input, e.Status selects the number type: 0 formats the integer Short1 and 1 formats
          // the double Value. The out argument then overwrites Status with the result, and any
          // other input value leaves Message1 and Status unchanged.
          switch (e.Status)
          {
            case 0: number_to_text.SetNumberToText(ref e.Message1, e.Short1, out e.Status); break;
            case 1: number_to_text.SetNumberToText(ref e.Message1, e.Value, out e.Status); break;
          }
          i_form_solver.SetNumberToText(e);
          break;
        case eEVENT.eTrace: i_form_solver.Trace(e); break;
        case eEVENT.eWriteTextToLOG: status.WriteTextToLOG(e.Message1); i_form_solver.WriteTextToLOG(e); break;
        case eEVENT.eSetKill:
          LibGlob.calculation_data.actual_state = LibCalcState.Canceled;
          // Writes the ESA aborted status whatever the system is.
          status.MakeCalculationAbortedESA();
          i_form_solver.SetKill(e);
          HardSolverExit(); break;
      }
    }

    /// <summary>
    /// Shows a solver error or warning and sets kill to the solver's answer. Both the text and the
    /// result are logged.
    /// </summary>
    private void ShowErrWarnC(string text, out Int32 kill)
    {
      string file_log_text = string.Format("ShowErrWarnC : text = {0}\n", text);
      file_log_err.WriteTextToLOG(file_log_text);

      kill = 0;

      string text_out = text;

      int idx_var = text_out.IndexOf("W:");          // Begin error text

      if (idx_var != -1)
      {
        // When "W:" appears anywhere in the text, the first two characters are dropped and a
        // yes/no question decides kill.
        text_out = text_out.Remove(0, 2);     // Begin error text
        kill = LibGlob.ShowErrorYesNo(text_out);
      }
      else
      {
        idx_var = text_out.IndexOf('@');
        // An '@' at index 0 to 5 marks a leading number that is passed along with the warning. If
        // that number does not parse, 40000 is used.
        if (idx_var != -1 && idx_var < 6)
        {
          int ii;
          if (!LibMyConvert.atoi(text_out.Substring(0, idx_var), out ii))
          {
            ii = 40000;
          }

          string strText;
          try
          {
            strText = text_out.Substring(idx_var + 1);

            // Single newlines become spaces while double newlines survive, using four tabs as a
            // placeholder. Example: "5@a\nb\n\nc" shows "a b\n\nc" with number 5. Four tabs
            // already in the text would also turn into a blank line.
            strText = strText.Replace("\n\n", "\t\t\t\t");
            strText = strText.Replace("\n", " ");
            strText = strText.Replace("\t\t\t\t", "\n\n");
          }
          catch
          {
            strText = "";
          }

          LibGlob.MessageBoxShowWarning(strText, ii);
        }
        else
        {
          LibGlob.MessageBoxShowWarning(text_out, 0);
        }
        // Every warning path, with or without '@', asks the solver to break.
        kill = 1;
      }
      file_log_text = string.Format("ShowErrWarnC : kill = {0} (0=continue, 1=break)\n\n", kill);
      file_log_err.WriteTextToLOG(file_log_text);
    }


    /// <summary>
    /// Lets the user change the end status before it is written. For the listed codes the question
    /// is asked only for a nonlinear run with nNComb other than 1 and isPhase false; code 731
    /// always asks. Answering 1 replaces the status with -3.
    /// </summary>
    private void Konec3(Int32 status, Int32 n, Int32 m)
    {
      string file_log_text = string.Format("Konec3C : status = {0}\n          n = {1}\n          m = {2}\n\n", status, n, m);
      file_log_err.WriteTextToLOG(file_log_text);

      switch (status)
      {
        case 38:
        case 48:
        case 58:
        case 59:
        case 60:
        case 61:
        case 62:
        case 63:
        case 71:
        case 72:
        case 104:

          if (LibGlob.calculation_data.fortran_modul.isNelin && LibGlob.calculation_data.fortran_modul.nNComb != 1
            && LibGlob.calculation_data.fortran_modul.isPhase == false)
          {
            string text = LibGlob.calculation_data.solver_string_table.LoadString(eStringTable.IDS_E_0000, 63);

            if (LibGlob.ShowErrorYesNo(text) == 1)
            {
              status = -3;
            }
          }
          break;
        case 731:
          {
            string text = LibGlob.calculation_data.solver_string_table.LoadString(eStringTable.IDS_E_0000, 743);
            if (LibGlob.ShowErrorYesNo(text) == 1)
            {
              status = -3;
            }
          }
          break;
        default: break;
      }

      EndFortranThread(status, n, m);
    }
    

    /// <summary>
    /// Passes the final status and n, m on to LibStatus, which writes them.
    /// </summary>
    private void EndFortranThread(Int32 p_status, Int32 p_n, Int32 p_m)
     {
       status.WriteStatus(p_status, p_n, p_m);
     }


  }

}
