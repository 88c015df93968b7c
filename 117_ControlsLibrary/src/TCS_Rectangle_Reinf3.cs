/*
 * Builds the reinforcing-bar layout of a rectangular cross-section from per-side bar counts,
 * diameters and covers, and reads those values back from an explicit bar list. Update_V0,
 * Update_V1 and Update_V2 each rebuild Bars from the same N_*, D_* and c_* fields under different
 * placement rules: V0 measures cover to the bar edge, while V1 and V2 also add StirrupSet.D.
 * TryUpdateFromIO works the other way: it checks a bar array, sets counts and diameters, calls
 * Update() and then shifts the covers toward the input's mean heights. GetStirrupCorner reuses the
 * same two-layer split to return a spacing along the width.
 */
using System;
using System.Collections.Generic;
using System.Drawing .Design ;
using System .Drawing ;
using Equations4;
using System.Linq;
using ControlsLibrary .Properties ;

namespace ControlsLibrary
{
 public  class TCS_Rectangle_Reinf3 : TCS_Rectangle_Reinf2
 {
  public  TCS_Rectangle_Reinf3(TCS_Rectangle _CS ) : base (_CS)
  {
   Icon  = ControlsLibrary.Properties.Resources.Rectangle_2_64x64 ;
   CS  = _CS ;
   // With these defaults, 8 bottom bars become two layers of 4 and 6 top bars two layers of 3.
   c_left  = c_right = c_lower = c_upper = 0.03;
   D_lower = D_upper = 0.02;
   D_right = D_left = 0.012;
   N_upper = 6;
   N_lower = 8;
   N_left = N_right = 2;
  }

  /// <summary>
  /// Cover here reaches the bar edge and the stirrup is ignored; a count of 1 puts a single bar at
  /// mid-width, or at mid-height for the sides.
  /// </summary>
  protected override  void Update_V0()
  {
   var bars = new List<TReinfBar>();

   var dx = default(double);

   switch (N_upper )
   {
    case 0      :
     {
      break;
     }
    case 1  :
    {
     bars .Add(new TReinfBar(CS.B / 2d, CS.H - c_upper - D_upper / 2d, D_upper ));
     break;
    }
    default :
    {
     // Groups of four or more split into an outer layer of (N + 1) / 2 bars and an inner layer
     // with the rest: 6 gives 3 and 3, 5 gives 3 and 2. For 2 or 3 bars n2 is 0, so the second
     // loop never runs and its spacing is unused.
     var n1 = N_upper >= 4 ? (N_upper + 1) / 2 : N_upper;
     var n2 = N_upper - n1;

     // Example: B = 0.3, c = 0.03, D = 0.02 and n1 = 3 give dx = 0.22 / 2 = 0.11, so the bar
     // centres are at x = 0.04, 0.15 and 0.26.
     dx  = (CS.B - 2 * c_upper - D_upper ) / (n1 - 1);

     for (var i = 0; i < n1; i++)
     {
      bars .Add(new TReinfBar (c_upper + i * dx + D_upper / 2d, CS.H - c_upper - 0.5 * D_upper, D_upper ));
     }


     dx  = (CS.B - 2 * c_upper - D_upper ) / (n2 - 1);

     for (var i = 0; i < n2; i++)
     {
      // The inner layer is 2 D from the outer one, centre to centre, which leaves one bar diameter
      // of clear gap.
      bars .Add(new TReinfBar (c_upper + i * dx + D_upper / 2d, CS.H - c_upper - 2.5 * D_upper, D_upper ));
     }
     break;
    }
   }


   switch (N_lower )
   {
    case 0  :
   {
    break;
   }
    case 1  :
   {
    bars .Add(new TReinfBar (CS.B / 2d, c_lower + D_lower / 2d, D_lower ));
    break;
   }
    default :
   {
    var n1 = N_lower >= 4 ? (N_lower + 1) / 2 : N_lower;
    var n2 = N_lower - n1;

    dx  = (CS.B - 2 * c_lower - D_lower ) / (n1 - 1);

    for (var i = 0; i < n1; i++)
    {
     bars .Add(new TReinfBar (c_lower + i * dx + D_lower / 2d, c_lower + 0.5 * D_lower, D_lower ));
    }


    dx  = (CS.B - 2 * c_lower - D_lower ) / (n2 - 1);

    for (var i = 0; i < n2; i++)
    {
     bars .Add(new TReinfBar (c_lower + i * dx + D_lower / 2d, c_lower + 2.5 * D_lower, D_lower ));
    }
    break;
   }
   }


   switch (N_left)
   {
    case 0  :
   {
    break;
   }
    case 1  :
   {
    bars .Add(new TReinfBar (c_left + D_left / 2, CS.H / 2d, D_left ));
    break;
   }
    default :
   {
    // Side bars are spread evenly between the bottom and top covers, with both ends excluded.
    // Example: H = 0.5, covers 0.03 and N = 2 give dx ≈ 0.147, so y ≈ 0.177 and 0.323. The side
    // covers are not used here.
    dx = (CS.H - c_upper - c_lower) / (N_left + 1);

    for (var i = 0; i < N_left ; i++)
    {
     bars .Add(new TReinfBar (c_left + D_left / 2d, c_lower + ( i + 1) * dx , D_left ));
    }
    break;
   }
   }


   switch (N_right )
   {
    case 0  :
    {
     break;
    }
    case 1  :
    {
     bars .Add(new TReinfBar (CS.B - c_right - D_right / 2, CS.H / 2d, D_right )  );
     break;
    }
    default  :
    {
     dx = (CS.H - c_upper - c_lower) / (N_right + 1);

     for (var i = 0; i < N_right ; i++)
     {
      bars .Add(new TReinfBar (CS.B - c_right - D_right / 2d, c_lower + ( i + 1) * dx , D_right ));
     }
     break;
    }
   }


   Bars  = bars .ToArray();
  }

