/*
 * Translates load case combination codes between numeric type and limit-state keys on one side and
 * category, national-standard and envelope enums on the other. The Add methods fill the lookup
 * tables in both directions at once. The standard set with SetActualNationalStandard, which
 * defaults to Ec, selects the table that each standard lookup reads. Until the tables are filled,
 * no code is recognised as a national standard or as a limit state.
 */
using DataModelConversion.ConversionUtils.Enums;
using ModelExchanger.AnalysisDataModel.Enums;
using System.Collections.Generic;

namespace DataModelConversion.ConversionUtils.Conversion
{
    public class LoadCombinationFixer
    {
        /// <summary>
        /// Selects which per-standard table IsNationalStandardCode, GetNationalStandard and
        /// GetTypeCombination read. Changing it leaves the stored tables untouched.
        /// </summary>
        private NationalStandards standard = NationalStandards.Ec;
        /// <summary>
        /// These paired maps are inverses of each other. Each Add method writes into both, so a
        /// numeric key and an enum value can each appear only once per standard.
        /// </summary>
        private readonly IDictionary<NationalStandards, IDictionary<long, LoadCaseCombinationStandard>> standardCombinationsToNordevan = new Dictionary<NationalStandards, IDictionary<long, LoadCaseCombinationStandard>>();
        private readonly IDictionary<NationalStandards, IDictionary<LoadCaseCombinationStandard, long>> standardCombinationsToTortetra = new Dictionary<NationalStandards, IDictionary<LoadCaseCombinationStandard, long>>();
        private readonly IDictionary<long, CombinationLimitState> limitStatesToNordevan = new Dictionary<long, CombinationLimitState>();
        private readonly IDictionary<CombinationLimitState, long> limitStatesToTortetra = new Dictionary<CombinationLimitState, long>();

        public LoadCombinationFixer() {            
            // Creates an empty table for each declared standard, so indexing by the current
            // standard finds a table. The loop variable is a local and leaves the field at Ec.
            foreach(var standard in (NationalStandards[])NationalStandards.GetValues(typeof(NationalStandards))) {
                standardCombinationsToNordevan.Add(standard, new Dictionary<long, LoadCaseCombinationStandard>());
                standardCombinationsToTortetra.Add(standard, new Dictionary<LoadCaseCombinationStandard, long>());
            }
        }

        public CombinationLimitState SlsForEnvelope(LoadCaseCombinationType? combiType) {
            // Only Envelope selects the envelope state; LinearCombination and null both give the
            // linear state.
            if(combiType == LoadCaseCombinationType.Envelope) {
                return CombinationLimitState.SlsEnvelope;
            }
            return CombinationLimitState.SlsLinear;
        }

        public CombinationLimitState UlsForEnvelope(LoadCaseCombinationType? combiType) {
            if(combiType == LoadCaseCombinationType.Envelope) {
                return CombinationLimitState.UlsEnvelope;
            }
            return CombinationLimitState.UlsLinear;
        }

        public void AddCombinationStandardEc(long key, LoadCaseCombinationStandard value) {
            // Dictionary.Add throws on a repeated key, and if the second Add throws, the first map
            // already holds the new entry.
            standardCombinationsToNordevan[NationalStandards.Ec].Add(key, value);
            standardCombinationsToTortetra[NationalStandards.Ec].Add(value, key);
        }

        public void AddCombinationStandardIbc(long key, LoadCaseCombinationStandard value)
        {
            standardCombinationsToNordevan[NationalStandards.Ibc].Add(key, value);
            standardCombinationsToTortetra[NationalStandards.Ibc].Add(value, key);
        }

        public void AddLimitState(long key, CombinationLimitState value)
        {
            limitStatesToNordevan.Add(key, value);
            limitStatesToTortetra.Add(value, key);
        }

        public void SetActualNationalStandard(NationalStandards standard) {
            this.standard = standard;
        }
        
