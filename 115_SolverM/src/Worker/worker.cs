/*
 * Turns solver messages and command-line arguments into usable values. data_header decodes
 * received ASCII bytes; JsonInit splits them into flat tokens, and JsonParse, which needs a prior
 * JsonInit, returns the token after a quoted key. ForDiagnosticLogFile deletes and reads a
 * diagnostic log in a work directory. HeadlessSolverSink's Tcp-prefixed methods pass their event
 * arguments to LibParCommunication, and its other interface methods do nothing. BaseArguments
 * keeps one string per eArgkey; Parse fills them from "-key value" pairs, and typed properties
 * convert those strings, using defaults where a string is empty.
 */
using static SolverM.InputBinaryFile;
using SolverMi;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Xml.Serialization;
using Solver;
using Solver.JSON;

namespace SolverM.Worker
{
  public class data_header
  {
    /// <summary>
    /// Token array built by JsonInit. It is null from construction until a JsonInit call succeeds,
    /// and JsonParse throws while it is null.
    /// </summary>
    private string[] json_arr;
    public string guid;            // OK for MANAGER, RFEM, RSTAB

    public eMessageType message_type { get; set; }          // OK for MANAGER, RFEM, RSTAB


    #region Construct

    public data_header(eMessageType p_message_type)
    {
      // Copies the value LibParCommunication.guid has at construction time. A later change there
      // does not alter this header.
      guid = LibParCommunication.guid;
      json_arr = null;
      message_type = p_message_type;
    }
    #endregion

    public eMessageType GetMessageType()
    {
      return message_type;
    }

    public string ReplaceGuid(string s)
    {
      // Replaces every literal "$guid$" placeholder. For example, "id=$guid$" with guid "abc"
      // becomes "id=abc". A null s throws.
      return s.Replace("$guid$", guid);
    }

    /// <summary>
    /// Escapes backslashes and double quotes of a text put into a quoted JSON value.
    /// </summary>
    protected static string JsonEscape(string s)
    {
      // Backslashes are doubled before quotes are escaped. In the reverse order, the backslash
      // added in front of each quote would be doubled too. Example: a"b\c becomes a\"b\\c. A null
      // input returns null.
      return s?.Replace("\\", "\\\\").Replace("\"", "\\\"");
    }


    /// <summary>
    /// JSON response
    /// </summary>
    public string JsonGetString(byte[] byte_message, int read_byte_message)
    {
      string json = "";
      // Zero bytes returns the empty string without decoding. Otherwise ASCII decoding turns every
      // byte above 127 into '?'.
      if (read_byte_message == 0) return json;

      try
      {
        json = System.Text.Encoding.ASCII.GetString(byte_message, 0, read_byte_message);
      }
      catch (Exception ex)
      {
        // On an exception, such as a count larger than the buffer, the exception is shown and the
        // empty string is still returned.
        LibGlob.MessageBoxShowException($"Exception - JsonGetString", ex);
      }
      return json;
    }

    /// <summary>
    /// JSON array
    /// </summary>
    public void JsonInit(byte[] byte_message, int read_byte_message)
    {
      // Zero bytes leaves json_arr unchanged, so it keeps the previous tokens, or null.
      if (read_byte_message == 0) return;

      try
      {
        string json = System.Text.Encoding.ASCII.GetString(byte_message, 0, read_byte_message);
        Trace.WriteLine(json);

        // Flattens the text into tokens. For example, {"name":"abc","n":5} gives "name", "abc", n
        // and 5, with the quote characters kept on the first three. A value that contains a colon
        // or comma splits into several tokens, and nested objects lose their structure.
        var delimiters = new string[] { ":", "{", "}", "," };
        // Drops whitespace-only pieces and trims the rest, so spaces around delimiters do not
        // become tokens.
        var json_arr1 = json.Split(delimiters, StringSplitOptions.RemoveEmptyEntries).Where(text => text.Trim().Length > 0).Select(text => text.Trim());
        json_arr = json_arr1.ToArray();
      }
      catch (Exception ex)
      {
        // After an exception, json_arr keeps its earlier value.
        LibGlob.MessageBoxShowException($"Exception - JsonInit", ex);
      }
    }

