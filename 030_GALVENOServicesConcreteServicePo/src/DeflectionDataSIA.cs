/*
 * Builds the example sections, bar layouts, beam data and loads that DeflectionTestSIA runs
 * through the SIA deflection and capacity checks. Example_6_1_SectModelCSS makes its section with
 * a material factory of its own. Every other helper works on a StandardSectionCalculationSIA
 * passed in, using its material factory, section factory, bar creator and member data. The cross
 * section must exist before bars are added, because the bar helpers read its bounds. Beam data and
 * forces are appended to the shared calculator, so calls add up rather than replace.
 */
using System;
using System.Linq;
using System.Windows;
using GALVENO.Analysis;
using GALVENO.Common;
using GALVENO.Concrete.SingleCheckProject;
using GALVENO.InteropSupport;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Concrete.SIA;
using GALVENO.Services.MemberData.Concrete;
using GALVENO.Services.Setup.Concrete.SIA;
using GALVENO.StructModel.Libraries.CrossSection;
using GALVENO.StructModel.Libraries.Material;
using GALVENO.StructModel.Libraries.Material.SIA;
using GALVENO.Services.Concrete.ServicePoint.Results.SIA;
using GALVENO.Results.Checks.SIA;
using GALVENO.ProjectData;
using GALVENO.Services.Concrete.Ec2.ServicePoint.Logic.ExposureClasses;
using GALVENO.ConcreteCase.IOData.XMLData;
using GALVENO.ConcreteCase.IOData;
using GALVENO.Results.Checks.Ec2;
using GALVENO.Services.Concrete.SectionModel.SIA;
using GALVENO.Services.RebarSupplement;
using GALVENO.Concrete.Calculations;
using GALVENO.Math;
using GALVENO.Common.Math.Sections2D;
using GALVENO.Services.MemberData.Concrete.SIA;
using GALVENO.Results.Checks;
using GALVENO.Services.Concrete.ServicePoint.Results;
using GALVENO.Services.Concrete.ServicePoint.Tests;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    public class DeflectionDataSIA
    {
        public DeflectionDataSIA()
        {
        }

        /// <summary>
        /// Creates a 0.4 by 0.6 rectangle that is not tied to any StandardSectionCalculationSIA.
        /// </summary>
        public static IReinforcedSection Example_6_1_SectModelCSS()
        {
            IMaterialFactory materialFactory = new MaterialFactorySIA();

            IReinforcedSection sectModelCSS = new Services.Concrete.ReinforcedSection.ReinfSection();
            double widthSect = 0.4;
            double heightSect = 0.6;

            sectModelCSS.CrossSection = new CssFactory(materialFactory).
               CreateRectangle(widthSect, heightSect, materialFactory.CreateMatConcrete(3)
               as IMatConcrete);

            IMatReinforcement Steel500 = materialFactory.CreateMatReinforcement(1) as IMatReinforcement;

            LongReinfLayerCreator LongReinfLayerCreator1 = new LongReinfLayerCreator();

            // Each call adds one single-bar layer with arguments x, z, diameter, steel and target
            // section. At z = 0.217, layers sit only at x = ±0.102, in both 0.022 and 0.025
            // diameters. At z = -0.217, four 0.025 bars sit at x = ±0.102 and ±0.034.
            LongReinfLayerCreator1.AddNewSingleBarLayer(-0.102, 0.217, 0.022, Steel500, sectModelCSS);
            LongReinfLayerCreator1.AddNewSingleBarLayer(0.102, 0.217, 0.022, Steel500, sectModelCSS);
            LongReinfLayerCreator1.AddNewSingleBarLayer(-0.102, -0.217, 0.025, Steel500, sectModelCSS);
            LongReinfLayerCreator1.AddNewSingleBarLayer(-0.034, -0.217, 0.025, Steel500, sectModelCSS);
            LongReinfLayerCreator1.AddNewSingleBarLayer(-0.102, 0.217, 0.025, Steel500, sectModelCSS);
            LongReinfLayerCreator1.AddNewSingleBarLayer(0.034, -0.217, 0.025, Steel500, sectModelCSS);
            LongReinfLayerCreator1.AddNewSingleBarLayer(0.102, -0.217, 0.025, Steel500, sectModelCSS);
            LongReinfLayerCreator1.AddNewSingleBarLayer(0.102, 0.217, 0.025, Steel500, sectModelCSS);

            return sectModelCSS;
        }

        #region UserExample
        /// <summary>
        /// Builds a 0.30 by 0.50 rectangle from concrete whose Ecm, Fctm and cement class are set
        /// explicitly. CalculateDependentValues is switched off after those values. The final cast
        /// yields null if the created section does not implement IReinforcedSectionCom.
        /// </summary>
        public static IReinforcedSectionCom Example_SetCrossSection_Rectangle(StandardSectionCalculationSIA calculationsSIA)
        {
            IReinforcedSection reinforcedSection = calculationsSIA.CreateReinforcedSection();

            IMatConcrete conc40 = calculationsSIA.MaterialFactory.CreateMatConcrete(2) as IMatConcrete;
            (conc40 as IMatConcreteSIA).Ecm = 3e+010;
            (conc40 as IMatConcreteSIA).Fctm = 2.2e6;
            (conc40 as IMatConcreteSIA).CalculateDependentValues = false;
            (conc40 as IMatConcreteSIA).CementClass = ConcCementClassSIA.Normal;

            reinforcedSection.CrossSection = calculationsSIA.CssFactory.CreateRectangle(0.30, 0.50, conc40);

            return reinforcedSection as IReinforcedSectionCom;
        }

        /// <summary>
        /// Uses the same concrete settings, but builds a T shape. Example_6_2_SetReinforcement
        /// spreads its bars over a fixed 0.2, which equals the third CreateShapeT argument here.
        /// </summary>
        public static IReinforcedSectionCom Example_6_2_SetCrossSection(StandardSectionCalculationSIA calculationsSIA)
        {
            IReinforcedSection reinforcedSection = calculationsSIA.CreateReinforcedSection();

            IMatConcrete conc40 = calculationsSIA.MaterialFactory.CreateMatConcrete(2) as IMatConcrete;
            (conc40 as IMatConcreteSIA).Ecm = 3e+010;
            (conc40 as IMatConcreteSIA).Fctm = 2.2e6;
            (conc40 as IMatConcreteSIA).CalculateDependentValues = false;
            (conc40 as IMatConcreteSIA).CementClass = ConcCementClassSIA.Normal;

            reinforcedSection.CrossSection = calculationsSIA.CssFactory.CreateShapeT(1.81,0.45,0.2,0.07, conc40);
         
            return reinforcedSection as IReinforcedSectionCom;
        }

        /// <summary>
        /// Returns the zero-based bar's coordinate when numberBars bars are spread evenly between
        /// the two edge distances. Example: length 0.30, edges 0.04, 4 bars gives a spacing of 0.22
        /// / 3 ≈ 0.0733, so the positions are 0.04, 0.1133, 0.1867 and 0.26. numberBars must be at
        /// least 2. With 1 the divisor is zero, and for bar 0 the double arithmetic gives NaN.
        /// </summary>
        public static double DistributeBarsToLengthLocal(double totalLength,
                                                   double leftDist,
                                                   double rigthDist,
                                                   int numberBars,
                                                   int bar)
        {
            double length = totalLength - leftDist - rigthDist;
            double dist = length / (numberBars - 1);
            return bar * dist + leftDist;
        }
        /// <summary>
        /// Places numBars bars of diameter 0.020 in one row at rect.Y + 0.040, spread across the
        /// bounds' width with 0.040 kept at each edge. Subtracting half the width centres them on
        /// zero. For width 0.30 and 4 bars, x is -0.11, -0.0367, 0.0367 and 0.11.
        /// </summary>
        public static void Example_Rectangle_SetReinforcement(StandardSectionCalculationSIA calculationsSIA, IReinforcedSectionCom reinforcedSectionCom, int numBars = 4)
        {
           
            IMaterialCom MatReinforcement = calculationsSIA.MaterialFactory.CreateMatReinforcement(1) as IMaterialCom;
            Rect rect = (reinforcedSectionCom as IReinforcedSection).CrossSection.Bounds;
            double leftSpacing = 0.040;
            for (int i = 0; i < numBars; i++)
            {
                double position = DistributeBarsToLengthLocal(rect.Width, leftSpacing, leftSpacing, numBars, i);

                calculationsSIA.LongReinfCreator.AddNewSingleBarLayerCom(position - rect.Width / 2, rect.Y + leftSpacing, 0.020, MatReinforcement, reinforcedSectionCom);             
            }
        }

        /// <summary>
        /// Uses the same row layout, but spreads the bars over a fixed 0.2, so the bounds only give
        /// the row height. With 4 bars the spacing is 0.12 / 3 = 0.04, giving x = -0.06, -0.02,
        /// 0.02 and 0.06.
        /// </summary>
        public static void Example_6_2_SetReinforcement(StandardSectionCalculationSIA calculationsSIA, IReinforcedSectionCom reinforcedSectionCom, int numBars = 4)
        {

            IMaterialCom MatReinforcement = calculationsSIA.MaterialFactory.CreateMatReinforcement(1) as IMaterialCom;
            Rect rect = (reinforcedSectionCom as IReinforcedSection).CrossSection.Bounds;
            double leftSpacing = 0.040;
            for (int i = 0; i < numBars; i++)
            {
                double position = DistributeBarsToLengthLocal(0.2, leftSpacing, leftSpacing, numBars, i);

                calculationsSIA.LongReinfCreator.AddNewSingleBarLayerCom(position - 0.2/2, rect.Y + leftSpacing, 0.020, MatReinforcement, reinforcedSectionCom);                             
            }
        }

        /// <summary>
        /// Appends a beam with Ln 5.80, 0.200 supports and calculation type Exten5_46. It also sets
        /// humidity 0.4 and a user-input creep coefficient of 3.2. Each call adds another
        /// BeamDataList entry.
        /// </summary>
        public static void Example_6_2_SetBeamGeometry(StandardSectionCalculationSIA calculationsSIA)
        {
            BeamDataSIA beamData = new BeamDataSIA();
            beamData.TypeOfSupportLeft = TypeOfSupportConditions.Unknown;
            beamData.TypeOfSupportRight = TypeOfSupportConditions.Unknown;

            beamData.WidthOfSupportLeft = 0.200;
            beamData.WidthOfSupportRight = 0.200;
            beamData.Ln = 5.80;
            beamData.TypeOfCalculation = Ec2.TypeOfCalculationDeflection.Exten5_46;

            (calculationsSIA.MemberData as IConcreteMemberDataSIA).BeamDataList.Add(beamData);

            (calculationsSIA.MemberData as IConcreteMemberDataSIA).RelativeHumidity = 0.4;
            (calculationsSIA.MemberData as IConcreteMemberDataSIA).CreepCoeffInfinityValue = InputValue.UserInput;
            (calculationsSIA.MemberData as IConcreteMemberDataSIA).CreepCoeffInfinity = 3.2;
        }
        /// <summary>
        /// Registers one constant moment under Quasi at 28 * 24 * 3600 = 2,419,200 seconds, which
        /// is 28 days.
        /// </summary>
        public static void Example_6_2_SetLoads(StandardSectionCalculationSIA calculationsSIA)
        {
            InternalForce quasi = new InternalForce();
            quasi.My = 121.5e3;
            calculationsSIA.AddInternalForce(quasi, CombinationType.Quasi, LoadType.Constant, 28 * 24 * 3600);            
        }
        /// <summary>
        /// Uses the factory's concrete as created, unlike the builders that override Ecm, Fctm and
        /// cement class.
        /// </summary>
        public static IReinforcedSection UserExample_SetCrossSection(StandardSectionCalculationSIA calculationsSIA)
        {
            IReinforcedSection reinforcedSection = calculationsSIA.CreateReinforcedSection();

            IMatConcrete conc40 = calculationsSIA.MaterialFactory.CreateMatConcrete(2) as IMatConcrete;

            reinforcedSection.CrossSection = calculationsSIA.CssFactory.CreateRectangle(1.0, 0.22, conc40);

            return reinforcedSection;
        }

        /// <summary>
        /// Lays bars of diameter profile at height z_coordination from -0.450 at pitch
        /// lowerDistance, across a 0.900 strip. The count is floor(0.900 / lowerDistance) + 1.
        /// barArea cancels out, so areaCoeff is (1 / lowerDistance) / count, which scales the row
        /// to the steel one metre holds at that pitch. Example: pitch 0.2 gives 5 bars and an
        /// areaCoeff of 5 / 5 = 1.
        /// </summary>
        public static void UserExample_SetReinforcementToPlate(StandardSectionCalculationSIA calculationsSIA, IReinforcedSection reinforcedSectionCom, double profile, double lowerDistance, double z_coordination)
        {
          
            IMaterial materailReinforcement = calculationsSIA.MaterialFactory.CreateMatReinforcement(1);

            double widthValue = 0.900;
            var numberBarsTwoWay = System.Math.Floor((widthValue / lowerDistance)) + 1;
            double barArea = System.Math.PI * (profile / 2) * (profile / 2);
            double lenghOneMeter = (1 / lowerDistance ) * barArea;
            double areaComplete = numberBarsTwoWay * barArea;
            double areaCoeff = lenghOneMeter / (barArea * numberBarsTwoWay);
            double startCoordination = -widthValue / 2;
            for (int i = 0; i < numberBarsTwoWay; i++)
            {
                double newPosition = startCoordination + (i * lowerDistance);
                calculationsSIA.LongReinfCreator.AddNewSingleBarLayer(newPosition, z_coordination, profile, materailReinforcement as IMatReinforcement, reinforcedSectionCom, true);
                // Relies on the call above having appended its bar as the first bar of the last
                // group.
                reinforcedSectionCom.LongReinf.Groups
                    .Last().Bars.First().AreaCoeff = areaCoeff;
            }
                        
        }

        /// <summary>
        /// Appends a beam with Ln 5.45, 0.300 supports and calculation type Exten5_47. It leaves
        /// the creep coefficient settings untouched.
        /// </summary>
        public static void UserExample_SetBeamGeometry(StandardSectionCalculationSIA calculationsSIA)
        {
            BeamDataSIA beamData = new BeamDataSIA();
            beamData.TypeOfSupportLeft = TypeOfSupportConditions.Unknown;
            beamData.TypeOfSupportRight = TypeOfSupportConditions.Unknown;
            beamData.WidthOfSupportLeft = 0.300;
            beamData.WidthOfSupportRight = 0.300;
            beamData.Ln = 5.45;
            beamData.TypeOfCalculation = Ec2.TypeOfCalculationDeflection.Exten5_47;

            (calculationsSIA.MemberData as IConcreteMemberDataSIA).BeamDataList.Add(beamData);
            (calculationsSIA.MemberData as IConcreteMemberDataSIA).RelativeHumidity = 0.4;
   
        }
        /// <summary>
        /// Registers qp (37.3e3) under LimitDesignSituation and dg (25.8e3) under Quasi, both at 28
        /// days.
        /// </summary>
        public static void UserExample_SetLoads(StandardSectionCalculationSIA calculationsSIA)
        {
            InternalForce qp = new InternalForce();
            qp.My = 37.3e3;

            InternalForce dg = new InternalForce();
            dg.My = 25.8e3;

            calculationsSIA.AddInternalForce(qp, CombinationType.LimitDesignSituation, LoadType.Constant, 28 * 24 * 3600);
            calculationsSIA.AddInternalForce(dg, CombinationType.Quasi, LoadType.Constant, 28 * 24 * 3600);
        }


        #endregion

    }
}
