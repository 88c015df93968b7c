/*
 * Lays out longitudinal bars and stirrups for a rectangular section of CS, with bar groups at the
 * four corners, along the left and right faces, and along the top and bottom faces. Update
 * rebuilds Bars and StirrupSet.Shapes from the CSProperty values, the stirrup diameter and
 * StirrupTemplate. Version 0 places the bars from the cover line, and any other version also moves
 * them in by the stirrup diameter. The corner counts N1 and N2 are reused to keep the face bars
 * clear of the corner groups. TryUpdateFromIO takes stirrup data and accepts only an empty bar
 * list.
 */
using System;
using System.Collections.Generic;
using Equations4;
using Equations4.DynamicGraphics;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ControlsLibrary
{
    public class TCS_Rectangle_Reinf4 : TCrossSectionReinforcement
    {
        /// <summary>
        /// All positions are measured from the corner at (0, 0) toward CS.B in X and CS.H in Y, so
        /// CS must be set before Update is called.
        /// </summary>
        protected TCS_Rectangle CS;

        #region Cross-section general properties
        /// <summary>
        /// Cover, CoverMin and CoverMax all map onto C_c, so this layout has a single cover value.
        /// </summary>
        internal override double Cover { set => C_c = value; }
        internal override double CoverMin { get => C_c; }
        internal override double CoverMax { get => C_c; }
        #endregion

        #region CS_PropertySet

        [MyCategory("Cover")]
        [MyDescription("Cover")]
        [CSProperty(0, 999999, true)]
        public double C_c { get; set; }

        [MyCategory("CornerReinf")]
        [MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)]
        public double C_D { get; set; }
        [MyCategory("CornerReinf")]
        [MyDescription("NumberBarsCorner")]
        [CSProperty(0, 999999, false)]
        public int C_N { get; set; }

        [MyCategory("TopBottomReinf")]
        [MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)]
        public double TB_D { get; set; }
        [MyCategory("TopBottomReinf")]
        [MyDescription("NumberBarsTopBottom")]
        [CSProperty(0, 999999, false)]
        public int TB_N { get; set; }

        [MyCategory("LeftRightReinf")]
        [MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)]
        public double LR_D { get; set; }
        [MyCategory("LeftRightReinf")]
        [MyDescription("NumberBarsSides")]
        [CSProperty(0, 999999, false)]
        public int LR_N { get; set; }

        #endregion

        //================================================================================
        #region Constructors
        public TCS_Rectangle_Reinf4(TCS_Rectangle _CS)
        {
            Icon = ControlsLibrary.Properties.Resources.Rectangle_3_64x64;
            StirrupSet.Icons=new Image[] { ControlsLibrary.Properties.Resources.Rectangle_Stirrups_1_64x64,
                                           ControlsLibrary.Properties.Resources.Rectangle_Stirrups_2_64x64};
            CS = _CS;

            // Defaults: cover 0.03, corner bars 0.02 with C_N = 3 per corner, one top/bottom bar
            // and two left/right bars of 0.012.
            C_c = 0.03;
            C_D = 0.02;
            C_N = 3;
            TB_D = 0.012;
            TB_N = 1;
            LR_D = 0.012;
            LR_N = 2;
        }
        #endregion
        //--------------------------------------------------------------------------------
        #region public Methods
        internal override void Update()
        {
            // Only Version 0 uses the layout that ignores stirrup diameter; every other value,
            // including the default of 2, takes the V1 path.
            if (Version==0)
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

        #endregion
        //--------------------------------------------------------------------------------
        #region Private Methods
        private void Update_V0()
        {
            List<TReinfBar> refBars = new List<TReinfBar>();

            //-- Corner reinforcement ------------------------------
            int N1 = 0;
            int N2 = 0;

            // Each corner group is split into N1 bars along the horizontal face, with the corner
            // bar at i = 0, and N2 bars down the vertical face. For C_N = 3, N1 = 3 / 2 + 1 = 2
            // and N2 = 1, giving 3 bars per corner and 12 in all.
            if (C_N > 0)
            {
                N1 = C_N / 2 + 1;
                N2 = C_N - N1;

                // top-left corner
                for (int i = 0; i < N1; i++)
                    refBars.Add(new TReinfBar(C_c + C_D / 2 + 2 * i * C_D, C_c + C_D / 2, C_D));
                for (int i = 1; i <= N2; i++)
                    refBars.Add(new TReinfBar(C_c + C_D / 2, C_c + C_D / 2 + 2 * i * C_D, C_D));

                // top-right corner
                for (int i = 0; i < N1; i++)
                    refBars.Add(new TReinfBar(CS.B - C_D / 2 - C_c - 2 * i * C_D, C_c + C_D / 2, C_D));
                for (int i = 1; i <= N2; i++)
                    refBars.Add(new TReinfBar(CS.B - C_D / 2 - C_c, C_c + C_D / 2 + 2 * i * C_D, C_D));

                // bottom-right corner
                for (int i = 0; i < N1; i++)
                    refBars.Add(new TReinfBar(CS.B - C_D / 2 - C_c - 2 * i * C_D, CS.H - C_D / 2 - C_c, C_D));
                for (int i = 1; i <= N2; i++)
                    refBars.Add(new TReinfBar(CS.B - C_D / 2 - C_c, CS.H - C_D / 2 - C_c - 2 * i * C_D, C_D));

                // bottom-left corner
                for (int i = 0; i < N1; i++)
                    refBars.Add(new TReinfBar(C_c + C_D / 2 + 2 * i * C_D, CS.H - C_D / 2 - C_c, C_D));
                for (int i = 1; i <= N2; i++)
                    refBars.Add(new TReinfBar(C_c + C_D / 2, CS.H - C_D / 2 - C_c - 2 * i * C_D, C_D));
            }

            // The corner bar counted in N1 sits on both faces, so after this N1 counts only the
            // extra bars along the horizontal face; this is the offset used for the top/bottom
            // spacing below.
            N1 = Math.Max(0, N1 - 1); // remove a double-counted column

            // Left-Right reinforcement
            switch (LR_N)
            {
                case 0: break;
                case 1:
                    //only one bar => at mid-height
                    refBars.Add(new TReinfBar(C_c + LR_D / 2, CS.H / 2, LR_D));
                    refBars.Add(new TReinfBar(CS.B - C_c - LR_D / 2, CS.H / 2, LR_D));
                    break;
                default:
                    // The left and right bars share the height left between the N2 corner bars,
                    // split into LR_N + 1 gaps. For CS.H = 0.5, C_c = 0.03, C_D = 0.02, N2 = 1 and
                    // LR_N = 2: dy = (0.5 - 0.06 - 0.08) / 3 = 0.12, so the bars are at y = 0.07 +
                    // 0.12 = 0.19 and 0.31.
                    double dy = (CS.H - 2 * C_c - 4 * C_D * N2) / (LR_N + 1);
                    for (int i = 1; i <= LR_N; i++)
                    {
                        refBars.Add(new TReinfBar(C_c + LR_D / 2, C_c + 2 * C_D * N2 + i * dy, LR_D));
                        refBars.Add(new TReinfBar(CS.B - C_c - LR_D / 2, C_c + 2 * C_D * N2 + i * dy, LR_D));
                    }
                    break;
            }

            //Top-Bottom reinforcement
            switch (TB_N)
            {
                case 0: break;
                case 1:
                    //only one bar => at mid-width
                    refBars.Add(new TReinfBar(CS.B / 2, C_c + TB_D / 2, TB_D));
                    refBars.Add(new TReinfBar(CS.B / 2, CS.H - C_c - TB_D / 2, TB_D));
                    break;
                default:
                    // Same scheme across the width, using the reduced N1 so the gaps start after
                    // the last extra bar of the corner group.
                    double dx = (CS.B - 2 * C_c - 4 * C_D * N1) / (TB_N + 1);
                    for (int i = 1; i <= TB_N; i++)
                    {
                        refBars.Add(new TReinfBar(C_c + 2 * C_D * N1 + i * dx, C_c + TB_D / 2, TB_D));
                        refBars.Add(new TReinfBar(C_c + 2 * C_D * N1 + i * dx, CS.H - C_c - TB_D / 2, TB_D));
                    }
                    break;
            }

            Bars = refBars.ToArray();
        }
        private void Update_V1()
        {
            List<TReinfBar> refBars = new List<TReinfBar>();

            //-- Corner reinforcement ------------------------------
            int N1 = 0;
            int N2 = 0;
            // In V1 the first bar centre is pushed in by the stirrup diameter as well. With
            // defaults: x = 0.03 + 0.008 + 0.01 = 0.048, and y uses the same inset from the top
            // and bottom faces.
            double x = C_c + StirrupSet.D + C_D / 2d;
            double y = x;

            if (C_N > 0)
            {
                N1 = C_N / 2 + 1;
                N2 = C_N - N1;

                // top-left corner
                for (int i = 0; i < N1; i++)
                    refBars.Add(new TReinfBar(x + 2 * i * C_D, y, C_D));
                for (int i = 1; i <= N2; i++)
                    refBars.Add(new TReinfBar(x, y + 2 * i * C_D, C_D));

                // top-right corner
                for (int i = 0; i < N1; i++)
                    refBars.Add(new TReinfBar(CS.B - x - 2 * i * C_D, y, C_D));
                for (int i = 1; i <= N2; i++)
                    refBars.Add(new TReinfBar(CS.B - x, y + 2 * i * C_D, C_D));

                // bottom-right corner
                for (int i = 0; i < N1; i++)
                    refBars.Add(new TReinfBar(CS.B - x - 2 * i * C_D, CS.H - y, C_D));
                for (int i = 1; i <= N2; i++)
                    refBars.Add(new TReinfBar(CS.B - x, CS.H - y - 2 * i * C_D, C_D));

                // bottom-left corner
                for (int i = 0; i < N1; i++)
                    refBars.Add(new TReinfBar(x + 2 * i * C_D, CS.H - y, C_D));
                for (int i = 1; i <= N2; i++)
                    refBars.Add(new TReinfBar(x, CS.H - y - 2 * i * C_D, C_D));
            }
            N1 = Math.Max(0, N1 - 1); // remove a double-counted column

            // Left-Right reinforcement
            switch (LR_N)
            {
                case 0: break;
                case 1:
                    //only one bar => at mid-height
                    refBars.Add(new TReinfBar(C_c + StirrupSet.D + LR_D / 2, CS.H / 2, LR_D));
                    refBars.Add(new TReinfBar(CS.B - C_c - StirrupSet.D - LR_D / 2, CS.H / 2, LR_D));
                    break;
                default:
                    // Unlike V0, the free height is measured between the two corner-bar centre
                    // lines (2 * y) rather than the two cover lines.
                    double dy = (CS.H - 2 * y - 4 * C_D * N2) / (LR_N + 1);
                    for (int i = 1; i <= LR_N; i++)
                    {
                        refBars.Add(new TReinfBar(C_c + StirrupSet.D + LR_D / 2, y + 2 * C_D * N2 + i * dy, LR_D));
                        refBars.Add(new TReinfBar(CS.B - C_c - StirrupSet.D - LR_D / 2, y + 2 * C_D * N2 + i * dy, LR_D));
                    }
                    break;
            }

            //Top-Bottom reinforcement
            switch (TB_N)
            {
                case 0: break;
                case 1:
                    //only one bar => at mid-width
                    refBars.Add(new TReinfBar(CS.B / 2, C_c + StirrupSet.D + TB_D / 2, TB_D));
                    refBars.Add(new TReinfBar(CS.B / 2, CS.H - C_c - StirrupSet.D - TB_D / 2, TB_D));
                    break;
                default:
                    // y equals x here, so using y for the horizontal spacing gives the same inset
                    // as the vertical case.
                    double dx = (CS.B - 2 * y - 4 * C_D * N1) / (TB_N + 1);
                    for (int i = 1; i <= TB_N; i++)
                    {
                        refBars.Add(new TReinfBar(y + 2 * C_D * N1 + i * dx, C_c + StirrupSet.D + TB_D / 2, TB_D));
                        refBars.Add(new TReinfBar(y + 2 * C_D * N1 + i * dx, CS.H - C_c - StirrupSet.D - TB_D / 2, TB_D));
                    }
                    break;
            }

            Bars = refBars.ToArray();

        }
        //-----------------------
        private void UpdateStirrupsShape_V0()
        {
            // Shapes is rebuilt from scratch; a StirrupTemplate other than 0 or 1 leaves it empty
            // and leaves Ns unchanged.
            StirrupSet.Shapes.Clear();
            switch (StirrupTemplate)
            {
                case 0:
                    // Closed rectangle, with its first point repeated at the end, whose centre
                    // line lies D / 2 outside the cover line.
                    StirrupSet.Shapes.Add(new PointD[] { new PointD(C_c - StirrupSet.D / 2, C_c - StirrupSet.D / 2),
                                                  new PointD(CS.B - C_c + StirrupSet.D / 2, C_c - StirrupSet.D / 2),
                                                  new PointD(CS.B - C_c + StirrupSet.D / 2,CS.H - C_c + StirrupSet.D / 2),
                                                  new PointD(C_c-StirrupSet.D/2,CS.H-C_c+StirrupSet.D/2),
                                                  new PointD(C_c-StirrupSet.D/2,C_c-StirrupSet.D/2)});
                    StirrupSet.Ns = 2;
                    break;
                case 1:
                    // Template 1 uses two overlapping closed loops. The first stops, and the
                    // second starts, C_c + 2 * C_D in from the faces at CS.B and 0, so each loop
                    // spans one side plus one corner bar pitch of the other side.
                    double C = C_c + 2 * C_D;
                    StirrupSet.Shapes.Add(new PointD[] { new PointD(C_c - StirrupSet.D / 2, C_c - StirrupSet.D / 2),
                                                  new PointD(CS.B - C + StirrupSet.D / 2, C_c - StirrupSet.D / 2),
                                                  new PointD(CS.B - C + StirrupSet.D / 2,CS.H - C_c + StirrupSet.D / 2),
                                                  new PointD(C_c-StirrupSet.D/2,CS.H-C_c+StirrupSet.D/2),
                                                  new PointD(C_c-StirrupSet.D/2,C_c-StirrupSet.D/2)});
                    StirrupSet.Shapes.Add(new PointD[] { new PointD(C - StirrupSet.D / 2, C_c - StirrupSet.D / 2),
                                                  new PointD(CS.B - C_c + StirrupSet.D / 2, C_c - StirrupSet.D / 2),
                                                  new PointD(CS.B - C_c + StirrupSet.D / 2,CS.H - C_c + StirrupSet.D / 2),
                                                  new PointD(C - StirrupSet.D/2,CS.H-C_c+StirrupSet.D/2),
                                                  new PointD(C - StirrupSet.D/2,C_c-StirrupSet.D/2)});
                    // Two loops give four vertical legs, so the number of cuts is set from the
                    // template rather than from the input.
                    StirrupSet.Ns = 4;
                    break;
            }
        }
        private void UpdateStirrupsShape_V1()
        {
            // In V1 the stirrup centre line sits D / 2 inside the cover line, so its outer face
            // lies on the cover. With defaults, C = 0.03 + 0.004 = 0.034.
            double C = C_c + StirrupSet.D / 2;
            StirrupSet.Shapes.Clear();
            switch (StirrupTemplate)
            {
                case 0:
                    StirrupSet.Shapes.Add(new PointD[] { new PointD(C, C),
                                                  new PointD(CS.B - C, C),
                                                  new PointD(CS.B - C, CS.H - C),
                                                  new PointD(C,CS.H-C),
                                                  new PointD(C,C)});
                    StirrupSet.Ns = 2;
                    break;
                case 1:
                    // The overlap of the two loops grows with the corner group: for C_N = 3, C_N /
                    // 2 = 1, so C1 = 0.034 + 2 * 1 * 0.02 = 0.074. Math.Max keeps at least one bar
                    // pitch when C_N is 0 or 1.
                    double C1 = C + 2 * Math.Max(1, C_N / 2) * C_D;
                    StirrupSet.Shapes.Add(new PointD[] { new PointD(C, C),
                                                  new PointD(CS.B - C1, C),
                                                  new PointD(CS.B - C1, CS.H - C),
                                                  new PointD(C, CS.H - C),
                                                  new PointD(C, C)});
                    StirrupSet.Shapes.Add(new PointD[] { new PointD(C1, C),
                                                  new PointD(CS.B - C, C),
                                                  new PointD(CS.B - C, CS.H - C),
                                                  new PointD(C1, CS.H - C),
                                                  new PointD(C1, C)});
                    StirrupSet.Ns = 4;
                    break;
            }
        }
        #endregion
        //--------------------------------------------------------------------------------
        internal override bool TryUpdateFromIO(TReinfBar[] Bars, TCrossSectionStirrupSet Stirrups)
        {
            // Stirrup data is copied before the bars are checked, so a call that returns false for
            // non-empty bars has already changed StirrupSet and StirrupTemplate.
            if (!TryUpdateStirrupsFromIO(Stirrups)) return false;

            // Only an empty bar list can be represented; it is mapped to zero bars in every group,
            // and any other list is refused.
            if (Bars.Length == 0)
            {
                C_N=TB_N=LR_N=0;    //no longitudinal rebars
                return true;
            }
            return false;
        }

        private bool TryUpdateStirrupsFromIO(TCrossSectionStirrupSet Stirrups)
        {
            // Ns is mapped to a template (2 to 0, 4 to 1); any other count is refused before
            // anything is changed. Ns itself is not copied, because the next shape update sets it
            // from the template.
            switch (Stirrups.Ns)
            {
                case 2: StirrupTemplate = 0; break;
                case 4: StirrupTemplate = 1; break;
                default: return false;
            }
            StirrupSet.Ss = Stirrups.Ss;
            StirrupSet.D=Stirrups.D;
            StirrupSet.α = Stirrups.α;
            return true;
        }
        //------------------------------------------------
    }
}