    public string JsonParse(string key)
    {
      if (json_arr == null)
      {
        LibGlob.MessageBoxShowInformation("JsonParse", "Před voláním funkce JsonParse je potřeba provést inicializaci voláním funkce JsonInit.");
        throw new Exception("JsonParse: Před voláním funkce JsonParse je potřeba provést inicializaci voláním funkce SetJsonParse.");
      }
      // The key is matched with surrounding quotes, exactly and case-sensitively, and the first
      // match wins, even a value token. For key n in the example above, the token "n" matches and
      // 5 is returned. Values come back raw, so "abc" keeps its quotes. A key that is the last
      // token makes id + 1 out of range, which throws.
      int id = Array.IndexOf(json_arr, "\"" + key + "\"");
      if (id < 0)
      {
        LibGlob.MessageBoxShowInformation("JsonParse", $"Hledaný klíč '{key}' není nalezen.");
        throw new Exception($"Solver.JSON:JsonParse: Hledaný klíč '{key}' není nalezen.");
      }
      return json_arr[id + 1];
    }
  }

  /// <summary>
  /// Wraps the file for_diagnostic_file.log in a work directory: it can delete the file and read
  /// its lines.
  /// </summary>
  internal class ForDiagnosticLogFile
  {
    #region property
    private string WorkPath { get; set; }
    private string Name { get; set; }
    public string FilePathName { get; set; }

    private eLang Lang { get; set; }
    #endregion


    public ForDiagnosticLogFile(string p_WorkPath, eLang p_Lang)
    {
      WorkPath = p_WorkPath;
      // WorkPath is joined without a separator, so it must end with one. For example, "work/"
      // gives "work/for_diagnostic_file.log".
      FilePathName = WorkPath + "for_diagnostic_file.log";
      Lang = p_Lang;
    }

    /// <summary>
    /// Smaže diagnostický soubor pokud existuje
    /// </summary>
    public bool Delete()
    {
      // Returns true only when the file existed and was deleted. A missing file or any exception
      // gives false.
      bool b = false;
      try
      {
        if (File.Exists(FilePathName))
        {
          File.Delete(FilePathName);
          b = true;
        }
      }
      catch
      {
        b = false;
      }
      return b;
    }

    private string GetLine(StreamReader stream_reader)
    {
      var line = stream_reader.ReadLine();
      // Passes null through at end of stream, which is how GetListBody stops reading. Other lines
      // come back trimmed.
      if (line == null) return line;

      line = line.Trim();
      return line;
    }


    public string GetStringBody()
    {
      List<string> body = GetListBody();
      string s = "";
      foreach (var item in body)
      {
        // Each line gets a leading space and single quotes. For example, lines a and b give " 'a'
        // 'b'". An empty or missing file gives "".
        s += $" '{item}'";
      }
      return s;
    }

    public List<string> GetListBody()
    {
      List<string> body = new List<string>();
      string v;
      try
      {
        if (File.Exists(FilePathName))
        {
          // The file is decoded with the encoding LibMyConvert.GetEncoding picks for Lang.
          using (var file = new StreamReader(FilePathName, LibMyConvert.GetEncoding(Lang)))
          {
            while (true)
            {
              v = GetLine(file);
              if (v == null) break;
              // Drops lines containing "Unknown", matched case-sensitively. Blank lines stay as
              // empty strings because only trimming is applied.
              if (v.Contains("Unknown") == false)
              {
                body.Add(v);
              }
            }
          }
        }
      }
      catch
      {
      }
      // Holds the lines read before any error, because the catch swallows exceptions. A missing
      // file gives an empty list.
      return body;
    }
  }
}


