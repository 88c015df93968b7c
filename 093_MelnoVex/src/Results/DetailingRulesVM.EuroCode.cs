/*
 * Defines the Eurocode detailing-rule result lines and their national variants, each derived from
 * OneDetailingRulesLineVM with a fixed check type and the inputs of one rule. Base classes hold
 * the inputs that all variants share, and the DIN, UNE, NF, ONORM, NEN and BS classes add their
 * own. Some variants pass zero for base inputs they replace with another value. A few lines
 * compute figures on read: the BS column line evaluates Omega_wd, AlphaN and AlphaS, and the bar
 * distance line picks the bar pair whose spacing equals Value. All other classes only store the
 * values handed to their constructors.
 */
using MelnoVex.Document;
using System.Collections.Generic;

namespace MelnoVex.Results
{
    /// <summary>
    /// Maximum total longitudinal reinforcement area. The item is built from the component id
    /// alone, and Ac and MaxAreaCoeff are kept alongside the check numbers.
    /// </summary>
    public class MaxReinfAreaECVM : OneDetailingRulesLineVM {
        public MaxReinfAreaECVM(double value, double limitValue, double checkValue,
                                int idComponent,
                                double ac, double maxAreaCoeff)
            : base(value, limitValue, checkValue, EDetailingRuleCheckType.eMaxTotalLongReinfAs, new DetailingItemVM(idComponent)) {
            Ac = ac;
            MaxAreaCoeff = maxAreaCoeff;
        } // MaxReinfAreaECVM

        public double Ac { get; set; }
        public double MaxAreaCoeff { get; set; }
    } // MaxReinfAreaECVM

    /// <summary>
    /// Column variant of the maximum area rule, taking the same inputs.
    /// </summary>
    public class MaxReinfAreaColumnECVM : MaxReinfAreaECVM {
        public MaxReinfAreaColumnECVM(double value, double limitValue, double checkValue,
                               int idComponent,
                               double ac, double maxAreaCoeff)
            : base(value, limitValue, checkValue, idComponent, ac, maxAreaCoeff) {
            // Runs after the base constructor has set eMaxTotalLongReinfAs and replaces it with
            // the column check type. Without this line, column results would carry the general
            // type.
            CheckType = EDetailingRuleCheckType.eMaxTotalLongReinfAsColumn;
        } // MaxReinfAreaColumnECVM
    } // MaxReinfAreaColumnECVM

    /// <summary>
    /// Minimum shear reinforcement ratio, built from the component id alone. The national variants
    /// below reuse it and may store zero in Fck or Fyk.
    /// </summary>
    public class MinShearRatioECVM : OneDetailingRulesLineVM {
        public MinShearRatioECVM(double value, double limitValue, double checkValue,
                                 int idComponent,
                                 double asw, double bw, double alpha, double fck, double fyk, ShearModelItemVM shearItemVM)
            : base(value, limitValue, checkValue, EDetailingRuleCheckType.eMinTotalShearAs, new DetailingItemVM(idComponent)) {
            Asw = asw;
            Fck = fck;
            Fyk = fyk;
            Bw = bw;
            Alpha = alpha;
            ShearItemVM = shearItemVM;
        } // MinShearRatioECVM

        public double Asw { get; set; }

        public double Bw { get; set; }
        public double Alpha { get; set; }


        public double Fck { get; set; }
        public double Fyk { get; set; }

        public ShearModelItemVM ShearItemVM { get; set; }
    } // MinShearRatioECVM

    /// <summary>
    /// DIN variant: the base Fck is passed as 0, and Fctm and Coeff are stored instead, so Fck
    /// always reads 0 on a freshly built line.
    /// </summary>
    public class MinShearRatioEC_DIN_VM : MinShearRatioECVM {
        public MinShearRatioEC_DIN_VM(double value, double limitValue, double checkValue,
                              int idComponent,
                              double asw, double bw, double alpha, double fctm, double fyk, double coeff, ShearModelItemVM shearItemVM)
            : base(value, limitValue, checkValue, idComponent, asw, bw, alpha, 0, fyk, shearItemVM) {
            Fctm = fctm;
            Coeff = coeff;
        } // MinShearRatioEC_DIN_VM

        public double Fctm { get; set; }
        public double Coeff { get; set; }
    } // MinShearRatioEC_DIN_VM

