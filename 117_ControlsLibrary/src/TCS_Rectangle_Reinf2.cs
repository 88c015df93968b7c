/*
 * Builds the reinforcement layout of a rectangular cross-section from per-face covers and four bar
 * layers (upper, lower, left, right), filling Bars and the stirrup outlines in StirrupSet. Update
 * picks a geometry mode from Version, and each mode pairs a bar-placement method with a
 * stirrup-shape method that use the same offsets, so bars sit inside the loops drawn for them.
 * StirrupTemplate selects either one closed two-leg loop or two overlapping loops giving four
 * legs. TryUpdateFromIO works the other way: it derives counts, diameters and covers from imported
 * bars and stirrups, and returns false without touching the bar properties when the bars do not
 * fit this parameter set.
 */
using Equations4;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ControlsLibrary
{
    public class TCS_Rectangle_Reinf2 : TCrossSectionReinforcement
    {
        /// <summary>
        /// Supplies CS.B and CS.H, the extents from which every bar and stirrup coordinate below is
        /// computed, with the origin at one corner.
        /// </summary>
        protected TCS_Rectangle CS;
        /// <summary>
        /// Write-only shortcut that gives all four faces one cover value; individual faces are read
        /// through the c_ properties or CoverMin and CoverMax.
        /// </summary>
        internal override double Cover { set
            { c_left = c_right = c_upper = c_lower = value; }
        }
        internal override double CoverMin { get
            { return CF.Min(new double[] { c_upper, c_lower, c_left, c_right }); }
        }
        internal override double CoverMax { get
            { return CF.Max(new double[] { c_upper, c_lower, c_left, c_right }); }
        }
        /// <summary>
        /// How the covers are used depends on the mode: Update_V0 uses c_upper and c_lower as the
        /// horizontal edge distance of their own layers as well, Update_V1 never reads c_left or
        /// c_right, and only the V2 pair uses all four covers independently.
        /// </summary>
        [MyCategory("Cover"), MyDescription("Top")]
        [CSProperty(0, 999999, true)] public double c_upper { get; set; }
        [MyCategory("Cover"), MyDescription("Bottom")]
        [CSProperty(0, 999999, true)] public double c_lower { get; set; }
        [MyCategory("Cover"), MyDescription("Left")]
        [CSProperty(0, 999999, true)] public double c_left { get; set; }
        [MyCategory("Cover"), MyDescription("Right")]
        [CSProperty(0, 999999, true)] public double c_right { get; set; }
        [MyCategory("UpperReinfLayer"), MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)] public double D_upper { get; set; }
        [MyCategory("UpperReinfLayer"), MyDescription("Count")]
        [CSProperty(0, 999999, false)] public int N_upper { get; set; }
        [MyCategory("LowerReinfLayer"), MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)] public double D_lower { get; set; }
        [MyCategory("LowerReinfLayer"), MyDescription("Count")]
        [CSProperty(0, 999999, false)] public int N_lower { get; set; }
        [MyCategory("LeftLayer"), MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)] public double D_left { get; set; }
        [MyCategory("LeftLayer"), MyDescription("Count")]
        [CSProperty(0, 999999, false)] public int N_left { get; set; }
        [MyCategory("RightLayer"), MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)] public double D_right { get; set; }
        [MyCategory("RightLayer"), MyDescription("Count")]
        [CSProperty(0, 999999, false)] public int N_right { get; set; }
        /// <summary>
        /// Starts from a complete non-zero layout (equal covers, larger top and bottom bars than
        /// side bars, 3 top, 4 bottom, 2 per side), so Update produces a usable section right after
        /// construction.
        /// </summary>
        public TCS_Rectangle_Reinf2(TCS_Rectangle _CS) : base()
        {
            Icon = Properties.Resources.Rectangle_1_64x64;
            StirrupSet.Icons = new Image[] { Properties.Resources.Rectangle_Stirrups_1_64x64, 
                Properties.Resources.Rectangle_Stirrups_2_64x64 };
            CS = _CS;
            c_left = c_right = c_upper = c_lower = 30e-3;
            D_lower = D_upper = 20e-3;
            D_right = D_left = 12e-3;
            N_upper = 3;
            N_lower = 4;
            N_left = N_right = 2;
        }

        /// <summary>
        /// Version 0 and 1 keep their older geometry; every other value, including negative ones,
        /// uses the V2 pair. Bars is replaced by a new array and the stirrup shapes are cleared and
        /// rebuilt on each call.
        /// </summary>
        internal override void Update()
        {
            switch (Version)
            {
                case 0:
                    Update_V0();
                    UpdateStirrupsShape_V0();
                    break;
                case 1:
                    Update_V1();
                    UpdateStirrupsShape_V1();
                    break;
                default:
                    Update_V2();
                    UpdateStirrupsShape_V2();
                    break;
            }
        }

        /// <summary>
        /// Places bars directly against the covers with no allowance for stirrup thickness; a count
        /// of 1 centres the bar, and larger counts spread bars evenly across the face.
        /// </summary>
        protected virtual void Update_V0()
        {
            List<TReinfBar> L = new List<TReinfBar>();
            double S;
            switch (N_upper)
            {
                case 0:
                    break;
                case 1:
                    L.Add(new TReinfBar(CS.B / 2, CS.H - c_upper - D_upper / 2, D_upper));
                    break;
                default:
                    // Example: CS.B = 0.3, c_upper = 0.03, D_upper = 0.02, N_upper = 3 gives S =
                    // 0.22 / 2 = 0.11, so bar centres at 0.04 and 0.15, with the last one added
                    // below at 0.26.
                    S = (CS.B - 2 * c_upper - D_upper) / (N_upper - 1);
                    for (int i = 0; i < N_upper - 1; i++)
                        L.Add(new TReinfBar(
                            c_upper + i * S + D_upper / 2,
                            CS.H - c_upper - D_upper / 2,
                            D_upper));
                    // The last bar is placed from the far edge rather than as c + (N-1)·S + D/2,
                    // so rounding in S cannot push it off its exact edge position.
                    L.Add(new TReinfBar(
                        CS.B - c_upper - D_upper / 2, CS.H - c_upper - D_upper / 2, D_upper));
                    break;
            }
            switch (N_lower)
            {
                case 0:
                    break;
                case 1:
                    L.Add(new TReinfBar(CS.B / 2, c_lower + D_lower / 2, D_lower));
                    break;
                default:
                    S = (CS.B - 2 * c_lower - D_lower) / (N_lower - 1);
                    for (int i = 0; i < N_lower - 1; i++)
                        L.Add(new TReinfBar(
                            c_lower + i * S + D_lower / 2,
                            c_lower + D_lower / 2,
                            D_lower));
                    L.Add(new TReinfBar(
                        CS.B - c_lower - D_lower / 2, c_lower + D_lower / 2, D_lower));
                    break;
            }
            switch (N_left)
            {
                case 0:
                    break;
                case 1:
                    L.Add(new TReinfBar(c_left + D_left / 2, CS.H / 2, D_left));
                    break;
                default:
                    // Side bars divide the clear height into N+1 gaps, measured from c_lower.
                    // Example: CS.H = 0.5, both covers 0.03, D_left = 0.012, N_left = 2 gives S ≈
                    // 0.1467 and centres at about 0.1827 and 0.3293. A single side bar instead
                    // goes to CS.H / 2 exactly.
                    S = (CS.H - c_upper - c_lower) / (N_left + 1);
                    for (int i = 0; i < N_left; i++)
                        L.Add(new TReinfBar(
                            c_left + D_left / 2,
                            c_lower + (i + 1) * S + D_left / 2,
                            D_left));
                    break;
            }
            switch (N_right)
            {
                case 0:
                    break;
                case 1:
                    L.Add(new TReinfBar(CS.B - c_right - D_right / 2, CS.H / 2, D_right));
                    break;
                default:
                    S = (CS.H - c_upper - c_lower) / (N_right + 1);
                    for (int i = 0; i < N_right; i++)
                        L.Add(new TReinfBar(
                            CS.B - c_right - D_right / 2,
                            c_lower + (i + 1) * S + D_right / 2,
                            D_right));
                    break;
            }
            Bars = L.ToArray();
        }

        /// <summary>
        /// Adds the stirrup diameter to the covers, so bars sit inside the stirrup. Only the bottom
        /// and top covers are used, and a face with different covers becomes a trapezoid that the
        /// side bars follow.
        /// </summary>
        protected virtual void Update_V1()
        {
            List<TReinfBar> L = new List<TReinfBar>();
            double S1, S2;
            // lx and ux are the centre offsets of the lower and upper bars, and each is used for
            // both the x and y direction. The first and last bars of a layer land at exactly lx
            // and CS.B − lx (or ux and CS.B − ux).
            double lx = c_lower + StirrupSet.D + D_lower / 2, 
                ux = c_upper + StirrupSet.D + D_upper / 2;
            switch (N_lower)
            {
                case 0:
                    break;
                case 1:
                    L.Add(new TReinfBar(CS.B / 2, lx, D_lower));
                    break;
                default:
                    S1 = (CS.B - 2 * lx) / (N_lower - 1);
                    for (int i = 0; i < N_lower; i++)
                        L.Add(new TReinfBar(lx + i * S1, lx, D_lower));
                    break;
            }
            switch (N_upper)
            {
                case 0:
                    break;
                case 1:
                    L.Add(new TReinfBar(CS.B / 2, CS.H - ux, D_upper));
                    break;
                default:
                    S1 = (CS.B - 2 * ux) / (N_upper - 1);
                    for (int i = 0; i < N_upper; i++)
                        L.Add(new TReinfBar(ux + i * S1, CS.H - ux, D_upper));
                    break;
            }
            if (N_left > 0)
            {
                // S1 moves each side bar horizontally in proportion to its height, so the bars
                // track the slanted side that UpdateStirrupsShape_V1 draws between (lx, lx) and
                // (ux, CS.H − ux). With equal covers S1 is zero and all left bars share one x.
                S1 = (c_upper - c_lower) / (N_left + 1);
                // Example: CS.H = 0.5, ux = 0.068, lx = 0.048, N_left = 1 gives S2 = 0.384 / 2 =
                // 0.192, so the bar centre is at y = 0.24.
                S2 = (CS.H - ux - lx) / (N_left + 1);
                for (int i = 0; i < N_left; i++)
                    L.Add(new TReinfBar(
                        (i + 1) * S1 + c_lower + StirrupSet.D + D_left / 2,
                        lx + (i + 1) * S2, D_left));
            }
            if (N_right > 0)
            {
                S1 = (c_upper - c_lower) / (N_right + 1);
                S2 = (CS.H - ux - lx) / (N_right + 1);
                for (int i = 0; i < N_right; i++)
                    L.Add(new TReinfBar(
                        CS.B - (i + 1) * S1 - c_lower - StirrupSet.D - D_right / 2,
                        lx + (i + 1) * S2, D_right));
            }
            Bars = L.ToArray();
        }

        /// <summary>
        /// Uses each face's own cover plus the stirrup diameter. ty, ly, lx and rx are the inner
        /// faces of the stirrup at the bottom, top, left and right, and the d/u/c/t values are half
        /// bar diameters added to reach bar centres.
        /// </summary>
        protected virtual void Update_V2()
        {
            List<TReinfBar> L = new List<TReinfBar>();
            double S1, S2;
            double ty = c_lower + StirrupSet.D, 
                dy = D_lower / 2,
                ly = c_upper + StirrupSet.D, 
                uy = D_upper / 2, 
                lx = c_left + StirrupSet.D, 
                cx = D_left / 2,
                rx = c_right + StirrupSet.D,
                tx = D_right / 2;
            switch (N_lower)
            {
                case 0:
                    break;
                case 1:
                    L.Add(new TReinfBar(CS.B / 2, ty + dy, D_lower));
                    break;
                default:
                    // The first bar centre is lx + D_lower/2 and the last falls at CS.B − rx −
                    // D_lower/2, so both end bars touch the stirrup's inner faces. Example: CS.B =
                    // 0.3, lx = rx = 0.038, D_lower = 0.02, N_lower = 4 gives S1 = 0.204 / 3 =
                    // 0.068.
                    S1 = (CS.B - lx - rx - D_lower) / (N_lower - 1);
                    for (int i = 0; i < N_lower; i++)
                        L.Add(new TReinfBar(lx + dy + i * S1, ty + dy, D_lower));
                    break;
            }
            switch (N_upper)
            {
                case 0:
                    break;
                case 1:
                    L.Add(new TReinfBar(CS.B / 2, CS.H - ly - uy, D_upper));
                    break;
                default:
                    S1 = (CS.B - lx - rx - D_upper) / (N_upper - 1);
                    for (int i = 0; i < N_upper; i++)
                        L.Add(new TReinfBar(lx + uy + i * S1, CS.H - ly - uy, D_upper));
                    break;
            }
            if (N_left > 0)
            {
                // Spaces side bars evenly between the lower bar centre line (ty + dy) and the
                // upper one (CS.H − ly − uy). Example: CS.H = 0.5, ty = ly = 0.038, dy = uy =
                // 0.01, N_left = 2 gives S2 ≈ 0.1347 and y ≈ 0.1827 and 0.3173. The side counts
                // apply even when a top or bottom layer is empty.
                S2 = (CS.H - ly - ty - dy - uy) / (N_left + 1);
                for (int i = 0; i < N_left; i++)
                    L.Add(new TReinfBar(
                        lx + cx,
                        ty + dy + (i + 1) * S2, D_left));
            }
            if (N_right > 0)
            {
                S2 = (CS.H - ly - ty - dy - uy) / (N_right + 1);
                for (int i = 0; i < N_right; i++)
                    L.Add(new TReinfBar(
                        CS.B - rx - tx,
                        ty + dy + (i + 1) * S2, D_right));
            }
            Bars = L.ToArray();
        }

        /// <summary>
        /// Uses the smaller of the top and bottom covers for the stirrup's side offsets. Points are
        /// stirrup centre lines at C − StirrupSet.D/2, so the stirrup's inner face lies on the
        /// cover line. Any StirrupTemplate other than 0 or 1 leaves Shapes empty and Ns unchanged.
        /// </summary>
        private void UpdateStirrupsShape_V0()
        {
            double C = Math.Min(c_upper, c_lower);
            StirrupSet.Shapes.Clear();
            switch (StirrupTemplate)
            {
                // 2 ветви
                case 0:
                    // Each polygon repeats its first point at the end to close the loop.
                    StirrupSet.Shapes.Add(new PointD[]{ 
                        new PointD(C - StirrupSet.D / 2, C - StirrupSet.D / 2), 
                        new PointD(CS.B - C + StirrupSet.D / 2, C - StirrupSet.D / 2), 
                        new PointD(CS.B - C + StirrupSet.D / 2, CS.H - C + StirrupSet.D / 2),
                        new PointD(C - StirrupSet.D / 2, CS.H - C + StirrupSet.D / 2),
                        new PointD(C - StirrupSet.D / 2, C - StirrupSet.D / 2)});
                    StirrupSet.Ns = 2;
                    break;
                // 4 ветви
                case 1:
                    double ST;
                    // S is only read when N ≥ 4. For N of 0 or 1 the division gives a negative or
                    // infinite double, but the N ≤ 3 branch ignores it.
                    int N = Math.Max(N_lower, N_upper);
                    double S = (CS.B - 2 * C) / (N - 1);
                    // Три стержня в верхней или нижней грани - середина
                    if (N <= 3)
                        ST = (CS.B - 2 * C) / 3;
                    // От четырех до шести - первый внутренний стержень
                    else if (N <= 6)
                        ST = C + S;
                    // От семи до девяти - второй внутренний
                    else if (N <= 9)
                        ST = C + 2 * S;
                    // Остальные - третий внутренний
                    else
                        ST = C + 3 * S;
                    // The left loop spans from C to CS.B − ST and the right loop from ST to CS.B −
                    // C, so they overlap in the middle. Example: CS.B = 0.3, C = 0.03, N = 5 gives
                    // S = 0.06 and ST = 0.09. Vertically both use the real c_lower and c_upper
                    // rather than C.
                    StirrupSet.Shapes.Add(new PointD[]{
                        new PointD(C - StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(CS.B - ST + StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(CS.B - ST + StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(C - StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(C - StirrupSet.D / 2, c_lower - StirrupSet.D / 2)});
                    StirrupSet.Shapes.Add(new PointD[]{
                        new PointD(ST - StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(CS.B - C + StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(CS.B - C + StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(ST - StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(ST - StirrupSet.D / 2, c_lower - StirrupSet.D / 2)});
                    StirrupSet.Ns = 4;
                    break;
            }
        }

        /// <summary>
        /// Uses the same lx and ux logic as Update_V1, with half the stirrup diameter instead of
        /// the full diameter, so the stirrup centre line passes half a stirrup diameter outside the
        /// bars' outer faces.
        /// </summary>
        private void UpdateStirrupsShape_V1()
        {
            double lx = c_lower + StirrupSet.D / 2, ux = c_upper + StirrupSet.D / 2;
            StirrupSet.Shapes.Clear();
            switch (StirrupTemplate)
            {
                // 2 ветви
                case 0:
                    // Bottom corners use lx and top corners use ux, so unequal top and bottom
                    // covers give a trapezoid.
                    StirrupSet.Shapes.Add(new PointD[]{
                        new PointD(lx, lx), new PointD(CS.B - lx, lx), new PointD(CS.B - ux, CS.H - ux),
                        new PointD(ux, CS.H - ux), new PointD(lx, lx) });
                    StirrupSet.Ns = 2;
                    break;
                // 4 ветви
                case 1:
                    double ST, X1, D;
                    int N;
                    // The layer with more bars drives the inner legs, and a tie goes to the lower
                    // layer. X1 is that layer's first bar centre, matching Update_V1.
                    if (N_lower >= N_upper)
                    {
                        N = N_lower;
                        X1 = c_lower + StirrupSet.D + D_lower / 2;
                        D = D_lower;
                    }
                    else
                    {
                        N = N_upper;
                        X1 = c_upper + StirrupSet.D + D_upper / 2;
                        D = D_upper;
                    }
                    // Example: CS.B = 0.3, X1 = 0.048, D = 0.02, StirrupSet.D = 0.008, N = 4 gives
                    // S = 0.068 and ST = 0.048 + 0.068 − 0.01 − 0.004 = 0.102.
                    double S = (CS.B - 2 * X1) / (N - 1);
                    // Три стержня в верхней или нижней грани - середина
                    if (N <= 3)
                        ST = X1 + (CS.B - 2 * X1) / 3;
                    // От четырех до шести - первый внутренний стержень
                    else if (N <= 6)
                        ST = X1 + S - D / 2 - StirrupSet.D / 2;
                    // От семи до девяти - второй внутренний
                    else if (N <= 9)
                        ST = X1 + 2 * S - D / 2 - StirrupSet.D / 2;
                    // Остальные - третий внутренний
                    else
                        ST = X1 + 3 * S;
                    // Mirrored pair: the left loop's inner leg is at CS.B − ST, and the right
                    // loop's inner leg is at ST.
                    StirrupSet.Shapes.Add(new PointD[]{
                        new PointD(lx, lx),                       
                        new PointD(CS.B - ST, lx), 
                        new PointD(CS.B - ST, CS.H - ux), 
                        new PointD(ux, CS.H - ux), 
                        new PointD(lx, lx)});
                    StirrupSet.Shapes.Add(new PointD[]{
                        new PointD(ST, lx),
                        new PointD(CS.B - lx, lx),
                        new PointD(CS.B - ux, CS.H - ux),
                        new PointD(ST, CS.H - ux),
                        new PointD(ST, lx)});
                    StirrupSet.Ns = 4;
                    break;
            }
        }

        /// <summary>
        /// Stirrup centre lines sit half a stirrup diameter beyond each face's cover, matching the
        /// inner faces used by Update_V2.
        /// </summary>
        private void UpdateStirrupsShape_V2()
        {
            double ty = c_lower + StirrupSet.D / 2, 
                ly = c_upper + StirrupSet.D / 2, 
                lx = c_left + StirrupSet.D / 2, 
                rx = c_right + StirrupSet.D / 2;
            StirrupSet.Shapes.Clear();
            switch (StirrupTemplate)
            {
                // 2 ветви
                case 0:
                    StirrupSet.Shapes.Add(new PointD[]{
                        new PointD(lx, ty), new PointD(CS.B - rx, ty),
                        new PointD(CS.B - rx, CS.H - ly), new PointD(lx, CS.H - ly),
                        new PointD(lx, ty) });
                    StirrupSet.Ns = 2;
                    break;
                // 4 ветви
                case 1:
                    // Inner leg ends are computed separately for the top and bottom layers from
                    // their own count, diameter and the width between side covers. The
                    // 1.5·StirrupSet.D term combines the full stirrup thickness at the edge with
                    // half the inner leg's thickness, and the bar diameter steps past the corner
                    // bar before adding the GetStirrupCorner result.
                    double ST = GetStirrupCorner(N_upper, CS.B - c_left - c_right, D_upper), 
                        T1 = c_left + 1.5 * StirrupSet.D + D_upper + ST,
                        T2 = CS.B - c_right - 1.5 * StirrupSet.D - D_upper - ST;
                    double SB = GetStirrupCorner(N_lower, CS.B - c_left - c_right, D_lower),
                        B1 = c_left + 1.5 * StirrupSet.D + D_lower + SB,
                        B2 = CS.B - c_right - 1.5 * StirrupSet.D - D_lower - SB;
                    // The inner leg runs from (B1, ty) to (T1, CS.H − ly), so it slants when the
                    // top and bottom layers give different offsets. The right loop mirrors this
                    // with B2 and T2.
                    StirrupSet.Shapes.Add(new PointD[]{
                        new PointD(lx, ty),
                        new PointD(B1, ty),
                        new PointD(T1, CS.H - ly),
                        new PointD(lx, CS.H - ly),
                        new PointD(lx, ty)});
                    StirrupSet.Shapes.Add(new PointD[]{
                        new PointD(B2, ty),
                        new PointD(CS.B - rx, ty),
                        new PointD(CS.B - rx, CS.H - ly),
                        new PointD(T2, CS.H - ly),
                        new PointD(B2, ty)});
                    StirrupSet.Ns = 4;
                    break;
            }
        }

        /// <summary>
        /// Stirrups are read first because the cover values derived below subtract the newly read
        /// StirrupSet.D. If a later bar check fails, the stirrup settings are still applied, but no
        /// bar property changes. N_left and N_right are never changed here.
        /// </summary>
        internal override bool TryUpdateFromIO(TReinfBar[] Bars, TCrossSectionStirrupSet Stirrups)
        {
            // Read stirrups
            if (!TryUpdateStirrupsFromIO(Stirrups)) return false;
            // Нет стержней вообще
            if (Bars.Length == 0)
            {
                // An empty bar list clears only the top and bottom layers and still succeeds.
                N_lower = N_upper = 0;
                return true;
            }
            // Проверяем выход за пределы сечения (даже слабый)
            if (Bars.Where(B => B.X < -CS.B / 2 || B.X > CS.B / 2 || B.Y < 0 || B.Y > CS.H).Count() > 0)
                return false;
            // Есть ли вообще нижняя арматура
            TReinfBar[] LowBars = Bars.Where(B => B.Y < CS.H / 2).ToArray();
            // Bars below mid-height form the lower layer, and those at or above it form the upper
            // layer. The bounds check above accepts X only within ±CS.B/2, and the averages below
            // must equal zero, so each layer is expected to be symmetric about X = 0.
            if (LowBars.Length > 0)
            {
                // Проверяем диаметры - все должны быть равными
                if (LowBars.Select(B => B.D).Distinct().Count() > 1) return false;
                // Проверяем симметричность -> Average x = 0!
                if (LowBars.Average(B => B.X).Compare(0) != 0) return false;
                // Проверяем, что все стержни на одном уровне
                if (LowBars.GroupBy(B => B.Y).Select(G => new { Y = G.Key, BARS = G.ToArray() }).OrderBy(L => L.Y).ToArray().Length > 1)
                    return false;
            }
            // The upper layer passes the same three tests as the lower one: a single diameter, a
            // zero mean X, and a single Y level. The group count alone decides the level test.
            TReinfBar[] UpBars = Bars.Where(B => B.Y >= CS.H / 2).ToArray();
            if (UpBars.Length > 0)
            {
                if (UpBars.Select(B => B.D).Distinct().Count() > 1) return false;
                if (UpBars.Average(B => B.X).Compare(0) != 0) return false;
                    if (UpBars.GroupBy(B => B.Y).Select(G => new { Y = G.Key, BARS = G.ToArray() }).OrderBy(L => L.Y).ToArray().Length > 1)
                    return false;
            }
            // Only the count, diameter and cover are kept; individual X positions are not stored,
            // so the next bar placement may space the bars differently.
            if (LowBars.Length > 0)
            {
                N_lower = LowBars.Count();
                D_lower = LowBars[0].D;
                // This inverts the lower bar height used by Update_V1 and Update_V2 (cover +
                // stirrup + D/2). Example: Y = 0.048, D = 0.02, StirrupSet.D = 0.008 gives c_lower
                // = 0.03.
                c_lower = LowBars[0].Y - LowBars[0].D / 2 - StirrupSet.D;
            }
            else
                N_lower = 0;
            if (UpBars.Length > 0)
            {
                N_upper = UpBars.Length;
                D_upper = UpBars[0].D;
                // Mirror of the lower formula measured from the top face. Example: CS.H = 0.5, Y =
                // 0.452, D = 0.02, StirrupSet.D = 0.008 gives c_upper = 0.03.
                c_upper = CS.H - UpBars[0].Y - UpBars[0].D / 2 - StirrupSet.D;  
            }
            else
                N_upper = 0;
            return true;
        }

        /// <summary>
        /// Maps leg count to template: 2 gives the single loop (0) and 4 gives the loop pair (1).
        /// Any other count returns false before anything on StirrupSet or StirrupTemplate changes.
        /// </summary>
        protected bool TryUpdateStirrupsFromIO(TCrossSectionStirrupSet Stirrups)
        {
            switch (Stirrups.Ns)
            {
                case 2:
                    StirrupTemplate = 0;
                    break;
                case 4:
                    StirrupTemplate = 1;
                    break;
                default:
                    return false;
            }
            // Copies Ss, D and α only after the template is accepted, so a rejected set leaves the
            // current stirrups as they were.
            StirrupSet.Ss = Stirrups.Ss;
            StirrupSet.D = Stirrups.D;
            StirrupSet.α = Stirrups.α;
            return true;
        }
    }
}