namespace SolverM.Worker
{
  /// <summary>
  /// TcpIO.  Implementation provided in the form of LibParCommunication.cs
  /// Tcp libray stream_loc file functions receives messages by TCP/IP, and show form (LibParCommunication.StreamLoc...)
  /// DON'T CHANGE IT UNLESS YOU DISTINCTLY KNOW WHAT YOU ARE DOING
  /// </summary>
  public class HeadlessSolverSink : ILibCalculation, ITcpLibCalculation
  {

    #region Zobrazeni vse pres TCP/IP

    /// <summary>
    /// Each Tcp method below hands its event arguments unchanged to the
    /// LibParCommunication.StreamLoc member with the matching name.
    /// </summary>
    public void TcpLightButton(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocLightButton(e);
    }

    public void TcpSendMessage(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocSendMessage(e);
    }
    public void TcpSetText(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocSetText(e);
    }
    public void TcpSetInfoLine(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocSetInfoLine(e);
    }
    public void TcpKonec(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocKonec(e);
    }

    public void TcpKonec2(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocKonec2(e);
    }
    public void TcpKonec3(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocKonec3(e);
    }
    public void TcpShowErrWarn(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocShowErrWarn(e);
    }

    public void TcpShowDimErr(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocShowDimErr(e);
    }

    public void TcpShowErrorYesNo(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocShowErrorYesNo(e);
    }

    public void TcpShowMsg(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocShowMsg(e);
    }

    public void TcpDotaz(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocDotaz(e);
    }
    public void TcpSetProgress1(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocSetProgress1(e);
    }

    public void TcpGetStateCalculation(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocGetStateCalculation(e);
    }

    public void TcpShowDynInfo(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocShowDynInfo(e);
    }

    /// <summary>
    /// In use for RSTAB (coding 08)
    /// </summary>
    /// <param name="e"></param>
    public void TcpGetText(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocGetText(e);
    }

    /// <summary>
    /// In use for RSTAB (coding 08)
    /// </summary>
    /// <param name="e"></param>
    public void TcpGetName(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocGetName(e);
    }

    public void TcpSoilinIteration(LibEventSolverApiArgs e)
    {
      // Only e.Short1 is passed on here, not the whole argument object.
      LibParCommunication.StreamLocSoilinIteration(e.Short1);
    }

    /// <summary>
    /// lib_calculation
    /// </summary>
    /// <param name="e"></param>
    public void TcpAddPointToGraf(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocAddPointToGraf(e);
    }
    public void TcpAddPointToGraf2(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocAddPointToGraf2(e);
    }
    public void TcpAddPointToGraf2long(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocAddPointToGraf2long(e);
    }

    public void TcpNewLogBatData(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocNewLogBatData(e);
    }

    public void TcpLogBatLine(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocLogBatLine(e);
    }

    public void TcpSetNumberToText(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocSetNumberToText(e);
    }

    public void TcpTrace(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocTrace(e);
    }

    public void TcpWriteTextToLOG(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocWriteTextToLOG(e);
    }

    public void TcpSetKill(LibEventSolverApiArgs e)
    {
      LibParCommunication.StreamLocSetKill(e);
    }

    /// <summary>
    /// Has no LibParCommunication counterpart and does nothing.
    /// </summary>
    public void TcpSetCursorDefault()
    {
    }

    public void Tcp_SM_Error(LibEventSolverApiArgs e)
    {
      // Its target is SM_StreamLocError, which breaks the StreamLoc naming pattern of the others.
      LibParCommunication.SM_StreamLocError(e);
    }

    #endregion Zobrazeni vse pres TCP/IP


    // All prázdné
    #region Volba UI

    /// <summary>
    /// Lightning - not really used
    /// </summary>
    /// <param name="e"></param>
    public void LightButton(LibEventSolverApiArgs e)
    {
    }

    /// <summary>
    /// In use for RSTAB (coding 08)
    /// </summary>
    /// <param name="e"></param>
    public void SetText(LibEventSolverApiArgs e)
    {
    }

