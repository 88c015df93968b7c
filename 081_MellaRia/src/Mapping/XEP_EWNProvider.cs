/*
 * Assigns short codes of the form E/n, W/n or N/n to non-conformity GUIDs and formats them as
 * references into EWN_Idea.xml. One shared instance is exposed through Instance. InitEWNData must
 * be called on it before lookups, because GetEWNCode only reads the mapping that call fills. The
 * numbering covers the issues from the EC2 non-conformity setup followed by the seven GUIDs
 * defined here.
 */
using System;
using System.Collections.Concurrent;
using GALVENO.Services.NonConformity;
using GALVENO.Services.NonConformity.Concrete.Ec2;
using SyneLin.OpenModel.Message;
using NonConformitySeverity = GALVENO.Services.NonConformity.NonConformitySeverity;
using System.Collections.Generic;

namespace MellaRia.Mapping
{
    public sealed class XEP_EWNProvider
    {
        /// <summary>
        /// Lazy creates the shared instance on first access to Instance.
        /// </summary>
        private static readonly Lazy<XEP_EWNProvider> instance = new Lazy<XEP_EWNProvider> (() => new XEP_EWNProvider());

        /// <summary>
        /// GUID-to-code table, cleared and rebuilt on each InitEWNData call.
        /// </summary>
        private Dictionary<Guid, string> EWNMapping = new Dictionary<Guid, string>();

        public static XEP_EWNProvider Instance { get { return instance.Value; } }        

        /// <summary>
        /// Locally defined GUIDs; InitEWNData numbers them after the setup's own issues.
        /// </summary>
        public static Guid StressPriorAnchoringEWN = new Guid("88150818-2CCC-4F29-93C1-E9ABC7BD3AA0");

        public static Guid StressAfterAnchoringEWN = new Guid("4002FD6E-3B7B-47D1-9960-C5F3736A7C9C");

        public static Guid NumericalCSSNotSupportedEWN = new Guid("2EEA9A82-26E7-4874-8CF0-036ECA790D4D");

        public static Guid MemberTypeNotSupportedEWN = new Guid("218DB110-1C5A-4507-B4BC-CD20DC0B0CD0");

        public static Guid NoPrestressingReinfEWN = new Guid("49D0D3D0-D3D1-477b-AFAF-0164749578B4");

        public static Guid TorsionInteractionCheckBeamAsSlabHollowCoreAsSlabEWN = new Guid("59D0D3D0-D3D1-477b-AFAF-0164749578B4");

        public static Guid NoTensileReinforcementEWN = new Guid("9CD16376-656F-475C-804C-2977C3D36B65");

        public XEP_EWNProvider()
        {
        }

        public void InitEWNData()
        {
            EWNMapping.Clear();

            NonConformitySetupEc2 nsetup = new NonConformitySetupEc2();
            Dictionary<Guid, INonConformityIssue> ewnDict = nsetup.GetNonConformityIssues();
            // Separate counters per letter; FatalError and Error share the E numbering.
            int errorCount = 0;
            int warningCount = 0;
            int notificationCount = 0;
            foreach (System.Collections.Generic.KeyValuePair<Guid, INonConformityIssue> kvp in ewnDict)
            {
                // A severity outside the four handled leaves an empty code for that GUID.
                string ewn = "";
                if (kvp.Value.Severity == NonConformitySeverity.FatalError || kvp.Value.Severity == NonConformitySeverity.Error)
                {
                    ewn += "E/" + (++errorCount);
                }
                if (kvp.Value.Severity == NonConformitySeverity.Warning)
                {
                    ewn += "W/" + (++warningCount);
                }
                if (kvp.Value.Severity == NonConformitySeverity.Notification)
                {
                    ewn += "N/" + (++notificationCount);
                }
                EWNMapping[kvp.Key] = ewn;
            }

            // The counters continue from the setup's numbering, so if the setup held 12 warnings
            // these three become W/13, W/14 and W/15. Assigning by key overwrites any setup entry
            // with the same GUID.
            EWNMapping[StressPriorAnchoringEWN] = "W/" + (++warningCount);
            EWNMapping[StressAfterAnchoringEWN] = "W/" + (++warningCount);
            EWNMapping[TorsionInteractionCheckBeamAsSlabHollowCoreAsSlabEWN] = "W/" + (++warningCount);
            EWNMapping[NumericalCSSNotSupportedEWN] = "E/" + (++errorCount);
            EWNMapping[MemberTypeNotSupportedEWN] = "E/" + (++errorCount);
            EWNMapping[NoPrestressingReinfEWN] = "E/" + (++errorCount);
            EWNMapping[NoTensileReinforcementEWN] = "N/" + (++notificationCount);
        }

        public string GetEWNCode(Guid EWNId)
        {
            string ewnCode;
            // An unknown GUID leaves ewnCode null, and the result is "EWN_Idea.xml|" with nothing
            // after the bar; a known one gives, for example, "EWN_Idea.xml|W/3".
            EWNMapping.TryGetValue(EWNId, out ewnCode);
            return "EWN_Idea.xml" + "|" + ewnCode;
        }

        /// <summary>
        /// Null input yields an empty list; otherwise there is one code per item, in input order,
        /// with unknown GUIDs included.
        /// </summary>
        public List<string> GetEWNCodes(IEnumerable<NonConformity> nonConformities)
        {
            List<string> ewns = new List<string>();
            if (nonConformities == null)
            {
                return ewns;
            }

            foreach (NonConformity nonConformity in nonConformities)
            {
                string ewn = GetEWNCode(nonConformity.Guid);
                ewns.Add(ewn);
            }
            return ewns;
        }
    }
}
