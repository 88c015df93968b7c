/*
 * Runs one crack-width calculation on a T-shaped C30_37 section that holds three layers of S500B
 * bars under a single SLS_Rare_3 load, with the factories wired by hand. The bars are added to rs
 * before its cross-section is assigned. The section, loads and member data then go into
 * CalculationInputParam, and CheckCrackWidthEC2.Calculate returns the result cast to
 * IResSLSCrackWidthEC2, which is null if the result is another type.
 */
using GALVENO.Analysis;
using GALVENO.Common;
using GALVENO.Concrete.Calculations;
using GALVENO.DataModel;
using GALVENO.Results.Checks;
using GALVENO.Services.Concrete.Ec2;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2;
using GALVENO.Services.Concrete.ServicePoint.Results.Ec2;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Concrete.SectionModel.Ec2;
using GALVENO.Services.MemberData.Concrete.Ec2;
using GALVENO.Services.Setup;
using GALVENO.Services.Setup.Concrete.Ec2;
using GALVENO.StructModel.Libraries.CrossSection;
using GALVENO.StructModel.Libraries.Material;
using GALVENO.StructModel.Libraries.Material.ECEN;
using static GALVENO.StructModel.Libraries.Material.ECEN.MatConcreteECEN;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    public class Bugs
    {
        public IResSLSCrackWidthEC2 Bug160()
        {
            IReinforcedSection rs = new ReinfSection();
            IMaterialFactory mf = new MaterialFactoryECEN(null);

            LoadsInSection ldInSec = new LoadsInSection();
            InternalForce intf = new InternalForce(0, 910e+3, 0.0);
            ldInSec.AddLoad(intf, CombinationType.SLS_Rare_3, LoadType.Standard, 2419.2e+3, null);

            LongReinfLayerCreator lc = new LongReinfLayerCreator(null);
            IMatReinforcement m1 = mf.CreateMatReinforcement((int)ReinforcementEnum.S500B) as IMatReinforcement;
            // Bars in the five-bar layers sit at x = m112_5 + k·h40 for k = 0..3, then at p112_5.
            // That gives -0.1025, -0.05125, 0, +0.05125 and +0.1025, so the bars are evenly spaced
            // 0.05125 apart across 0.205.
            double p112_5 = 0.1025000000000000; // default center
            double m112_5 = -0.1025000000000000; // default center
            double h40 = 0.0512500000000000;
            // Every bar's y is measured from corr: layer 1 sits at corr, layer 2 at corr + 0.035 =
            // -0.90663, and layer 3 at corr + 1.3595 = 0.41787.
            double corr = -0.9416304350000000;
            double r1 = 0.0250000000000000; // T25d
            double r2 = 0.0200000000000000; // T20d
            double r3 = 0.0160000000000000; // T16d

            // 1. layer 5.T25
            lc.AddNewSingleBarLayer(0 + m112_5, 0 + corr, 0 + r1, m1, rs, true);
            lc.AddNewSingleBarLayer(h40 + m112_5, 0 + corr, r1, m1, rs, true);
            lc.AddNewSingleBarLayer(h40 * 2.0 + m112_5, 0 + corr, r1, m1, rs, true);
            lc.AddNewSingleBarLayer(h40 * 3.0 + m112_5, 0 + corr, r1, m1, rs, true);
            lc.AddNewSingleBarLayer(p112_5, 0 + corr, r1, m1, rs, true);

            // 2. layer 5.T20
            lc.AddNewSingleBarLayer(0 + m112_5, 0 + corr + 0.035000, 0 + r2, m1, rs, true);
            lc.AddNewSingleBarLayer(h40 + m112_5, 0 + corr + 0.035000, r2, m1, rs, true);
            lc.AddNewSingleBarLayer(h40 * 2.0 + m112_5, 0 + corr + 0.035000, r2, m1, rs, true);
            lc.AddNewSingleBarLayer(h40 * 3.0 + m112_5, 0 + corr + 0.035000, r2, m1, rs, true);
            lc.AddNewSingleBarLayer(p112_5, 0 + corr + 0.035000, r2, m1, rs, true);

            // 3. layer 3.T16
            lc.AddNewSingleBarLayer(+0.1070000000000000, 0 + corr + 1.359500, r3, m1, rs, true);
            lc.AddNewSingleBarLayer(+0.0000000000000000, 0 + corr + 1.359500, r3, m1, rs, true);
            lc.AddNewSingleBarLayer(-0.1070000000000000, 0 + corr + 1.359500, r3, m1, rs, true);

            // CreateShapeT takes four dimensions, here 2.3, 1.5, 0.35 and 0.15, plus C30_37
            // concrete from the same factory that made the bar material.
            rs.CrossSection = new CssFactory(mf, null).CreateShapeT(2.3, 1.5, 0.35, 0.15, mf.CreateMatConcrete((int)ConcreteEnum.C30_37));
            // This one ConcSetupEc2 instance is handed both to the model creator factory and to
            // CheckCrackWidthEC2, so both work from the same setup.
            ConcSetupEc2 cs1 = new ConcSetupEc2();
            IModelCreatorFactory icf = new ModelCreatorFactoryECEN(cs1);
            IReinforcedSectModelFactory rsf = new ReinforcedSectModelFactory(icf);
            // The 2419.2e+3 value given to AddLoad is passed here again, and
            // TypeOfSLSCalculation.CrackWidth selects the kind of calculation.
            ICalculationInputParam ciInp = new CalculationInputParam(rs, ldInSec, new ConcreteMemberDataEc2(), 0, 0, 2419.2e+3, TypeOfSLSCalculation.CrackWidth, null, null, null, null, null, null);
            return new CheckCrackWidthEC2(cs1, new ProjectDataConcreteEc2(), new ProjectData.ProjectData(), rsf).Calculate(ciInp) as IResSLSCrackWidthEC2;
        }
    }
}