    /// <summary>
    /// In use for RSTAB (coding 08), SetInfoLine_InInformationWindows (6 locations), 1 locations: StabLin_EigenvalueSensitiv, or StabLin_BucklingLength_Eigenvector
    /// </summary>
    /// <param name="e"></param>
    public void SetInfoLine(LibEventSolverApiArgs e)
    {
    }

    /// <summary>
    /// Like the other methods in this region, this has an empty body, so calls through
    /// ILibCalculation have no effect here.
    /// </summary>
    public void Konec(LibEventSolverApiArgs e)
    {
    }
    public void Konec2(LibEventSolverApiArgs e)
    {
    }
    public void Konec3(LibEventSolverApiArgs e)
    {
    }
    public void ShowErrWarn(LibEventSolverApiArgs e)
    {
    }

    public void ShowDimErr(LibEventSolverApiArgs e)
    {
    }

    public void ShowErrorYesNo(LibEventSolverApiArgs e)
    {
    }

    public void ShowMsg(LibEventSolverApiArgs e)
    {
    }

    public void Dotaz(LibEventSolverApiArgs e)
    {
    }
    public void SetProgress1(LibEventSolverApiArgs e)
    {
    }

    public void GetStateCalculation(LibEventSolverApiArgs e)
    {
    }

    public void ShowDynInfo(LibEventSolverApiArgs e)
    {
    }

    /// <summary>
    /// In use for RSTAB (coding 08)
    /// </summary>
    /// <param name="e"></param>
    public void GetText(LibEventSolverApiArgs e)
    {
    }

    /// <summary>
    /// In use for RSTAB (coding 08)
    /// </summary>
    /// <param name="e"></param>
    public void GetName(LibEventSolverApiArgs e)
    {
    }

    /// <summary>
    /// lib_calculation
    /// </summary>
    /// <param name="e"></param>
    public void AddPointToGraf(LibEventSolverApiArgs e)
    {
    }

    public void AddPointToGraf2(LibEventSolverApiArgs e)
    {
    }
    public void AddPointToGraf2long(LibEventSolverApiArgs e)
    {
    }

    public void NewLogBatData(LibEventSolverApiArgs e)
    {
    }

    public void LogBatLine(LibEventSolverApiArgs e)
    {
    }

    public void SetNumberToText(LibEventSolverApiArgs e)
    {
    }

    public void Trace(LibEventSolverApiArgs e)
    {
    }

    public void WriteTextToLOG(LibEventSolverApiArgs e)
    {
    }

    public void SetKill(LibEventSolverApiArgs e)
    {
    }

    public void SetCursorDefault()
    {
    }
    #endregion Selhani UI

  }

  /// <summary>
  /// Argumenty příkazové řádky solveru.
  /// </summary>
  public class BaseArguments
  {
    #region Properties
    /// <summary>
    /// Všechny parametry pro solver
    /// </summary>
    private string[] ARGS_upravene { get; set; }

    /// <summary>
    /// Init gives every eArgkey an entry, so the property indexers never hit a missing key. Parse
    /// later overwrites all of them.
    /// </summary>
    private Dictionary<eArgkey, string> dictionary;

    public int? soilin_iter;

    /// <summary>
    /// Grows by one for each key GetInputFromArgs finds. Calling Parse again counts the same keys
    /// again.
    /// </summary>
    public int pocet_skutecne_nactenych_argumentu { get; private set; }

    /// <summary>
    /// "ON" or "OFF"
    /// </summary>
    public eOnOff expect_calculation_state
    {
      get
      {
        // Compares after trimming, without regard to case. Any other text, including an empty
        // value, gives OFF.
        if (dictionary[eArgkey.expect_calculation_state].Trim().ToUpper() == "ON")
        {
          return eOnOff.ON;
        }
        else
        {
          return eOnOff.OFF;
        }
      }
    }
    public string guid
    {
      get
      {
        return dictionary[eArgkey.guid];
      }
      set { dictionary[eArgkey.guid] = value; }
    }

