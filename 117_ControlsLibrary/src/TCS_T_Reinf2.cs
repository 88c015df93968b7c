/*
 * Places longitudinal bars in a T-section whose flange bars lie between heights H−Hf and H: one or
 * two rows inside the web near the top and the bottom, plus mirrored pairs in the flange overhangs
 * near the flange's upper and lower faces. Update_V0 measures covers to the concrete face, while
 * Update_V1 adds StirrupSet.D, and both rebuild Bars from scratch. TryUpdateFromIO works the other
 * way: it checks that an imported bar list fits this layout and recovers counts, diameters and
 * covers. Midway it calls Update to compare its own placement with the input. GetStirrupCorner
 * reuses the same row split as the placement methods.
 */
using Equations4;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ControlsLibrary
{
    public class TCS_T_Reinf2 : TCS_T_Reinf1
    {
        public TCS_T_Reinf2(TCS_T _CS) : base(_CS)
        {
            Icon = global::ControlsLibrary.Properties.Resources.T_Section_2_64x64 ;
        }

        /// <summary>
        /// Here c_upper, c_lower, Dc_upper and Dc_lower are measured straight to the bar edge, with
        /// no stirrup allowance.
        /// </summary>
        protected override void Update_V0()
        {
            List<TReinfBar> LBars = new List<TReinfBar>();
            double Dx;
            int N0;
            int Ni;

            switch (N_upper)
            {
                case 0:
                    break;

                case 1:
                    LBars.Add(new TReinfBar(0d, CS.H - c_upper - D_upper / 2d, D_upper));
                    break;

                default:
                    // Four or more bars split into two rows, with the first row taking the larger
                    // half: 5 gives N0=3 and Ni=2, and 4 gives 2 and 2. With 2 or 3 bars all of
                    // them stay in one row, Ni is 0 and the second loop adds nothing.
                    N0 = (N_upper >= 4) ? (int)((N_upper + 1) / 2) : N_upper;
                    Ni = N_upper - N0;
                    // The first centre sits at -Bw/2+c+D/2 and the last at Bw/2-c-D/2. With
                    // Bw=0.3, c=0.03, D=0.02 and N0=3, the span is 0.22, Dx is 0.11 and the
                    // centres are -0.11, 0 and 0.11.
                    Dx = (CS.Bw - 2d * c_upper - D_upper) / (N0 - 1);
                    for (int ib = 0; ib < N0; ib++)
                        LBars.Add(new TReinfBar(-CS.Bw / 2d + c_upper + ib * Dx + D_upper / 2d, CS.H - c_upper - D_upper / 2d, D_upper));

                    // The second row is spread over the same width, with its centres 1.5 bar
                    // diameters further from the face than the first row.
                    Dx = (CS.Bw - 2d * c_upper - D_upper) / (Ni - 1);
                    for (int ib = 0; ib < Ni; ib++)
                        LBars.Add(new TReinfBar(-CS.Bw / 2d + c_upper + ib * Dx + D_upper / 2d, CS.H - c_upper - 2 * D_upper, D_upper));
                    break;
            }

            // The bottom web bars mirror the top layout, measured up from y=0 with c_lower and
            // D_lower.
            switch (N_lower)
            {
                case 0:
                    break;

                case 1:
                    LBars.Add(new TReinfBar(0d, c_lower + D_lower / 2d, D_lower));
                    break;

                default:
                    N0 = (N_lower >= 4) ? (int)((N_lower + 1) / 2) : N_lower;
                    Ni = N_lower - N0;
                    Dx = (CS.Bw - 2d * c_lower - D_lower) / (N0 - 1);
                    for (int ib = 0; ib < N0; ib++)
                        LBars.Add(new TReinfBar(-CS.Bw / 2d + c_lower + ib * Dx + D_lower / 2d, c_lower + D_lower / 2d, D_lower));

                    Dx = (CS.Bw - 2d * c_lower - D_lower) / (Ni - 1);
                    for (int ib = 0; ib < Ni; ib++)
                        LBars.Add(new TReinfBar(-CS.Bw / 2d + c_lower + ib * Dx + D_lower / 2d, c_lower + 2d * D_lower, D_lower));
                    break;
            }

            // DN_upper counts bars on each side of the web, so every case adds mirrored pairs. A
            // single pair is set in from the flange tips by c_upper horizontally but sits Dc_upper
            // below the top.
            switch (DN_upper)
            {
                case 0:
                    break;

                case 1:
                    LBars.Add(new TReinfBar(-CS.B / 2d + c_upper + DD_upper / 2d, CS.H - Dc_upper - DD_upper / 2d, DD_upper));
                    LBars.Add(new TReinfBar((CS.B / 2d - c_upper - DD_upper / 2d), CS.H - Dc_upper - DD_upper / 2d, DD_upper));
                    break;

                default:
                    // The pairs start near the flange tips and step inward by the overhang width
                    // less Dc_upper, divided by DN_upper. For example, B=1, Bw=0.3, Dc_upper=0.05
                    // and DN_upper=3 give Dx=0.1.
                    Dx = ((CS.B - CS.Bw) / 2d - Dc_upper) / DN_upper;
                    for (int ib = 0; ib < DN_upper; ib++)
                    {
                        LBars.Add(new TReinfBar(-CS.B / 2d + Dc_upper + DD_upper / 2d + ib * Dx, CS.H - Dc_upper - DD_upper / 2d, DD_upper));
                        LBars.Add(new TReinfBar(CS.B / 2d - Dc_upper - DD_upper / 2d - ib * Dx, CS.H - Dc_upper - DD_upper / 2d, DD_upper));
                    }
                    break;
            }
            switch (DN_lower)
            {
                case 0:
                    break;

                case 1:
                    LBars.Add(new TReinfBar(-CS.B / 2d + c_lower + DD_lower / 2d, CS.H - CS.Hf + Dc_lower + DD_lower / 2d, DD_lower));
                    LBars.Add(new TReinfBar((CS.B / 2d - c_lower - DD_lower / 2d), CS.H - CS.Hf + Dc_lower + DD_lower / 2d, DD_lower));
                    break;

                default:
                    Dx = ((CS.B - CS.Bw) / 2d - Dc_lower) / DN_lower;
                    for (int ib = 0; ib < DN_lower; ib++)
                    {
                        LBars.Add(new TReinfBar(-CS.B / 2d + DD_lower / 2d + Dc_lower + ib * Dx, CS.H - CS.Hf + Dc_lower + DD_lower / 2d, DD_lower));
                        LBars.Add(new TReinfBar(CS.B / 2d - DD_lower / 2d - Dc_lower - ib * Dx, CS.H - CS.Hf + Dc_lower + DD_lower / 2d, DD_lower));
                    }
                    break;
            }

            Bars = LBars.ToArray();
        }

        /// <summary>
        /// This is the same layout as Update_V0, but each cover adds StirrupSet.D. Second rows sit
        /// 2 bar diameters from the first row instead of 1.5.
        /// </summary>
        protected override void Update_V1()
        {
            var Dx = 0d;
            var A_lower = c_lower + StirrupSet.D;
            var R_lower = D_lower / 2d;
            var A_upper = c_upper + StirrupSet.D;
            var R_upper = D_upper / 2d;
            // These offsets already include the flange bar radius, so they give bar centres
            // directly.
            var Ac_upper = Dc_upper + StirrupSet.D + DD_upper / 2d;
            var Ac_lower = Dc_lower + StirrupSet.D + DD_lower / 2d;

            List<TReinfBar> LBars = new List<TReinfBar>();
            int N0;
            int Ni;

            switch (N_upper)
            {
                case 0:
                    break;

                case 1:
                    LBars.Add(new TReinfBar(0d, CS.H - A_upper - R_upper, D_upper));
                    break;

                default:
                    N0 = (N_upper >= 4) ? (int)((N_upper + 1) / 2) : N_upper;
                    Ni = N_upper - N0;
                    Dx = (CS.Bw - 2 * A_upper - D_upper) / (N0 - 1);
                    for (int ib = 0; ib < N0; ib++)
                        LBars.Add(new TReinfBar(-CS.Bw / 2d + A_upper + R_upper + ib * Dx, CS.H - A_upper - R_upper, D_upper));

                    Dx = (CS.Bw - 2 * A_upper - D_upper) / (Ni - 1);
                    for (int ib = 0; ib < Ni; ib++)
                        LBars.Add(new TReinfBar(-CS.Bw / 2d + A_upper + R_upper + ib * Dx, CS.H - A_upper - R_upper - 2 * D_upper, D_upper));
                    break;
            }

            switch (N_lower)
            {
                case 0:
                    break;

                case 1:
                    LBars.Add(new TReinfBar(0d, A_lower + R_lower, D_lower));
                    break;

                default:
                    N0 = (N_lower >= 4) ? (int)((N_lower + 1) / 2) : N_lower;
                    Ni = N_lower - N0;
                    Dx = (CS.Bw - 2 * A_lower - D_lower) / (N0 - 1);
                    for (int ib = 0; ib < N0; ib++)
                        LBars.Add(new TReinfBar(-CS.Bw / 2d + A_lower + R_lower + ib * Dx, A_lower + R_lower, D_lower));

                    Dx = (CS.Bw - 2 * A_lower - D_lower) / (Ni - 1);
                    for (int ib = 0; ib < Ni; ib++)
                        LBars.Add(new TReinfBar(-CS.Bw / 2d + A_lower + R_lower + ib * Dx, A_lower + R_lower + 2 * D_lower, D_lower));
                    break;
            }

            switch (DN_upper)
            {
                case 0:
                    break;

                case 1:
                    LBars.Add(new TReinfBar(-CS.B / 2d + Ac_upper, CS.H - Ac_upper, DD_upper));
                    LBars.Add(new TReinfBar(CS.B / 2d - Ac_upper, CS.H - Ac_upper, DD_upper));
                    break;

                default:
                    Dx = ((CS.B - CS.Bw) / 2d - Dc_upper) / DN_upper;
                    for (int ib = 0; ib < DN_upper; ib++)
                    {
                        LBars.Add(new TReinfBar(-CS.B / 2d + Ac_upper + ib * Dx, CS.H - Ac_upper, DD_upper));
                        LBars.Add(new TReinfBar(CS.B / 2d - Ac_upper - ib * Dx, CS.H - Ac_upper, DD_upper));
                    }
                    break;
            }
            switch (DN_lower)
            {
                case 0:
                    break;

                case 1:
                    LBars.Add(new TReinfBar(-CS.B / 2d + Ac_lower, CS.H - CS.Hf + Ac_lower, DD_lower));
                    LBars.Add(new TReinfBar(CS.B / 2d - Ac_lower, CS.H - CS.Hf + Ac_lower, DD_lower));
                    break;

                default:
                    Dx = ((CS.B - CS.Bw) / 2d - Dc_lower) / DN_lower;
                    for (int ib = 0; ib < DN_lower; ib++)
                    {
                        LBars.Add(new TReinfBar(-CS.B / 2d + Ac_lower + ib * Dx, CS.H - CS.Hf + Ac_lower, DD_lower));
                        LBars.Add(new TReinfBar(CS.B / 2d - Ac_lower - ib * Dx, CS.H - CS.Hf + Ac_lower, DD_lower));
                    }
                    break;
            }

            Bars = LBars.ToArray();
        }

        /// <summary>
        /// Every bar check runs before any bar field is assigned, so returning false leaves counts,
        /// diameters and covers as they were.
        /// </summary>
        internal override bool TryUpdateFromIO(TReinfBar[] Bars, TCrossSectionStirrupSet Stirrups)
        {
            if (!TryUpdateStirrupsFromIO(Stirrups))
                return false;

            if (Bars.Length == 0)
            {
                N_upper = N_lower = DN_upper = DN_lower = 0;
                return true;
            }

            // A single bar outside the box of width B and height H rejects the whole list.
            if (Bars.Where(B => B.X < -CS.B / 2d || B.X > CS.B / 2d || B.Y < 0 || B.Y > CS.H).Count() > 0)
                return false;

            // Web bars must lie strictly inside ±Bw/2, and flange bars strictly outside it. A bar
            // at exactly |x| = Bw/2 is counted in neither group.
            var vBars = Bars.Where(B => Math.Abs(B.X) < CS.Bw / 2d);

            // Web bars are split at mid-height. Each half must use one diameter and must sum its x
            // values to a total for which CF.Compare against 0, with third argument 3, returns 0.
            var vUpper1 = vBars.Where(B => B.Y >= CS.H / 2d).ToArray();

            if (vUpper1.Select(B => B.D).Distinct().Count() > 1)
                return false;

            if (CF.Compare(vUpper1.Sum(B => B.X), 0, 3d) != 0)
                return false;

            // Rows are grouped by exact Y values, so bars in one row need identical coordinates.
            // At most two rows are allowed, and two rows may lie no more than 3 diameters apart.
            var Grps1_upper = vUpper1.GroupBy(B => B.Y).Select(G => new { Y = G.Key, Bars = G.ToArray() }).OrderBy(L => L.Y).ToArray();

            if (Grps1_upper.Length > 2)
                return false;

            if (Grps1_upper.Length == 2)
                if (Math.Abs(Grps1_upper[0].Y - Grps1_upper[1].Y) > 3 * vUpper1[0].D)
                    return false;

            var vLower1 = vBars.Where(B => B.Y < CS.H / 2d).ToArray();

            if (vLower1.Select(B => B.D).Distinct().Count() > 1)
                return false;

            if (CF.Compare(vLower1.Sum(B => B.X), 0, 3d) != 0)
                return false;

            var Grps1_lower = vLower1.GroupBy(B => B.Y).Select(G => new { Y = G.Key, Bars = G.ToArray() }).OrderBy(L => L.Y).ToArray();

            if (Grps1_lower.Length > 2)
                return false;

            if (Grps1_lower.Length == 2)
                if (Math.Abs(Grps1_lower[0].Y - Grps1_lower[1].Y) > 3 * vLower1[0].D)
                    return false;

            // Each flange row needs an even count for mirrored pairs, a single diameter and a
            // balanced x sum.
            var Grps2 = Bars.Where(B => Math.Abs(B.X) > CS.Bw / 2).GroupBy(B => B.Y).Select(G => new { Y = G.Key, Bars = G.ToArray() }).OrderBy(L => L.Y).ToArray();

            if (Grps2.Length > 2)
                return false;

            foreach (var L in Grps2)
            {
                if (L.Bars.Length % 2 != 0)
                    return false;

                if (L.Bars.Select(B => B.D).Distinct().Count() > 1)
                    return false;

                if (CF.Compare(L.Bars.Sum(B => B.X), 0, 3d) != 0)
                    return false;
            }

            N_upper = vUpper1.Length;
            if (vUpper1.Length != 0)
                D_upper = vUpper1[0].D;

            N_lower = vLower1.Length;
            if (vLower1.Length != 0)
                D_lower = vLower1[0].D;

            DN_upper = DN_lower = 0;

            Update(); // pour initialiser les valeurs pour le calcul de c_lower et c_upper

            // At this point Update has placed only the web bars with the current covers, so the
            // gap between the imported and generated mean Y shifts the cover by that amount. For
            // example, an imported mean of 0.05 against a generated 0.045 raises c_lower by 0.005.
            // c_upper takes the opposite sign because it is measured down from the top.
            if (vLower1.Length != 0)
                c_lower += vLower1.Average(B => B.Y) - this.Bars.Where(B => B.Y < CS.H / 2d).Average(B => B.Y);

            if (vUpper1.Length != 0)
                c_upper -= vUpper1.Average(B => B.Y) - this.Bars.Where(B => B.Y >= CS.H / 2d).Average(B => B.Y);

            foreach (var L in Grps2)
            {
                // A row below H-Hf/2 counts as the lower flange row. Its Dc inverts the Update_V1
                // placement y = H-Hf+Dc+StirrupSet.D+DD/2, and the upper branch inverts y =
                // H-Dc-StirrupSet.D-DD/2.
                if (L.Bars[0].Y < CS.H - CS.Hf / 2d)
                {
                    DN_lower = L.Bars.Length / 2;
                    DD_lower = L.Bars[0].D;
                    Dc_lower = L.Bars[0].Y - (CS.H - CS.Hf) - L.Bars[0].D / 2d - StirrupSet.D;
                }
                else
                {
                    DN_upper = L.Bars.Length / 2;
                    DD_upper = L.Bars[0].D;
                    Dc_upper = CS.H - L.Bars[0].Y - L.Bars[0].D / 2d - StirrupSet.D;
                }
            }

            return true;
        }

        /// <summary>
        /// Dx is the first-row centre spacing over Width, less D and two stirrup diameters. A row
        /// of at most 3 bars returns Dx. Otherwise the result is Dx times (N0+1)/2 in integer
        /// division: N=8 gives N0=4 and 2·Dx, and N=12 gives N0=6 and 3·Dx.
        /// </summary>
        protected override double GetStirrupCorner(int N, double Width, double D)
        {
            int N0 = (N >= 4) ? (int)((N + 1) / 2) :
                                N;
            var Dx = (Width - D - 2 * StirrupSet.D) / (N0 - 1);
            if (N0 <= 3)
                return Dx;
            else
                return Dx * Convert.ToInt32((N0 + 1) / 2);
        }
    }
}
