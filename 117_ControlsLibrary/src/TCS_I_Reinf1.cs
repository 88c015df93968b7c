/*
 * Places longitudinal bars and stirrup outlines in a section whose geometry is read from the TCS_I
 * object CS, and turns an imported bar list back into the twelve row parameters. Four rows each
 * have a cover, a diameter and a count: UU near y = CS.H, LU just above y = CS.H - CS.H1, UL just
 * below y = CS.H2, and LL near y = 0. Update picks a layout by Version: V0 puts each bar centre at
 * cover + diameter/2 from an edge, and V1 also adds StirrupSet.D. Each layout runs its bar method
 * together with the matching stirrup-outline method. TryUpdateFromIO works the other way, solving
 * the V1 offset formula for the covers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Equations4;
using System.Linq;


namespace ControlsLibrary
{
    /// <summary>
    /// Армирование тавра
    /// </summary>
    public class TCS_I_Reinf1 : TCrossSectionReinforcement
    {
        /// <summary>
        /// Assigned once in the constructor; every coordinate below uses x from -CS.B/2 to CS.B/2
        /// and y from 0 to CS.H.
        /// </summary>
        protected TCS_I CS;

        internal override double Cover
        {
            // Write-only here: one assignment sets all four row covers to the same value and drops
            // any per-row differences.
            set { c_LU = c_LL = value; c_UL = c_UU = value; }
        }
        internal override double CoverMin => CF.Min(new double[] { c_UU, c_UL, c_LU, c_LL });
        internal override double CoverMax => CF.Max(new double[] { c_UU, c_UL, c_LU, c_LL });


        /// <summary>
        /// UU row: the full-width row whose bar centres sit below y = CS.H; N_UU is the total
        /// number of bars in the row.
        /// </summary>
        [MyCategory("I_UU")]
        [MyDescription("Cover")]
        [CSProperty(0, 999999, true)]
        public double c_UU { get; set; }
        [MyCategory("I_UU")]
        [MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)]
        public double D_UU { get; set; }
        [MyCategory("I_UU")]
        [MyDescription("Count")]
        [CSProperty(0, 999999, false)]
        public int N_UU { get; set; }

        /// <summary>
        /// LU row: placed above y = CS.H - CS.H1; each unit of N_LU adds a mirrored pair, so the
        /// row holds 2·N_LU bars.
        /// </summary>
        [MyCategory("I_LU")]
        [MyDescription("Cover")]
        [CSProperty(0, 999999, true)]
        public double c_LU { get; set; }
        [MyCategory("I_LU")]
        [MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)]
        public double D_LU { get; set; }
        [MyCategory("I_LU")]
        [MyDescription("Count")]
        [CSProperty(0, 999999, false)]
        public int N_LU { get; set; }

        /// <summary>
        /// UL row: placed below y = CS.H2 and mirrored like LU, so it holds 2·N_UL bars.
        /// </summary>
        [MyCategory("I_UL")]
        [MyDescription("Cover")]
        [CSProperty(0, 999999, true)]
        public double c_UL { get; set; }
        [MyCategory("I_UL")]
        [MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)]
        public double D_UL { get; set; }
        [MyCategory("I_UL")]
        [MyDescription("Count")]
        [CSProperty(0, 999999, false)]
        public int N_UL { get; set; }

        /// <summary>
        /// LL row: the full-width row near y = 0; like UU, N_LL is the total number of bars.
        /// </summary>
        [MyCategory("I_LL")]
        [MyDescription("Cover")]
        [CSProperty(0, 999999, true)]
        public double c_LL { get; set; }
        [MyCategory("I_LL")]
        [MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)]
        public double D_LL { get; set; }
        [MyCategory("I_LL")]
        [MyDescription("Count")]
        [CSProperty(0, 999999, false)]        
        public int N_LL { get; set; }

        /// <summary>
        /// Stores the section and sets defaults: two bars in each full row and one mirrored pair,
        /// two bars, in each of LU and UL, with all four covers equal.
        /// </summary>
        public TCS_I_Reinf1(TCS_I _CS)
        {
            Icon = Properties.Resources.I_Section_1_64x64;
            StirrupSet.Icons = new System.Drawing.Image[] { Properties.Resources.I_Section_Stirrups_1_64x64 };
            this.CS = _CS;
            c_UU = 30e-3;
            D_UU = 20e-3;
            N_UU = 2;
            c_LU = 30e-3;
            D_LU = 12e-3;
            N_LU = 1;
            c_UL = 30e-3;
            D_UL = 12e-3;
            N_UL = 1;
            c_LL = 30e-3;
            D_LL = 20e-3;
            N_LL = 2;
        }


        /// <summary>
        /// Rebuilds Bars and StirrupSet.Shapes. The bar and stirrup methods of one version always
        /// run together, so both layouts use the same offset rule.
        /// </summary>
        internal override void Update()
        {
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
        /// <summary>
        /// V0 layout: each bar centre is inset cover + diameter/2 from the edge it follows, with no
        /// allowance for StirrupSet.D. A new list replaces Bars at the end, so no earlier bar
        /// survives a rebuild.
        /// </summary>
        private void Update_V0()
        {
            List<TReinfBar> R = new List<TReinfBar>();

            // Верхний полный ряд обязательных арматурных стержней. Расположен вдоль верхней грани тавра
            {
                // Количество стержней
                double Step;
                // Counts 0, 1 and 4 are special cases; any other count spreads the bars evenly,
                // with the first and last centres at the same inset from each end of CS.B.
                switch (N_UU)
                {
                    case 1:
                        // Один, по центру
                        R.Add(new TReinfBar(0, CS.H - c_UU - D_UU / 2, D_UU));
                        break;
                    // Four bars: one inset from each end of CS.B and one inset from each of
                    // ±CS.Bw/2 toward the centre.
                    case 4:
                        // Четыре - один на уголок сечения
                        R.Add(new TReinfBar(-CS.B / 2 + c_UU + D_UU / 2, CS.H - c_UU - D_UU / 2, D_UU));
                        R.Add(new TReinfBar(-CS.Bw / 2 + c_UU + D_UU / 2, CS.H - c_UU - D_UU / 2, D_UU));
                        R.Add(new TReinfBar(CS.Bw / 2 - c_UU - D_UU / 2, CS.H - c_UU - D_UU / 2, D_UU));
                        R.Add(new TReinfBar(CS.B / 2 - c_UU - D_UU / 2, CS.H - c_UU - D_UU / 2, D_UU));
                        break;
                    case 0:
                        break;
                    default:
                        // Больше 1 и не 4 - жестко привязываем к краям, равномерно
                        Step = (CS.B - 2 * c_UU - D_UU) / (N_UU - 1);
                        for (int i = 0; i < N_UU; i++)
                        {
                            R.Add(new TReinfBar(-CS.B / 2 + c_UU + D_UU / 2 + i * Step, CS.H - c_UU - D_UU / 2, D_UU));
                        }
                        break;
                }
            }


            // Стержни вдоль нижней грани полки - нижний ряд
            switch (N_LU)
            {
                case 0:
                    // Нет рядов
                    break;
                case 1:
                    // один ряд с каждой стороны

                    R.Add(new TReinfBar(-CS.B / 2 + c_LU + D_LU / 2, CS.H - CS.H1 + c_LU + D_LU / 2, D_LU));
                    R.Add(new TReinfBar(CS.B / 2 - c_LU - D_LU / 2, CS.H - CS.H1 + c_LU + D_LU / 2, D_LU));
                    break;
                default:
                    // Больше 1 ряда - привязываем к краям, равномерно
                    {
                        // Span from the first to the last centre on one side, divided over N_LU -
                        // 1 gaps; the last centre lands at -CS.Bw/2 - D_LU/2. Example: CS.B = 0.4,
                        // CS.Bw = 0.2, c_LU = 0.03, D_LU = 0.012 and N_LU = 2 give Step = 0.058
                        // and x = -0.164, -0.106 on the left, mirrored on the right.
                        double Step = (CS.B - CS.Bw) / 2 - c_LU - D_LU;
                        Step /= (N_LU - 1);
                        for (int i = 0; i < N_LU; i++)
                        {
                            // Each pass adds a left bar and its mirror, so the right side counts
                            // inward from +CS.B/2.
                            R.Add(new TReinfBar(-CS.B / 2 + c_LU + D_LU / 2 + i * Step, CS.H - CS.H1 + c_LU + D_LU / 2, D_LU));
                            R.Add(new TReinfBar(CS.B / 2 - c_LU - D_LU / 2 - i * Step, CS.H - CS.H1 + c_LU + D_LU / 2, D_LU));
                        }
                        break;
                    }
            }


            // Стержни вдоль нижней грани полки - верхний ряд
            switch (N_UL)
            {
                case 0:
                    break;
                case 1:
                    // один ряд с каждой стороны

                    R.Add(new TReinfBar(-CS.B / 2 + c_LL + D_UL / 2, CS.H2 - c_UL - D_UL / 2, D_UL));
                    R.Add(new TReinfBar(CS.B / 2 - c_LL - D_UL / 2, CS.H2 - c_UL - D_UL / 2, D_UL));
                    break;
                default:
                    // Больше 1 ряда - привязываем к краям, равномерно
                    {
                        // Same pairing as the LU row, but set along y = CS.H2 - c_UL - D_UL/2.
                        double Step = (CS.B - CS.Bw) / 2 - c_LL - D_UL;
                        Step /= (N_UL - 1);
                        for (int i = 0; i < N_UL; i++)
                        {
                            R.Add(new TReinfBar(-CS.B / 2 + c_LL + D_UL / 2 + i * Step, CS.H2 - c_UL - D_UL / 2, D_UL));
                            R.Add(new TReinfBar(CS.B / 2 - c_LL - D_UL / 2 - i * Step, CS.H2 - c_UL - D_UL / 2, D_UL));
                        }
                        break;
                    }
            }


            // Стержни вдоль нижней грани полки. Нижний полный ряд
            switch (N_LL)
            {
                case 0:
                    // Если 0, то добавлять не нужно 
                    break;
                case 1:
                    // Один - по центру
                    R.Add(new TReinfBar(0, c_LL + D_LL / 2, D_LL));
                    break;
                case 4:
                    // Равномерно по 4 уголкам
                    R.Add(new TReinfBar(-CS.B / 2 + c_LL + D_LL / 2, c_LL + D_LL / 2, D_LL));
                    R.Add(new TReinfBar(-CS.Bw / 2 + c_LL + D_LL / 2, c_LL + D_LL / 2, D_LL));
                    R.Add(new TReinfBar(CS.Bw / 2 - c_LL - D_LL / 2, c_LL + D_LL / 2, D_LL));
                    R.Add(new TReinfBar(CS.B / 2 - c_LL - D_LL / 2, c_LL + D_LL / 2, D_LL));
                    break;
                default:
                    // Равномерно привязывать к краям
                    double Step = (CS.B - 2 * c_LL - D_LL) / (N_LL - 1);
                    for (int i = 0; i < N_LL; i++)
                    {
                        R.Add(new TReinfBar(-CS.B / 2 + c_LL + D_LL / 2 + i * Step, c_LL + D_LL / 2, D_LL));
                    }
                    break;
            }


            Bars = R.ToArray();
        }
        /// <summary>
        /// V1 layout: each row's inset is cover + StirrupSet.D + bar diameter/2, so the cover does
        /// not include StirrupSet.D. StirrupSet.D must hold its final value before this runs.
        /// </summary>
        private void Update_V1()
        {
            // Example: c_UU = 0.03, StirrupSet.D = 0.008 and D_UU = 0.02 give bUU = 0.048; the
            // same inset is used across and down.
            double bUU = c_UU + StirrupSet.D + D_UU / 2;
            double bUL = c_UL + StirrupSet.D + D_UL / 2;
            double bLU = c_LU + StirrupSet.D + D_LU / 2;
            double bLL = c_LL + StirrupSet.D + D_LL / 2;

            List<TReinfBar> R = new List<TReinfBar>();

            // Верхний полный ряд обязательных арматурных стержней. Расположен вдоль верхней грани тавра
            {
                // Количество стержней
                double Step;
                switch (N_UU)
                {
                    case 1:
                        // Один, по центру
                        R.Add(new TReinfBar(0, CS.H - bUU, D_UU));
                        break;
                    case 4:
                        // Четыре - один на уголок сечения
                        R.Add(new TReinfBar(-CS.B / 2 + bUU, CS.H - bUU, D_UU));
                        R.Add(new TReinfBar(-CS.Bw / 2 + bUU, CS.H - bUU, D_UU));
                        R.Add(new TReinfBar(CS.Bw / 2 - bUU, CS.H - bUU, D_UU));
                        R.Add(new TReinfBar(CS.B / 2 - bUU, CS.H - bUU, D_UU));
                        break;
                    case 0:
                        break;
                    default:
                        // Больше 1 и не 4 - жестко привязываем к краям, равномерно
                        Step = (CS.B - 2 * bUU) / (N_UU - 1);
                        for (int i = 0; i < N_UU; i++)
                        {
                            R.Add(new TReinfBar(-CS.B / 2 + bUU + i * Step, CS.H - bUU, D_UU));
                        }
                        break;
                }
            }


            // Стержни вдоль нижней грани полки - нижний ряд
            switch (N_LU)
            {
                case 0:
                    // Нет рядов
                    break;
                case 1:
                    // один ряд с каждой стороны

                    R.Add(new TReinfBar(-CS.B / 2 + bLU, CS.H - CS.H1 + bLU, D_LU));
                    R.Add(new TReinfBar(CS.B / 2 - bLU, CS.H - CS.H1 + bLU, D_LU));
                    break;
                default:
                    // Больше 1 ряда - привязываем к краям, равномерно
                    {
                        // Here the last centre lands exactly on x = -CS.Bw/2, because the span is
                        // (CS.B - CS.Bw)/2 - bLU.
                        double Step = (CS.B - CS.Bw) / 2 - bLU;
                        Step /= (N_LU - 1);
                        for (int i = 0; i < N_LU; i++)
                        {
                            R.Add(new TReinfBar(-CS.B / 2 + bLU + i * Step, CS.H - CS.H1 + bLU, D_LU));
                            R.Add(new TReinfBar(CS.B / 2 - bLU - i * Step, CS.H - CS.H1 + bLU, D_LU));
                        }
                        break;
                    }
            }


            // Стержни вдоль нижней грани полки - верхний ряд
            switch (N_UL)
            {
                case 0:
                    break;
                case 1:
                    // один ряд с каждой стороны

                    R.Add(new TReinfBar(-CS.B / 2 + bUL, CS.H2 - bUL, D_UL));
                    R.Add(new TReinfBar(CS.B / 2 - bUL, CS.H2 - bUL, D_UL));
                    break;
                default:
                    // Больше 1 ряда - привязываем к краям, равномерно
                    {
                        double Step = (CS.B - CS.Bw) / 2 - c_LL - D_UL;
                        Step /= (N_UL - 1);
                        for (int i = 0; i < N_UL; i++)
                        {
                            R.Add(new TReinfBar(-CS.B / 2 + bUL + i * Step, CS.H2 - bUL, D_UL));
                            R.Add(new TReinfBar(CS.B / 2 - bUL - i * Step, CS.H2 - bUL, D_UL));
                        }
                        break;
                    }
            }


            // Стержни вдоль нижней грани полки. Нижний полный ряд
            switch (N_LL)
            {
                case 0:
                    // Если 0, то добавлять не нужно 
                    break;
                case 1:
                    // Один - по центру
                    R.Add(new TReinfBar(0, bLL, D_LL));
                    break;
                case 4:
                    // Равномерно по 4 уголкам
                    R.Add(new TReinfBar(-CS.B / 2 + bLL, bLL, D_LL));
                    R.Add(new TReinfBar(-CS.Bw / 2 + bLL, bLL, D_LL));
                    R.Add(new TReinfBar(CS.Bw / 2 - bLL, bLL, D_LL));
                    R.Add(new TReinfBar(CS.B / 2 - bLL, bLL, D_LL));
                    break;
                default:
                    // Равномерно привязывать к краям
                    double Step = (CS.B - 2 * bLL) / (N_LL - 1);
                    for (int i = 0; i < N_LL; i++)
                    {
                        R.Add(new TReinfBar(-CS.B / 2 + bLL + i * Step, bLL, D_LL));
                    }
                    break;
            }


            Bars = R.ToArray();
        }
        /// <summary>
        /// V0 stirrup outlines: three closed five-point polygons, each with its last point
        /// repeating the first, each pushed StirrupSet.D/2 outside the V0 bar rows it encloses.
        /// Shapes is cleared first so that repeated updates do not pile up polygons.
        /// </summary>
        private void UpdateStirrupsShape_V0()
        {
            // The web polygon uses the smaller of the top and bottom covers for its side insets
            // from ±CS.Bw/2.
            double bMin = Math.Min(c_UU, c_LL);

            #region   // +
            StirrupSet.Shapes.Clear();
            #region   // N1 вальный
            // Polygon across the full CS.B, from the LL row up to the UL row below CS.H2.
            StirrupSet.Shapes.Add(new PointD[] {
                new PointD(-CS.B / 2 + c_LL - StirrupSet.D / 2, c_LL - StirrupSet.D / 2),
                new PointD(CS.B / 2 - c_LL + StirrupSet.D / 2, c_LL - StirrupSet.D / 2),
                new PointD(CS.B / 2 - c_LL + StirrupSet.D / 2, CS.H2 - c_UL + StirrupSet.D / 2),
                new PointD(-CS.B / 2 + c_LL - StirrupSet.D / 2, CS.H2 - c_UL + StirrupSet.D / 2),
                new PointD(-CS.B / 2 + c_LL - StirrupSet.D / 2, c_LL - StirrupSet.D / 2)
                });
            #endregion
            // N2 сварки
            StirrupSet.Shapes.Add(new PointD[] {
                new PointD(-CS.B / 2 + c_UU - StirrupSet.D / 2, CS.H - CS.H1 + c_LU - StirrupSet.D / 2),
                new PointD(CS.B / 2 - c_UU + StirrupSet.D / 2, CS.H - CS.H1 + c_LU - StirrupSet.D / 2),
                new PointD(CS.B / 2 - c_UU + StirrupSet.D / 2, CS.H - c_UU + StirrupSet.D / 2),
                new PointD(-CS.B / 2 + c_UU - StirrupSet.D / 2, CS.H - c_UU + StirrupSet.D / 2),
                new PointD(-CS.B / 2 + c_UU - StirrupSet.D / 2, CS.H - CS.H1 + c_LU - StirrupSet.D / 2)
                });
            #region   // N3 вторичный
            // Polygon of width CS.Bw, running from the LL row to the UU row.
            StirrupSet.Shapes.Add(new PointD[] {
                new PointD(-CS.Bw / 2 + bMin - StirrupSet.D / 2, c_LL - StirrupSet.D / 2),
                new PointD(CS.Bw / 2 - bMin + StirrupSet.D / 2, c_LL - StirrupSet.D / 2),
                new PointD(CS.Bw / 2 - bMin + StirrupSet.D / 2, CS.H - c_UU + StirrupSet.D / 2),
                new PointD(-CS.Bw / 2 + bMin - StirrupSet.D / 2, CS.H - c_UU + StirrupSet.D / 2),
                new PointD(-CS.Bw / 2 + bMin - StirrupSet.D / 2, c_LL - StirrupSet.D / 2)
                });
            #endregion
            #endregion
            // Ns is set to 2, the value TryUpdateStirrupsFromIO requires of imported stirrup sets.
            StirrupSet.Ns = 2;
        }
        /// <summary>
        /// V1 stirrup outlines: corners sit at cover + StirrupSet.D/2, midway across the
        /// StirrupSet.D band between the cover and the V1 bars, which start at cover +
        /// StirrupSet.D. Top and bottom corners can use different insets, so an outline tapers when
        /// covers differ.
        /// </summary>
        private void UpdateStirrupsShape_V1()
        {
            double bUU = c_UU + StirrupSet.D / 2;
            double bUL = c_UL + StirrupSet.D / 2;
            double bLU = c_LU + StirrupSet.D / 2;
            double bLL = c_LL + StirrupSet.D / 2;

            #region   // +
            StirrupSet.Shapes.Clear();
            // Full-width polygon from the LL row (inset bLL) up to the UL row below CS.H2 (inset
            // bUL).
            StirrupSet.Shapes.Add(new PointD[] {
                new PointD(-CS.B / 2 + bLL, bLL),
                new PointD(CS.B / 2 - bLL, bLL),
                new PointD(CS.B / 2 - bUL, CS.H2 - bUL),
                new PointD(-CS.B / 2 + bUL, CS.H2 - bUL),
                new PointD(-CS.B / 2 + bLL, bLL)
                });
            // Full-width polygon from the LU row above CS.H - CS.H1 up to the UU row below CS.H.
            StirrupSet.Shapes.Add(new PointD[] {
                new PointD(-CS.B / 2 + bLU, CS.H - CS.H1 + bLU),
                new PointD(CS.B / 2 - bLU, CS.H - CS.H1 + bLU),
                new PointD(CS.B / 2 - bUU, CS.H - bUU),
                new PointD(-CS.B / 2 + bUU, CS.H - bUU),
                new PointD(-CS.B / 2 + bLU, CS.H - CS.H1 + bLU)
                });
            // Polygon of width CS.Bw from the bottom (bLL) to the top (bUU).
            StirrupSet.Shapes.Add(new PointD[] {
                new PointD(-CS.Bw / 2 + bLL, bLL),
                new PointD(CS.Bw / 2 - bLL, bLL),
                new PointD(CS.Bw / 2 - bUU, CS.H - bUU),
                new PointD(-CS.Bw / 2 + bUU, CS.H - bUU),
                new PointD(-CS.Bw / 2 + bLL, bLL)
                });
            #endregion
            StirrupSet.Ns = 2;
        }


        /// <summary>
        /// Rebuilds the twelve row parameters from an imported bar list and stirrup set, and
        /// returns false when this layout cannot express the data. Stirrups are copied first so
        /// that StirrupSet.D is current when the covers are solved below.
        /// </summary>
        internal override bool TryUpdateFromIO(TReinfBar[] Bars, TCrossSectionStirrupSet Stirrups)
        {
            if (!TryUpdateStirrupsFromIO(Stirrups))
                return false;

            // An empty list is valid: all counts become zero, and diameters and covers keep their
            // values.
            if (Bars.Length == 0)
            {
                N_LL = N_LU = N_UL = N_UU = 0;
                return true;
            }

            // Rejects any bar centre outside the box -CS.B/2 ≤ x ≤ CS.B/2, 0 ≤ y ≤ CS.H.
            if ((from B in Bars
                 where (B.X < -CS.B / 2 || B.X > CS.B / 2 || B.Y < 0 || B.Y > CS.H)
                 select B).Count() > 0)
                return false;

            // Groups bars by exact Y value, so heights that differ by any rounding form separate
            // rows; the rows come out in ascending Y.
            var Rows = (from G in
                            from B in Bars
                            orderby B.Y
                            group B by B.Y into G
                            select new { Y = G.Key, Bars = G.ToArray() }
                        orderby G.Y
                        select G).ToArray();

            // The layout holds four rows at most, so a fifth height cannot be represented.
            if (Rows.Length > 4)
                return false;

            foreach (var Row in Rows)
            {
                // Each row must use a single diameter, and CF.Compare must report its X sum equal
                // to 0; every mirrored row passes this test.
                if ((from B in Row.Bars select B.D).Distinct().Count() > 1)
                    return false;
                if (CF.Compare((from B in Row.Bars select B.X).Sum(), 0) != 0)
                    return false;
            }
            // Counts are reset only after all checks pass, so a row that matches no height band
            // below leaves that count at zero.
            N_LL = N_LU = N_UL = N_UU = 0;
            foreach (var Row in Rows)
            {
                // The first bar's Y picks the band: below CS.H2/2 is LL, between CS.H2/2 and CS.H2
                // is UL, between CS.H - CS.H1 and CS.H - CS.H1/2 is LU, and above CS.H - CS.H1/2
                // is UU. A Y exactly on a band edge matches none; if two rows fall in one band,
                // the higher row overwrites the lower.
                if (Row.Bars[0].Y < CS.H2 / 2)
                {
                    N_LL = Row.Bars.Length;
                    D_LL = Row.Bars[0].D;
                    // Inverts the V1 height bLL. Example: Y = 0.048, D = 0.02 and StirrupSet.D =
                    // 0.008 give c_LL = 0.03.
                    c_LL = Row.Bars[0].Y - Row.Bars[0].D / 2 - StirrupSet.D;
                }
                if (Row.Bars[0].Y > CS.H2 / 2 && Row.Bars[0].Y < CS.H2)
                {
                    // A mirrored row must hold an even number of bars, because N_UL counts pairs.
                    if (Row.Bars.Length % 2 != 0)
                        return false;
                    N_UL = Row.Bars.Length / 2;
                    D_UL = Row.Bars[0].D;
                    // Measured down from CS.H2, inverting the V1 height CS.H2 - bUL.
                    c_UL = CS.H2 - Row.Bars[0].Y - Row.Bars[0].D / 2 - StirrupSet.D;
                }
                if (Row.Bars[0].Y > CS.H - CS.H1 && Row.Bars[0].Y < CS.H - CS.H1 / 2)
                {
                    if (Row.Bars.Length % 2 != 0)
                        return false;
                    N_LU = Row.Bars.Length / 2;
                    D_LU = Row.Bars[0].D;
                    // Measured up from CS.H - CS.H1, inverting CS.H - CS.H1 + bLU.
                    c_LU = Row.Bars[0].Y - (CS.H - CS.H1) - Row.Bars[0].D / 2 - StirrupSet.D;
                }
                if (Row.Bars[0].Y > CS.H - CS.H1 / 2)
                {
                    N_UU = Row.Bars.Length;
                    D_UU = Row.Bars[0].D;
                    // Measured down from CS.H, inverting CS.H - bUU.
                    c_UU = CS.H - Row.Bars[0].Y - Row.Bars[0].D / 2 - StirrupSet.D;
                }
            }
            return true;
        }
        /// <summary>
        /// Accepts only a set whose Ns equals 2 and copies Ss, D and α. Shapes are left alone; the
        /// UpdateStirrupsShape methods rebuild them.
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