    /// <summary>
    /// Interval for progress indicator. 
    /// From 'manager' program (launching rfem etc.).
    /// </summary>
    public (float from, float to) scale_progress
    {
      get
      {
        (float, float) interval = (0, 1);
        // Always true after Init, so an empty string reaches the split and yields the default
        // interval (0, 1).
        if (dictionary.ContainsKey(eArgkey.scale_progress))
        {
          // Split the string at the delimiters
          string[] parts = dictionary[eArgkey.scale_progress].Trim().Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

          // A value like "0.2:0.8" gives (0.2, 0.8). Any count of parts other than two, such as
          // "1:2:3", keeps the default.
          if (parts != null && parts.Length == 2)
          {
            // DECIMAL SEPARATOR!
            if (float.TryParse(parts[0], out float number1) && float.TryParse(parts[1], out float number2))
            {
              // float.TryParse uses the current culture, so the decimal separator must match it.
              // If either part fails, the default stays. The setter writes with the same culture.
              interval = (number1, number2);
            }
          }
        }
        return interval;
      }
      set { dictionary[eArgkey.scale_progress] = $"{value.Item1}:{value.Item2}"; }
    }


    public string port
    {
      get
      {
        return dictionary[eArgkey.port];
      }
      set { dictionary[eArgkey.port] = value; }
    }

    public int int_port
    {
      get
      {
        // A blank port gives 0. Non-numeric text makes int.Parse throw FormatException.
        if (this.port.Trim() == "")
        {
          return 0;
        }
        else
        {
          return int.Parse(this.port);
        }

      }
    }

    public string ip_adress
    {
      get { return dictionary[eArgkey.ip_adress]; }
      set { dictionary[eArgkey.ip_adress] = value; }
    }

    public eCaller caller
    {
      get
      {
        // An empty caller defaults to MANAGER. Otherwise LibMyConvert.ToEnum converts the stored
        // text.
        if (dictionary[eArgkey.caller].Trim() == "")
        {
          return eCaller.MANAGER;
        }
        return LibMyConvert.ToEnum<eCaller>(dictionary[eArgkey.caller]);
      }
      set { dictionary[eArgkey.caller] = value.ToString(); }
    }

    /// <summary>
    /// Default encoding.
    /// </summary>
    public Encoding coding { get; set; } = Encoding.Default;


    /// <summary>
    /// RSTAB
    /// </summary>
    public Encoding coding_2 {
      get
      {
        // The getter returns ASCII whatever the coding entry holds.
        return Encoding.ASCII;
      }
      set { dictionary[eArgkey.coding] = value.ToString(); }
    }


    /// <summary>
    /// Start indicator (for former WINDOWS version)
    /// Obsolete
    /// </summary>
    
    public string file_ee
    {
      get
      {
        return dictionary[eArgkey.file_ee];
      }
      set { dictionary[eArgkey.file_ee] = value; }
    }


    /// <summary>
    /// Jazyk.
    /// </summary>
    public eLang lang
    {
      get
      {
        // An empty lang defaults to ENU.
        if (dictionary[eArgkey.lang].Trim() == "")
        {
          return eLang.ENU;
        }
        return LibMyConvert.ToEnum<eLang>(dictionary[eArgkey.lang]);
      }
      set { dictionary[eArgkey.lang] = value.ToString(); }
    }

    /// <summary>
    /// Parent window handle (visibility of windows)
    /// </summary>

    public string parent_hwnd
    {
      get
      {
        return dictionary[eArgkey.parent_hwnd];
      }
      set { dictionary[eArgkey.parent_hwnd] = value; }
    }

    public eSpec spec
    {
      get
      {
        // Init presets "solver", but Parse writes "" when -spec is absent. This fallback is what
        // keeps the value solver in that case.
        if (dictionary[eArgkey.spec].Trim() == "")
        {
          return eSpec.solver;
        }
        return LibMyConvert.ToEnum<eSpec>(dictionary[eArgkey.spec]);
      }
      set { dictionary[eArgkey.spec] = value.ToString(); }
    }

