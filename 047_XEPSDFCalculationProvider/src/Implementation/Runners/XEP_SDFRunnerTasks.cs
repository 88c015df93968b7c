/*
 * Computes checks in parallel as producer and consumer. One producer task per check computes every
 * combination for that check and adds each result to a shared blocking collection. One consumer
 * task takes the results, groups them by combination ID, reports progress per result, and
 * publishes a combination once it holds one result per check. A continuation completes the
 * collection after all producers end, which lets the consumer loop finish. Run blocks until every
 * task ends; a cancellation through CancelRun sets the reporter's CanceledCalculation flag, while
 * other task exceptions propagate out of Run.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Equations4;
using XEP_CheckSelector.Concrete.Selector;
using XEP_CheckSelector.Infrastructure.Enums;
using XEP_SDFCalculationProvider.Interfaces;
using XEP_SDFCalculationProvider.ResTrans;
using XEP_SectionCheckCommonLibrary.Conventors;
using XEP_SectionCheckInterfaces.CheckPreparation.Enums;
using XEP_SectionCheckInterfaces.Infrastructure;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_SectionCheckInterfaces.Service;
using XEP_SectionCheckInterfaces.Service.Calculation;
using XEP_SDFCalculationProvider.Implementation.Help;

namespace XEP_SDFCalculationProvider.Implementation.Runners
  {
  public class XEP_SDFRunnerTasks : XEP_SDFRunnerBase, IXEP_SDFRunner
    {
    /// <summary>
    /// Number of combinations; multiplied by m_clcCount to give m_resultsCount.
    /// </summary>
    private readonly int m_combiCount;
    /// <summary>
    /// Number of checks, which is also how many results a combination must collect before the
    /// consumer publishes it.
    /// </summary>
    private readonly int m_clcCount;
    /// <summary>
    /// Total results expected, used only as the progress denominator; for example, 4 combinations
    /// times 3 checks gives 12.
    /// </summary>
    private readonly int m_resultsCount;

    /// <summary>
    /// Created at the start of each Run and set to null after the tasks are waited on, so CancelRun
    /// outside a run does nothing.
    /// </summary>
    private CancellationTokenSource m_cancelTokenSource;

    protected readonly IList<IXEP_CombiInfo> m_combiIDs;
    /// <summary>
    /// Backed by a ConcurrentBag, so results are taken in no guaranteed order, not first in first
    /// out.
    /// </summary>
    protected BlockingCollection<XEP_SDFResult> m_blockingCollection;
    protected readonly IXEP_SDFCalculationContext m_calculationContext = null;
    protected readonly XEP_TCalculationProxy m_calcObjProxy = null;

    public XEP_SDFRunnerTasks(IXEP_SDFCalculationContext calcCtx, XEP_TCalculationProxy calcObjProxy)
      {
      m_calculationContext = calcCtx;
      m_calcObjProxy = calcObjProxy;
      m_combiIDs = m_calculationContext.ChecksSettings.CombiInfo;

      m_combiCount = m_calculationContext.ChecksSettings.CombiInfo.Count;
      m_clcCount = m_calculationContext.ChecksSettings.GetChecksInfo4CalculationCount();

      m_resultsCount = m_combiCount * m_clcCount;
      }

    public void Run(IXEP_ResultsReporter reportResults)
      {
      Stopwatch sw = Stopwatch.StartNew();
      m_cancelTokenSource = new CancellationTokenSource();

      // A new collection is created for every run, because a completed one cannot accept more
      // items.
      m_blockingCollection = new BlockingCollection<XEP_SDFResult>(new ConcurrentBag<XEP_SDFResult>());

      //create and run producers
      Task[] producers = CreateProducers();

      //continue - run this after all producers are finished
      Task.Factory.ContinueWhenAll(producers, antecedents =>
        {
        m_blockingCollection.CompleteAdding();
        }
                                  );

      foreach (Task producer in producers)
        {
        // CreateProducers returns tasks that are not started, so each one is started here.
        producer.Start();
        }

      Task consumer = CreateConsumer(reportResults);
      consumer.Start();

      //to be able to catch exceptions when done in producer/consumer
      Task[] tasks = new Task[producers.Length + 1];
      Array.Copy(producers, tasks, producers.Length);
      tasks[tasks.Length - 1] = consumer;

      try
        {
        Task.WaitAll(tasks);
        }
      catch (AggregateException ae)
        {
        // Returning true swallows the cancellation exceptions; any other inner exception makes
        // Handle throw a new AggregateException containing it, which leaves Run.
        ae.Handle(inner =>
        {
        if (inner is OperationCanceledException)
          {
          reportResults.CanceledCalculation = true;
          return true;
          }

        return false;
        }
                );
        }

      //finishing calculation
      m_cancelTokenSource = null;
      sw.Stop();
      Trace.WriteLine("TRACE: Parallel tasks total time: " + sw.Elapsed.TotalMilliseconds + " ms");
      }

    public void CancelRun()
      {
      if (m_cancelTokenSource != null)
        m_cancelTokenSource.Cancel();
      }

    /// <summary>
    /// Computes one check for every combination, creating a new runner per combination and never
    /// checking for cancellation; the state must be a boxed int check ID.
    /// </summary>
    protected virtual void CalculationTask(object clcID)
      {
      Stopwatch swTask = Stopwatch.StartNew();
      foreach (IXEP_CombiInfo combiId in m_combiIDs)
        {
        XEP_SDFRunner runner = CreateSDFRunner(m_calculationContext, m_calcObjProxy);
        XEP_SDFResult sdfres = runner.RunCalc(m_calculationContext, (int) clcID, combiId.CombiID, combiId.CombiType);
        Trace.WriteLine("TRACE: combiID: " + combiId.CombiID + " clcID: " + ((int) clcID).ToString() + " Thread ID:" + Thread.CurrentThread.ManagedThreadId);
        m_blockingCollection.Add(sdfres);
        }

      swTask.Stop();
      Trace.WriteLine("TRACE: Parallel tasks total time: " + swTask.Elapsed.TotalMilliseconds + " ms");
      }

    /// <summary>
    /// Bundles the check ID and the cancellation token into the single object state a Task accepts.
    /// </summary>
    private class TaskState
      {
      public TaskState(int clcID, CancellationToken token)
        {
        ClcID = clcID;
        Token = token;
        }

      public CancellationToken Token { get; private set; }
      public int ClcID { get; private set; }
      }

    /// <summary>
    ///     Continues previous results if possible - after one clic where run all latices
    /// </summary>
    /// <param name="state"></param>
    protected virtual void CalculationTask2(object state)
      {
      Stopwatch swTask = Stopwatch.StartNew();
      TaskState tstate = state as TaskState;
      int clcID = tstate.ClcID;
      CancellationToken ct = tstate.Token;

      // A single runner and a single TMasterCLC loaded from the check's clc file are reused
      // through RunCalc_Reuse for every combination of this check.
      XEP_SDFRunner runner = CreateSDFRunner(m_calculationContext, m_calcObjProxy);
      IXEP_SDFCheckInfo chinfo = m_calculationContext.ChecksSettings.GetInfo4Calculation(clcID);
      TMasterCLC master = new TMasterCLC(chinfo.ClcFilePath);

      IList<IXEP_CombiInfo> problemCombi = null;
      XEP_CombiTypeConventor convCombiType = new XEP_CombiTypeConventor();
      // The check's template type is converted to a check category, which decides below which
      // combination types are skipped.
      XEP_eSdfCheck checkType = m_calculationContext.ChecksSettings.GetTemplate(clcID).Check;
      XEP_eSdfCheckType xeptype = XEP_CheckSelectorImpl.Convert(checkType);

      foreach (IXEP_CombiInfo combiId in m_combiIDs)
        {
        // The token is the same one given to the Task constructor, so this exception marks the
        // task Canceled and reaches Run as OperationCanceledException.
        ct.ThrowIfCancellationRequested();

        XEP_SDFResult sdfres = null;

        // The combination type is converted to a string so it can be compared with "SLS" and
        // "ULS".
        string combiType = convCombiType.Convert(combiId.CombiType, null, null, null) as string;
        bool runCalc = true;
        // ULS checks skip SLS combinations and SLS checks skip ULS ones; other check types run
        // every combination.
        switch (xeptype)
          {
          //exlude wrong type of SLS etc..
          case XEP_eSdfCheckType.eUlsCheck:
            runCalc = combiType != "SLS";
            break;

          case XEP_eSdfCheckType.eSlsCheck:
            runCalc = combiType != "ULS";
            break;
          }
        
        if (runCalc)
          {
          try
            {
            sdfres = runner.RunCalc_Reuse(master, m_calculationContext, clcID, combiId.CombiID, combiId.CombiType);
            }
          catch (Exception)
            {
            //strange exceptions in CLC without any DFs (probably problem of ShowMessage in CLC engine)
            if (problemCombi == null)
              problemCombi = new List<IXEP_CombiInfo>();
            // Failed combinations are gathered and retried once after all the others, and they add
            // no result during this first pass.
            problemCombi.Add(combiId);
            sdfres = null; //unnecessary
            }
          }
        else
          {
          //fake result with code -1 (should not appear in reports)
          sdfres = new XEP_SDFResult(XEP_SectionCheckInterfacesFactory.CreateResultContext(combiId.CombiID, clcID, -1, combiId.CombiType));
          }

        // Skipped combinations still add a placeholder with layout ID -1, so each combination's
        // count in the consumer can reach m_clcCount.
        if (sdfres != null)
          {
          Trace.WriteLine("TRACE: combiID: " + combiId.CombiID + " clcID: " + clcID + " Thread ID:" + Thread.CurrentThread.ManagedThreadId);
          m_blockingCollection.Add(sdfres);
          }
        }

      if (problemCombi != null)
        {
        //and try one more time
        foreach (IXEP_CombiInfo combiId in problemCombi)
          {
          ct.ThrowIfCancellationRequested();

          // The retry has no try block, so a second failure faults this producer and the exception
          // leaves Run through WaitAll.
          XEP_SDFResult sdfres = runner.RunCalc_Reuse(master, m_calculationContext, clcID, combiId.CombiID, combiId.CombiType);
          Trace.WriteLine("TRACE: combiID: " + combiId.CombiID + " clcID: " + clcID + " Thread ID:" + Thread.CurrentThread.ManagedThreadId);
          m_blockingCollection.Add(sdfres);
          }
        }

      swTask.Stop();
      Trace.WriteLine("TRACE: Parallel tasks total time: " + swTask.Elapsed.TotalMilliseconds + " ms");
      }

    /// <summary>
    /// Loops until the collection is both marked complete and empty. TryTake without a timeout
    /// returns false at once when no item is waiting, and the loop simply tries again.
    /// </summary>
    private void ConsumerTask(object consumerState)
      {
      IXEP_ResultsReporter reporter = (IXEP_ResultsReporter) consumerState;

      var dictionaryResults = CreateResultsCollection();

      int i = 0;
      while (!m_blockingCollection.IsCompleted)
        {
        XEP_SDFResult result;
        if (m_blockingCollection.TryTake(out result))
          {
          AddResultToDictionary(dictionaryResults, result);

          // Progress is reported per result, as i of m_resultsCount; with 12 expected results the
          // seventh taken reports 7 of 12.
          ReportProgress(++i, m_resultsCount, result.ResID, reporter, Resources.ResultsFinishedFor);

          // A combination is published when its list reaches the number of checks. For example,
          // with 3 checks, the third result with CombiID 5 publishes all three. This needs exactly
          // one result per check for each combination, placeholders and retried results included.
          if (dictionaryResults[result.ResID.Context.CombiID].Count == m_clcCount)
            {
            //publish data
            IXEP_SDFCalcResults allResults = PrepareOneCombiResult(dictionaryResults[result.ResID.Context.CombiID]);
            TraceResults(allResults, result);
            reporter.PublishResult(allResults);
            }
          }
        }
      }

    /// <summary>
    /// The ordered copy goes to the constructor as the ordered results, and every result is also
    /// put into ResultsMap under its ResID.
    /// </summary>
    private IXEP_SDFCalcResults PrepareOneCombiResult(IList<IXEP_SDFResult> list)
      {
      IList<IXEP_SDFResult> ordered = OrderByCheckValue(list);

      IXEP_SDFCalcResults allResults = new XEP_SDFCalcResults(ordered);
      foreach (var res in list)
        {
        allResults.ResultsMap.Add(res.ResID, res);
        }

      return allResults;
      }

    private Task[] CreateProducers()
      {
      // Retrieve the token from the source of cancellation 
      CancellationToken ct = m_cancelTokenSource.Token;

      //for all CLC
      Dictionary<int, Task> tasks = new Dictionary<int, Task>();
      var clcs = m_calculationContext.ChecksSettings.GetChecksKeyInfo4Calculation();
      foreach (var clc in clcs)
        {
        var ts = new TaskState((int) clc, ct);
        // The token is passed both to the task, so cancellation before start cancels it, and to
        // the state, so the producer can stop between combinations.
        tasks[clc] = new Task(CalculationTask2, ts, ct);
        }

      return tasks.Values.ToArray();
      }

    private Task CreateConsumer(IXEP_ResultsReporter reportResults)
      {
      // The consumer has no token; it ends only when the collection is completed and drained, or
      // when it throws.
      Task consumer = new Task(ConsumerTask, reportResults);
      return consumer;
      }

    private Dictionary<int, IList<IXEP_SDFResult>> CreateResultsCollection()
      {
      Dictionary<int, IList<IXEP_SDFResult>> dictionaryResults = new Dictionary<int, IList<IXEP_SDFResult>>();
      return dictionaryResults;
      }

    /// <summary>
    /// Creates a combination's list when its first result arrives, then appends the result to it.
    /// </summary>
    private void AddResultToDictionary(Dictionary<int, IList<IXEP_SDFResult>> resultsCollection, XEP_SDFResult result)
      {
      if (!resultsCollection.ContainsKey(result.ResID.Context.CombiID))
        {
        resultsCollection.Add(result.ResID.Context.CombiID, new List<IXEP_SDFResult>());
        }
      resultsCollection[result.ResID.Context.CombiID].Add(result);
      }

    /// <summary>
    /// Writes the combination and, for every result in the published set, its combination, check
    /// and layout IDs and its check value to the trace output.
    /// </summary>
    private void TraceResults(IXEP_SDFCalcResults processedResults, XEP_SDFResult result)
      {
      foreach (var key in processedResults.ResultsMap.Keys)
        {
        Trace.WriteLine("TRACE: Debug COMBI:" + result.ResID.Context.CombiID);
        Trace.WriteLine("TRACE: Debug" + key.Context.CombiID);
        Trace.WriteLine("TRACE: Debug: " + key.Context.ClcID);
        Trace.WriteLine("TRACE: Debug: " + key.Context.LayoutID);
        Trace.WriteLine("TRACE: Debug: CheckVal " + processedResults.ResultsMap[key].CheckValue);
        }
      }
    }
  }
