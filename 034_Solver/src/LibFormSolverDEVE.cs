/*
 * Shows one EE$ file at a time, lets the user edit it, choose its PRO name, language and
 * calculation spec, and start the solver. It also implements ILibFormMain, so the solver reports
 * back through this form. The constructor looks for a RESTART argument. Load fills the combo
 * boxes, registers them with control_xml and reads the selected EE$ file into the labels. Shown
 * enables the controls and starts the solver at once for a restarted process. During a run, solver
 * messages go into LibGlob.ListPageMessage, and SetPageMessage copies them into the Message tab
 * once START_SOLVER returns. Trace lines and events are written straight to their list boxes.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;

namespace Solver
{
  public partial class LibFormSolverDEVE : System.Windows.Forms.Form, ILibFormMain 
  {

    private string _product_name;
    public string product_name
    {
      get { return _product_name; }
      set { _product_name = value; }
    }

    private string _application_data_path_xml;
    public string application_data_path_xml
    {
      get { return _application_data_path_xml; }
      set { _application_data_path_xml = value; }
    }

    private string _solver_string_table_path_xml;
    public string solver_string_table_path_xml
    {
      get { return _solver_string_table_path_xml; }
      set { _solver_string_table_path_xml = value; }
    }

    private LibFormDlgSprut _form_dlg_sprut;       //!< dialogove okno sprutu
    public LibFormDlgSprut form_dlg_sprut
    {
      get { return _form_dlg_sprut; }
      set { _form_dlg_sprut = value; }
    }


    /// <summary>
    /// The command-line arguments passed to the constructor; they are scanned only once, for
    /// RESTART.
    /// </summary>
    private string[] args { set; get; }
    /// <summary>
    /// True when any argument equals RESTART in any letter case; FormSolverDialog_Shown then starts
    /// the solver without a click.
    /// </summary>
    private bool IsRestart { set; get; }
    /// <summary>
    /// Number of start attempts in this process. Once it is above zero, the START button launches a
    /// new process instead of calculating again here.
    /// </summary>
    private int COUNT_START_SOLVER { set; get; }


    public LibControlXml control_xml { set; get; }
    private int c { set; get; }


    /// <summary>
    /// Size taken right after InitializeComponent; LibFormSolverDEVE_ResizeEnd uses it as the
    /// minimum window size.
    /// </summary>
    private int this_Width { set; get; }
    private int this_Height { set; get; }

    /// <summary>
    /// Width recorded in FormSolverDialog_Shown and used as a minimum by
    /// FormSolverDialogNew_SizeChanged.
    /// </summary>
    private int this_Width_Origin { set; get; }

    /// <summary>
    /// Gate for comboBoxName_SelectedIndexChanged. It stays false until Shown and is cleared while
    /// ReadFileEE refills the name list, so that filling the list does not write the EE$ file back
    /// to disk.
    /// </summary>
    private bool make_comboBoxName_SelectedIndexChanged { set; get; }


    
    public LibFormSolverDEVE(string[] p_args)
    {
      InitializeComponent();

      LibGlob.Arguments.caller = eCaller.DEVE;

      args = p_args;

      IsRestart = false;
      COUNT_START_SOLVER = 0;

      // Example: for arguments { "x", "restart" }, the second one upper-cases to RESTART, so
      // IsRestart becomes true and the loop stops.
      foreach (string s in args)
      {
        if (s.ToUpper() == "RESTART")
        {
          IsRestart = true;
          break;
        }
      }

      LibGlob.IsDialog = true;

      this_Width = Width;
      this_Height = Height;
            
      product_name = Application.ProductName;
      // The settings XML sits next to the executable and is named after the product, e.g.
      // StartupPath\Solver.xml when the product name is Solver; control_xml is bound to this path.
      application_data_path_xml = Application.StartupPath + "\\" + product_name + ".xml";

      control_xml = new LibControlXml(application_data_path_xml);

    }

    /// <summary>
    /// Returns Yes when SolverStrings.xml exists. Otherwise it returns the user's answer to the
    /// question box, and Form1_Load closes the form only when that answer is No.
    /// </summary>
    private System.Windows.Forms.DialogResult InitGlobParam()
    {
      System.Windows.Forms.DialogResult dia_result = System.Windows.Forms.DialogResult.Yes;

      // Cesta k xml souboru s definici textu reportu
      solver_string_table_path_xml = Application.StartupPath + "\\" + "SolverStrings.xml";
      if (!File.Exists(solver_string_table_path_xml))
      {
        string msg = "String table missing.";
        string msg1 = "File: '" + solver_string_table_path_xml + "'";
        string msg2 = "Are You Sure You Want to Continue?";
        dia_result = LibGlob.MessageBoxShowQuestion(msg + "\n\n" + msg1 + "\n\n" + msg2 + "\n\n");
      }
      return dia_result;
    }

    private void Form1_Load(object sender, System.EventArgs e)
    {
      // Closing during Load still needs the return, so that none of the setup below runs for a
      // form that is going away.
      if (InitGlobParam() == System.Windows.Forms.DialogResult.No)
      {
        this.Close();
        return;
      }

      try
      {
        this.tabControl1.SelectedIndex = 0;

        // Recomputes the same path as the constructor; control_xml keeps the path it was created
        // with.
        product_name = Application.ProductName;
        application_data_path_xml = Application.StartupPath + "\\" + product_name + ".xml";

        comboBox_lang.Items.Clear();
        foreach (string s in Enum.GetNames(typeof(eLang)))
          comboBox_lang.Items.Add(s.ToUpper());
        // The language defaults to the third name of eLang. With fewer names this throws, and
        // the catch below reports it.
        comboBox_lang.SelectedIndex = 2;

        comboBox_spec.Items.Clear();
        // Spec names are listed upper-cased and the first one is the default; START_SOLVER and
        // CheckFiles pass this text on unchanged.
        foreach (string s in Enum.GetNames(typeof(eSpec)))
          comboBox_spec.Items.Add(s.ToUpper());
        comboBox_spec.SelectedIndex = 0;

        // Nastaveni ComboBoxu -> pridani do xml + degenerace na nulu
        control_xml.Add(this.comboBox_file_ee, true);
        control_xml.Add(this.comboBox_spec, false);
        control_xml.Add(this.comboBox_lang, false);

        // Nastaveni Edit_Controls na prazdny retezec
        label_system.Text = "";
        label_work_dir.Text = "";
        label_prg_dir.Text = "";
        label_solved.Text = "";

        // Runs after all three combo boxes are registered with control_xml and before
        // comboBox_file_ee.Text is tested below.
        control_xml.CTI();

        ToListBoxEvent("DEBUG start");

        // When the remembered EE$ path no longer exists, the content labels stay empty and no file
        // is read.
        if (File.Exists(comboBox_file_ee.Text))
        {
          ReadFileEE(comboBox_file_ee.Text, LibMyConvert.ToEnumLang(comboBox_lang.Text));
        }


      }
      catch (Exception ex)
      {
        LibGlob.MessageBoxShowException(ex);
      }

    }

    private void FormSolverDialog_Shown(object sender, EventArgs e)
    {


      this.Text = LibGlob.GetNameSolverDlg();

      // Taken in Shown rather than in the constructor, so it holds the width the form has once it
      // is displayed.
      this_Width_Origin = this.Width;

      // Turned on only here, after Load has filled comboBoxName, so that filling the list at
      // startup writes nothing to disk.
      make_comboBoxName_SelectedIndexChanged = true;

      SetButtonsEnable();


      // A restarted process skips CheckFiles here, because the process that relaunched it ran
      // CheckFiles before starting it.
      if (IsRestart)
      {
        MAKE_START_SOLVER();
      }

    }

    /// <summary>
    /// Opens the editor on the current EE$ path and reloads the labels only when the editor returns
    /// OK, so a cancelled edit leaves the display as it was.
    /// </summary>
    private void button_EditContentOfFileEE_Click(object sender, System.EventArgs e)
    {
      if (this.comboBox_file_ee.Items.Count < 1)
      {
        LibGlob.MessageBoxShowWarning("Není načten žádný EE$ soubor.\n\nSoubor EE$ otevřete prostřednictvím tlačítka\n'Open File ...'. " , "");
        return;
      }

      LibFormEditEE frm = new LibFormEditEE(this.comboBox_file_ee.Text, LibMyConvert.ToEnumLang(this.comboBox_lang.Text));
      if (frm.ShowDialog() == DialogResult.OK)
      {
        ReadFileEE(this.comboBox_file_ee.Text, LibMyConvert.ToEnumLang(this.comboBox_lang.Text));
      }

    }

    /// <summary>
    /// Keeps the width from dropping below the width recorded in Shown.
    /// </summary>
    private void FormSolverDialogNew_SizeChanged(object sender, EventArgs e)
    {
      if (this.Width < this_Width_Origin)
      {
        this.Width = this_Width_Origin;
      }

    }

    /// <summary>
    /// The Save, Delete, Content, Solver and Solver Events controls are all enabled exactly when at
    /// least one EE$ path is in the list. Each property is compared before it is assigned, so an
    /// unchanged state causes no assignment.
    /// </summary>
    private void SetButtonsEnable()
    {
      bool on = false;
      if (this.comboBox_file_ee.Items.Count > 0) on = true;

      if (this.button_save_file_as.Enabled != on) this.button_save_file_as.Enabled = on;
      if (this.button_delete_file_ee.Enabled != on) this.button_delete_file_ee.Enabled = on;
      if (this.groupBoxContent.Enabled != on) this.groupBoxContent.Enabled = on;      
      if (this.groupBoxSolver.Enabled != on) this.groupBoxSolver.Enabled = on;
      if (this.groupBoxSolverEvents.Enabled != on) this.groupBoxSolverEvents.Enabled = on;

    }

    /// <summary>
    /// The labels are cleared first, so that values from the previous file do not stay on screen
    /// when the new path does not exist.
    /// </summary>
    private void comboBox_file_ee_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.label_system.Text = "";
      this.label_work_dir.Text = "";
      this.label_prg_dir.Text = "";
      this.label_solved.Text = "";

      SetButtonsEnable();

      if (File.Exists(this.comboBox_file_ee.Text))
      {
        ReadFileEE(this.comboBox_file_ee.Text, LibMyConvert.ToEnumLang(this.comboBox_lang.Text));
        ToListBoxEvent("Read File EE$: " + this.comboBox_file_ee.Text);
      }

    }

    private void button_find_file_Click(object sender, EventArgs e)
    {
      try
      {
        ReadFileEE();
        ToListBoxEvent("Read File EE$: " + this.comboBox_file_ee.Text);
      }
      catch (Exception ex)
      {
        LibGlob.MessageBoxShowException(ex);
      }
    }

    private void button_save_file_as_Click(object sender, EventArgs e)
    {
      try
      {
        if (this.comboBox_file_ee.Items.Count < 1)
        {
          LibGlob.MessageBoxShowWarning("Není načten žádný EE$ soubor.\n\nSoubor EE$ otevřete prostřednictvím tlačítka\n'Open File ...'. " , "");
          return;
        }

        WriteFileEE();
        ToListBoxEvent("Save File EE$: " + this.comboBox_file_ee.Text);
      }
      catch (Exception ex)
      {
        LibGlob.MessageBoxShowException(ex);
      }
    }

    private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      button_save_file_as_Click(sender, e);
    }

    private void openToolStripMenuItem_Click(object sender, EventArgs e)
    {
      button_find_file_Click(sender, e);
    }

    /// <summary>
    /// control_xml.DeleteDir works on the file combo box. Enable states are recomputed afterwards
    /// because its item count may now be zero.
    /// </summary>
    private void button_delete_file_ee_Click(object sender, EventArgs e)
    {

      try
      {
        control_xml.DeleteDir(this.comboBox_file_ee);
        SetButtonsEnable();
      }
      catch (Exception ex)
      {
        LibGlob.MessageBoxShowException(ex);
      }
    }

    /// <summary>
    /// Reads the file into a new LibFileDataEE, copies its fields into the labels and check box,
    /// and refills the PRO list from the work directory with the stored name preselected. An
    /// exception from reading is shown and leaves whatever was already displayed.
    /// </summary>
    private void ReadFileEE(string FileName, eLang lang)
    {
      try
      {
        this.comboBox_file_ee.Text = FileName;

        LibFileDataEE file_data_ee = new LibFileDataEE();

        file_data_ee.Read(FileName, lang);

        this.label_system.Text = file_data_ee.system;
        this.label_work_dir.Text = file_data_ee.work_dir;
        this.label_prg_dir.Text = file_data_ee.prg_dir;

        // Only the value 1 checks the box; 0 and any other value leave it unchecked.
        if (file_data_ee.no_dlg == 1) this.checkBoxNoDlg.Checked = true;
        else  this.checkBoxNoDlg.Checked = false;

        this.label_solved.Text = file_data_ee.Solved.ToString();
        // ReadListFilesPRO catches its own exceptions, so an error there does not skip restoring
        // the flag on the line after it.
        make_comboBoxName_SelectedIndexChanged = false;
        ReadListFilesPRO(comboBoxName, this.label_work_dir.Text, file_data_ee.name);
        make_comboBoxName_SelectedIndexChanged = true;

      }
      catch (Exception e)
      {
        LibGlob.MessageBoxShowException("Could not read file from disk.", e);
      }
    }

    /// <summary>
    /// Picking another PRO name writes the EE$ file back at once, using the values shown on screen.
    /// With fewer than two names there is nothing to choose between, so nothing is written.
    /// </summary>
    private void comboBoxName_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!make_comboBoxName_SelectedIndexChanged)
        return;

      if (comboBoxName.Items.Count < 2)
        return;

      string FileName = this.comboBox_file_ee.Text;
      WriteFileEE(FileName, LibMyConvert.ToEnumLang(comboBox_lang.Text));
    }

    
    /// <summary>
    /// Lists the PRO names in path without extensions. The extension is checked again because a
    /// three-letter wildcard such as *.PRO also matches longer extensions like .PROX on Windows.
    /// Example: beam.PRO adds beam. The text is set to name even when name is not in the list, and
    /// the box is enabled only when it has two or more entries.
    /// </summary>
    private void ReadListFilesPRO(ComboBox combo_box, string path, string name)
    {
      try
      {
        combo_box.Items.Clear();
        foreach (string s in Directory.GetFiles(path, "*.PRO"))
        {
          string name_without_ext = Path.GetFileNameWithoutExtension(s);
          if (Path.GetExtension(s).ToUpper() == ".PRO")
            combo_box.Items.Add(name_without_ext);
        }

        combo_box.Text = name;

        if (combo_box.Items.Count > 1)
        {
          if (combo_box.Enabled == false)
            combo_box.Enabled = true;
        }
        else
        {
          if (combo_box.Enabled == true)
            combo_box.Enabled = false;
        }
      }
      catch (Exception e)
      {
        LibGlob.MessageBoxShowException("Could not read list of files PRO from disk.", e);
      }
    }


    /// <summary>
    /// Builds a fresh LibFileDataEE from the displayed values and writes it. Solved is parsed from
    /// label text with Convert.ToSingle in the current culture. An empty label throws a
    /// FormatException, which the catch below reports as a write failure.
    /// </summary>
    private void  WriteFileEE(string FileName, eLang lang)
    {
      try
      {
        this.comboBox_file_ee.Text = FileName;

        LibFileDataEE file_data_ee = new LibFileDataEE();

        file_data_ee.system = this.label_system.Text;
        file_data_ee.name = this.comboBoxName.Text;
        file_data_ee.work_dir = this.label_work_dir.Text;
        file_data_ee.prg_dir = this.label_prg_dir.Text;
        if (checkBoxNoDlg.Checked) file_data_ee.no_dlg = 1;
        else file_data_ee.no_dlg = 0;

        file_data_ee.Solved = Convert.ToSingle(this.label_solved.Text);
        file_data_ee.Write(FileName, lang);

      }
      catch (Exception e)
      {
        LibGlob.MessageBoxShowException("Could not write file to disk.", e);
      }
    }

    private void ReadFileEE()
    {
      // FindOpenFile returns true only when a file was chosen; comboBox_file_ee.Text then holds
      // that path.
      if (control_xml.FindOpenFile(this.comboBox_file_ee, "EE$ files (*.EE$)|*.EE$|All files (*.*)|*.*"))
      {
        ReadFileEE(this.comboBox_file_ee.Text, LibMyConvert.ToEnumLang(this.comboBox_lang.Text));
      }
    }

    private void WriteFileEE()
    {
      string FileName = this.comboBox_file_ee.Text;
      // The save dialog starts from the current path. Only a confirmed path is written and added
      // to the file list.
      if (control_xml.FindSaveFile(ref FileName, "EE$ files (*.EE$)|*.EE$|All files (*.*)|*.*"))
      {
        WriteFileEE(FileName, LibMyConvert.ToEnumLang(this.comboBox_lang.Text));
        control_xml.ComboBoxAdd(this.comboBox_file_ee, FileName);
      }
    }

    private void START_SOLVER()
    {
      LibFileDataEE file_data_ee = new LibFileDataEE();
      // Reads the EE$ file again from disk instead of using the labels. When Read returns false
      // the run is abandoned without any message here.
      if (!file_data_ee.Read(this.comboBox_file_ee.Text, LibMyConvert.ToEnumLang(this.comboBox_lang.Text)))
        return;

      // TestDir runs between the read and the write, so whatever it changes in file_data_ee is
      // written back below.
      file_data_ee.TestDir();

      eLang lang = LibMyConvert.ToEnumLang(this.comboBox_lang.Text);

      try
      {
        file_data_ee.Write(this.comboBox_file_ee.Text, lang);
      }
      catch (Exception e)
      {
        LibGlob.MessageBoxShowException(e);
        return;
      }

      this.Text = LibGlob.GetNameSolverDlg();

      ToListBoxEvent(this.comboBox_spec.Text.ToUpper() + " start");

      // Arguments are the EE$ path, the language text, "0" and the spec text. The same four values
      // are used in MAKE_START_SOLVER and CheckFiles.
      LibGlob.calculation_data = new LibCalculactionData(
        new LibCommandLineArguments(
        this.comboBox_file_ee.Text,
        this.comboBox_lang.Text,
        "0",
        this.comboBox_spec.Text),
        eCaller.DEVE);

      LibGlob.calculation_data.ShowDialogCalc(this);

      // Logged after ShowDialogCalc returns.
      ToListBoxEvent(this.comboBox_spec.Text.ToUpper() + " end");

    }

    /// <summary>
    /// Returns false, with an error box, at the first problem. First, the EE$ file is copied into
    /// the work directory as name.EE$ when that directory exists and the copy is missing. Example:
    /// work_dir C:\w and name beam give C:\w\beam.EE$. Then the program directory, the work
    /// directory and, unless the spec is femtors, the PRO file must exist. Any exception also gives
    /// false.
    /// </summary>
    private bool CheckFiles()
    {
      try
      {
        LibFileDataEE file_data_ee = new LibFileDataEE();
        string file_name_ee = this.comboBox_file_ee.Text;
        file_data_ee.Read(file_name_ee, LibMyConvert.ToEnumLang(this.comboBox_lang.Text));

        // Pokud neexistuje ve vypoctovem adresari kopie EE$, vyrobim ji z definovaneho EE$
        string file_name_ee_work = Path.Combine(file_data_ee.work_dir, file_data_ee.name + ".EE$");
        if (Directory.Exists(file_data_ee.work_dir) && !File.Exists(file_name_ee_work))
          File.Copy(file_name_ee, file_name_ee_work);

        if (!Directory.Exists(file_data_ee.prg_dir))
        {
          LibGlob.MessageBoxShowError("Programový adresář '" + file_data_ee.prg_dir + "' definovaný v souboru '"+ file_name_ee+"' není nalezen.");
          return false;
        }

        if (!Directory.Exists(file_data_ee.work_dir))
        {
          LibGlob.MessageBoxShowError("Pracovní adresář '" + file_data_ee.work_dir + "' definovaný v souboru '" + file_name_ee + "' není nalezen.");
          return false;
        }

        LibCommandLineArguments command_line_arguments = new LibCommandLineArguments(
                                                        this.comboBox_file_ee.Text,
                                                        this.comboBox_lang.Text,
                                                        "0",
                                                        this.comboBox_spec.Text);

        // A PRO file is required unless femtors is chosen in the dialog or set in LibGlob.Arguments.spec.
        if (command_line_arguments.GetESpec() != eSpec.femtors)
          if (LibGlob.Arguments.spec != eSpec.femtors)
            if (!File.Exists(file_data_ee.GetFullNamePRO()))
            {
              LibGlob.MessageBoxShowError("Na pracovním adresáři '" + file_data_ee.work_dir + "'\nchybí soubor PRO '" + file_data_ee.GetFullNamePRO() + "'\ndefinovaný v souboru EE$ '" + file_name_ee + "'.");
              return false;
            }
      }
      catch (Exception ex)
      {
        LibGlob.MessageBoxShowException(ex);
        return false;
      }
      return true;
    }

    /// <summary>
    /// The first start runs in this process. Later starts launch the executable again with RESTART
    /// and close this form, and the new process starts the calculation in its Shown handler.
    /// </summary>
    private void button_START_SOLVER_Click(object sender, EventArgs e)
    {
      if (!CheckFiles())
        return;

      if (COUNT_START_SOLVER > 0)
      {
        System.Diagnostics.Process.Start(Application.ExecutablePath, "RESTART");
        this.Close();
        return;
      }

      MAKE_START_SOLVER();

    }


    /// <summary>
    /// With No dialog checked, LibGlob.calculation_data is created when it is null and the user
    /// must confirm before going on. The graph and message buffer are reset so this run starts
    /// empty. The message and nonlinear pages are filled only after START_SOLVER returns.
    /// </summary>
    private void MAKE_START_SOLVER()
    {

      if (checkBoxNoDlg.Checked)
      {
        if (LibGlob.calculation_data == null)
        {
          LibGlob.calculation_data = new LibCalculactionData(
            new LibCommandLineArguments(
                this.comboBox_file_ee.Text,
                this.comboBox_lang.Text,
                "0",
                this.comboBox_spec.Text),
                eCaller.DEVE);
        }

        if (LibGlob.MessageBoxShowQuestion("Zobrazení průběhu výpočtu bude potlačeno (NoDialog = 1 v EE$).\nSkutečně chcete spustit výpočet?") != DialogResult.Yes)
          return;
      }

      try
      {
        // The same call runs in Form1_FormClosing.
        control_xml.ZAPIS();
        LibGlob.graf_new = null;
        // A fresh list, because ToListBoxMessage appends to it for every solver event during the
        // run.
        LibGlob.ListPageMessage = new List<string>();
        START_SOLVER();

        SetPageMessage();
        SetPageNonlinear();
      }
      catch (Exception e)
      {
        LibGlob.MessageBoxShowException(e);
      }

      // Counted even after an exception, so the next START click launches a new process.
      COUNT_START_SOLVER++;
      // Zpusobit zobrazeni okna na popredi

      this.Focus();
      this.BringToFront();
      // Switching TopMost on and off raises the window above other windows without leaving it
      // pinned on top.
      this.TopMost = true;
      this.TopMost = false;
    }

    /// <summary>
    /// Fills the Message tab from the buffer. Each line is numbered and the number is left-padded
    /// to four characters, e.g. 7 gives "   7 | text". After 1000 lines a note with the total is
    /// added, e.g. 1500 messages show 1000 lines plus the note.
    /// </summary>
    private void SetPageMessage()
    {

      try
      {
        Cursor = Cursors.WaitCursor;
        listBoxMessage.BeginUpdate();
        if (LibGlob.ListPageMessage != null)
        {
          int line = 0;
          string s_line;
          listBoxMessage.Items.Clear();
          foreach (string s in LibGlob.ListPageMessage)
          {
            line++;
            if (line > 1000)
            {
              ToListBox(listBoxMessage, "Je zobrazeno prvních 1000 zpráv z celkového počtu " + LibGlob.ListPageMessage.Count.ToString() + " zpráv.", false);
              break;
            }

            s_line = line.ToString();
            while (s_line.Length < 4)
              s_line = " " + s_line;
            s_line = s_line + " | " + s;
            ToListBox(listBoxMessage, s_line, false);
          }
        }
        listBoxMessage.EndUpdate();

      }
      catch (Exception e)
      {
        LibGlob.MessageBoxShowException(e);
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }


    private void SetPageNonlinear()
    {
      // The graph and table buttons are enabled only when the manager holds more than one point;
      // this method never disables them.
      if (LibGlob.graf_new != null)
      {
        if (LibGlob.graf_new.manager_data.count_all > 1)
        {
          button_show_nonlinear_graph.Enabled = true;
          button_show_data_table.Enabled = true;
        }
        try
        {
          Cursor = Cursors.WaitCursor;
        }
        catch (Exception e)
        {
          LibGlob.MessageBoxShowException(e);
        }
        finally
        {
          Cursor = Cursors.Default;
        }
      }
  
    }

    private void button_show_nonlinear_graph_Click(object sender, EventArgs e)
    {
      LibFormNonlinearGraph frm = new LibFormNonlinearGraph();
      frm.ShowDialog();
    }

    private void button_show_data_table_Click(object sender, EventArgs e)
    {
      LibFormShowDataTableNonlinear frm = new LibFormShowDataTableNonlinear();
      frm.ShowDialog();
    }



    private void buttonClear_Click(object sender, System.EventArgs e)
    {

      // Only the list boxes are cleared. LibGlob.ListPageMessage keeps its entries until the next
      // run replaces it.
      this.listBoxEvent.Items.Clear();
      this.listBoxMessage.Items.Clear();
      this.listBoxTrace.Items.Clear();
    }

    private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      try
      {
        // An exception is only shown and the form still closes, because e.Cancel is not set.
        control_xml.ZAPIS();
      }
      catch (Exception err)
      {
        LibGlob.MessageBoxShowException(err);
      }
    }

    private void FormSolverDialog_FormClosed(object sender, FormClosedEventArgs e)
    {

    }

    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void LibFormSolverDEVE_ResizeEnd(object sender, EventArgs e)
    {
      // Example: with this_Width 415, a drag that leaves the width at 300 sets it back to 415;
      // height is handled the same way.
      if (this.Width < this_Width)
      {
        this.Width = this_Width;
      }

      if (this.Height < this_Height)
      {
        this.Height = this_Height;
      }

    }

    #region Implementace rozhrani ILibFormMain

    /// <summary>
    /// The newly added line is selected, which scrolls the list to the latest entry. With
    /// ShowDateTime, the line starts with the current local time and " | ".
    /// </summary>
    public void ToListBox(ListBox list_box, string s, bool ShowDateTime = true)
    {
      try
      {
        // Protoze se do listu zapisuje z eventu ze solveru tak je potreba pouzit invoke.
        Invoke(new MethodInvoker(() => {
          if (ShowDateTime)
            list_box.Items.Add(System.DateTime.Now.ToString() + " | " + s);
          else 
            list_box.Items.Add(s);
          list_box.SelectedIndex = list_box.Items.Count - 1;
        }));
       }
      catch (System.Exception e)
      {
        LibGlob.MessageBoxShowException(e);
      }
    }

    public void ToListBoxEvent(string s)
    {
      ToListBox(this.listBoxEvent, s);
    }

    /// <summary>
    /// Does not touch the UI; the line is kept in the buffer and shown by SetPageMessage after the
    /// run. The buffer must have been created, as MAKE_START_SOLVER does before each run.
    /// </summary>
    public void ToListBoxMessage(string s)
    {
      LibGlob.ListPageMessage.Add(s);
    }

    public void ToListBoxTrace(string s)
    {
      ToListBox(this.listBoxTrace, s);
    }

    /// <summary>
    /// Both imports bind the same entry point, in the 32-bit and the 64-bit library.
    /// </summary>
    [DllImport("For.dll", EntryPoint = "SetNoSendData", CallingConvention = CallingConvention.Cdecl)]
    public static extern void SetNoSendData(long NoDlg);

    [DllImport("For64.dll", EntryPoint = "SetNoSendData", CallingConvention = CallingConvention.Cdecl)]
    public static extern void SetNoSendData64(long NoDlg);


    /// <summary>
    /// Picks the import that matches LibGlob.GetPlatform. On any other platform the call does
    /// nothing.
    /// </summary>
    public void iSetNoSendData(long NoSendData)
    {

      switch (LibGlob.GetPlatform())
      {
        case ePlatform.x86: 
          {
            SetNoSendData(NoSendData);
            break;
          }

        case ePlatform.x64:
          {
            SetNoSendData64(NoSendData);
            break;
          }

        default:
          break;
      }
    }

    /// <summary>
    /// Turns each solver event into one line of text. Almost all go to the message buffer, eTrace
    /// goes directly to the Trace list box, and types without a case are ignored.
    /// </summary>
    public void ToListBox(LibEventSolverApiArgs e)
    {
      eEVENT eventt = (eEVENT)e.Type;

      switch (eventt)
      {
        case eEVENT.eLightButton:
          {               
            ToListBoxMessage("PrepniC: number=" + e.Short1.ToString());
            break;
          }
        case eEVENT.eSetText:
          {
            ToListBoxMessage("VpisC: radek = " + e.Short1.ToString() + " sloupec =" + e.Short2 + " text = '" + e.Message1 + "'");
            break;
          }
        case eEVENT.eSetInfoLine:
          {
            ToListBoxMessage("SetInfoLineC: radek = '" + e.Short1 + "' textL = '" + e.Message1 + " textR = '" + e.Message2 + "'");
            break;
          }
        case eEVENT.eKonec:
          {
            ToListBoxMessage("KonecC: status = " + e.Short1.ToString());
            break;
          }
        case eEVENT.eKonec2:
          {
            ToListBoxMessage("Konec2C: status = " + e.Short1.ToString() + " n = " + e.Short2.ToString());
            break;
          }
        case eEVENT.eKonec3:
          {
            ToListBoxMessage("Konec3C: status = " + e.Short1.ToString() + " n = " + e.Short2.ToString() + " m = " + e.Short3.ToString());
            break;
          }
        case eEVENT.eShowErrWarn:
          {
            // Zde se v nekterych pripadech aktualizuji edit_controls
            ToListBoxMessage("ShowErrWarnC: text = '" + e.Message1 + "' kill = " + e.Status.ToString());
            break;
          }
        case eEVENT.eShowDimErr:
          {
            ToListBoxMessage("X ShowDimErrC: nadpisOkna = '" + e.Message1 + " text = '" + e.Message2 + "'");
            break;
          }
        case eEVENT.eShowErrorYesNo:
          {
            ToListBoxMessage("ShowYesNoC: nadpisOkna = '" + e.Message1 + " text = '" + e.Message2 + "' navrat = " + e.Status.ToString());
            break;
          }
        case eEVENT.eShowMsg:
          {
            ToListBoxMessage("ShowMsg: nadpisOkna = '" + e.Message1 + " text = '" + e.Message2 + "' navrat = " + e.Status.ToString());
            break;
          }
        case eEVENT.eDotaz:
          {
            ToListBoxMessage("DotazC: nadpisOkna = '" + e.Message1 + " text = '" + e.Message2 + "' navrat = " + e.Status.ToString());
            break;
          }
        case eEVENT.eSetProgress1:
          {
            ToListBoxMessage("DoProcC: celek = " + e.Short1 + " cast = " + e.Short2);
            break;
          }

        case eEVENT.eGetStateCalculation:
          {
            ToListBoxMessage("GetStateCalculation");
            break;
          }

        case eEVENT.eShowDynInfo:
          {
            ToListBoxMessage("DynInfoC: Vlastní číslo č. = " + e.Short2 + " Frekvence = " + e.Value + " Vlastní Perioda = " + e.Value);
            break;
          }

        case eEVENT.eGetText:
          {
            ToListBoxMessage("GetTextC: id = " + e.MessageId.ToString() + " veta = '" + e.Message1 + "'");
            break;
          }

        case eEVENT.eGetName:
          {
            ToListBoxMessage("GetNameC: veta = '" + e.Message1 + "'");
            break;
          }
        case eEVENT.eAddPointToGraf:
          {
            ToListBoxMessage("AddPointToGraf:  incr = " + e.Short1.ToString() + " iter = " + e.Short2.ToString() + " node = " + e.Short3.ToString() + " value = " + e.Value.ToString() + " percent_force = " + e.PercentForce.ToString());
            break;
          }
        case eEVENT.eAddPointToGraf2:
          {
            ToListBoxMessage("AddPointToGraf2:  incr = " + e.Short1.ToString() + " iter = " + e.Short2.ToString() + " node = " + e.Short3.ToString() + " value = " + e.Value.ToString() +" par = " + e.MessageId.ToString()  + " percent_force = " + e.PercentForce.ToString());
            break;
          }
        case eEVENT.eSetNumberToText:
          {
            ToListBoxMessage("SetNumToTxtC: Message=" + e.Message1 + " Value=" + e.Short1);
            break;
          }

        case eEVENT.eTrace:
          {
            string my_msg = "";
            try
            {
              // Message1 is used as a format string whose placeholders {0}..{3} take Short1,
              // Short2, Short3 and Value. Example: "inc {0} it {1}" with 3 and 7 gives "inc 3 it
              // 7". A bad format string logs the exception text and the format string instead.
              my_msg = string.Format(e.Message1, e.Short1, e.Short2, e.Short3, e.Value);
            }
            catch (System.Exception exeption)
            {
              my_msg = "Exception '" + exeption.Message + "'. Format = '" + e.Message1 + "'.";
            }

            ToListBoxTrace("Trace: " + my_msg);
          }
          break;
        case eEVENT.eWriteTextToLOG:
          {
            ToListBoxMessage("WriteTextToLOG: text = '" + e.Message1);
          }
          break;
        
        case eEVENT.eSetKill:
          {
            ToListBoxMessage("SetKill");
            break;
          }

      } // End case
    }

    #endregion



  }


}
