/*
 * Shared helpers for concrete SDF runners: building a runner whose check-value provider comes from
 * the context's check settings, reporting progress as a percentage together with the result IDs
 * just finished, and sorting results by check value. All three ReportProgress overloads feed the
 * list version, so the percentage formula and the shape of the progress data are defined in one
 * place.
 */
using System.Collections.Generic;
using System.Linq;
using PrideLor.Math;
using XEP_SDFCalculationProvider.Implementation.Help;
using XEP_SDFCalculationProvider.Report;
using XEP_SDFCalculationProvider.Infrastructure;
using XEP_SDFCalculationProvider.Interfaces;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_SectionCheckInterfaces.Service.Calculation;

namespace XEP_SDFCalculationProvider.Implementation.Runners
    {
    public abstract class XEP_SDFRunnerBase
        {
        protected XEP_SDFRunner CreateSDFRunner(IXEP_SDFCalculationContext context, XEP_TCalculationProxy calcObjProxy)
            {
            IXEP_CheckValueProvider clcCheckValueProvider = new XEP_CheckValueProvider(context.ChecksSettings);
            return new XEP_SDFRunner(clcCheckValueProvider, calcObjProxy);
            }

        protected void ReportProgress(int counter, int count, IXEP_SDFResultID resID, IXEP_ResultsReporter reportResults, string message=null)
            {         
            ReportProgress(counter, count, new List<IXEP_SDFResultID> {resID}, reportResults, message);
            }

        protected void ReportProgress(int counter, int count, IXEP_SDFCalcResults results, IXEP_ResultsReporter reportResults, string message = null)
            {
            // Every key in the map is reported as completed; dictionary key order is not defined,
            // so the list order carries no meaning.
            List<IXEP_SDFResultID>  keys    =  results.ResultsMap.Keys.ToList();
            ReportProgress(counter, count, keys, reportResults, message);
            }

        protected void ReportProgress(int counter, int count, List<IXEP_SDFResultID> resIDList, IXEP_ResultsReporter reportResults, string message=null)
            {
            // For counter 3 of count 8 the quotient is 0.375, and PercentStatus becomes 37 because
            // the int cast truncates 37.5.
            double           ratio = XEP_MathUtils.SafeRatio(counter, count);

            XEP_ProgressData data  = new XEP_ProgressData() {PercentStatus = (int)(ratio*100), 
                                                             Status        = message,
                                                             ActuallyCompletedResults = resIDList};

            reportResults.Progress.Report(data);
            }

        protected IList<IXEP_SDFResult> OrderByCheckValue(IList<IXEP_SDFResult> unordered)
            {
            // Highest check value comes first; OrderByDescending is a stable sort, so equal values
            // keep their input order, and a new list is returned while the input list stays
            // untouched.
            return unordered.OrderByDescending(v => v.CheckValue).ToList();
            }
        }
    }
