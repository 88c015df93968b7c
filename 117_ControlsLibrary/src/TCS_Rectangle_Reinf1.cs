/*
 * Models the longitudinal reinforcement of a TCS_Rectangle section as a lower and an upper row of
 * equal bars, each row set by its own cover, bar diameter and count, plus stirrups drawn from one
 * of two templates. Update rebuilds Bars and the StirrupSet polygons from these properties, with
 * the formulas chosen by Version. TryUpdateFromIO goes the other way: it checks a given bar list
 * and stirrup set and, when the layout fits two symmetric rows, writes the counts, diameters and
 * covers back. All methods share CS, the six row properties, StirrupSet, StirrupTemplate and Bars.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using Equations4;
using PointD = Equations4.PointD;

namespace ControlsLibrary
{
    public class TCS_Rectangle_Reinf1 : TCrossSectionReinforcement
    {
        /// <summary>
        /// Section the layout is measured against; x runs along CS.B and y along CS.H, and it must
        /// be set before Update or TryUpdateFromIO is called.
        /// </summary>
        protected TCS_Rectangle CS;

        [MyCategory("UpperReinfLayer")]
        [MyDescription("Cover")]
        [CSProperty(0, 999999, true)]
        public double c_upper
        {
            get;
            set;
        }
        [MyCategory("UpperReinfLayer")]
        [MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)]
        public double D_upper
        {
            get;
            set;
        }
        [MyCategory("UpperReinfLayer")]
        [MyDescription("Count")]
        [CSProperty(0, 999999, false)]
        public int N_upper
        {
            get;
            set;
        }

        [MyCategory("LowerReinfLayer")]
        [MyDescription("Cover")]
        [CSProperty(0, 999999, true)]
        public double c_lower
        {
            get;
            set;
        }
        [MyCategory("LowerReinfLayer")]
        [MyDescription("BarDiameter")]
        [CSProperty(0, 999999, true)]
        public double D_lower
        {
            get;
            set;
        }
        [MyCategory("LowerReinfLayer")]
        [MyDescription("Count")]
        [CSProperty(0, 999999, false)]
        public int N_lower
        {
            get;
            set;
        }

        /// <summary>
        /// Writes one value to both rows; there is no getter, so callers read CoverMin or CoverMax
        /// instead.
        /// </summary>
        internal override double Cover { set { c_lower = c_upper = value; } }

        internal override double CoverMin => CF.Min(new double[] { c_upper, c_lower });

        internal override double CoverMax => CF.Max(new double[] { c_upper, c_lower });

        /// <summary>
        /// Binds the reinforcement to the given section and sets defaults: cover 30e-3 and diameter
        /// 20e-3 on both rows, 3 upper bars and 4 lower bars.
        /// </summary>
        public TCS_Rectangle_Reinf1(TCS_Rectangle _CS)
        {
            #region Изображения стержней

            Icon = Properties.Resources.Rectangle_0_64x64;

            StirrupSet.Icons = new Image[]
            {
                Properties.Resources.Rectangle_Stirrups_1_64x64,
                Properties.Resources.Rectangle_Stirrups_2_64x64
            };

            #endregion

            // Поперечное сечение, к которому привязано армирование

            CS = _CS;

            // Параметры по умолчанию

            c_upper = c_lower = 30e-3;
            D_upper = D_lower = 20e-3;

            N_upper = 3;
            N_lower = 4;
        }

        /// <summary>
        /// Version 0 selects the first pair of layout methods; every other Version value selects
        /// the pair that counts StirrupSet.D in the bar offsets.
        /// </summary>
        internal override void Update()
        {
            switch (Version)
            {
                case 0:
                    Update_V0();
                    UpdateStirrupsShape_V0();
                    break;
                default:
                    Update_V1();
                    UpdateStirrupsShape_V1();
                    break;
            }
        }

        /// <summary>
        /// Cover here is measured to the bar's edge and StirrupSet.D is ignored. With CS.B = 0.3,
        /// c_lower = 0.03, D_lower = 0.02 and N_lower = 4: S = (0.3 − 0.06 − 0.02) / 3 ≈ 0.0733, so
        /// x ≈ 0.04, 0.1133, 0.1867 and 0.26.
        /// </summary>
        protected void Update_V0()
        {
            // Последовательно добавляем армирование снизу - сверху, каждый слой слева - направо

            List<TReinfBar> bars = new List<TReinfBar>();

            double S;   // Интервал между стержнями

            // A single bar sits at CS.B / 2, because the spacing formula would divide by zero when
            // the count is 1.
            switch (N_lower)
            {
                case 0:
                    break;
                case 1:
                    bars.Add(new TReinfBar(x: CS.B / 2,
                                           y: c_lower + D_lower / 2,
                                           d: D_lower));
                    break;
                default:
                    S = (CS.B - 2 * c_lower - D_lower) / (N_lower - 1);

                    for (int b = 0; b < N_lower - 1; b++)
                        bars.Add(new TReinfBar(x: c_lower + b * S + D_lower / 2,
                                               y: c_lower + D_lower / 2,
                                               d: D_lower));

                    // The last bar is placed from the right face, not as c + (N − 1)·S, so it
                    // lands exactly at CS.B − c − D / 2.
                    bars.Add(new TReinfBar(x: CS.B - c_lower - D_lower / 2,
                                           y: c_lower + D_lower / 2,
                                           d: D_lower));
                    break;
            }

            switch (N_upper)
            {
                case 0:
                    break;
                case 1:
                    bars.Add(new TReinfBar(x: CS.B / 2,
                                           y: CS.H - c_upper - D_upper / 2,
                                           d: D_upper));
                    break;
                default:
                    S = (CS.B - 2 * c_upper - D_upper) / (N_upper - 1);

                    for (int b = 0; b < N_upper - 1; b++)
                        bars.Add(new TReinfBar(x: c_upper + b * S + D_upper / 2,
                                               y: CS.H - c_upper - D_upper / 2,
                                               d: D_upper));

                    bars.Add(new TReinfBar(x: CS.B - c_upper - D_upper / 2,
                                           y: CS.H - c_upper - D_upper / 2,
                                           d: D_upper));
                    break;
            }

            // Bars is replaced as a whole, holding lower bars first and then upper bars, each row
            // ordered left to right.
            Bars = bars.ToArray();
        }

        /// <summary>
        /// c1 and c2 run from a face to the bar centre: cover, plus StirrupSet.D, plus half the
        /// bar. With c_lower = 0.03, StirrupSet.D = 0.008 and D_lower = 0.02, c1 = 0.048.
        /// </summary>
        protected void Update_V1()
        {
            // Последовательно добавляем армирование снизу - сверху, каждый слой слева - направо

            List<TReinfBar> bars = new List<TReinfBar>();

            double S;   // Интервал между стержнями

            double c1 = c_lower + StirrupSet.D + D_lower / 2;
            double c2 = c_upper + StirrupSet.D + D_upper / 2;

            switch (N_lower)
            {
                case 0:
                    break;
                case 1:
                    bars.Add(new TReinfBar(x: CS.B / 2, y: c1, d: D_lower));
                    break;
                default:
                    // With CS.B = 0.3 and c1 = 0.048, four bars give S = (0.3 − 0.096) / 3 =
                    // 0.068, so x = 0.048, 0.116, 0.184 and 0.252, and the last one equals CS.B −
                    // c1.
                    S = (CS.B - 2 * c1) / (N_lower - 1);

                    // Unlike Update_V0, this loop places all N bars, the last one included.
                    for (int b = 0; b < N_lower; b++)
                        bars.Add(new TReinfBar(x: c1 + b * S, y: c1, d: D_lower));
                    break;
            }

            switch (N_upper)
            {
                case 0:
                    break;
                case 1:
                    bars.Add(new TReinfBar(x: CS.B / 2, y: CS.H - c2, d: D_upper));
                    break;
                default:
                    S = (CS.B - 2 * c2) / (N_upper - 1);

                    for (int b = 0; b < N_upper; b++)
                        bars.Add(new TReinfBar(x: c2 + b * S, y: CS.H - c2, d: D_upper));
                    break;
            }

            Bars = bars.ToArray();
        }

        /// <summary>
        /// The stirrup centreline is drawn StirrupSet.D / 2 outside the cover line, so its inner
        /// face lies on that line. Each polygon repeats its first point to close the loop.
        /// </summary>
        private void UpdateStirrupsShape_V0()
        {
            // Template 0 uses the smaller of the two covers on all four sides.
            var c = Math.Min(c_upper, c_lower);

            // Clearing first means an unknown template leaves no shapes, while Ns keeps its
            // previous value.
            StirrupSet.Shapes.Clear();

            switch (StirrupTemplate)
            {
                case 0:
                    StirrupSet.Shapes.Add(new PointD[]
                    {
                        new PointD(c - StirrupSet.D / 2, c - StirrupSet.D / 2),
                        new PointD(CS.B - c + StirrupSet.D / 2, c - StirrupSet.D / 2),
                        new PointD(CS.B - c + StirrupSet.D / 2, CS.H - c + StirrupSet.D / 2),
                        new PointD(c - StirrupSet.D / 2, CS.H - c + StirrupSet.D / 2),
                        new PointD(c - StirrupSet.D / 2, c - StirrupSet.D / 2)
                    });
                    StirrupSet.Ns = 2;
                    break;
                case 1:
                    // The wider row sets the spacing S and the overlap c3. Example: N = 4, CS.B =
                    // 0.3, c = 0.03 gives S = 0.08 and c3 = c + S = 0.11.
                    int N = Math.Max(N_lower, N_upper);
                    double S = (CS.B - 2 * c) / (N - 1);

                    double c3;

                    // For N up to 3, S is not used, so the infinite S produced when N is 1 has no
                    // effect.
                    if (N <= 3)
                        c3 = (CS.B - 2 * c) / 3;
                    else if (N <= 6)
                        c3 = c + S;
                    else if (N <= 9)
                        c3 = c + 2 * S;
                    else
                        c3 = c + 3 * S;

                    // Two overlapping rectangles: the left one spans c to CS.B − c3 and the right
                    // one spans c3 to CS.B − c. Vertically both use each row's own cover instead
                    // of the smaller one.
                    StirrupSet.Shapes.Add(new PointD[]
                    {
                        new PointD(c - StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(CS.B - c3 + StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(CS.B - c3 + StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(c - StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(c - StirrupSet.D / 2, c_lower - StirrupSet.D / 2)
                    });
                    StirrupSet.Shapes.Add(new PointD[]
                    {
                        new PointD(c3 - StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(CS.B - c + StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(CS.B - c + StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(c3 - StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(c3 - StirrupSet.D / 2, c_lower - StirrupSet.D / 2)
                    });
                    StirrupSet.Ns = 4;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// c1 and c2 put the stirrup centreline half of StirrupSet.D inside each face's cover. When
        /// c_lower and c_upper differ, the bottom and top corners are inset by different amounts.
        /// </summary>
        private void UpdateStirrupsShape_V1()
        {
            // Стремя

            double c1 = c_lower + StirrupSet.D / 2;
            double c2 = c_upper + StirrupSet.D / 2;

            StirrupSet.Shapes.Clear();

            switch (StirrupTemplate)
            {
                case 0:
                    StirrupSet.Shapes.Add(new PointD[]
                    {
                        new PointD(c1, c1),
                        new PointD(CS.B - c1, c1),
                        new PointD(CS.B - c2, CS.H - c2),
                        new PointD(c2, CS.H - c2),
                        new PointD(c1, c1)
                    });
                    StirrupSet.Ns = 2;
                    break;
                case 1:
                    // x1/x2 (top) and x3/x4 (bottom) are the inner sides of the two stirrups. Each
                    // side is offset past the outer bar by 1.5·StirrupSet.D, one bar diameter, and
                    // the extra returned by GetStirrupCorner for that row.
                    double dN_h = GetStirrupCorner(N_upper, CS.B - 2 * c_upper, D_upper);
                    double x1 = c_upper + 1.5 * StirrupSet.D + D_upper + dN_h;
                    double x2 = CS.B - c_upper - 1.5 * StirrupSet.D - D_upper - dN_h;

                    double dN_l = GetStirrupCorner(N_lower, CS.B - 2 * c_lower, D_lower);
                    double x3 = c_lower + 1.5 * StirrupSet.D + D_lower + dN_l;
                    double x4 = CS.B - c_lower - 1.5 * StirrupSet.D - D_lower - dN_l;

                    // Left stirrup: it reaches x3 at the bottom and x1 at the top, so its inner
                    // side may slope when the rows differ.
                    StirrupSet.Shapes.Add(new PointD[]
                    {
                        new PointD(c1, c1),
                        new PointD(x3, c1),
                        new PointD(x1, CS.H - c2),
                        new PointD(c2, CS.H - c2),
                        new PointD(c1, c1)
                    });

                    StirrupSet.Shapes.Add(new PointD[]
                    {
                        new PointD(x4, c1),
                        new PointD(CS.B - c1, c1),
                        new PointD(CS.B - c2, CS.H - c2),
                        new PointD(x2, CS.H - c2),
                        new PointD(x4, c1)
                    });

                    // This switch has no default branch, so any other template value leaves Shapes
                    // empty after the Clear above, and Ns is unchanged.
                    StirrupSet.Ns = 4;
                    break;
            }
        }

        /// <summary>
        /// Stirrups are read first because the covers derived below subtract StirrupSet.D. If a
        /// later bar check fails, the stirrup settings have already been overwritten while the bar
        /// properties have not.
        /// </summary>
        internal override bool TryUpdateFromIO(TReinfBar[] Bars, TCrossSectionStirrupSet Stirrups)
        {
            #region Считываем параметры поперечных стержней

            if (!TryUpdateStirrupsFromIO(Stirrups)) return false;

            #endregion

            #region Вырожденный случай

            // Т.е. не было введено ни одного стержня?
            if (Bars.Length == 0)
            {
                // An empty bar list only zeroes the counts, and cover and diameter keep their
                // earlier values.
                N_lower = N_upper = 0;
                return true;
            }

            #endregion

            #region Проверка правильности расположения стержней

            // Проверка на принадлежность стержней арматурному каркасу
            if (Bars.Where(B => B.X < -CS.B / 2 || B.X > CS.B / 2 || B.Y < 0 || B.Y > CS.H).Count() > 0)
                return false;

            #endregion

            #region Выделяем стержни, принадлежащие нижнему слою и проверяем их

            // Rows are split at CS.H / 2, and a bar lying exactly at mid-height counts as upper.
            // The X check above expects x measured from the section's vertical axis, which is why
            // the mean X is compared with 0.
            TReinfBar[] Bars_L = Bars.Where(B => B.Y < CS.H / 2).ToArray();

            if (Bars_L.Length > 0)
            {
                // Все стержни должны иметь одинаковый диаметр
                if (Bars_L.Select(B => B.D).Distinct().Count() > 1) return false;

                // Нижний слой должен быть симметричным относительно оси поперечного сечения
                if (Bars_L.Average(B => B.X).Compare(0, 3) != 0) return false;

                // Несколько слоёв стержней должны иметь одинаковое значение по оси 0Y
                if (Bars_L.GroupBy(B => B.Y).Select(G => new { Y = G.Key, Bars = G.ToArray() })
                                            .OrderBy(L => L.Y)
                                            .ToArray().Length > 1)
                    return false;
            }

            #endregion

            #region Выделяем стержни, принадлежащие верхнему слою и проверяем их

            // These checks match the lower row's: one diameter, mean X equal to 0 under Compare(0,
            // 3), and a single exact Y value.
            TReinfBar[] Bars_U = Bars.Where(B => B.Y >= CS.H / 2).ToArray();

            if (Bars_U.Length > 0)
            {
                // Все стержни должны иметь одинаковый диаметр
                if (Bars_U.Select(B => B.D).Distinct().Count() > 1) return false;

                // Верхний слой должен быть симметричным относительно оси поперечного сечения
                if (Bars_U.Average(B => B.X).Compare(0, 3) != 0) return false;

                // Несколько слоёв стержней должны иметь одинаковое значение по оси 0Y
                if (Bars_U.GroupBy(B => B.Y).Select(G => new { Y = G.Key, Bars = G.ToArray() })
                                            .OrderBy(L => L.Y)
                                            .ToArray().Length > 1)
                    return false;
            }

            #endregion

            #region Все хорошо, можно считывать параметры

            // Only count, diameter and cover are kept, and individual X positions are discarded.
            // Any bar can stand for the row because all its bars share Y and D.
            if (Bars_L.Length > 0)
            {
                N_lower = Bars_L.Count();
                D_lower = Bars_L[0].D;
                // Inverts c1 from Update_V1. With Y = 0.048, D = 0.02 and StirrupSet.D = 0.008,
                // c_lower = 0.048 − 0.01 − 0.008 = 0.03.
                c_lower = Bars_L[0].Y - Bars_L[0].D / 2 - StirrupSet.D;
            }
            else
                N_lower = 0;

            if (Bars_U.Length > 0)
            {
                N_upper = Bars_U.Length;
                D_upper = Bars_U[0].D;
                // Same inversion measured from the top face: c_upper = CS.H − Y − D / 2 −
                // StirrupSet.D.
                c_upper = CS.H - Bars_U[0].Y - Bars_U[0].D / 2 - StirrupSet.D;
            }
            else
                N_upper = 0;

            #endregion

            return true;
        }

        /// <summary>
        /// Ns of 2 selects template 0 and Ns of 4 selects template 1. Any other Ns returns false
        /// before StirrupSet is touched.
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

            // Ss, D and α are copied only after the template check has passed.
            StirrupSet.Ss = Stirrups.Ss;
            StirrupSet.D = Stirrups.D;
            StirrupSet.α = Stirrups.α;

            return true;
        }
    }
}
