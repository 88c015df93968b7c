/*
 * Generates the reinforcement bar positions and stirrup outlines for a T-shaped cross-section held
 * in CS, and can also read such a layout back into its own settings. Bars sit in up to four rows:
 * bottom and top of the web, and bottom and top of the flange, where each flange row is placed as
 * mirrored pairs on both overhangs. Update picks the older or newer placement rules from Version,
 * rebuilding Bars first and then StirrupSet.Shapes from the current covers, diameters and counts.
 * TryUpdateFromIO validates a bar array and stirrup set, then derives covers, diameters and counts
 * by inverting the newer placement rules. Coordinates put x = 0 on the axis of symmetry and y = 0
 * at the web bottom, with the flange spanning y from CS.H - CS.Hf to CS.H.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using ControlsLibrary.Properties;
using Equations4;

namespace ControlsLibrary
{
  public class TCS_T_Reinf1 : TCrossSectionReinforcement
  {
    /// <summary>
    /// Section whose B, Bw, H and Hf are read on every rebuild, so geometry edits take effect at
    /// the next Update.
    /// </summary>
    protected TCS_T CS;

    /// <summary>
    /// This field and recN_upper are set from the counts at the end of Update_V1 only; the V0 path
    /// leaves them unchanged.
    /// </summary>
    protected int recN_lower; // recent N_lower
    protected int recN_upper; // recent N_upper

    #region Properties

    #region First version

    /// <summary>
    /// Web top cover. Under the V0 rules it is the distance from the top face to the bar surface;
    /// under V1 it reaches only the outside of the stirrup, and the stirrup diameter is added
    /// before the half bar. V0 also uses it as the edge distance of the single-pair flange top
    /// layout and for the whole flange stirrup.
    /// </summary>
    [MyCategory("UpperReinfLayer"), MyDescription("Cover")]
    [CSProperty(0, 999999, true)]
    public double c_upper { get; set; }
    [MyCategory("UpperReinfLayer"), MyDescription("BarDiameter")]
    [CSProperty(0, 999999, true)]
    public double D_upper { get; set; }
    /// <summary>
    /// A count of 0 leaves the row empty and 1 puts one bar on the axis; larger counts spread the
    /// bars evenly between the two edge positions.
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

    /// <summary>
    /// Flange top cover, measured down from the top face and, in V1, also in from each flange end.
    /// </summary>
    [MyCategory("DeckUpperReinfLayer"), MyDescription("Cover")]
    [CSProperty(0, 999999, true)]
    public double Dc_upper { get; set; }
    [MyCategory("DeckUpperReinfLayer"), MyDescription("BarDiameter")]
    [CSProperty(0, 999999, true)]
    public double DD_upper { get; set; }
    /// <summary>
    /// Bars per overhang, not per row: every count places a mirrored pair, so the row holds twice
    /// this number, and even 1 gives two bars near the flange ends.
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
    /// Writes one cover to all four layers; there is no getter, and the spread of values is read
    /// through CoverMin and CoverMax.
    /// </summary>
    internal override double Cover { set { c_upper = c_lower = Dc_upper = Dc_lower = value; } }

    internal override double CoverMin => CF.Min(c_upper, c_lower, Dc_upper, Dc_lower);
    internal override double CoverMax => CF.Max(c_upper, c_lower, Dc_upper, Dc_lower);

    #endregion

    #region Constructor

    /// <summary>
    /// Defaults: 0.03 cover on every layer, two bars in every row, 0.02 diameters in the web and
    /// 0.012 in the flange.
    /// </summary>
    public TCS_T_Reinf1(TCS_T _CS)
    {
      Icon = Resources.T_Section_1_64x64;
      StirrupSet.Icons = new Image[] { Resources.T_Section_Stirrups_1_64x64, Resources.T_Section_Stirrups_2_64x64 };

      CS = _CS;
      Dc_upper = Dc_lower = 30e-3;
      c_lower = c_upper = 30e-3; D_lower = D_upper = 20e-3;
      DD_lower = DD_upper = 12e-3; DN_lower = DN_upper = 2;
      N_lower = N_upper = 2;
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Each call replaces Bars and clears StirrupSet.Shapes rather than appending, and bars are
    /// rebuilt before the stirrup shapes.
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

    #endregion

    #region V0 implementation

    /// <summary>
    /// Web rows use the web width Bw and flange rows the full width B. For a web row with Bw = 0.3,
    /// c_lower = 0.03, D_lower = 0.02 and N_lower = 2: step = (0.3 - 0.06 - 0.02) / 1 = 0.22, so
    /// the bars land at x = -0.15 + 0.03 + 0.01 = -0.11 and 0.11, at y = 0.04.
    /// </summary>
    protected virtual void Update_V0()
    {
      var list = new List<TReinfBar>();
      double step;
      switch (N_lower)
      {
        case 0: break;
        case 1:
          list.Add(new TReinfBar(0, c_lower + D_lower / 2, D_lower));
          break;
        default:
          // Dividing by N - 1 puts the first and last bars on the cover line at each side, leaving
          // N - 1 equal gaps between them.
          step = (CS.Bw - 2 * c_lower - D_lower) / (N_lower - 1);
          for (int i = 0; i < N_lower; i++)
          {
            list.Add(new TReinfBar(
              -CS.Bw / 2 + c_lower + D_lower / 2 + i * step,
              c_lower + D_lower / 2, D_lower));
          }
          break;
      }
      switch (N_upper)
      {
        case 0: break;
        case 1:
          list.Add(new TReinfBar(0, CS.H - c_upper - D_upper / 2, D_upper));
          break;
        default:
          step = (CS.Bw - 2 * c_upper - D_upper) / (N_upper - 1);
          for (int i = 0; i < N_upper; i++)
          {
            list.Add(new TReinfBar(
              -CS.Bw / 2 + c_upper + D_upper / 2 + i * step,
              CS.H - c_upper - D_upper / 2, D_upper));
          }
          break;
      }
      switch (DN_upper)
      {
        case 0: break;
        case 1:
          // With a single flange pair the horizontal offset uses the web cover c_upper while the
          // height uses Dc_upper.
          list.Add(new TReinfBar(
            -CS.B / 2 + c_upper + DD_upper / 2,
            CS.H - Dc_upper - DD_upper / 2, DD_upper));
          list.Add(new TReinfBar(
            CS.B / 2 - c_upper - DD_upper / 2,
            CS.H - Dc_upper - DD_upper / 2, DD_upper));
          break;
        default:
          // The overhang width (B - Bw) / 2 less one cover is split into DN_upper equal steps,
          // starting at each flange end and moving inward. With B = 1.0, Bw = 0.3, Dc_upper =
          // 0.03, DD_upper = 0.012 and DN_upper = 2 the step is 0.16 and the bars fall at x =
          // ±0.464 and ±0.304.
          step = ((CS.B - CS.Bw) / 2 - Dc_upper) / DN_upper;
          for (int i = 0; i < DN_upper; i++)
          {
            list.Add(new TReinfBar(
              -CS.B / 2 + Dc_upper + DD_upper / 2 + i * step,
              CS.H - Dc_upper - DD_upper / 2, DD_upper));
            list.Add(new TReinfBar(
              CS.B / 2 - Dc_upper - DD_upper / 2 - i * step,
              CS.H - Dc_upper - DD_upper / 2, DD_upper));
          }
          break;
      }
      switch (DN_lower)
      {
        case 0: break;
        case 1:
          list.Add(new TReinfBar(
            -CS.B / 2 + c_lower + DD_lower / 2,
            CS.H - CS.Hf + Dc_lower + DD_lower / 2, DD_lower));
          list.Add(new TReinfBar(
            CS.B / 2 - c_lower - DD_lower / 2,
            CS.H - CS.Hf + Dc_lower + DD_lower / 2, DD_lower));
          break;
        default:
          step = ((CS.B - CS.Bw) / 2 - Dc_lower) / DN_lower;
          for (int i = 0; i < DN_lower; i++)
          {
            list.Add(new TReinfBar(
              -CS.B / 2 + DD_lower / 2 + Dc_lower + i * step,
              CS.H - CS.Hf + Dc_lower + DD_lower / 2, DD_lower));
            list.Add(new TReinfBar(
              CS.B / 2 - DD_lower / 2 - Dc_lower - i * step,
              CS.H - CS.Hf + Dc_lower + DD_lower / 2, DD_lower));
          }
          break;
      }
      Bars = list.ToArray();
    }

    #endregion

    #region V1 implementation

    /// <summary>
    /// Covers here stop at the outside of the stirrup, so each edge bar centre is inset by cover +
    /// stirrup diameter + half bar diameter; the four insets are computed once below.
    /// </summary>
    protected virtual void Update_V1()
    {
      var list = new List<TReinfBar>();
      double step;
      // With c_upper = 0.03, stirrup D = 0.008 and D_upper = 0.02, ctop = 0.048 from both the top
      // face and each web side.
      double ctop = c_upper + StirrupSet.D + D_upper / 2d;
      double cbot = c_lower + StirrupSet.D + D_lower / 2d;
      double dtop = Dc_upper + StirrupSet.D + DD_upper / 2d;
      double dbot = Dc_lower + StirrupSet.D + DD_lower / 2d;

      // Web bottom
      switch (N_lower)
      {
        case 0: break;
        case 1:
          list.Add(new TReinfBar(0, cbot, D_lower));
          break;
        default:
          // End bars sit at ±(Bw/2 - cbot); with Bw = 0.3, cbot = 0.048 and N_lower = 3 the step
          // is 0.102 and the bars fall at x = -0.102, 0 and 0.102.
          step = (CS.Bw - 2 * cbot) / (N_lower - 1);
          for (int i = 0; i < N_lower; i++)
          {
            list.Add(new TReinfBar(-CS.Bw / 2 + cbot + i * step, cbot, D_lower));
          }
          break;
      }
      // Web top
      switch (N_upper)
      {
        case 0: break;
        case 1:
          list.Add(new TReinfBar(0, CS.H - ctop, D_upper));
          break;
        default:
          step = (CS.Bw - 2 * ctop) / (N_upper - 1);
          for (int i = 0; i < N_upper; i++)
          {
            list.Add(new TReinfBar(-CS.Bw / 2 + ctop + i * step, CS.H - ctop, D_upper));
          }
          break;
      }
      // Flange top
      switch (DN_upper)
      {
        case 0: break;
        case 1:
          list.Add(new TReinfBar(-CS.B / 2 + dtop, CS.H - dtop, DD_upper));
          list.Add(new TReinfBar(CS.B / 2 - dtop, CS.H - dtop, DD_upper));
          break;
        default:
          // The step is based on the overhang less Dc_upper alone, while the first bar starts dtop
          // in from the flange end.
          step = ((CS.B - CS.Bw) / 2 - Dc_upper) / DN_upper;
          for (int i = 0; i < DN_upper; i++)
          {
            list.Add(new TReinfBar(-CS.B / 2 + dtop + i * step, CS.H - dtop, DD_upper));
            list.Add(new TReinfBar(CS.B / 2 - dtop - i * step, CS.H - dtop, DD_upper));
          }
          break;
      }
      // Flange bottom
      switch (DN_lower)
      {
        case 0: break;
        case 1:
          list.Add(new TReinfBar(-CS.B / 2 + dbot, CS.H - CS.Hf + dbot, DD_lower));
          list.Add(new TReinfBar(CS.B / 2 - dbot, CS.H - CS.Hf + dbot, DD_lower));
          break;
        default:
          step = ((CS.B - CS.Bw) / 2 - Dc_lower) / DN_lower;
          for (int i = 0; i < DN_lower; i++)
          {
            list.Add(new TReinfBar(-CS.B / 2 + dbot + i * step, CS.H - CS.Hf + dbot, DD_lower));
            list.Add(new TReinfBar(CS.B / 2 - dbot - i * step, CS.H - CS.Hf + dbot, DD_lower));
          }
          break;
      }
      Bars = list.ToArray();
      recN_lower = N_lower;
      recN_upper = N_upper;
    }

    #endregion

    #region Stirrups

    /// <summary>V0 Stirrups Shape</summary>
    private void UpdateStirrupsShape_V0()
    {
      // c and D feed only the web stirrups; the flange stirrup uses c_upper on all four sides.
      double c = Math.Min(c_upper, c_lower);
      double D = Math.Max(D_lower, D_upper);
      StirrupSet.Shapes.Clear();
      // Each shape is a closed outline whose last point repeats the first; this one encloses the
      // flange at the stirrup centreline, half a stirrup diameter outside the cover line.
      StirrupSet.Shapes.Add(new[] {
          new PointD(-CS.B / 2 + c_upper - StirrupSet.D / 2, CS.H - CS.Hf + c_upper - StirrupSet.D / 2),
          new PointD(CS.B / 2 - c_upper + StirrupSet.D / 2, CS.H - CS.Hf + c_upper - StirrupSet.D / 2),
          new PointD(CS.B / 2 - c_upper + StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
          new PointD(-CS.B / 2 + c_upper - StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
          new PointD(-CS.B / 2 + c_upper - StirrupSet.D / 2, CS.H - CS.Hf + c_upper - StirrupSet.D / 2),
        });
      switch (StirrupTemplate)
      {
        case 0:
          StirrupSet.Shapes.Add(new[] {
                        new PointD(-CS.Bw / 2 + c - StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(CS.Bw / 2 - c + StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(CS.Bw / 2 - c + StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(-CS.Bw / 2 + c - StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(-CS.Bw / 2 + c - StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                    });
          // Template 0 gives one web stirrup plus the flange stirrup with Ns = 2; template 1 gives
          // two web stirrups with Ns = 4, the same pairing TryUpdateStirrupsFromIO reads back.
          StirrupSet.Ns = 2;
          break;
        case 1:
          double x1;
          // st is the V0 spacing of the bottom web row; the thresholds on N_lower choose x1, the
          // inner leg of the left web stirrup, mirrored at -x1 for the right one.
          double st = (CS.Bw - 2 * c_lower - D_lower) / (N_lower - 1);
          if (N_lower <= 3) x1 = CS.Bw / 2 - c - 2 * D;
          else if (N_lower <= 6) x1 = CS.Bw / 2 - c_lower - st;
          else if (N_lower <= 9) x1 = CS.Bw / 2 - c_lower - 2 * st;
          else x1 = c + 3 * st;
          StirrupSet.Shapes.Add(new[] {
                        new PointD(-CS.Bw / 2 + c - StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(x1 + StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(x1 + StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(-CS.Bw / 2 + c - StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(-CS.Bw / 2 + c - StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                    });
          StirrupSet.Shapes.Add(new[] {
                        new PointD(-x1 - StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(CS.Bw / 2 - c + StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                        new PointD(CS.Bw / 2 - c + StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(-x1 - StirrupSet.D / 2, CS.H - c_upper + StirrupSet.D / 2),
                        new PointD(-x1 - StirrupSet.D / 2, c_lower - StirrupSet.D / 2),
                    });
          StirrupSet.Ns = 4;
          break;
      }
    }

    /// <summary>V1 Stirrups Shape</summary>
    private void UpdateStirrupsShape_V1()
    {
      // These insets put the stirrup centreline half its diameter inside each cover, matching the
      // V1 convention that covers reach the stirrup outside.
      double clow = c_lower + StirrupSet.D / 2d;
      double ctop = c_upper + StirrupSet.D / 2d;
      double dtop = Dc_upper + StirrupSet.D / 2d;
      double dlow = Dc_lower + StirrupSet.D / 2d;
      StirrupSet.Shapes.Clear();
      // The flange outline uses dlow at the bottom corners and dtop at the top, so unequal flange
      // covers make it a trapezoid rather than a rectangle.
      StirrupSet.Shapes.Add(new[] {
                  new PointD(-CS.B / 2 + dlow, CS.H - CS.Hf + dlow),
                  new PointD(CS.B / 2 - dlow, CS.H - CS.Hf + dlow),
                  new PointD(CS.B / 2 - dtop, CS.H - dtop),
                  new PointD(-CS.B / 2 + dtop, CS.H - dtop),
                  new PointD(-CS.B / 2 + dlow, CS.H - CS.Hf + dlow),
          });
      switch (StirrupTemplate)
      {
        case 0:
          StirrupSet.Shapes.Add(new[] {
                        new PointD(-CS.Bw / 2 + clow, clow),
                        new PointD(CS.Bw / 2 - clow, clow),
                        new PointD(CS.Bw / 2 - ctop, CS.H - ctop),
                        new PointD(-CS.Bw / 2 + ctop, CS.H - ctop),
                        new PointD(-CS.Bw / 2 + clow, clow),
                    });
          StirrupSet.Ns = 2;
          break;

        case 1:
          // Each inner leg sits cover + 1.5 stirrup diameters + one bar diameter + the
          // GetStirrupCorner result in from the web side, computed separately at top and bottom so
          // the leg slants when the rows differ. With a zero corner value the leg centreline lies
          // half a stirrup and half a bar from the edge bar centre, touching that bar.
          double ws_top = GetStirrupCorner(N_upper, CS.Bw - 2 * c_upper, D_upper);
          double x1_L_top = -CS.Bw / 2 + c_upper + 1.5 * StirrupSet.D + D_upper + ws_top;
          double x1_R_top = CS.Bw / 2 - c_upper - 1.5 * StirrupSet.D - D_upper - ws_top;
          double ws_bot = GetStirrupCorner(N_lower, CS.Bw - 2 * c_lower, D_lower);
          double x1_L_bot = -CS.Bw / 2 + c_lower + 1.5 * StirrupSet.D + D_lower + ws_bot;
          double x1_R_bot = CS.Bw / 2 - c_lower - 1.5 * StirrupSet.D - D_lower - ws_bot;

          StirrupSet.Shapes.Add(new[] {
                      new PointD(-CS.Bw / 2 + clow, clow),
                      new PointD(x1_L_bot, clow),
                      new PointD(x1_L_top, CS.H - ctop),
                      new PointD(-CS.Bw / 2 + ctop, CS.H - ctop),
                      new PointD(-CS.Bw / 2 + clow, clow),
                  });
          StirrupSet.Shapes.Add(new[] {
                      new PointD(x1_R_bot, clow),
                      new PointD(CS.Bw / 2 - clow, clow),
                      new PointD(CS.Bw / 2 - ctop, CS.H - ctop),
                      new PointD(x1_R_top, CS.H - ctop),
                      new PointD(x1_R_bot, clow),
                  });
          StirrupSet.Ns = 4;
          break;
      }
    }

    #endregion

    /// <summary>
    /// Stirrups are applied first because the cover formulas below subtract the newly read
    /// StirrupSet.D; if the bar checks then fail, the stirrup settings stay changed while the bar
    /// properties do not.
    /// </summary>
    internal override bool TryUpdateFromIO(TReinfBar[] Bars, TCrossSectionStirrupSet Stirrups)
    {
      if (!TryUpdateStirrupsFromIO(Stirrups)) return false;
      // An empty bar array clears all four counts but keeps the previous covers and diameters.
      if (Bars.Length == 0)
      {
        N_upper = N_lower = 0;
        DN_upper = DN_lower = 0;
        return true;
      }
      // Check input bars
      if (Bars.Where(B => B.X < -CS.B / 2 || B.X > CS.B / 2 || B.Y < 0 || B.Y > CS.H).Count() > 0) return false;
      // Upper & Lower rows counter
      var rowsInWeb = Bars.Where(B => Math.Abs(B.X) < CS.Bw / 2).GroupBy(B => B.Y).Select(G => new { Y = G.Key, Bars = G.ToArray() }).OrderBy(L => L.Y).ToArray();
      // Bars strictly inside ±Bw/2 count as web bars and strictly outside as flange bars; a bar
      // centred exactly at ±Bw/2 is in neither group and is dropped. Rows group by exact Y
      // equality and are ordered bottom to top.
      var rowsInDeck = Bars.Where(B => Math.Abs(B.X) > CS.Bw / 2).GroupBy(B => B.Y).Select(G => new { Y = G.Key, Bars = G.ToArray() }).OrderBy(L => L.Y).ToArray();
      // Each region has only two rows, so more than two distinct heights cannot be represented.
      if (rowsInWeb.Length > 2) return false;
      if (rowsInDeck.Length > 2) return false;
      // Checks
      // Check if N bars are all the same diameters in the row
      // Check if N bars are symmetrical
      foreach (var R in rowsInWeb)
      {
        if (R.Bars.Select(B => B.D).Distinct().Count() > 1) return false;
        // Symmetry is judged by the X values of the row summing to zero through CF.Compare.
        if (CF.Compare(R.Bars.Sum(B => B.X), 0, 3) != 0) return false;
      }
      // Check if N bars are all the same diameters in the row
      // Check if N bars are symmetrical
      // Check if each row has an even number of bars
      foreach (var R in rowsInDeck)
      {
        // Flange rows are rebuilt as mirrored pairs, so an odd count cannot be represented.
        if (R.Bars.Length % 2 != 0) return false;
        if (R.Bars.Select(B => B.D).Distinct().Count() > 1) return false;
        if (CF.Compare(R.Bars.Sum(B => B.X), 0, 3) != 0) return false;
      }
      // All checks passed, fill the form
      N_upper = N_lower = 0;
      DN_upper = DN_lower = 0;
      foreach (var R in rowsInWeb)
      {
        // A web row below mid-height becomes the bottom row, otherwise the top row; if both rows
        // fall on the same side, the later, higher one overwrites the first.
        if (R.Bars[0].Y < CS.H / 2)
        {
          N_lower = R.Bars.Length;
          D_lower = R.Bars[0].D;
          // Inverts cbot = c_lower + stirrup D + D_lower / 2 from Update_V1: a bar at y = 0.048
          // with D = 0.02 and stirrup D = 0.008 gives c_lower = 0.03.
          c_lower = R.Bars[0].Y - R.Bars[0].D / 2 - StirrupSet.D;
        }
        else
        {
          N_upper = R.Bars.Length;
          D_upper = R.Bars[0].D;
          c_upper = CS.H - R.Bars[0].Y - R.Bars[0].D / 2 - StirrupSet.D;
        }
      }
      foreach (var R in rowsInDeck)
      {
        // Flange rows are split at the flange mid-depth CS.H - CS.Hf / 2.
        if (R.Bars[0].Y < CS.H - CS.Hf / 2)
        {
          // Halved because each count places one bar on each overhang.
          DN_lower = R.Bars.Length / 2;
          DD_lower = R.Bars[0].D;
          // Measured from the flange underside, inverting dbot in Update_V1.
          Dc_lower = R.Bars[0].Y - (CS.H - CS.Hf) - R.Bars[0].D / 2 - StirrupSet.D;
        }
        else
        {
          DN_upper = R.Bars.Length / 2;
          DD_upper = R.Bars[0].D;
          Dc_upper = CS.H - R.Bars[0].Y - R.Bars[0].D / 2 - StirrupSet.D;
        }
      }
      return true;
    }

    /// <summary>
    /// Maps Ns 2 to template 0 and 4 to template 1, and rejects any other value before copying
    /// anything; only then are Ss, D and α taken from the input.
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
      StirrupSet.Ss = Stirrups.Ss;
      StirrupSet.D = Stirrups.D;
      StirrupSet.α = Stirrups.α;
      return true;
    }
  }
}