  protected override  void Update_V1()
  {
   var  bars = new List <TReinfBar>() ;

   var dx = default(double);
   var dy = default(double);
   // yl and yu are the distances from the bottom and top faces to the bar centres. They also serve
   // as the horizontal end positions of the top and bottom rows.
   var yl = c_lower + StirrupSet .D + D_lower / 2d;
   var yu = c_upper + StirrupSet .D + D_upper / 2d;


   switch (N_upper )
   {
    case 0 :
     {
      break;
     }
    case 1:
    {
     bars .Add(new TReinfBar (CS.B / 2d, CS.H - yu, D_upper ));
     break;
    }
    default:
    {
     var n1 = N_upper >= 4 ? (N_upper + 1) / 2 : N_upper;
     var n2 = N_upper - n1;

     dx = (CS.B - 2 * yu) / (n1 - 1);

     for (var i = 0; i < n1; i++)
     {
      bars .Add(new TReinfBar (yu + i * dx, CS.H - yu, D_upper ));
     }

     dx = (CS.B - 2 * yu) / (n2 - 1);

     for (var i = 0; i < n2; i++)
     {
      bars .Add(new TReinfBar (yu + i * dx, CS.H - yu - 2* D_upper, D_upper ));
     }
     break;
    }
   }


   switch (N_lower )
   {
    case 0  :
   {
    break;
   }
    case 1  :
   {
    bars .Add(new TReinfBar (CS.B / 2d, yl, D_lower ));
    break;
   }
    default :
   {
    var n1 = N_lower >= 4 ? (N_lower + 1) / 2 : N_lower;
    var n2 = N_lower - n1;

    dx = (CS.B - 2 * yl) / (n1 - 1);

    for (var i = 0; i < n1; i++)
    {
     bars .Add(new TReinfBar (yl + i * dx, yl, D_lower ));
    }

    dx = (CS.B - 2 * yl) / (n2 - 1);

    for (var i = 0; i < n2; i++)
    {
     bars .Add(new TReinfBar (yl + i * dx, yl + 2 * D_lower, D_lower ));
    }
    break;
   }
   }



   switch (N_left)
   {
    case 0  :
   {
    break;
   }
    case 1  :
   {
    bars .Add(new TReinfBar ((c_lower + c_upper) / 2d + StirrupSet .D + D_left / 2, CS.H / 2d, D_left ));
    break;
   }
    default :
   {
    // Side bars climb evenly from yl to H - yu, and their x moves from c_lower toward c_upper in
    // equal steps; with equal covers dx is 0 and every side bar shares one x.
    dx = (c_upper - c_lower) / (N_left + 1);
    dy = (CS.H - yu - yl) / (N_left + 1);

    for (var i = 0; i < N_left ; i++)
    {
     bars .Add(new TReinfBar ((i + 1) * dx + c_lower + StirrupSet .D + D_left / 2d, yl + ( i + 1) * dy , D_left ));
    }
    break;
   }
   }


   switch (N_right )
   {
    case 0  :
    {
     break;
    }
    case 1  :
    {
     bars .Add(new TReinfBar (CS.B - (c_lower + c_upper) / 2d - StirrupSet .D - D_right / 2, CS.H / 2d, D_right )  );
     break;
    }
    default  :
    {
     dx = (c_upper - c_lower) / (N_right + 1);
     dy = (CS.H - yu - yl) / (N_right + 1);

     for (var i = 0; i < N_right ; i++)
     {
      bars .Add(new TReinfBar (CS.B - (i + 1) * dx - c_lower - StirrupSet .D - D_right / 2d, yl + ( i + 1) * dy , D_right ));
     }
     break;
    }
   }


   Bars  = bars .ToArray();
  }

