/*
 * Holds stirrup parameters and the closed polylines of each stirrup loop, and reports them as a
 * TStructure with derived shear steel area and area per spacing. Ns is a double, so the derived
 * area can use it directly.
 */
using Equations4;
using System;
using System.Collections.Generic;

namespace ControlsLibrary
{
    public class TCrossSectionStirrupSet
    {
        [MyCategory("Stirrup")]
        [MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)]
        public double D { get; set; }
        [MyCategory("Stirrup")]
        [MyDescription("Spacing")]
        [CSProperty(0, 999999, true)]
        public double Ss { get; set; }
        [MyCategory("Stirrup")]
        [MyDescription("Angle")]
        [CSProperty(0, 180, false)]
        public double α { get; set; }
        [MyCategory("Stirrup")]
        [MyDescription("NumberOfCuts")]
        [CSProperty(0, 1000, false)]
        public double Ns { get; set; }

        public List<PointD[]> Shapes;
        public System.Drawing.Image[] Icons;
        /// <summary>
        /// Shared by every stirrup set, and passed to Polyline.Round when stirrups are drawn.
        /// </summary>
        internal static int RoundSegments = 3;

        //------------------------
        public TCrossSectionStirrupSet()
        {
            Ss = 0.15;
            D = 0.008; // 8mm
            α = 90;
            Ns = 2;    //number of cuts
            Shapes = new List<PointD[]>();
        }
        //------------------------
        public TStructure GetPropStructure()
        {
            TStructure Result = new TStructure("");
            // Asw is one bar area times the number of cuts. With defaults, π * 0.008² / 4 * 2 ≈
            // 1.005e-4, and Asw_ss ≈ 1.005e-4 / 0.15 ≈ 6.70e-4.
            Result["Asw"] = Math.PI * (D * D / 4) * Ns;
            Result["ss"] = Ss;
            Result["Asw_ss"] = (double)Result["Asw"] / Ss;
            Result["D"] = D;
            Result["Ns"] = Ns;
            Result["Angle"] = α;

            //add shapes
            if (Shapes.Count > 0)
            {
                // Set only when shapes exist; an empty "Branch" list is assigned, and each loop is
                // then added through AddChild.
                Result["Branch"] = new List<object>();
                foreach (PointD[] P in Shapes)
                    Result.AddChild(GetStirrupShape(P));
            }
            return Result;

        }
        //-------------------------------

        private TStructure GetStirrupShape(PointD[] Shape)
        {
            // Each point becomes a "Point" structure with X and Y, kept in order, including the
            // closing point that repeats the first.
            List<object> pp = new List<object>();
            foreach (PointD P in Shape)
            {
                TStructure ts = new TStructure("Point");
                ts["X"] = P.X;
                ts["Y"] = P.Y;
                pp.Add(ts);
            }


            TStructure Result = new TStructure("Branch");
            Result["Point"] = pp;

            return Result;
        }
    }
}
