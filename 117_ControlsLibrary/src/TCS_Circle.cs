/*
 * Models a circular concrete cross-section of diameter D with one reinforcement layout: N equal
 * bars on a ring, inside a circular stirrup. The section's Update rebuilds a 36-point outline,
 * then has the reinforcement regenerate its bars and stirrup. The reinforcement picks between two
 * geometries by Version. Version 1 also moves the bar ring inward by the stirrup diameter.
 * TryUpdateFromIO works the other way round: it infers N, D and c from a given bar list and
 * stirrup set, regenerates the layout, and reports whether the result matches.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;

using Equations4;
using Equations4.DynamicGraphics;
using ControlsLibrary.Dialog.Libaries.ConcreteSectionLibrary;
using ControlsLibrary.Properties;


namespace ControlsLibrary
{
    public class TCS_Circle : ConcreteCrossSection
    {
        [MyCategory("Dimension")]
        [MyDescription("Diameter")]
        [CSProperty(0, 999999, true)]
        public double D { get; set; }

                
        public TCS_Circle(double _D)
        {
            D = _D;
            // Exactly one reinforcement layout is registered. It receives this section so that it
            // can read the section diameter D.
            Reinfs.Add(new TCS_Circle_Reinf1(this));
            SelectedReinf = 0;

            FormCode = eFormCodes.RcCircularCrossSection0;
        }

        /// <summary>
        /// This gives 36 steps of 10 degrees, so outline vertex i lies at i×10°.
        /// </summary>
        double AngleStep = Math.PI * 2 / 36;

        public override void Update()
        {
            // The outline radius is D/2. For D=0.4, vertex 0 is (0.2,0) and vertex 18 is (-0.2,0).
            Outline = new PointD[36];
            for (int i = 0; i < 36; i++)
                Outline[i] = new PointD(D * Math.Cos(AngleStep * i) / 2, D * Math.Sin(AngleStep * i) / 2);
            // Bar and stirrup positions are computed from CS.D, so the reinforcement is
            // regenerated after the outline.
            Reinf.Update();
        }
        public override void PrepareGr(TDimStyle DimStyle, PointD? P, bool DrawReinf)
        {
            base.PrepareGr(DimStyle, P, DrawReinf);

            // Vertices 0 and 18 lie 180° apart, so the dimension spans the full diameter.
            Gr.DrawDiameterDim(Outline[0], Outline[18]);
        }
    }


    public class TCS_Circle_Reinf1 : TCrossSectionReinforcement
    {
        TCS_Circle CS;
        /// <summary>
        /// A circular section has one uniform cover, so the setter and both the minimum and the
        /// maximum all map to c.
        /// </summary>
        internal override double Cover { set => c = value; }
        internal override double CoverMin => c;
        internal override double CoverMax => c;

        [MyCategory("Reinforcement")]
        [MyDescription("Cover")]
        [CSProperty(0, 999999, true)]
        public double c { get; set; }
        [MyCategory("Reinforcement")]
        [MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)]
        public double D { get; set; }
        [MyCategory("Reinforcement")]
        [MyDescription("Count")]
        [CSProperty(0, 999999, false)]
        public int N { get; set; }

        /// <summary>
        /// The stirrup polygon uses the same 10° step as the section outline.
        /// </summary>
        double AngleStep = Math.PI * 2 / 36;

        public TCS_Circle_Reinf1(TCS_Circle _CS)
        {
            Icon = Resources.Circle_64x64;
            StirrupSet.Icons = new Image[1] { Resources.Circle_Stirrups_64x64 };

            CS = _CS;
            c = 0.03;
            D = 0.02;
            N = 6;
        }


        internal override void Update()
        {
            // Version 0 ignores the stirrup diameter when placing bars. Any other Version uses the
            // stirrup-aware geometry.
            if (Version == 0)
            {
                Update_V0();
                UpdateStirrupsShape_V0();
            }
            else
            {
                Update_V1();
                UpdateStirrupsShape_V1();
            }
        }

        private void Update_V0()
        {
            List<TReinfBar> Bars = new List<TReinfBar>();
            // N=0 gives no bars. N=1 puts a single bar at the centre. Any larger N spaces the bars
            // evenly, starting at angle 0.
            switch (N)
            {
                case 0:
                    break;
                case 1:
                    Bars.Add(new TReinfBar(0, 0, D));
                    break;
                default:
                    double Ag = 2 * Math.PI / N;
                    for (int i = 0; i < N; i++)
                        Bars.Add(new TReinfBar((CS.D / 2 - c - D / 2) * Math.Cos(i * Ag), (CS.D / 2 - c - D / 2) * Math.Sin(i * Ag), D));
                    break;
            }
            this.Bars = Bars.ToArray();
        }
        private void Update_V1()
        {
            List<TReinfBar> Bars = new List<TReinfBar>();
            if (N != 0)
            {
                double Ag = 2 * Math.PI / N;
                // The stirrup diameter is also subtracted here, so with a stirrup D of 0.01 the
                // example radius becomes 0.15. Unlike V0, N=1 puts the bar on the ring at angle 0,
                // not at the centre.
                double R = CS.D / 2 - c - StirrupSet.D - D / 2;
                for (int i = 0; i < N; i++)
                    Bars.Add(new TReinfBar(R * Math.Cos(i * Ag), R * Math.Sin(i * Ag), D));
            }
            this.Bars = Bars.ToArray();
        }

        private void UpdateStirrupsShape_V0()
        {
            // Ns is fixed at 2. This is the same value TryUpdateStirrupsFromIO demands.
            StirrupSet.Ns = 2;
            StirrupSet.Shapes.Clear();
            StirrupSet.Shapes.Add(new PointD[36]);
            // This is the radius of the stirrup centreline: half the section, less the cover, less
            // half the stirrup diameter.
            double Rs = CS.D / 2 - c - StirrupSet.D / 2;
            for (int i = 0; i < 36; i++)
                StirrupSet.Shapes[0][i] = new PointD(Rs * Math.Cos(AngleStep * i), Rs * Math.Sin(AngleStep * i));
        }
        private void UpdateStirrupsShape_V1()
        {
            StirrupSet.Ns = 2;
            StirrupSet.Shapes.Clear();
            StirrupSet.Shapes.Add(new PointD[36]);
            for (int i = 0; i < 36; i++)
                StirrupSet.Shapes[0][i] = new PointD((CS.D / 2 - c - StirrupSet.D / 2) * Math.Cos(AngleStep * i), (CS.D / 2 - c - StirrupSet.D / 2) * Math.Sin(AngleStep * i));
        }

        /// <summary>
        /// Returns false in three cases: the stirrup set does not have Ns=2, the bars differ in
        /// diameter, or the regenerated bars do not match. On a false result after the stirrup
        /// check, the values already written to N, D and c stay in place.
        /// </summary>
        internal override bool TryUpdateFromIO(TReinfBar[] Bars, TCrossSectionStirrupSet Stirrups)
        {
            if (!TryUpdateStirrupsFromIO(Stirrups)) return false;
            if (Bars.Length == 0)
            {
                N = 0;
                return true;
            }
            if (Bars.Select(B => { return B.D; }).Distinct().Count() > 1) return false;
            N = Bars.Length;
            D = Bars[0].D;
            // This inverts the V1 radius formula using the first bar's distance r from the origin:
            // c = CS.D/2 − r − D/2 − stirrup D. For example, r=0.15, CS.D=0.4, D=0.02 and stirrup
            // D 0.01 give c=0.03.
            c = CS.D / 2 - new PointD(0, 0).Dist(new PointD(Bars[0].X, Bars[0].Y)) - Bars[0].D / 2 - StirrupSet.D;
            Update();
            // Only the sums of squared X and of squared Y are compared, with a precision argument
            // of 3. Individual bar positions are not checked.
            if (this.Bars.Sum(B => B.X * B.X).Compare(Bars.Sum(B => B.X * B.X), 3) != 0) return false;
            if (this.Bars.Sum(B => B.Y * B.Y).Compare(Bars.Sum(B => B.Y * B.Y), 3) != 0) return false;
            return true;
        }
        /// <summary>
        /// The stirrup spacing, diameter and angle are copied only when Ns is 2. Otherwise nothing
        /// is changed.
        /// </summary>
        private bool TryUpdateStirrupsFromIO(TCrossSectionStirrupSet Stirrups)
        {
            if (Stirrups.Ns != 2)
                return false;
            StirrupSet.Ss = Stirrups.Ss;
            StirrupSet.D = Stirrups.D;
            StirrupSet.α = Stirrups.α;
            return true;
        }
    }
}