    /// <summary>
    /// UNE variant: Fck is likewise passed as 0, with Fctm kept in its own property.
    /// </summary>
    public class MinShearRatioEC_UNE_VM : MinShearRatioECVM {
        public MinShearRatioEC_UNE_VM(double value, double limitValue, double checkValue,
                                      int idComponent,
                                      double asw, double bw, double alpha, double fctm, double fyk, ShearModelItemVM shearItemVM)
            : base(value, limitValue, checkValue, idComponent, asw, bw, alpha, 0, fyk, shearItemVM) {
            Fctm = fctm;
        } // MinShearRatioEC_UNE_VM

        public double Fctm { get; set; }
    } // MinShearRatioEC_UNE_VM

    /// <summary>
    /// ONORM variant: both Fck and Fyk are passed as 0 to the base, with Fctm and Fyd stored in
    /// their place, so the base strength properties read 0 here.
    /// </summary>
    public class MinShearRatioEC_ONORM_VM : MinShearRatioECVM {
        public MinShearRatioEC_ONORM_VM(double value, double limitValue, double checkValue,
                                        int idComponent, 
                                        double asw, double bw, double alpha, double fctm, double fyd, ShearModelItemVM shearItemVM)
            : base(value, limitValue, checkValue, idComponent, asw, bw, alpha, 0, 0, shearItemVM) {
            Fctm = fctm;
            Fyd = fyd;
        } // MinShearRatioEC_ONORM_VM

        public double Fctm { get; set; }
        public double Fyd { get; set; }
    } // MinShearRatioEC_ONORM_VM


    /// <summary>
    /// Maximum spacing of shear stirrups. The line receives a ready DetailingItemVM and passes null
    /// input forces explicitly; D, Alpha and the shear item are shared by every national variant
    /// below.
    /// </summary>
    public class MaxShearStirrupsDistanceECVM : OneDetailingRulesLineVM {

        public MaxShearStirrupsDistanceECVM(double value, double limitValue, double checkValue, 
                                            DetailingItemVM itemVM, double d, double alpha, ShearModelItemVM shearItemVM) 
            : base(value, limitValue, checkValue, EDetailingRuleCheckType.eMaxShearStirrupSpacing, itemVM, null) {
            D = d;
            Alpha = alpha;
            ShearItemVM = shearItemVM;
        } // MaxShearStirrupsDistanceECVM


        public double D { get; set; }
        public double Alpha { get; set; }
        public ShearModelItemVM ShearItemVM { get; set; }
    } // MaxShearStirrupsDistanceECVM

    /// <summary>
    /// DIN variant, adding H, CoeffH, MaxDistValue, the shear values Ved, Vrdc and Vrdmax, and Fck.
    /// </summary>
    public class MaxShearStirrupsDistanceEC_DIN_VM : MaxShearStirrupsDistanceECVM {
        public MaxShearStirrupsDistanceEC_DIN_VM(double value, double limitValue, double checkValue,
                                            DetailingItemVM itemVM, double d, double alpha, double h, double coeffH, double maxDistValue, 
                                            double ved, double vrdc, double vrdmax, double fck, ShearModelItemVM shearItemVM)
            : base(value, limitValue, checkValue, itemVM, d, alpha, shearItemVM) {
            this.H = h;
            this.CoeffH = coeffH;
            this.MaxDistValue = maxDistValue;
            this.Ved = ved;
            this.Vrdc = vrdc;
            this.Vrdmax = vrdmax;
            this.Fck = fck;
        } 

        public double H { get; set; }
        public double CoeffH { get; set; }
        public double MaxDistValue { get; set; }
        public double Ved { get; set; }
        public double Vrdc { get; set; }
        public double Vrdmax { get; set; }
        public double Fck { get; set; }
    }

    /// <summary>
    /// UNE variant, adding CoeffD, MaxDistValue, Ved and Vrdmax; unlike DIN it keeps no Vrdc, H or
    /// Fck.
    /// </summary>
    public class MaxShearStirrupsDistanceEC_UNE_VM : MaxShearStirrupsDistanceECVM {
        public MaxShearStirrupsDistanceEC_UNE_VM(double value, double limitValue, double checkValue,
                                                 DetailingItemVM itemVM, double d, double alpha, 
                                                 double coeffD, double maxDistValue, double ved, double vrdmax, ShearModelItemVM shearItemVM)
            : base(value, limitValue, checkValue, itemVM, d, alpha, shearItemVM) {
            this.CoeffD = coeffD;
            this.MaxDistValue = maxDistValue;
            this.Ved = ved;
            this.Vrdmax = vrdmax;
        } // MaxShearStirrupsDistanceEC_UNE_VM

