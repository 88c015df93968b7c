/*
 * Groups the tendon results of one extreme, identified by id, extreme name and combination name.
 * Results are appended through AddExtreme, and the flags and position are derived from them again
 * on each read.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Document.AASHTO
{
    public class TendonDevelopmentExtremeVm
    {
        readonly List<TendonDevelopmentResultsVm> _tendonDevelopmentResultsVm;

        public TendonDevelopmentExtremeVm(long extremeId,
                                          string extremeName,
                                          string combiName)
        {
            ExtremeId = extremeId;
            ExtremeName = extremeName;
            CombiName = combiName;

            _tendonDevelopmentResultsVm = new List<TendonDevelopmentResultsVm>();
        }

        public long ExtremeId { get; private set; }
        
        public string ExtremeName { get; private set; }

        public string CombiName { get; private set; }


        public void AddExtreme(TendonDevelopmentResultsVm tendonAchorageResult)
        {
            _tendonDevelopmentResultsVm.Add(tendonAchorageResult);
        }

        public IEnumerable<TendonDevelopmentResultsVm> GetExtremes()
        {
            // Returns the internal list itself, so later AddExtreme calls show up in an
            // enumeration obtained earlier.
            return _tendonDevelopmentResultsVm;
        }

        internal bool IsAffectedByLbpd
        {
            get
            {
                return _tendonDevelopmentResultsVm.Exists(x => x.IsAffectedByLbpd);
            }
        }

        /// <summary>
        /// True when at least one result has overhang data at the chosen end; false for an empty
        /// extreme.
        /// </summary>
        internal bool IsOverhangDataOk(bool beg)
        {
            return _tendonDevelopmentResultsVm.Exists(x => x.IsOverhangDataOk(beg));
        }

        /// <summary>
        /// Uses the X of the first result's tendon, or 0.0 when there are no results.
        /// </summary>
        public double Position =>  GetExtremes()?.FirstOrDefault()?.TendonData.X ?? 0.0;
    }
}
