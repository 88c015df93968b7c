/*
 * Routes Action objects between a UI, a network server and a manager through thread-safe queues
 * that signal an event on each add. The constructor wires the queues and, depending on bits in its
 * set mask, starts the UI through a static hook and creates a server with its own log file.
 * StartProcessing then drains the shared actions queue one item at a time, and ProcessActionAsync
 * forwards each action by its runtime type. Message actions pass through ConvertMessage, which
 * maps solver guids to task ids by sending request actions to the manager and blocking until they
 * are answered. A Quit action drains every outgoing queue before cancelling the shared token,
 * which ends the loop.
 */
using Newtonsoft.Json;
using Serilog;
using SolverMc;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SolverM
{

  public class NewCommunication
  {
    /// <summary>
    /// Set by the first Quit action and never cleared here; once true, later Quit actions are
    /// ignored, and GetIsQuitRequest reports it.
    /// </summary>
    bool quit = false;
    /// <summary>
    /// Called by the constructor when bit 0 of the set mask is on, with the token source, the
    /// inbound actions queue and the new toUi queue. A null hook or a false return cancels the
    /// token and stops construction before any server is created.
    /// </summary>
    public static Func<CancellationTokenSource, MyQueue<SolverM.NewCommunication.Action>, MyQueue<SolverM.NewCommunication.Action>, bool> ShowUiStarter { get; set; } = null;

    /// <summary>
    /// MY QUEUE THREAD SAFE!!
    /// </summary>
    public class MyQueue<T> : ConcurrentQueue<T>
    {
      /// <summary>
      /// Once true, EnqueueMy and EnqueueMyAsync drop items without error; nothing in this class
      /// resets it, and the inherited Enqueue still adds.
      /// </summary>
      public bool lockAdding = false;
      /// <summary>
      /// Sets itemAdded after adding so that a consumer blocked in WaitOne wakes up and dequeues.
      /// </summary>
      public void EnqueueMy(T item)
      {
        if (!lockAdding)
        {
          Enqueue(item);
          itemAdded.Set();
        }
      }
      /// <summary>
      /// Does the add on a thread-pool task; if ct is already cancelled, the awaited task is
      /// cancelled and the item is not added.
      /// </summary>
      public async Task EnqueueMyAsync(T item, CancellationToken ct)
      {
        if (!lockAdding)
          await Task.Run(() =>
          {
            Enqueue(item);
            itemAdded.Set();
          }, ct).ConfigureAwait(false);
      }

      /// <summary>
      /// Locks before draining, so EnqueueMy calls made during the drain are dropped rather than
      /// left behind; the final Set wakes a blocked consumer so it rechecks the queue.
      /// </summary>
      public void LockAndClear()
      {
        lockAdding = true;
        while (TryDequeue(out T _)) { };
        itemAdded.Set();
      }

      /// <summary>
      /// AutoResetEvent releases one waiter per Set and several Sets before a wait collapse into
      /// one, so readers loop on IsEmpty instead of counting signals.
      /// </summary>
      public System.Threading.EventWaitHandle itemAdded = new AutoResetEvent(false);
    }
    /// <summary>
    /// Turned on by RfemClientLoaded and off by RfemClientDisconnected in ProcessActionAsync.
    /// </summary>
    public bool rFemClient { get; private set; }
    public Communication.Server server { get; private set; }
    /// <summary>
    /// The constructor replaces this initial queue with the caller's queue, so producers and this
    /// dispatcher share one instance.
    /// </summary>
    public MyQueue<SolverM.NewCommunication.Action> actions { get; private set; } = new MyQueue<SolverM.NewCommunication.Action>();
    public Communication.Client client { get; private set; }
    /// <summary>
    /// Created when bit 0 of the mask is set, and replaced by PassUiQueue or AddUi; while it is
    /// null, every UI-bound action is dropped.
    /// </summary>
    public MyQueue<SolverM.NewCommunication.Action> toUi { get; private set; }
    public MyQueue<Action> toManager { get; private set; }
    /// <summary>
    /// Created only when bit 3 of the mask is set, or supplied through AddServer; null means
    /// server-bound actions are dropped.
    /// </summary>
    public MyQueue<Action> toServer { get; private set; }
    private Manager.e_system system { get; set; }
    private System.Threading.CancellationTokenSource cts { get; set; }
    //divny dictionare, protoze divne procesy nasledne vypocty cele v jednom dictionaru -> posledni v listu je jediny pravdivy, ostatni jenom skonci kvuli TaskEnd
    ConcurrentDictionary<Guid, List<Guid>> mergedSolverTasksDictionary = new ConcurrentDictionary<Guid, List<Guid>>();
    //dictionary obsahující i index, kam jsme až dospěli v jednotlivých dictionarech (jakmile je doporučena změna indexu je změna bezpodmínečná)
    ConcurrentDictionary<Guid, int> currentSolverTasksDictionary = new ConcurrentDictionary<Guid, int>();
    /// <summary>
    /// A guid that has an entry here has its SolverTaskError messages buffered instead of sent.
    /// SetSupressEWMsgs creates, empties or flushes the entry.
    /// </summary>
    private ConcurrentDictionary<Guid, List<Message>> supressEWMsgs = new ConcurrentDictionary<Guid, List<Message>>();
    /// <summary>
    /// Holds merged guids whose typ_bit has bit 2 set. ConfirmGuid fans their messages out to every
    /// guid in the merged list; the byte value is not used.
    /// </summary>
    private ConcurrentDictionary<Guid, byte> linearmergedSolverTasks = new ConcurrentDictionary<Guid, byte>();
    private ConcurrentDictionary<Guid, e_SolverPart> currentPart = new ConcurrentDictionary<Guid, e_SolverPart>();

    private enum e_SolverPart
    {
      Nepr = 0,
      Solver = 1,
      Sprut = 2,
      Dratanex = 3,
      Soilin = 4,
    }


    /// <summary>
    /// set is a bit mask. Bit 0 starts the UI, bit 3 creates the server, and bit 5 or 6 adds a
    /// server log file. For example, set = 9 (binary 1001) starts the UI and the server with no log
    /// file. If the UI fails, the method returns early and server stays null.
    /// </summary>
    public NewCommunication(System.Threading.CancellationTokenSource cts, MyQueue<SolverM.NewCommunication.Action> actions, MyQueue<Action> toManager, Communication.Address adr, Manager.e_system system, int set, string working_folder)
    {
      this.cts = cts;
      this.system = system;
      this.actions = actions;
      this.toManager = toManager;
      if (Functions.BitIsSet(set, 0))
      {
        toUi = new SolverM.NewCommunication.MyQueue<SolverM.NewCommunication.Action>();
        if (ShowUiStarter == null || !ShowUiStarter(this.cts, this.actions, toUi))
        {
          Serilog.Log.Error("UI did not started.");
          cts.Cancel();
          return;
        }
        Serilog.Log.Information("UI started.");
      }

      if (Functions.BitIsSet(set, 3))
      {
        Serilog.Log.Information("Starting server.");
        actions.EnqueueMy(new AddTextToLog("Starting server." + Environment.NewLine));
        toServer = new MyQueue<SolverM.NewCommunication.Action>();
        // The server reads from toServer and writes to this.actions, so anything it produces comes
        // back through this dispatcher.
        server = new Communication.Server(adr, toServer, this.actions, cts.Token, working_folder);
        Serilog.Log.Information("Server address {ipAddress}:{port}", server.ipAddress, server.port);
        actions.EnqueueMy(new AddTextToLog("Server address " + server.ipAddress.ToString() + ":" + server.port.ToString() + Environment.NewLine));
        if (Functions.BitIsSet(set, 5) || Functions.BitIsSet(set, 6))
        {
          string logPath = Path.Combine(working_folder, "SM_IPC.log");
          // Picks the lowest level enabled on the global Serilog logger, so the file log uses the
          // same threshold. If Verbose and Debug are disabled but Information is enabled, the
          // result is Information.
          var minLevel = Enum.GetValues(typeof(Serilog.Events.LogEventLevel))
                         .Cast<Serilog.Events.LogEventLevel>()
                         .Where(Serilog.Log.IsEnabled)
                         .Min();
          // Writes through an asynchronous sink; shared: true lets other processes open the same
          // file, and retainedFileCountLimit 1 keeps a single file.
          server.logger = new Serilog.LoggerConfiguration()
                          .MinimumLevel.Is(minLevel)
                          .WriteTo.Async(a => a.File(logPath, outputTemplate: "{Timestamp:yyyy/MM/dd HH:mm:ss.fff} [{Level:u3}] {Message:lj}{NewLine}{Exception}", shared: true, encoding: System.Text.Encoding.Unicode, retainedFileCountLimit: 1))
                          .CreateLogger();
        }


      }
    }
    /// <summary>
    /// ReadQueue is not awaited. Being async void, it runs on the calling thread until an await
    /// actually yields, so this call can block while the queue is empty. Callers wait on
    /// startHandle to learn that the loop has begun.
    /// </summary>
    public async Task StartProcessing(EventWaitHandle startHandle)
    {
      if (server != null)
      {
        // The background thread does not keep the process alive, and its en-US culture fixes
        // number and date formatting for server I/O.
        Thread providerThread = new Thread(() => { server.StartReadQueue(); }) { IsBackground = true, CurrentCulture = new CultureInfo("en-US", false), Name = "Server Thread" };
        providerThread.Start();
      }
      ReadQueue(startHandle);
    }
    private async Task ReadQueueTask()
    {
      while (!cts.IsCancellationRequested)
      {
        while (actions.IsEmpty)
          actions.itemAdded.WaitOne();
        if (actions.TryDequeue(out Action a))
          await ProcessActionAsync(a);
      }
    }
    /// <summary>
    /// This is the single consumer, and each action is awaited before the next dequeue, so actions
    /// are handled strictly in arrival order. The token is checked only between actions, so a wait
    /// on an empty queue ends only after another item signals.
    /// </summary>
    private async void ReadQueue(EventWaitHandle startHandle)
    {
      startHandle.Set();
      while (!cts.IsCancellationRequested)
      {
        // The loop guards against a leftover signal from earlier adds, which can wake the wait
        // while the queue is empty.
        while (actions.IsEmpty)
          actions.itemAdded.WaitOne();
        if (actions.TryDequeue(out Action a))
          await ProcessActionAsync(a);
      }
    }
    /// <summary>
    /// Cases are matched by runtime type in order, so a derived type must come before its base.
    /// LoadExternalClient is tested before StartAcceptingClientsOnServer for this reason. Types
    /// with no case reach default, which reports a warning to the UI.
    /// </summary>
    private async Task ProcessActionAsync(Action action)
    {
      switch (action)
      {
        case LoadExternalClient loadUiClient:
          {
            if(toServer != null)
              toServer.EnqueueMy(loadUiClient);
            break;
          }
        case RfemClientLoaded x1:
          {
            rFemClient = true;
            if (toUi != null)
              toUi.EnqueueMy(new AddTextToLog("RFEM client connected." + Environment.NewLine));
            break;
          }
        case RfemClientDisconnected x2:
          {
            rFemClient = false;
            if (toUi != null)
              toUi.EnqueueMy(new AddTextToLog("RFEM client disconnected." + Environment.NewLine));
            break;
          }
        case StartAcceptingClientsOnServer sa:
          {
            if (toServer != null)
              toServer.EnqueueMy(sa);
            break;
          }
        case PassUiQueue passUi:
          {
            // Enumerating a ConcurrentQueue copies its items without removing them, so pending UI
            // items reach the new queue before toUi is swapped.
            foreach(var a in toUi)
            {
              passUi.queue.EnqueueMy(a);
            }
            toUi = passUi.queue;
            break;
          }
        case AddTaskToList a3:
          {
            if (toUi != null)
              toUi.EnqueueMy(a3);
            break;
          }
        case AddTasksToList a4:
          {
            if (toUi != null)
              toUi.EnqueueMy(a4);
            break;
          }
        case AddTextToLogErr a5:
          {
            if (toUi != null)
              toUi.EnqueueMy(a5);
            break;
          }
        case AddDrawToDebug ds:
          {
            if (toUi != null)
              toUi.EnqueueMy(ds);
            break;
          }
        case AddTextToLog text:
          {
            if (toUi != null)
              toUi.EnqueueMy(text);
            break;
          }
        case EditTaskStatus a7:
          {
            if (toUi != null)
              toUi.EnqueueMy(a7);
            break;
          }
        // Forwards the status to the UI. On Done or Error, the guid's merged tracking is removed.
        // On Error, the task ids are also fetched from the manager and a TaskError is sent to the
        // server and the UI.
        case EditTaskStatusGuid a7:
          {
            if (toUi != null)
              toUi.EnqueueMy(a7);
            switch (a7.status)
            {
              case e_task_public_status.Done:
                await DeleteMergedGuid(a7.guid);
                break;
              case e_task_public_status.Error:
                await DeleteMergedGuid(a7.guid);
                var idAndAnalysisId = await GetIdAndAnalysisIdFromGuid(a7.guid).ConfigureAwait(false);
                // When the manager does not answer within the timeout, id stays null and no
                // TaskError is built.
                if (idAndAnalysisId.id.HasValue)
                {
                  TaskError err;
                  switch (a7.error_type)
                  {
                    case EditTaskStatusGuid.e_error_type.Dependency:
                      err = new TaskError(idAndAnalysisId.id.Value, idAndAnalysisId.analysis_id, a7.guid, 190, "ERROR", "Error due to the dependency on another task -> " + a7.errorString);
                      // Only the Dependency case adds number to the error's numbers payload.
                      if (a7.number.HasValue)
                        err.numbers = new object[] { a7.number.Value };
                      break;
                    case EditTaskStatusGuid.e_error_type.InternalDependency:
                      err = new TaskError(idAndAnalysisId.id.Value, idAndAnalysisId.analysis_id, a7.guid, 191, "ERROR", "Error due to the dependency on another internal task -> " + a7.errorString);
                      break;
                    case EditTaskStatusGuid.e_error_type.SpecificNumber:
                      // Uses the caller's number; when it is null, this falls back to the same
                      // number as the default case.
                      err = new TaskError(idAndAnalysisId.id.Value, idAndAnalysisId.analysis_id, a7.guid, a7.number ?? 1327, "ERROR", a7.errorString);
                      break;
                    default:
                      err = new TaskError(idAndAnalysisId.id.Value, idAndAnalysisId.analysis_id, a7.guid, 1327, "ERROR", a7.errorString);
                      break;
                  }
                  var d = new Message(err);
                  if (toServer != null)
                    toServer.EnqueueMy(d);
                  if (toUi != null)
                    toUi.EnqueueMy(d);
                }
                break;
              default:
                break;
            }
            break;
          }
        case Message a8:
          {
            // With neither a UI queue nor a server queue, a message is neither buffered nor
            // converted.
            if (toUi != null || toServer != null)
            {
              // A SolverTaskError for a guid under suppression is buffered; it is converted later
              // only if a ClearAndConsume for that guid arrives.
              if (a8.message is SolverTaskError steErr && supressEWMsgs.TryGetValue(steErr.guid, out List<Message>? lm))
              {
                lm.Add(a8);
              }
              else
              {
                // One input can yield several outputs, one per merged guid, or none. Abort and
                // file-input messages queue actions back onto this.actions instead.
                var list = await ConvertMessage(a8).ConfigureAwait(false);
                if (list.Count > 0)
                  for (int i = 0; i < list.Count; i++)
                  {
                    if (toServer != null)
                      toServer.EnqueueMy(new Message(list[i]));
                    if (toUi != null)
                      toUi.EnqueueMy(new Message(list[i]));
                  }
              }
            }
            break;
          }
        case GetIsQuitRequest q:
          {
            // The request is answered at once; the requester waits on quitSetEvent.
            q.SetIsQuitRequest(quit);
            break;
          }
        case SetSupressEWMsgs conSEW:
          {
            // Clear empties the buffer but keeps the entry, so suppression continues. Set on a
            // guid that already has an entry keeps the existing buffer, because TryAdd does
            // nothing.
            if (conSEW.typ == SetSupressEWMsgs.e_typ.Clear && supressEWMsgs.ContainsKey(conSEW.guid))
            {
              supressEWMsgs.TryGetValue(conSEW.guid, out List<Message>? list);
              list.Clear();
            }
            else if (conSEW.typ == SetSupressEWMsgs.e_typ.Set)
            {
              supressEWMsgs.TryAdd(conSEW.guid, new List<Message>());
            }
            else if (conSEW.typ == SetSupressEWMsgs.e_typ.ClearAndConsume)
            {
              // Removing the entry first ends suppression, then the buffered messages are replayed
              // through ConvertMessage in the order they arrived.
              supressEWMsgs.TryRemove(conSEW.guid, out List<Message>? list);
              if (list != null)
                foreach (Message m in list)
                {
                  var ltodo = await ConvertMessage(m).ConfigureAwait(false);
                  if (ltodo.Count > 0)
                  {
                    for (int i = 0; i < ltodo.Count; i++)
                    {
                      if (toServer != null)
                        toServer.EnqueueMy(new Message(ltodo[i]));
                      if (toUi != null)
                        toUi.EnqueueMy(new Message(ltodo[i]));
                    }
                  }
                }
            }
            break;
          }
        case Quit a6:
          {
            // The same Quit instance goes to every queue. SendQuit then waits for each queue to
            // drain before the token is cancelled, which ends ReadQueue after this action.
            if (!quit)
            {
              quit = true;
              if (toServer != null)
                toServer.EnqueueMy(a6);
              if (toUi != null)
                toUi.EnqueueMy(a6);
              if (toManager != null)
                toManager.EnqueueMy(a6);
              await SendQuit(toServer).ConfigureAwait(false);
              await SendQuit(toUi).ConfigureAwait(false);
              await SendQuit(toManager).ConfigureAwait(false);

              cts.Cancel();
            }
            break;
          }

        case LoadInput li:
          {
            if (toManager != null)
              toManager.EnqueueMy(li);
            break;
          }
        case MinorTaskEnd mte:
          {
            if (toManager != null)
              toManager.EnqueueMy(mte);
            break;
          }
        // Bit 2 of typ_bit marks a linear merge. The current index starts at 0, and because TryAdd
        // is used, a second start with the same guid keeps the first registration.
        case MergedTaskStart ws:
          {
            if (Functions.BitIsSet(ws.typ_bit, 2))
              linearmergedSolverTasks.TryAdd(ws.guid, 0);
            mergedSolverTasksDictionary.TryAdd(ws.guid, ws.list);
            currentSolverTasksDictionary.TryAdd(ws.guid, 0);
            break;
          }
        default:
          {
            if (toUi != null)
            {
              toUi.EnqueueMy(new AddTextToLogErr("WARNING!   Some problem with internal comunication. -> Unknown action :\"" + action.GetType() + "\"" + Environment.NewLine));
              toUi.EnqueueMy(new AddTextToLog("WARNING!   Some problem with internal comunication, see error log." + Environment.NewLine));
            }
            break;
          }
      }
    }
    /// <summary>
    /// Polls every 10 ms until the queue is empty or 6000 polls (about 60 s) have passed, then
    /// waits one more 10 ms. It returns false only for a null queue.
    /// </summary>
    private async Task<bool> SendQuit(MyQueue<Action> queue)
    {
      bool ven = false;
      if (queue != null)
      {
        uint i = 0;
        while (!queue.IsEmpty)
        {
          await Task.Delay(10).ConfigureAwait(false);
          if (++i >= 6000)
            break;
        }
        await Task.Delay(10).ConfigureAwait(false);
        ven = true;
      }
      return ven;
    }
    /// <summary>
    /// Maps a solver guid to the guids a message should be reported under. An unregistered guid
    /// maps to itself. A linear merge, or all = true, returns the stored list instance. Otherwise
    /// it returns the entry at the current index; for a list [A, B, C] with index 1, the result is
    /// [B].
    /// </summary>
    private async Task<List<Guid>> ConfirmGuid(Guid guid, bool all = false)
    {
      List<Guid> ven = new List<Guid>() { guid };
      bool linMerge = linearmergedSolverTasks.ContainsKey(guid);
      if (mergedSolverTasksDictionary.TryGetValue(guid, out List<Guid> toReplace))
      {
        if (linMerge || all)
          ven = toReplace;
        else
        {
          if (currentSolverTasksDictionary.TryGetValue(guid, out int porcis))
          {
            ven[0] = toReplace[porcis];
          }
        }
      }
      return ven;
    }
    /// <summary>
    /// porcis is 1-based and is stored 0-based. With porcis 2 and a three-item list, the index
    /// becomes 1. A value of 0 or more than the list count leaves the index unchanged.
    /// </summary>
    private void SwitchMergedGuid(Guid guid, int porcis)
    {
      if (currentSolverTasksDictionary.ContainsKey(guid) && mergedSolverTasksDictionary.TryGetValue(guid, out var globalPorcisList))
        if (porcis > 0 && globalPorcisList.Count >= porcis)
          currentSolverTasksDictionary[guid] = porcis - 1;
    }
    /// <summary>
    /// Contains no await, so it completes synchronously and clears all three tracking entries for
    /// the guid.
    /// </summary>
    private async Task DeleteMergedGuid(Guid guid)
    {
      linearmergedSolverTasks.TryRemove(guid, out byte _);
      mergedSolverTasksDictionary.TryRemove(guid, out List<Guid> _);
      currentSolverTasksDictionary.TryRemove(guid, out int _);
    }
    /// <summary>
    /// Progress and error kinds are fanned out through ConfirmGuid and tagged with manager task
    /// ids. When an id lookup fails, the original message is passed through for that guid. Abort
    /// and file-input kinds produce actions instead of outputs.
    /// </summary>
    private async Task<List<ComMessage>> ConvertMessage(Message a)
    {
      List<ComMessage> ven = new List<ComMessage>();
      switch (a.message)
      {
        case RfemAbort a2:
          {
            actions.EnqueueMy(new Quit(Quit.e_result.ABORTED, "Abort requested!"));
            break;
          }
        case RfemFileInputPath fPath:
          {
            actions.EnqueueMy(new LoadInput(fPath.file_path));
            break;
          }
        case RfemFileInput fInput:
          {
            // Depends on server being set, since the file is saved into the server's working
            // folder.
            if (await fInput.SaveToFile(server.working_folder))
            {
              string file_path = Path.Combine(server.working_folder, fInput.file_name);
              actions.EnqueueMy(new LoadInput(file_path));
              fInput.details = "deleted during ConvertMessage()";
            }
            else
            {
              actions.EnqueueMy(new AddTextToLog("WARNING: RfemFileInput could not be processed -> See Errors!!!" + Environment.NewLine));
              actions.EnqueueMy(new AddTextToLogErr("WARNING: RfemFileInput could not be processed -> " + fInput.ToString() + Environment.NewLine));
            }
            break;
          }
        case SolverTaskProgress inp:
          {

            var gList = await ConfirmGuid(inp.guid).ConfigureAwait(false);
            for (int i = 0; i < gList.Count; i++)
            {
              var id = await GetIdFromGuid(gList[i]).ConfigureAwait(false);
              if (id.HasValue)
                if (inp.value <= 100)
                  ven.Add(new TaskProgress(gList[i], id.Value, Convert.ToDouble(inp.value)));
                else
                {
                  actions.EnqueueMy(new AddTextToLog("WARNING: error_during_message_receiving -> See Errors!!!" + Environment.NewLine));
                  actions.EnqueueMy(new AddTextToLogErr("Task " + id.Value + " has progress \"" + inp.value + "\", which is over 100! Value \"100\" was passed instead!" + Environment.NewLine));
                  ven.Add(new TaskProgress(gList[i], id.Value, 100));
                }
              else ven.Add(a.message);
            }
            break;
          }
        case SolverNonlinearCalcProgress nc:
          {
            var gList = await ConfirmGuid(nc.guid).ConfigureAwait(false);
            for (int i = 0; i < gList.Count; i++)
            {
              var id = await GetIdFromGuid(gList[i]).ConfigureAwait(false);
              if (id.HasValue)
                ven.Add(new NonlinearCalcProgress(nc, id.Value));
              else ven.Add(a.message);
            }
            break;
          }
        case SolverSoilinProgress sSp:
          {
            var gList = await ConfirmGuid(sSp.guid).ConfigureAwait(false);
            for (int i = 0; i < gList.Count; i++)
            {
              var id = await GetIdFromGuid(gList[i]).ConfigureAwait(false);
              if (id.HasValue)
                ven.Add(new SoilinProgress(sSp.guid, id.Value, sSp.iteration));
              else ven.Add(a.message);
            }
            break;
          }
        case SolverTaskError ste:
          {
            var gList = await ConfirmGuid(ste.guid).ConfigureAwait(false);
            for (int i = 0; i < gList.Count; i++)
            {
              var id = await GetIdAndAnalysisIdFromGuid(gList[i]).ConfigureAwait(false);
              if (id.id.HasValue)
                ven.Add(new TaskError(id.id.Value, id.analysis_id, ste));
              else ven.Add(a.message);
            }
            break;
          }
        // Emits a TaskOperation only when both the id and the operation string are available;
        // otherwise nothing is passed through.
        case SolverLightButton ste2:
          {
            var gList = await ConfirmGuid(ste2.guid).ConfigureAwait(false);
            for (int i = 0; i < gList.Count; i++)
            {
              var id = await GetIdFromGuid(gList[i]).ConfigureAwait(false);
              if (id.HasValue)
                if (ste2.TryGetOperationString(out string v))
                  ven.Add(new TaskOperation(id.Value, v));
            }
            break;
          }
        // Consumed with no output.
        case SolverProBatLine manyItems:
          {
            break;
          }
        case SolverNewProBatLine newValue:
          {
            // Moves the merged guid's current index and produces no output.
            SwitchMergedGuid(newValue.guid, newValue.number);
            break;
          }
        default:
          {
            ven.Add(a.message);
            break;
          }
      }
      return ven;
    }

    private async Task<bool> AwaitWaitOne(System.Threading.EventWaitHandle waitHandle, int milisecondsTimeout) => await Task.Run(() => { return waitHandle.WaitOne(milisecondsTimeout); }).ConfigureAwait(false);
 
    /// <summary>
    /// Sends a GetTaskId request to the manager and blocks a thread-pool thread until SetId
    /// signals, or for at most 15 s (with no limit while a debugger is attached). It returns null
    /// on timeout or when there is no manager queue.
    /// </summary>
    private async Task<int?> GetIdFromGuid(Guid guid)
    {
      int? ven = null;
      if (toManager != null)
      {
        var act = new GetTaskId(guid);
        toManager.EnqueueMy(act);
        int time = 15000;
        if (Debugger.IsAttached)
          time = -1;
        await Task.Run(() => { return act.idSetEvent.WaitOne(time); }).ConfigureAwait(false);

        if (act.id.HasValue)
          ven = act.id.Value;
      }

      return ven;
    }
    /// <summary>
    /// Works the same way as GetIdFromGuid, but analysis_id is copied only when id was set.
    /// </summary>
    private async Task<IdAndAnalysisId> GetIdAndAnalysisIdFromGuid(Guid guid)
    {
      IdAndAnalysisId ven = new IdAndAnalysisId();
      if (toManager != null)
      {
        var act = new GetTaskAndAnalysisId(guid);
        toManager.EnqueueMy(act);
        int time = 15000;
        if (Debugger.IsAttached)
          time = -1;
        await Task.Run(() => { return act.idSetEvent.WaitOne(time); }).ConfigureAwait(false);

        if (act.id.HasValue)
        {
          ven.id = act.id.Value;
          ven.analysis_id = act.analysis_id;
        }
      }

      return ven;
    }
    /// <summary>
    /// Both fields stay null when the manager does not answer.
    /// </summary>
    private class IdAndAnalysisId
    {
      public int? id;
      public int? analysis_id;
    }

    /// <summary>
    /// Replaces toUi directly; unlike PassUiQueue, pending items in the old queue are not carried
    /// over.
    /// </summary>
    public void AddUi(MyQueue<Action> fromUi, MyQueue<Action> toUi)
    {
      this.toUi = toUi;
    }
    public void AddManager(MyQueue<Action> fromManager, MyQueue<Action> toManager)
    {
      this.toManager = toManager;
    }
    public void AddServer(MyQueue<Action> fromManager, MyQueue<Action> toServer)
    {
      this.toServer = toServer;
    }

    /// <summary>
    /// Serves as the base type that every queue item derives from; ProcessActionAsync dispatches on
    /// the concrete subtype.
    /// </summary>
    public class Action { }
    public class StartAcceptingClientsOnServer : Action { }
    public class PassUiQueue : Action
    {
      public MyQueue<Action> queue;
      public PassUiQueue(MyQueue<Action> queue)
      {
        this.queue = queue;
      }
    }
    public class LoadExternalClient : StartAcceptingClientsOnServer
    {
      public EventWaitHandle _done;
      public int waitingTime;
      public LoadExternalClient(EventWaitHandle _done, int waitingTime)
      {
        this._done = _done;
        this.waitingTime = waitingTime;
      }
    }
    public class RfemClientLoaded : Action { }
    public class RfemClientDisconnected : Action { }
    public class AddTasksToList : Action
    {
      public VelkaData.Tasks tasks;
      public AddTasksToList(VelkaData.Tasks tasks)
      {
        this.tasks = tasks;
      }
    }
    public class AddTaskToList : Action
    {
      public VelkaData.Task task;
      public AddTaskToList(VelkaData.Task task)
      {
        this.task = task;
      }
    }
    public class AddTextToLogErr : Action
    {
      public string text;
      public AddTextToLogErr(string text)
      {
        this.text = text;
      }
    }
    public class AddDrawToDebug : Action
    {
      public string text;
      public List<DebugShape> shapes;
      public double max;
      public AddDrawToDebug(string text, List<DebugShape> shapes, double max)
      {
        this.max = max;
        this.text = text;
        this.shapes = shapes;
      }
    }
    public class AddTextToLog : Action
    {
      public string text;
      public AddTextToLog(string text)
      {
        this.text = text;
      }
    }
    public class EditTaskStatus : Action
    {
      public VelkaData.Task task;
      public e_task_public_status status;
      public EditTaskStatus(VelkaData.Task task, e_task_public_status status)
      {
        this.task = task;
        this.status = status;
      }
    }
    public class EditTaskStatusGuid : Action
    {
      public Guid guid;
      public e_task_public_status status;
      public e_error_type error_type;
      public string errorString;
      public int? number;
      public enum e_error_type
      {
        General = 0,
        Dependency = 1,
        InternalDependency = 2,
        SpecificNumber = 3,
      }
      public EditTaskStatusGuid(Guid guid, e_task_public_status status, string errorString = null, e_error_type error_type = e_error_type.General, int? number = null)
      {
        this.guid = guid;
        this.status = status;
        this.errorString = errorString;
        this.error_type = error_type;
        this.number = number;
      }
    }
    /// <summary>
    /// An instance built with no arguments reports ERROR.
    /// </summary>
    public class Quit : Action
    {
      public enum e_result
      {
        OK = 0,
        ABORTED = 1,
        ERROR =2,
      }
      public e_result result = e_result.ERROR;
      public string info;
      public int? error_id;
      public Quit(e_result result = e_result.ERROR, string info = null, int? error_id = null)
      {
        this.result = result;
        this.info = info;
        this.error_id = error_id;
      }
      /// <summary>
      /// Clears info, so an OK result carries no message.
      /// </summary>
      public void SetOk()
      {
        result = e_result.OK;
        info = null;
      }
      public void SetAbort(string info)
      {
        result = e_result.ABORTED;
        this.info = info;
      }

    }
    public class MergedTaskStart : Action
    {
      [JsonIgnore]
      public const string name = "merged_task_start";
      public int typ_bit;
      public Guid guid;
      public int taskId;
      public List<Guid> list;
      private MergedTaskStart(int typ_bit, Guid taskGuid, int taskId, List<Guid> list)
      {
        this.typ_bit = typ_bit;
        this.guid = taskGuid;
        this.taskId = taskId;
        this.list = list;
      }
      /// <summary>
      /// Builds a merged start only when the first task is an Analysis. Every task is then cast to
      /// AnalysisTask, and the list keeps the tasks' order. The first task's guid becomes the
      /// merged key, and its analysis id must be non-null.
      /// </summary>
      public static bool CreateMergedTaskStart(MinorTask minorTask, out MergedTaskStart mergedTaskStart)
      {
        bool ven = false;
        mergedTaskStart = null;
        if (minorTask != null && minorTask.task.Count > 0 && minorTask.task[0].type == e_task.Analysis)
        {
          var list = new List<Guid>();
          for (int i = 0; i < minorTask.task.Count; i++)
          {
            VelkaData.AnalysisTask a = (VelkaData.AnalysisTask)minorTask.task[i];
            list.Add(a.guid);
          }
          mergedTaskStart = new MergedTaskStart(MinorTask.TaskInfo.GetMergeType(minorTask.vd.vd, minorTask.task), minorTask.task[0].guid, minorTask.task[0].GetAnalysisId().Value, list);
          ven = true;
        }
        return ven;
      }
    }

    public class Message : Action
    {
      public ComMessage message;
      public Message(ComMessage message)
      {
        this.message = message;
      }
    }
    /// <summary>
    /// Works as a request/reply pair: the requester waits on idSetEvent, and the responder calls
    /// SetId. If no reply comes, id stays null.
    /// </summary>
    public class GetTaskId : Action
    {
      public Guid guid;
      public int? id { get; private set; }
      public EventWaitHandle idSetEvent = new AutoResetEvent(false);
      public GetTaskId(Guid guid)
      {
        this.guid = guid;
      }
      public void SetId(int id)
      {
        this.id = id;
        idSetEvent.Set();
      }
    }
    public class GetIsQuitRequest : Action
    {
      public bool? quit { get; private set; }
      public EventWaitHandle quitSetEvent = new AutoResetEvent(false);
      public GetIsQuitRequest() { }
      public void SetIsQuitRequest(bool quit)
      {
        this.quit = quit;
        quitSetEvent.Set();
      }
    }
    /// <summary>
    /// Set starts buffering error messages for a guid, Clear empties the buffer, and
    /// ClearAndConsume ends buffering and sends what was held.
    /// </summary>
    public class SetSupressEWMsgs : Action
    {
      public enum e_typ
      {
        Set = 0,
        Clear = 1,
        ClearAndConsume = 2,
      }
      public e_typ typ { get; private set; }
      public Guid guid { get; private set; }
      public SetSupressEWMsgs(Guid guid, e_typ typ)
      {
        this.guid = guid;
        this.typ = typ;
      }
    }
    /// <summary>
    /// Follows the same request/reply pattern as GetTaskId, but returns the analysis id as well.
    /// </summary>
    public class GetTaskAndAnalysisId : Action
    {
      public Guid guid;
      public int? id { get; private set; }
      public int? analysis_id { get; private set; }
      public EventWaitHandle idSetEvent = new AutoResetEvent(false);
      public GetTaskAndAnalysisId(Guid guid)
      {
        this.guid = guid;
      }
      public void SetIds(int id, int? analysis_id)
      {
        this.id = id;
        this.analysis_id = analysis_id;
        idSetEvent.Set();
      }
    }
    public class LoadInput : Action
    {
      public string filePath { get; private set; }
      public EventWaitHandle idSetEvent = new AutoResetEvent(false);
      public LoadInput(string filePath)
      {
        this.filePath = filePath;
      }
    }
    /// <summary>
    /// Forwarded unchanged to the manager queue.
    /// </summary>
    public class MinorTaskEnd : Action
    {
      public Guid guid;
      public MinorTaskEnd(Guid guid)
      {
        this.guid = guid;
      }
    }
    public class AddMinorTask : Action
    {
      public Guid guid;
      public int id;
      public AddMinorTask(Guid guid, int id)
      {
        this.guid = guid;
        this.id = id;
      }
    }
  }
}
