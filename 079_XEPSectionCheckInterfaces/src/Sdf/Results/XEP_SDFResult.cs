/*
 * One calculated check result: an identifier built from its context, the check value, an error
 * text, paragraph images and timing data. The ID is created once in the constructor and cannot be
 * replaced, while all other members have public setters and stay at their defaults until assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XEP_SectionCheckInterfaces.Sdf.ResultContext;

namespace XEP_SectionCheckInterfaces.Sdf.Results
{
    public class XEP_SDFResult : IXEP_SDFResult
    {
        /// <summary>
        /// Readonly, so the result's identity is fixed at construction.
        /// </summary>
        private readonly IXEP_SDFResultID m_resID;
        private TimeSpan m_resultCalcTime;

        /// <summary>
        /// Wraps the context in a new XEP_SDFResultID, which makes the context the result's key.
        /// </summary>
        public XEP_SDFResult(IXEP_ResultContext context)
        {
            m_resID = new XEP_SDFResultID(context);
        }

        /// <summary>
        /// Shows CheckValue with two decimals in the current culture, e.g. 0.8765 gives
        /// "CheckValue: 0.88".
        /// </summary>
        public override string ToString()
        {
            return "CheckValue: " + CheckValue.ToString("F2");
        }

        /// <summary>
        /// Id of result
        /// </summary>
        public IXEP_SDFResultID ResID
        {
            get { return m_resID; }
        }

        /// <summary>
        ///  List of paragraphs with images.
        /// </summary>
        public List<IXEP_SDFParagraph> Pars { get; set; }

        /// <summary>
        /// Real value from calculation
        /// </summary>
        public double CheckValue { get; set; }

        public string Error { get; set; }

        /// <summary>
        /// Backing-field property; WriteResultTimes traces its TotalMilliseconds.
        /// </summary>
        public TimeSpan ResultCalcTime
        {
            get { return m_resultCalcTime; }
            set
            {
                m_resultCalcTime = value;
            }
        }

        public DateTime Start { get; set; }

        public DateTime Stop { get; set; }
    }
}