  protected override  void Update_V2()
  {
   var bars = new List<TReinfBar>();

   // x1, x2, x3 and x4 are the bottom, top, left and right covers each plus the stirrup diameter;
   // d1 to d4 are the matching half bar diameters.
   var x1 = c_lower + StirrupSet.D;
   var d1 = D_lower / 2;
   var x2 = c_upper + StirrupSet.D;
   var d2 = D_upper / 2;
   var x3 = c_left + StirrupSet.D;
   var d3 = D_left / 2;
   var x4 = c_right + StirrupSet.D;
   var d4 = D_right / 2;

   double dx;
   double dy;

   switch (N_upper )
   {
    case 0    :
     {
      break;
     }
    case 1:
    {
     bars .Add(new TReinfBar (CS.B / 2d, CS.H - x2 - d2, D_upper ));
     break;
    }
    default:
    {
     var n1 = N_upper >= 4 ? (N_upper + 1) / 2 : N_upper;
     var n2 = N_upper - n1;

     // The row runs from x3 + D/2 to B - x4 - D/2, so n1 - 1 equal gaps fill the space between the
     // left and right stirrups.
     dx = (CS.B - x3 - x4 - D_upper ) / (n1 - 1);

     for (var i = 0; i < n1; i++)
     {
      bars .Add(new TReinfBar (x3 + d2 + i * dx, CS.H - x2 - d2, D_upper ));
     }

     dx = (CS.B - x3 - x4 - D_upper ) / (n2 - 1);

     for (var i = 0; i < n2; i++)
     {
      bars .Add(new TReinfBar (x3 + d2 + i * dx, CS.H - x2- d2- 2* D_upper, D_upper ));
     }
     break;
    }
   }


   switch (N_lower )
   {
    case 0 :
   {
    break;
   }
    case 1 :
   {
    bars .Add(new TReinfBar (CS.B / 2d, x1 + d1, D_lower ));
    break;
   }
    default:
   {
    var n1 = N_lower >= 4 ? (N_lower + 1) / 2 : N_lower;
    var n2 = N_lower - n1;

    dx = (CS.B - x3 - x4 - D_lower ) / (n1 - 1);

    for (var i = 0; i < n1; i++)
    {
     bars .Add(new TReinfBar (x3 + d1 + i * dx, x1 + d1, D_lower ));
    }

    dx = (CS.B - x3 - x4 - D_lower ) / (n2 - 1);

    for (var i = 0; i < n2; i++)
    {
     bars .Add(new TReinfBar (x3 + d1 + i * dx, x1 + d1 + 2 * D_lower, D_lower ));
    }
    break;
   }
   }



   // There is no single-bar case here: N side bars are spaced between the bottom and top bar
   // centre heights, excluding both, so N = 1 lands exactly midway.
   if (N_left != 0)
   {
    dy = (CS.H - x2 - x1 - d1 - d2) / (N_left + 1);

    for (var i = 0; i < N_left ; i++)
    {
     bars .Add(new TReinfBar (x3 + d3, x1 + d1 + (i + 1) * dy , D_left ));
    }
   }


   if (N_right != 0)
   {
    dy = (CS.H - x2 - x1 - d1 - d2) / (N_right + 1);

    for (var i = 0; i < N_right ; i++)
    {
     bars .Add(new TReinfBar (CS.B - x4 - d4, x1 + d1 + (i + 1) * dy , D_right ));
    }
   }

   Bars  = bars .ToArray();
  }


