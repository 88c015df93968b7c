/*
 * Recalculates and republishes one result on request. The request's calc items are resolved to
 * result IDs, and a fresh runner performs a draw calculation for the first one. The single result
 * is wrapped in a results object keyed by its ID and published, with progress reported at 0 and
 * 100 percent. Any exception is caught, and an empty results object carrying the exception and the
 * calculation context text is published in place of the normal result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XEP_SDFCalculationProvider.Implementation.Help;
using XEP_SDFCalculationProvider.Interfaces;
using XEP_SDFCalculationProvider.Report;
using XEP_SDFCalculationProvider.ResTrans;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_SectionCheckInterfaces.Service;
using XEP_SectionCheckInterfaces.Service.Calculation;

namespace XEP_SDFCalculationProvider.Implementation.Runners
  {
  public class XEP_SDFRefresher : XEP_SDFRunnerBase, IXEP_SDFRefresher
    {
    private readonly IXEP_SDFCalculationContext m_calculationContext;
    private readonly IXEP_ResultsRequestResolver m_reqResolver;
    private readonly XEP_TCalculationProxy m_calcObjProxy;

    public XEP_SDFRefresher(IXEP_SDFCalculationContext calculationContext, IXEP_ResultsRequestResolver requestResolver, XEP_TCalculationProxy calcObjProxy)
      {
      m_calculationContext = calculationContext;
      m_reqResolver = requestResolver;
      m_calcObjProxy = calcObjProxy;
      }

    public void RefreshResults(IXEP_SDFResultRequest request, IXEP_ResultsReporterRefresh resultReporter)
      {
        // Declared outside the try so the catch block can read whatever was resolved before the
        // failure; it stays null if ResolveRequestItems threw.
        List<IXEP_SDFResultID> reqIDs = null;
        try
          {
          ReportProgress(Resources.RefreshOfOutputStarted, 0, null, resultReporter);

          string langCode = m_calculationContext.GeneralSettings.LangCode;
          reqIDs = m_reqResolver.ResolveRequestItems(request.RequestedCalc);
          // Only the first resolved ID is recalculated; an empty resolution throws here.
          IXEP_SDFResultID reqID = reqIDs.First();

          XEP_SDFRunner runner = CreateSDFRunner(m_calculationContext, m_calcObjProxy);
          // The check, combination and layout IDs and the combination type all come from the
          // resolved ID's context; the language code comes from the general settings read above.
          XEP_SDFResult sdfres = runner.RunDraw(m_calculationContext, reqID.Context.ClcID, reqID.Context.CombiID, reqID.Context.LayoutID, langCode, reqID.Context.CombiType);

          IXEP_SDFCalcResults allResults = CreateResult(sdfres);

          resultReporter.PublishResult(allResults);

          ReportProgress(Resources.OutputFinished, 100, allResults, resultReporter);
          }
        catch (Exception ex)
          {
          // Null is passed for the result list, so the error result carries no calculation
          // results, only the exception and the text below.
          XEP_SDFCalcResults results = new XEP_SDFCalcResults(null);
          results.CatchedException = ex;
          // The IDs resolved in the try block are used; if resolving failed or found none, the
          // context is left out of the error result.
          IXEP_SDFResultID reqID = reqIDs?.FirstOrDefault();
          results.ExceptionInfo = Resources.CALCULATION_DATA;
          results.ExceptionInfo += Environment.NewLine;

          if (reqID != null)
            results.ExceptionInfo += reqID.Context.ToString();
          // The trailing newline is appended whether or not a context was available.
          results.ExceptionInfo += Environment.NewLine;
          resultReporter.PublishResult(results);
          }
      }

    /// <summary>
    /// The single result goes both into the list given to the constructor and into ResultsMap under
    /// its ResID, so consumers can read it either way.
    /// </summary>
    private IXEP_SDFCalcResults CreateResult(XEP_SDFResult res)
      {
      IXEP_SDFCalcResults allResults = new XEP_SDFCalcResults(new List<IXEP_SDFResult> { res }); //tohle je v tomhle pripade skoro zbytecny ale nechalo bych jak to je protoze se mi s tim lip pracuje (tohle je ma implementace, ostatni vygenerovany kod....)
      allResults.ResultsMap.Add(res.ResID, res);
      return allResults;
      }

    /// <summary>
    /// ActuallyCompletedResults lists the keys of the results map, or is null when no results are
    /// passed, as in the start report.
    /// </summary>
    private void ReportProgress(string msg, int percents, IXEP_SDFCalcResults resultsIDs, IXEP_ResultsReporterRefresh resultReporter)
      {
      XEP_ProgressData data = new XEP_ProgressData();
      data.PercentStatus = percents;
      data.Status = msg;
      data.ActuallyCompletedResults = resultsIDs == null ? null : resultsIDs.ResultsMap.Keys.ToList();
      resultReporter.Progress.Report(data);
      }
    }
  }