        public double CoeffD { get; set;}
        public double MaxDistValue { get; set; }
        public double Ved { get; set; }
        public double Vrdmax { get; set; }
    } // MaxShearStirrupsDistanceEC_UNE_VM

    /// <summary>
    /// NF variant; H is its only extra input.
    /// </summary>
    public class MaxShearStirrupsDistanceEC_NF_VM : MaxShearStirrupsDistanceECVM {

        public MaxShearStirrupsDistanceEC_NF_VM(double value, double limitValue, double checkValue, 
                                                DetailingItemVM itemVM, double d, double alpha, double h, ShearModelItemVM shearItemVM)
            : base(value, limitValue, checkValue, itemVM, d, alpha, shearItemVM) {
            this.H = h;
        } // MaxShearStirrupsDistanceEC_NF_VM

        public double H { get; set; }
    } // MaxShearStirrupsDistanceEC_NF_VM


    /// <summary>
    /// Same shape as the NEN variant, storing one MaxDistance; only the class type tells the two
    /// apart.
    /// </summary>
    public class MaxShearStirrupsDistanceEC_ONORM_VM : MaxShearStirrupsDistanceECVM {
        public MaxShearStirrupsDistanceEC_ONORM_VM(double value, double limitValue, double checkValue, 
                                                   DetailingItemVM itemVM, double d, double alpha, double maxDistance, ShearModelItemVM shearItemVM)
            : base(value, limitValue, checkValue, itemVM, d, alpha, shearItemVM) {
            this.MaxDistance = maxDistance;
        } // MaxShearStirrupsDistanceEC_ONORM_VM

        public double MaxDistance { get; set; }
    } // MaxShearStirrupsDistanceEC_ONORM_VM

    /// <summary>
    /// NEN variant with a single MaxDistance input, matching the ONORM class member for member.
    /// </summary>
    public class MaxShearStirrupsDistanceEC_NEN_VM : MaxShearStirrupsDistanceECVM {
        public MaxShearStirrupsDistanceEC_NEN_VM(double value, double limitValue, double checkValue, 
                                                   DetailingItemVM itemVM, double d, double alpha, double maxDistance, ShearModelItemVM shearItemVM)
            : base(value, limitValue, checkValue, itemVM, d, alpha, shearItemVM) {
            this.MaxDistance = maxDistance;
        } // MaxShearStirrupsDistanceEC_NEN_VM

        public double MaxDistance { get; set; }
    } // MaxShearStirrupsDistanceEC_NEN_VM

    /// <summary>
    /// Maximum stirrup spacing in columns, fixed to eMaxColumnShearStirrupSpacing and keeping
    /// DiameterCoeff, MinDiameter, MinCssDimension and MaxValue.
    /// </summary>
    public class MaxStirrupsDistanceColumnECVM : OneDetailingRulesLineVM {
        public MaxStirrupsDistanceColumnECVM(double value, double limitValue, double checkValue,
                                           DetailingItemVM itemVM,
                                          double diamCoeff, double minDiameter, double minCssDimension, double maxValue)
            : base(value, limitValue, checkValue, EDetailingRuleCheckType.eMaxColumnShearStirrupSpacing, itemVM) {
            // The parameter diamCoeff is stored under the property name DiameterCoeff.
            this.DiameterCoeff = diamCoeff;
            this.MinDiameter = minDiameter;
            this.MinCssDimension = minCssDimension;
            this.MaxValue = maxValue;
        } // MaxStirrupsDistanceColumnECVM

        public double DiameterCoeff { get; set; }
        public double MinDiameter { get; set; }
        public double MinCssDimension { get; set; }
        public double MaxValue { get; set; }
    } // MaxStirrupsDistanceColumnECVM


