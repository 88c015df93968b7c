/*
 * Holds one run's results: a map from result ID to result, the results in their ordered form,
 * timing info, and any caught exception with its description. The ordered list is stored as passed
 * in, not copied. The map starts empty for callers to fill. This class does not keep the map and
 * the list in step.
 */
using System;
using System.Collections.Generic;
using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_SDFCalculationProvider.Implementation
    {
    internal class XEP_SDFCalcResults : IXEP_SDFCalcResults
        {
        private Dictionary<IXEP_SDFResultID, IXEP_SDFResult>                        m_resultsMap;
        private IList<IXEP_SDFResult>                                               m_orderedResults;
        private IXEP_SDFCalcResultsInfo                                             m_resultInfo;

        public XEP_SDFCalcResults(IList<IXEP_SDFResult> orderedResults)
            {
            m_orderedResults = orderedResults;
            m_resultsMap     = new Dictionary<IXEP_SDFResultID, IXEP_SDFResult>();
            // Created up front, so CalcInfo is non-null until a caller assigns null.
            m_resultInfo     = new XEP_SDFCalcResultsInfo();
            }

        public Dictionary<IXEP_SDFResultID, IXEP_SDFResult> ResultsMap{get { return m_resultsMap; } set { m_resultsMap = value; }}

        public IXEP_SDFCalcResultsInfo CalcInfo{get { return m_resultInfo; } set { m_resultInfo = value; }}

        public IList<IXEP_SDFResult> OrderedResults{get { return m_orderedResults; } set { m_orderedResults = value; }}

        public Exception CatchedException { get; set; }

        public string ExceptionInfo { get; set; }

        /// <summary>
        /// Returns the same list instance as OrderedResults.
        /// </summary>
        public IList<IXEP_SDFResult> GetOrderedResults()
            {
            return m_orderedResults;
            }
        }
    }
