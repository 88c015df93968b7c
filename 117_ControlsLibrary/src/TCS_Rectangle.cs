/*
 * Defines a rectangular reinforced concrete section of height H and width B. The constructor
 * registers four reinforcement layouts and selects the first one. Update rebuilds the outline from
 * the two dimensions and then updates the reinforcement. PrepareGr relies on that outline for its
 * two dimension lines.
 */
using System.Linq;
using Equations4.DynamicGraphics;
using Equations4;

namespace ControlsLibrary
{
  /// <summary>
  /// Rectangle with reinforcement concrete section
  /// </summary>
  public class TCS_Rectangle : ConcreteCrossSection
  {
    /// <summary>
    /// Height
    /// </summary>
    [CSProperty(0, 999999, true)]
    [MyCategory("Dimension")]
    [MyDescription("Height")]
    public double H { get; set; }

    /// <summary>
    /// Width
    /// </summary>
    [CSProperty(0, 999999, true)]
    [MyCategory("Dimension")]
    [MyDescription("Width")]
    public double B { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    public TCS_Rectangle(double _H, double _B)
    {
      H = _H;
      B = _B;

      // Four reinforcement layouts are registered in this order, and SelectedReinf indexes into
      // this list.
      Reinfs.Add(new TCS_Rectangle_Reinf1(this));
      Reinfs.Add(new TCS_Rectangle_Reinf2(this));
      Reinfs.Add(new TCS_Rectangle_Reinf3(this));
      Reinfs.Add(new TCS_Rectangle_Reinf4(this));

      SelectedReinf = 0;

      FormCode = eFormCodes.RC_RectangleSection;
    }

    /// <summary>
    /// Method Update. Updates all the cross section from individual parameters.
    /// </summary>
    public override void Update()
    {
      // The first corner is repeated at the end so the polygon is closed: for B = 300 and H = 500
      // the path runs (0,0), (300,0), (300,500), (0,500) and back to (0,0).
      Outline = new PointD[]
      {
        new PointD(0, 0),
        new PointD(B, 0),
        new PointD(B, H),
        new PointD(0, H),
        new PointD(0, 0)
      };

      Reinf.Update();
    }

    public override void PrepareGr(TDimStyle DimStyle, PointD? P, bool DrawReinf)
    {
      base.PrepareGr(DimStyle, P, DrawReinf);

      // Outline[0] to Outline[1] spans the width along y = 0, and Outline[1] to Outline[2] spans
      // the height at x = B, so Update must run first.
      Gr.DrawDimX(Outline[0], Outline[1]);
      Gr.DrawDimY(Outline[1], Outline[2]);
    }
  }
}