  /// <summary>
  /// Bar counts and covers change only after every check has passed; a failed stirrup update or a
  /// failed check returns false first.
  /// </summary>
  internal override  bool TryUpdateFromIO(TReinfBar[] Bars, TCrossSectionStirrupSet Stirrups)
  {
   if (!TryUpdateStirrupsFromIO(Stirrups))
   {
    return false;
   }

   var upper_bars = default(TReinfBar[]);
   var lower_bars = default(TReinfBar[]);

   switch (Bars .Length )
   {
    case 0 :
    {
     N_right = N_upper = 0;
     N_lower = N_left = 0;
     return true;
    }
   }


   // Input X is measured from the section's centre line, from -B/2 to B/2, while Y runs from 0 to
   // H.
   if (Bars.Where(B => (B.X < -CS.B / 2d) || (B.X > CS.B / 2d) || (B.Y < 0) || (B.Y > CS.H)).Count() > 0)
   {
    return false;
   }


   // Each half-height group must use one diameter, have a mean X of 0 according to CF.Compare, and
   // have at most two exact Y values no more than 3 D apart.
   upper_bars = Bars .Where(B => B.Y < CS.H / 2d).ToArray();

   if (upper_bars.Length > 0)
   {
    if (upper_bars.Select(B => B.D).Distinct().Count() > 1)
    {
     return false;
    }

    if (CF.Compare(upper_bars.Average(B => B.X), 0, 3) != 0)
    {
     return false;
    }

    var l = upper_bars.GroupBy(B => B.Y).Select(G => new {Y = G.Key, bars = G.ToArray() }).OrderBy(L => L.Y).ToArray();

    if (l .Length > 2)
    {
     return false;
    }

    if (l.Length == 2 && Math.Abs (l[0].Y - l[1].Y) > 3 * upper_bars[0].D)
    {
     return false;
    }
   }

   lower_bars = Bars .Where(B => B.Y >= CS.H / 2d).ToArray();

   if (lower_bars.Length > 0)
   {
    if (lower_bars.Select(B => B.D).Distinct().Count() > 1)
    {
     return false;
    }

    if (CF.Compare(lower_bars.Average(B => B.X), 0, 3) != 0)
    {
     return false;
    }

    var l =lower_bars.GroupBy(B => B.Y).Select(G => new {Y = G.Key, bars = G.ToArray() }).OrderBy(L => L.Y).ToArray();

    if (l .Length > 2)
    {
     return false;
    }

    if (l.Length == 2 && Math.Abs (l[0].Y - l[1].Y) > 3 * lower_bars[0].D)
    {
     return false;
    }
   }


   // Side bars from the input are not kept; only the two half-height groups set counts.
   N_right = N_left = 0;

   if (upper_bars.Length > 0)
   {
    // The group below mid-height sets the lower count and diameter. this.Bars means the property,
    // not the parameter, and it is read only after Update() runs with the new values.
    N_lower = upper_bars .Count();

    D_lower = upper_bars[0].D;

    Update();

    // Example: input bars averaging 0.06 against generated bars averaging 0.05 raise c_lower by
    // 0.01.
    c_lower += upper_bars.Average(B => B.Y) - this.Bars.Where(B => B.Y < CS.H / 2d).Average(B => B.Y);
   }
   else
   {
    N_lower = 0;
   }


   if (lower_bars.Length > 0)
   {
    N_upper = lower_bars .Length ;

    D_upper = lower_bars[0].D;

    Update();

    // The upper cover is measured from the top, so the sign is reversed: input bars 0.01 higher
    // than the generated ones lower c_upper by 0.01.
    c_upper -= lower_bars.Average(B => B.Y) - this.Bars.Where(B => B.Y >= CS.H / 2d).Average(B => B.Y);
   }
   else
   {
    N_upper = 0;
   }

   return true;
  }


  protected override  double GetStirrupCorner(int N, double Width, double D)
  {
   var n1 = N >= 4 ? (N + 1) / 2 : N;
   // n1 is the outer-layer count from the same split as the placement methods. The divisor takes
   // the width less one bar diameter and two stirrup diameters.
   var dx = (Width - D - 2 * StirrupSet.D) / (n1 - 1);

   if (n1 <= 3)
   {
    return dx;
   }

   else
   {
    // For more than three outer bars the result spans (n1 + 1) / 2 gaps by integer division: n1 =
    // 4 gives 2 dx, and n1 = 5 gives 3 dx.
    return dx * Convert.ToInt32((n1 + 1) / 2);
   }
  }
 }
}
