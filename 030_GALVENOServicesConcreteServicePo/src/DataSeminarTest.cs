/*
 * Builds EC2 reinforced concrete sections and sweeps loads or reinforcement parameters through
 * crack width, torsion and shear checks. Example_Calculation is the shared helper for the four
 * crack width methods: it assembles a T section with three bars and one SLS frequent load, then
 * returns the extreme-combination crack width result. The crack width methods call it in nested
 * loops over moments, bar diameters or area coefficients, and Metoda4 adds a halving and doubling
 * search. The shear and torsion methods build their own setup, section and stirrup reinforcement
 * and call the checks directly. No fields are shared, so every method and every helper call starts
 * from newly created objects.
 */
using System;
using System.Windows;
using CI.Analysis;
using CI.Common;
using CI.Concrete.Calculations;
using CI.Concrete.SingleCheckProject;
using CI.DataModel;
using CI.DataStorage;
using CI.Math;
using CI.ProjectData;
using GALVENO.Services.Concrete.Ec2;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Concrete.SectionModel.Ec2;
using GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2;
using GALVENO.Services.Concrete.ServicePoint.Results.Ec2;
using GALVENO.Services.MemberData.Concrete.Ec2;
using GALVENO.Services.Setup;
using GALVENO.Services.Setup.Concrete.Ec2;
using CI.StructModel.Libraries.CrossSection;
using CI.StructModel.Libraries.Material;
using CI.StructModel.Libraries.Material.ECEN;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    /// <summary>
    /// Holds no state; each public method is independent and can run in any order.
    /// </summary>
    public class DataSeminarTest
    {
        public DataSeminarTest()
        {
        }

        /// <summary>
        /// Each call rebuilds the setup, materials, section, loads and check, so calls do not
        /// affect one another. profile is used as a bar diameter in metres. areaCoefficeint goes
        /// straight into memberData unless sameArea is set. The result of check.Calculate must be
        /// an IResSLSCrackWidthEC2, otherwise the cast yields null and reading
        /// CrackWidthExtremeCombi throws.
        /// </summary>
        private IResSLSCrackWidthOneCombiEC2 Example_Calculation(InternalForce forceFd, double profile, double areaCoefficeint, bool sameArea=false)
        {
            /****************SETUP, FACTORIES********************/

            var storage = new StorageImpl();
            var storageContainer = new ContainerStorage(storage);

            var setup = new ConcSetupEc2();
            setup.NA_LoadDuration.Value1 = 0.4; 

            var builder = new ModelCreatorFactoryECEN(setup);
            var sectionModelFactory = new ReinforcedSectModelFactory(builder);


            var matFactory = new MaterialFactoryECEN();

            /****************BEAM************************/
            var section = new ReinfSection();
            var concreteRaw = matFactory.CreateMatConcrete(3) as IMatConcrete;
            var concrete = concreteRaw as IMatConcreteECEN;
            // The flag is cleared before E, Ecm and Fctm are written explicitly; 31e3*1e6 gives
            // 3.1e10 and 2.6*1e6 gives 2.6e6, on the same SI scale as the metre dimensions used
            // below.
            concrete.CalculateDependentValues = false;
            concrete.E = 31e3*1e6;
            concrete.Ecm = 31e3*1e6;
            concrete.Fctm = 2.6*1e6;

            var csFactory = new CssFactory(matFactory);
            section.CrossSection = csFactory.CreateShapeT(1.85, 0.5, 0.20, 0.08, concrete);



            // The bounds of the first component's outline give the reference for the bar position.
            var dims = section.CrossSection.Components.Items[0].Geometry.Outline.Bounds;
            var offsetY = dims.BottomLeft.Y;
            // Adds half the bar diameter plus 0.025 and 0.006 to the top Y coordinate; for profile
            // 0.022 this is TopRight.Y + 0.011 + 0.031 = TopRight.Y + 0.042.
            var newCover = (dims.TopRight.Y + profile/2 + 0.025 + 6e-3);



            var reinforcementRaw = matFactory.CreateMatReinforcement(4) as IMatReinforcement;
            var creatorReinforcementLayer = new LongReinfLayerCreator();
            // Three single-bar layers share the same coordinate newCover, diameter and material,
            // spaced 0.053 apart at -0.053, 0 and +0.053.
            creatorReinforcementLayer.AddNewSingleBarLayer(-53e-3, newCover, profile, reinforcementRaw, section);
            creatorReinforcementLayer.AddNewSingleBarLayer(0, newCover, profile, reinforcementRaw, section);
            creatorReinforcementLayer.AddNewSingleBarLayer(+53e-3, newCover, profile, reinforcementRaw, section);


            var inputLoads = new InputLoads();
            // The section carries a single SLS frequent load.
            inputLoads.AddLoad(forceFd, CombinationType.SLS_CqcFrequent, LoadType.Standard, 2.4192e+6);




            double newAreaCoeff =(areaCoefficeint);
            // sameArea rescales the coefficient so that coefficient times the area of three bars
            // stays equal to the fixed constant.
            if (sameArea)
            {
                double oldAreaCoeff = 0.0011403981332530947;
                // Total area of three round bars: for profile 0.022, 3*pi*0.011^2 is about
                // 1.1404e-3, which matches the constant, so the coefficient comes out as 1.0; for
                // 0.010 it is about 2.356e-4, giving roughly 4.84.
                double nArea =(profile/2)*(profile/2)*System.Math.PI *3;
                
                newAreaCoeff = oldAreaCoeff/nArea;
            }
          


            var memberData = new ConcreteMemberDataEc2();
            memberData.AreaReinforcementCoefficient = newAreaCoeff;




            // The same constant passed to AddLoad is passed again here.
            var input = new CalculationInputParam(section, inputLoads.LoadsInSection, memberData, 0, 0, 2.4192e+6);
            // A new check is built for every call from this call's setup and section model
            // factory.
            var check = new CheckCrackWidthEC2(setup, new ProjectDataConcreteEc2(), new ProjectData.ProjectData(), sectionModelFactory);
            var res = check.Calculate(input) as IResSLSCrackWidthEC2;



            // Only the extreme-combination part of the crack width result is returned.
            return res.CrackWidthExtremeCombi;

        }


        /// <summary>
        /// Makes one call with first two force arguments 800e3 and 10e3, then sweeps a 20 by 40
        /// grid, for 801 calls in total with a 22 mm bar and coefficient 1.0.
        /// </summary>
        public void Example_Seminar_Crack_Metoda1()
        {

            var size = 0.022;
        
                    int cnt = 20;
                    var result = Example_Calculation(new InternalForce(800.0 * 1e3, 10 * 1e3, 0), size,1.0);

                    // The first force component runs from -100000 at j = 0 to -100000 + 100000*19
                    // = 1,800,000 at j = 19.
                    var my_start = -1 * 1 * 100000;
                    var my_step = 1 * 1 * 100000;
                    var mz_step = 5000;




                    for (int j = 0; j < cnt; j++)
                    {
                        var my_act = my_start + my_step * j;


                        int i_cnt = 40;


                        for (int i = 0; i < i_cnt; i++)
                        {
                            // The second force component runs from 0 to 5000*39 = 195000.
                            var mz_act = mz_step * i;

                            var result2 = Example_Calculation(new InternalForce(my_act, mz_act, 0), size, 1.0);

                        }
                    }

        }

        /// <summary>
        /// Sweeps the area coefficient against a moment ramp with a 22 mm bar.
        /// </summary>
        public void Example_Seminar_Crack_Metoda2()
        {

            int areaCnt = 10;
            double minArea = (0.5);
            double maxArea = (3);

            // (3 - 0.5) / 10 = 0.25, which is exact in binary, so the loop reaches 3.0 exactly and
            // runs 11 times: 0.5, 0.75, and so on up to 3.0.
            var areaStep = (maxArea - minArea) / (areaCnt);



            for (double areaCoeffIndex = minArea; areaCoeffIndex <= maxArea; areaCoeffIndex += areaStep)
            {
                var areaCoeff = 0.0011403981332530947 * areaCoeffIndex;

                int cntLoad = 40;

                var StepMx = 5000;
                for (int i = 0; i < cntLoad; i++)
                {
                    var actMx = StepMx*i;

                    // The loop value itself is passed as the coefficient; with a 22 mm bar and
                    // sameArea off, no rescaling takes place.
                    var result = Example_Calculation(new InternalForce(0, actMx, 0), 0.022, areaCoeffIndex);
                }

            }
        }


        /// <summary>
        /// For each of ten bar diameters from 10 mm to 30 mm, ramps the second force component from
        /// 0 to 195000 in steps of 5000.
        /// </summary>
        public void Example_Seminar_Crack_Metoda3()
        {


            double[] profiles = new double[]{
            10*1e-3, 12*1e-3, 14*1e-3, 16*1e-3,
            18*1e-3, 20*1e-3, 22*1e-3,25 *1e-3,28*1e-3,30*1e-3
            };
            for (int profileId = 0; profileId < profiles.Length; profileId++)
            {
                var profile = profiles[profileId];

                int cntLoads = 40;

                double MxStep = 5000;
                for (int j = 0; j < cntLoads; j++)
                {
                    var mx = MxStep*(j);
                    // sameArea is true, so the coefficient is recomputed from each diameter and
                    // the ignored argument 1 has no effect.
                    var result =  Example_Calculation(new InternalForce(0, mx, 0), profile, 1, true);
                }

            }

        }


        /// <summary>
        /// For each of nine moment levels, 40000 up to 360000, searches for the coefficient passed
        /// as step that brings the crack width W to 0.0003.
        /// </summary>
        public void Example_Seminar_Crack_Metoda4()
        {

            double MxStep = 40000;

            for (int q = 1; q < 10; q++)
            {
                // The search stops once W matches the target or after 30 iterations; each level
                // starts again from step 1.
                bool isNeedChage = true;
                double step = 1;
                double res = 1;
                

                bool isSet = false;


                bool wasUpOk = false;
                bool wasDnOk = false;


                for (int k = 0; isNeedChage && k < 30; k++)
                {

                    var mx = (q) * MxStep;

                    var result = Example_Calculation(new InternalForce(0, mx, 0), 22 * 1e-3, step);

                    // The first phase halves the coefficient while W is zero or below the target
                    // and doubles it otherwise; it ends once at least one halving and one doubling
                    // have both happened.
                    if (!isSet)
                    {
                        if (result.W.Value.IsZero() || result.W < 0.0003)
                        {

                            // res follows step in this phase, so it holds the current scale for
                            // the later bisection steps.
                            step = step / 2;
                            res /= 2;
                            wasDnOk = true;

                        }


                        else
                        {

                            step = step * 2;
                            res *= 2;
                            wasUpOk = true;
                        }

                        // Example: W is below the target at step 1, so step becomes 0.5; W is
                        // above at 0.5, so step becomes 1 with res 1; both flags are now set.
                        if (wasDnOk && wasUpOk) isSet = true;
                    }



                    else
                    {


                        // Bisection phase: res is halved each time and added when W is above the
                        // target or subtracted when it is not. From step 1 and res 1, the next
                        // steps are 1.5 or 0.5, then ±0.25, and so on.
                        if (result.W > 0.0003)
                        {
                            res /= 2;

                            step += res;

                        }
                        else
                        {
                            res /= 2;

                            step -= res;

                        }






                    }


                    double referenceVal = 0.0003;
                    double relTol = 1e-6;
                    // The loop continues only while RelativeEvaluation rejects W against 0.0003
                    // with relative tolerance 1e-6.
                    isNeedChage = !CI.Common.UnitTestSupport.RelativeEvaluation(result.W.Value, referenceVal, relTol,
                        1e-3);

                }
            }
        }

        /// <summary>
        /// Builds a T section with two lower 22 mm bars and 6 mm stirrups, applies one ULS load
        /// with My 84290 and Qz 105050, and runs the torsion check for 25 strut angles.
        /// </summary>
        public void Example_Seminar_ShearTorsion_AngleTheta()
        {



            /****************SETUP, FACTORIES********************/

            var setup = new ConcSetupEc2();
            setup.UserValuesForShear.Value1 = 0.916;
            setup.UserValuesForShear.Value2 = 0.900;
            setup.CheckCrackedCss = true;






            var storage = new StorageImpl();
            var storageContainer = new ContainerStorage(storage);

            var builder = new ModelCreatorFactoryECEN(setup);
            var sectionModelFactory = new ReinforcedSectModelFactory(builder);


            var matFactory = new MaterialFactoryECEN();

            /****************BEAM************************/
            var section = new ReinfSection();
            var concreteRaw = matFactory.CreateMatConcrete(3) as IMatConcrete;
            var concrete = concreteRaw as IMatConcreteECEN;
            concrete.CalculateDependentValues = false;
            concrete.E = 31 * 1e3 * 1e6;
            concrete.Ecm = 31 * 1e3 * 1e6;
            concrete.Fctm = 2.56 * 1e6;

            var csFactory = new CssFactory(matFactory);
            section.CrossSection = csFactory.CreateShapeT(1.85, 0.5, 0.20, 0.08, concrete);



            var reinfMat = matFactory.CreateMatReinforcement(4) as IMatReinforcement;




            // Reinforcement is produced by the creator only after all of its properties are set
            // and CreateReinforcement is called.
            var reinfCreator = new ReinfCreatorSectShapeT2Cut();
            reinfCreator.SetReinfSectionAndComponent(section,0);
            reinfCreator.StirrupDiameter = 6 * 1e-3;
            reinfCreator.StirrupMaterial = reinfMat;
            reinfCreator.StirrupCover = 25 * 1e-3;
            reinfCreator.BaseStirrupDistance = 0.1;
            reinfCreator.NumberReinfBarsLower = 2;
            reinfCreator.NumberReinfBarsUpper = 0;
            reinfCreator.UpperLongReinfDiameter = 22 * 1e-3;
            reinfCreator.LowerLongReinfDiameter = 22 * 1e-3;
            reinfCreator.LongReinfMaterial = reinfMat;
            reinfCreator.CreateReinforcement();


            var inputLoads = new InputLoads();


            var force = new InternalForce();
            force.My = 84290.0;
            force.Qz = 1.05050e+5;
            inputLoads.AddLoad(force, CombinationType.ULS_Permanent, LoadType.Standard, 2.4192e+6);


            var memberData = new ConcreteMemberDataEc2();

            // i from 0 to 24 inclusive gives 25 angles.
            for (int i = 0; i <= 24; i++)
            {
                // Converts degrees to radians: i = 0 gives 21 degrees, about 0.3665 rad, and i =
                // 24 gives 45 degrees, about 0.7854 rad. Theta is written on the same setup object
                // before each new check is built.
                setup.Theta = (21 + i) * System.Math.PI / 180.0;

                var input = new CalculationInputParam(section, inputLoads.LoadsInSection, memberData, 0, 0, 2.4192e+6);
                var check = new CheckTorsionEC2(setup, new ProjectDataConcreteEc2(), new ProjectData.ProjectData(), sectionModelFactory);
                var res = check.Calculate(input) as IResULSTorsionEC2;

            }
        }

        /// <summary>
        /// Runs the shear check on a 0.3 by 0.5 rectangle with four 20 mm bars, tracing two legs of
        /// moment space at a constant Qz of 1e5.
        /// </summary>
        public void Example_Seminar_ShearDimansions()
        {
            /****************SETUP, FACTORIES********************/

            var setup = new ConcSetupEc2();





            var storage = new StorageImpl();
            var storageContainer = new ContainerStorage(storage);

            var builder = new ModelCreatorFactoryECEN(setup);
            var sectionModelFactory = new ReinforcedSectModelFactory(builder);


            var matFactory = new MaterialFactoryECEN();

            /****************RC************************/
            var section = new ReinfSection();
            var concreteRaw = matFactory.CreateMatConcrete(3) as IMatConcrete;
            var concrete = concreteRaw as IMatConcreteECEN;
            concrete.CalculateDependentValues = false;
            concrete.E = 31 * 1e3 * 1e6;
            concrete.Ecm = 31 * 1e3 * 1e6;
            concrete.Fctm = 2.56 * 1e6;

            var csFactory = new CssFactory(matFactory);
            section.CrossSection = csFactory.CreateRectangle(30 * 1e-2,50* 1e-2, concrete);


            var reinforcementRaw = matFactory.CreateMatReinforcement(4) as IMatReinforcement;

            var reinfCreator = new ReinfCreatorSectRectColumn2Cut();
            reinfCreator.SetReinfSectionAndComponent(section, 0);
            reinfCreator.StirrupDiameter = 10 * 1e-3;
            reinfCreator.StirrupMaterial = reinforcementRaw;
            reinfCreator.StirrupCover = 30 * 1e-3;
            reinfCreator.BaseStirrupDistance = 0.30;
            reinfCreator.NumberReinfBarsMain = 4;
            reinfCreator.MainLongReinfDiameter = 20 * 1e-3;
            reinfCreator.LongReinfMaterial = reinforcementRaw;
            reinfCreator.CreateReinforcement();


            var memberData = new ConcreteMemberDataEc2();

            int cnt = 20;
            const double step = 3000.0;
            // First leg: My stays at 20*3000 = 60000 while Mz rises from 0 to 60000, giving 21
            // points.
            for (int i = 0; i <= cnt; i++)
            {
                // A new InputLoads is made for each point so that only the current force is
                // checked.
                var inputLoads = new InputLoads();

                var force = new InternalForce();
                force.My = cnt * step;
                force.Mz = i * step;
                force.Qz = 1e+5;
                inputLoads.AddLoad(force, CombinationType.ULS_Permanent, LoadType.Standard, 2.4192e+6);


                var input = new CalculationInputParam(section, inputLoads.LoadsInSection, memberData, 0, 0, 2.4192e+6);
                var check = new CheckShearEC2(setup, new ProjectDataConcreteEc2(), new ProjectData.ProjectData(), sectionModelFactory);
                var res = check.Calculate(input) as IResULSShearEC2;
                // WPF Vector.AngleBetween returns the signed angle in degrees from the
                // extreme-combination plane direction to the shear direction of the design force;
                // res must not be null.
                var ang = System.Windows.Vector.AngleBetween(res.ShearExtremeCombi.Plane.Dir, res.Fd.GetShearDirection());
            }


            // Second leg: Mz stays at 60000 while My falls from 60000 to 0, so its first point
            // repeats the last point of the first leg.
            for (int j = cnt; j >= 0; j--)
            {
                var inputLoads = new InputLoads();

                var force = new InternalForce();
                force.My = j * step;
                force.Mz = cnt * step;
                force.Qz = 1e+5;
                inputLoads.AddLoad(force, CombinationType.ULS_Permanent, LoadType.Standard, 2.4192e+6);


                var input = new CalculationInputParam(section, inputLoads.LoadsInSection, memberData, 0, 0, 2.4192e+6);
                var check = new CheckShearEC2(setup, new ProjectDataConcreteEc2(), new ProjectData.ProjectData(), sectionModelFactory);
                var res = check.Calculate(input) as IResULSShearEC2;
                var ang = System.Windows.Vector.AngleBetween(res.ShearExtremeCombi.Plane.Dir, res.Fd.GetShearDirection());
            }


        }





        /// <summary>
        /// Runs the shear check on the same rectangular column under axial force N alone, with no
        /// moments or shear.
        /// </summary>
        public void Example_Seminar_ShearLoading()
        {
            /****************SETUP, FACTORIES********************/

            var setup = new ConcSetupEc2();





            var storage = new StorageImpl();
            var storageContainer = new ContainerStorage(storage);

            var builder = new ModelCreatorFactoryECEN(setup);
            var sectionModelFactory = new ReinforcedSectModelFactory(builder);


            var matFactory = new MaterialFactoryECEN();

            /****************RC************************/
            var section = new ReinfSection();
            var concreteRaw = matFactory.CreateMatConcrete(3) as IMatConcrete;
            var concrete = concreteRaw as IMatConcreteECEN;
            concrete.CalculateDependentValues = false;
            concrete.E = 31 * 1e3 * 1e6;
            concrete.Ecm = 31 * 1e3 * 1e6;
            concrete.Fctm = 2.56 * 1e6;

            var csFactory = new CssFactory(matFactory);
            section.CrossSection = csFactory.CreateRectangle(30 * 1e-2, 50 * 1e-2, concrete);


            var reinforcementRaw = matFactory.CreateMatReinforcement(4) as IMatReinforcement;

            var reinfCreator = new ReinfCreatorSectRectColumn2Cut();
            reinfCreator.SetReinfSectionAndComponent(section, 0);
            reinfCreator.StirrupDiameter = 10 * 1e-3;
            reinfCreator.StirrupMaterial = reinforcementRaw;
            reinfCreator.StirrupCover = 30 * 1e-3;
            reinfCreator.BaseStirrupDistance = 0.30;
            reinfCreator.NumberReinfBarsMain = 4;
            reinfCreator.MainLongReinfDiameter = 20 * 1e-3;
            reinfCreator.LongReinfMaterial = reinforcementRaw;
            reinfCreator.CreateReinforcement();


            var memberData = new ConcreteMemberDataEc2();

          

            // N runs from -5e6 to 1e6 in steps of 25e3; all values are exact integers, so the loop
            // runs (6e6 / 25e3) + 1 = 241 times.
            double start = -5e+6;
            double stop = 1e+6;
            double step = 25e+3;
            double act = start;
            while (act<=stop)
            {
                double force1 = act;

                var inputLoads = new InputLoads();

                var force = new InternalForce();
                force.N = force1;
                inputLoads.AddLoad(force, CombinationType.ULS_Permanent, LoadType.Standard, 2.4192e+6);


                var input = new CalculationInputParam(section, inputLoads.LoadsInSection, memberData, 0, 0, 2.4192e+6);
                // A new check object is created for every axial force value.
                var check = new CheckShearEC2(setup, new ProjectDataConcreteEc2(), new ProjectData.ProjectData(), sectionModelFactory);
                var res = check.Calculate(input) as IResULSShearEC2;

              act += step;
            }



        }


    }
}