    /// <summary>
    /// BS column stirrup spacing line. It derives from the base line directly rather than from
    /// MaxStirrupsDistanceColumnECVM, yet uses the same check type, and it computes Omega_wd,
    /// AlphaN and AlphaS from its stored inputs on every read.
    /// </summary>
    public class MaxStirrupsDistanceColumnEC_BS_VM : OneDetailingRulesLineVM {
        public MaxStirrupsDistanceColumnEC_BS_VM(double value, double limitValue, double checkValue,
                                           DetailingItemVM itemVM, bool isRectangle, 
                                           double asw, 
                                           double stirrupLength, double fyd, double ac, double fcd,
                                           double suma_bi_b0h0,  double b0, double h0)
            : base(value, limitValue, checkValue, EDetailingRuleCheckType.eMaxColumnShearStirrupSpacing, itemVM) {
            IsRectangle = isRectangle;
            Asw = asw;
            StirrupLength = stirrupLength;
            Fyd = fyd;
            Ac = ac;
            Fcd = fcd;
            Suma_bi_b0h0 = suma_bi_b0h0;
            B0 = b0;
            H0 = h0;
        } // MaxStirrupsDistanceColumnEC_BS_VM

        /// <summary>
        /// The inputs have private setters, but Value in the base class does not, so the derived
        /// figures below can still change through Value.
        /// </summary>
        public bool IsRectangle { get; private set; }
        public double Asw { get; private set; }
        public double StirrupLength { get; private set; }
        public double Fyd { get; private set; }
        public double Ac { get; private set; }
        public double Fcd { get; private set; }
        public double Suma_bi_b0h0 { get; private set; }

        public double B0 { get; private set; }
        public double H0 { get; private set; }

        /// <summary>
        /// D0 simply returns B0, and S returns the line's Value, so changing Value changes S and
        /// every factor built on it.
        /// </summary>
        public double D0 { get { return B0; } }
        public double S { get { return Value; } }

        /// <summary>
        /// Computed as Asw × StirrupLength / S × Fyd / (Ac × Fcd). For example, Asw 50,
        /// StirrupLength 2000, S 100, Fyd 435, Ac 200000 and Fcd 20 give 1000 × 435 / 4000000 =
        /// 0.10875.
        /// </summary>
        public double Omega_wd {
            get {
                // If S, Ac or Fcd counts as zero under Numeric.IsZero, the property returns 0
                // instead of an infinite or undefined quotient.
                if (!Numeric.IsZero(S) && !Numeric.IsZero(Ac) && !Numeric.IsZero(Fcd)) {
                    return Asw * StirrupLength / S * Fyd / (Ac * Fcd);
                }
                return 0;
            }
        } // Omega_wd


        /// <summary>
        /// One minus the stored sum: a Suma_bi_b0h0 of 0.3 gives 0.7. Nothing clamps the result, so
        /// a sum above 1 gives a negative factor.
        /// </summary>
        public double AlphaN { get { return (1 - Suma_bi_b0h0); } }

        /// <summary>
        /// For S 100, B0 400 and H0 500 this gives (1 − 50/400) × (1 − 50/500) = 0.875 × 0.9 =
        /// 0.7875. Unlike Omega_wd there is no zero check, so a zero B0 or H0 yields an infinite or
        /// NaN result from the double division.
        /// </summary>
        public double AlphaS {
            get {
                // rectangular shape of the stirrup is assumed
                return (1 - (S / 2) / B0) * (1- (S / 2) / H0);
                
           }
        } // AlphaS

    } // MaxStirrupsDistanceColumnEC_BS_VM

    

    /// <summary>
    /// Maximum spacing of torsion stirrups, fixed to eMaxTorsionStirrupSpacing with null input
    /// forces. It carries both a shear and a torsion model item and adds U to the D and Alpha of
    /// the shear rule.
    /// </summary>
    public class MaxTorsionStirrupsDistanceECVM : OneDetailingRulesLineVM {

        public MaxTorsionStirrupsDistanceECVM(double value, double limitValue, double checkValue,
                                              DetailingItemVM itemVM, double d, double alpha, double u, ShearModelItemVM shearItemVM, TorsionModelItemVM torsionItemVM)
            : base(value, limitValue, checkValue, EDetailingRuleCheckType.eMaxTorsionStirrupSpacing, itemVM, null) {
            this.D = d;
            this.Alpha = alpha;
            this.U = u;
            ShearItemVM = shearItemVM;
            TorsionItemVM = torsionItemVM;
        } // MaxTorsionStirrupsDistanceECVM

        public double D { get; set; }
        public double Alpha { get; set; }
        public double U { get; set; }
        public ShearModelItemVM ShearItemVM { get; set; }
        public TorsionModelItemVM TorsionItemVM { get; set; }
    } // MaxTorsionStirrupsDistanceECVM

