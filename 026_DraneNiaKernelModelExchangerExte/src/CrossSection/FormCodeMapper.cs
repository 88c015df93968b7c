/*
 * Converts numeric form codes to FormCode values and back, using lookup tables filled once in the
 * constructor and never changed afterwards. It also decides whether replacing one FormCode with
 * another counts as a change of form. CheckMappingRule combines both: a caller-supplied function
 * gives the numeric code for each profile name in a rule. Source names whose form would change
 * against the rule's target are listed in a message.
 */
using System;
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Enums;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Models.MappingRules;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.CrossSection
{
    internal sealed class FormCodeMapper : IFormCodeMapper
    {
        /// <summary>
        /// Many-to-one: for example 5, 112, 114 and 117 all give Channel, and 150, 151 and 160 give
        /// None.
        /// </summary>
        private readonly IDictionary<long, FormCode> tortetraToCore = new Dictionary<long, FormCode>();
        /// <summary>
        /// Filled from the forward table. It keeps only the first key enumerated for each FormCode
        /// and never holds None.
        /// </summary>
        private readonly IDictionary<FormCode, long> coreToTortetra = new Dictionary<FormCode, long>();
        /// <summary>
        /// Maps each FormCode to the set of target codes that do not count as a change. Each set
        /// always contains the code itself.
        /// </summary>
        private readonly IDictionary<FormCode, ISet<FormCode>> coreAllowed = new Dictionary<FormCode, ISet<FormCode>>();

        public FormCodeMapper()
        {
            InitializeMapping();
        }

        public FormCode? MapFormCode(long tortetraFormCode)
        {
            if (!tortetraToCore.ContainsKey(tortetraFormCode))
            {
                // Unknown numeric codes give null instead of throwing.
                return null;
            }

            return tortetraToCore[tortetraFormCode];
        }

        public long? MapFormCode(FormCode formCode)
        {
            if (!coreToTortetra.ContainsKey(formCode))
            {
                // Returns null for None and for any FormCode that has no numeric code in the
                // table.
                return null;
            }

            return coreToTortetra[formCode];
        }
        
        /// <summary>
        /// Example: TubeLCutEllips to TubeLCutCircle is allowed, so the result stays
        /// TubeLCutEllips. TubeLCutEllips to Angle is a change, so the result is Angle.
        /// </summary>
        public FormCode MapFormCodeChange(FormCode oldCode, FormCode newCode)
        {
            if (!IsFormCodeChange(oldCode, newCode))
            {
                return oldCode;
            }

            return newCode;
        }
        
        public bool IsFormCodeChange(FormCode oldCode, FormCode newCode)
        {
            // The allowance only works one way: TubeLCutCircle to TubeLCutEllips counts as a
            // change. An oldCode that is not a defined enum value has no entry, so the indexer
            // throws.
            return !coreAllowed[oldCode].Contains(newCode);
        }

        /// <summary>
        /// Returns an empty string when there is nothing to report: null inputs, a target with no
        /// known form code, or no conflicting source. Otherwise it returns a message listing the
        /// conflicts.
        /// </summary>
        public string CheckMappingRule(MappingRule actualRule, Func<string, long> findFormCodeFunc)
        {
            string invalid = string.Empty;
            if (actualRule == null || findFormCodeFunc == null)
            {
                return invalid;
            }

            // Without a known form code for the target, no source can be judged.
            var formCodeMapped = MapFormCode(findFormCodeFunc.Invoke(actualRule.Mapped));

            if(!formCodeMapped.HasValue)
            {
                return invalid;
            }

            foreach (var sourceItem in actualRule.SourceNames)
            {
                // Source names whose numeric code is not in the table are skipped silently.
                var formCode = MapFormCode(findFormCodeFunc.Invoke(sourceItem));

                if (formCode.HasValue && IsFormCodeChange(formCode.Value, formCodeMapped.Value))
                {
                    // Produces one line per conflicting source, for example "A (Angle) -> B
                    // (Channel)".
                    invalid += $@"{sourceItem} ({formCode.Value}) -> {actualRule.Mapped} ({formCodeMapped.Value})";
                    invalid += Environment.NewLine;
                }
            }

            // invalid is either empty or holds at least one line ending in a newline, so this
            // check is the "no conflicts" case.
            if (string.IsNullOrWhiteSpace(invalid))
            {
                return invalid;
            }
            
            var mappedString = $@"The selected cross section is from another type then the one in SAF.{Environment.NewLine}In SAF the form code stands for a {formCodeMapped.Value}{Environment.NewLine}{Environment.NewLine}";

            mappedString += $@"Invalid in: " + Environment.NewLine + Environment.NewLine;

            mappedString += invalid;

            return mappedString;
        }

        private void InitializeMapping()
        {
            tortetraToCore.Add(1, FormCode.Rectangular);
            tortetraToCore.Add(2, FormCode.Circle);
            tortetraToCore.Add(3, FormCode.Ellips);
            tortetraToCore.Add(4, FormCode.Angle);
            tortetraToCore.Add(5, FormCode.Channel);
            tortetraToCore.Add(6, FormCode.TBeam);
            tortetraToCore.Add(7, FormCode.IBeam);
            tortetraToCore.Add(11, FormCode.WideT);
            tortetraToCore.Add(101, FormCode.tdot2LCutCircle);
            tortetraToCore.Add(102, FormCode.tdot4LCutCircle);
            tortetraToCore.Add(111, FormCode.Angle);
            tortetraToCore.Add(112, FormCode.Channel);
            tortetraToCore.Add(113, FormCode.tdot4LCutCircle);
            tortetraToCore.Add(114, FormCode.Channel);
            tortetraToCore.Add(115, FormCode.IBeam2LCutCircle);
            tortetraToCore.Add(116, FormCode.TubeLCutCircle);
            tortetraToCore.Add(117, FormCode.Channel);
            tortetraToCore.Add(118, FormCode.tdot2LCutEllips);
            tortetraToCore.Add(119, FormCode.tdot2LCutEllips);
            tortetraToCore.Add(120, FormCode.tdot2LCutEllips);
            tortetraToCore.Add(121, FormCode.Channel);
            tortetraToCore.Add(122, FormCode.Channel);
            tortetraToCore.Add(123, FormCode.Channel);
            tortetraToCore.Add(124, FormCode.TubeLCutCircle);
            tortetraToCore.Add(125, FormCode.TubeLCutCircle);
            tortetraToCore.Add(126, FormCode.tdot2LCutEllips);
            tortetraToCore.Add(127, FormCode.Rectangular);
            tortetraToCore.Add(128, FormCode.Rectangular);
            tortetraToCore.Add(129, FormCode.TubeLCutCircle);
            tortetraToCore.Add(150, FormCode.None);
            tortetraToCore.Add(151, FormCode.None);
            tortetraToCore.Add(160, FormCode.None);

            // Enumeration decides which numeric key wins for shared FormCodes. With this add-only
            // Dictionary that is the first key added, so Channel maps back to 5.
            foreach (var item in tortetraToCore)
            {
                if (!coreToTortetra.ContainsKey(item.Value) && item.Value != FormCode.None)
                {
                    coreToTortetra.Add(item.Value, item.Key);
                }
            }

            // Create mapping of allowed format codes change
            foreach (FormCode item in Enum.GetValues(typeof(FormCode)))
            {
                coreAllowed.Add(item, new HashSet<FormCode>(new[] { item }));
            }

            // Only these ten old codes accept one extra target each. Every other pair counts as a
            // change.
            coreAllowed[FormCode.WideTCut].Add(FormCode.TBeam);
            coreAllowed[FormCode.Channel2LCutRectangularHalf].Add(FormCode.Angle);
            coreAllowed[FormCode.Channel2LCutRectangularFull].Add(FormCode.Angle);
            coreAllowed[FormCode.Trapez].Add(FormCode.Angle);
            coreAllowed[FormCode.Channel2LCutCircle].Add(FormCode.Channel);
            coreAllowed[FormCode.tdot4LCutEllips].Add(FormCode.tdot2LCutCircle);
            coreAllowed[FormCode.Channel2LCutEllips].Add(FormCode.IBeam2LCutCircle);
            coreAllowed[FormCode.TubeLCutEllips].Add(FormCode.TubeLCutCircle);
            coreAllowed[FormCode.TubeLCutRectangular].Add(FormCode.TubeLCutCircle);
            coreAllowed[FormCode.TubeLCutTrapez].Add(FormCode.TubeLCutCircle);
        }
    }
}
