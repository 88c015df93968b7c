/*
 * Debug entry points, most of which first bring up a debugger and then drive one native solver
 * component with fixed paths and inputs. Helpers load native libraries at run time and call their
 * exports through Cdecl delegates. USEROPEN loads three libraries in turn, calls one export only
 * when every load worked, and then frees each handle it got. FemBase reads a result file through
 * CLI objects: a net object opens the file, a result object is built from its pointer, results are
 * requested and read, and both objects are disposed in reverse order. CallDll loads one library,
 * binds an export and passes it pinned UTF-16 strings.
 */
using Newtonsoft.Json.Linq;
using Serilog;
using SolverMc;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Runtime.Intrinsics;

namespace SolverM
{
    public class Test
    {
        public static void Run()
        {
            // Debugger.Launch asks to attach a debugger, so this check skips the prompt when one
            // is already attached; the same guard opens the other public entry points except
            // RunSolverMc3DROT.
            if (!Debugger.IsAttached)
            {
                Debugger.Launch();
            }
            // Runs the file action FB_DEL_MESH for the mesh analysis type on the Data set inside
            // the given solver folder.
            ManageFiles.Run_(@"c:\Users\jdoe\AppData\Local\Zennefen\RFEM6_6.00.0000\instanceV2_29292_132724560847973791\weld_discuss_rf6_0\content\!solver", "Data", ManageFiles.e_action.FB_DEL_MESH, SolverMc.AnalysesInfo.e_type.Mesh);


        }

        public static void Run3()
        {
            if (!Debugger.IsAttached)
            {
                Debugger.Launch();
            }

            // The first argument is the folder used when loading the solver library by bare name
            // fails; the second is the calculation folder handed to the export.
            SolverM.Test.FemBase.CallDll.Call(
                @"c:\TRUNK\Solver\Bin\Debug\x64",
                @"c:\Temp\_calc_RFemX");
        }
        public static void Run2()
        {
            if (!Debugger.IsAttached)
            {
                Debugger.Launch();
            }

            FileSUPX w;
            FileSUPX.TryRead(@"c:\jsmith_\Examples\Concrete\TORTETRA_0001.001_FemPnLin_Iso_Damage_Mazars_2D_RC_PNL2D_Symenex\$001$064.SUPX", out w);
        }

        public static void Run4()
        {
            if (!Debugger.IsAttached)
            {
                Debugger.Launch();
            }

            // The folder is only the fallback location for the three libraries that USEROPEN.Call
            // loads.
            USEROPEN.DirectCall(@"c:\Solver_FORTRAN");
        }

        public static void Run5()
        {
            if (!Debugger.IsAttached)
            {
                Debugger.Launch();
            }
          
            SolverMc.Functions.ReplaceWholeWordTimeFunction("9.99", "9", "8.99");
        }

        public static void RunSolverMc3DROT()
        {
            double[] U = new double[9];              // nodes
            double[] v_gp = new double[9];

            // The same nine-element array serves as both Xu and Xv, with v_gp as rotpam, for a
            // Hexa8 element.
            SolverMc.Functions.FEM.SolidRotationFast.ComputeRotation(
            type: SolverMc.Functions.FEM.SolidRotationFast.ElementType.Hexa8,
            Xu: U,
            Xv: U,
            rotpam: v_gp);
        }

        public static void RunOptimize()
        {
            if (!Debugger.IsAttached)
            {
                Debugger.Launch();
            }
            FemOpt.Optimize();
        }

