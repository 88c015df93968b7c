/*
 * Keeps shared static state and helpers for the solver. It records command-line arguments into
 * numbered text files and copies folders under the same number. It reads localized strings from
 * the calculation data with fallbacks, shows message boxes owned by a topmost form or tied to a
 * parent window handle, and clamps progress and track bar values. WriteArgs sets
 * ARG_BEG_END_FILE_INDEX and CopyFolder reuses it, so calling WriteArgs first pairs a copied
 * folder with its argument file. The string lookups depend on calculation_data being set; without
 * it the LoadString overloads return their default or "?".
 */
using System;
using System.IO;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Solver
{
  public static class LibGlob
  {
    public static string SET_UKLADAT_DATA_GRAFU = "UNKNOWN";


    /// <summary>
    /// Sequence number shared by WriteArgs and CopyFolder. It stays 0 until WriteArgs runs, so a
    /// CopyFolder call before that gives its folder the suffix _000000.
    /// </summary>
    public static int ARG_BEG_END_FILE_INDEX = 0;

    public static void WriteArgs(string[] args, string destFolder, string file)
    {
      if (!Directory.Exists(destFolder))
        Directory.CreateDirectory(destFolder);

      // Next index after the number of existing files starting with the file name
      ARG_BEG_END_FILE_INDEX = Directory.GetFiles(destFolder, file + "*.txt").Length + 1;

      // The search pattern also counts any other .txt file whose name starts with the same prefix.
      // D6 pads the index to six digits: with three matching files and file "args", the index is 4
      // and the name is "args_000004.txt".
      var filename = file + "_" + ARG_BEG_END_FILE_INDEX.ToString("D6") + ".txt";

      // The file is opened in append mode, so if that name already exists the arguments are added
      // after its content instead of replacing it. Each argument goes on its own line.
      using (StreamWriter argBegEndFile = new StreamWriter(Path.Combine(destFolder, filename), true))
        foreach (String arg in args)
          argBegEndFile.WriteLine(arg);
    }

    public static void CopyFolder(string sourceFolder, string destFolder, string subfolder)
    {
      // Uses the index left by the last WriteArgs call: subfolder "data" with index 4 gives
      // destFolder\data_000004.
      var copyFolder = subfolder + "_" + ARG_BEG_END_FILE_INDEX.ToString("D6");
      var path = Path.Combine(destFolder, copyFolder);

      CopyFolderX(sourceFolder, path);
    }

    public static void CopyFolderX(string sourceFolder, string destFolder)
    {
      try
      {
        // The target is removed first, so the copy replaces any earlier folder of that name
        // entirely instead of merging into it.
        if (Directory.Exists(destFolder))
          Directory.Delete(destFolder, true);

        if (!Directory.Exists(destFolder))
          Directory.CreateDirectory(destFolder);

        string[] files = Directory.GetFiles(sourceFolder);
        foreach (string file in files)
        {
          string name = Path.GetFileName(file);
          string dest = Path.Combine(destFolder, name);
          // A failed file copy is swallowed so that one unreadable or locked file does not stop
          // the rest. Passing true overwrites a file of the same name.
          try
          {
            File.Copy(file, dest, true);
          }
          catch
          {
          }
        }

        string[] folders = Directory.GetDirectories(sourceFolder);
        foreach (string folder in folders)
        {
          string name = Path.GetFileName(folder);
          string dest = Path.Combine(destFolder, name);
          // Each subfolder gets its own delete-and-copy pass under the matching destination path.
          CopyFolderX(folder, dest);
        }
      }
      catch (Exception ex)
      {
        // A failure in listing, deleting or creating ends only this level and is shown as an error
        // box. Because each recursive call has its own catch, the parent level carries on with its
        // remaining subfolders.
        LibGlob.MessageBoxShowException("LibGlob.CopyFolder", ex);
      }
    }

    public static float MyConvertToFloat(string s)
    {
      float value = 0;
      // Invariant culture makes "1.5" parse as 1.5 whatever the machine locale is. Unparsable,
      // empty or null input returns 0.
      if (!float.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
        return 0;

      return value;
    }








    /// <summary>
    /// Source of the string table for LoadString and of the arguments for ShowArgsDEBUG.
    /// GetNameSolverDlgBasic checks it for null before using it.
    /// </summary>
    public static LibCalculactionData calculation_data { set; get; }


    /// <summary>
    /// Spoji cestu a pripadny pripadny adresar, nebo pripadny specifikator souboru "*lis"
    /// </summary>
    /// <param name="cesta">pripadne cela cesta atd..</param>
    /// <param name="soubor_nebo_adresar">nazev souboru, nebo adresare</param>
    /// <returns>spojena cesta</returns>
    public static string SpojAdresar(string cesta, string soubor_nebo_adresar)
    {
      // Path.Combine returns soubor_nebo_adresar alone when it is a rooted path.
      var s = Path.Combine(cesta, soubor_nebo_adresar);
      return s;
    }

    public static string LoadString(eSolverStringsXml string_id, string default_string)
    {
      string back = default_string;

      // Any exception from the lookup, including a null calculation_data or string table, yields
      // default_string.
      try
      {
        return calculation_data.solver_string_table.LoadString(string_id);
      }
      catch
      {
      }
      return back;
    }


    public static string LoadString(eSolverStringsXml string_id)
    {
      string back = "";
      try
      {
        // On any failure the result is "?", which gives a visible marker in the text instead of an
        // exception.
        return calculation_data.solver_string_table.LoadString(string_id);
      }
      catch
      {
        back = "?";
      }

      return back;
    }

    public static bool IsDialog { set; get; }


    /// <summary>
    /// Builds the dialog title prefix: the localized solver name with "..." replaced by a space,
    /// followed by "64". Without calculation data the result is "FE Solver 64".
    /// </summary>
    public static string GetNameSolverDlgBasic()
    {
      string amd64_name = "?";

      amd64_name = "64";

      string calcolver_name = "";
      if (calculation_data != null)
      {
        calcolver_name = LoadString(eSolverStringsXml.BSOLV_IDS_X_0104);
        calcolver_name = calcolver_name.Replace("...", " ");
      }
      else
      {
        calcolver_name = "FE Solver ";
      }


      var back = calcolver_name + amd64_name;
      return back;
    }

    public static string GetNameSolverDlg()
    {
      var back = GetNameSolverDlgBasic();
      // For example, with no calculation data the result is "FE Solver 64 bit.".
      back += " bit.";

      return back;
    }

    public static string GetNameSolverDlgExt(string caption)
    {
      var back = GetNameSolverDlgBasic();

      // An empty caption leaves only the base name. Otherwise a caption such as "Warning" gives
      // "FE Solver 64 - Warning".
      if (caption != "")
        back += " - " + caption;

      return back;
    }

    // Say which type of process is running.
    public static eTypeOfCalculation TypSpusteneAplikace { set; get; }

    public static ePlatform GetPlatform()
    {
      return ePlatform.x64;
    }

    /// <summary>
    /// Statisticka data vypoctu
    /// </summary>
    public static LibGraf graf_new { set; get; }
    public static List<LibDynInfoData> ListDynInfo { set; get; }

    public static LibFilePro pro { set; get; }


    public static eSpec spec { set; get; }

    public static List<string> ListPageMessage { set; get; }

    public static long INCR { set; get; }

    /// <summary>
    /// Resets only the increment counter; all other static state here keeps its value.
    /// </summary>
    public static void Init()
    {
      INCR = 0;
    }

    /// <summary>
    /// Yes/No question with No as the default button, so pressing Enter answers No. With no parent
    /// handle, a new topmost Form owns the box. Otherwise the call goes through MessageBox_Show,
    /// which wraps it in a DialogCenteringService for FORM_parentWindow.
    /// </summary>
    public static System.Windows.Forms.DialogResult MessageBoxShowQuestion(string caption, string message)
    {
      var buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
      var icon = System.Windows.Forms.MessageBoxIcon.Question;
      var default_button = System.Windows.Forms.MessageBoxDefaultButton.Button2;
      var res = System.Windows.Forms.DialogResult.None;

      if (FORM_parentWindow == (IntPtr)0)
        res = System.Windows.Forms.MessageBox.Show(new Form { TopMost = true }, LibMyConvert.GetNewLine(message),
          caption, buttons, icon, default_button);
      else
      {
        res = MessageBox_Show(LibMyConvert.GetNewLine(message), caption, buttons, icon, default_button);
      }
      return res;
    }

    public static System.Windows.Forms.DialogResult MessageBoxShowQuestion(string message)
    {
      // The caption is the localized "Question" text behind the solver name. With a parent handle,
      // an ArbitraryWindow for FORM_parentWindow is the direct owner and no DialogCenteringService
      // is created.
      var caption = GetNameSolverDlgExt(LoadString(eSolverStringsXml.BSOLV_IDS_X_Question, "Question"));
      var buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
      var icon = System.Windows.Forms.MessageBoxIcon.Question;
      var default_button = System.Windows.Forms.MessageBoxDefaultButton.Button2;
      var res = System.Windows.Forms.DialogResult.None;

      if (FORM_parentWindow == (IntPtr)0)
        res = System.Windows.Forms.MessageBox.Show(new Form { TopMost = true }, LibMyConvert.GetNewLine(message),
          caption, buttons, icon, default_button);
      else
      {
        res = System.Windows.Forms.MessageBox.Show(new Solver.ArbitraryWindow(FORM_parentWindow), LibMyConvert.GetNewLine(message),
          caption, buttons, icon, default_button);
      }
      return res;
    }

    /// <summary>
    /// Read only by Form_Show, which ties modal forms to this handle. It is zero by default.
    /// </summary>
    public static IntPtr ESA_parentWindow
    {
      get { return _ESA_parentWindow; }

      set
      {
        _ESA_parentWindow = value;
      }
    }

    /// <summary>
    /// While this handle is zero, message boxes get a new topmost Form as owner. Any other value
    /// routes them through ArbitraryWindow or DialogCenteringService.
    /// </summary>
    public static IntPtr FORM_parentWindow;
    public static IntPtr FORM_LibFormPageCalcNonlinear;
    static IntPtr _ESA_parentWindow = (IntPtr)0;

    public static short ShowErrorYesNo(string message)
    {
      // Returns 1 for Yes and 0 for No. When IsDialog is false nothing is shown and 0 is returned,
      // the same as No.
      short RetValue = 0;
      if (!LibGlob.IsDialog)
        return RetValue;

      if (System.Windows.Forms.DialogResult.Yes == LibGlob.MessageBoxShowQuestion(message))
      {
        RetValue = 1;
      }
      else
        RetValue = 0;
      return RetValue;
    }

    public static void ShowMsg(string caption, string message)
    {
      var form_show_msg = new Solver.LibFormShowMsg(caption, message);
      // Modal: the call blocks until the LibFormShowMsg dialog closes.
      form_show_msg.ShowDialog();
    }

    public static short AddDynInfo(LibEventSolverApiArgs e)
    {
      // Short1 == -1 starts a fresh list and stores nothing. Every other call needs that list to
      // exist already.
      if (e.Short1 == (short)-1)
      {
        ListDynInfo = new List<LibDynInfoData>();
        return 0;
      }

      // Fills gaps up to Short2 - 1 with placeholder entries (value 0, flag false) before the real
      // entry is appended with flag true. For example, an empty list and Short2 = 3 add
      // placeholders 1 and 2, then entry 3. If Short2 is not beyond the current count, the entry
      // is simply appended after the existing ones.
      while (e.Short2 > ListDynInfo.Count + 1)
      {
        LibDynInfoData new_dyn_info_data = new LibDynInfoData(ListDynInfo.Count + 1, 0, false);
        ListDynInfo.Add(new_dyn_info_data);
      }
      LibDynInfoData dyn_info_data = new LibDynInfoData(e.Short2, e.Value, true);
      ListDynInfo.Add(dyn_info_data);
      return 0;
    }


    public static void MessageBox_Show(string message, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
    {
      // A new topmost Form owns the box while a DialogCenteringService for FORM_parentWindow
      // exists. The using block disposes the service once the box closes.
      using (new DialogCenteringService(new ArbitraryWindow(FORM_parentWindow)))
        System.Windows.Forms.MessageBox.Show(new Form { TopMost = true }, message, caption, buttons, icon);
    }

    public static void Form_Show(Form form)
    {
      // Ties the modal form to ESA_parentWindow, not to FORM_parentWindow as the message boxes do.
      using (new DialogCenteringService(new ArbitraryWindow(ESA_parentWindow)))
        form.ShowDialog();

    }

    public static System.Windows.Forms.DialogResult MessageBox_Show(string message, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon, System.Windows.Forms.MessageBoxDefaultButton default_button)
    {
      // Same as the four-argument overload, but it also sets the default button and returns the
      // button that closed the box.
      var res = System.Windows.Forms.DialogResult.None;
      using (new DialogCenteringService(new ArbitraryWindow(FORM_parentWindow)))
        res = System.Windows.Forms.MessageBox.Show(new Form { TopMost = true }, message, caption, buttons, icon, default_button);
      return res;
    }


    public static void MessageBoxShowWarning(string message, string caption)
    {
      // Shows nothing when IsDialog is false. An empty caption becomes the localized warning title
      // with the solver name prefix; a given caption is used as it is.
      if (!IsDialog)
        return;

      if (caption == "")
        caption = GetNameSolverDlgExt(LoadString(eSolverStringsXml.BSOLV_IDS_X_Warning));
      var buttons = System.Windows.Forms.MessageBoxButtons.OK;
      var icon = System.Windows.Forms.MessageBoxIcon.Exclamation;

      if (FORM_parentWindow == (IntPtr)0)
        System.Windows.Forms.MessageBox.Show(new Form { TopMost = true }, message, caption, buttons, icon);
      else
        MessageBox_Show(message, caption, buttons, icon);

    }

    public static void MessageBoxShowWarning(string message, int No)
    {
      if (!IsDialog)
        return;

      string caption;
      // A nonzero No is appended after a space to the localized numbered-warning text, so No = 5
      // ends the title text with " 5". Zero uses the plain warning title.
      if (No != 0)
        caption = GetNameSolverDlgExt(LoadString(eSolverStringsXml.BSOLV_IDS_X_WarningNo) + " " + No);
      else
        caption = GetNameSolverDlgExt(LoadString(eSolverStringsXml.BSOLV_IDS_X_Warning));

      MessageBoxShowWarning(message, caption);
    }

    public static void MessageBoxShowException(System.Exception ex)
    {
      MessageBoxShowException("", ex);
    }

    public static void MessageBoxShowException(string OurMessage, System.Exception ex)
    {
      // The caption "Exception" becomes "<solver name> - Exception" in MessageBoxShowError. A
      // non-empty OurMessage is placed above the exception text with a blank line between them.
      string caption = "Exception";
      string message = "";
      if (OurMessage == "")
        message = ex.Message;
      else
        message = OurMessage + "\n\n" + ex.Message;
      MessageBoxShowError(message, caption);
    }

    public static void MessageBoxShowError(string message)
    {
      MessageBoxShowError(message, "");
    }

    public static void MessageBoxShowError(string message, string caption)
    {
      // Not gated by IsDialog, unlike the warning methods. An empty caption becomes the localized
      // error title, and any other caption still gets the solver name prefix.
      if (caption == "")
        caption = GetNameSolverDlgExt(LoadString(eSolverStringsXml.BSOLV_IDS_X_Error));
      else
        caption = GetNameSolverDlgExt(caption);

      var buttons = System.Windows.Forms.MessageBoxButtons.OK;
      var icon = System.Windows.Forms.MessageBoxIcon.Error;

      if (FORM_parentWindow == (IntPtr)0)
        System.Windows.Forms.MessageBox.Show(new Form { TopMost = true }, LibMyConvert.GetNewLine(message), caption, buttons, icon);
      else
        MessageBox_Show(LibMyConvert.GetNewLine(message), caption, buttons, icon);
    }




    /// <summary>
    /// Pomocny debugovaci listing
    /// </summary>
    /// <param name="args"></param>
    /// <param name="form_name"></param>
    public static void ShowArgsDEBUG(string[] args, string form_name)
    {
      // Lists each argument in single quotes on its own line under the form name, then shows the
      // list in an information box.
      string s = "Form Name Args: " + form_name + "\n\n";
      foreach (string str in args)
      {
        s += " '" + str + "'\n";
      }
      MessageBoxShowInformation(LibGlob.GetNameSolverDlg() + " --- ShowArgsDEBUG", s);
    }

    public static void ShowArgsDEBUG(string form_name)
    {
      // Needs calculation_data and its command_line_arguments to be set.
      ShowArgsDEBUG(calculation_data.command_line_arguments.args, form_name);
    }

    public static void MessageBoxShowInformation(string message)
    {
      // The caption is the localized information title. The two-argument overload takes the
      // caption first and the message second.
      MessageBoxShowInformation(GetNameSolverDlgExt(LoadString(eSolverStringsXml.BSOLV_IDS_X_Information)), message);
    }

    public static void MessageBoxShowInformation(string caption, string message)
    {
      var buttons = System.Windows.Forms.MessageBoxButtons.OK;
      var icon = System.Windows.Forms.MessageBoxIcon.Information;

      if (FORM_parentWindow == (IntPtr)0)
        System.Windows.Forms.MessageBox.Show(new Form { TopMost = true }, LibMyConvert.GetNewLine(message), caption, buttons, icon);
      else
        MessageBox_Show(LibMyConvert.GetNewLine(message), caption, buttons, icon);
    }


    /// <summary>
    /// Nastaveni progress baru na hodnotu
    /// </summary>
    /// <param name="progress_bar">progress bar, ktery se nastavuje</param>
    /// <param name="ProgressPercentage">POCET PROCENT</param>
    public static void SetProgressBarValue(ProgressBar progress_bar, int ProgressPercentage)
    {
      int Value = ProgressPercentage;
      // Clamps to the bar's range, so 120 on a 0–100 bar becomes 100. The Value property is only
      // written when it differs from the current value.
      if (Value < progress_bar.Minimum)
        Value = progress_bar.Minimum;
      if (Value > progress_bar.Maximum)
        Value = progress_bar.Maximum;

      if (progress_bar.Value != Value)
      {
        progress_bar.Value = Value;
      }
    }

    public static void SetProgressBarValue(ProgressBar progress_bar, double PercentForce)
    {
      // PercentForce is a fraction, not a percent: on a 0–100 bar, 0.25 gives 25. Only the span is
      // scaled, without adding Minimum, so on a 10–110 bar 0.25 also gives 25. The cast truncates
      // toward zero.
      int ProgressPercentage = (int)((double)(
        (progress_bar.Maximum - progress_bar.Minimum)
        ) * PercentForce);
      int Value = ProgressPercentage;
      if (Value < progress_bar.Minimum)
        Value = progress_bar.Minimum;
      if (Value > progress_bar.Maximum)
        Value = progress_bar.Maximum;

      if (progress_bar.Value != Value)
        progress_bar.Value = Value;
    }

    public static void SetTrackBarValue(TrackBar trackBar1, double PercentForce)
    {
      // Same fraction scaling, clamping and write-on-change as the double ProgressBar overload,
      // applied to a TrackBar.
      int ProgressPercentage = (int)((double)(
        (trackBar1.Maximum - trackBar1.Minimum)
        ) * PercentForce);
      int Value = ProgressPercentage;
      if (Value < trackBar1.Minimum)
        Value = trackBar1.Minimum;
      if (Value > trackBar1.Maximum)
        Value = trackBar1.Maximum;

      if (trackBar1.Value != Value)
        trackBar1.Value = Value;
    }

    static void SETtext(System.Windows.Forms.TextBox text_box, bool is_selected, System.Drawing.Color back_color, System.Drawing.Color color_unselect)
    {
      // A selected box is shown with back_color; an unselected one is hidden and set to
      // color_unselect. Each property is only written when it differs.
      if (is_selected)
      {
        if (text_box.BackColor != back_color)
          text_box.BackColor = back_color;

        if (text_box.Visible == false)
          text_box.Visible = true;
      }
      else
      {
        if (text_box.BackColor != color_unselect)
          text_box.BackColor = color_unselect;

        if (text_box.Visible == true)
          text_box.Visible = false;
      }
    }

    /// <summary>
    /// "zkontroluje" dostupne sloupecky a obarvi je pokud souhlasi
    /// </summary>
    public static void SETtextBoxBackColor(
      ParColor[] arr_par_color,
      System.Windows.Forms.TextBox textBox_u,
      System.Windows.Forms.TextBox textBox_ux,
      System.Windows.Forms.TextBox textBox_uy,
      System.Windows.Forms.TextBox textBox_uz,
      System.Windows.Forms.TextBox textBox_fix,
      System.Windows.Forms.TextBox textBox_fiy,
      System.Windows.Forms.TextBox textBox_fiz,
      System.Windows.Forms.TextBox textBox_fi,
      System.Windows.Forms.TextBox textBoxU,
      System.Windows.Forms.TextBox textBoxFI,
      System.Windows.Forms.TextBox textBoxU_NAME,
      System.Windows.Forms.TextBox textBoxFI_NAME)
    {

      // The first pass records whether any shown entry is of type u or fi and takes its colour.
      // When several match, the last one wins.
      bool is_show_u = false;
      bool is_show_fi = false;

      var color_unselect = System.Drawing.SystemColors.Control;

      var color_u = System.Drawing.Color.White;
      var color_fi = System.Drawing.Color.White;

      var back_color_u = System.Drawing.SystemColors.Control;
      var back_color_fi = System.Drawing.SystemColors.Control;


      for (int ii = 0; ii < arr_par_color.Length; ii++)
      {
        if (arr_par_color[ii].is_show_graph == false)
          continue;

        switch (arr_par_color[ii].typ_parameter)
        {
          case eParameter.u:
            is_show_u = true;
            color_u = arr_par_color[ii].color;
            break;

          case eParameter.fi:
            is_show_fi = true;
            color_fi = arr_par_color[ii].color;
            break;
        }
      }

      // Binds the eight component boxes into the array by enum position. The array must therefore
      // reach the highest of these indexes, and each slot must hold the entry for that parameter.
      arr_par_color[(int)eParameter.u].text_box = textBox_u;
      arr_par_color[(int)eParameter.ux].text_box = textBox_ux;
      arr_par_color[(int)eParameter.uy].text_box = textBox_uy;
      arr_par_color[(int)eParameter.uz].text_box = textBox_uz;

      arr_par_color[(int)eParameter.fix].text_box = textBox_fix;
      arr_par_color[(int)eParameter.fiy].text_box = textBox_fiy;
      arr_par_color[(int)eParameter.fiz].text_box = textBox_fiz;
      arr_par_color[(int)eParameter.fi].text_box = textBox_fi;



      for (int ii = 0; ii < arr_par_color.Length; ii++)
      {
        // Every array entry's box is shown in its graph colour when is_show_graph is set, and
        // hidden otherwise.
        LibGlob.SETtext(arr_par_color[ii].text_box, arr_par_color[ii].is_show_graph,
          arr_par_color[ii].color, color_unselect);
      }

      // The value boxes take the u or fi graph colour. The name boxes only toggle visibility,
      // because their selected and unselected colours are both Control.
      LibGlob.SETtext(textBoxU, is_show_u, color_u, back_color_u);
      LibGlob.SETtext(textBoxFI, is_show_fi, color_fi, back_color_fi);
      LibGlob.SETtext(textBoxU_NAME, is_show_u, back_color_u, back_color_u);
      LibGlob.SETtext(textBoxFI_NAME, is_show_fi, back_color_fi, back_color_fi);

      if (is_show_u)
      {
        if (textBoxU.BackColor != color_u)
          textBoxU.BackColor = color_u;
      }
      else
      {
        if (textBoxU.BackColor != back_color_u)
          textBoxU.BackColor = back_color_u;
      }


      if (is_show_fi)
      {
        if (textBoxFI.BackColor != color_fi)
          textBoxFI.BackColor = color_fi;
      }
      else
      {
        if (textBoxFI.BackColor != back_color_fi)
          textBoxFI.BackColor = back_color_fi;
      }
    }



  }
}
