/*
 * Tests one stored combination of longitudinal and shear layouts against the data recognized from
 * EMD, and on a match returns a new layout key naming the chosen layouts. Member and section types
 * must be equal first. Shear layouts are tried next, and a shear match is required except for
 * rectangle piles. Longitudinal layouts come last: a full match ends the search, while a partial,
 * detailing-only match sets the name unless a later match replaces it.
 */
using System.Collections.Generic;
using PrideLor.SharedInterface;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.LayoutRepository;
using ZalraVanProperties.Model.Abstract.Recognizer;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.Recognizer
{
    internal class XEP_RecognizeKeyCombination : IXEP_RecognizeKeyCombination
    {
        #region Declarations
        private readonly IXEP_Resolver<IXEP_LayoutKey> m_resLayoutKey;
        #endregion

        #region Constructor
        public XEP_RecognizeKeyCombination(IXEP_Resolver<IXEP_LayoutKey> resLayoutKey)
        {
            m_resLayoutKey = resLayoutKey;
        }
        #endregion

        #region Accessors
        public XEP_eMemberType MemberType { get; set; }
        public XEP_eCrossSectionType CssType { get; set; }
        public List<IXEP_LongitudinalLayoutData> LongKeys { get; set; }
        public List<IXEP_ShearReinforcementLayoutData> ShearKeys { get; set; }
        #endregion

        #region Public
        public IXEP_LayoutKey GetFirstMatchingLayoutKey(IXEP_RecognizeKey recKeyEmd, IXEP_ShapeManager cssShapeManager)
        {
            if (MemberType != recKeyEmd.MemberType) return null; //not match
            if (CssType != recKeyEmd.CssType) return null; //not match

            var lKey = m_resLayoutKey.Resolve();
            // Records whether any shear layout matched fully; lKey.ShearLayoutName stays unset
            // otherwise.
            bool isShear = false;
            if (AreStirrups(recKeyEmd))
            {  //shear category is not necessery included in emd layoutdata
                foreach (IXEP_ShearReinforcementLayoutData sKey in ShearKeys)
                {
                    IXEP_eReinfRecognitionResult result = recKeyEmd.ShearReinfComparer.CompareShearReinf(recKeyEmd.ShearDataEmd, sKey);
                    if (result == IXEP_eReinfRecognitionResult.eRecognized_Fully)
                    {
                        lKey.ShearLayoutName = ((IXEP_IHaveName)sKey).Name;
                        isShear = true;
                        break;
                    }
                }
            }
            
            if(!isShear)
            {
                // Rectangle piles may match on longitudinal reinforcement alone, with no shear
                // layout name.
                if (recKeyEmd.MemberType != XEP_eMemberType.eRectanglePiles)
                    return null;//not match                                         
            }

            // This holds the outcome of the last comparison only; with an empty LongKeys list it
            // stays eUnknownLayout.
            var result2 = IXEP_eReinfRecognitionResult.eUnknownLayout;
            foreach (IXEP_LongitudinalLayoutData lKeyIt in LongKeys)
            {
                result2 = recKeyEmd.LongReinfComparer.CompareLongReinf(recKeyEmd.LongDataEmd, lKeyIt);
                if (result2 == IXEP_eReinfRecognitionResult.eRecognized_Fully)
                {
                    lKey.LongitudinalLayoutName = lKeyIt.Name;
                    break;
                }

                // A partial match keeps the loop running, so a later full match still wins; with
                // two partial matches, the name of the later one is kept.
                if (result2 == IXEP_eReinfRecognitionResult.eRecognized_Partially_DetailingNotMatch)
                {
                    var foundKey = lKeyIt;
                    lKey.LongitudinalLayoutName = foundKey.Name;
                }
            }

           
            // Example: results partial then unknown leave result2 unknown but the name set, so the
            // key is still returned; the key is rejected only when the last result is unknown and
            // no full or partial match set a name.
            if (result2 == IXEP_eReinfRecognitionResult.eUnknownLayout && string.IsNullOrEmpty(lKey.LongitudinalLayoutName))
                return null;//not match                                            

            lKey.MemberType = recKeyEmd.MemberType;
            lKey.CrossSectionType = recKeyEmd.CssType;
            lKey.CssOrientation = recKeyEmd.CssOrientation;

            return lKey;
        }

        private static bool AreStirrups(IXEP_RecognizeKey recKeyEmd)
        {
            // Null stirrup data skips the shear search entirely, so only rectangle piles can then
            // match.
            if (recKeyEmd.ShearDataEmd.Stirrups == null) 
                return false;

            return true;
        }
        #endregion
    }
}
