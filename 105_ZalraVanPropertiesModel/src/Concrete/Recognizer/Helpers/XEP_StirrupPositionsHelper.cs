using System;
using System.Linq;
using System.Windows;
using ZalraVanProperties.Model.Abstract.ReinfPositions;

namespace ZalraVanProperties.Model.Concrete.Recognizer.Helpers
{
    /// <summary>
    /// Класс для работы с позициями тычков (ветвей хомутов)
    /// </summary>
    public class XEP_StirrupPositionsHelper
    {
        #region Public Delegates

        /// <summary>
        /// Selects which coordinate of a point GetExtremPosition compares, such as PointValueX or
        /// PointValueY.
        /// </summary>
        public delegate double PointValueFunc(Point point);

        #endregion Public Delegates

        #region Public Methods

        /// <summary>
        /// Метод получения кооринаты X
        /// для соотствующей позиции (левой или правой) Хомута из контейнера позиций
        /// </summary>
        /// <param name="extremeType">Позиция Х координаты Хомута (левая или правая) </param>
        /// <param name="stirrupsPositions">контейнер позиций тычков хомутов</param>
        /// <returns>Координата X левой или правой позиции тычка Хомута</returns>
        public double GetStirrupXPosition(XEP_eExtremeType extremeType, IXEP_StirrupPositions stirrupsPositions)
        {
            // Only the first zone is read; the positions must hold at least one zone or First
            // throws.
            IXEP_StirrupPositions points = stirrupsPositions;
            //get zoneID
            int zoneId = points.Items.First().Key;
            var allPoints = points.GetPointsFromBranches(zoneId);
            // The running extreme starts at the first point; no branches give 0.
            double extremeX = allPoints.Count > 0 ? allPoints[0][0].X : 0;
            double tempX;
            // Each element is the point set of one branch; an empty branch makes Max or Min throw.
            foreach (var point in allPoints)
            {
                tempX = 0;
                if (extremeType == XEP_eExtremeType.eMax)
                {
                    // The branch extreme is taken first and then folded into the overall extreme.
                    tempX = point.Max(p => p.X);
                }
                else
                {
                    tempX = point.Min(p => p.X);
                }
                if (extremeType == XEP_eExtremeType.eMax)
                {
                    extremeX = Math.Max(extremeX, tempX);
                }
                else
                {
                    extremeX = Math.Min(extremeX, tempX);
                }
            }
            return extremeX;
        }

        /// <summary>
        /// Метод получения кооринаты Y
        /// для соотствующей позиции (верхней или нижней) Хомута из контейнера позиций
        /// </summary>
        /// <param name="extremeType">Позиция Х координаты Хомута (верхняя или нижняя) </param>
        /// <param name="stirrupsPositions">контейнер позиций точек</param>
        /// <returns>Координата Y верхней или нижней позиции тычка Хомута</returns>
        public double GetStirrupYPosition(XEP_eExtremeType extremeType, IXEP_StirrupPositions stirrupsPositions)
        {
            // Only the first zone is read; the positions must hold at least one zone or First
            // throws.
            IXEP_StirrupPositions points = stirrupsPositions;
            //get zoneID
            int zoneId = points.Items.First().Key;
            var allPoints = points.GetPointsFromBranches(zoneId);
            // Starts at the first point like the X search.
            double extremeY = allPoints.Count > 0 ? allPoints[0][0].Y : 0;
            double tempY;
            // Same fold over the branches as the X search, applied to Y.
            foreach (var point in allPoints)
            {
                tempY = 0;
                if (extremeType == XEP_eExtremeType.eMax)
                {
                    tempY = point.Max(p => p.Y);
                }
                else
                {
                    tempY = point.Min(p => p.Y);
                }
                if (extremeType == XEP_eExtremeType.eMax)
                {
                    extremeY = Math.Max(extremeY, tempY);
                }
                else
                {
                    extremeY = Math.Min(extremeY, tempY);
                }
            }
            return extremeY;
        }

        /// <summary>
        /// Метод получения граничных позиций массива тычков
        /// </summary>
        /// <param name="extremeType">Позиция Х или Y координаты тычка</param>
        /// <param name="points">Массив тычков</param>
        /// <param name="pointValueFnc">Метод получения координаты Х или Y тычка</param>
        /// <returns>Соответствующая позиция (левая/правая или верхняя/нижняя) тычков</returns>
        public double GetExtremPosition(XEP_eExtremeType extremeType, Point[] points, PointValueFunc pointValueFnc)
        {
            // Seeded with the first point. An empty array gives 0.
            double position = points.Length > 0 ? pointValueFnc(points[0]) : 0;

            foreach (Point point in points)
            {
                if (extremeType == XEP_eExtremeType.eMax)
                {
                    position = Math.Max(position, pointValueFnc(point));
                }
                else
                {
                    position = Math.Min(position, pointValueFnc(point));
                }
            }

            return position;
        }

        #endregion Public Methods

        #region Public Enums

        /// <summary>
        /// Chooses whether the helpers search for the smallest or the largest coordinate.
        /// </summary>
        public enum XEP_eExtremeType
        {
            eMin,

            eMax
        }

        #endregion Public Enums

        #region Public Static Methods

        public static double PointValueX(Point point)
        {
            return point.X;
        }

        public static double PointValueY(Point point)
        {
            return point.Y;
        }

        #endregion Public Static Methods
    }
}
