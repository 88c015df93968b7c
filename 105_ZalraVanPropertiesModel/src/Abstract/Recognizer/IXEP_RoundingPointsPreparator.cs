/*
 * Adds rounding points to a stirrup branch. Init sets the local axis vectors, stirrup diameter and
 * mandrel coefficient, which CreateRoundingPoints then uses with the four corners, so Init has to
 * come first.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    public interface IXEP_RoundingPointsPreparator
    {
        void Init(Vector localX, Vector localXminus, Vector localY, Vector localYminus, Double stirrupD, Double mandrelCoeff);

        void CreateRoundingPoints(List<Point> branch, Point leftTop, Point leftBottom, Point rightBottom, Point rightTop, 
            Boolean isOpenStirrup, Int32 pointsPerRounding);
    }
}
