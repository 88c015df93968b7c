/*
 * Places longitudinal bars and one stirrup outline around a rounded shape made of four quarter
 * arcs of radius CS.R centred at (±CS.B/2, ±CS.H/2), symmetric about the origin. Update picks a
 * layout by the inherited Version. The V0 pair measures cover to the bars and draws the stirrup
 * inside the cover zone. The V1 pair measures cover to the stirrup and moves every bar inward by
 * the stirrup diameter. Each call rebuilds Bars and the single stirrup shape from the cover,
 * diameter and count properties, and TryUpdateFromIO accepts imported data only with Ns of 2 and
 * no bars.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Equations4;

using Properties = ControlsLibrary.Properties;

namespace ControlsLibrary
{
    public class TCS_Oval_Reinf1 : TCrossSectionReinforcement
    {
        /// <summary>
        /// Section supplying B, H and R; every coordinate is read from it when Update runs, so
        /// section changes show up on the next Update.
        /// </summary>
        TCS_Oval CS;

        /// <summary>
        /// Cover has only a setter, and CoverMin and CoverMax both return C_c, so this layout uses
        /// a single uniform cover.
        /// </summary>
        internal override Double Cover
        {
            set { C_c = value; }
        }

        internal override Double CoverMin
        {
            get { return C_c; }
        }

        internal override Double CoverMax
        {
            get { return C_c; }
        }

        [MyCategory("Cover")]
        [MyDescription("Cover")]
        [CSProperty(0, 999999, true)]
        public Double C_c { get; set; }

        /// <summary>
        /// C_N is the requested number of bars on each corner arc; Update_V0 and Update_V1 cap it
        /// by how many bars of diameter C_D fit along the arc.
        /// </summary>
        [MyCategory("CornerReinf")]
        [MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)]
        public Double C_D { get; set; }

        [MyCategory("CornerReinf")]
        [MyDescription("NumberBarsCorner")]
        [CSProperty(0, 999999, false)]
        public Int32 C_N { get; set; }

        [MyCategory("TopBottomReinf")]
        [MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)]
        public Double TB_D { get; set; }

        /// <summary>
        /// TB_N bars go on each of the top and bottom edges and LR_N on each side edge, so each
        /// count adds twice its value to Bars.
        /// </summary>
        [MyCategory("TopBottomReinf")]
        [MyDescription("NumberBarsTopBottom")]
        [CSProperty(0, 999999, false)]
        public Int32 TB_N { get; set; }

        [MyCategory("LeftRightReinf")]
        [MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)]
        public Double LR_D { get; set; }

        [MyCategory("LeftRightReinf")]
        [MyDescription("NumberBarsSides")]
        [CSProperty(0, 999999, false)]
        public Int32 LR_N { get; set; }

        /// <summary>
        /// CS is stored without a null check, and every Update path dereferences it. The defaults
        /// give up to twelve corner bars, four top/bottom bars and four side bars.
        /// </summary>
        public TCS_Oval_Reinf1(TCS_Oval _CS) : base()
        {
            Icon = Properties.Resources.Oval_64x64;
            StirrupSet.Icons = new Image[] { Properties.Resources.Oval_Stirrups_64x64 };
            CS = _CS;

            C_c = 0.03;
            C_D = 0.020;
            C_N = 3;

            TB_D = 0.020;
            TB_N = 2;

            LR_D = 0.020;
            LR_N = 2;
        }

        internal override void Update()
        {
            // Version is inherited: zero selects the bar-cover layout, and any other value selects
            // the stirrup-cover layout.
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

        void Update_V0()
        {
            List<TReinfBar> Bs = new List<TReinfBar>();

            // Radius of the bar centres on each corner arc: section radius minus cover and half a
            // bar, so the bar surfaces sit C_c inside the edge.
            Double R = CS.R - C_c - C_D / 2;
            // 1.57 approximates π/2, so 1.57·R/C_D is the quarter-arc length over the bar
            // diameter, which caps the corner count. With CS.R = 0.2, C_c = 0.03 and C_D = 0.02, R
            // = 0.16 and 12.56 rounds to 13, so nC = min(C_N, 13). A non-positive R gives 0. A C_D
            // of zero makes the ratio infinite or NaN, which Convert.ToInt32 rejects with an
            // OverflowException.
            Int32 nC = Math.Min(C_N, Math.Max(0, Convert.ToInt32(1.57 * R / C_D)));
            Double f, Dy, Dx;
            Int32 i, j, k, l;

            switch (nC)
            {
                case 0:
                    // No bar fits on the arc. If any were requested, one bar goes near each outer
                    // corner of the section's extent instead.
                    if (C_N > 0)
                    {
                        Bs.Add(new TReinfBar(+CS.B / 2 + CS.R - C_c - C_D / 2, +CS.H / 2 + CS.R - C_c, C_D));
                        Bs.Add(new TReinfBar(+CS.B / 2 + CS.R - C_c - C_D / 2, -CS.H / 2 - CS.R + C_c, C_D));
                        Bs.Add(new TReinfBar(-CS.B / 2 - CS.R + C_c + C_D / 2, -CS.H / 2 - CS.R + C_c, C_D));
                        Bs.Add(new TReinfBar(-CS.B / 2 - CS.R + C_c + C_D / 2, +CS.H / 2 + CS.R - C_c, C_D));
                    }
                    break;
                case 1:
                    // A single bar per corner sits at 45° on the arc; 0.707107 is cos 45° = sin
                    // 45°.
                    Bs.Add(new TReinfBar(R * 0.707107 + CS.B / 2, R * 0.707107 + CS.H / 2, C_D));
                    Bs.Add(new TReinfBar(R * 0.707107 + CS.B / 2, -R * 0.707107 - CS.H / 2, C_D));
                    Bs.Add(new TReinfBar(-R * 0.707107 - CS.B / 2, -R * 0.707107 - CS.H / 2, C_D));
                    Bs.Add(new TReinfBar(-R * 0.707107 - CS.B / 2, R * 0.707107 + CS.H / 2, C_D));
                    break;
                default:
                    // Spreads nC bars evenly over 0° to 90° inclusive, so the end bars sit where
                    // the arc meets the straight edges. For nC = 3, f = π/4 gives 0°, 45° and 90°.
                    // The four loops mirror these angles into each quadrant, adding 4·nC bars.
                    f = Math.PI / (2 * (nC - 1));
                    for (i = 0; i < nC; i++)
                        Bs.Add(new TReinfBar(Math.Cos(i * f) * R + CS.B / 2, Math.Sin(i * f) * R + CS.H / 2, C_D));
                    for (j = 0; j < nC; j++)
                        Bs.Add(new TReinfBar(Math.Cos(j * f) * R + CS.B / 2, -Math.Sin(j * f) * R - CS.H / 2, C_D));
                    for (k = 0; k < nC; k++)
                        Bs.Add(new TReinfBar(-Math.Cos(k * f) * R - CS.B / 2, -Math.Sin(k * f) * R - CS.H / 2, C_D));
                    for (l = 0; l < nC; l++)
                        Bs.Add(new TReinfBar(-Math.Cos(l * f) * R - CS.B / 2, Math.Sin(l * f) * R + CS.H / 2, C_D));
                    break;
            }

            switch (LR_N)
            {
                case 0: break;
                case 1:
                    // Side bars sit at x = ±(outer half-width − cover − half bar). This single bar
                    // at y = 0 matches what the spacing formula below would give for one bar.
                    Bs.Add(new TReinfBar(CS.R + CS.B / 2 - C_c - LR_D / 2, 0, LR_D));
                    Bs.Add(new TReinfBar(-CS.R - CS.B / 2 + C_c + LR_D / 2, 0, LR_D));
                    break;
                default:
                    // Splits the straight edge of length H into LR_N + 1 gaps, so bars fall
                    // strictly between its ends, where the corner bars at 0° and 90° already sit.
                    // H = 0.6 and LR_N = 2 give Dy = 0.2 and bars at y = −0.1 and 0.1. A negative
                    // count adds nothing because the loops do not run.
                    Dy = CS.H / (LR_N + 1);
                    for (Int32 Counter1 = 1; Counter1 <= LR_N; Counter1++)
                        Bs.Add(new TReinfBar(CS.R + CS.B / 2 - C_c - LR_D / 2, -CS.H / 2 + Counter1 * Dy, LR_D));
                    for (Int32 Counter1 = 1; Counter1 <= LR_N; Counter1++)
                        Bs.Add(new TReinfBar(-CS.R - CS.B / 2 + C_c + LR_D / 2, -CS.H / 2 + Counter1 * Dy, LR_D));
                    break;
            }

            switch (TB_N)
            {
                case 0: break;
                case 1:
                    Bs.Add(new TReinfBar(0, CS.R + CS.H / 2 - C_c - TB_D / 2, TB_D));
                    Bs.Add(new TReinfBar(0, -CS.R - CS.H / 2 + C_c + TB_D / 2, TB_D));
                    break;
                default:
                    // Same spacing along the top and bottom edges, using B instead of H.
                    Dx = CS.B / (TB_N + 1);
                    for (Int32 Counter1 = 1; Counter1 <= TB_N; Counter1++)
                        Bs.Add(new TReinfBar(-CS.B / 2 + Counter1 * Dx, CS.R + CS.H / 2 - C_c - TB_D / 2, TB_D));
                    for (Int32 Counter1 = 1; Counter1 <= TB_N; Counter1++)
                        Bs.Add(new TReinfBar(-CS.B / 2 + Counter1 * Dx, -CS.R - CS.H / 2 + C_c + TB_D / 2, TB_D));
                    break;
            }

            // Replaces the inherited bar array on every call; nothing from earlier runs is kept.
            Bars = Bs.ToArray();
        }

        void Update_V1()
        {
            List<TReinfBar> Bs = new List<TReinfBar>();

            Double R = CS.R - C_c - C_D / 2;
            // The corner count is still sized from R, the bar-cover radius, while the positions
            // below use the smaller R1.
            Int32 nC = Math.Min(C_N, Math.Max(0, Convert.ToInt32(1.57 * R / C_D)));
            // Bar centre radius when cover is measured to the stirrup: cover, full stirrup
            // diameter and half a bar inside the arc.
            Double R1 = CS.R - C_c - StirrupSet.D - C_D / 2;
            Double f, Dy, Dx;
            Int32 i, j, k, l;

            switch (nC)
            {
                case 0:
                    if (C_N > 0)
                    {
                        // The fallback corner bars here use R1 in both x and y, unlike V0.
                        Bs.Add(new TReinfBar(+CS.B / 2 + R1, +CS.H / 2 + R1, C_D));
                        Bs.Add(new TReinfBar(+CS.B / 2 + R1, -CS.H / 2 - R1, C_D));
                        Bs.Add(new TReinfBar(-CS.B / 2 - R1, -CS.H / 2 - R1, C_D));
                        Bs.Add(new TReinfBar(-CS.B / 2 - R1, +CS.H / 2 + R1, C_D));
                    }
                    break;
                case 1:
                    Bs.Add(new TReinfBar(R1 * 0.707107 + CS.B / 2, R1 * 0.707107 + CS.H / 2, C_D));
                    Bs.Add(new TReinfBar(R1 * 0.707107 + CS.B / 2, -R1 * 0.707107 - CS.H / 2, C_D));
                    Bs.Add(new TReinfBar(-R1 * 0.707107 - CS.B / 2, -R1 * 0.707107 - CS.H / 2, C_D));
                    Bs.Add(new TReinfBar(-R1 * 0.707107 - CS.B / 2, R1 * 0.707107 + CS.H / 2, C_D));
                    break;
                default:
                    f = Math.PI / (2 * (nC - 1));
                    for (i = 0; i < nC; i++)
                        Bs.Add(new TReinfBar(Math.Cos(i * f) * R1 + CS.B / 2, Math.Sin(i * f) * R1 + CS.H / 2, C_D));
                    for (j = 0; j < nC; j++)
                        Bs.Add(new TReinfBar(Math.Cos(j * f) * R1 + CS.B / 2, -Math.Sin(j * f) * R1 - CS.H / 2, C_D));
                    for (k = 0; k < nC; k++)
                        Bs.Add(new TReinfBar(-Math.Cos(k * f) * R1 - CS.B / 2, -Math.Sin(k * f) * R1 - CS.H / 2, C_D));
                    for (l = 0; l < nC; l++)
                        Bs.Add(new TReinfBar(-Math.Cos(l * f) * R1 - CS.B / 2, Math.Sin(l * f) * R1 + CS.H / 2, C_D));
                    break;
            }

            switch (LR_N)
            {
                case 0: break;
                case 1:
                    // StirrupSet.D is also subtracted for the side and top/bottom bars, so they
                    // line up with the corner bars inside the stirrup.
                    Bs.Add(new TReinfBar(CS.R + CS.B / 2 - C_c - StirrupSet.D - LR_D / 2, 0, LR_D));
                    Bs.Add(new TReinfBar(-CS.R - CS.B / 2 + C_c + StirrupSet.D + LR_D / 2, 0, LR_D));
                    break;
                default:
                    Dy = CS.H / (LR_N + 1);
                    for (Int32 Counter1 = 1; Counter1 <= LR_N; Counter1++)
                        Bs.Add(new TReinfBar(CS.R + CS.B / 2 - C_c - StirrupSet.D - LR_D / 2, -CS.H / 2 + Counter1 * Dy, LR_D));
                    for (Int32 Counter1 = 1; Counter1 <= LR_N; Counter1++)
                        Bs.Add(new TReinfBar(-CS.R - CS.B / 2 + C_c + StirrupSet.D + LR_D / 2, -CS.H / 2 + Counter1 * Dy, LR_D));
                    break;
            }

            switch (TB_N)
            {
                case 0: break;
                case 1:
                    Bs.Add(new TReinfBar(0, CS.R + CS.H / 2 - C_c - StirrupSet.D - TB_D / 2, TB_D));
                    Bs.Add(new TReinfBar(0, -CS.R - CS.H / 2 + C_c + StirrupSet.D + TB_D / 2, TB_D));
                    break;
                default:
                    Dx = CS.B / (TB_N + 1);
                    for (Int32 Counter1 = 1; Counter1 <= TB_N; Counter1++)
                        Bs.Add(new TReinfBar(-CS.B / 2 + Counter1 * Dx, CS.R + CS.H / 2 - C_c - StirrupSet.D - TB_D / 2, TB_D));
                    for (Int32 Counter1 = 1; Counter1 <= TB_N; Counter1++)
                        Bs.Add(new TReinfBar(-CS.B / 2 + Counter1 * Dx, -CS.R - CS.H / 2 + C_c + StirrupSet.D + TB_D / 2, TB_D));
                    break;
            }

            Bars = Bs.ToArray();
        }

        void UpdateStirrupsShape_V0()
        {
            // Fixes Ns at 2, the only value TryUpdateStirrupsFromIO accepts, and replaces any
            // earlier shapes with exactly one.
            StirrupSet.Ns = 2;
            StirrupSet.Shapes.Clear();

            // Stirrup centreline radius when cover is measured to the bars: the stirrup lies in
            // the cover zone, with its centre D/2 outside the cover line.
            Double R = CS.R - C_c + StirrupSet.D / 2;

            if (R > 0)
            {
                // Samples each corner arc every 10° at 10 points, both ends included, for 40
                // points counter-clockwise. Indices 0–9 hold the arc at (B/2, H/2) from 0° to 90°,
                // 10–19 the arc at (−B/2, H/2), 20–29 the arc at (−B/2, −H/2) and 30–39 the arc at
                // (B/2, −H/2), ending at 360°. Each loop restarts at the previous end angle, and
                // the +1, +2 and +3 index shifts keep that shared angle from overwriting the prior
                // arc's last point.
                Double f = Math.PI / 18;
                PointD[] PD = new PointD[40];

                for (Int32 Counter1 = 0; Counter1 <= 9; Counter1++)
                    PD[Counter1] = new PointD(R * Math.Cos(f * Counter1) + CS.B / 2, R * Math.Sin(f * Counter1) + CS.H / 2);
                for (Int32 Counter1 = 9; Counter1 <= 18; Counter1++)
                    PD[Counter1 + 1] = new PointD(R * Math.Cos(f * Counter1) - CS.B / 2, R * Math.Sin(f * Counter1) + CS.H / 2);
                for (Int32 Counter1 = 18; Counter1 <= 27; Counter1++)
                    PD[Counter1 + 2] = new PointD(R * Math.Cos(f * Counter1) - CS.B / 2, R * Math.Sin(f * Counter1) - CS.H / 2);
                for (Int32 Counter1 = 27; Counter1 <= 36; Counter1++)
                    PD[Counter1 + 3] = new PointD(R * Math.Cos(f * Counter1) + CS.B / 2, R * Math.Sin(f * Counter1) - CS.H / 2);

                StirrupSet.Shapes.Add(PD);
            }
            else
            {
                // When the arc radius is not positive, a rectangle is drawn instead,
                // counter-clockwise from the bottom-left. It reaches half a side or top/bottom bar
                // diameter beyond the cover line.
                PointD[] PD = new PointD[4];

                PD[0] = new PointD(-CS.B / 2 - CS.R + C_c - LR_D / 2, -CS.H / 2 - CS.R + C_c - TB_D / 2);
                PD[1] = new PointD(CS.B / 2 + CS.R - C_c + LR_D / 2, -CS.H / 2 - CS.R + C_c - TB_D / 2);
                PD[2] = new PointD(CS.B / 2 + CS.R - C_c + LR_D / 2, CS.H / 2 + CS.R - C_c + TB_D / 2);
                PD[3] = new PointD(-CS.B / 2 - CS.R + C_c - LR_D / 2, CS.H / 2 + CS.R - C_c + TB_D / 2);

                StirrupSet.Shapes.Add(PD);
            }
        }

        void UpdateStirrupsShape_V1()
        {
            StirrupSet.Ns = 2;
            StirrupSet.Shapes.Clear();

            // Stirrup centreline radius when cover is measured to the stirrup, D/2 inside the
            // cover line; R1 below takes the same value.
            Double R = CS.R - C_c - StirrupSet.D / 2;
            Double R1;

            if (R > 0)
            {
                R1 = CS.R - C_c - StirrupSet.D / 2;
                Double f = Math.PI / 18;
                PointD[] PD = new PointD[40];

                for (Int32 Counter1 = 0; Counter1 <= 9; Counter1++)
                    PD[Counter1] = new PointD(R1 * Math.Cos(f * Counter1) + CS.B / 2, R1 * Math.Sin(f * Counter1) + CS.H / 2);
                for (Int32 Counter1 = 9; Counter1 <= 18; Counter1++)
                    PD[Counter1 + 1] = new PointD(R1 * Math.Cos(f * Counter1) - CS.B / 2, R1 * Math.Sin(f * Counter1) + CS.H / 2);
                for (Int32 Counter1 = 18; Counter1 <= 27; Counter1++)
                    PD[Counter1 + 2] = new PointD(R1 * Math.Cos(f * Counter1) - CS.B / 2, R1 * Math.Sin(f * Counter1) - CS.H / 2);
                for (Int32 Counter1 = 27; Counter1 <= 36; Counter1++)
                    PD[Counter1 + 3] = new PointD(R1 * Math.Cos(f * Counter1) + CS.B / 2, R1 * Math.Sin(f * Counter1) - CS.H / 2);

                StirrupSet.Shapes.Add(PD);
            }
            else
            {
                // This rectangular fallback is identical to the one in UpdateStirrupsShape_V0.
                PointD[] PD = new PointD[4];

                PD[0] = new PointD(-CS.B / 2 - CS.R + C_c - LR_D / 2, -CS.H / 2 - CS.R + C_c - TB_D / 2);
                PD[1] = new PointD(CS.B / 2 + CS.R - C_c + LR_D / 2, -CS.H / 2 - CS.R + C_c - TB_D / 2);
                PD[2] = new PointD(CS.B / 2 + CS.R - C_c + LR_D / 2, CS.H / 2 + CS.R - C_c + TB_D / 2);
                PD[3] = new PointD(-CS.B / 2 - CS.R + C_c - LR_D / 2, CS.H / 2 + CS.R - C_c + TB_D / 2);

                StirrupSet.Shapes.Add(PD);
            }
        }

        /// <summary>
        /// The import fails unless the stirrups pass TryUpdateStirrupsFromIO, and then only an
        /// empty bar array is accepted, which zeroes all three counts. The parameter Bars hides the
        /// inherited Bars property here. Stirrup values are copied before the bar check, so a false
        /// return for non-empty bars still leaves them changed.
        /// </summary>
        internal override bool TryUpdateFromIO(TReinfBar[] Bars, TCrossSectionStirrupSet Stirrups)
        {
            if (!TryUpdateStirrupsFromIO(Stirrups)) return false;

            if (Bars.Length == 0)
            {
                TB_N = LR_N = C_N = 0;
                return true;
            }
            else return false;
        }

        private bool TryUpdateStirrupsFromIO(TCrossSectionStirrupSet Stirrups)
        {
            // Ns must be exactly 2, matching the value the shape methods set.
            if (Stirrups.Ns != 2.0)
            {
                return false;
            }
            // Copies only Ss, D and α; shapes are not copied, because the shape methods rebuild
            // them.
            StirrupSet.Ss = Stirrups.Ss;
            StirrupSet.D = Stirrups.D;
            StirrupSet.α = Stirrups.α;
            return true;
        }
    }
}
