/*
 * Turns caller-supplied check descriptions into selection items and keeps them in one list. Add
 * validates its input, creates a new item through the injected resolver, fills it from the data
 * plus Convert and ConvertUserName, and stores it with both flags off. Clear empties that list.
 * Calculate sets the Calculated flag on the items of chosen check kinds in a given collection. The
 * static helpers use no instance state and map check kinds to categories, template names to a
 * code, and check kinds to localized display names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using XEP_CheckSelector.Abstract.Selector;
using XEP_CheckSelector.Infrastructure.Enums;

using PrideLor.Exceptions;
using PrideLor.Extensions;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.CheckPreparation.Enums;

namespace XEP_CheckSelector.Concrete.Selector
{
    public partial class XEP_CheckSelectorImpl : IXEP_CheckSelector
    {
        /// <summary>
        /// Holds the items added since the last Clear, at most one per XEP_eSdfCheck value, because
        /// Add rejects repeats.
        /// </summary>
        private readonly ICollection<IXEP_CheckSelectionItem> m_checks;

        /// <summary>
        /// Supplies a new item object for each Add call, so the stored items never share an
        /// instance with the caller's data.
        /// </summary>
        private readonly IXEP_Resolver<IXEP_CheckSelectionItem> m_checkSelectionItemRes;

        public XEP_CheckSelectorImpl(IXEP_Resolver<IXEP_CheckSelectionItem> checkSelectionItemRes)
        {
            m_checkSelectionItemRes = checkSelectionItemRes;
            m_checks = new List<IXEP_CheckSelectionItem>();
        }

        public void Clear()
        {
            m_checks.Clear();
        }

        public void Add(IXEP_CheckSelectionItemData item)
        {
            // A null item is refused before anything is read from it.
            XEP_Exceptions.CheckNull<ArgumentNullException>(item);

            // Passes true when an item with the same Check is already stored. For example, adding
            // two eShear descriptions makes the second call fail, and the list keeps the first.
            XEP_Exceptions.CheckBool<ArgumentException>(
                m_checks.Where(check => check.Check == item.Check).Count() > 0);

            var newItem = m_checkSelectionItemRes.Resolve();
            newItem.Name = item.Name;
            newItem.ResultID = item.ResultID;
            // For example, eCrack gives eSlsCheck and eDetailingProv gives eUlsSlsCheck.
            newItem.CheckType = Convert(item.Check);
            // Uses the default Eurocode naming, so eResponse gets the SDF_CapacityResponse
            // text.
            newItem.UserName = ConvertUserName(item.Check);
            newItem.Check = item.Check;
            // New items start neither calculated nor enabled, whatever the resolver's default.
            newItem.Calculated = false;
            newItem.Enabled = false;

            m_checks.Add(newItem);
        }

        /// <summary>
        /// Sets Calculated to true on every item whose Check is among types, for example eShear and
        /// eCrack. Other items keep their flag, and an empty types array changes nothing.
        /// </summary>
        private void Calculate(ICollection<IXEP_CheckSelectionItem> data, params XEP_eSdfCheck[] types)
        {
            data
                .Where(check => types.Contains(check.Check))
                .MyForEach(item => item.Calculated = true);
        }

        /// <summary>
        /// Groups each check kind into a category. eInternalForces gives eNoCheckValueCheck.
        /// eResponse, eDiagram and eShear give eUlsCheck. eCrack, eStressLim and eDeflection give
        /// eSlsCheck. eDetailingProv gives eUlsSlsCheck.
        /// </summary>
        public static XEP_eSdfCheckType Convert(XEP_eSdfCheck sdfCheck)
        {
            switch (sdfCheck)
            {
                case XEP_eSdfCheck.eInternalForces:
                    return XEP_eSdfCheckType.eNoCheckValueCheck;
                case XEP_eSdfCheck.eResponse:
                    return XEP_eSdfCheckType.eUlsCheck;
                case XEP_eSdfCheck.eDiagram:
                    return XEP_eSdfCheckType.eUlsCheck;
                case XEP_eSdfCheck.eShear:
                    return XEP_eSdfCheckType.eUlsCheck;

                case XEP_eSdfCheck.eCrack:
                    return XEP_eSdfCheckType.eSlsCheck;
                case XEP_eSdfCheck.eStressLim:
                    return XEP_eSdfCheckType.eSlsCheck;
                case XEP_eSdfCheck.eDeflection:
                    return XEP_eSdfCheckType.eSlsCheck;

                case XEP_eSdfCheck.eDetailingProv:
                    return XEP_eSdfCheckType.eUlsSlsCheck;
                default:
                    // Any other value goes to XEP_Exceptions.Throw. The following return only
                    // satisfies the compiler's need for a value on every path.
                    XEP_Exceptions.Throw<NotImplementedException>(string.Empty);
                    return XEP_eSdfCheckType.eUlsCheck;
            }
        }

        /// <summary>
        /// Service-type counterpart of the public Convert. eSimpleUls maps to eUlsCheck, and this
        /// switch has no stress-limit case, so that value also falls to the default.
        /// </summary>
        private XEP_eSdfCheckType Convert(XEP_eEsaServiceType sdfCheck)
        {
            switch (sdfCheck)
            {
                case XEP_eEsaServiceType.eInternalForces:
                    return XEP_eSdfCheckType.eNoCheckValueCheck;
                case XEP_eEsaServiceType.eResponse:
                    return XEP_eSdfCheckType.eUlsCheck;
                case XEP_eEsaServiceType.eDiagram:
                    return XEP_eSdfCheckType.eUlsCheck;
                case XEP_eEsaServiceType.eSimpleUls:
                    return XEP_eSdfCheckType.eUlsCheck;

                case XEP_eEsaServiceType.eCrack:
                    return XEP_eSdfCheckType.eSlsCheck;
                case XEP_eEsaServiceType.eDeflection:
                    return XEP_eSdfCheckType.eSlsCheck;
                case XEP_eEsaServiceType.eShear:
                    return XEP_eSdfCheckType.eUlsCheck;

                case XEP_eEsaServiceType.eDetailingProv:
                    return XEP_eSdfCheckType.eUlsSlsCheck;
                default:
                    XEP_Exceptions.Throw<NotImplementedException>(string.Empty);
                    return XEP_eSdfCheckType.eUlsCheck;
            }
        }

        /// <summary>
        /// The match is an ordinal, case-sensitive substring test. "Beam_SIA262" gives eSIA, while
        /// "beam_sia" or any name without "SIA" gives eEN. A null templateName throws
        /// NullReferenceException.
        /// </summary>
        public static XEP_eSdfCheckCode GetSdfCheckCode(string templateName)
        {
            if (templateName.Contains("SIA"))
                return XEP_eSdfCheckCode.eSIA;

            return XEP_eSdfCheckCode.eEN;
        }

        /// <summary>
        /// Returns the localized name for a check kind. The code argument matters only for
        /// eResponse: eEN gives SDF_CapacityResponse and eSIA gives SDF_Capacity. Every other kind
        /// gets the same name under both codes.
        /// </summary>
        public static string ConvertUserName(XEP_eSdfCheck sdfCheck, XEP_eSdfCheckCode code = XEP_eSdfCheckCode.eEN)
        {
            switch (sdfCheck)
            {
                case XEP_eSdfCheck.eInternalForces:
                    return ResTrans.Language.SDF_InternalForces;
                case XEP_eSdfCheck.eResponse:
                    switch(code)
                    {
                        case XEP_eSdfCheckCode.eEN:
                            return ResTrans.Language.SDF_CapacityResponse;
                        case XEP_eSdfCheckCode.eSIA:
                            return ResTrans.Language.SDF_Capacity;
                        default:
                            XEP_Exceptions.Throw<NotImplementedException>(ResTrans.Language.SDF_UnknowCheckName);
                            return string.Empty;
                    }
                case XEP_eSdfCheck.eDiagram:
                    return ResTrans.Language.SDF_CapacityDiagram;

                case XEP_eSdfCheck.eShear:
                    return ResTrans.Language.SDF_Shear;
                case XEP_eSdfCheck.eCrack:
                    return ResTrans.Language.SDF_CrackWidth;
                case XEP_eSdfCheck.eStressLim:
                    return ResTrans.Language.SDF_Stress;
                case XEP_eSdfCheck.eDeflection:
                    return ResTrans.Language.SDF_Deflection;

                case XEP_eSdfCheck.eDetailingProv:
                    return ResTrans.Language.SDF_Detailing;
                default:
                    XEP_Exceptions.Throw<NotImplementedException>(ResTrans.Language.SDF_UnknowCheckName);
                    return string.Empty;
            }
        }
    }
}
