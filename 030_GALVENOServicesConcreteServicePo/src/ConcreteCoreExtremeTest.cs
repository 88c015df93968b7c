/*
 * Runs extreme-load checks over every section in Sections.Data for one model type. Run visits each
 * section, and SingleRun builds a model and a 3D interaction diagram for it. SingleRun then either
 * saves the diagram or, in checking mode, passes it to IterationMethodTest. That method feeds
 * every diagram point through the inherited CalculatePlanesOfDeformation with a TestPlaneData
 * holding only the new model. The CalculatePlaneDeformation override here solves a deformation
 * plane for a force and checks that the forces integrated back from that plane match it.
 */
using GALVENO.Analysis;
using GALVENO.Common;
using GALVENO.Services.Concrete.IntDiagram;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Concrete.SectionModel.Loading;
using GALVENO.Services.Concrete.ServicePoint.Calculations;
using GALVENO.Services.Concrete.ServicePoint.Results;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    public class ConcreteCoreExtremeTest : ConcreteCoreExtremeBase
    {
        protected override bool Run(bool checkIterationMethod, ReinfSectModelType modelType)
        {
            errorCompare = 1;
            var sections = Sections.Data;
            List<bool?> resList = new List<bool?>();
            foreach (var d in sections)
            {
                // The path is the model type text plus the section name, for example a section
                // named Rectangle01 gives "<type>_Rectangle01". It serves both as the saved
                // diagram's file and as the XML name in checking mode.
                string filePath = modelType.ToString() + "_" + d.Name;
                resList.Add(SingleRun(checkIterationMethod,d,modelType, filePath));
            }

            // A null entry never fails here, but SingleRun returns false for a null section, so a
            // missing section fails the whole run.
            return !resList.Contains( false );
        }

        protected override bool SingleRun(bool checkIterationMethod,CalcData d, ReinfSectModelType modelType, string filePath)
        {
            if (d != null)
            {
                // The true flag is the same one IntDiagramExtremeTest uses when it builds its
                // NewModel.
                IReinforcedSectModel model = CreateModel(modelType, d.ReinfSect, true);
                InteractionDiagram diagram = IntDiagramCalculator.CreateIntDiagram3D( intDiagSetting, model);
                LogLine("****************************************************");
                LogLine((modelType.ToString() + "_" + d.Name));
                LogLine("****************************************************");
                if (checkIterationMethod)
                {
                    return IterationMethodTest(diagram, model, null, filePath);
                }
                else
                {
                    SaveDiagram(diagram, filePath, maxDegreeOfParallelism);
                    // SavedFiles may be null, in which case the diagram is still saved but its
                    // path is not recorded.
                    if (SavedFiles != null)
                    {
                        SavedFiles.Add(filePath);
                    }
                    return true;
                }
            }
            else return false;
        }

        protected override bool IterationMethodTest(InteractionDiagram diagram, IReinforcedSectModel newModel, IReinforcedSectModel oldModel,
            string name)
        {
            TestPoint tp;

            bool check = true;
            TestPlaneData data = new TestPlaneData();
            data.NewModel = newModel;

            var options = new ParallelOptions() { MaxDegreeOfParallelism = maxDegreeOfParallelism };
            // Forcing one worker means the captured check flag and the shared tp variable are
            // touched by only one iteration at a time.
            options.MaxDegreeOfParallelism = 1;
            List<TestPoint> testedData = new List<TestPoint>();

            int icount = diagram.DiagramPoints.GetLength(0);
            // For a rectangular DiagramPoints array of 10 by 20, Length is 200 and jcount is 20.
            // An empty first dimension would divide by zero here.
            int jcount = diagram.DiagramPoints.Length /icount;
            

            Parallel.For(0, icount, options, i =>
            {
                for (int j = 0; j < jcount; j++)
                {
                    DiagramPoint point = diagram.DiagramPoints[i, j];
                    if (!CalculatePlanesOfDeformation(ref point, data,  out tp))
                    {
                        check = false;
                    }
                    lock(testedData)
                        testedData.Add(tp);
                }
            });

            if (SavedFiles != null)
            {
                // Sorting by planar index, then vertical index, makes the written file independent
                // of the order in which points were appended.
                TestPoint[] orderedData = testedData.OrderBy(d => d.DiagramPoint.PlanarDiagramInx).ThenBy(d => d.DiagramPoint.VerticalInx).ToArray();
                XmlWriteObject(orderedData, name);
                SavedFiles.Add(name);
            }

            return check;
        }


        protected override bool CalculatePlaneDeformation(InternalForce f, TestPlaneData data, double multiplier, out PlaneDeformation plane)
        {
            double errorTolerance = 1e-2;
            // MultiplyAssign is applied to f itself, so the later comparison uses the same
            // multiplied force that was handed to the solver.
            f.MultiplyAssign(multiplier);
            PlaneDeformation newPlane = new PlaneDeformation();
            // The solver's success flag is not consulted. The result depends only on whether the
            // forces integrated from the returned plane match f within errorTolerance.
            bool newMethodSuccess = CssModelCalculations.GetPlaneDeformation(data.NewModel, f, 100, errorTolerance, ref newPlane, 2583);
            plane = newPlane;
         
            InternalForce intForces3 = CssModelCalculations.IntegrateForcesOnCss(data.NewModel, newPlane, 2583);

            

            bool check = CompareForces(f, intForces3, errorTolerance);
            LogLineCompareError(check, f, intForces3, multiplier);

            return check;
        }
    }
}
