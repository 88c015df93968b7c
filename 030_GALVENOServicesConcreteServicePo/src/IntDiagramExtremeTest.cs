/*
 * Checks a newer plane-of-deformation solver against an older one on interaction-diagram points
 * for each section in Sections.Data. Run builds a new model and an old model from the same section
 * and computes the diagram from the new model with a local setting. It then calls
 * IterationMethodTest, which walks every diagram point through the inherited
 * CalculatePlanesOfDeformation using a TestPlaneData carrying both models. The
 * CalculatePlaneDeformation override solves with both models and logs cases where only one solver
 * succeeds. It judges accuracy only by comparing f against the forces integrated from the new
 * model's plane.
 */
using GALVENO.Analysis;
using GALVENO.Common;
using GALVENO.ServicesCommon;
using GALVENO.ServicesCommon.Communication.Terminal;
using GALVENO.Services.Concrete.CssModels;
using GALVENO.Services.Concrete.IntDiagram;
using GALVENO.Services.Concrete.Material;
using GALVENO.Services.Concrete.Material.Ec2;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.ReinforcedSection.Ec2;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Concrete.SectionModel.Loading;
using GALVENO.Services.Concrete.ServicePoint.Calculations;
using GALVENO.Services.Concrete.ServicePoint.Results;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    public class IntDiagramExtremeTest : ConcreteCoreExtremeBase
    {
        public bool SaveData { get; set; }

        protected override bool Run(bool checkIterationMethod, ReinfSectModelType modelType)
        {
            // These static counters number the logged mismatches, so they are reset at the start
            // of each run.
            errorNewMethodSuccess = 1;
            errorOldMethodSuccess = 1;
            errorCompare = 1;
            var sections = Sections.Data;

            // This local setting replaces the inherited intDiagSetting for these diagrams.
            IntDiagramSetting setting = new IntDiagramSetting() { PlaneDiagramCount = 10, DivisionStrain = 100 };
            ModelComponentFactory factory = new ModelComponentFactory();
            List<bool?> resList = new List<bool?>();
            foreach (var d in sections)
            {
                if (d != null)
                {
                    IReinforcedSectModel model = CreateModel(modelType, d.ReinfSect, true);
                    IReinforcedSectModel oldModel = CreateModel(modelType, d.ReinfSect, false);
                    InteractionDiagram diagram = IntDiagramCalculator.CreateIntDiagram3D(setting, model);
                    // The name uses the position in resList, not the section name, so the third
                    // entry gives "<type>_2". Null entries also advance this count.
                    resList.Add(IterationMethodTest(diagram, model, oldModel, modelType.ToString() + "_" + resList.Count));
                }
                else
                {
                    // A null entry is recorded as null, which does not make the run fail.
                    resList.Add(null);
                }
            }

            return !resList.Contains(false);
        }


        protected override bool IterationMethodTest(InteractionDiagram diagram, IReinforcedSectModel newModel, IReinforcedSectModel oldModel,
           string name)
        {
            TestPoint tp;

            bool check = true;
            TestPlaneData data = new TestPlaneData();
            data.NewModel = newModel;
            data.OldModel = oldModel;
            var options = new ParallelOptions() { MaxDegreeOfParallelism = maxDegreeOfParallelism };
            // The configured degree is overridden to one, so points are processed one at a time
            // and the shared check flag and tp variable are not written concurrently.
            options.MaxDegreeOfParallelism = 1;
            List<TestPoint> testedData = new List<TestPoint>();

            int icount = diagram.DiagramPoints.GetLength(0);
            int jcount = diagram.DiagramPoints.Length / icount;


            Parallel.For(0, icount, options, i =>
            {
                for (int j = 0; j < jcount; j++)
                {
                    DiagramPoint point = diagram.DiagramPoints[i, j];
                    if (!CalculatePlanesOfDeformation(ref point, data, out tp))
                    {
                        check = false;
                    }
                    lock (testedData)
                        testedData.Add(tp);
                }
            });

            // Saving depends on SaveData rather than SavedFiles, and ".xml" is appended to the
            // name here.
            if (SaveData)
            {
                TestPoint[] orderedData = testedData.OrderBy(d => d.DiagramPoint.PlanarDiagramInx).ThenBy(d => d.DiagramPoint.VerticalInx).ToArray();
                string fileName = name + ".xml";
                XmlWriteObject(orderedData, fileName);
            }

            return check;
        }

        /// <summary>
        /// Being static, these counters are shared by all instances and continue across sections
        /// until Run resets them.
        /// </summary>
        private static int errorNewMethodSuccess = 1;
        private static int errorOldMethodSuccess = 1;
        protected override bool CalculatePlaneDeformation(InternalForce f, TestPlaneData data, double multiplier, out PlaneDeformation plane)
        {
            double errorTolerance = 1e-2;
            f.MultiplyAssign(multiplier);
            PlaneDeformation oldPlane = new PlaneDeformation();
            bool oldMethodSuccess = CssModelCalculations.GetPlaneDeformation(data.OldModel, f, 100, errorTolerance, ref oldPlane, 2583);
            PlaneDeformation newPlane = new PlaneDeformation();
            bool newMethodSuccess = CssModelCalculations.GetPlaneDeformation(data.NewModel, f, 100, errorTolerance, ref newPlane, 2583);
            plane = newPlane;
            // When both solvers fail, the point counts as agreeing and no comparison is made.
            if (!oldMethodSuccess && !newMethodSuccess)
                return true;
            // When only one solver succeeds, the result follows the new solver. Each direction
            // increments its own counter, so a log line reads like "1 - 0.5:
            // oldMethodSuccess(True) != newMethodSuccess(False)".
            if ((oldMethodSuccess != newMethodSuccess))
            {
                if (!newMethodSuccess)
                {
                    string err = string.Format("{0} - {3}: oldMethodSuccess({1}) != newMethodSuccess({2})", errorNewMethodSuccess++, oldMethodSuccess, newMethodSuccess, multiplier);
                    LogLine(err);
                }
                else
                {
                    string err = string.Format("{0} - {3}: oldMethodSuccess({1}) != newMethodSuccess({2})", errorOldMethodSuccess++, oldMethodSuccess, newMethodSuccess, multiplier);
                    LogLine(err);
                }
                return newMethodSuccess;
            }
            InternalForce intForces2 = CssModelCalculations.IntegrateForcesOnCss(data.OldModel, oldPlane, 2583);
            InternalForce intForces3 = CssModelCalculations.IntegrateForcesOnCss(data.NewModel, newPlane, 2583);
            
            intForces2.My *= -1;
            InternalForce diff = new InternalForce();

            // Only the new model's integrated forces are compared with the target f.
            bool check = CompareForces(f, intForces3, errorTolerance);
            LogLineCompareError(check, f, intForces3, multiplier);

            return check;
        }
    }
}