        private static void FemBaseTest()
        {
            FemBase.Try(Path.Combine(@"c:\Temp\_calc_0d\","Data"));
        }
        private static void FortranFunction()
        {
        }
        private static void TestTransB()
        {
            // Feeds the vector (1,0,0) with the global system given on both sides, null for the
            // optional arrays and the rotation defined by angle.
            FortranFunctions.TransB(new double[] { 1, 0, 0 },
                null,
                null,
                VelkaData.coordinete_system.Global, 0,
                null, null,
                VelkaData.coordinete_system.Global,
                rotate: FortranFunctions.e_rotation_def.Angle);
        }

        private static void TestTransF()
        {
            // x and y give four points, the corners of a unit square: (0,1), (1,1), (1,0), (0,0);
            // F starts as all zeros.
            double[] x = new double[] { 0, 1, 1, 0 };
            double[] y = new double[] { 1, 1, 0, 0 };
            double[] F = new double[4];

            double[] FR1;
            double alfa;
            int ndegen;
            // TransF hands back FR1, alfa and ndegen through out parameters.
            FortranFunctions.TransF(x, y, F, out FR1, out alfa, out ndegen);

        }
        private static void FemPnLinFunction()
        {
            FemPnLin.LoadFunctions(@"c:\Solver");
        }

        private static object zamek = new object();

        public static class USEROPEN
        {
            /// <summary>
            /// Matches an export that takes no arguments and returns nothing, called with the Cdecl
            /// convention.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate void testik();

            public static bool DirectCall(string ProgramDirectory)
            {
                return Call(ProgramDirectory);
            }

            /// <summary>
            /// Returns true only when all three libraries load and the test_open export is found
            /// and called; otherwise it returns false, after freeing every handle that did load.
            /// </summary>
            public static bool Call(string ProgramDirectory)
            {
                bool ret = false;
                bool probehlo = false;
                bool existuje = false;
                List<IntPtr> adr = new List<IntPtr>();
                IntPtr adr2 = IntPtr.Zero;

                // Changes the process-wide current directory before any load; the change stays in
                // effect after the method returns.
                Directory.SetCurrentDirectory(@"c:\Temp\鉴于汉语考 with spaces");

                // Each library is first loaded by bare name and, only if that yields zero, by full
                // path under ProgramDirectory; the handle is added even when both attempts fail,
                // so the check below can see it.
                IntPtr hModule = NativeMethods.LoadLibrary(@"SolveLib64.dll");
                if (hModule == IntPtr.Zero)
                {
                    hModule = NativeMethods.LoadLibrary(Path.Combine(ProgramDirectory, @"SolveLib64.dll"));
                }
                adr.Add(hModule);

                hModule = NativeMethods.LoadLibrary(@"FemBridge.dll");
                if (hModule == IntPtr.Zero)
                {
                    hModule = NativeMethods.LoadLibrary(Path.Combine(ProgramDirectory, @"FemBridge.dll"));
                }
                adr.Add(hModule);

                hModule = NativeMethods.LoadLibrary(@"CrossSectionF64.dll");
                if (hModule == IntPtr.Zero)
                {
                    hModule = NativeMethods.LoadLibrary(Path.Combine(ProgramDirectory, @"CrossSectionF64.dll"));
                }
                adr.Add(hModule);

                // probehlo is set only when none of the three handles is zero.
                if (!adr.Any(x => x == IntPtr.Zero)) { probehlo = true; }


                if (probehlo)
                {
                    // hModule still holds the third handle here, so the export is looked up in
                    // CrossSectionF64.dll.
                    adr2 = NativeMethods.GetProcAddress(hModule, "test_open");
                    if (adr2 != IntPtr.Zero) existuje = true;


                    if (existuje)
                    {
                        testik z2 = (testik)Marshal.GetDelegateForFunctionPointer(adr2, typeof(testik));
                        z2();
                        ret = true;
                    }
                }

                // Each non-zero handle is freed, so a partial load is still released when probehlo
                // is false.
                foreach (IntPtr x in adr)
                {
                    if (x != IntPtr.Zero)
                    {
                        NativeMethods.FreeLibrary(x);
                    }
                }
                return ret;
            }

        }

        public class FemBase
        {
            private static class NativeMethods
            {
                /// <summary>
                /// Maps the LoadLibrary, GetProcAddress and FreeLibrary call shape onto NativeLib
                /// for the code in FemBase.
                /// </summary>
                public static nint LoadLibrary(string dllToLoad)
                    => SolverMc.NativeLib.Load(dllToLoad);

                public static nint GetProcAddress(nint hModule, string procedureName)
                    => SolverMc.NativeLib.GetExport(hModule, procedureName);

                public static bool FreeLibrary(nint hModule)
                    => SolverMc.NativeLib.Free(hModule);
            }
            /// <summary>
            /// Opens the file at folder/name with the XY plane constant, then requests and builds
            /// strain results for one result type and analysis; Convert throws if femBaseType is
            /// outside 0..255 or analysisId is negative.
            /// </summary>
            public static void MakeStrain(string folder, string name, int analysisId, int femBaseType)
            {
                CLI.CFemBaseNetW w = new CLI.CFemBaseNetW(Path.Combine(folder, name), CLI.Const.FBW_PLANE_XY());

                CLI.CFemBaseResW res = new CLI.CFemBaseResW(w.GetPointer());
                res.SetRequestedResults(Convert.ToByte(femBaseType), Convert.ToUInt32(analysisId));
                res.MakeStrain(Convert.ToByte(femBaseType), Convert.ToUInt32(analysisId));
                // res is created from w's pointer, so it is disposed before w.
                res.Dispose();
                w.Dispose();
            }


            public static unsafe void Try(string name)
            {
                byte[] bytes = Encoding.Unicode.GetBytes(name);
                CLI.CFemBaseNetW w = new CLI.CFemBaseNetW(name, CLI.Const.FBW_PLANE_XY());

                CLI.CFemBaseResW res = new CLI.CFemBaseResW(w.GetPointer());
                // Same argument order as in MakeStrain: result type 3 and analysis 20.
                res.SetRequestedResults(3, 20);
                res.SetSelectionAllNode(true);

                // The deformace group and the PHIY quantity select which 2D values GetResult
                // returns.
                res.SetActGroup(CLI.Const.FBW_2D(), CLI.Const.Group.deformace);
                res.SetActMagnitude(CLI.Const.FBW_2D(), (int)CLI.Const.Quantity.PHIY);

                uint id = 0;
                uint count = 0;
                uint size = 0;
                // GetResult writes id, count and size through the pointers and returns native
                // float data; size is taken as the number of floats to copy.
                float* x = res.GetResult(CLI.Const.FBW_2D(), &id, &count, &size, true);

                float[] delka = new float[size];
                // Copies size floats from x into the managed array before res and w are disposed.
                System.Runtime.InteropServices.Marshal.Copy(new IntPtr(x), delka, 0, (int)size);

                res.Dispose();
                w.Dispose();
            }
            public static class CallDll
            {
                /// <summary>
                /// Delegate shape for the export: two wide-string pointers, three uint options and
                /// an int status, called with Cdecl.
                /// </summary>
                [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
                private delegate int MeshGenerationList(IntPtr FilePath, IntPtr list,
                    uint uWait, uint uForce, uint nThreads);
                /// <summary>
                /// Returns true when the export returns 0; a failed load, a missing export or any
                /// other exception is rethrown wrapped with an empty message and the original as
                /// inner exception.
                /// </summary>
                public static unsafe bool Call(string ProgramDirectory, string folder)
                {

                    bool ret = false;
                    bool probehlo = false;
                    IntPtr hModule = IntPtr.Zero;
                    bool existuje = false;
                    IntPtr adr2 = IntPtr.Zero;
                    int a = 0;
                    try
                    {
                        // Tries the bare name first, then the full path under ProgramDirectory;
                        // probehlo records whether either load worked.
                        hModule = NativeMethods.LoadLibrary(@"SolverMec.dll");
                        if (hModule != IntPtr.Zero)
                        {
                            probehlo = true;
                        }
                        else
                        {
                            hModule = NativeMethods.LoadLibrary(Path.Combine(ProgramDirectory, @"SolverMec.dll"));
                            if (hModule != IntPtr.Zero)
                            {
                                probehlo = true;
                            }
                        }

                        if (probehlo)
                        {
                            // The export is looked up by its exact exported name.
                            IntPtr adr1 = NativeMethods.GetProcAddress(hModule, "?ManageFiles@ex@@SAIPEB_W0III@Z");
                            if (adr1 != IntPtr.Zero)
                            {
                                existuje = true;
                            }
                            if (existuje)
                            {
                                MeshGenerationList del = (MeshGenerationList)Marshal.GetDelegateForFunctionPointer(adr1, typeof(MeshGenerationList));

                                // fixed pins both strings so their UTF-16 buffers cannot move
                                // while the native call runs; the pointers are valid only inside
                                // these blocks.
                                fixed (char* ptr1 = folder)
                                {
                                    fixed (char* ptr2 = "Data")
                                    {
                                        // Passes 10 as uWait, 1 as uForce and 6 as nThreads.
                                        a = del(new IntPtr(ptr1), new IntPtr(ptr2), 10, 1, 6);
                                    }
                                }
                                ret = a == 0;
                            }
                            else
                            {
                                throw new Exception("Unable to load _MeshGenerationList in GenX.dll.");
                            }
                        }
                        else
                        {
                            throw new Exception("Unable to load GenX.dll.");
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("", ex);
                    }
                    finally
                    {
                        if (adr2 != IntPtr.Zero)
                        {
                            adr2 = IntPtr.Zero;
                        }

                        // The module is freed whether the call succeeded or threw, but only when a
                        // load worked.
                        if (probehlo && hModule != IntPtr.Zero)
                        {
                            NativeMethods.FreeLibrary(hModule);
                        }
                    }

                    return ret;
                }
            }
        }
    }
}
