/*
 * Computes results one combination at a time on the calling thread. For each combination in the
 * check settings, a single runner computes every check, and the results are collected by result ID
 * and ordered by check value. Each combination's collected results are timed, reported as progress
 * and published as their own results object before the next combination starts. CancelRun throws
 * instead of stopping a run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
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

namespace XEP_SDFCalculationProvider.Implementation.Runners
  {
  public class XEP_SDFRunnerSerial : XEP_SDFRunnerBase, IXEP_SDFRunner
    {
    protected readonly IXEP_SDFCalculationContext m_calculationContext;
    /// <summary>
    /// Combination list taken from the check settings in the constructor; derived runners iterate
    /// the same list.
    /// </summary>
    protected readonly IList<IXEP_CombiInfo> m_combiIDs;

    public XEP_SDFRunnerSerial(IXEP_SDFCalculationContext context)
      {
      m_calculationContext = context;
      m_combiIDs = context.ChecksSettings.CombiInfo;
      }

    public virtual void Run(IXEP_ResultsReporter reportResults)
      {
      Stopwatch sw = Stopwatch.StartNew();

        int index = 0;

        // One runner serves all combinations, and no calculation proxy is passed to it.
        XEP_SDFRunner runner = CreateSDFRunner(m_calculationContext, null);
        foreach (IXEP_CombiInfo combiId in m_combiIDs)
          {
          Stopwatch swCalc = Stopwatch.StartNew();
          XEP_SDFCalcResults calcResults = new XEP_SDFCalcResults(null);

          foreach (IXEP_SDFResult sdfres in runner.RunAllClc(m_calculationContext, combiId.CombiID, combiId.CombiType))
            {
            // ResultsMap.Add throws if two results of one combination share a ResID.
            calcResults.ResultsMap.Add(sdfres.ResID, sdfres);
            }

          calcResults.OrderedResults = OrderByCheckValue(calcResults.ResultsMap.Values.ToList());

          swCalc.Stop();
          calcResults.CalcInfo.TotalCalcTime = swCalc.Elapsed;

          Trace.WriteLine("TRACE: Calc time for combiID " + combiId.CombiID + ": " + calcResults.CalcInfo.TotalCalcTime.TotalMilliseconds + " ms");

          // The index is pre-incremented, so with 3 combinations the reports read 1, 2 and 3 of 3.
          ReportProgress(++index, m_combiIDs.Count, calcResults, reportResults, Resources.ResultsFinishedFor);

          reportResults.PublishResult(calcResults);
          }

      sw.Stop();

      Trace.WriteLine("TRACE: Serial total time: " + sw.Elapsed.TotalMilliseconds + " ms");
      }

    public void CancelRun()
      {
      throw new NotImplementedException("CancelRun method in XEP_SDFRunnerSerial - testing runner");
      }
    }
  }
