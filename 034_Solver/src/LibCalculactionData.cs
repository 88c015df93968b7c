/*
 * Builds the solver's session state from the command-line arguments and then runs the calculation
 * dialog. The constructor reads the external-edit parameters into data_ee and also publishes them
 * as LibGlob.data_ee. It then picks and loads a string table for the caller and sets up the
 * Fortran module. ShowDialogCalc depends on that setup, because it picks its dialog from
 * fortran_modul.typSolverWnd and shows it modally. Once the dialog closes, it checks IsException.
 */
using System;
using System.Windows.Forms;

namespace Solver
{
public class LibCalculactionData
{
    public Form form_active { get; set; }
    public LibCommandLineArguments command_line_arguments { get; set; }
    public LibFileDataEE data_ee { get; set; }
    public LibSolverStringTable solver_string_table { get; set; }
    public LibFortranModul fortran_modul { get; set; }
    public ePlatform platform { get; set; }
    public LibCalcState actual_state { get; set; }
    public LibDialogState dialog_state { get; set; }
    public eCaller type_of_calculation { get; set; }
    public bool IsException { get; set; }

    public LibCalculactionData(LibCommandLineArguments p_command_line_arguments, eCaller p_type_xml_file)
    {
      IsException = false;
      command_line_arguments = p_command_line_arguments;
      type_of_calculation = p_type_xml_file;

      // The platform is set before the Fortran module is built, because it is passed to the
      // module's constructor.
      platform = ePlatform.x64;

      //Cteni parametru z external edit.
      LibGlob.data_ee = data_ee = new LibFileDataEE(command_line_arguments);

      //Nacitani stringu
      string File_Name_Strings = "RF_RC_Solv_Strings.xml";
      // Worked example: RFEM loads RF_RC_Solv_Strings.xml and ESA loads SolverStrings.xml. DEVE
      // loads SolverStrings.xml unless data_ee.system equals "rfem" in any letter case, which
      // gives the RF_RC file. Any other caller keeps the RF_RC default.
      switch (type_of_calculation)
      {
        case eCaller.RFEM: File_Name_Strings = "RF_RC_Solv_Strings.xml"; break;
        case eCaller.ESA: File_Name_Strings = "SolverStrings.xml"; break;
        case eCaller.DEVE:
          {
            File_Name_Strings = "SolverStrings.xml";
            if (data_ee.system.ToUpper() == "RFEM")
            {
              File_Name_Strings = "RF_RC_Solv_Strings.xml";
            }
            break;
          }
      }
      // Plain concatenation: with prg_dir "C:\x\" the result is "C:\x\SolverStrings.xml", so
      // prg_dir needs its trailing separator.
      File_Name_Strings = data_ee.prg_dir + File_Name_Strings;

      //Jazyk
      solver_string_table = new LibSolverStringTable(File_Name_Strings);

      //Fortran moduly
      fortran_modul = new LibFortranModul(platform, data_ee, command_line_arguments,
                                          solver_string_table, type_of_calculation);
      fortran_modul.SetFortranModul();
      // form_active stays null until Init or ShowDialogCalc assigns a form.
      form_active = null;
    }

    public void Init(Form p_form_active)
    {
      form_active = p_form_active;
    }

    public void ShowDialogCalc(ILibFormMain p_form_main)
    {
      // Exceptions are not rethrown; they are shown through LibGlob.MessageBoxShowException.
      try
      {
        Form formSolver = null;
        // If typSolverWnd matches neither case, no dialog is shown and control goes straight to
        // the IsException check.
        switch (fortran_modul.typSolverWnd)
        {
          case eSolverWnd.WIN_SOLVER:
            {
              LibFormPageCalcNonlinearX formSpruceNonLinDlg = new LibFormPageCalcNonlinearX(p_form_main);
              form_active = formSpruceNonLinDlg;

              // With no_dlg equal to 1 the dialog is still shown modally, only minimized.
              if (data_ee.no_dlg == 1)
              {
                //Komunikace s RFEMem v klavesnicovem rezimu - nebudeme nikde zobrazovat solver
                form_active.WindowState = FormWindowState.Minimized;
              }
              else
              {
                // The taskbar entry is set only for a standalone system with no parent window
                // handle. It reads the global LibGlob.calculation_data, not this instance's
                // fields.
                if (LibGlob.calculation_data.fortran_modul.system == eSystem.STANDALONE && LibGlob.Arguments.parent_hwnd_IntPtr == IntPtr.Zero)
                {
                  //Solver spustim samostatne, zobrazim ho v taskbaru
                  formSpruceNonLinDlg.ShowInTaskbar = true;
                }
              }

              // The handle is stored globally before ShowDialog, which blocks until the dialog
              // closes.
              LibGlob.FORM_parentWindow = form_active.Handle;
              form_active.ShowDialog();
              break;
            }

          case eSolverWnd.WIN_SPRUT: //SPRUT
            {
              formSolver = new LibFormDlgSprut(p_form_main);
              form_active = formSolver;

              if (data_ee.no_dlg == 1)
              {
                //Komunikace s RFEMem v klavesnicovem rezimu - nebudeme nikde zobrazovat solver
                formSolver.WindowState = FormWindowState.Minimized;
              }
              else
              {
                if (LibGlob.calculation_data.fortran_modul.system == eSystem.STANDALONE && LibGlob.Arguments.parent_hwnd_IntPtr == IntPtr.Zero)
                {
                  //Solver spustim samostatne, zobrazim ho v taskbaru
                  formSolver.ShowInTaskbar = true;
                }
              }

              LibGlob.FORM_parentWindow = form_active.Handle;
              formSolver.ShowDialog();
              break;
            }
        }

        // IsException is read only after the modal dialog returns. For an RFEM caller nothing is
        // shown.
        if (IsException)
        {
          if (LibGlob.Arguments.caller != eCaller.RFEM)
          {
            LibFormException formException = new LibFormException(command_line_arguments.args,
                platform.ToString(), data_ee.GetWorkDir(), command_line_arguments.GetELang());
            formException.ShowDialog();
          }
        }
      }
      catch (Exception ex)
      {
        LibGlob.MessageBoxShowException(ex);
      }
    }
}
}
