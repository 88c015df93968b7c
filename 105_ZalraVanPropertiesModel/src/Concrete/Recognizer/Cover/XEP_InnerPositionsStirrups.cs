/*
 * Supplies interior reference positions for automatic cover from the outer faces of stirrup
 * branches. Branch positions are filled lazily: each public call first tries to fill the
 * container, and the flag becomes true only once the fill reports success, which it does not do
 * during application pre-start. Extreme coordinates come from the stirrup helper's searches over
 * branch points and are moved outwards by half the stirrup diameter, giving the stirrup's outer
 * face.
 */
using System.Linq;
using System.Windows;
using ZalraVanProperties.Model.Abstract.Recognizer.Cover;
using ZalraVanProperties.Model.Abstract.ReinfPositions;
using ZalraVanProperties.Model.Concrete.Recognizer.Helpers;
using JalteRex.EmdDirectory.Interface;
using JalteRex.EmdData.Inputs;
using XEP_Prism.Interfaces;

namespace ZalraVanProperties.Model.Concrete.Recognizer.Cover
{
    /// <summary>
    /// Класс параметров и методов для автоматического расчета Защитного Слоя
    /// на основе координат точек  Хомутов в Железобетонном сечении
    /// </summary>
    internal class XEP_InnerPositionsStirrups : IXEP_AutoCoverInnerPositions
    {
        #region Private Fields

        /// <summary>
        /// Диаметр Хомутов в выборке Хомутов
        /// </summary>
        private readonly double m_stirrupD;

        /// <summary>
        /// Контейнер позиций тычков (ветвей хомутов)
        /// </summary>
        private readonly IXEP_StirrupPositions m_stirrupPositions;

        /// <summary>
        /// ХЕЛПЕР позиций тычков (ветвей хомутов)
        /// </summary>
        private readonly XEP_StirrupPositionsHelper m_stirrupHelper;

        /// <summary>
        /// Stays false while the fill returns false, so the fill is retried on every query until it
        /// succeeds once, after which it is never repeated.
        /// </summary>
        private bool m_bPositionsPrepared = false;

        private readonly IXEP_EmdDirectory m_emdDir;

        #endregion Private Fields

        #region Public Constructors

        public XEP_InnerPositionsStirrups(IXEP_Resolver<IXEP_StirrupPositions> stirrupsPositionsRes, IXEP_Resolver<XEP_StirrupPositionsHelper> stirrupsPositionsHelperRes, IXEP_EmdDirectory emdDir)
        {
            if (emdDir.IsApplicationPreStart)
            {
                // Pre-start uses 0.008 instead of reading the reinforcement file; the value is set
                // once here and is not re-read after pre-start ends.
                m_stirrupD = 0.008;
            }
            else
            {
                m_stirrupD = GetStirrupsDiameter(emdDir);
            }
            m_stirrupPositions = stirrupsPositionsRes.Resolve();
            m_stirrupHelper = stirrupsPositionsHelperRes.Resolve();

            // Receives emdDir directly because m_emdDir is only assigned on the next line.
            PrepareStirrupsPositions(emdDir);
            m_emdDir = emdDir;
        }

        #endregion Public Constructors

        #region Public Methods

        public double GetLeftX()
        {
            PrepareStirrupsPositions(m_emdDir);
            double stirrupsXPosition = m_stirrupHelper.GetStirrupXPosition(XEP_StirrupPositionsHelper.XEP_eExtremeType.eMin, m_stirrupPositions);
            // Example: a leftmost branch X of 0.04 with diameter 0.008 gives 0.04 - 0.004 = 0.036.
            double coverPosX = stirrupsXPosition - m_stirrupD / 2;
            return coverPosX;
        }

        public double GetRightX()
        {
            PrepareStirrupsPositions(m_emdDir);
            double stirrupsXPosition = m_stirrupHelper.GetStirrupXPosition(XEP_StirrupPositionsHelper.XEP_eExtremeType.eMax, m_stirrupPositions);
            double coverPosX = stirrupsXPosition + m_stirrupD / 2;
            return coverPosX;
        }

        public double GetTopY()
        {
            PrepareStirrupsPositions(m_emdDir);
            double stirrupsYPosition = m_stirrupHelper.GetStirrupYPosition(XEP_StirrupPositionsHelper.XEP_eExtremeType.eMax, m_stirrupPositions);
            // Top and right add half the diameter, bottom and left subtract it.
            double coverPosY = stirrupsYPosition + m_stirrupD / 2;
            return coverPosY;
        }

        public double GetBottomY()
        {
            PrepareStirrupsPositions(m_emdDir);
            double stirrupsYPosition = m_stirrupHelper.GetStirrupYPosition(XEP_StirrupPositionsHelper.XEP_eExtremeType.eMin, m_stirrupPositions);
            double coverPosY = stirrupsYPosition - m_stirrupD / 2;
            return coverPosY;
        }

        #endregion Public Methods

        public Point GetSomePoint()
        {
            PrepareStirrupsPositions(m_emdDir);

            //на случай, если мы находимся в прешарте
            if (m_stirrupPositions.Items.Count == 0 || m_stirrupPositions.Items.First().Value.First() == null)
                return default(Point);

            var branch = m_stirrupPositions.Items.First().Value.First();
            var vector = (Vector) branch.Polygon.Points.First();
            var length = vector.Length;
            vector.Normalize();
            // Pushes the first polygon point radially away from the origin by half a diameter:
            // (0.03, 0.04) has length 0.05, and with diameter 0.008 it becomes (0.0324, 0.0432) at
            // length 0.054.
            var newVectorToPoint = vector*(length + m_stirrupD/2);
            return new Point(0,0) + newVectorToPoint;
        }

        #region Private Methods

        private double GetStirrupsDiameter(IXEP_EmdDirectory emdDir)
        {
            IXEP_StirrupZoneIO stZoneIO = emdDir.ReinforcementFile.GetStirrupZoneIO();
            double val = stZoneIO.StirrupDiameter;
            return val;
        }

        private void PrepareStirrupsPositions(IXEP_EmdDirectory emdDir)
        {
            if (!m_bPositionsPrepared)
            {
                m_bPositionsPrepared = XEP_RecognizeHelper.FillStirrupsPositions(emdDir, m_stirrupPositions);
            }
        }

        #endregion Private Methods
    }
}
