/*
 * Base for calculators that derive cover automatically from inner reinforcement positions and the
 * cross-section shape. It keeps the inner positions it is given. It resolves the shape manager
 * once, at construction. Its public methods pass straight through to four abstract per-edge
 * calculations that subclasses implement.
 */
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVanProperties.Model.Abstract.LayoutData.Cover;
using ZalraVanProperties.Model.Abstract.Recognizer;
using ZalraVanProperties.Model.Abstract.Recognizer.Cover;
using ZalraVanProperties.Model.Abstract.Shared;
using ZalraVanProperties.Model.Concrete.LayoutData.Cover;
using ZalraVanProperties.Model.Infrastructure;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdDirectory;
using JalteRex.EmdDirectory.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.Infrastructure;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.Recognizer.Cover
{
    public abstract class XEP_AutoCoverCalcBase : IXEP_AutoCoverCalculator
    {
        protected readonly IXEP_EmdDirectory m_emdDir;
        protected readonly IXEP_Resolver<IXEP_AutoCoverInnerPositions> m_resStirrupsPositions;
        protected readonly IXEP_Resolver<IZalraVanPropertiesManager> m_resConSectionProperties;
        protected IXEP_AutoCoverInnerPositions m_innerPositions;
        protected IXEP_ShapeManager m_cssShapeManager;

        public XEP_AutoCoverCalcBase(IXEP_AutoCoverInnerPositions innerPositions,
            IXEP_Resolver<IZalraVanPropertiesManager> resConSectionProperties,
            IXEP_EmdDirectory emdDir)
        {
            m_innerPositions = innerPositions;
            m_resConSectionProperties = resConSectionProperties;
            m_emdDir = emdDir;

            // This runs after the resolver field is assigned, which it depends on. Because the
            // shape manager is taken only here, a calculator keeps the shape manager that was
            // current when it was created.
            m_cssShapeManager = ResolveShapeManager();
        }

        /// <summary>
        /// Builds new cover data from all four calculations, in the order side, bottom, top,
        /// uniform. Each edge is computed on its own.
        /// </summary>
        public IXEP_CoverData CalculateAutoCover()
        {
            IXEP_CoverData newCover = new XEP_CoverData();

            newCover.SideEdgeCover = CalcSideCover();
            newCover.BottomEdgeCover = CalcBottomCover();
            newCover.TopEdgeCover = CalcTopCover();
            newCover.UniformEdgeCover = CalcUniformCover4Circle();

            return newCover;
        }

        /// <summary>
        /// These wrappers let a caller fetch each edge separately, as the cover recognizer does.
        /// </summary>
        public double CalulateAutoCoverSide()
        {
            return CalcSideCover();
        }

        public double CalulateAutoCoverBottom()
        {
            return CalcBottomCover();
        }

        public double CalulateAutoCoverTop()
        {
            return CalcTopCover();
        }

        public double CalulateAutoCoverUniform()
        {
            return CalcUniformCover4Circle();
        }

        /// <summary>
        /// In the rectangular subclass, -1 marks a value that could not be determined or does not
        /// apply.
        /// </summary>
        protected abstract double CalcSideCover();
        protected abstract double CalcTopCover();
        protected abstract double CalcBottomCover();
        protected abstract double CalcUniformCover4Circle();

        private IXEP_ShapeManager ResolveShapeManager()
        {
            var manager = m_resConSectionProperties.Resolve();
            return manager.ShapeManager;
        }
    }
}
