/*
 * Static builders for deflection and stiffness test fixtures. One creates a standalone rectangular
 * section with eight bars from its own factories. The others work through a
 * StandardSectionCalculationECEN: they create sections from its factories, add bars to a section
 * passed in, and write beam data, humidity, creep settings and loads into that object's member
 * data. The reinforcement methods read the bounds of the section they are given, so that section
 * needs its cross-section set first.
 */
using CI.Analysis;
using CI.Common;
using CI.DataModel;
using CI.InteropSupport;
using GALVENO.Services;
using GALVENO.Services.Concrete.Ec2;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Concrete.ServicePoint.Calculations;
using GALVENO.Services.Concrete.ServicePoint.Tests;
using GALVENO.Services.MemberData.Concrete;
using GALVENO.Services.MemberData.Concrete.Ec2;
using GALVENO.Services.Setup;
using GALVENO.Services.Setup.Concrete.Ec2;
using CI.StructModel.Libraries.CrossSection;
using CI.StructModel.Libraries.Material;
using CI.StructModel.Libraries.Material.ECEN;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Xml.Serialization;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    public class DeflectionData
    {
        public DeflectionData()
        {
        }

        /// <summary>
        /// Builds everything with null container storage. Two bars of 0.022 and six of 0.025 are
        /// placed as single-bar layers at y ±0.102 or ±0.034 and z ±0.217.
        /// </summary>
        public static IReinforcedSection Example_6_1_SectModelCSS()
        {
            IMaterialFactory materialFactory = new MaterialFactoryECEN((IContainerStorage) null);
            IReinforcedSection reinforcedSection = new ReinfSection();
            reinforcedSection.CrossSection = ((ICssFactory) new CssFactory(materialFactory, (IContainerStorage) null)).CreateRectangle(0.4, 0.6, (IMaterial) (materialFactory.CreateMatConcrete(3) as IMatConcrete));
            IMatReinforcement matReinfBar = materialFactory.CreateMatReinforcement(4) as IMatReinforcement;
            LongReinfLayerCreator longReinfLayerCreator = new LongReinfLayerCreator((IContainerStorage) null);
            longReinfLayerCreator.AddNewSingleBarLayer(-0.102, 0.217, 0.022, matReinfBar, reinforcedSection, true, -1);
            longReinfLayerCreator.AddNewSingleBarLayer(0.102, 0.217, 0.022, matReinfBar, reinforcedSection, true, -1);
            longReinfLayerCreator.AddNewSingleBarLayer(-0.102, -0.217, 0.025, matReinfBar, reinforcedSection, true, -1);
            longReinfLayerCreator.AddNewSingleBarLayer(-0.034, -0.217, 0.025, matReinfBar, reinforcedSection, true, -1);
            longReinfLayerCreator.AddNewSingleBarLayer(-0.102, 0.217, 0.025, matReinfBar, reinforcedSection, true, -1);
            longReinfLayerCreator.AddNewSingleBarLayer(0.034, -0.217, 0.025, matReinfBar, reinforcedSection, true, -1);
            longReinfLayerCreator.AddNewSingleBarLayer(0.102, -0.217, 0.025, matReinfBar, reinforcedSection, true, -1);
            longReinfLayerCreator.AddNewSingleBarLayer(0.102, 0.217, 0.025, matReinfBar, reinforcedSection, true, -1);
            return reinforcedSection;
        }

        public static IReinforcedSectionCom Example_SetCrossSection_Rectangle(StandardSectionCalculationECEN calculationsECEN)
        {
            IReinforcedSection reinforcedSection = calculationsECEN.CreateReinforcedSection();
            // The concrete's Ecm, Fctm and cement class are set explicitly, with
            // CalculateDependentValues turned off.
            IMatConcrete matConcrete = calculationsECEN.MaterialFactory.CreateMatConcrete(2) as IMatConcrete;
            IMatConcreteECEN matConcreteEcen = matConcrete as IMatConcreteECEN;
            matConcreteEcen.Ecm = 30000000000.0;
            matConcreteEcen.Fctm = 2200000.0;
            matConcreteEcen.CalculateDependentValues = false;
            matConcreteEcen.CementClass = ConcCementClass.N;
            reinforcedSection.CrossSection = calculationsECEN.CssFactory.CreateRectangle(0.3, 0.5, (IMaterial) matConcrete);
            // Returns null if the section does not implement IReinforcedSectionCom.
            return reinforcedSection as IReinforcedSectionCom;
        }

        public static IReinforcedSectionCom Example_6_2_SetCrossSection(StandardSectionCalculationECEN calculationsECEN)
        {
            IReinforcedSection reinforcedSection = calculationsECEN.CreateReinforcedSection();
            IMatConcrete matConcrete = calculationsECEN.MaterialFactory.CreateMatConcrete(2) as IMatConcrete;
            IMatConcreteECEN matConcreteEcen = matConcrete as IMatConcreteECEN;
            matConcreteEcen.Ecm = 30000000000.0;
            matConcreteEcen.Fctm = 2200000.0;
            matConcreteEcen.CalculateDependentValues = false;
            matConcreteEcen.CementClass = ConcCementClass.N;
            // Same material setup as the rectangle, but on a T-shaped section.
            reinforcedSection.CrossSection = calculationsECEN.CssFactory.CreateShapeT(1.81, 0.45, 0.2, 0.07, (IMaterial) matConcrete);
            return reinforcedSection as IReinforcedSectionCom;
        }

        /// <summary>
        /// Gives the position of bar number bar (counting from 0) when numberBars are spread evenly
        /// from leftDist to totalLength minus rigthDist. Example: length 0.3, margins 0.04, 4 bars
        /// gives a spacing of 0.22 / 3 ≈ 0.0733, so bars sit at 0.04, 0.1133, 0.1867 and 0.26. With
        /// numberBars 1 the divisor is zero, and bar 0 gives NaN.
        /// </summary>
        public static double DistributeBarsToLengthLocal(double totalLength, double leftDist, double rigthDist, int numberBars, int bar)
        {
            return (double) bar * ((totalLength - leftDist - rigthDist) / (double) (numberBars - 1)) + leftDist;
        }

        public static void Example_Rectangle_SetReinforcement(StandardSectionCalculationECEN calculationsECEN, IReinforcedSectionCom reinforcedSectionCom, int numBars = 4)
        {
            IMaterialCom materialBars = calculationsECEN.MaterialFactory.CreateMatReinforcement(4) as IMaterialCom;
            Rect bounds = (reinforcedSectionCom as IReinforcedSection).CrossSection.Bounds;
            double diameter = 0.04;
            for (int i = 0; i < numBars; i++)
            {
                // Positions are measured from the left edge of the bounds and shifted by half the
                // width, so the row is centred on zero. For a width of 0.3 that gives -0.11,
                // -0.0367, 0.0367 and 0.11. Each bar sits 0.04 above bounds.Y.
                double barY = DeflectionData.DistributeBarsToLengthLocal(bounds.Width, 0.04, 0.04, numBars, i);
                calculationsECEN.LongReinfCreator.AddNewSingleBarLayerCom(barY - bounds.Width / 2.0, bounds.Y + diameter, 0.02, materialBars, reinforcedSectionCom);
            }
        }

        public static void Example_6_2_SetReinforcement(StandardSectionCalculationECEN calculationsECEN, IReinforcedSectionCom reinforcedSectionCom, int numBars = 4)
        {
            IMaterialCom materialBars = calculationsECEN.MaterialFactory.CreateMatReinforcement(4) as IMaterialCom;
            Rect bounds = (reinforcedSectionCom as IReinforcedSection).CrossSection.Bounds;
            double diameter = 0.04;
            for (int i = 0; i < numBars; i++)
            {
                // Bars are spread over a fixed width of 0.2 rather than the section bounds, then
                // shifted by 0.1 to centre them. With 4 bars they land at -0.06, -0.02, 0.02 and
                // 0.06.
                double barY = DeflectionData.DistributeBarsToLengthLocal(0.2, 0.04, 0.04, numBars, i);
                calculationsECEN.LongReinfCreator.AddNewSingleBarLayerCom(barY - 0.1, bounds.Y + diameter, 0.02, materialBars, reinforcedSectionCom);
            }
        }

        /// <summary>
        /// Adds one simply supported span with its support widths and clear length, and sets
        /// humidity and a user-defined final creep coefficient on the shared member data.
        /// MemberData has to be IConcreteMemberDataEc2 for these casts to work.
        /// </summary>
        public static void Example_6_2_SetBeamGeometry(StandardSectionCalculationECEN calculationsECEN)
        {
            BeamDataEc2 beamDataEc2 = new BeamDataEc2();
            beamDataEc2.TypeOfSupportLeft = TypeOfSupportConditions.Simple;
            beamDataEc2.TypeOfSupportRight = TypeOfSupportConditions.Simple;
            beamDataEc2.WidthOfSupportLeft = 0.2;
            beamDataEc2.WidthOfSupportRight = 0.2;
            beamDataEc2.Ln = 5.8;
            beamDataEc2.TypeOfCalculation = TypeOfCalculationDeflection.Custom;
            (calculationsECEN.MemberData as IConcreteMemberDataEc2).BeamDataList.Add((IBeamDataEc2) beamDataEc2);
            (calculationsECEN.MemberData as IConcreteMemberDataEc2).RelativeHumidity = 0.4;
            (calculationsECEN.MemberData as IConcreteMemberDataEc2).CreepCoeffInfinityValue = InputValue.UserDefined;
            (calculationsECEN.MemberData as IConcreteMemberDataEc2).CreepCoeffInfinity = 3.2;
        }

        /// <summary>
        /// A single quasi-permanent permanent load with only My set; the other components keep
        /// their InternalForce defaults.
        /// </summary>
        public static void Example_6_2_SetLoads(StandardSectionCalculationECEN calculationsECEN)
        {
            InternalForce o = new InternalForce();
            o.My = 121500.0;
            calculationsECEN.AddInternalForce((object) o, CombinationType.QuasiPermanent, LoadType.Permanent, 2419200.0);
        }

        public static IReinforcedSection UserExample_SetCrossSection(StandardSectionCalculationECEN calculationsECEN)
        {
            IReinforcedSection reinforcedSection = calculationsECEN.CreateReinforcedSection();
            IMatConcrete matConcrete = calculationsECEN.MaterialFactory.CreateMatConcrete(2) as IMatConcrete;
            // Uses the material as created, with no ECEN values overridden.
            reinforcedSection.CrossSection = calculationsECEN.CssFactory.CreateRectangle(1.0, 0.22, (IMaterial) matConcrete);
            return reinforcedSection;
        }

        /// <summary>
        /// Lays a row of bars across 0.9 of the plate width and scales each bar's area so the row
        /// carries the area of bars at lowerDistance per metre. Example: lowerDistance 0.4 gives
        /// floor(2.25) + 1 = 3 bars, at x -0.45, -0.05 and 0.35. One metre holds 2.5 bar areas, so
        /// areaCoeff = 2.5 / 3 ≈ 0.833.
        /// </summary>
        public static void UserExample_SetReinforcementToPlate(StandardSectionCalculationECEN calculationsECEN, IReinforcedSection reinforcedSectionCom, double profile, double lowerDistance, double z_coordination)
        {
            IMaterial material = calculationsECEN.MaterialFactory.CreateMatReinforcement(4);
            double width = 0.9;
            double numberBarsTwoWay = Math.Floor(width / lowerDistance) + 1.0;
            // Math.PI * profile / 2 * profile / 2 evaluates left to right to π·profile²/4, the
            // area of a bar of diameter profile.
            double barArea = Math.PI * profile / 2.0 * profile / 2.0;
            double areaOneMeter = 1.0 / lowerDistance * barArea;
            double areaCoeff = areaOneMeter / (barArea * numberBarsTwoWay);
            double startCoordination = -width / 2.0;
            for (int index = 0; (double) index < numberBarsTwoWay; index++)
            {
                double x = startCoordination + (double) index * lowerDistance;
                // The coefficient is written to the first bar of the last group. This relies on
                // the layer just added being the last group in LongReinf.
                calculationsECEN.LongReinfCreator.AddNewSingleBarLayer(x, z_coordination, profile, material as IMatReinforcement, reinforcedSectionCom, true, -1);
                ((IEnumerable<IReinfBarBase>) ((IEnumerable<IReinfBarsGroupBase>) reinforcedSectionCom.LongReinf.Groups).Last<IReinfBarsGroupBase>().Bars).First<IReinfBarBase>().AreaCoeff = areaCoeff;
            }
        }

        /// <summary>
        /// Like the 6.2 geometry, but with 0.3 supports, clear length 5.45 and calculation type
        /// L_4_00. The creep coefficient is not set here.
        /// </summary>
        public static void UserExample_SetBeamGeometry(StandardSectionCalculationECEN calculationsECEN)
        {
            BeamDataEc2 beamDataEc2 = new BeamDataEc2();
            beamDataEc2.TypeOfSupportLeft = TypeOfSupportConditions.Simple;
            beamDataEc2.TypeOfSupportRight = TypeOfSupportConditions.Simple;
            beamDataEc2.WidthOfSupportLeft = 0.3;
            beamDataEc2.WidthOfSupportRight = 0.3;
            beamDataEc2.Ln = 5.45;
            beamDataEc2.TypeOfCalculation = TypeOfCalculationDeflection.L_4_00;
            (calculationsECEN.MemberData as IConcreteMemberDataEc2).BeamDataList.Add((IBeamDataEc2) beamDataEc2);
            (calculationsECEN.MemberData as IConcreteMemberDataEc2).RelativeHumidity = 0.4;
        }

        /// <summary>
        /// Adds a fundamental and a quasi-permanent permanent load, each carrying only My.
        /// </summary>
        public static void UserExample_SetLoads(StandardSectionCalculationECEN calculationsECEN)
        {
            InternalForce o = new InternalForce();
            o.My = 37300.0;
            calculationsECEN.AddInternalForce((object) o, CombinationType.Fundamental, LoadType.Permanent, 2419200.0);
            InternalForce internalForce = new InternalForce();
            internalForce.My = 25800.0;
            calculationsECEN.AddInternalForce((object) internalForce, CombinationType.QuasiPermanent, LoadType.Permanent, 2419200.0);
        }
    }
}