    /// <summary>
    /// Postprocessing
    /// </summary>
    public int actual_state
    {
      get
      {
        // An empty value gives 0. Other text goes through int.Parse and throws if it is not an
        // integer.
        if (dictionary[eArgkey.actual_state].Trim() == string.Empty) { return 0; }
        else { return int.Parse(dictionary[eArgkey.actual_state]); }
      }
      set { dictionary[eArgkey.actual_state] = value.ToString(); }
    }

    public eSystem system
    {
      get
      {
        if (dictionary[eArgkey.system].Trim() == "")
        {
          // An empty system defaults to RFEM.
          return eSystem.RFEM;
        }
        return LibMyConvert.ToEnum<eSystem>(dictionary[eArgkey.system]);
      }
      set { dictionary[eArgkey.system] = value.ToString(); }
    }

    /// <summary>
    /// Name of the file (Temporary, input/output)
    /// </summary>
    public string name
    {
      get
      {
        // An empty name gives "Data". Other values are returned untrimmed.
        if (dictionary[eArgkey.name].Trim() == "")
        {
          return "Data";
        }
        return dictionary[eArgkey.name];
      }
      set { dictionary[eArgkey.name] = value; }
    }

    /// <summary>
    /// Directory where program is run
    /// </summary>
    public string work_dir
    {
      get
      {
        return dictionary[eArgkey.work_dir];
      }
      set { dictionary[eArgkey.work_dir] = value; }
    }

    /// <summary>
    /// Directory of solver.exe
    /// </summary>
    public string prg_dir
    {
      get
      {
        return dictionary[eArgkey.prg_dir];
      }
      set { dictionary[eArgkey.prg_dir] = value; }
    }

    /// <summary>
    /// An option to suppress the solver's GUI. Use "no_dlg 1", the solver will run in the background.
    /// </summary>
    public int no_dlg
    {
      get
      {
        // An empty value gives 0, meaning no override.
        if (dictionary[eArgkey.no_dlg].Trim() == "")
        {
          return 0;
        }
        return int.Parse(dictionary[eArgkey.no_dlg]);
      }
      set { dictionary[eArgkey.no_dlg] = value.ToString(); }
    }


    /// <summary>
    /// Progress in percents
    /// </summary>
    public float solved
    {
      get
      {
        if (dictionary[eArgkey.solved].Trim() == "")
        {
          return 0;
        }
        // Parsed with the current culture, like scale_progress. A blank value gives 0.
        return float.Parse(dictionary[eArgkey.solved]);
      }
      set { dictionary[eArgkey.solved] = value.ToString(); }
    }

    /// <summary>
    /// 64bit verze parent_hwnd
    /// </summary>
    public IntPtr parent_hwnd_IntPtr
    {
      get
      {
        // A blank value or "0" gives IntPtr.Zero without parsing. Any other text must be a decimal
        // integer, or long.Parse throws.
        if (this.parent_hwnd.Trim() == "")
        {
          return IntPtr.Zero;
        }
        if (this.parent_hwnd.Trim() == "0")
        {
          return IntPtr.Zero;
        }
        long number = long.Parse(this.parent_hwnd);
        return new IntPtr(number);
      }
      set
      {
        // Stores the handle as its decimal text, which the getter can parse back.
        parent_hwnd = value.ToString();
      }
    }

    /// <summary>
    /// 64bit verze parent_hwnd
    /// </summary>
    public Int64 rfem_parent_hwnd_Int64
    {
      // Starts at 0, so 0 is returned unless LibMyConvert.atoi64 writes another value.
      get { Int64 a = 0; LibMyConvert.atoi64(this.parent_hwnd, out a); return a; }
    }


