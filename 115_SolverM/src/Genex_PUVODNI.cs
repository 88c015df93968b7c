/*
 * Native mesh-generation routines are called from GenX libraries, and progress and cancellation
 * are exchanged with them. Genex calls a statically imported export. Genex_PUVODNI loads GenX.dll
 * by bare name or else from the program directory, resolves one export, calls it through a
 * marshalling delegate and then frees the library. GenexMessages packs two callback pointers into
 * GenexWrap; each progress callback enqueues a TaskProgress message and a quit request, and the
 * reply sets the flag that IsInterrupt returns. TryConvertToSolverTaskError maps a GenX exit code
 * and its extra integers onto the id arrays of a SolverTaskError.
 */
using static SolverM.NewCommunication;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace SolverM
{
    /// <summary>
    /// Thin wrapper over the import from RF_GenX64.dll, which the runtime binds on the first call
    /// to meshGeneration.
    /// </summary>
    public class Genex
    {
        #region Support_Methods
        // https://learn.microsoft.com/en-us/dotnet/api/system.runtime.interopservices.callingconvention?view=net-10.0
        [DllImport("RF_GenX64.dll",EntryPoint ="_MeshGeneration", CallingConvention =CallingConvention.Cdecl)]
        public static extern int meshGeneration(string geo_file, ref int error_macro); 

        /// <summary>
        /// Returns the raw int from the native call unchanged and leaves error_macro as the native
        /// side set it.
        /// </summary>
        public int Call(string ProgramDirectory, string FilePath, ref int error_macro)
        {
            //https://docs.microsoft.com/en-us/windows/win32/dlls/dynamic-link-library-search-order
            return meshGeneration(FilePath, ref error_macro);
        }
        #endregion
    }

    /// <summary>
    /// Bridges native progress and interrupt callbacks to the message queue of one task, identified
    /// by guid and id.
    /// </summary>
    public class GenexMessages
    {
        #region Parameters
        /// <summary>
        /// Written by a background progress task and read through IsInterrupt, so both go through
        /// quit_lock.
        /// </summary>
        private bool quit = false;
        private object quit_lock = new object();

        /// <summary>
        /// Receives the TaskProgress messages and the GetIsQuitRequest objects; the quit answer
        /// comes back on the request object.
        /// </summary>
        MyQueue<NewCommunication.Action> actions;

        /// <summary>
        /// Sum of the discontinuity's lines and surfaces, raised to at least 1; only the first
        /// constructor sets it.
        /// </summary>
        int iCount = 0;

        /// <summary>
        /// Line count of the discontinuity, taken in the first constructor.
        /// </summary>
        int iCount1D;

        int iCount1D_last = 0;

        int iCount2D_last = 0;

        int iCount3D_last = 0;

        int iCount2DM_last = 0;

        int iCount3DM_last = 0;

        /// <summary>
        /// guid and id are copied into every TaskProgress message.
        /// </summary>
        Guid guid;

        int id;

        /// <summary>
        /// Pointer table for the native side; it is built from the delegate fields of this
        /// instance.
        /// </summary>
        public GenexWrap gWrap { get; private set; }

        public List<System.Runtime.InteropServices.GCHandle> handles = new List<System.Runtime.InteropServices.GCHandle>();

        /// <summary>
        /// Last raw (unscaled) progress forwarded. A new value must exceed it by more than 5 to be
        /// sent.
        /// </summary>
        double lastPercent = 0;

        /// <summary>
        /// The delegates are held in fields because a pointer from
        /// Marshal.GetFunctionPointerForDelegate does not keep its delegate alive; they stay
        /// reachable as long as this object is.
        /// </summary>
        CallbackIsInterrupt isInterrupt;

        CallbackProgressStepSimple progressStepSimple;

        (float, float)? progressScale = null;
        #endregion

        /// <summary>
        /// Sets up progress without scaling and counts work items from the discontinuity. For
        /// example, 0 lines and 0 surfaces give iCount 1, and 3 lines with 2 surfaces give 5.
        /// </summary>
        public GenexMessages(Guid guid, int id, MyQueue<NewCommunication.Action> actions, VelkaData.Discontinuity d)
        {
            this.guid = guid;
            this.id = id;
            this.actions = actions;

            iCount1D = d.lines.line.Count;
            iCount += iCount1D;
            iCount += d.surfaces.surface.Count;
            // The clamp keeps iCount at 1 or more when the discontinuity is empty.
            if (iCount < 1)
                iCount = 1;

            isInterrupt = new CallbackIsInterrupt(IsInterrupt);
            progressStepSimple = new CallbackProgressStepSimple(ProgressStepSimple);

            // Must come after the delegate fields are assigned, since GenexWrap turns exactly
            // those delegates into pointers.
            gWrap = new GenexWrap(isInterrupt, progressStepSimple);
        }
        /// <summary>
        /// Variant with an optional (offset, factor) pair that maps the raw 0–100 progress into a
        /// sub-range of a larger task.
        /// </summary>
        public GenexMessages(Guid guid, int id, MyQueue<NewCommunication.Action> actions, VelkaData vd = null, (float, float)? progress = null)
        {
            this.guid = guid;
            this.id = id;
            this.actions = actions;
            this.progressScale = progress;

            isInterrupt = new CallbackIsInterrupt(IsInterrupt);
            progressStepSimple = new CallbackProgressStepSimple(ProgressStepSimple);

            gWrap = new GenexWrap(isInterrupt, progressStepSimple);
        }

        /// <summary>
        /// Polled through the IsInterrupt pointer; it returns the last quit answer received, or
        /// false before any answer.
        /// </summary>
        public bool IsInterrupt()
        {
            lock (quit_lock)
                return quit;
        }

        /// <summary>
        /// Hands the work to the thread pool, so the native caller is not held up while the quit
        /// answer is awaited (up to 15 seconds).
        /// </summary>
        public void ProgressStepSimple(double progress)
        {
            Task.Run(()=> ProgressStepSimpleCall(progress)).ConfigureAwait(false);
        }

        /// <summary>
        /// Forwards only steps of more than 5 up to 100. Trace: lastPercent 0, progress 4 is
        /// dropped; progress 6 is sent and lastPercent becomes 6, so the next send needs more than
        /// 11.
        /// </summary>
        public async void ProgressStepSimpleCall(double progress)
        {
            if (progress > (lastPercent + 5) && progress <= 100)
            {
                var progressWord = progress;
                // The unscaled value is stored, so the 5-point threshold always works on the
                // native 0–100 scale.
                lastPercent = progressWord;

                // Scaling is offset plus factor times progress; with (20, 0.5), raw 6 is sent as
                // 23.
                if (progressScale is not null)
                    progressWord = progressScale.Value.Item1 + progressScale.Value.Item2 * progressWord;

                actions.EnqueueMy(new Message(new TaskProgress(guid, id, progressWord)));

                // The quit request is queued after the progress message, and its reply arrives
                // through quitSetEvent and the quit field of the request.
                GetIsQuitRequest qReq = new GetIsQuitRequest();

                actions.EnqueueMy(qReq);

                int time = 1000 * 15; // wait max 15 sec

                // A timeout of -1 makes WaitOne wait without limit, so stepping through in a
                // debugger does not run past the 15-second wait.
                if (System.Diagnostics.Debugger.IsAttached)
                    time = -1;

                // The bool from WaitOne is discarded; whether an answer came is judged only by
                // qReq.quit having a value.
                await Task.Run(() =>
                {
                    return qReq.quitSetEvent.WaitOne(time);// wait max 15 sec
                }).ConfigureAwait(false);

                // With no value in quit, the previous flag stays as it was.
                if (qReq.quit != null)
                    lock (quit_lock)
                    {
                        quit = qReq.quit.Value;
                    }
            }
        }

        /// <summary>
        /// Sends a final 100 (scaled if a scale is set), but only once. If a raw 100 has already
        /// passed through ProgressStepSimpleCall, lastPercent is 100 and nothing more is sent.
        /// </summary>
        public void ProgressStep100()
        {
            if (!(lastPercent < 100))
                return;

            double progressWord = 100;
            lastPercent = progressWord;

            if (progressScale is not null)
                progressWord = progressScale.Value.Item1 + progressScale.Value.Item2 * progressWord;

            actions.EnqueueMy(new Message(new TaskProgress(guid, id, progressWord)));
        }

        /// <summary>
        /// Signatures the native code invokes through the pointers in GenexWrap;
        /// CallbackProgressStep has no slot filled in GenexWrap.
        /// </summary>
        public delegate bool CallbackIsInterrupt();
        public delegate void CallbackProgressStep(int iAction, int iMacro, double dStep, int iCountN, int iCount1D, int iCount2D, int iCount3D);
        public delegate void CallbackProgressStepSimple(double progress);

        /// <summary>
        /// Six pointer-sized slots in declared order. A C# struct has sequential layout by default,
        /// so this order is the order a native reader sees; reordering or removing fields shifts
        /// every later slot.
        /// </summary>
        public struct GenexWrap
        {
            private IntPtr IsInterrupt;
            private IntPtr ProgressStep;
            private IntPtr ProgressStepSimple;
            private IntPtr rezerva2;
            private IntPtr rezerva3;
            private IntPtr rezerva4;

            /// <summary>
            /// Fills the IsInterrupt and ProgressStepSimple slots and leaves the ProgressStep slot
            /// and the three rezerva slots at IntPtr.Zero.
            /// </summary>
            public GenexWrap(CallbackIsInterrupt IsInterrupt, CallbackProgressStepSimple ProgressStepSimple)
            {
                this.IsInterrupt = Marshal.GetFunctionPointerForDelegate(IsInterrupt);
                ProgressStep = IntPtr.Zero;
                this.ProgressStepSimple = Marshal.GetFunctionPointerForDelegate(ProgressStepSimple);
                rezerva2 = IntPtr.Zero;
                rezerva3 = IntPtr.Zero;
                rezerva4 = IntPtr.Zero;
            }
        }

    }

    /// <summary>
    /// Loads GenX.dll for each call, invokes one export through a delegate matching its signature,
    /// and frees the library again.
    /// </summary>
    public static class Genex_PUVODNI
    {
        /// <summary>
        /// Returns true only when _MeshGenerationW returns 0. It throws if the library cannot be
        /// loaded or the export is missing. genXExitCode and errPlus are returned as null.
        /// </summary>
        public static bool Call(string ProgramDirectory, string FilePath, out int? genXExitCode, out List<int> errPlus, MinorTask.TaskInfo taskInfo = null)
        {
            bool isDllLoaded = false;
            bool isDllProcFound = false;

            genXExitCode = null;
            errPlus = null;

            var err = 0;

            bool b = false;

            // The bare name goes through the normal DLL search order first; the program directory
            // is tried only when that fails.
            IntPtr gH = NativeMethods.LoadLibrary("GenX.dll");
            if (gH != IntPtr.Zero)
            {
                isDllLoaded = true;
            }
            else
            {
                gH = NativeMethods.LoadLibrary(Path.Combine(ProgramDirectory, "GenX.dll"));
                if (gH != IntPtr.Zero)
                {
                    isDllLoaded = true;
                }
            }


            if (isDllLoaded)
            {
                IntPtr pProc_MeshGeneration = NativeMethods.GetProcAddress(gH, "_MeshGenerationW");

                if (pProc_MeshGeneration != IntPtr.Zero)
                {
                    isDllProcFound = true;
                }

                if (isDllProcFound)
                {
                    // The MeshGeneration delegate applies Cdecl, passes FilePath as a wide string
                    // and lets the native side write err by reference.
                    b = ((MeshGeneration)Marshal.GetDelegateForFunctionPointer(pProc_MeshGeneration, typeof(MeshGeneration)))(FilePath, ref err) == 0;
                }
                else
                {
                    throw new Exception("Unable to load _MeshGenerationW in GenX.dll.");
                }

                // The library is freed once the export returns; the result of FreeLibrary is not
                // checked.
                var isMf = NativeMethods.FreeLibrary(gH);
            }
            else 
                throw new Exception("Unable to load GenX.dll.");

            return b;
        }

        /// <summary>
        /// Unlike Call, a missing library or export gives false instead of an exception, while a
        /// nonzero result from _FindCrack throws.
        /// </summary>
        public static bool CallFindCrack(string ProgramDirectory, string FilePathWithoutSuffix)
        {
            bool isDllLoaded = false;
            bool isDllProcFound = false;

            bool b = false;

            var handleDLL = NativeMethods.LoadLibrary("GenX.dll");
            if (handleDLL != IntPtr.Zero)
            {
                isDllLoaded = true;
            }
            else
            {
                handleDLL = NativeMethods.LoadLibrary(Path.Combine(ProgramDirectory, "GenX.dll"));
                if (handleDLL != IntPtr.Zero)
                {
                    isDllLoaded = true;
                }
            }


            if (isDllLoaded)
            {
                IntPtr pProcTest = NativeMethods.GetProcAddress(handleDLL, "_FindCrack");

                if (pProcTest != IntPtr.Zero)
                {
                    isDllProcFound = true;
                }

                if (isDllProcFound)
                {
                    // The path is handed over without a suffix, through the FindCrack delegate's
                    // default string marshalling.
                    b = ((FindCrack)Marshal.GetDelegateForFunctionPointer(pProcTest, typeof(FindCrack)))(FilePathWithoutSuffix) == 0;

                    if (!b)
                        throw new Exception("Error during CrackFinding.");
                }

                var isMf = NativeMethods.FreeLibrary(handleDLL);
            }

            return b;
        }

        /// <summary>
        /// The refinement of the independent mesh (export _IndependentRefinementW of GenX.dll) on the files of FilePath;
        /// false when the library or the export is missing. genXExitCode and errPlus are returned as null, as by Call.
        /// </summary>
        public static bool CallIndependentPart(string ProgramDirectory, string FilePath, out int? genXExitCode, out List<int> errPlus, MinorTask.TaskInfo taskInfo = null)
        {
            genXExitCode = null;
            errPlus = null;
            // Same two-step lookup as the other calls: the bare name, then the program directory.
            IntPtr handleDLL = NativeMethods.LoadLibrary("GenX.dll");
            if (handleDLL == IntPtr.Zero)
                handleDLL = NativeMethods.LoadLibrary(Path.Combine(ProgramDirectory, "GenX.dll"));
            IntPtr pProc = NativeMethods.GetProcAddress(handleDLL, "_IndependentRefinementW");
            // The export returns nothing, so the result only tells whether _IndependentRefinementW
            // was found and called.
            if (pProc != IntPtr.Zero)
                ((IndependentRefinement)Marshal.GetDelegateForFunctionPointer(pProc, typeof(IndependentRefinement)))(FilePath);
            // Freed whether or not the export was found.
            NativeMethods.FreeLibrary(handleDLL);
            return pProc != IntPtr.Zero;
        }

        /// <summary>
        /// Cut creation through _GenexCutW. A missing library or export gives false, a nonzero
        /// result throws, and 0 gives true.
        /// </summary>
        public static bool CallCreateCut(string ProgramDirectory, string FilePath)
        {
            bool isDllLoaded = false;
            bool isDllProcFound = false;

            bool b = false;

            // Used for both the export lookup and the exception text, so the message names the
            // export that failed.
            string procName = "_GenexCutW";

            var handleDLL = NativeMethods.LoadLibrary("GenX.dll");
            if (handleDLL != IntPtr.Zero)
            {
                isDllLoaded = true;
            }
            else
            {
                handleDLL = NativeMethods.LoadLibrary(Path.Combine(ProgramDirectory, "GenX.dll"));
                if (handleDLL != IntPtr.Zero)
                {
                    isDllLoaded = true;
                }
            }


            if (isDllLoaded)
            {
                IntPtr pProcTest = NativeMethods.GetProcAddress(handleDLL, procName);

                if (pProcTest != IntPtr.Zero)
                {
                    isDllProcFound = true;
                }

                if (isDllProcFound)
                {
                    CreateCut crack = ((CreateCut)Marshal.GetDelegateForFunctionPointer(pProcTest, typeof(CreateCut)));
                    b = crack(FilePath) == 0;

                    if (!b)
                        throw new Exception("Error during "+ procName + ".");
                }

                var isMf = NativeMethods.FreeLibrary(handleDLL);
            }

            return b;
        }

        #region Support_Methods
        /// <summary>
        /// Converts Genex exit code to safe object that can send via communication layer
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="genXExitCode"></param>
        /// <param name="errPlus"></param>
        /// <returns></returns>
        public static SolverTaskError TryConvertToSolverTaskError(Guid guid, int genXExitCode, List<int> errPlus)
        {
            // Every result carries type "ERROR", the guid and the exit code as id. Codes with no
            // case, or an empty case, add nothing more.
            SolverTaskError err = new SolverTaskError();
            err.type = "ERROR";
            err.guid = guid;
            err.id = genXExitCode;

            // Cases that read errPlus need a non-null list. Each filling case copies the whole
            // list into numbers and then picks ids by position. For example, code 21 with [7, 3,
            // 4] gives surfaces [7] and lines [3, 4], while [7, 3] gives only surfaces [7].
            switch (genXExitCode)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    break;
                case 7:
                    break;
                case 8:
                    break;
                case 9:
                    break;
                case 10:
                    break;
                case 11:
                    //"There is an error in the data of a surface geo.%n;
                    // 11, IID  = ID surface

                    if (errPlus.Count > 0)
                    {
                        // numbers holds every extra integer, whatever the typed arrays select.
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);
                        err.surfaces = errPlus.ToArray();
                    }
                    break;
                case 12:
                    break;
                case 13:
                    break;
                case 14:
                    break;
                case 15:
                    // 15; IID1 = 1st ID node; IID2= ID node; Line=ID line
                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);
                        err.nodes = errPlus.ToArray();
                    }
                    break;
                case 16:
                    // 16;  IID = ID node; Line=ID line
                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);
                        // This check repeats the outer one, so nodes gets the whole list.
                        if (errPlus.Count > 0)
                            err.nodes = errPlus.ToArray();
                    }
                    break;
                case 17:
                    break;
                case 18:
                    break;
                case 19:
                    break;
                case 20:
                    break;
                case 21:
                    // 21;  IID1 = 1st ID line; IID2=2nd ID line; Surface - ID surface
                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);

                        if (errPlus.Count > 0)
                            err.surfaces = new int[] { errPlus[0] };

                        // Both line ids are needed; with only two entries no lines are set.
                        if(errPlus.Count > 2)
                            err.lines = new int[] { errPlus[1], errPlus[2] };
                    }
                    break;
                case 22:
                    // "The surface of geo ID %d lies in the same plane as a neighbouring surface ID %d, invalid angle, winkel %lf.", (int)err,(int)err1, fl; 
                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);
                        // Both surfaces named in the message (the surface and its neighbour) go
                        // into surfaces.
                        err.surfaces = errPlus.ToArray();
                    }
                    break;
                case 23:
                    // 23; "The distance between a surface ID %d and a neighbouring surface ID %d is too small.", (int)err, (int)err1

                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);
                        err.surfaces = errPlus.ToArray();
                    }
                    break;
                case 24:
                case 25:
                    // 24; 
                    // "The line with ID %d is not in the plane of the surface %d.\n", (int)err1, (int)err
                    // 25; 
                    // "The line with ID %d is probably not in the plane of the surface %d,\nminimum distance = %lf.\n", (int)err1, (int)err, err2

                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);
                        if (errPlus.Count > 0)
                            err.lines = new[] { errPlus[0] };

                        if (errPlus.Count > 1)
                            err.surfaces = new int[] { errPlus[1] };
                    }
                    break;
                // Same positions as 24/25, but the first id goes to nodes.
                case 26:
                case 27:
                    //26; node is not in the plane of the surface
                    //27; node is probably not in the plane of the surface

                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);
                        if (errPlus.Count > 0)
                            err.nodes = new[] { errPlus[0] };

                        if (errPlus.Count > 1)
                            err.surfaces = new int[] { errPlus[1] };
                    }
                    break;
                case 28:
                    //28; solid is not closed
                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);
                        err.surfaces = errPlus.ToArray();

                        // For an unclosed solid the same ids fill both surfaces and solids.
                        err.solids = errPlus.ToArray();
                    }
                    break;
                case 29:
                    break;
                case 30:
                    //30; IID1 = 1st ID member ( beam geo ) ; IID2= 2nd ID member ( beam geo ) ; Line=line
                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);
                        err.members = errPlus.ToArray();
                    }
                    break;
                case 31:
                    break;
                case 32:
                    break;
                case 33:
                    break;
                case 34:
                    break;
                case 35:
                    //35; IID1 = 1st ID proposed line (3D hole etc.) ; IID2= 2nd ID regenerated line ( wrong ) ; 
                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);
                        err.lines = errPlus.ToArray();
                    }
                    break;
                // 50, 51 and 52 all place the whole list in solids.
                case 50:
                    //Solid violated
                    //50; IID1 = 1st INID solid ; 
                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);
                        err.solids = errPlus.ToArray();
                    }
                    break;
                case 51:
                    //Surface violated
                    //51; IID1 = 1st INID solid ; 
                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);
                        err.solids = errPlus.ToArray();
                    }
                    break;
                case 52:
                    //52; IID1 = 1st INID solid ; 
                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);
                        err.solids = errPlus.ToArray();
                    }
                    break;
                // Position 0 is a solid and position 1 a surface, each stored as a one-element
                // array.
                case 53:
                    //53; IID1 = 1st INID solid ; IID2= 2nd INID surface ; 
                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);
                        if (errPlus.Count > 0)
                            err.solids = new[] { errPlus[0] };

                        if (errPlus.Count > 1)
                            err.surfaces = new[] { errPlus[1] };
                    }
                    break;
                case 54:
                    //54  IID1 = ID Solid  ; IID2= 2nd INID surface ; 
                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);
                        if (errPlus.Count > 0)
                            err.solids = errPlus.ToArray();
                    }
                    break;
                // errPlus[0] picks the layout. 312 sets no typed array, and every other value,
                // listed or default, takes errPlus[1] as the solid. [300, 9] gives solids [9], and
                // [312, 9] gives only numbers.
                case 55:
                    //55; IID1 = 1st INID solid ; 
                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);

                        switch (errPlus[0])
                        {
                            case 312:
                                // IID1= 1. surface (312)
                                break;
                            case 300:
                            case 304:
                            case 309:
                            case 310:
                                // IID1= number of pattern
                                if (errPlus.Count > 1)
                                    err.solids = new[] { errPlus[1] };
                                break;
                            default:
                                // IID1= number of pattern
                                if (errPlus.Count > 1)
                                    err.solids = new[] { errPlus[1] };
                                break;
                        }
                    }
                    break;
                // Only numbers is filled; no typed array receives the hole id.
                case 56:
                    //IID1= ID of hole
                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);
                    }

                    break;
                case 57:
                    //IID1= ID of hole (node of line)
                    break;
                case 58:
                    break;
                case 59:
                    //IID1= 1. line of hole (312)
                    break;
                case 60:
                    break;
                // Only the first id is kept as a line.
                case 61:
                    //61; IID1 = 1st INID line ; 
                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);
                        if (errPlus.Count > 0)
                            err.lines = new[] { errPlus[0] };
                    }
                    break;
                case 62:
                    //IID1= ID of node
                    break;
                // Only the first id is kept as a surface.
                case 63:
                    //IID1= number of surface
                    if (errPlus.Count > 0)
                    {
                        err.numbers = SolverMc.Functions.ConvertToObjectArray(errPlus);
                        if (errPlus.Count > 0)
                            err.surfaces = new[] { errPlus[0] };
                    }
                    break;
            }

            return err;
        }


        /// <summary>
        /// Matches _MeshGenerationW: Cdecl, a wide-string path and an int the native side writes by
        /// reference.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private delegate int MeshGeneration([MarshalAs(UnmanagedType.LPWStr)] string FilePath, [MarshalAs(UnmanagedType.I4)] ref int err);

        /// <summary>
        /// Has no UnmanagedFunctionPointer attribute, so the platform default calling convention
        /// applies.
        /// </summary>
        private delegate int MeshGenerationList([MarshalAs(UnmanagedType.LPWStr)] string FilePath, IntPtr list, [MarshalAs(UnmanagedType.I4)] ref int err, IntPtr structure);

        /// <summary>
        /// Cdecl with a wide-string path and no return value, matching how CallIndependentPart
        /// ignores any result.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void IndependentRefinement([MarshalAs(UnmanagedType.LPWStr)] string FilePath);

        /// <summary>
        /// The only delegate here whose string has no MarshalAs, so it uses the default string
        /// marshalling rather than LPWStr.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        private delegate int FindCrack(string File);

        /// <summary>
        /// The three start values are passed by reference, so the native side can read them and
        /// write them back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        private delegate int CreatePattern([MarshalAs(UnmanagedType.LPWStr)] string FileIn, [MarshalAs(UnmanagedType.LPWStr)] string FileOut, ref int i_start_pattern, ref int i_start_line, ref int i_start_beam);


        /// <summary>
        /// Like CreatePattern, plus a start value for cut lines passed by value and a tolerance
        /// passed by reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        private delegate int CreateOPattern([MarshalAs(UnmanagedType.LPWStr)] string FileIn, [MarshalAs(UnmanagedType.LPWStr)] string FileOut, ref int i_start_pattern, ref int i_start_line, ref int i_start_beam, int i_start_cut_line, ref double d_tolerance_over);

        /// <summary>
        /// Wide-string path in, int result out; CallCreateCut treats 0 as success.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        private delegate int CreateCut([MarshalAs(UnmanagedType.LPWStr)] string File);


        #endregion

    }

    /// <summary>
    /// Win32-style names that forward to SolverMc.NativeLib. Callers treat IntPtr.Zero as a failed
    /// load or a missing export.
    /// </summary>
    internal static class NativeMethods
    {
        // https://stackoverflow.com/questions/2864673/specify-the-search-path-for-a-dll
        // https://learn.microsoft.com/en-us/windows/win32/api/libloaderapi/nf-libloaderapi-loadlibraryexw
        public static IntPtr LoadLibrary(string dllToLoad)
        {
            // Returns a module handle, or IntPtr.Zero when loading fails; callers then try the
            // next path.
            return SolverMc.NativeLib.Load(dllToLoad);
        }

        public static IntPtr GetProcAddress(IntPtr hModule, string procedureName)
        {
            // Returns the export address, or IntPtr.Zero when the export is not found.
            return SolverMc.NativeLib.GetExport(hModule, procedureName);
        }

        public static bool FreeLibrary(IntPtr hModule)
        {
            // Releases a handle from LoadLibrary; callers in this file do not act on the result.
            return SolverMc.NativeLib.Free(hModule);
        }
    }
}
