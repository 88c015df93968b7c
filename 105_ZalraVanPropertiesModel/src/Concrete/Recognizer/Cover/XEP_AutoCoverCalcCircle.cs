/*
 * Computes a uniform concrete cover for circular cross-sections as the distance from the origin to
 * an outline point minus the distance from the origin to an interior reinforcement point. The
 * interior point comes from the injected inner-positions object, and the outline point from the
 * first shape of the inherited shape manager. Side, top and bottom cover are not computed here and
 * return -1, the same value returned when the section is not a circle.
 */
using System.Linq;
using System.Windows;
using Unity;
using ZalraVanProperties.Model.Abstract.Recognizer.Cover;
using ZalraVanProperties.Model.Abstract.Shared;
using ZalraVan.Model.Abstract.CrossSection;
using PrideLor.Utility;
using JalteRex.EmdDirectory.Interface;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.Recognizer.Cover
{
    /// <summary>
    /// Класс параметров и методов для  автоматического расчета Защитного Слоя
    /// на основе Внутренних позиций для определения Защитного Слоя коэффициентов Выбора
    /// </summary>
    internal class XEP_AutoCoverCalcCircle : XEP_AutoCoverCalcBase
    {
        #region Private Fields

        /// <summary>
        /// Fixed at (0, 0) in the constructor, so both distances are measured from the origin; the
        /// result is a radial gap only for a circle centred there.
        /// </summary>
        private readonly Point m_center;

        #endregion Private Fields

        #region Public Constructors

        [InjectionConstructor]
        public XEP_AutoCoverCalcCircle(IXEP_AutoCoverInnerPositions innerPositions,
                                       IXEP_Resolver<IZalraVanPropertiesManager> resConSectionProperties, IXEP_EmdDirectory emdDir)
            : base(innerPositions, resConSectionProperties, emdDir)
        {
            m_center = new Point(0, 0);
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override double CalcUniformCover4Circle()
        {
            return CalcUniformCover4Circle(m_cssShapeManager);
        }

        protected override double CalcSideCover()
        {
            return -1;
        }

        protected override double CalcTopCover()
        {
            return -1;
        }

        protected override double CalcBottomCover()
        {
            return -1;
        }

        #endregion Protected Methods

        #region Private Methods

        private double CalcUniformCover4Circle(IXEP_ShapeManager cssShapeManager)
        {
            if (cssShapeManager.CrossSectionType != XEP_eCrossSectionType.eCircle)
            {
                return -1;
            }

            Point innerPoint = GetSomeInnerPoint4UniformCover();
            Point edgePoint = GetSomeEdgePoint4UnifomCover();
            Vector innnerVect = m_center - innerPoint;
            Vector edgeVect = m_center - edgePoint;
            // Example: outline point (0.2, 0) and inner point (0, 0.15) give 0.2 - 0.15 = 0.05; an
            // inner point lying farther out than the outline point gives a negative value.
            double vectDif = edgeVect.Length - innnerVect.Length;
            return vectDif;
        }

        private Point GetSomeInnerPoint4UniformCover()
        {
            Point innerPoint = m_innerPositions.GetSomePoint();
            return innerPoint;
        }

        private Point GetSomeEdgePoint4UnifomCover()
        {
            // The shape manager must also be the shape dictionary or the cast throws; an empty
            // first polygon yields (0, 0) from FirstOrDefault.
            IXEP_DictionaryManager<IXEP_Shape> shapes = (IXEP_DictionaryManager<IXEP_Shape>)m_cssShapeManager;
            var firstShape = shapes.Items.First().Value;
            var edgePoint = firstShape.Polygon.Points.FirstOrDefault();
            return edgePoint;
        }

        #endregion Private Methods
    }
}
