/*
 * Produces the same per-combination output as the serial runner but computes check by check. For
 * each check key, every combination is computed and all results go into one shared map. After all
 * checks finish, the map is split by combination ID in the order of the combination list. Each
 * group is then ordered by check value, reported as progress and published, so nothing is
 * published until every check has run.
 */
using Equations4;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using XEP_SDFCalculationProvider.Interfaces;
using XEP_SDFCalculationProvider.ResTrans;
using XEP_SectionCheckCommonLibrary.Conventors;
using XEP_SectionCheckInterfaces.Service;
using XEP_SectionCheckInterfaces.Service.Calculation;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_SDFCalculationProvider.Implementation.Runners
  {
  public class XEP_SDFRunnerSerialSpeed : XEP_SDFRunnerSerial
    {
    public XEP_SDFRunnerSerialSpeed(IXEP_SDFCalculationContext context)
      : base(context)
      {
      }

    public override void Run(IXEP_ResultsReporter resReporter)
      {
      Stopwatch sw = Stopwatch.StartNew();
      var runner = CreateSDFRunner(m_calculationContext, null);

      XEP_SDFCalcResults allResults = new XEP_SDFCalcResults(null);
      // Check keys from the settings; each one is passed to RunAllCombi to compute that check for
      // every combination.
      var clcIds = m_calculationContext.ChecksSettings.GetChecksKeyInfo4Calculation();
      foreach (var clcID in clcIds)
        {
        Stopwatch swClc = Stopwatch.StartNew();
        foreach (IXEP_SDFResult sdfres in runner.RunAllCombi(m_calculationContext, clcID))
          {
          // The map is shared by all checks, so a ResID repeated across checks makes Add throw.
          allResults.ResultsMap.Add(sdfres.ResID, sdfres);
          }
        swClc.Stop();
        Trace.WriteLine("TRACE: Serial total time ONE CLC: " + swClc.Elapsed.TotalMilliseconds + " ms");
        }

      //reorder results
      List<XEP_SDFCalcResults> combiRes = ReorderResults(allResults);

      //send results away      
      ReportResults(resReporter, combiRes);

      sw.Stop();

      Trace.WriteLine("TRACE: Serial total time: " + sw.Elapsed.TotalMilliseconds + " ms");
      }

    /// <summary>
    /// Scans every key of the full map once per combination, so the work grows with combinations
    /// times results. A combination with no matching results still gets an empty entry, so the
    /// returned list always has one entry per item of m_combiIDs, in the same order. Example: keys
    /// with CombiID 1, 2, 1 and combinations 1 and 2 give a first group of two results and a second
    /// group of one.
    /// </summary>
    private List<XEP_SDFCalcResults> ReorderResults(XEP_SDFCalcResults allResults)
      {
      List<XEP_SDFCalcResults> resorderedResults = new List<XEP_SDFCalcResults>();
      foreach (IXEP_CombiInfo combiId in m_combiIDs)
        {
        XEP_SDFCalcResults combiResults = new XEP_SDFCalcResults(null);
        foreach (IXEP_SDFResultID key in allResults.ResultsMap.Keys)
          {
          if (key.Context.CombiID == combiId.CombiID)
            {
            var results = allResults.ResultsMap[key];
            combiResults.ResultsMap.Add(key, results);
            }
          }

        resorderedResults.Add(combiResults);
        }
      return resorderedResults;
      }

    private void ReportResults(IXEP_ResultsReporter resReporter, List<XEP_SDFCalcResults> combiRes)
      {
      int index = 0;
      foreach (XEP_SDFCalcResults result in combiRes)
        {        
        // Ordering by check value happens here, just before publishing, rather than while
        // regrouping.
        result.OrderedResults = OrderByCheckValue(result.ResultsMap.Values.ToList());
        ReportProgress(++index, m_combiIDs.Count, result, resReporter, Resources.ResultsFinishedFor);
        resReporter.PublishResult(result);
        }
      }
    }
  }
