/*
 * Supplies interior reference positions for automatic cover from longitudinal bar centres. The
 * constructor fills the injected bar-position container from the document directory, then flattens
 * the points of every entry into one array that all later queries read; the container is not
 * re-read afterwards. Extreme X and Y come from the stirrup helper's min/max search over that
 * array, and GetSomePoint returns its first element.
 */
using System.Linq;
using System.Windows;
using Unity;
using ZalraVanProperties.Model.Abstract.Recognizer.Cover;
using ZalraVanProperties.Model.Abstract.ReinfPositions;
using ZalraVanProperties.Model.Concrete.Recognizer.Helpers;
using JalteRex.EmdDirectory.Interface;

namespace ZalraVanProperties.Model.Concrete.Recognizer.Cover
{
/// <summary>
    /// Класс параметров и методов для автоматического расчета Защитного Слоя
    /// на основе координат точек  Металлических Стержней в Железобетонном сечении
    /// </summary>
    public class XEP_InnerPositionsBars : IXEP_AutoCoverInnerPositions
    {
        #region Private Fields

        /// <summary>
        /// Контейнер позиций точек Железобетонного эл-та
        /// </summary>
        private readonly IXEP_BarPositions m_barsPositions;

        /// <summary>
        /// ХЕЛПЕР позиций тычков (ветвей хомутов)
        /// </summary>
        private readonly XEP_StirrupPositionsHelper m_barsPositionHelper;

        /// <summary>
        /// Snapshot of all bar centres taken once in the constructor; empty when nothing was
        /// filled.
        /// </summary>
        private readonly Point[] m_barsPointsArray;

        #endregion Private Fields

        #region Public Constructors

        [InjectionConstructor]
        public XEP_InnerPositionsBars(IXEP_BarPositions barsPositions,
                                            XEP_StirrupPositionsHelper barsPositionHelper,
                                            IXEP_EmdDirectory emdDir)
        {
            m_barsPositions = barsPositions;
            m_barsPositionHelper = barsPositionHelper;

            // Must run before the conversion below; during application pre-start the fill does
            // nothing, so the array holds whatever the container already contained.
            PrepareBarsPositions(emdDir);

            m_barsPointsArray = CovertToPointArray(m_barsPositions);
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// The values are bar centres with no diameter added.
        /// </summary>
        public double GetLeftX()
        {
            // Minimum X over the array; an empty array gives 0, because the helper seeds the
            // search with the first point.
            return m_barsPositionHelper.GetExtremPosition(XEP_StirrupPositionsHelper.XEP_eExtremeType.eMin, m_barsPointsArray, XEP_StirrupPositionsHelper.PointValueX);
        }

        public double GetRightX()
        {
            return m_barsPositionHelper.GetExtremPosition(XEP_StirrupPositionsHelper.XEP_eExtremeType.eMax, m_barsPointsArray, XEP_StirrupPositionsHelper.PointValueX);
        }

        public double GetTopY()
        {
            // Top is the largest Y, so Y is taken as growing upwards.
            return m_barsPositionHelper.GetExtremPosition(XEP_StirrupPositionsHelper.XEP_eExtremeType.eMax, m_barsPointsArray, XEP_StirrupPositionsHelper.PointValueY);
        }

        public double GetBottomY()
        {
            return m_barsPositionHelper.GetExtremPosition(XEP_StirrupPositionsHelper.XEP_eExtremeType.eMin, m_barsPointsArray, XEP_StirrupPositionsHelper.PointValueY);
        }

        #endregion Public Methods

        public Point GetSomePoint()
        {
            // An empty array returns (0, 0).
            return m_barsPointsArray.FirstOrDefault();
        }
        #region Private Methods

        private Point[] CovertToPointArray(IXEP_BarPositions positions)
        {
            // Order follows the container's key enumeration, then each entry's point order, so
            // which point counts as first depends on it.
            var result = positions.Items.Values.SelectMany(x => x).ToArray();
            return result;
        }

        private IXEP_BarPositions PrepareBarsPositions(IXEP_EmdDirectory emdDir)
        {
            XEP_RecognizeHelper.FillBarsPositions(emdDir, m_barsPositions);
            return m_barsPositions;
        }

        #endregion Private Methods
    }
}
