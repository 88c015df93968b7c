/*
 * Recognizes concrete cover from an EMD directory. RecognizeCoverFromEmd stores the given
 * directory and resolves the current shape manager. It then picks a calculator by cross-section
 * type, fills new cover data from its four edge values, and sets the recognition result to unknown
 * layout when the relevant edge is -1. The calculator measures against stirrup positions when the
 * stirrup zone has any shape, and against bar positions otherwise. The directory and shape manager
 * are fields that the private helpers read, so they must be set before the calculation runs.
 */
using System.Linq;
using System.Windows;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.Model.Abstract.Shared;
using ZalraVanProperties.Model.Abstract.LayoutData.Cover;
using ZalraVanProperties.Model.Abstract.Recognizer;
using ZalraVanProperties.Model.Abstract.Recognizer.Cover;
using ZalraVanProperties.Model.Abstract.Shared;
using ZalraVanProperties.Model.Concrete.ModelSetter;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdDirectory;
using JalteRex.EmdDirectory.Interface;
using JalteRex.EmdFiles.Interface;
using XEP_GeometryUtils.Interfaces;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;
using ZalraVanProperties.Model.Concrete.LayoutData.Cover;

namespace ZalraVanProperties.Model.Concrete.Recognizer.Cover
{
    internal class XEP_CoverRecognizer : IXEP_CoverRecognizer
    {
        private readonly IXEP_Resolver<IZalraVanPropertiesManager> m_resConSectionProperties;
        private IXEP_EmdDirectory m_emdDir;
        private readonly IXEP_Resolver<XEP_InnerPositionsBars> m_resInnerPosBars;
        private readonly IXEP_Resolver<XEP_InnerPositionsStirrups> m_resInnerPosStirrups;
        private IXEP_ShapeManager m_cssShapeManager;

        public XEP_CoverRecognizer(IXEP_Resolver<IZalraVanPropertiesManager> resConSectionProperties,
            IXEP_Resolver<XEP_InnerPositionsBars> resInnerPositionsBars,
            IXEP_Resolver<XEP_InnerPositionsStirrups> resInnerPositionsStirrups,
            IXEP_EmdDirectory emdDir)
        {
            m_resConSectionProperties = resConSectionProperties;
            m_emdDir = emdDir;
            m_resInnerPosBars = resInnerPositionsBars;
            m_resInnerPosStirrups = resInnerPositionsStirrups;
        }

        public IXEP_CoverData RecognizeCoverFromEmd(IXEP_EmdDirectory emdDir, XEP_eMemberType memberType, ref IXEP_eReinfRecognitionResult recognizeResult)
        {
            // This replaces the directory given to the constructor. GetInnerPositions and
            // ExistStirrups read this field.
            m_emdDir = emdDir;
            m_cssShapeManager = ResolveShapeManager();

            var newCover = CalcCoverData();
            EvaluateResult(newCover, m_cssShapeManager.CrossSectionType, ref recognizeResult);

            return newCover;
        }

        private IXEP_CoverData CalcCoverData()
        {
            // Rectangle, general and T-shape sections use the rectangular calculator, and circles
            // use the circular one.
            var calculator = CreateAutoCoverCalc(m_cssShapeManager.CrossSectionType);

            IXEP_CoverData newCover = new XEP_CoverData();
            newCover.TopEdgeCover = calculator.CalulateAutoCoverTop();
            newCover.BottomEdgeCover = calculator.CalulateAutoCoverBottom();
            newCover.SideEdgeCover = calculator.CalulateAutoCoverSide();
            newCover.UniformEdgeCover = calculator.CalulateAutoCoverUniform();

            return newCover;
        }

        /// <summary>
        /// A circle is judged by its uniform cover and every other type by its side cover. For
        /// example, a rectangle with side cover -1 becomes eUnknownLayout. Otherwise the caller's
        /// value passes through unchanged.
        /// </summary>
        private void EvaluateResult(IXEP_CoverData coverData, XEP_eCrossSectionType cssType, ref IXEP_eReinfRecognitionResult recognizeResult)
        {
            if (cssType == XEP_eCrossSectionType.eCircle)
            {
                recognizeResult = coverData.UniformEdgeCover == -1 ? IXEP_eReinfRecognitionResult.eUnknownLayout : recognizeResult;
            }
            else
            {
                recognizeResult = coverData.SideEdgeCover == -1 ? IXEP_eReinfRecognitionResult.eUnknownLayout : recognizeResult;
            }
        }

        private IXEP_AutoCoverCalculator CreateAutoCoverCalc(XEP_eCrossSectionType cssType)
        {
            switch (cssType)
            {
                case XEP_eCrossSectionType.eRectangle:
                case XEP_eCrossSectionType.eGeneral:
                case XEP_eCrossSectionType.eTShape:
                    // A new calculator is built on every call, and its base constructor resolves
                    // the shape manager again.
                    return new XEP_AutoCoverCalcRect(GetInnerPositions(), m_resConSectionProperties, m_emdDir);

                case XEP_eCrossSectionType.eCircle:
                    return new XEP_AutoCoverCalcCircle(GetInnerPositions(), m_resConSectionProperties, m_emdDir);
            }
            return null;
        }

        private IXEP_AutoCoverInnerPositions GetInnerPositions()
        {
            // Stirrups take precedence over bars as the inner reference.
            if (ExistStirrups())
            {
                // The current directory is passed to the resolver under the parameter name
                // "emdDir".
                return m_resInnerPosStirrups.Resolve("emdDir", m_emdDir);
            }
            else
            {
                return m_resInnerPosBars.Resolve("emdDir", m_emdDir);
            }
        }

        private bool ExistStirrups()
        {
            // Any shape at all in the stirrup zone counts as existing stirrups.
            var stirrupEmd = m_emdDir.ReinforcementFile.GetStirrupZoneIO();
            return stirrupEmd.Shapes.Any();
        }

        private IXEP_ShapeManager ResolveShapeManager()
        {
            var manager = m_resConSectionProperties.Resolve();
            return manager.ShapeManager;
        }
    }
}
