/*
 * Runs regression tests of reinforced-section models. Run opens a log, builds the model factory
 * and diagram settings, then calls the abstract per-model Run for four model types and combines
 * their results. Subclasses supply the per-model work and read the shared settings, factory and
 * log helpers. Afterwards, CompareResultsWith matches the given files by name against the paths in
 * SavedFiles and compares them as XML. CalculatePlanesOfDeformation and CompareForces serve the
 * subclasses, and SaveDiagram flattens a 2-D diagram into OneIntDiagram for XML output.
 */
using CI.Analysis;
using CI.Common;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Concrete.SectionModel.Ec2;
using GALVENO.Services.Concrete.ServicePoint.Results;
using GALVENO.Services.Concrete.ServicePoint.Results.Ec2;
using GALVENO.Services.MemberData.Concrete.Ec2;
using GALVENO.Services.Setup;
using GALVENO.Services.Setup.Concrete.Ec2;
using CI.StructModel.Libraries.Material;
using CI.StructModel.Libraries.Material.ECEN;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Serialization;
using GALVENO.Services.Concrete.IntDiagram;
using System.Linq;
using GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2;
using GALVENO.Services.Concrete;
using CI.Results.Checks;
using CI.Concrete.Calculations;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    public abstract class ConcreteCoreExtremeBase
    {
        /// <summary>
        /// Run resets this list and CompareResultsWith reads it, while SingleRun leaves it as is.
        /// It stays null until Run has been called, and the lookup in FindTstFile then throws.
        /// </summary>
        public List<string> SavedFiles { get; set; }

        protected IntDiagramSetting intDiagSetting;
        private ReinforcedSectModelFactory modelFactory;
        /// <summary>
        /// Protected so subclasses can read it. Initialize overwrites it on each Run or SingleRun,
        /// and -1 is the ParallelOptions value for no limit.
        /// </summary>
        protected int maxDegreeOfParallelism = -1;
        /// <summary>
        /// PrepareLogFile opens this writer and CloseLogFile flushes and closes it. Log and LogLine
        /// do nothing while it is null.
        /// </summary>
        private TextWriter tw;

        /// <summary>
        /// vrati true, testy dopadly dobre
        /// </summary>
        /// <returns></returns>
        public bool CompareResultsWith(StringCollection testFiles, string log, double tolerance)
        {
            bool returnedOK = true;
            string chk = null;
            // A file with no saved counterpart, or one whose comparison is NotOk, makes the result
            // false. The loop still continues, so every file is checked and every missing one is
            // logged.
            foreach (string tst in testFiles)
            {
                if (FindTstFile(tst, out chk))
                {
                    CompareTwoXmlFiles file = new CompareTwoXmlFiles(tst, chk, log);
                    file.RelativeTolerance = tolerance;
                    file.Run();
                    if (file.Result == CompareResult.NotOk)
                    {
                        returnedOK = false;
                    }
                }
                else
                {
                    // Opens the log path in append mode just for this line, so earlier entries in
                    // that file are kept.
                    using (TextWriter writer = new StreamWriter(log, true))
                    {
                        writer.WriteLine("Results doesn't contain " + tst + ".");
                    }
                    returnedOK = false;
                }
            }
            return returnedOK;
        }

        /// <summary>
        /// vrati true, testy dopadly dobre
        /// </summary>
        /// <returns></returns>
        public bool Run(bool checkIterationMethod, int maxDegreeOfParallelism = -1)
        {
            // A fresh list for each Run, so files from an earlier Run are not matched by
            // CompareResultsWith.
            SavedFiles = new List<string>();
            PrepareLogFile();
            Initialize(maxDegreeOfParallelism);
            bool returnedOK = true;
            // &= evaluates its right side even after a false, so all four model types always run,
            // and a single failure still yields false.
            returnedOK &= this.Run(checkIterationMethod, ReinfSectModelType.rcs4sChs);
            returnedOK &= this.Run(checkIterationMethod, ReinfSectModelType.rcs4sGeneric);
            returnedOK &= this.Run(checkIterationMethod, ReinfSectModelType.rcmsFsm);
            returnedOK &= this.Run(checkIterationMethod, ReinfSectModelType.rcmsFsmSlip);
            CloseLogFile();
            return returnedOK;
        }

        protected abstract bool Run(bool checkIterationMethod, ReinfSectModelType modelType);

        /// <summary>
        /// Does the same log and initialization setup and teardown as Run, but for one model type
        /// and data set. It leaves SavedFiles untouched.
        /// </summary>
        public void SingleRun(bool checkIterationMethod, CalcData data, ReinfSectModelType modelType, string filePath, int maxDegreeOfParallelism = -1)
        {
            PrepareLogFile();
            Initialize(maxDegreeOfParallelism);
            SingleRun(checkIterationMethod, data, modelType, filePath);
            CloseLogFile();
        }

        protected abstract bool SingleRun(bool checkIterationMethod, CalcData d, ReinfSectModelType modelType, string filePath);

        protected abstract bool IterationMethodTest(InteractionDiagram diagram, IReinforcedSectModel newModel, IReinforcedSectModel oldModel, string name);

        private void CloseLogFile()
        {
            tw.Flush();
            tw.Close();
        }

        private void PrepareLogFile()
        {
            // The file name is fixed and relative to the working directory. Passing false makes
            // each Run or SingleRun overwrite the previous log.
            tw = new StreamWriter("_ExtremeConcreteCoreTestLog.txt", false);
        }

        protected void LogLine(string str)
        {
            if (tw != null)
            {
                // Locking on the shared writer keeps each line whole when several threads log at
                // once.
                lock (tw)
                {
                    tw.WriteLine(str);
                }
            }
        }

        protected void Log(string str)
        {
            if (tw != null)
            {
                lock (tw)
                {
                    tw.Write(str);
                }
            }
        }

        private void Initialize(int maxDegreeOfParallelism)
        {
            // The settings and factory built here are read by subclasses and CreateModel, so
            // CreateModel works only after Run or SingleRun has called this.
            this.maxDegreeOfParallelism = maxDegreeOfParallelism;
            intDiagSetting = new IntDiagramSetting()
            {
                PlaneDiagramCount = 10,
                DivisionStrain = 100
            };

            var setupEC2 = new ConcSetupEc2();
            var factoryECEN = new ModelCreatorFactoryECEN(setupEC2);
            modelFactory = new ReinforcedSectModelFactory(factoryECEN);
        }

        /// <summary>
        /// Static, so the numbering of logged mismatches continues across instances and runs. It
        /// grows only when LogLineCompareError writes a line.
        /// </summary>
        protected static int errorCompare = 1;

        /// <summary>
        /// Derives six planes of deformation for one diagram point, at 0.98 down to 0.09 of its
        /// force, through the abstract CalculatePlaneDeformation. A failed multiplier clears isOK,
        /// but the rest still run. Every Plane property of tp is therefore assigned, and the result
        /// is false if any one failed.
        /// </summary>
        protected bool CalculatePlanesOfDeformation(ref DiagramPoint point, TestPlaneData data, out TestPoint tp)
        {
            bool isOK = true;
            var pointForce = new InternalForce(point.Force.X, point.Force.Y, point.Force.Z);
            tp = new TestPoint();
            tp.DiagramPoint = point;

            PlaneDeformation plane98;
            if (!CalculatePlaneDeformation(pointForce, data, 0.98, out plane98)) { isOK = false; }
            tp.Plane98 = plane98;

            PlaneDeformation plane89;
            if (!CalculatePlaneDeformation(pointForce, data, 0.89, out plane89)) { isOK = false; }
            tp.Plane89 = plane89;

            PlaneDeformation plane69;
            if (!CalculatePlaneDeformation(pointForce, data, 0.69, out plane69)) { isOK = false; }
            tp.Plane69 = plane69;

            PlaneDeformation plane49;
            if (!CalculatePlaneDeformation(pointForce, data, 0.49, out plane49)) { isOK = false; }
            tp.Plane49 = plane49;

            PlaneDeformation plane29;
            if (!CalculatePlaneDeformation(pointForce, data, 0.29, out plane29)) { isOK = false; }
            tp.Plane29 = plane29;

            PlaneDeformation plane09;
            if (!CalculatePlaneDeformation(pointForce, data, 0.09, out plane09)) { isOK = false; }
            tp.Plane09 = plane09;
            return isOK;
        }

        protected abstract bool CalculatePlaneDeformation(InternalForce f, TestPlaneData data, double multiplier, out PlaneDeformation plane);

        protected void LogLineCompareError(bool check, InternalForce f1, InternalForce f2, double multiplier)
        {
            if (!check)
            {
                // Example: with the counter at 3 and multiplier 0.49, the line reads "3 - 0.49 :
                // ", followed by both forces joined by " x ". The counter then moves to 4.
                string message = String.Format("{0} - {3} : {1} x {2}", errorCompare++, f1.ToString(), f2.ToString(), multiplier);
                LogLine(message);
            }
        }

        protected IReinforcedSectModel CreateModel(ReinfSectModelType modelType, IReinforcedSection model, bool useNew)
        {
            // The concrete parameters use fresh EC2 member data, with zeros or nulls elsewhere.
            // useNew is passed to the factory together with the model type.
            MatDiagramConcreteParam conreteParams = new MatDiagramConcreteParam(new ConcreteMemberDataEc2(), 0, 2419200.0, null, null, null, 0, 0, TypeOfAnchorageZoneData.NotUse);
            return this.modelFactory.GetModel(modelType, model, conreteParams, useNew);
        }

        protected static bool CompareForces(InternalForce origin, InternalForce approx, double relTol)
        {
            // Each component tolerance is the larger of |origin| times relTol and 100, so small
            // components are not judged relatively. Example with relTol 0.01: N = 50000 gives 500,
            // and My = 2000 gives 20, which is raised to 100.
            double treshold = 100;
            InternalForce ifNonLinCheck = new InternalForce();
            ifNonLinCheck.N = Math.Max(Math.Abs(origin.N) * relTol, treshold);
            ifNonLinCheck.My = Math.Max(Math.Abs(origin.My) * relTol, treshold);
            ifNonLinCheck.Mz = Math.Max(Math.Abs(origin.Mz) * relTol, treshold);
            return origin.CheckError(approx, ifNonLinCheck, relTol);
        }

        protected static void XmlWriteObject(object o, string filePath)
        {
            // Serializes by the runtime type of o and overwrites filePath.
            XmlSerializer xmlSerializer = new XmlSerializer(o.GetType());
            using (TextWriter reader = new StreamWriter(filePath, false))
            {
                xmlSerializer.Serialize(reader, o);
            }
        }

        protected class TestPlaneData
        {
            public IReinforcedSectModel NewModel { get; set; }
            public IReinforcedSectModel OldModel { get; set; }
        }

        /// <summary>
        /// Result of CalculatePlanesOfDeformation: the source point plus one plane per force
        /// multiplier, each property named after its multiplier.
        /// </summary>
        public class TestPoint
        {
            public DiagramPoint DiagramPoint { get; set; }
            public PlaneDeformation Plane98 { get; set; }
            public PlaneDeformation Plane89 { get; set; }
            public PlaneDeformation Plane69 { get; set; }
            public PlaneDeformation Plane49 { get; set; }
            public PlaneDeformation Plane29 { get; set; }
            public PlaneDeformation Plane09 { get; set; }
        }

        public static void SaveDiagram(InteractionDiagram newDiagram, string file, int maxDegreeOfParallelism = 1)
        {
            OneIntDiagram dataForXml = new OneIntDiagram();
            dataForXml.PlanarDiagramCount = newDiagram.PlanarDiagramCount;
            dataForXml.VerticalDivision = newDiagram.VerticalDivision;
            // The length is the total element count of the 2-D array, rows times columns.
            dataForXml.DiagramPoints = new DiagramPoint[newDiagram.DiagramPoints.Length];
            ParallelOptions poptions = new ParallelOptions() { MaxDegreeOfParallelism = maxDegreeOfParallelism };
            poptions.MaxDegreeOfParallelism = 1;
            int icount = newDiagram.DiagramPoints.GetLength(0);
            int jcount = newDiagram.DiagramPoints.GetLength(1);

            // Flattens in row-major order: point [i, j] goes to i * jcount + j. For example, with
            // 5 columns, [2, 3] lands at 13. Each row writes only its own slots, so rows never
            // overlap.
            Parallel.For(0, icount, poptions, i =>
            {
                for (int j = 0; j < jcount; j++)
                {
                    dataForXml.DiagramPoints[i * jcount + j] = newDiagram.DiagramPoints[i, j];
                }
            });
            XmlWriteObject(dataForXml, file);
        }

        /// <summary>
        /// XML shape of a saved diagram: the two counts as attributes and the points as one flat
        /// array in row-major order.
        /// </summary>
        public class OneIntDiagram
        {
            [XmlAttribute()]
            public int PlanarDiagramCount { get; set; }
            [XmlAttribute()]
            public int VerticalDivision { get; set; }
            public DiagramPoint[] DiagramPoints { get; set; }
        }

        /// <summary>
        /// vrati false pokud nenajde soubor
        /// </summary>
        /// <param name="tst"></param>
        /// <param name="chk"></param>
        private bool FindTstFile(string tst, out string chk)
        {
            // Matches on the file name without directory or extension, case-sensitively, and
            // returns the first saved file that matches. chk is null when none does.
            string fileName = Path.GetFileNameWithoutExtension(tst);
            foreach (string item in this.SavedFiles)
            {
                string itemFileName = Path.GetFileNameWithoutExtension(item);
                if (fileName.Equals(itemFileName))
                {
                    chk = item;
                    return true;
                }
            }
            chk = null;
            return false;
        }
    }
}