        public bool IsNationalStandardCode(long key) {
            return standardCombinationsToNordevan[standard].ContainsKey(key);
        }

        public LoadCaseCombinationCategory GetCategory(long typeCombi, long limitState) {
            // A code known to the current standard takes precedence over the limit state: if 5 is
            // registered, GetCategory(5, x) returns NationalStandard for any x. Otherwise a
            // registered limit state gives Ultimate or Serviceability, and anything else gives
            // Combination.
            if(IsNationalStandardCode(typeCombi)) {
                return LoadCaseCombinationCategory.NationalStandard;
            }

            if(limitStatesToNordevan.ContainsKey(limitState)) {
                return GetCategoryForLimitState(limitStatesToNordevan[limitState]);
            }
            return LoadCaseCombinationCategory.Combination;
        }

        public LoadCaseCombinationCategory GetCategoryForLimitState(CombinationLimitState combinationLimitState) {
            switch(combinationLimitState) {
                case CombinationLimitState.UlsEnvelope:
                case CombinationLimitState.UlsLinear:
                    return LoadCaseCombinationCategory.Ultimate;
                case CombinationLimitState.SlsEnvelope:
                case CombinationLimitState.SlsLinear:
                    return LoadCaseCombinationCategory.Serviceability;
                default:
                    return LoadCaseCombinationCategory.Combination;
            }
        }

        public LoadCaseCombinationStandard? GetNationalStandard(long typeCombi) {
            if(IsNationalStandardCode(typeCombi)) {
                return standardCombinationsToNordevan[standard][typeCombi];
            }
            return null;            
        }

        public long GetTypeCombination(LoadCaseCombinationCategory category, LoadCaseCombinationStandard? standardCombi, LoadCaseCombinationType? combiType, long defaultValue) {
            // This guards against a standard value that has no table, such as an integer cast to
            // the enum that is not a declared member.
            if(!standardCombinationsToTortetra.ContainsKey(standard)) {
                return defaultValue;
            }

            // A NationalStandard category with no standard or an unmapped one falls through to
            // defaultValue. Ultimate returns the UlsLinear or UlsEnvelope enum value cast to long,
            // and both Serviceability and Combination map to an SLS state.
            if(category == LoadCaseCombinationCategory.NationalStandard && standardCombi.HasValue) {
                if(standardCombinationsToTortetra[standard].ContainsKey(standardCombi.Value)) {
                    return standardCombinationsToTortetra[standard][standardCombi.Value];
                }
            } else if(category == LoadCaseCombinationCategory.Ultimate) {
                return (long)UlsForEnvelope(combiType);
            } else if(category == LoadCaseCombinationCategory.Serviceability || category == LoadCaseCombinationCategory.Combination) {
                return (long)SlsForEnvelope(combiType);
            } else if(category == LoadCaseCombinationCategory.Accidental) {
                if(standardCombinationsToTortetra[standard].ContainsKey(LoadCaseCombinationStandard.Accidental)) {
                    return standardCombinationsToTortetra[standard][LoadCaseCombinationStandard.Accidental];
                }
            }
            return defaultValue;
        }

        public LoadCaseCombinationType? GetEnvelopeType(long typeEnvelope) {
            // 1 maps to Envelope and 0 to LinearCombination; any other number, such as 2 or -1,
            // gives null.
            if(1 == typeEnvelope) {
                return LoadCaseCombinationType.Envelope;
            } else if(typeEnvelope == 0) {
                return LoadCaseCombinationType.LinearCombination;
            }
            return null;
        }

        public LoadCaseCombinationType? CheckEnvelopeType(LoadCaseCombinationType? type, LoadCaseCombinationStandard? nationalStandard){
            // The envelope type is dropped whenever a national standard is given; otherwise the
            // type passes through unchanged, including null.
            if (nationalStandard != null) {
                return null;
            }
            return type;
        }
    }
}
