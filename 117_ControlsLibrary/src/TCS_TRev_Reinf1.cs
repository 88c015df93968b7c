/*
 * Builds reinforcing bar positions and stirrup outlines for a section centred on X = 0, with Y
 * measured up from the bottom, and reads such a layout back. The section has a part of width B and
 * height Hf and a part of width Bw that reaches height H. Update picks a scheme by Version:
 * version 0 measures covers to the bar faces, and any other version measures them to the outside
 * of the stirrups. Each scheme rebuilds Bars and then StirrupSet.Shapes from the layer properties
 * and the current dimensions of CS. TryUpdateFromIO works the other way: it checks an external bar
 * and stirrup set and derives counts, diameters and covers from it using the version 1 geometry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Equations4;

namespace ControlsLibrary
{

    public class TCS_TRev_Reinf1 : TCrossSectionReinforcement
    {

        /// <summary>
        /// Section whose Bw, B, H and Hf are read on every Update and TryUpdateFromIO call, so bar
        /// and stirrup positions follow its current dimensions.
        /// </summary>
        protected TCS_TRev CS;

        /// <summary>
        /// Writes one value into all four covers and leaves diameters and counts unchanged.
        /// </summary>
        internal override double Cover
        {
            set
            {
                Dc_upper = Dc_lower = c_upper = c_lower = value;
            }
        }

        /// <summary>
        /// Takes the minimum over the four covers only; bar and stirrup diameters are not included.
        /// </summary>
        internal override double CoverMin => CF.Min(c_upper, c_lower, Dc_lower, Dc_upper);

        internal override double CoverMax => CF.Max(c_upper, c_lower, Dc_lower, Dc_upper);

        #region Main Reinforcement Members

        /// <summary>
        /// In version 0 this is the distance from the top face to the bar face. In version 1 it is
        /// the distance to the outer face of the stirrup, because bar centres sit at cover +
        /// stirrup diameter + half the bar diameter.
        /// </summary>
        [MyCategory("UpperReinfLayer"), MyDescription("Cover")]
        [CSProperty(0, 999999, true)]
        public double c_upper { get; set; }

        [MyCategory("UpperReinfLayer"), MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)]
        public double D_upper { get; set; }

        /// <summary>
        /// A count of 0 places no bars, 1 places a single bar at X = 0, and 2 or more spread the
        /// bars evenly with the outer bars at the covers. A negative count reaches the default
        /// branch, where the loop does not run, so no bars are placed.
        /// </summary>
        [MyCategory("UpperReinfLayer"), MyDescription("Count")]
        [CSProperty(0, 999999, false)]
        public int N_upper { get; set; }

        [MyCategory("LowerReinfLayer"), MyDescription("Cover")]
        [CSProperty(0, 999999, true)]
        public double c_lower { get; set; }

        [MyCategory("LowerReinfLayer"), MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)]
        public double D_lower { get; set; }

        [MyCategory("LowerReinfLayer"), MyDescription("Count")]
        [CSProperty(0, 999999, false)]
        public int N_lower { get; set; }

        #endregion

        #region Deck Reinforcement Members

        /// <summary>
        /// Deck layers sit within height Hf across the full width B. Their bars are mirrored in
        /// pairs about X = 0.
        /// </summary>
        [MyCategory("DeckUpperReinfLayer"), MyDescription("Cover")]
        [CSProperty(0, 999999, true)]
        public double Dc_upper { get; set; }

        [MyCategory("DeckUpperReinfLayer"), MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)]
        public double DD_upper { get; set; }

        /// <summary>
        /// This is the number of bars on each side, so the layer holds twice this many bars in
        /// total.
        /// </summary>
        [MyCategory("DeckUpperReinfLayer"), MyDescription("Count")]
        [CSProperty(0, 999999, false)]
        public int DN_upper { get; set; }

        [MyCategory("DeckLowerReinfLayer"), MyDescription("Cover")]
        [CSProperty(0, 999999, true)]
        public double Dc_lower { get; set; }

        [MyCategory("DeckLowerReinfLayer"), MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)]
        public double DD_lower { get; set; }

        [MyCategory("DeckLowerReinfLayer"), MyDescription("Count")]
        [CSProperty(0, 999999, false)]
        public int DN_lower { get; set; }

        #endregion

        /// <summary>
        /// The defaults give every layer two bars of diameter 0.02 with cover 0.03, in the same
        /// units as the section dimensions.
        /// </summary>
        public TCS_TRev_Reinf1(TCS_TRev _CS)
        {

            Icon = Properties.Resources.Reversed_T_Section_1_64x64;

            StirrupSet.Icons = new Image[] { Properties.Resources.Reversed_T_Section_Stirrups_1_64x64, Properties.Resources.Reversed_T_Section_Stirrups_2_64x64 };

            CS = _CS;

            Dc_upper = 0.03;
            Dc_lower = 0.03;
            c_lower = 0.03;
            c_upper = 0.03;

            DD_upper = 0.02;
            DD_lower = 0.02;
            D_lower = 0.02;
            D_upper = 0.02;

            DN_upper = 2;
            DN_lower = 2;
            N_lower = 2;
            N_upper = 2;

        }

        /// <summary>
        /// Bars must be rebuilt before the stirrup shapes because both read the same layer fields.
        /// Any Version other than 0 uses the V1 geometry.
        /// </summary>
        internal override void Update()
        {
            if (Version == 0)
            {
                Update_V0();
                UpdateStirrupsShape_V0();
                return;
            }

            Update_V1();
            UpdateStirrupsShape_V1();
        }

        /// <summary>
        /// Builds the bar list layer by layer with each cover measured to the bar face. The list
        /// order is web lower, web upper, deck upper, deck lower.
        /// </summary>
        private void Update_V0()
        {

            List<TReinfBar> L = new List<TReinfBar>();

            double S;

            switch (N_lower)
            {

                case 0:
                    break;

                case 1:
                    L.Add(new TReinfBar(0, c_lower + D_lower / 2, D_lower));
                    break;

                default:
                    // Example: Bw = 0.4, c = 0.03, D = 0.02 and N = 3 give S = (0.4 - 0.06 - 0.02)
                    // / 2 = 0.16, so the bar centres are at X = -0.16, 0 and 0.16.
                    S = (CS.Bw - 2 * c_lower - D_lower) / (N_lower - 1);
                    for (int i = 0; i < N_lower; i++)
                    {
                        L.Add(new TReinfBar(-CS.Bw / 2 + c_lower + D_lower / 2 + i * S, c_lower + D_lower / 2, D_lower));
                    }
                    break;

            }

            switch (N_upper)
            {

                case 0:
                    break;

                case 1:
                    L.Add(new TReinfBar(0, CS.H - c_upper - D_upper / 2, D_upper));
                    break;

                default:
                    S = (CS.Bw - 2 * c_upper - D_upper) / (N_upper - 1);
                    for (int i = 0; i < N_upper; i++)
                    {
                        L.Add(new TReinfBar(-CS.Bw / 2 + c_upper + D_upper / 2 + i * S, CS.H - c_upper - D_upper / 2, D_upper));
                    }
                    break;

            }

            switch (DN_upper)
            {

                case 0:
                    break;

                case 1:
                    // A single deck bar per side is placed symmetrically near each outer edge of
                    // width B.
                    L.Add(new TReinfBar(-CS.B / 2 + c_upper + DD_upper / 2, CS.Hf - Dc_upper - DD_upper / 2, DD_upper));
                    L.Add(new TReinfBar(+CS.B / 2 - c_upper - DD_upper / 2, CS.Hf - Dc_upper - DD_upper / 2, DD_upper));
                    break;

                default:
                    // The step divides half of (B - Bw), minus one cover, by the per-side count.
                    // Example: B = 1.0, Bw = 0.4, Dc = 0.03 and DN = 2 give S = 0.135, with bars
                    // stepping inward from each edge.
                    S = ((CS.B - CS.Bw) / 2 - Dc_upper) / DN_upper;
                    for (int i = 0; i < DN_upper; i++)
                    {
                        L.Add(new TReinfBar(-CS.B / 2 + Dc_upper + DD_upper / 2 + i * S, CS.Hf - Dc_upper - DD_upper / 2, DD_upper));
                        L.Add(new TReinfBar(+CS.B / 2 - Dc_upper - DD_upper / 2 - i * S, CS.Hf - Dc_upper - DD_upper / 2, DD_upper));
                    }
                    break;

            }

            switch (DN_lower)
            {

                case 0:
                    break;

                case 1:
                    L.Add(new TReinfBar(-CS.B / 2 + c_lower + DD_lower / 2, Dc_lower + DD_lower / 2, DD_lower));
                    L.Add(new TReinfBar(+CS.B / 2 - c_lower - DD_lower / 2, Dc_lower + DD_lower / 2, DD_lower));
                    break;

                default:
                    S = ((CS.B - CS.Bw) / 2 - Dc_lower) / DN_lower;
                    for (int i = 0; i < DN_lower; i++)
                    {
                        L.Add(new TReinfBar(-CS.B / 2 + Dc_lower + DD_lower / 2 + i * S, Dc_lower + DD_lower / 2, DD_lower));
                        L.Add(new TReinfBar(+CS.B / 2 - Dc_lower - DD_lower / 2 - i * S, Dc_lower + DD_lower / 2, DD_lower));
                    }
                    break;

            }

            // Replaces the whole bar array, so bars from an earlier call are not kept.
            Bars = L.ToArray();

        }

        /// <summary>
        /// Same layout as Update_V0, except that bar centres are moved inward by the stirrup
        /// diameter.
        /// </summary>
        private void Update_V1()
        {

            double S;
            List<TReinfBar> L = new List<TReinfBar>();

            // These are distances from each face to the bar centres. Example: c = 0.03, stirrup D
            // = 0.01 and D = 0.02 give 0.03 + 0.01 + 0.01 = 0.05.
            double cc_upper = c_upper + StirrupSet.D + D_upper / 2;
            double cc_lower = c_lower + StirrupSet.D + D_lower / 2;
            double cc_Dc_upper = Dc_upper + StirrupSet.D + DD_upper / 2;
            double cc_Dc_lower = Dc_lower + StirrupSet.D + DD_lower / 2;

            switch (N_lower)
            {

                case 0:
                    break;

                case 1:
                    L.Add(new TReinfBar(0, cc_lower, D_lower));
                    break;

                default:
                    // Example: Bw = 0.4, cc_lower = 0.05 and N = 2 give S = 0.3, so the bars sit
                    // at X = -0.15 and 0.15.
                    S = (CS.Bw - 2 * cc_lower) / (N_lower - 1);
                    for (int i = 0; i < N_lower; i++)
                    {
                        L.Add(new TReinfBar(-CS.Bw / 2 + cc_lower + i * S, cc_lower, D_lower));
                    }
                    break;

            }

            switch (N_upper)
            {

                case 0:
                    break;

                case 1:
                    L.Add(new TReinfBar(0, CS.H - cc_upper, D_upper));
                    break;

                default:
                    S = (CS.Bw - 2 * cc_upper) / (N_upper - 1);
                    for (int i = 0; i < N_upper; i++)
                    {
                        L.Add(new TReinfBar(-CS.Bw / 2 + cc_upper + i * S, CS.H - cc_upper, D_upper));
                    }
                    break;

            }

            switch (DN_upper)
            {

                case 0:
                    break;

                case 1:
                    L.Add(new TReinfBar(-CS.B / 2 + cc_Dc_upper, CS.Hf - cc_Dc_upper, DD_upper));
                    L.Add(new TReinfBar(+CS.B / 2 - cc_Dc_upper, CS.Hf - cc_Dc_upper, DD_upper));
                    break;

                default:
                    // The deck step uses the same formula as in Update_V0, from the cover without
                    // the stirrup. Only the starting bar is moved inward by cc_Dc_upper.
                    S = ((CS.B - CS.Bw) / 2 - Dc_upper) / DN_upper;
                    for (int i = 0; i < DN_upper; i++)
                    {
                        L.Add(new TReinfBar(-CS.B / 2 + cc_Dc_upper + i * S, CS.Hf - cc_Dc_upper, DD_upper));
                        L.Add(new TReinfBar(+CS.B / 2 - cc_Dc_upper - i * S, CS.Hf - cc_Dc_upper, DD_upper));
                    }
                    break;

            }

            switch (DN_lower)
            {

                case 0:
                    break;

                case 1:
                    L.Add(new TReinfBar(-CS.B / 2 + cc_Dc_lower, cc_Dc_lower, DD_lower));
                    L.Add(new TReinfBar(+CS.B / 2 - cc_Dc_lower, cc_Dc_lower, DD_lower));
                    break;

                default:
                    S = ((CS.B - CS.Bw) / 2 - Dc_lower) / DN_lower;
                    for (int i = 0; i < DN_lower; i++)
                    {
                        L.Add(new TReinfBar(-CS.B / 2 + cc_Dc_lower + i * S, cc_Dc_lower, DD_lower));
                        L.Add(new TReinfBar(+CS.B / 2 - cc_Dc_lower - i * S, cc_Dc_lower, DD_lower));
                    }
                    break;

            }

            Bars = L.ToArray();

        }

        /// <summary>
        /// Draws the stirrup centrelines half a stirrup diameter outside the version 0 cover lines,
        /// so the inner faces of the stirrups meet the bars placed by Update_V0.
        /// </summary>
        private void UpdateStirrupsShape_V0()
        {

            double c = Math.Min(c_upper, c_lower);
            double CD = Math.Max(D_lower, D_upper);

            StirrupSet.Shapes.Clear();

            // Closed polygon with its first point repeated, spanning the full width B between the
            // two deck covers. Its sides use c_upper.
            StirrupSet.Shapes.Add(new PointD[]
            {
                new PointD(-CS.B / 2 + c_upper - StirrupSet.D / 2, Dc_lower - StirrupSet.D / 2),
                new PointD(+CS.B / 2 - c_upper + StirrupSet.D / 2, Dc_lower - StirrupSet.D / 2),
                new PointD(+CS.B / 2 - c_upper + StirrupSet.D / 2, CS.Hf - Dc_upper + StirrupSet.D / 2),
                new PointD(-CS.B / 2 + c_upper - StirrupSet.D / 2, CS.Hf - Dc_upper + StirrupSet.D / 2),
                new PointD(-CS.B / 2 + c_upper - StirrupSet.D / 2, Dc_lower - StirrupSet.D / 2)
            });

            switch (StirrupTemplate)
            {

                case 0:

                    // A single web stirrup uses the smaller of the two covers for its sides. Ns =
                    // 2 is the value TryUpdateStirrupsFromIO maps back to template 0.
                    StirrupSet.Shapes.Add(new PointD[]
                    {
                        new PointD(-CS.Bw / 2 + c - StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(+CS.Bw / 2 - c + StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(+CS.Bw / 2 - c + StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(-CS.Bw / 2 + c - StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(-CS.Bw / 2 + c - StirrupSet.D / 2, c_lower - StirrupSet.D / 2)
                    });
                    StirrupSet.Ns = 2;
                    break;

                case 1:

                    // s is only read when N_lower is above 3. For one bar the division yields an
                    // infinite or NaN double rather than throwing, and that value is never used.
                    double x;
                    double s = (CS.Bw - 2 * c_lower - CD) / (N_lower - 1);

                    // x is the inner leg of each of the two overlapping web stirrups. Example: Bw
                    // = 0.4, c = 0.03, CD = 0.02 and N_lower = 5 give s = 0.08 and x = 0.2 - 0.03
                    // - 0.08 = 0.09.
                    if (N_lower <= 3)
                    {
                        x = CS.Bw / 2 - c - 2 * CD;
                    }
                    else if (N_lower <= 6)
                    {
                        x = CS.Bw / 2 - c_lower - s;
                    }
                    else if (N_lower <= 9)
                    {
                        x = CS.Bw / 2 - c_lower - 2 * s;
                    }
                    else
                    {
                        x = CS.Bw / 2 - c_lower - 3 * s;
                    }

                    // The left stirrup runs from the left cover to +x and the mirrored one runs
                    // from -x to the right cover. They overlap across the middle of the web.
                    StirrupSet.Shapes.Add(new PointD[]
                    {
                        new PointD(-CS.Bw / 2 + c - StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(+x + StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(+x + StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(-CS.Bw / 2 + c - StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(-CS.Bw / 2 + c - StirrupSet.D / 2, c_lower - StirrupSet.D / 2)
                    });

                    StirrupSet.Shapes.Add(new PointD[]
                    {
                        new PointD(-x - StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(+CS.Bw / 2 - c + StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(+CS.Bw / 2 - c + StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(-x - StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(-x - StirrupSet.D / 2, c_lower - StirrupSet.D / 2)
                    });
                    // Ns = 4 is the value TryUpdateStirrupsFromIO maps back to template 1. Any
                    // StirrupTemplate other than 0 or 1 leaves only the deck shape and keeps the
                    // previous Ns.
                    StirrupSet.Ns = 4;

                    break;

            }

        }

        /// <summary>
        /// Stirrup centrelines sit half a stirrup diameter inside each cover, so the bars from
        /// Update_V1 touch their inner faces.
        /// </summary>
        private void UpdateStirrupsShape_V1()
        {

            double cc_upper = c_upper + StirrupSet.D / 2;
            double cc_lower = c_lower + StirrupSet.D / 2;

            double cc_Dc_upper = Dc_upper + StirrupSet.D / 2;
            double cc_Dc_lower = Dc_lower + StirrupSet.D / 2;

            StirrupSet.Shapes.Clear();

            // Bottom corners use Dc_lower and top corners use Dc_upper. Unequal deck covers
            // therefore give a trapezoid rather than a rectangle.
            StirrupSet.Shapes.Add(new PointD[]
            {
                new PointD(-CS.B / 2 + cc_Dc_lower, cc_Dc_lower),
                new PointD(+CS.B / 2 - cc_Dc_lower, cc_Dc_lower),
                new PointD(+CS.B / 2 - cc_Dc_upper, CS.Hf - cc_Dc_upper),
                new PointD(-CS.B / 2 + cc_Dc_upper, CS.Hf - cc_Dc_upper),
                new PointD(-CS.B / 2 + cc_Dc_lower, cc_Dc_lower)
            });

            switch (StirrupTemplate)
            {

                case 0:

                    StirrupSet.Shapes.Add(new PointD[]
                    {
                        new PointD(-CS.Bw / 2 + cc_lower, cc_lower),
                        new PointD(+CS.Bw / 2 - cc_lower, cc_lower),
                        new PointD(+CS.Bw / 2 - cc_upper, CS.H - cc_upper),
                        new PointD(-CS.Bw / 2 + cc_upper, CS.H - cc_upper),
                        new PointD(-CS.Bw / 2 + cc_lower, cc_lower)
                    });
                    StirrupSet.Ns = 2;
                    break;

                case 1:

                    double s, x, CD;
                    int N;

                    // Bases the inner legs on the web layer with more bars; if both layers have
                    // the same count, the lower layer is used.
                    if (N_lower >= N_upper)
                    {
                        N = N_lower;
                        x = c_lower + StirrupSet.D + D_lower / 2;
                        CD = D_lower;
                    }
                    else
                    {
                        N = N_upper;
                        x = c_upper + StirrupSet.D + D_upper / 2;
                        CD = D_upper;
                    }

                    // ds is the bar spacing Update_V1 uses for that layer. For a single bar it
                    // divides by zero, but only the N <= 3 branch is then reached, and that branch
                    // does not read ds.
                    double ds = (CS.Bw - 2 * x) / (N - 1);

                    if (N <= 3)
                    {
                        s = x + (CS.Bw - 2 * x) / 3;
                    }
                    else if (N < 6)
                    {
                        // The leg passes just outside the bar one spacing in from the opposite
                        // face. Example: Bw = 0.4, x = 0.05, N = 5, CD = 0.02 and stirrup D = 0.01
                        // give ds = 0.075 and s = 0.11, so the leg is at X = 0.09, touching the
                        // bar centred at 0.075.
                        s = x + ds - CD / 2 - StirrupSet.D / 2;
                    }
                    else if (N < 9)
                    {
                        s = x + 2 * ds - CD / 2 - StirrupSet.D / 2;
                    }
                    else
                    {
                        s = x + 3 * ds - CD / 2 - StirrupSet.D / 2;
                    }

                    // The left stirrup's right leg is at Bw/2 - s. The right stirrup mirrors it
                    // with its left leg at s - Bw/2.
                    StirrupSet.Shapes.Add(new PointD[]
                    {
                        new PointD(-CS.Bw / 2 + cc_lower, cc_lower),
                        new PointD(+CS.Bw / 2 - s, cc_lower),
                        new PointD(+CS.Bw / 2 - s, CS.H - cc_upper),
                        new PointD(-CS.Bw / 2 + cc_upper, CS.H - cc_upper),
                        new PointD(-CS.Bw / 2 + cc_lower, cc_lower)
                    });

                    StirrupSet.Shapes.Add(new PointD[]
                    {
                        new PointD(s - CS.Bw / 2, cc_lower),
                        new PointD(+CS.Bw / 2 - cc_lower, cc_lower),
                        new PointD(+CS.Bw / 2 - cc_upper, CS.H - cc_upper),
                        new PointD(s - CS.Bw / 2, CS.H - cc_upper),
                        new PointD(s - CS.Bw / 2, cc_lower)
                    });
                    StirrupSet.Ns = 4;

                    break;

            }

        }

        /// <summary>
        /// Returns false when the input does not match this layout. Stirrup settings are already
        /// overwritten if a later bar check fails, and bar fields are only assigned after every
        /// check passes.
        /// </summary>
        internal override bool TryUpdateFromIO(TReinfBar[] Bars, TCrossSectionStirrupSet Stirrups)
        {

            if (!TryUpdateStirrupsFromIO(Stirrups)) return false;

            // An empty bar array clears every count but keeps the existing covers and diameters.
            if (Bars.Length == 0)
            {
                N_lower = N_upper = 0;
                DN_lower = DN_upper = 0;
                return true;
            }

            // Rejects bars outside the bounding box of width B and height H.
            if (Bars.Where(B => B.X < -CS.B / 2 || B.X > CS.B / 2 || B.Y < 0 || B.Y > CS.H).Count() > 0) return false;

            // Bars within the web width become web layers and bars beyond it become deck layers,
            // grouped by exactly equal Y. A bar with |X| exactly Bw/2 falls into neither group and
            // is ignored.
            var Ls = Bars.Where(B => Math.Abs(B.X) < CS.Bw / 2).GroupBy(B => B.Y).Select(G => new { Y = G.Key, Bars = G.ToArray() }).OrderBy(L => L.Y).ToArray();
            var Ds = Bars.Where(B => Math.Abs(B.X) > CS.Bw / 2).GroupBy(B => B.Y).Select(G => new { Y = G.Key, Bars = G.ToArray() }).OrderBy(L => L.Y).ToArray();

            // At most two heights are allowed in each group, one lower and one upper.
            if (Ls.Length > 2) return false;
            if (Ds.Length > 2) return false;

            foreach (var L in Ls)
            {
                if (L.Bars.Select(B => B.D).Distinct().Count() > 1) return false;
                // Each layer must use a single diameter, and its X values must sum to zero under
                // CF.Compare, which means a layer balanced about the centreline.
                if (CF.Compare(L.Bars.Sum(B => B.X), 0, 3) != 0) return false;
            }

            foreach (var D in Ds)
            {
                // Deck layers must hold mirrored pairs, so an odd count is rejected.
                if (D.Bars.Length % 2 != 0) return false;
                if (D.Bars.Select(B => B.D).Distinct().Count() > 1) return false;
                if (CF.Compare(D.Bars.Sum(B => B.X), 0, 3) != 0) return false;
            }

            // A layer below H/2 is taken as lower. A layer absent from the input keeps its
            // previous count, diameter and cover, and two layers on the same side leave the later
            // one in place.
            foreach (var L in Ls)
            {
                if (L.Bars[0].Y < CS.H / 2)
                {
                    N_lower = L.Bars.Length;
                    D_lower = L.Bars[0].D;
                    // Inverts the Update_V1 placement. Example: Y = 0.05, D = 0.02 and stirrup D =
                    // 0.01 give c_lower = 0.03.
                    c_lower = L.Bars[0].Y - L.Bars[0].D / 2 - StirrupSet.D;
                }
                else
                {
                    N_upper = L.Bars.Length;
                    D_upper = L.Bars[0].D;
                    c_upper = CS.H - L.Bars[0].Y - L.Bars[0].D / 2 - StirrupSet.D;
                }
            }

            foreach (var D in Ds)
            {
                if (D.Bars[0].Y < CS.Hf / 2)
                {
                    // The deck count is stored per side, which is half of the bars at that height.
                    DN_lower = D.Bars.Length / 2;
                    DD_lower = D.Bars[0].D;
                    Dc_lower = D.Bars[0].Y - D.Bars[0].D / 2 - StirrupSet.D;
                }
                else
                {
                    DN_upper = D.Bars.Length / 2;
                    DD_upper = D.Bars[0].D;
                    Dc_upper = CS.Hf - D.Bars[0].Y - D.Bars[0].D / 2 - StirrupSet.D;
                }
            }

            return true;

        }

        /// <summary>
        /// Maps Ns 2 to template 0 and Ns 4 to template 1. Any other value returns false before
        /// anything is changed.
        /// </summary>
        private bool TryUpdateStirrupsFromIO(TCrossSectionStirrupSet Stirrups)
        {

            if (Stirrups.Ns == 2)
            {
                StirrupTemplate = 0;
            }
            else if (Stirrups.Ns == 4)
            {
                StirrupTemplate = 1;
            }
            else
            {
                return false;
            }

            StirrupSet.Ss = Stirrups.Ss;
            StirrupSet.D = Stirrups.D;
            StirrupSet.α = Stirrups.α;

            return true;

        }

    }

}