    /// <summary>
    /// 64bit verze parent_hwnd
    /// </summary>
    public Int64 get_parent_hwnd_Int64()
    {
      // Checks the caller on LibGlob.Arguments, not on this instance. It returns 0 unless that
      // caller is RFEM.
      if (LibGlob.Arguments.caller == eCaller.RFEM)
      {
        Int64 a = 0; LibMyConvert.atoi64(this.parent_hwnd, out a); return a;
      }
      return 0;
    }


    /// <summary>
    /// Knihovní adresář
    /// </summary>
    public string src_dir
    {
      get
      {
        return dictionary[eArgkey.src_dir];
      }
      set { dictionary[eArgkey.src_dir] = value; }
    }

    /// <summary>
    /// Adresář XML
    /// </summary>
    public string xml_dir
    {
      get
      {
        return dictionary[eArgkey.xml_dir];
      }
      set { dictionary[eArgkey.xml_dir] = value; }
    }
    #endregion

    #region Constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_args"></param>
    public BaseArguments(string[] p_args)
    {
      // Trims first, then Init fills the dictionary with empty strings. Parse is not called here,
      // so the properties give only defaults until Parse runs.
      ARGS_upravene = ArgsTrim(p_args);
      pocet_skutecne_nactenych_argumentu = 0;
      Init();
    }
    #endregion

    #region metody

    /// <summary>
    /// Pokud obsahuje ve stringu mezery nebo taby, tak zajistí aby ta položka nemela na zacátku, ani na konci mezery.
    /// </summary>
    private string[] ArgsTrim(string[] p_args)
    {
      List<string> trim_args = new List<string>();
      foreach (var arg in p_args)
      {
        // Drops blank items and trims the rest. For example, ["  -lang ", "", "CSY"] becomes
        // ["-lang", "CSY"].
        if (arg.Trim() != "")
        {
          trim_args.Add(arg.Trim());
        }
      }
      if (trim_args.Count > 0)
      {
        return trim_args.ToArray();
      }
      // When every item is blank, or there are none, the original array comes back untouched.
      return p_args;
    }

    /// <summary>
    /// Vrací jazyk.
    /// </summary>
    public string GetLanguage()
    {
      return lang.ToString();
    }

    private void Init()
    {
      dictionary = new Dictionary<eArgkey, string>();
      foreach (eArgkey value in Enum.GetValues(typeof(eArgkey)))
      {
        dictionary.Add(value, "");
      }
      // Presets spec so that it reads as solver before Parse runs.
      dictionary[eArgkey.spec] = eSpec.solver.ToString();
    }

    private string GetValue(eArgkey arg_key)
    {
      // The key text is a dash followed by the enum name, so eArgkey.lang is matched as "-lang",
      // exactly and case-sensitively.
      string arg_key_s = "-" + arg_key.ToString();
      return GetInputFromArgs(arg_key_s);
    }

    private string GetInputFromArgs(string key)
    {
      var value = string.Empty;
      if (this.ARGS_upravene != null)
      {
        // The loop stops before the last item, so a key found at index i always has a value at i +
        // 1, and a trailing key is ignored. The first match wins. A key followed directly by
        // another key takes that key as its value.
        int length = this.ARGS_upravene.Length - 1;
        for (int i = 0; i < length; i++)
        {
          if (this.ARGS_upravene[i] == key)
          {
            value = ARGS_upravene[i + 1];
            pocet_skutecne_nactenych_argumentu++;
            break;
          }
        }
      }
      return value;
    }

    public eSpec GetESpec(string p_spec)
    {
      // Lowercases the text before converting it, so "SOLVER" and "solver" give the same eSpec.
      return LibMyConvert.ToEnum<eSpec>(p_spec.ToLower());
    }

    public void Parse()
    {
      foreach (eArgkey arg_key in Enum.GetValues(typeof(eArgkey)))
      {
        // Overwrites every entry, so a key missing from the arguments becomes "", even spec, which
        // Init had preset.
        dictionary[arg_key] = GetValue(arg_key);
      }
    }
    #endregion
  }
}
