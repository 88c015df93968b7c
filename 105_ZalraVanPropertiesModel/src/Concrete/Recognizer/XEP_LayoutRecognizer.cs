/*
 * Works out which stored reinforcement layout matches a member described by an EMD directory and
 * its cross-section shapes. RecognizeLayout first builds a base key from the member type and
 * section, and stops there when the section is unrecognized. Otherwise it recognizes stirrups and
 * cover, then longitudinal layers with a circle or rectangle recognizer, then bar positions, and
 * gathers them into an XEP_RecognizeKey. That key is tried against each combination the layout
 * manager generates for the member and section type. The first matching layout key wins, and a
 * bare member and section key is the fallback.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using PrideLor.Exceptions;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVanProperties.Model.Abstract.LayoutData.Cover;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.LayoutRepository;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.Recognizer;
using ZalraVanProperties.Model.Abstract.Recognizer.LayersRecognizers;
using ZalraVanProperties.Model.Abstract.Recognizer.Stirrups;
using ZalraVanProperties.Model.Abstract.Shared;
using ZalraVanProperties.Model.Concrete.Recognizer.Helpers;
using ZalraVanProperties.Model.Concrete.Recognizer.MemberCssType;
using ZalraVanProperties.Model.ResTrans;
using JalteRex.EmdDirectory.Interface;
using JalteRex.EmdData.Inputs;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.Recognizer
{
    internal class XEP_LayoutRecognizer : IXEP_LayoutRecognizer
    {
        #region Declarations
        private readonly IXEP_Resolver<IXEP_LayoutKey> m_layoutKeyRes;
        private readonly IXEP_Resolver<IXEP_ShearReinforcementLayoutData> m_shearDataRes;

        private readonly IXEP_Resolver<IXEP_LayoutReinfPositions> m_reinfPositionsRes;
        private readonly IXEP_Resolver<IXEP_LayersRecognizerCircle> m_layerRecognizerCircleRes;
        private readonly IXEP_Resolver<IXEP_LayersRecognizerRect> m_layerRecognizerRectangleRes;

        private readonly XEP_MemberTypeCssRecognizer m_memberCssRecognizer;
        private readonly IXEP_StirrupRecognizer m_stirrupRecognizer;
        private readonly IXEP_CoverRecognizer m_coverRecognizer;
        private readonly IZalraVanPropertiesManager m_cssPropManager;

        private readonly IXEP_ShearReinfComparer m_shearReinfComparer;
        private readonly IXEP_LongReinfComparer m_longReinfComparer;

        /// <summary>
        /// Per-call state: each recognition overwrites these fields, and later steps of the same
        /// call read them back.
        /// </summary>
        private IXEP_ShapeManager m_cssShapeManager;
        private IXEP_RecognizeKey m_recKey;

        #endregion

        #region Constructor
        public XEP_LayoutRecognizer(IXEP_Resolver<IXEP_LayoutKey> layoutKeyRes, IXEP_Resolver<IXEP_ShearReinforcementLayoutData> shearDataRes,
            IXEP_Resolver<IXEP_LayoutReinfPositions> reinfPositionsRes, IXEP_Resolver<IXEP_LayersRecognizerCircle> layerRecognizerCircleRes,
            IXEP_Resolver<IXEP_LayersRecognizerRect> layerRecognizerRectangleRes, XEP_MemberTypeCssRecognizer memberCssRecognizer, IXEP_StirrupRecognizer stirrupRecognizer,
            IXEP_CoverRecognizer coverRecognizer, IZalraVanPropertiesManager cssPropManager,
            IXEP_ShearReinfComparer shearReinfComparer, IXEP_LongReinfComparer longReinfComparer)
        {
            m_layoutKeyRes = layoutKeyRes;
            m_shearDataRes = shearDataRes;
            m_reinfPositionsRes = reinfPositionsRes;
            m_layerRecognizerCircleRes = layerRecognizerCircleRes;
            m_layerRecognizerRectangleRes = layerRecognizerRectangleRes;
            m_memberCssRecognizer = memberCssRecognizer;
            m_stirrupRecognizer = stirrupRecognizer;
            m_coverRecognizer = coverRecognizer;
            m_cssPropManager = cssPropManager;
            m_shearReinfComparer = shearReinfComparer;
            m_longReinfComparer = longReinfComparer;
        }
        #endregion

        #region Public
        public IXEP_LayoutKey RecognizeLayout(IXEP_EmdDirectory emdDir, IXEP_ShapeManager cssShapeManager, out IXEP_eReinfRecognitionResult recognizeResult, out IXEP_RecognizeKey recKeyEmd)
        {
            m_cssShapeManager = cssShapeManager;
            // Starting value; it stays eNoResult when the section is unrecognized, since no
            // reinforcement is examined then.
            recognizeResult = IXEP_eReinfRecognitionResult.eNoResult;

            XEP_eMemberType memberType = XEP_RecognizeHelper.RecognizeMemberType(emdDir);
            IXEP_LayoutKey basicKey = m_memberCssRecognizer.CreateLayoutKey(memberType, cssShapeManager);
            // This happens for unknown section shapes and for circle sections on 2D columns or
            // rectangle piles, which the member-type recognizer resets; no recognize key is
            // produced.
            if (basicKey.CrossSectionType == XEP_eCrossSectionType.eUnrecognized)
            {
                recKeyEmd = null;
                return basicKey; //return not concrete base member type
            }
               
            recKeyEmd = CreateRecognizeKeyFromEmdData(memberType, cssShapeManager.CrossSectionType, m_cssShapeManager, basicKey.CssOrientation, emdDir, out recognizeResult);
            // The recognize key is null only in this case, so returning here keeps
            // RecognizeMatchingLayout from dereferencing it, and the caller still gets the base
            // key with its orientation.
            if (recognizeResult == IXEP_eReinfRecognitionResult.eUnknownLayout)
                return basicKey;

            return RecognizeMatchingLayout(recKeyEmd);

        }

        private IXEP_LayoutKey RecognizeMatchingLayout(IXEP_RecognizeKey recognizeKeyEmd)
        {
            // Combinations are requested for the member and section type. Each combination
            // rechecks both and returns null on any mismatch, and the first non-null key in list
            // order is returned.
            List<IXEP_RecognizeKeyCombination> combinations = m_cssPropManager.LayoutManager.GenerateRecognizeKeyCombinations(
                recognizeKeyEmd.MemberType, recognizeKeyEmd.CssType);

            foreach (IXEP_RecognizeKeyCombination combination in combinations)
            {
                IXEP_LayoutKey foundLayoutKey = combination.GetFirstMatchingLayoutKey(recognizeKeyEmd, m_cssShapeManager);
                if (foundLayoutKey != null) 
                {
                    return foundLayoutKey;
                }
            }

            // No combination matched, so this key names no shear or longitudinal layout and,
            // unlike the base key, carries no orientation.
            return CreateBasicLayoutKey(recognizeKeyEmd.MemberType, recognizeKeyEmd.CssType);
        }


        private IXEP_LayoutKey CreateBasicLayoutKey(XEP_eMemberType memberType, XEP_eCrossSectionType cssType)
        {
            IXEP_LayoutKey key = m_layoutKeyRes.Resolve();
            key.MemberType = memberType;
            key.CrossSectionType = cssType;

            return key;
        }

        private IXEP_RecognizeKey CreateRecognizeKeyFromEmdData(XEP_eMemberType memberType, XEP_eCrossSectionType cssType, IXEP_ShapeManager cssShapeManager, IXEP_ShapeOrientation cssOrientation, 
            IXEP_EmdDirectory emdDir, out IXEP_eReinfRecognitionResult recognizeResult)
        {
            // A new key is made on every call and stored in m_recKey, because
            // CreateLayerRecognizer passes it to the rectangle recognizer's resolver.
            m_recKey = new XEP_RecognizeKey();
            
            m_recKey.MemberType = memberType;
            m_recKey.CssType = cssType;
            m_recKey.CssOrientation = cssOrientation;

            // The comparers travel inside the key so each combination can compare the EMD data
            // against its stored layouts.
            m_recKey.ShearReinfComparer = m_shearReinfComparer;
            m_recKey.ShearDataEmd = RecognizeShearData(emdDir, m_recKey.MemberType, m_recKey.CssType, cssShapeManager, out recognizeResult);
            // Rectangle piles go on even when the stirrups are unknown, since a pile layout can
            // match on longitudinal data alone.
            if (memberType != XEP_eMemberType.eRectanglePiles && recognizeResult == IXEP_eReinfRecognitionResult.eUnknownLayout)
                return null; //not recognizible layout (no log) 

            // This runs after the shear data is set, because InitRecognizer reads the first
            // stirrup's mandrel and diameter from it.
            IXEP_LayersRecognizer layersRecognizer = CreateLayerRecognizer(m_recKey.CssType);
            InitRecognizer(layersRecognizer, m_recKey);

          
            m_recKey.LongReinfComparer = m_longReinfComparer;
            // This overwrites the shear result, so a pile that got past an unknown stirrup result
            // reports only the longitudinal outcome from here on.
            m_recKey.LongDataEmd = layersRecognizer.RecognizeLongData(emdDir, m_recKey.MemberType, out recognizeResult);
            if (recognizeResult == IXEP_eReinfRecognitionResult.eUnknownLayout)
                return null; //not recognizible layout (no log)

            m_recKey.ReinfEmdPositions = RecalculateBarsPositions4Emd(emdDir);
            return m_recKey;
        }

        private void InitRecognizer(IXEP_LayersRecognizer layersRecognizer, IXEP_RecognizeKey recKey)
        {
            // Circle recognizers get no initialization; only the rectangle recognizer takes
            // stirrup geometry.
            if (!(layersRecognizer is IXEP_LayersRecognizerRect))
                return;

            var recognizerRect = layersRecognizer as IXEP_LayersRecognizerRect;
            
            // Without stirrup items the rectangle recognizer is initialized with zero mandrel and
            // zero diameter and the flag false.
            if(recKey.ShearDataEmd.Stirrups.Items.Count == 0)
            {
               recognizerRect.Init(0, 0, false);
               return;
            }

            recognizerRect.Init(recKey.ShearDataEmd.Stirrups.Items.First().Value.Mandrel, recKey.ShearDataEmd.Stirrups.Items.First().Value.StirrupsDiameter, true);
        }

     
        private IXEP_ShearReinforcementLayoutData RecognizeShearData(IXEP_EmdDirectory emdDir, XEP_eMemberType memberType, XEP_eCrossSectionType cssType, IXEP_ShapeManager cssShapeManager, out IXEP_eReinfRecognitionResult recognizeResult)
        {
            IXEP_StirrupsData stirrups = m_stirrupRecognizer.RecognizeStirrupsData(emdDir, memberType, cssType, cssShapeManager, out recognizeResult);
            // The stirrup result is passed by ref so the cover recognizer can change it, and the
            // combined value is what RecognizeShearData reports.
            IXEP_CoverData cover = RecognizeCoverFromEmd(emdDir, memberType, ref recognizeResult);

            IXEP_ShearReinforcementLayoutData shearData = m_shearDataRes.Resolve();
            shearData.Stirrups = stirrups;
            shearData.Cover = cover;
            shearData.MemberType = memberType;
            shearData.CrossSectionType = cssType;

            return shearData;
        }

        private IXEP_CoverData RecognizeCoverFromEmd(IXEP_EmdDirectory emdDir, XEP_eMemberType memberType, ref IXEP_eReinfRecognitionResult recognizeResult)
        {
            return m_coverRecognizer.RecognizeCoverFromEmd(emdDir, memberType, ref recognizeResult);
        }

        private IXEP_LayoutReinfPositions RecalculateBarsPositions4Emd(IXEP_EmdDirectory emdDir)
        {       
            // All bars go into a single list, so the positions always describe one layer, whatever
            // the arrangement of the bars.
            var reinfPositions = new List<List<Point>>(); //only one layer
            List<IXEP_BarIO> emdBars = emdDir.ReinforcementFile.GetBars(-1);
            List<Point> barsPts = emdBars.Select(b => new Point(b.X, b.Y)).ToList();
            reinfPositions.Add(barsPts);

            IXEP_LayoutReinfPositions positions = m_reinfPositionsRes.Resolve();
            positions.BarsPositions.CreateFrom(reinfPositions);
            return positions;
        }

        private IXEP_LayersRecognizer CreateLayerRecognizer(XEP_eCrossSectionType cssType)
        {
            switch (cssType)
            {
                case XEP_eCrossSectionType.eCircle:
                    return m_layerRecognizerCircleRes.Resolve();
                case XEP_eCrossSectionType.eRectangle:
                case XEP_eCrossSectionType.eTShape:
                case XEP_eCrossSectionType.eIShape:
                    return m_layerRecognizerRectangleRes.Resolve("recKey", m_recKey);
                default:
                    XEP_Exceptions.Throw<System.NotSupportedException>("CreateLayerRecognizer-> " + Language.NOT_SUPPORTED_EXCEPTION); 
                    return null;
            }
        }
        #endregion
    }
}
