/*
 * Abstract base for check-result builders that turn IDEA concrete check output into a
 * SectionResult for one section and load combination. The constructor sizes every result through
 * CheckResultsCount and takes the error UC from the EMD setup data when that data exists.
 * CalculateResultForSectionCombi lets the subclass fill the values, then fills the EWN strings at
 * the index the subclass names. The error and no-calc builders fill placeholder values in the same
 * way. Helpers map combination types to a nom/inf/sup state and group serviceability combination
 * types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MellaRia.Common;
using MellaRia.Mapping;
using SyneLin.OpenModel.Concrete.CheckResult;
using JalteRex.EmdData.Interface;

namespace MellaRia.CheckResults
{
    internal abstract class XEP_BaseCheckResult
    {
        protected const string S_OK = "OK";
        protected const string S_NOT_OK = "Not OK";
        protected const string S_OFF = "OFF";
        protected const string S_NO_CALC = "NO CALC";
        /// <summary>
        /// Written into every double slot by CreateEmpty_FB_DEFNOT_Result.
        /// </summary>
        protected const double FB_DEFNOT = 9.990000098173686E+20;

        private readonly Guid m_checkId;

        public Guid CheckID { get { return m_checkId; } }
        /// <summary>
        /// Stays 0 when no EMD data is loaded at construction, because the setup value is then
        /// never read.
        /// </summary>
        public double UC_ERROR_VALUE { get; internal set; }
        public double IDEA_UC_ERROR_VALUE
        {
            get
            {
                // 1000% max UC - used when there is no UC in IDEA calculation (e.g. Tendon check)
                return 10;
            }
        }

        public CheckResultsCount CheckResultCount { get; internal set; }

        /// <summary>
        /// Overwrites every double value with FB_DEFNOT and leaves the string values as
        /// CreateEmptyResult made them.
        /// </summary>
        public SectionResult CreateEmpty_FB_DEFNOT_Result()
        {
            var result = CheckResultCount.CreateEmptyResult();

            for (var i = 0; i < result.doubleValues.Count; i++)
            {
                result.doubleValues[i] = FB_DEFNOT;
            }

            return result;
        }

        public XEP_BaseCheckResult(Guid checkId, int numD, int numS)
        {
            m_checkId = checkId;
            CheckResultCount = new CheckResultsCount(numD, numS);
            // Reads NcalcCheck from the setup file only when EMD data is present.
            if (XEP_EmdDir.GetData() != null)
            {
                var setup = XEP_EmdDir.GetData().SetupFile.GetSetupData();
                UC_ERROR_VALUE = setup.NcalcCheck;
            }
        }

        /// <summary>
        /// The order matters: the subclass values must be filled before FillListEWNstrResult runs
        /// at the subclass's EWN index.
        /// </summary>
        public SectionResult CalculateResultForSectionCombi(IXEP_EmdSectionData section, IXEP_EmdLoadCombiData lc, List<ConcreteCheckResults> ideaResults)
        {
            var result = CalculateAndFillValuesForSectionCombi(section, lc, ideaResults);
            result.FillListEWNstrResult(GetStringListEWNIndex());
            return result;
        }

        protected abstract SectionResult CalculateAndFillValuesForSectionCombi(IXEP_EmdSectionData section, IXEP_EmdLoadCombiData lc, List<ConcreteCheckResults> ideaResults);

        public abstract int GetStringListEWNIndex();

        public virtual SectionResult ErrorResultForSectionCombi(List<Guid> ewnIds)
        {
            var result = CheckResultCount.CreateEmptyResult();
            // Only the first double slot gets the error UC, so a result with zero double values
            // (numD of 0) would throw here. Every string slot becomes "Not OK".
            result.doubleValues[0] = UC_ERROR_VALUE;
            result.stringValues = Enumerable.Repeat(S_NOT_OK, result.stringValues.Count).ToList();

            // Each id is mapped to its code and appended in list order. Duplicate ids give
            // duplicate codes, and an empty list adds none.
            ewnIds.ForEach(ewnID => result.EWNCodes.Add(XEP_EWNProvider.Instance.GetEWNCode(ewnID)));
            result.FillListEWNstrResult(GetStringListEWNIndex());
            return result;
        }

        public virtual SectionResult NoCalcResultForSectionCombi(List<Guid> ewnIds)
        {
            var result = CheckResultCount.CreateEmptyResult();
            // A no-calc result reports a UC of 0, unlike the error UC used by
            // ErrorResultForSectionCombi.
            result.doubleValues[0] = 0;
            result.stringValues = Enumerable.Repeat(S_NO_CALC, result.stringValues.Count).ToList();

            ewnIds.ForEach(ewnID => result.EWNCodes.Add(XEP_EWNProvider.Instance.GetEWNCode(ewnID)));
            result.FillListEWNstrResult(GetStringListEWNIndex());
            return result;
        }

        /// <summary>
        /// Looks only at the first IDEA result. Returns null when the list is empty, when no entry
        /// has the requested type, or when that entry has no results, so callers must check for
        /// null.
        /// </summary>
        protected List<ConcreteCheckResultBase> GetCheckResultByResultType(List<ConcreteCheckResults> ideaResults, CheckResultType resultType)
        {
            if (!ideaResults.Any())
                return null;

            var checkResult = ideaResults.FirstOrDefault()
                .CheckResults.FirstOrDefault(cr => cr.ResultType == resultType);

            if (checkResult == null)
                return null;

            if (!checkResult.CheckResults.Any())
                return null;

            return checkResult.CheckResults;
        }

        public CombinationType GetResultCombiType(IXEP_EmdLoadCombiData lc)
        {
            // -1 means the combination has no type, and it falls back to _ULS_Basic_STR_SLS.
            // Otherwise the first mapped type is used, or the enum default if the mapping is
            // empty.
            if (lc.CombiType != -1)
            {
                return MappingConverters.EMDCombiTypeConvert(lc.CombiType).FirstOrDefault();
            }
            return CombinationType._ULS_Basic_STR_SLS;
        }

        public string GetStateFromCombiType(string combiTypeName, int combiType)
        {
            var STATE_NOM = StateType.nom.ToString();

            if (combiType == -1)
                return STATE_NOM;

            // Uses the last three characters in lower case, so "ULS-Sup" gives "sup". A name
            // shorter than three characters throws ArgumentOutOfRangeException.
            var combiNameEnd = combiTypeName.Substring(combiTypeName.Length - 3, 3)
                .ToLower();

            switch (combiNameEnd)
            {
                case "inf":
                    return StateType.inf.ToString();
                case "sup":
                    return StateType.sup.ToString();
                default:
                    return StateType.nom.ToString();
            }
        }

        public string GetUCResultString(double ucValue)
        {
            // A UC of exactly 1 is still "OK", while 1.0001 is "Not OK".
            return ucValue <= 1 ? S_OK : S_NOT_OK;
        }

        /// <summary>
        /// Does not contain e.g. QuasiPermanent_Notional_Accidental.
        /// </summary>
        protected bool IsCombiTypeQuasiPermanent(CombinationType combiType)
        {
            return
                combiType == CombinationType.QuasiPermanent ||
                combiType == CombinationType.QuasiPermanent_Basic ||
                combiType == CombinationType.QuasiPermanent_Short_Term;
        }

        /// <summary>
        /// Does not contain e.g. Characteristic_Notional.
        /// </summary>
        protected bool IsCombiTypeCharacteristic(CombinationType combiType)
        {
            return
                combiType == CombinationType.Characteristic ||
                combiType == CombinationType.Characteristic_Basic ||
                combiType == CombinationType.Characteristic_Short_Term;
        }

        /// <summary>
        /// Does not contain e.g. Frequent_Notional.
        /// </summary>
        protected bool IsCombiTypeFrequent(CombinationType combiType)
        {
            return
                combiType == CombinationType.Frequent ||
                combiType == CombinationType.Frequent_Basic ||
                combiType == CombinationType.Frequent_Short_Term;
        }

        /// <summary>
        /// Values are returned as their ToString names, for example "inf".
        /// </summary>
        protected enum StateType
        {
            nom,
            inf,
            sup
        }
    }
}
