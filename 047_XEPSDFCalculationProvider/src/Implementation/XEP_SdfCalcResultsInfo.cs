/*
 * Holds the total calculation time of a run, which is TimeSpan.Zero until a caller sets it.
 */
using System;
using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_SDFCalculationProvider.Implementation
    {
    internal class XEP_SDFCalcResultsInfo : IXEP_SDFCalcResultsInfo
        {
        private TimeSpan m_totalCalcTime;

        public XEP_SDFCalcResultsInfo()
            {

            }

        public TimeSpan TotalCalcTime{get { return m_totalCalcTime; } set { m_totalCalcTime = value; }}
        }
    }