    /// <summary>
    /// DIN torsion variant, mirroring the extra fields of the DIN shear stirrup line on top of the
    /// torsion base.
    /// </summary>
    public class MaxTorsionStirrupsDistanceEC_DIN_VM : MaxTorsionStirrupsDistanceECVM {
        public MaxTorsionStirrupsDistanceEC_DIN_VM(double value, double limitValue, double checkValue,
                                                    DetailingItemVM itemVM, double d, double alpha, double u,
                                                    double h, double coeffH, double maxDistValue,
                                            double ved, double vrdc, double vrdmax, double fck, ShearModelItemVM shearItemVM, TorsionModelItemVM torsionItemVM)
            : base(value, limitValue, checkValue, itemVM, d, alpha, u, shearItemVM, torsionItemVM) {
            this.H = h;
            this.CoeffH = coeffH;
            this.MaxDistValue = maxDistValue;
            this.Ved = ved;
            this.Vrdc = vrdc;
            this.Vrdmax = vrdmax;
            this.Fck = fck;
        }

        public double H { get; set; }
        public double CoeffH { get; set; }
        public double MaxDistValue { get; set; }
        public double Ved { get; set; }
        public double Vrdc { get; set; }
        public double Vrdmax { get; set; }
        public double Fck { get; set; }
    }


    /// <summary>
    /// UNE torsion variant, mirroring the UNE shear stirrup line's CoeffD, MaxDistValue, Ved and
    /// Vrdmax.
    /// </summary>
    public class MaxTorsionStirrupsDistanceEC_UNE_VM : MaxTorsionStirrupsDistanceECVM {
        public MaxTorsionStirrupsDistanceEC_UNE_VM(double value, double limitValue, double checkValue, 
                                                  DetailingItemVM itemVM, double d, double alpha, double u,
                                                  double coeffD, double maxDistValue, double ved, 
                                                  double vrdmax, ShearModelItemVM shearItemVM, TorsionModelItemVM torsionItemVM)
          : base(value, limitValue, checkValue, itemVM, d, alpha, u, shearItemVM, torsionItemVM) {
            this.CoeffD = coeffD;
            this.MaxDistValue = maxDistValue;
            this.Ved = ved;
            this.Vrdmax = vrdmax;
        } // MaxTorsionStirrupsDistanceEC_UNE_VM

        public double CoeffD { get; set; }
        public double MaxDistValue { get; set; }
        public double Ved { get; set; }
        public double Vrdmax { get; set; }
    } // MaxTorsionStirrupsDistanceEC_UNE_VM

    /// <summary>
    /// ONORM torsion variant, storing one MaxDistance, the same shape as the NEN torsion class.
    /// </summary>
    public class MaxTorsionStirrupsDistanceEC_ONORM_VM : MaxTorsionStirrupsDistanceECVM {
        
        public MaxTorsionStirrupsDistanceEC_ONORM_VM(double value, double limitValue, double checkValue,
                                                   DetailingItemVM itemVM, double d, double alpha, double u,
                                                   double maxDistance, ShearModelItemVM shearItemVM, TorsionModelItemVM torsionItemVM)
            : base(value, limitValue, checkValue, itemVM, d, alpha, u, shearItemVM, torsionItemVM) {
            this.MaxDistance = maxDistance;
        } // MaxTorsionStirrupsDistanceEC_ONORM_VM

        public double MaxDistance { get; set; }
    } // MaxTorsionStirrupsDistanceEC_ONORM_VM

    /// <summary>
    /// NEN torsion variant with a single MaxDistance input.
    /// </summary>
    public class MaxTorsionStirrupsDistanceEC_NEN_VM : MaxTorsionStirrupsDistanceECVM {
        public MaxTorsionStirrupsDistanceEC_NEN_VM(double value, double limitValue, double checkValue, 
                                                   DetailingItemVM itemVM, double d, double alpha, double u,
                                                   double maxDistance, ShearModelItemVM shearItemVM, TorsionModelItemVM torsionItemVM)
            : base(value, limitValue, checkValue, itemVM, d, alpha, u, shearItemVM, torsionItemVM) {
            this.MaxDistance = maxDistance;
        } // MaxTorsionStirrupsDistanceEC_NEN_VM

        public double MaxDistance { get; set; }
    } // MaxTorsionStirrupsDistanceEC_NEN_VM

