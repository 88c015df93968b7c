/*
 * Holds tendon anchorage results grouped by extreme. AnchorageLengthTendonResultsVm collects
 * TendonAchorageExtreme objects, and each of those collects one TendonAchorageResult per tendon.
 * As each result is added, the extreme latches flags recording whether anchorage or transmission
 * data affected by Lpt1 or Lpt2 is present. The table builders then read GetExtremes, these flags
 * and the overhang checks to decide which rows to show.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Document
{
    public class AnchorageLengthTendonResultsVm
    {

        public AnchorageLengthTendonResultsVm()
        {
            TendonAchorageExtremes = new List<TendonAchorageExtreme>();
        }

        public void AddExtreme(TendonAchorageExtreme tendonAchorageExtreme)
        {
            TendonAchorageExtremes.Add(tendonAchorageExtreme);
        }


        /// <summary>
        /// Position is that of the first extreme added, which is the X of that extreme's first
        /// tendon. It is 0.0 when no extreme, or no tendon in the first extreme, has been added.
        /// </summary>
        public double Position => TendonAchorageExtremes?.FirstOrDefault()?.Position ?? 0.0;

        public List<TendonAchorageExtreme> TendonAchorageExtremes { get; private set; }
    }

    public class TendonAchorageExtreme
    {
        private readonly List<TendonAchorageResult> _tendonAchorageResults;

        public TendonAchorageExtreme(long extremeId, string extremeName, string combiName, bool isLbpdNotCalculatedResult)
        {
            ExtremeId = extremeId;
            ExtremeName = extremeName;
            CombiName = combiName;
            IsLbpdNotCalculatedResult = isLbpdNotCalculatedResult;
            _tendonAchorageResults = new List<TendonAchorageResult>();
        }

        /// <summary>
        /// X of the first tendon result added, or 0.0 for an extreme with no results.
        /// </summary>
        public double Position => GetExtremes()?.FirstOrDefault()?.TendonData.X ?? 0.0;

        public long ExtremeId { get; private set; }

        public string ExtremeName { get; private set; }

        public string CombiName { get; private set; }

        public bool IsLbpdNotCalculatedResult { get; private set; }

        public void AddExtreme(TendonAchorageResult tendonAchorageResult)
        {
            // Both flags latch: once a result sets one to true, later results cannot reset it. For
            // example, a result with anchorage data but AffctedByLpt1OrLpt2 false leaves
            // IsLbpdDataOk false. A later result with both set turns it true for good.
            if (!IsLbpdDataOk) 
                IsLbpdDataOk =  tendonAchorageResult.ExtremeAnchorageLengthLbpdVm != null &&  tendonAchorageResult.AffctedByLpt1OrLpt2;
            if (!IsTramsmitionDataOk)
                IsTramsmitionDataOk = tendonAchorageResult.ExtremeTransmitionLengthLptStressesVm != null && tendonAchorageResult.AffctedByLpt1OrLpt2;
            // The result is stored even when it sets neither flag, so the tables still see it and
            // apply their own filters.
            _tendonAchorageResults.Add(tendonAchorageResult);
        }

        public IEnumerable<TendonAchorageResult> GetExtremes()
        {

            // Returns the stored list itself, so results added later are also seen through an
            // earlier returned sequence.
            return _tendonAchorageResults;

        }

        /// <summary>
        /// True when at least one stored result is affected by Lpt1 or Lpt2; false for an extreme
        /// with no results.
        /// </summary>
        internal bool AffctedByLpt1OrLpt2
        {
            get
            {
                return _tendonAchorageResults.Exists(x => x.AffctedByLpt1OrLpt2);
            }
        }

        internal bool IsLbpdDataOk
        {
            get; private set;
        }

        internal bool IsTramsmitionDataOk
        {
            get; private set;
        }


        /// <summary>
        /// beg true checks the begin overhang and false checks the end overhang. The
        /// null-conditional chain counts missing transmission data, or missing lengths, as no
        /// overhang, so an extreme with no results returns false.
        /// </summary>
        internal bool IsOverhangDataOk(bool beg)
        {
            if (!beg)
                return _tendonAchorageResults.Exists(x => x.ExtremeTransmitionLengthLptStressesVm?.TransmitionLengths?.OverhangEnd !=null);
            else
                return _tendonAchorageResults.Exists(x => x.ExtremeTransmitionLengthLptStressesVm?.TransmitionLengths?.OverhangBegin!= null);
        }




    }

    /// <summary>
    /// One tendon's result at an extreme. Either view model may be null, and the table builders
    /// check for null before using it.
    /// </summary>
    public class TendonAchorageResult
    {
        public TendonAchorageResult(TendonData tendonData,
            ExtremeAnchorageLengthLbpdVm extremeAnchorageLengthLbpdVm,
            ExtremeTransmitionLengthLptStressesVm extremeTransmitionLengthLptStressesVm,
            bool affctedByLpt1OrLpt2)
        {
            TendonData = tendonData;
            ExtremeAnchorageLengthLbpdVm = extremeAnchorageLengthLbpdVm;
            ExtremeTransmitionLengthLptStressesVm = extremeTransmitionLengthLptStressesVm;
            AffctedByLpt1OrLpt2 = affctedByLpt1OrLpt2;
        }

        public bool AffctedByLpt1OrLpt2 { get; private set; }
        public TendonData TendonData { get; private set; }

        public ExtremeAnchorageLengthLbpdVm ExtremeAnchorageLengthLbpdVm { get; private set; }

        public ExtremeTransmitionLengthLptStressesVm ExtremeTransmitionLengthLptStressesVm { get; private set; }

        /// <summary>
        /// Per-result form of IsOverhangDataOk: beg selects the begin or end overhang, and missing
        /// transmission data or lengths give false.
        /// </summary>
        public bool IsOverHangDataOk (bool beg)
        {
            if (!beg)
                return this.ExtremeTransmitionLengthLptStressesVm?.TransmitionLengths?.OverhangEnd != null;
            else
                return this.ExtremeTransmitionLengthLptStressesVm?.TransmitionLengths?.OverhangBegin != null;
        }
    }
}
