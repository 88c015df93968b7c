/*
 * Extension methods that test whether an IXEP_SDFCalcResults set is usable, take its first ordered
 * result, trace per-result calculation times and handle the end of a check calculation. IsValid
 * guards GetResult4Calc, so the first ordered result is read only when the map has entries.
 * SubcscribeOneCheckEnd reports a caught exception and an empty map through the dialog service,
 * and only when the map has entries does it run the given job and then write the result times.
 */
using System.Diagnostics;
using System.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Services;
using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_SectionCheckInterfaces.Extensions
{
    public static class XEP_SDFCalcResultsExtensions
    {
        /// <summary>
        /// Returns the first of GetOrderedResults, or null when IsValid fails; the ordered results
        /// are fetched twice, once inside IsValid and once here.
        /// </summary>
        public static IXEP_SDFResult GetResult4Calc(this IXEP_SDFCalcResults myresults)
        {
            if (myresults.IsValid())
            {
                return myresults.GetOrderedResults().First();
            }
            return null;
        }


        /// <summary>
        /// False for a null or empty ResultsMap or when the first ordered result is null; the tests
        /// run left to right, so GetOrderedResults is reached only with a non-empty map. The
        /// receiver itself must not be null.
        /// </summary>
        public static bool IsValid(this IXEP_SDFCalcResults myresults)
        {
            if (myresults.ResultsMap == null || myresults.ResultsMap.Count == 0 || myresults.GetOrderedResults().First() == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes one trace line per map entry with its result ID and calculation time in
        /// milliseconds, e.g. a 1.5 s result gives "time:1500 ms"; ResultsMap must not be null.
        /// </summary>
        public static void WriteResultTimes(this IXEP_SDFCalcResults myresults)
        {
            foreach (IXEP_SDFResult result in myresults.ResultsMap.Values)
            {
                Trace.WriteLine(string.Format("Result ID:{0} time:{1} ms", result.ResID, result.ResultCalcTime.TotalMilliseconds));
            }
        }

        /// <summary>
        /// Handles a finished check: a caught exception is logged and shown, and handling then goes
        /// on, so an empty-map warning can follow it; ResultsMap must not be null.
        /// </summary>
        public static void SubcscribeOneCheckEnd(this IXEP_SDFCalcResults myresults, IXEP_DialogService diaSer, System.Action<IXEP_SDFCalcResults> jobAction)
        {
            WriteParralelDebug1();

            if (myresults.CatchedException != null)
            {
                myresults.CatchedException.WriteExceptionInfo();
                diaSer.ShowException(myresults.CatchedException, OBVOLOR_eExceptionDegree.eFull);
            }
            if (myresults.ResultsMap.Count == 0)
            {
                diaSer.ShowMessage("Results were not calculated !", "Calculation problem", OBVOLOR_eDialogButton.OK, OBVOLOR_eDialogImage.Warning);
            }
            else
            {
                WriteParralelDebug2();

                // Exceptions from the job are shown instead of thrown, so result times are still
                // written afterwards; a null jobAction is skipped.
                try
                {
                    jobAction?.Invoke(myresults);
                }
                catch (System.Exception e)
                {
                    diaSer.ShowException(e, OBVOLOR_eExceptionDegree.eFull);
                }

                WriteParralelDebugFile();
                myresults.WriteResultTimes();
            }
        }

        static void WriteParralelDebug1()
        {
        }

        static void WriteParralelDebug2()
        {
        }

        static void WriteParralelDebugFile()
        {
        }
    }
}
