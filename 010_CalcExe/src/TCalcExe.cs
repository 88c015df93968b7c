/*
 * Runs a TCP server on the loopback address and shows one TSessionControl in MainPanel for each
 * accepted client connection. Each connection gets a TSession whose receive loop decodes UTF-16
 * text, rebuilds commands that are split across reads, and parses each command into a TRequest. A
 * few control commands are handled at once on the receive thread. The rest run as Tasks stored in
 * Session.Tasks under their request ID, and a command can wait for an earlier one by naming that
 * ID in its first parameter. Replies go back as DONE, RESULT, TRACE, XMLOUTPUT or ERROR messages,
 * and the *_EMD variants also write their output to files in the session's data cache directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

using System.Windows.Forms;

using Equations4;

namespace CalcExe
{
	public partial class TCalcExe : Form
  {
    /// <summary>
    /// Bound once by StartServer; OnClientConnect posts a new BeginAccept on it after every
    /// accepted connection.
    /// </summary>
    Socket MainListeningSocket;

    public TCalcExe()
    {
      InitializeComponent();
      // StartServer runs before the title is set, so the title shows the port that was finally
      // bound after any retries.
      StartServer();
      this.Text = "DesignForms CalcExe " + Assembly.GetExecutingAssembly().GetName().Version + ": " + Program.Port;
    }

    private void TCalcExe_FormClosing(object sender, FormClosingEventArgs e)
    {
      Properties.Settings.Default.Save();
    }

    /// <summary>
    /// When Program.HideWindow is set, the form is hidden right after it is first shown and the
    /// server keeps running without a visible window.
    /// </summary>
    private void TCalcExe_Shown(object sender, EventArgs e)
    {
      if (Program.HideWindow)
        SF.ShowWindow(this.Handle, SF.SW_HIDE);
    }

    /// <summary>
    /// The designer sets this timer to 1000 ms. The loop casts every control in MainPanel to
    /// TSessionControl, so the panel must hold only those.
    /// </summary>
    private void MainTimer_Tick(object sender, EventArgs e)
    {
      foreach (TSessionControl SC in MainPanel.Controls) 
        SC.RefreshValues();
    }

    /// <summary>
    /// Runs after a session control leaves the panel; if Program.CloseCalcExe is set, removing the
    /// last one closes the application.
    /// </summary>
    private void MainPanel_ControlRemoved(object sender, ControlEventArgs e)
    {
      if (Program.CloseCalcExe && MainPanel.Controls.Count == 0) 
        ApplicationExit();
    }

    /// <summary>
    /// Closes the first form in Application.OpenForms. EXIT requests reach this from the socket
    /// receive callback.
    /// </summary>
    private void ApplicationExit()
    {
      Application.OpenForms[0].Close();
    }

    private void IM_StartClient_Click(object sender, EventArgs e)
    {
      // Starts another copy of this executable in client mode on the current port; for example,
      // port 8005 gives "-RunClient:1 -Port:8005".
      string Args = "-RunClient:1 -Port:" + Program.Port;
      Process.Start(Assembly.GetExecutingAssembly().Location, Args);
    }

    private void IM_Refresh_Click(object sender, System.EventArgs e)
    {
      // GetTotalMemory(true) runs a collection before measuring; the format string groups the
      // digits in threes separated by spaces.
      IM_UsedMemory.Text = "Used memory = " + GC.GetTotalMemory(true).ToString("### ### ### ###") + " B";
    }

    /// <summary>
    /// Listens on loopback with a backlog of 4. On a SocketException it increments Program.Port and
    /// retries until the port reaches 8010: a start at 8008 tries 8008, 8009 and 8010, then shows
    /// the error. A start above 8010 gets only one attempt.
    /// </summary>
    private void StartServer()
    {
      try
      {
        IPEndPoint Endpoint = new IPEndPoint(IPAddress.Loopback, Program.Port);
        MainListeningSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
        MainListeningSocket.Bind(Endpoint);
        MainListeningSocket.Listen(4);
        MainListeningSocket.BeginAccept(new AsyncCallback(OnClientConnect), null);
      }
      catch (SocketException Ex)
      {
        if (Program.Port < 8010) 
        {
          Program.Port++;
          StartServer();
        }
        else
          MessageBox.Show(Ex.Message);
        return;
      }
    }

    /// <summary>
    /// The lock on the session keeps messages from concurrent tasks from interleaving on the
    /// socket. Send failures are only recorded, so the caller carries on. Log is false for large
    /// RESULT and TRACE payloads, which keeps them out of the Output trace.
    /// </summary>
    private void SendMessage(TSession S, string Msg, bool Log)
    {
      try
      {
        lock(S)
        {
          S.Socket.Send(Encoding.Unicode.GetBytes(Msg + SF.CmdDelimiter));
        }

        if (Program.TraceIO & Log) S.Output.Add(SF.TimeStamp + Msg);
      }
      catch (Exception Exc)
      {
        Program.ExceptionAdd(Exc);
      }
    }

    /// <summary>
    /// Runs on a pool thread for each accepted client. It builds the session and its control,
    /// starts receiving, and then adds the control through Invoke, because WinForms controls must
    /// be changed on the UI thread. If setup fails, the accepted socket is closed.
    /// </summary>
    private void OnClientConnect(IAsyncResult asyn)
    {
      TSession Session;
      Socket Accepted = null;

      try
      {
        Accepted = MainListeningSocket.EndAccept(asyn);
        Session = new TSession(Accepted);
        Session.SessionControl = new TSessionControl(Session);
        // Receiving starts before the control is added to the panel, so OnDataReceived can already
        // run for this session.
        Session.Socket.BeginReceive(Session.Data, 0, Session.Data.Length, SocketFlags.None, new AsyncCallback(OnDataReceived), Session);
        if (Program.TraceIO) Session.Input.Add(SF.TimeStamp + "Connected");

        //it's good to send controls to Form to display it in GUI
        MainPanel.Invoke(new System.Action(() => MainPanel.Controls.Add(Session.SessionControl)));
      }
      catch (Exception Ex)
      {
        Program.ExceptionAdd(Ex);
        Accepted?.Close();
      }

      // This sits in its own try, so the server keeps accepting clients even when setup of this
      // connection failed.
      try
      {
        MainListeningSocket.BeginAccept(new AsyncCallback(OnClientConnect), null);
      }
      catch (Exception Ex)
      {
        Program.ExceptionAdd(Ex);
      }
    }

    /// <summary>
    /// A UTF-16 character takes two bytes, so one read can end in the middle of a character. For
    /// example, a read of 5 bytes with no saved byte decodes 4 bytes and keeps the 5th in OddByte;
    /// a later read of 5 bytes then yields 6 bytes and resets OddByte to -1. A read of 0 bytes
    /// posts no new receive, which ends the loop for this session.
    /// </summary>
    private void OnDataReceived(IAsyncResult asyn)
    {
      //MainListeningSocket wait listening for next connection
      //OnDataReceived wait listening for next data after current data are received and processed

      var Session = asyn.AsyncState as TSession;
      try
      {
        //process ReceivedBytes
        int ReceivedBytes = Session.Socket.EndReceive(asyn);
        if (ReceivedBytes > 0) 
        {
          //add OddByte
          byte[] Data;
          if (Session.OddByte >= 0)
          {
            Data = new byte[ReceivedBytes + 1];
            Data[0] = (byte)Session.OddByte;
            Buffer.BlockCopy(Session.Data, 0, Data, 1, ReceivedBytes);
          }
          else
          {
            Data = new byte[ReceivedBytes];
            Buffer.BlockCopy(Session.Data, 0, Data, 0, ReceivedBytes);
          }

          //handle odd bytes
          if (Data.Length % 2 != 0)
          {
            // In both branches above, the last byte of this read is also the last byte of Data.
            Session.OddByte = Session.Data[ReceivedBytes - 1];
            Array.Resize(ref Data, Data.Length - 1);
          }
          else Session.OddByte = -1;

          string Msg = Encoding.Unicode.GetString(Data);

          //perform commands - there can be more commands in one message
          int End = Msg.LastIndexOf(SF.CmdDelimiter);
          // The last delimiter splits the text. If it ends the text, everything, with any saved
          // tail in front, is processed. If it lies inside, the part up to and including it is
          // processed and the rest is kept. Example: saved "000000001 NO", Msg
          // "OP"+delimiter+"000000002 CL" processes "000000001 NOOP"+delimiter and keeps
          // "000000002 CL". With no delimiter, the text only accumulates.
          if (End == Msg.Length - 1)
          {
            ProcessMessage(Session, Session.IncompleteMessage + Msg);
            Session.IncompleteMessage = "";
          }
          else if (End >= 0)
          {
            ProcessMessage(Session, Session.IncompleteMessage + Msg.Substring(0, End + SF.CmdDelimiter.Length));
            Session.IncompleteMessage = Msg.Substring(End + SF.CmdDelimiter.Length);
          }
          else
          {
            Session.IncompleteMessage += Msg;
          }

          //session can be closed meanwhile
          if (!Session.IsClosed)
          {
            //prepare new wait listening for next data
            Session.Socket.BeginReceive(Session.Data, 0, Session.Data.Length, SocketFlags.None, new AsyncCallback(OnDataReceived), Session);
          }
        }
      }
      catch (Exception ex)
      {
        // After an exception no new BeginReceive is posted, so this session stops reading.
        Program.ExceptionAdd(ex);
        if (Program.TraceErrors) Session.Errors.Add(SF.TimeStamp + "ERROR: " + ex.Message);
      }
    }

    /// <summary>
    /// Empty pieces between delimiters are dropped. Priority commands run at once on this thread,
    /// in order with the other commands of the message. All other commands need a numeric first
    /// parameter; if it is not numeric, Convert.ToInt32 throws out of this method.
    /// </summary>
    private void ProcessMessage(TSession Session, string Message)
    {
      //there can be more commands in one message
      Session.UpdateLastMessageTime();

      foreach (string CmdLine in Message.Split(new string[] { SF.CmdDelimiter }, StringSplitOptions.RemoveEmptyEntries))
      {
        TRequest CLC_R = ParseCommand(Session, CmdLine);
        if (CLC_R != null)
        {
          if (Program.TraceIO) Session.Input.Add(SF.TimeStamp + CLC_R.sID + " " + CLC_R.CMD + " (" + CLC_R.Params.Length + ")"); 

          if (CLC_R.CMD == "NOOP" | CLC_R.CMD == "CLEAR" | CLC_R.CMD == "CANCELALL" | CLC_R.CMD == "CLOSE" | CLC_R.CMD == "EXIT" | CLC_R.CMD == "FLUSHLOG")
          {
            ProcessPriorityRequest(CLC_R);
          }
          else
          {
            // If Params[0] names a task still in Session.Tasks, the new request runs after it
            // ends, whether it succeeded or failed. Example: request 5 with Params[0] "3" waits
            // for task 3. Once task 3 has removed itself, request 5 starts at once.
            if (Session.Tasks.TryGetValue(Convert.ToInt32(CLC_R.Params[0]), out Task T))
            {
              //WaitForCompletion - wait for task which is required in this input command
              Task T2 = T.ContinueWith((prev) => ProcessRequest(CLC_R));
              // Stored under its own ID so that later commands can wait on it; a repeated ID
              // replaces the earlier entry.
              CLC_R.Session.Tasks[CLC_R.ID] = T2;
            }
            else
            {
              // The task is stored before Start, so the TryRemove in ProcessRequest's finally
              // cannot run before the entry exists.
              Task T2 = new Task(() => ProcessRequest(CLC_R));
              CLC_R.Session.Tasks[CLC_R.ID] = T2;
              T2.Start();
            }
          }
        }
      }
    }

    /// <summary>
    /// CLEAR with a second parameter clears one member, otherwise the whole session. CANCELALL,
    /// CLOSE and EXIT send no reply. FLUSHLOG replies with the report. CLEAR and NOOP reach the
    /// DONE reply below.
    /// </summary>
    private void ProcessPriorityRequest(TRequest R)
    {
      try
      {
        switch (R.CMD)
        {
          case "CLEAR": if (R.Params.Length > 1) R.Session.ClearMember(R.Params[1]); else R.Session.Clear(); break;
          case "CANCELALL": R.Session.CancelAll(); return;
          case "CLOSE": R.Session.Close(); return;
          case "FLUSHLOG": SendMessage(R.Session, "DONE" + SF.ParamsDelimiter + R.sID + SF.ParamsDelimiter + Program.GetReport(), false); return;
          case "EXIT": ApplicationExit(); return;
          case "NOOP": break;
        }
        SendMessage(R.Session, "DONE" + SF.ParamsDelimiter + R.sID + SF.ParamsDelimiter + (R.Session.Tasks.Count - 1), true);
      }
      catch (Exception Exc)
      {
        Program.ExceptionAdd(Exc);
        SendMessage(R.Session, "ERROR" + SF.ParamsDelimiter + R.sID + SF.ParamsDelimiter + Exc.Message + (!(Exc.InnerException is null) ? " " + Exc.InnerException.Message : ""), true);
      }
    }

    /// <summary>
    /// The early return comes before the try, so a cancelled request sends no reply and the finally
    /// does not run. Params[0] holds the awaited task ID; command data starts at Params[1], except
    /// for GETLAYOUTNAMES and GETESAIDS, which read Params[0] as a number.
    /// </summary>
    private void ProcessRequest(TRequest R)
    {
      if (R.Session.IsCancelled) return;

      try
      {
        switch (R.CMD)
        {
          case "LOADDATACACHE": R.Session.LoadDataCache_Stream(R.Params[1], GetSubParams(R.Params, 2)); break;
          case "LOADMEMBERXML": R.Session.LoadMember_GeneralXML_Stream(R.Params[1], GetSubParams(R.Params, 2)); break;
          case "CALCULATE_EMD":
            {
              // Five parameters are widened to six by inserting "" at index 3; for example,
              // ["0","7","A","1","out"] becomes ["0","7","A","","1","out"], so indexes 4 and 5
              // always hold the trace detail and the file base name.
              if (R.Params.Length == 5) R.Params = new string[] { R.Params[0], R.Params[1], R.Params[2], "", R.Params[3], R.Params[4] };
              eTraceDetail TraceDetail = (eTraceDetail)Convert.ToInt32(R.Params[4]);
              TTraceHolder TraceHolder = ((int)TraceDetail > 0) ? new TTraceHolder(TraceDetail) : null;
              // Paths are checked before the calculation, so an invalid name fails before any work
              // is done.
              string ResultsPath = GetDataCacheFilePath(R.Session.DataCache.DataCacheDir, R.Params[5] + ".results");
              string TracePath = GetDataCacheFilePath(R.Session.DataCache.DataCacheDir, R.Params[5] + ".trace");
              try
              {
                string Res = R.Session.Calculate(Convert.ToInt32(R.Params[1]), R.Params[2], R.Params[3], TraceHolder, false);
                File.WriteAllText(ResultsPath, Res, Encoding.Unicode);
              }
              finally
              {
                // The trace is saved even when Calculate throws; the exception then reaches the
                // outer catch and an ERROR reply.
                TraceHolder?.SaveToXML(TracePath);
              }
              break;
            }
          case "LOADDATACACHE_EMD": R.Session.LoadDataCache_EMD(R.Params[1], GetSubParams(R.Params, 2)); break;
          case "LOADDATACACHEFILE": R.Session.LoadDataCacheFile_Stream(R.Params[1]); break;
          case "LOADCLCFROMSTRING": R.Session.LoadCLCFromString(R.ID, R.Params[1], R.Params[2]); break;
          case "LOADSHIFTEDFORCES": R.Session.LoadMember_ShiftedForces_Stream(R.Params[1], R.Params[2]); break;
          case "LOADDATACACHEFILE_EMD": R.Session.LoadDataCacheFile_EMD(R.Params[1]); break;
          case "LOADSHIFTEDFORCES_EMD": R.Session.LoadMember_ShiftedForces_EMD(R.Params[1], R.Params[2]); break;
          case "LOADMATERIAL_EMD": R.Session.LoadLibItem_EMD(GetSubParams(R.Params, 1)); break;
          case "LOADDEFORMATIONS": R.Session.LoadMember_Deformations_Stream(R.Params[1], R.Params[2]); break;
          case "LOADLIBITEM": R.Session.LoadLibItem_Stream(GetSubParams(R.Params, 1)); break;
          case "GENERATEMFS": 
            {
              eTraceDetail TD = (eTraceDetail)Convert.ToInt32(R.Params[7]);
              TTraceHolder TH = ((int)TD > 0) ? new TTraceHolder(TD) : null;
              // An empty string asks GenerateMFs to fill in XML output, while null asks for none;
              // null also decides whether the XMLOUTPUT reply is sent.
              string XMLOutput = R.Params[8] == "TRUE" ? "" : null;
              try
              {
                List<TParagraph> Pars = R.Session.GenerateMFs(Convert.ToInt32(R.Params[1]), R.Params[2], Convert.ToInt32(R.Params[3]), Convert.ToInt32(R.Params[4]), Convert.ToInt32(R.Params[5]), R.Params[6], TH, ref XMLOutput);
                // The client receives RESULT, then TRACE and XMLOUTPUT from the finally, then DONE
                // after the switch; on failure it gets TRACE and XMLOUTPUT, then ERROR.
                string Res = string.Join(SF.ParamsDelimiter, Pars.Select(Par => MetaFiles.SaveToString(Par.GetMF())));
                SendMessage(R.Session, "RESULT" + SF.ParamsDelimiter + R.sID + SF.ParamsDelimiter + Res, false);
              }
              finally
              {
                if (!(TH is null)) SendMessage(R.Session, "TRACE" + SF.ParamsDelimiter + R.sID + SF.ParamsDelimiter + TH.Text, false);
                if (XMLOutput != null) SendMessage(R.Session, "XMLOUTPUT" + SF.ParamsDelimiter + R.sID + SF.ParamsDelimiter + XMLOutput, false);
              }
              break;
            }
          case "LOADLIBITEM_EMD": R.Session.LoadLibItem_EMD(GetSubParams(R.Params, 1)); break;
          case "GENERATEMFS_EMD":
            {
              eTraceDetail TD = (eTraceDetail)Convert.ToInt32(R.Params[7]);
              TTraceHolder TH = ((int)TD > 0) ? new TTraceHolder(TD) : null;
              string XMLOutput = R.Params[8] == "TRUE" ? "" : null;
              string TracePath = GetDataCacheFilePath(R.Session.DataCache.DataCacheDir, R.Params[9] + ".trace");
              string XMLPath = GetDataCacheFilePath(R.Session.DataCache.DataCacheDir, R.Params[9] + ".xml");
              try
              {
                List<TParagraph> Pars = R.Session.GenerateMFs(Convert.ToInt32(R.Params[1]), R.Params[2], Convert.ToInt32(R.Params[3]), Convert.ToInt32(R.Params[4]), Convert.ToInt32(R.Params[5]), R.Params[6], TH, ref XMLOutput);
                // With base name "m" and two paragraphs, the files are m-000.WMF and m-001.WMF;
                // the RESULT reply carries only the count.
                for (int Index = 0; Index < Pars.Count; Index++) MetaFiles.SaveToFile(Pars[Index].GetMF(), GetDataCacheFilePath(R.Session.DataCache.DataCacheDir, R.Params[9] + "-" + Index.ToString("000") + ".WMF"));
                SendMessage(R.Session, "RESULT" + SF.ParamsDelimiter + R.sID + SF.ParamsDelimiter + Pars.Count, false);
              }
              finally
              {
                TH?.SaveToXML(TracePath);
                if (XMLOutput != null) File.WriteAllText(XMLPath, XMLOutput, Encoding.Unicode);
              }
              break;
            }
          case "INITMEMBER": R.Session.LoadMember_Places_Stream(R.Params[1], R.Params[2]); break;
          case "LOADFORCES": R.Session.LoadMember_Forces_Stream(R.Params[1], R.Params[2]); break;
          case "LOADMEMBER": R.Session.LoadMember_General_Stream(R.Params[1], GetSubParams(R.Params, 2)); break;
          case "PROTECTION": break;
          case "INITMEMBER_EMD": R.Session.LoadMember_Places_EMD(R.Params[1], R.Params[2]); break;
          case "LOADFORCES_EMD": R.Session.LoadMember_Forces_EMD(R.Params[1], R.Params[2]); break;
          case "LOADMEMBER_EMD": R.Session.LoadMember_General_EMD(R.Params[1], GetSubParams(R.Params, 2)); break;
          case "LOADFORCES_SLS": R.Session.LoadMember_Forces_SLS_Stream(R.Params[1], R.Params[2]); break;
          case "LOADMEMBER_XML": R.Session.LoadMember_General_XML(R.Params[1], GetSubParams(R.Params, 2)); break;
          case "GETLAYOUTNAMES": string[] LayoutNames = R.Session.GetLayoutNames(Convert.ToInt32(R.Params[0]), R.Params[1]); SendMessage(R.Session, "RESULT" + SF.ParamsDelimiter + R.sID + SF.ParamsDelimiter + string.Join("|", LayoutNames), false); break;
          case "CALCULATE": 
            {
              // Same widening as CALCULATE_EMD: four parameters become five, with "" at index 3.
              if (R.Params.Length == 4) R.Params = new string[] { R.Params[0], R.Params[1], R.Params[2], "", R.Params[3] };
              eTraceDetail TraceDetail = (eTraceDetail)Convert.ToInt32(R.Params[4]);
              TTraceHolder TraceHolder = ((int)TraceDetail > 0) ? new TTraceHolder(TraceDetail) : null;
              try
              {
                string Res2 = R.Session.Calculate(Convert.ToInt32(R.Params[1]), R.Params[2], R.Params[3], TraceHolder, true);
                SendMessage(R.Session, "RESULT" + SF.ParamsDelimiter + R.sID + SF.ParamsDelimiter + Res2, false);
              }
              finally
              {
                if (!(TraceHolder is null)) SendMessage(R.Session, "TRACE" + SF.ParamsDelimiter + R.sID + SF.ParamsDelimiter + TraceHolder.Text, false);
              }
              break;
            }
          case "LOADCLC":
            {
              eCheckCalculationType CT = eCheckCalculationType.eStandart;
              // The calculation type applies only with exactly four parameters and "CALCTYPE" at
              // index 2; an integer outside the enum keeps eStandart.
              if (Enumerable.Count(R.Params) == 4 && R.Params[2] == "CALCTYPE")
              {
                int X = Convert.ToInt32(R.Params[3]);
                if (Enum.IsDefined(typeof(eCheckCalculationType), X)) CT = (eCheckCalculationType)X;
              }
              R.Session.LoadCLCFromFile(R.ID, R.Params[1], CT);
              break;
            }
          case "LOADMATERIAL": R.Session.LoadLibItem_Stream(GetSubParams(R.Params, 1)); break;
          case "LOADFORCES_SLS_EMD": R.Session.LoadMember_Forces_SLS_EMD(R.Params[1], R.Params[2]); break;
          case "LOADDEFORMATIONS_EMD": R.Session.LoadMember_Deformations_EMD(R.Params[1], R.Params[2]); break;
          case "GETESAIDS": var EsaIDs = R.Session.GetUsedEsaIDs(Convert.ToInt32(R.Params[0])); SendMessage(R.Session, "RESULT" + SF.ParamsDelimiter + R.sID + SF.ParamsDelimiter + string.Join("|", EsaIDs), false); break;
          case "WAIT": R.Session.Wait(R.Params); break;
          // Unknown commands end up as an ERROR reply through the catch below.
          default: throw new Exception("Unknown request '" + R.CMD + "' !");
        }
        // The request's own entry is normally still in Tasks here, since it is removed in the
        // finally, so Count - 1 counts the other queued tasks.
        SendMessage(R.Session, "DONE" + SF.ParamsDelimiter + R.sID + SF.ParamsDelimiter + (R.Session.Tasks.Count - 1), true);
        CheckMemory(R.Session);
      }
      catch (Exception Exc)
      {
        Program.ExceptionAdd(Exc);
        SendMessage(R.Session, "ERROR" + SF.ParamsDelimiter + R.sID + SF.ParamsDelimiter + Exc.Message + (!(Exc.InnerException is null) ? " " + Exc.InnerException.Message : ""), true);
      }
      finally
      {
        // Removing the entry lets later commands that name this ID start immediately instead of
        // waiting on a finished task.
        R.Session.Tasks.TryRemove(R.ID, out _);
      }
    }

    /// <summary>
    /// Expected form: optional leading CR/LF, a 9-character ID, one separator, the command name up
    /// to the next space, then parameters split on ParamsDelimiter. Example: "000000012 LOADCLC
    /// 0"+delimiter+"f.clc" gives ID 12, CMD "LOADCLC", Params ["0","f.clc"]. On a parse failure
    /// the reply carries no request ID, and null is returned so that ProcessMessage skips the
    /// command.
    /// </summary>
    private TRequest ParseCommand(TSession Session, string Command)
    {
      try
      {
        //ID parse
        int Start = 0; while (Command[Start] == '\r' || Command[Start] == '\n') Start++;
        int ID = Convert.ToInt32(Command.Substring(Start, 9));

        //after ID can be separator space or only CmdDelimiter
        //getting Command
        string CMDName; string[] Prms;
        // The search starts one character past the name's start, so the name is at least one
        // character long.
        int StartPrms = Command.IndexOf(" ", Start + 11);
        if (StartPrms >= 0)
        {
          CMDName = Command.Substring(Start + 10, StartPrms - Start - 10).ToUpper();
          Prms = Command.Substring(StartPrms + 1).Split(new string[] { SF.ParamsDelimiter }, StringSplitOptions.RemoveEmptyEntries);
        }
        else
        {
          CMDName = Command.Substring(Start + 10, Command.Length - Start - 10).ToUpper();
          Prms = new string[0];
        }

        TRequest Request = new TRequest(Session, ID, CMDName, Prms);
        return Request;
      }
      catch (Exception Exc)
      {
        Program.ExceptionAdd(Exc);
        SendMessage(Session, "ERORR: Can not parse \"" + Command + "\". Error description: \"" + Exc.Message + "\"", true);
        return null;
      }
    }

    /// <summary>
    /// Builds Dir+FileName and throws when the resolved path leaves the base folder. Example: Dir
    /// "C:\cache\" with "r1.results" returns "C:\cache\r1.results", while "..\r1" resolves to
    /// "C:\r1" and throws. An empty Dir checks against the current directory. A Dir without a
    /// trailing separator is checked against its parent folder: "C:\cache" with "r1" gives
    /// "C:\cacher1".
    /// </summary>
    private static string GetDataCacheFilePath(string Dir, string FileName)
    {
      string Separator = Path.DirectorySeparatorChar.ToString();
      string BaseDir = Path.GetFullPath(string.IsNullOrEmpty(Dir) ? "." + Separator : Dir);
      if (!BaseDir.EndsWith(Separator))
        BaseDir = Path.GetDirectoryName(BaseDir).TrimEnd(Path.DirectorySeparatorChar) + Separator;
      string FullPath = Path.GetFullPath(Dir + FileName);
      if (!FullPath.StartsWith(BaseDir, StringComparison.OrdinalIgnoreCase))
        throw new Exception("Invalid file name '" + FileName + "' !");
      return Dir + FileName;
    }

    /// <summary>
    /// Lazy iterator: nothing is read until the caller enumerates it, and a Start at or beyond the
    /// array length yields nothing.
    /// </summary>
    private IEnumerable<string> GetSubParams(string[] Params, int Start)
    {
      for (int i = Start; i < Params.Length; i++) 
        yield return Params[i];
    }

    private void CheckMemory(TSession Session)
    {
      // A full collection runs only when the heap estimate exceeds 1.5 GB (1,500,000,000 bytes).
      if (GC.GetTotalMemory(false) > 1500000000F)
        GC.Collect();
    }

  }
}
