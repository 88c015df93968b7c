/*
 * Declares the plain property classes that the buckling system lists hold. forcesData pairs M1 and
 * M2 under an integer ID. oneDirectionProperties describes one axis as a section range with its
 * forces list and buckling settings. deflectionDirectionProperties carries the deflection limits
 * and camber settings for one axis.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Impl;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.General;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdData.Interface
{
    public class forcesData { 
        public int ID { get; set; }
        public double M1 { get; set; }
        public double M2 { get; set; }

        public forcesData() { }
    }

    public class oneDirectionProperties
    {
        /// <summary>
        /// The empty constructor does not create this list, so it stays null until it is assigned.
        /// </summary>
        public List<forcesData> listForces { get; set; }
        public int StartSection { get; set; }
        public int EndSection { get; set; }
        public double L { get; set; }
        public double H { get; set; }
        public int m { get; set; }
        public double beta { get; set; }
        public bool braced { get; set; }
        public bool IsCantilever { get; set; }

        public oneDirectionProperties() { } 
    }
    public class deflectionDirectionProperties
    {
        public double L { get; set; }
        public double WlimChar { get; set; }
        public double WlimFreq { get; set; }
        public double WlimQp { get; set; }
        public int CamberDefinition { get; set; }
        public int CamberLimit { get; set; }
        public int CamberShape { get; set; }
        public double MinCamber { get; set; }
        public double MaxCamber { get; set; }
        public double RoundingCamber { get; set; }
        public double MaxCamberPct { get; set; }
        public double CamberValueL { get; set; }
        public double CamberValue { get; set; }
        /// <summary>
        /// Uses two cantilever flags, one for each end, instead of the single IsCantilever of
        /// oneDirectionProperties.
        /// </summary>
        public bool IsCantileverBegin { get; set; }
        public bool IsCantileverEnd { get; set; }

        public deflectionDirectionProperties() { }
    }
}
