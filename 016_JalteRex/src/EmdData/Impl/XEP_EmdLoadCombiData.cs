using System.Collections.Generic;
using JalteRex.EmdData.Interface;
using JalteRex.EmdElemCheckers;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.EmdFiles.Impl;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdData.Impl
{
    /// <summary>
    /// One "Load" element of Load.emd: a load combination (or load case) with its type, limit
    /// state and key, and one "Factor" child per load case it combines.
    /// </summary>
    internal class XEP_EmdLoadCombiData : IXEP_EmdLoadCombiData
    {
        public XEP_EmdLoadCombiData()
        {
            // Strings start empty rather than null, so the Length tests in CreateEmdElement hold
            // for a new object.
            CombiKey = string.Empty;
            LoadName = string.Empty;
            ConStage = string.Empty;
            ExtremeName = string.Empty;
            LoadCombiSubData = new List<IXEP_EmdLoadCombiSubData>();
        }

        public int ID { get; private set; }
        public int Type { get; private set; }
        public int LimitState { get; private set; }
        public string CombiKey { get; private set; }
        public string LoadName { get; set; }
        public int CombiType { get; private set; }
        public int ActionType { get; private set; }
        public string ConStage { get; private set; }
        public List<IXEP_EmdLoadCombiSubData> LoadCombiSubData { get; }
        public string ExtremeName { get; set; }

        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = OBVOLOR_EmdNames.c_keyLoad;
            // These seven attributes are always written; an empty CombiKey or LoadName is written
            // as empty.
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyLoadID, ID.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyLoadType, Type.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyLoadLimitState, LimitState.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyLoadCombiKey, CombiKey));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyLoadLoadName, LoadName));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyLoadCombiType, CombiType.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyLoadActionType, ActionType.ToString()));
            // ConStage and ExtremeName are written only when non-empty. An absent attribute reads
            // back as empty, so empty round-trips.
            if (ConStage.Length > 0)
            {
                elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyRefConStages, ConStage));
            }
            if (ExtremeName.Length > 0)
            {
                elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyLoadExtremeName, ExtremeName));
            }
            // Factor children follow the attributes, in list order.
            foreach (IXEP_EmdLoadCombiSubData sub in LoadCombiSubData)
            {
                elem.Elements.Add(sub.CreateEmdElement());
            }
            return elem;
        }

        /// <summary>
        /// ID is required; the other attributes are optional and read as 0 or empty when absent.
        /// </summary>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // The structure check runs before any read, with only ID essential to it.
            CheckElemStructure(elem, "Load.emd");
            // ID has no fallback; every other attribute here has one.
            ID = elem.GetAttribute(OBVOLOR_EmdNames.c_keyLoadID).GetIntValue();
            Type = GetInt(elem, OBVOLOR_EmdNames.c_keyLoadType);
            LimitState = GetInt(elem, OBVOLOR_EmdNames.c_keyLoadLimitState);
            // Missing strings read as empty, never null, so CreateEmdElement can take their
            // Length.
            CombiKey = elem.GetAttribute(OBVOLOR_EmdNames.c_keyLoadCombiKey)?.Value ?? string.Empty;
            LoadName = elem.GetAttribute(OBVOLOR_EmdNames.c_keyLoadLoadName)?.Value ?? string.Empty;
            CombiType = GetInt(elem, OBVOLOR_EmdNames.c_keyLoadCombiType);
            ActionType = GetInt(elem, OBVOLOR_EmdNames.c_keyLoadActionType);
            ConStage = elem.GetAttribute(OBVOLOR_EmdNames.c_keyRefConStages)?.Value ?? string.Empty;
            ExtremeName = elem.GetAttribute(OBVOLOR_EmdNames.c_keyLoadExtremeName)?.Value ?? string.Empty;

            // Cleared first so reading replaces the factors rather than adding to them.
            LoadCombiSubData.Clear();
            // Only c_keyLoadSubName children become factors; other children are skipped.
            foreach (IXEP_EmdElement subElem in XEP_BaseEmdFile.GetElements(elem, OBVOLOR_EmdNames.c_keyLoadSubName))
            {
                var sub = new XEP_EmdLoadCombiSubData();
                sub.CreateFromEmdElement(subElem);
                LoadCombiSubData.Add(sub);
            }
        }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eBaseChecker);
            checker.FileName = emdFileName;
            checker.Name = OBVOLOR_EmdNames.c_keyLoad;
            checker.AddAttNameEssential(OBVOLOR_EmdNames.c_keyLoadID);
            checker.CheckElem(elem);
            return checker;
        }

        /// <summary>
        /// A missing attribute counts as 0; a present one goes through GetIntValue.
        /// </summary>
        private static int GetInt(IXEP_EmdElement elem, string attName)
        {
            IXEP_EmdAttribute att = elem.GetAttribute(attName);
            return att == null ? 0 : att.GetIntValue();
        }
    }
}