    /// <summary>
    /// Minimum spacing between ducts or tendons. Unlike most lines, the check type is a constructor
    /// argument, which the two subclasses below fix. The two dimension points are stored as given
    /// rather than derived from bar positions.
    /// </summary>
    public class MinDuctSpacingECVM : OneDetailingRulesLineVM {
        public MinDuctSpacingECVM(double value, double limitValue, double checkValue,
                                  DetailingItemVM itemVM, double k1, double ductDiameter, double k2, double dg, double minDistance,
                                  Point2D dimPoint1, Point2D dimPoint2, EDetailingRuleCheckType checkType)
            : base(value, limitValue, checkValue, checkType, itemVM) {
            K1 = k1;
            DuctDiameter = ductDiameter;
            K2 = k2;
            Dg = dg;
            MinDistance = minDistance;
            DimPoint1 = dimPoint1;
            DimPoint2 = dimPoint2;
        }

        public double K1 { get; set; }

        public double DuctDiameter { get; set; }
        public double K2 { get; set; }
        public double Dg { get; set; }
        public double MinDistance { get; set; }

        public Point2D DimPoint1 { get; set; }
        public Point2D DimPoint2 { get; set; }
    } // MinDuctSpacingECVM

    /// <summary>
    /// Post-tensioning duct variant, fixing the check type to eMinPostTendonDuctsSpacing.
    /// </summary>
    public class MinPostTendonDuctSpacingECVM : MinDuctSpacingECVM {
        public MinPostTendonDuctSpacingECVM(double value, double limitValue, double checkValue,
                                           DetailingItemVM itemVM, double k1, double ductDiameter, double k2,
                                           double dg, double minDistance,
                                          Point2D dimPoint1, Point2D dimPoint2)
            : base(value, limitValue, checkValue, itemVM, k1, ductDiameter, k2, dg, minDistance, dimPoint1, dimPoint2,
                 EDetailingRuleCheckType.eMinPostTendonDuctsSpacing) {
        }

    } // MinPostTendonDuctSpacingECVM


    /// <summary>
    /// Pretensioned tendon variant, fixing eMinPreTendonSpacing, the same check type the AASHTO
    /// tendon spacing line uses.
    /// </summary>
    public class MinPreTendonsSpacingECVM : MinDuctSpacingECVM {

        public MinPreTendonsSpacingECVM(double value, double limitValue, double checkValue,
                                         DetailingItemVM itemVM, double k1, double ductDiameter, double k2,
                                         double dg, double minDistance,
                                         Point2D dimPoint1, Point2D dimPoint2)
            : base(value, limitValue, checkValue, itemVM, k1, ductDiameter, k2, dg, minDistance, dimPoint1, dimPoint2,
                EDetailingRuleCheckType.eMinPreTendonSpacing) {
        }
    } // MinPreTendonsSpacingECVM

    /// <summary>
    /// Maximum distance between longitudinal bars. The check type defaults to eNotDefined when the
    /// caller passes none.
    /// </summary>
    public class MaxLongReinfBarsDistanceVM : OneDetailingRulesLineVM {

        public MaxLongReinfBarsDistanceVM(double value, double limitValue, double checkValue,
                                          double barDiameter,
                                          DetailingItemVM itemVM, IList<Point2D> bars, EDetailingRuleCheckType type = EDetailingRuleCheckType.eNotDefined)
            : base(value, limitValue, checkValue, type, itemVM) {
            Bars = bars;
            BarDiameter = barDiameter;
        } // MaxLongReinfBarsDistanceVM

        public double BarDiameter { get; set; }
        public IList<Point2D> Bars { get; set; }

        /// <summary>
        /// Walks consecutive bar pairs in list order and returns the first pair whose distance
        /// equals Value. Bars at (0,0), (100,0) and (250,0) with Value 150 return the second and
        /// third bars.
        /// </summary>
        public IList<Point2D> DimPoints {
            get {
                // A null list, fewer than two bars, or a Value not above zero gives an empty list,
                // as does a Value that matches no consecutive pair.
                if (Bars != null && Bars.Count > 1 && Numeric.IsMore(Value, 0)) {
                    for (int i = 1; i < Bars.Count; i++) {
                        // Only neighbours in the list are compared, so the order of Bars decides
                        // which spacings can be found.
                        if (Numeric.AreEquals(Bars[i].GetDistanceToPoint(Bars[i - 1]), Value)) {
                            return new List<Point2D>() { Bars[i - 1], Bars[i] };
                        }
                    }
                }

                return new List<Point2D>();
            }
        } // DimPoints

    } // MaxLongReinfBarsDistanceVM

}
