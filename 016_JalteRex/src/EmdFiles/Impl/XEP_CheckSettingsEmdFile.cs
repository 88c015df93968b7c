/*
 * Reads a CheckSettings emd document into one check-settings data object. GetCheckSettingsData
 * starts every value at a default and then overwrites it. The seven check flags come from the
 * children of Checks, followed by the imperfection direction, the selected construction stage and
 * the type of values, each only when its parent element is found. The values are packed into a new
 * XEP_EmdCheckSettingsData, and nothing is cached: each call reads DocumentRoot again.
 */
using JalteRex.EmdData.Impl;
using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;

namespace JalteRex.EmdFiles.Impl
{
    internal class XEP_CheckSettingsEmdFile : XEP_BaseEmdFile, IXEP_CheckSettingsEmdFile
    {
        public XEP_CheckSettingsEmdFile() : base("CheckSettings") { }

        /// <inheritdoc/>
        public IXEP_EmdCheckSettingsData GetCheckSettingsData()
        {
            // These are the defaults used when an element is absent: 0 for every check flag and
            // for the direction, and -1 for the selected construction stage, so an absent
            // ConstructionStage never looks like a selected stage 0.
            int capacityNM = 0, shearAndTorsionVT = 0, interactionNMVT = 0, stressLimitationConReinf = 0, stressLimitationPrestress = 0, 
                crackWidth = 0, detailingProvision = 0, resultantDirection = 0, constructionStageSelected = -1;
            string typeOfValue = string.Empty;

            var checksElem = GetElement(DocumentRoot, new string[] { "Checks" });

            // The seven flags are read only as a group: without a Checks element, all of them stay
            // 0.
            if (checksElem != null) 
            {
                var capacityNMElem = GetElementNull(checksElem, new string[] { "CapacityNM" });
                capacityNM = capacityNMElem.GetAttribute("NoNameAttribut").GetIntValue();
                var shearAndTorsionVTElem = GetElementNull(checksElem, new string[] { "ShearAndTorsionVT" });
                shearAndTorsionVT = shearAndTorsionVTElem.GetAttribute("NoNameAttribut").GetIntValue();
                var interactionNMVTElem = GetElementNull(checksElem, new string[] { "InteractionNMVT" });
                interactionNMVT = interactionNMVTElem.GetAttribute("NoNameAttribut").GetIntValue();
                var stressLimitationConReinfElem = GetElementNull(checksElem, new string[] { "StressLimitationConReinf" });
                stressLimitationConReinf = stressLimitationConReinfElem.GetAttribute("NoNameAttribut").GetIntValue();
                var stressLimitationPrestressElem = GetElementNull(checksElem, new string[] { "StressLimitationPrestress" });
                stressLimitationPrestress = stressLimitationPrestressElem.GetAttribute("NoNameAttribut").GetIntValue();
                var crackWidthElem = GetElementNull(checksElem, new string[] { "CrackWidth" });
                crackWidth = crackWidthElem.GetAttribute("NoNameAttribut").GetIntValue();
                var detailingProvisionElem = GetElementNull(checksElem, new string[] { "DetailingProvision" });
                detailingProvision = detailingProvisionElem.GetAttribute("NoNameAttribut").GetIntValue();
            }

            // The ImperfectionDirection element's value travels through the local
            // resultantDirection into the result's ImperfectionDirection property.
            var resultantDirectionElem = GetElement(DocumentRoot, new string[] { "ImperfectionDirection" });
            if (resultantDirectionElem != null)
            {
                resultantDirection = resultantDirectionElem.GetAttribute("NoNameAttribut").GetIntValue();
            }

            var constructionStageElem = GetElement(DocumentRoot, new string[] { "ConstructionStage" });
            if (constructionStageElem != null)
            {
                // Only the Selected child of ConstructionStage is read, and its value replaces the
                // -1 default.
                var selectedElem = GetElementNull(constructionStageElem, new string[] { "Selected" });
                constructionStageSelected = selectedElem.GetAttribute("NoNameAttribut").GetIntValue(); 
            }

            var typeOfValueElem = GetElement(DocumentRoot, new string[] { "TypeOfValues" });
            if (typeOfValueElem != null)
            {
                var val = typeOfValueElem.GetAttribute("NoNameAttribut");
                // A TypeOfValues element lacking the NoNameAttribut attribute leaves typeOfValue
                // as the empty string rather than null.
                if (val != null)
                {
                    typeOfValue = val.Value;
                }
            }

            // A new object is built on every call, so changing it never alters the document or the
            // results of later calls.
            return new XEP_EmdCheckSettingsData
            {
                CapacityNM = capacityNM,
                ShearAndTorsionVT = shearAndTorsionVT,
                InteractionNMVT = interactionNMVT,
                StressLimitationConReinf = stressLimitationConReinf,
                StressLimitationPrestress = stressLimitationPrestress,
                CrackWidth = crackWidth,
                DetailingProvision = detailingProvision,
                ImperfectionDirection = resultantDirection,
                ConstructionStageSelected = constructionStageSelected,
                TypeOfValue = typeOfValue
            };
        }

    }
}
