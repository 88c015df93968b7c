/*
 * Default values for new model items: positions, bar and stirrup sizes, spacing, stirrup angle,
 * branch distance, detailing, mandrel, name, ID and cover.
 */
using System;

namespace ZalraVan.Model.Infrastructure
{
    public static class XEP_DataConstants
    {
        public const double c_baseYZPosition = 0;
        public const double c_baseBarYZPosition =0;
        public const double c_baseBarDiam = 0.008;
        public const double c_baseStirrupDiam = 0.008;
        public const double c_baseSpacing = 0.1;
        /// <summary>
        /// 90 degrees expressed in radians, about 1.5708.
        /// </summary>
        public const double c_baseStirrupAngle = 90*Math.PI/180;
        public const double c_baseStirrupBranchDistance = 0.1;
        public const bool c_baseDetailing = false;
        public const int c_baseMandrel = 4;
        public const string c_baseName = "";
        public const int c_baseID = -1;
        public const double c_baseCover = 0;

    }
}
