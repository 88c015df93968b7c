/*
 * Defines the AASHTO detailing-rule result lines. Each is a OneDetailingRulesLineVM with its check
 * type fixed in the base call and its rule inputs stored as properties. Area rules create their
 * item from a component id only, while spacing and diameter rules receive a ready DetailingItemVM.
 * The pretensioned tendon spacing line derives its dimensioning points from its two tendon
 * centers. DetailingRulesResultAASHTOVM marks the collected results as the detailing rules
 * chapter.
 */
using MelnoVex.Document;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace MelnoVex.Results {
  /// <summary>
  /// Minimum total longitudinal reinforcement area. The item carries only the component id; the
  /// mild steel and prestressing areas and strengths are kept for display.
  /// </summary>
  public class MinReinfAreaAASHTOVM : OneDetailingRulesLineVM {
    public MinReinfAreaAASHTOVM(double value, double limitValue, double checkValue, 
                      int idComponent,
                      double As, double Ag, double Aps, double ApsFpu,
                      double Fy, double Fpu, double Fc)
          : base(value, limitValue, checkValue, EDetailingRuleCheckType.eMinTotalLongReinfAs, new DetailingItemVM(idComponent)) {
      // Each parameter has the same name as its property, so this. is needed to target the
      // property rather than the parameter.
      this.As = As;
      this.Ag = Ag;
      this.Aps = Aps;
      this.ApsFpu = ApsFpu;
      this.Fy = Fy;
      this.Fpu = Fpu;
      this.Fc = Fc;
    }

    public double As { get; set; }
    public double Ag { get; set; }

    public double Aps { get; set; }
    public double ApsFpu { get; set; }

    public double Fy { get; set; }
    public double Fpu { get; set; }

    public double Fc { get; set; }
  } // MinReinfAreaAASHTOVM


  /// <summary>
  /// Minimum shear reinforcement area, fixed to eMinTotalShearAs, with a reference to the related
  /// shear model item.
  /// </summary>
  public class MinTransvReinfAreaAASHTOVM : OneDetailingRulesLineVM {
    public MinTransvReinfAreaAASHTOVM(double value, double limitValue, double checkValue, int idComponent,
                                      double Lambda, double Bv, 
                                      double Fy, double Fc,
                                      ShearModelItemVM shearItemVM)
        : base(value, limitValue, checkValue, EDetailingRuleCheckType.eMinTotalShearAs, new DetailingItemVM(idComponent)) {
      // Av starts equal to Value, but both have public setters, so a later change to one is not
      // mirrored in the other.
      Av = value;
      this.Lambda = Lambda;
      this.Bv = Bv;
      this.Fy = Fy;
      this.Fc = Fc;
      ShearItemVM = shearItemVM;
    }

    public double Av { get; set; }


    public double Lambda { get; set; }
    public double Bv { get; set; }

    public double Fy { get; set; }


    public double Fc { get; set; }

    public ShearModelItemVM ShearItemVM { get; set; }
  } // MinTransvReinfAreaAASHTOVM


  public class MaxSpacingTransvReinfAASHTOVM : OneDetailingRulesLineVM {

    public MaxSpacingTransvReinfAASHTOVM(double value, double limitValue, double checkValue,
        DetailingItemVM itemVM, double Dv, bool VuLessFc, ShearModelItemVM shearItemVM)
        : base(value, limitValue, checkValue, EDetailingRuleCheckType.eMaxShearStirrupSpacing, itemVM, null) {
      this.Dv = Dv;
      this.VuLessFc = VuLessFc;
      this.ShearItemVM = shearItemVM;
    }

    public double Dv { get; set; }
    public bool VuLessFc { get; set; }
    public ShearModelItemVM ShearItemVM { get; set; }
  } // MaxSpacingTransvReinfAASHTOVM


  /// <summary>
  /// Adds nothing to the base line beyond fixing the check type to eMinColumnLongReinfDiameter.
  /// </summary>
  public class MinColumnLongReinfDiameterAASHTOVM : OneDetailingRulesLineVM {
    public MinColumnLongReinfDiameterAASHTOVM(double value, double limitValue, double checkValue,
        DetailingItemVM itemVM)
        : base(value, limitValue, checkValue, EDetailingRuleCheckType.eMinColumnLongReinfDiameter, itemVM) {
    }
  } // MinColumnLongReinfDiameterAASHTOVM


  /// <summary>
  /// Minimum spacing of pretensioned tendons, holding the two tendon centers, their diameters and
  /// the aggregate and center-distance inputs.
  /// </summary>
  public class MinSpacingPreTendonsAASHTOVM : OneDetailingRulesLineVM {
    public MinSpacingPreTendonsAASHTOVM(double value, double limitValue, double checkValue,
                                        DetailingItemVM itemVM, Point2D point1, Point2D point2,
                                        double dg,  double minCenterDistance,
                                        double diameterTendon1, double diameterTendon2)
        : base(value, limitValue, checkValue, EDetailingRuleCheckType.eMinPreTendonSpacing, itemVM) {
      Point1 = point1;
      Point2 = point2;
      Dg = dg;
      MinCenterDistance = minCenterDistance;
      DiameterTendon1 = diameterTendon1;
      DiameterTendon2 = diameterTendon2;
    }

    public Point2D Point1 { get; set; }
    public Point2D Point2 { get; set; }
    public double Dg { get; set; }
    public double MinCenterDistance { get; set; }
    public double DiameterTendon1 { get; set; }
    public double DiameterTendon2 { get; set; }

    /// <summary>
    /// A new two-element list holding the two tendon centers is built on each read.
    /// </summary>
    public IList<Point2D> Bars {
      get {
        return new List<Point2D>() { Point1, Point2 };
      }
    } // Bars


    /// <summary>
    /// Returns the two points used to dimension the gap. The list is empty when Value is not above
    /// zero, when the centers coincide, or when the computed points are not Value apart.
    /// </summary>
    public IList<Point2D> DimPoints {
      get {
        if (Numeric.IsMore(Value, 0)) {
          double distance = Point1.GetDistanceToPoint(Point2);

          if (!Numeric.IsZero(distance)) {
            // Half of each tendon diameter, as a fraction of the center distance. Centers 100
            // apart with diameters 20 and 30 give k1 = 0.1 and k2 = 0.15.
            double k1 = DiameterTendon1 / distance / 2;
            double k2 = DiameterTendon2 / distance / 2;

            Point2D pointTendon1 = BoolOperations.GetPointOnLineByRelativePosition(Point1, Point2, k1);
            // Each point is measured from its own tendon's center toward the other center, which
            // is why the arguments are swapped.
            Point2D pointTendon2 = BoolOperations.GetPointOnLineByRelativePosition(Point2, Point1, k2);

            // The pair is returned only when its spacing matches Value under Numeric.AreEquals;
            // otherwise control falls through to the empty list.
            if (Numeric.AreEquals(pointTendon1.GetDistanceToPoint(pointTendon2), Value)) {
              return new List<Point2D>() { pointTendon1, pointTendon2 };
            }
          }
        }

        return new List<Point2D>();
      }
    } // DimPoints

  } // MinSpacingPreTendonsAASHTOVM


  /// <summary>
  /// Adds no state to DetailingRulesResultVM; it only reports its output type.
  /// </summary>
  public class DetailingRulesResultAASHTOVM : DetailingRulesResultVM {

    public DetailingRulesResultAASHTOVM()
      : base() {
    }


    public override OutputType OutputType {
      get { return OutputType.DetailingRulesChapter; }
    } // OutputType

  } // DetailingRulesResultAASHTOVM

}
