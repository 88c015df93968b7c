/*
 * Wraps the native FemBase CLI objects to combine analysis results into new result files and to
 * read deformations, forces, stresses, frequencies and section or polygon results back as managed
 * arrays. Most readers either build a CFemBaseNetW for folder/name plus a CFemBaseResW over its
 * pointer and configure it through SetResults, or use a caller's CFemBaseResW that is already
 * configured and leave its disposal to that caller. After setup a reader picks a group and
 * magnitude, fetches a native buffer and copies it with Marshal.Copy before the wrappers are
 * disposed. The methods that take fbN and fbR as their first parameters neither open nor dispose
 * anything.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using CLI;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Serilog;
using System.ComponentModel.Design;

namespace SolverMc
{
    /// <summary>
    /// Funkce pro vytvoreni vysledkovych souboru .O, .OST v systemu FemBase
    /// </summary>
    public partial class FemBase
    {
        /// <summary>
        /// Static lock object shared by all callers; of the methods here only ReadFrequencies takes
        /// it, so the other calls into the native wrappers are not serialized by it.
        /// </summary>
        public static object lock_fembase = new object();

        /// <summary>
        /// Vrati priponu vysledkoveho souboru (nazev posledni vlastni analyzy)
        /// </summary>
        public static string GetResFileExt(int femBaseType)
        {
            // Maps a FemBase analysis type code to its result file extension; types 7 and 15 share
            // "RM", and a code with no entry, such as 5, returns an empty string instead of
            // throwing.
            switch (femBaseType)
            {
                case 1:
                    return "RO";
                case 2:
                    return "RXC";
                case 3:
                    return "RN";
                case 4:
                    return "ROI";
                case 6:
                    return "ROM";
                case 7:
                    return "RM";
                case 8: // linearize buckling
                    return "RS";
                case 11: // nonlin
                    return "RT";
                case 15: // nonlin_non
                    return "RM";
                case 16: // arch.
                    return "RNC";
                case 17: // cable
                    return "RC";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps type codes to the HX* extension set, but more strictly: types 6 and 7 share "HXE",
        /// and codes without an entry (2, 15 and 17 among those GetResFileExt knows) throw instead
        /// of returning an empty string.
        /// </summary>
        public static string GetSprutResFileExt(int femBaseType)
        {
            switch (femBaseType)
            {
                case 1:
                    return "HXL";
                case 3:
                    return "HXN";
                case 4:
                    return "HXI";
                case 6:
                case 7:
                    return "HXE";
                case 8:
                    return "HXS";
                case 11:
                    return "HXT";
                case 16:
                    return "HXR";
                default:
                    throw new Exception("Unknown Analysis Ext type.");
            }
        }

        /// <summary>
        /// Suma vysledkovych souboraa do noveho
        /// </summary>
        public static unsafe void MakeS(string folder, string name, List<(int, double)> analysisId, List<int> femBaseType,
            int iter_number)
        {
            // Passes each listed analysis with its type and coefficient to the native SumFiles,
            // which writes a new file; analysisId and femBaseType are parallel lists, so
            // femBaseType needs at least as many entries as analysisId or indexing throws
            // ArgumentOutOfRangeException.
            var n = System.IO.Path.Combine(folder, name);

            // The extension is ".S" plus the iteration number padded to two digits: 3 gives
            // ".S03", 12 gives ".S12", and 123 gives ".S123".
            var ext = ".S" + iter_number.ToString("D2");
            var no_ana = Convert.ToUInt32(analysisId.Count);

            // These are managed copies in the layout the native call takes; Convert.ToByte throws
            // OverflowException for a type outside 0-255, and Convert.ToUInt32 throws it for a
            // negative analysis id.
            var fbtype = new byte[no_ana];
            var analysis_ids = new uint[no_ana];
            var coefs = new double[no_ana];

            for (int i = 0; i < no_ana; i++)
            {
                fbtype[i] = Convert.ToByte(femBaseType[i]);
                analysis_ids[i] = Convert.ToUInt32(analysisId[i].Item1);
                coefs[i] = analysisId[i].Item2;
            }

            // Pins the three arrays so their addresses stay valid while SumFiles runs; the
            // pointers must not be kept beyond this block.
            fixed (byte* pfbtype = fbtype)
            fixed (uint* panalysis_ids = analysis_ids)
            fixed (double* pcoefs = coefs)
            {
                CFemBaseNetW.SumFiles(n, ext, no_ana, pfbtype, panalysis_ids, pcoefs);
            }
        }

        /// <summary>
        /// Vytvori soubor se vsemi zatjzovacimi stavy.
        /// </summary>
        public static unsafe void MakeOST(string folder, string name, List<(int, double)> analysisId, List<int> femBaseType,
            int createdAnalysisId)
        {

            var n = System.IO.Path.Combine(folder, name);
            // Same steps as MakeS except for the extension: ".OST" followed by createdAnalysisId
            // without padding, so 5 gives ".OST5".
            var ext = ".OST" + createdAnalysisId.ToString();
            // An empty analysisId gives zero-length arrays, and SumFiles is then called with a
            // count of 0.
            var no_ana = Convert.ToUInt32(analysisId.Count);

            var fbtype = new byte[no_ana];
            var analysis_ids = new uint[no_ana];
            var coefs = new double[no_ana];

            for (int i = 0; i < no_ana; i++)
            {
                fbtype[i] = Convert.ToByte(femBaseType[i]);
                analysis_ids[i] = Convert.ToUInt32(analysisId[i].Item1);
                coefs[i] = analysisId[i].Item2;
            }

            // Pinned only for the SumFiles call, as in MakeS.
            fixed (byte* pfbtype = fbtype)
            fixed (uint* panalysis_ids = analysis_ids)
            fixed (double* pcoefs = coefs)
            {
                CFemBaseNetW.SumFiles(n, ext, no_ana, pfbtype, panalysis_ids, pcoefs);
            }
        }

        public static unsafe void MakeOST(string folder, string name, int analysisId, int femBaseType,
            double coef = 1)
        {
            // Opens the model file through a CFemBaseNetW and calls its MakeOST with one analysis
            // and coefficient coef (1 by default); the count argument 1 matches the single type,
            // id and coefficient passed by address.
            var n = System.IO.Path.Combine(folder, name);
            var o = new CFemBaseNetW(n, Const.FBW_PLANE_XY());

            // Locals and the coef parameter live on the stack, so their addresses can be taken
            // with & without a fixed block.
            var fbtype = Convert.ToByte(femBaseType);
            var analysis_ids = Convert.ToUInt32(analysisId);
            o.MakeOST(1, &fbtype, &analysis_ids, &coef);
            o.Dispose();
        }

        public static unsafe void MakeOS(string folder, string name, int analysisId, int femBaseType,
        double coef = 1)
        {
            // Runs exactly the steps of the single-analysis MakeOST above, including the call to
            // the wrapper's MakeOST method.
            var n = System.IO.Path.Combine(folder, name);
            var o = new CFemBaseNetW(n, Const.FBW_PLANE_XY());

            var fbtype = Convert.ToByte(femBaseType);
            var analysis_ids = Convert.ToUInt32(analysisId);
            o.MakeOST(1, &fbtype, &analysis_ids, &coef);
            o.Dispose();
        }

        public static unsafe void SetResults(CFemBaseResW fbR, List<(int, double)> analysisId, List<int> femBaseType,
            List<int?> step)
        {
            // Configures fbR to serve results from one analysis or from a combination of several;
            // analysisId holds (id, coefficient) pairs parallel to femBaseType and, when not null,
            // to step. The readers in this class call it before selecting groups and magnitudes.
            var no_ana = Convert.ToUInt32(analysisId.Count);

            var active = new byte[no_ana];
            var fbtype = new byte[no_ana];
            var analysis_ids = new uint[no_ana];
            var steps = new uint[no_ana];
            var coefs = new double[no_ana];

            // check for modal or lin.stabiliy analysis multiplication
            if (femBaseType.Count == 1)
            {
                // A single analysis of type 7 or 8 may only carry coefficient 1 within 1e-9:
                // 1.0000000001 passes, while 0.5 throws.
                if ((femBaseType[0] == 7 || femBaseType[0] == 8) && Math.Abs(analysisId[0].Item2 - 1) > 1e-9)
                {
                    throw new Exception("Multiplication of modal or lin.stability analysis is not supported by FemBase!");
                }
            }
            // check for combination with nonstatic analysis
            else if(femBaseType.Count > 1)
            {
                // With two or more analyses, any type above 6 other than 11 and 16 (for instance
                // 7, 8, 15 or 17) throws; types up to 6 combine freely. An empty list takes
                // neither branch.
                if (femBaseType.Any(x => x > 6 && x != 16 && x != 11)) // jen modal, stab, nonlin, arch, cable => nonlin_non je spatne
                {
                    throw new Exception("Combination with nonstatic analysis is not supported by FemBase!");
                }
            }

            // Each analysis defaults to the step count returned by GetNoResultComponents, and
            // types 16 and 11 reach the same value through their own branches. A non-null step[i]
            // overrides it, so step may be null or hold nulls to keep the default; a non-null step
            // shorter than analysisId throws ArgumentOutOfRangeException.
            for (int i = 0; i < no_ana; i++)
            {
                fbtype[i] = Convert.ToByte(femBaseType[i]);
                analysis_ids[i] = Convert.ToUInt32(analysisId[i].Item1);
                coefs[i] = analysisId[i].Item2;
                var step_id = fbR.GetNoResultComponents(fbtype[i], analysis_ids[i]);

                if (step != null && step[i] != null)
                {
                    step_id = (uint)step[i];
                }
                else
                {
                    if (femBaseType[i] == 16)
                    {
                        step_id = fbR.GetNoResultComponents(fbtype[i], analysis_ids[i]);
                    }
                    else if (femBaseType[i] == 11)
                    {
                        step_id = fbR.GetNoResultComponents(fbtype[i], analysis_ids[i]);
                    }
                }

                steps[i] = step_id;
                // Every analysis is marked active in the combination; nothing here passes an
                // inactive one.
                active[i] = 1;
            }

            // setting partial combis
            if (no_ana > 1)
            {

                // Several analyses are registered as combination rule 1 with their types, ids,
                // coefficients, active flags and steps, all pinned for the duration of the call.
                fixed (byte* pfbtype = fbtype)
                fixed (uint* panalysis = analysis_ids)
                fixed (byte* pactive = active)
                fixed (uint* psteps = steps)
                fixed (double* pcoefs = coefs)
                {
                    fbR.SetCombiRule(1, no_ana, pfbtype, panalysis, pcoefs, pactive, psteps);
                }

                // A true return from SetRequestedResults is treated as failure, and the exception
                // message carries the inputs serialized as JSON.
                if (fbR.SetRequestedResults(2, 1)) // coef results
                {
                    throw new Exception("FemBase returned error exit code! analysisId: " + JsonConvert.SerializeObject(analysisId, Formatting.None) + "femBaseType " + JsonConvert.SerializeObject(femBaseType, Formatting.None) + "step " + JsonConvert.SerializeObject(step, Formatting.None));
                }
            }
            else // 1 analysis    
            {
                // A single analysis is requested directly by type, id and step, with no
                // combination rule. An empty analysisId also reaches this line, and indexing
                // fbtype[0] then throws IndexOutOfRangeException.
                if (fbR.SetRequestedResults(fbtype[0], analysis_ids[0], steps[0]))
                {
                    throw new Exception("FemBase returned error exit code! analysisId: " + JsonConvert.SerializeObject(analysisId, Formatting.None) + "femBaseType " + JsonConvert.SerializeObject(femBaseType, Formatting.None) + "step " + JsonConvert.SerializeObject(step, Formatting.None));
                }
            }

        }

        /// <summary>
        /// Writes the strain file of analysis analysisId (its FemBase type femBaseType) from the results of the
        /// analyses it depends on: each macro's strains times the factor of its member, surface or solid list, the others
        /// times coefDefault; without lists all take their results unchanged.
        /// </summary>
        public static unsafe void MakeStrain(string folder, string name, List<(int, double)> dependencyId, List<int> dependencyType, int analysisId, int femBaseType,
            List<(double, List<int>)> coefMembers, List<(double, List<int>)> coefSurfaces, List<(double, List<int>)> coefSolids, float coefDefault)
        {
            // fbR is built from fbN's pointer, so fbN is created first and disposed last in the
            // finally block, which also runs on the early return and on exceptions.
            var fbN = new CLI.CFemBaseNetW(System.IO.Path.Combine(folder, name), CLI.Const.FBW_PLANE_XY());
            var fbR = new CFemBaseResW(fbN.GetPointer());
            try
            {
                // SetResults combines the dependencies with their own coefficients before any
                // strain is written; step is null, so each dependency uses its default step count.
                SetResults(fbR, dependencyId, dependencyType, null);
                // The overload without factors is used only when all three lists are null; a
                // single empty but non-null list already selects the factor path, with counts of
                // zero.
                if (coefMembers == null && coefSurfaces == null && coefSolids == null)
                {
                    fbR.MakeStrain(Convert.ToByte(femBaseType), Convert.ToUInt32(analysisId));
                    return;
                }
                // One list of macros and one of factors for each dimension: members, surfaces, solids.
                var lists = new[] { coefMembers, coefSurfaces, coefSolids };
                // Each list is flattened to one macro id per entry, and factors repeats the pair's
                // value once per macro; a null list becomes empty arrays. Example: coefMembers
                // [(0.5,[3,4]),(2,[7])] with the others null gives counts [3,0,0], macros[0]
                // [3,4,7] and factors[0] [0.5,0.5,2].
                var macros = lists.Select(l => (l ?? new()).SelectMany(c => c.Item2.Select(m => (uint)m)).ToArray()).ToArray();
                var factors = lists.Select(l => (l ?? new()).SelectMany(c => c.Item2.Select(m => (float)c.Item1)).ToArray()).ToArray();
                uint[] counts = macros.Select(m => (uint)m.Length).ToArray();
                // Pins all seven arrays; for an empty array fixed yields a null pointer, which
                // reaches the native side together with a count of 0.
                fixed (uint* pCounts = counts, p1 = macros[0], p2 = macros[1], p3 = macros[2])
                fixed (float* f1 = factors[0], f2 = factors[1], f3 = factors[2])
                {
                    // The pointer arrays are managed arrays too, so they are pinned again to pass
                    // uint** and float**; the inner pointers stay valid because the outer fixed
                    // statements still hold the data arrays.
                    uint*[] pMacros = { p1, p2, p3 };
                    float*[] pFactors = { f1, f2, f3 };
                    fixed (uint** ppMacros = pMacros)
                    fixed (float** ppFactors = pFactors)
                        fbR.MakeStrain(Convert.ToByte(femBaseType), Convert.ToUInt32(analysisId), coefDefault, pCounts, ppMacros, ppFactors);
                }
            }
            finally
            {
                fbR.Dispose();
                fbN.Dispose();
            }
        }

        /// <summary>
        /// Adaptive mesh: FemBase estimates the error of the results of the analyses and writes the element sizes of
        /// the next mesh (no smaller than minLength); true when the error already meets targetError.
        /// </summary>
        public static unsafe bool SolveAdaptivity(string folder, string name, List<(int, double)> analysisId, List<int> femBaseType, float targetError, float minLength)
        {
            var fbN = new CLI.CFemBaseNetW(System.IO.Path.Combine(folder, name), CLI.Const.FBW_PLANE_XY());
            var fbR = new CFemBaseResW(fbN.GetPointer());
            try
            {
                // The adaptivity call runs on whatever results SetResults selected, a combination
                // when several analyses are listed.
                SetResults(fbR, analysisId, femBaseType, null);
                // min_length starts at minLength and elem_err at 0; both are passed by address,
                // and anything the native call writes back into them is dropped.
                float min_length = minLength, elem_err = 0;
                // The returned value is compared with targetError: a return of 0.04 with
                // targetError 0.05 gives true, 0.06 gives false, and equality also counts as met.
                return fbR.SolveAdaptivity(targetError, &min_length, &elem_err) <= targetError;
            }
            finally
            {
                fbR.Dispose();
                fbN.Dispose();
            }
        }

        /// <summary>
        /// Vypocte deformaceI v globalom systeme od uzlovch podnetu analyzy.
        /// </summary>
        /// <param name="sumDeformation"> 0,1,2 </param>
        /// <param name="femBaseType">FemBaseType ext. index from femfront if<=1, femfront if>1; -1 if no int value</param>
        public static unsafe double[,] ReadDeformation(string folder, string name, List<(int, double)> analysisId, List<int> femBaseType,
            List<int?> step, bool sumDeformation = false, int start_index = 0, int count = 3, bool set_max_combi = false, CFemBaseResW fbR = null)
        {
            // When fbR is given it must already be configured; folder, name, analysisId,
            // femBaseType, step and set_max_combi are then ignored, and the caller keeps ownership
            // and disposal of fbR.
            double[,] deformation = null;
            var fb_provided = fbR != null;
            CFemBaseNetW fbN = null;

            if (!fb_provided)
            {
                fbN = new CLI.CFemBaseNetW(System.IO.Path.Combine(folder, name), CLI.Const.FBW_PLANE_XY());
                fbR = new CFemBaseResW(fbN.GetPointer());
                // set_max_combi only takes effect when the wrappers are built here, and
                // SetMaxCombi is called before SetResults.
                if (set_max_combi)
                {
                    fbR.SetMaxCombi(true);
                }
                SetResults(fbR, analysisId, femBaseType, step);
            }

            // Selects all nodes and the deformation group with coordinate flag 1, the value
            // ReadDeformationInSections passes for local == false.
            fbR.SetSelectionAllNode(true);
            fbR.SetActGroup(CLI.Const.FBW_2D(), CLI.Const.Group.deformace, 1, sumDeformation);

            // Each pass reads magnitude start_index + i into column i, so start_index 3 with count
            // 3 reads magnitudes 3, 4 and 5 into columns 0, 1 and 2. The checked cast throws
            // OverflowException once the sum passes 255.
            for (byte i = 0; i < count; i++)
            {
                fbR.SetActMagnitude(CLI.Const.FBW_2D(), checked((byte)(i + start_index)));

                uint iNode = 0, iElem = 0, noRes = 0;
                var res_dp = fbR.GetResult(CLI.Const.FBW_2D(),
                    &iNode, &iElem, &noRes, true);
                res_dp += 1; // first item = noRes
                var res = new float[noRes];
                // Copies the native floats into a managed array before any further native call;
                // they are widened to double below.
                Marshal.Copy((IntPtr)res_dp, res, 0, (int)noRes);

                if (i == 0)
                {
                    // Rows are sized from the first magnitude's noRes. A later magnitude with more
                    // values throws IndexOutOfRangeException, and one with fewer leaves trailing
                    // zeros. With count 0 the loop never runs and null is returned.
                    deformation = new double[noRes, count];
                }

                for (var j = 0; j < noRes; j++)
                {
                    deformation[j, i] = res[j];
                }
            }

            // Disposed only when created here: the result wrapper first, then the CFemBaseNetW
            // whose pointer it was built from.
            if (!fb_provided)
            {
                fbR.Dispose();
                fbN.Dispose();
            }

            return deformation;
        }

        /// <summary>
        /// Vypocte Multiphysic vysledky. @ extraction of output from Multigroup
        /// </summary>
        /// <param name="dim">0 - nodes, 1 - lines, 2 - surfaces</param>
        /// <param name="group"> 0-3, pro 10</param>
        /// <param name="magnitude">0-7</param>
        /// <param name="femBaseType">FemBaseType ext. index from femfront if<=1, femfront if>1; -1 if no int value</param>
        public static unsafe double[] ReadMultiphysicsResults(string folder, string name, List<(int, double)> analysisId, List<int> femBaseType, List<int?> step, byte dim, byte group, byte magnitude,
                bool set_max_combi = false, CFemBaseResW fbR = null)
        {
            // Returns one magnitude of one group for the macros of dimension dim, or null when
            // FemBase reports no values; fbR is handled as in ReadDeformation.
            double[] res_array = null;
            var fb_provided = fbR != null;
            CFemBaseNetW fbN = null;

            if (!fb_provided)
            {
                fbN = new CLI.CFemBaseNetW(System.IO.Path.Combine(folder, name), CLI.Const.FBW_PLANE_XY());
                fbR = new CFemBaseResW(fbN.GetPointer());

                if (set_max_combi)
                {
                    fbR.SetMaxCombi(true);
                }

                SetResults(fbR, analysisId, femBaseType, step);
            }

            // Selection, location 2 and the active group are all set on the same dimension dim
            // before the magnitude is chosen and the result is fetched.
            fbR.SetSelectionAllMacro(dim, true);
            fbR.SetLocation(dim, 2);

            fbR.SetActGroup(dim, group, 1);
            fbR.SetActMagnitude(dim, magnitude);

            uint iNode = 0, iElem = 0, noRes = 0;
            var res_dp = fbR.GetResult(dim,
                &iNode, &iElem, &noRes, true);
            res_dp += 1; // first item = noRes
            var res = new float[noRes];
            Marshal.Copy((IntPtr)res_dp, res, 0, (int)noRes);

            // A noRes of 0 leaves res_array null rather than empty, so callers must check for
            // null.
            if (noRes > 0)
            {
                res_array = new double[noRes];

                for (int i = 0; i < noRes; i++)
                {
                    res_array[i] = res[i];
                }
            }

            if (!fb_provided)
            {
                fbR.Dispose();
                fbN.Dispose();
            }

            return res_array;
        }

        /// <summary>
        /// Vypocte deformaci v lokalnim systemu od uzlovch podnetu analyzy
        /// </summary>
        /// <param name="count">index of force types 0-6</param>
        public static unsafe double[,] ReadDeformationLocal2D(string folder, string name, List<(int, double)> analysisId, List<int> femBaseType,
            List<int?> step, bool sumDeformation = false, int start_index = 0, int count = 3, bool set_max_combi = false, CFemBaseResW fbR = null)
        {
            // Same flow as ReadDeformation, except that SetLocation(..., 0) is called and the
            // deformation group uses coordinate flag 0, the value ReadDeformationInSections passes
            // for local == true.
            double[,] deformation = null;
            var fb_provided = fbR != null;
            CFemBaseNetW fbN = null;

            if (!fb_provided)
            {
                fbN = new CLI.CFemBaseNetW(Path.Combine(folder, name), CLI.Const.FBW_PLANE_XY());
                fbR = new CFemBaseResW(fbN.GetPointer());
                if(set_max_combi)
                {
                    fbR.SetMaxCombi(true);
                }
                SetResults(fbR, analysisId, femBaseType, step);
            }

            fbR.SetSelectionAllNode(true);
            fbR.SetLocation(CLI.Const.FBW_2D(), 0);
            fbR.SetActGroup(CLI.Const.FBW_2D(), CLI.Const.Group.deformace, 0, sumDeformation);

            for (byte i = 0; i < count; i++)
            {
                fbR.SetActMagnitude(CLI.Const.FBW_2D(), checked((byte)(i + start_index)));

                uint iNode = 0, iElem = 0, noRes = 0;
                var res_dp = fbR.GetResult(CLI.Const.FBW_2D(),
                    &iNode, &iElem, &noRes, true);
                res_dp += 1; // first item = noRes
                var res = new float[noRes];
                Marshal.Copy((IntPtr)res_dp, res, 0, (int)noRes);

                if (i == 0)
                {
                    // The row count comes from the first magnitude, and column i holds magnitude
                    // start_index + i, with the same overflow and null rules as ReadDeformation.
                    deformation = new double[noRes, count];
                }

                for (var j = 0; j < noRes; j++)
                {
                    deformation[j, i] = res[j];
                }
            }

            if (!fb_provided)
            {
                fbR.Dispose();
                fbN.Dispose();
            }

            return deformation;
        }

        /// <summary>
        /// Nacte lokalni deformace ve dvou rozich deformovaneho utvaru - deformace prvku, z takje z toho spocitat deformace uzlu
        /// </summary>
        /// <param name="node_deformation"> Deformace uzlu je z konce deformovaneho prvku (tam kde deformace zacina),poradi je z FemBase </param>
        /// <param name="node_on_elem"> Cislo uzlu vzhledem k poradi v CPoint za,poradi je z prvku 5-6-7</param>
        /// <param name="direction">smer ve ktere se zjistuje deformace</param>
        public static double GetDeformationOn2dElementInCenter(double[,] node_deformation, List<int> node_on_elem, int direction)
        {

            // Averages one column of node_deformation over the listed nodes, which are 1-based row
            // numbers: nodes [1,3] with direction 2 give (row 0 + row 2) / 2 in column 2. An empty
            // node_on_elem returns NaN (0/0), and a node 0 throws IndexOutOfRangeException.
            double deformation = 0;

            foreach (var item in node_on_elem)
            {
                deformation += node_deformation[item - 1, direction];
            }

            return deformation / node_on_elem.Count;

        }

        /// <summary>
        /// Nacte hodnoty napeti na elementech
        /// </summary>
        /// <param name="start_index">Index of stresses abservaning elements, stresses in spaecial direction, principal stress</param>
        public static unsafe double[,] ReadContactStress(string folder, string name, List<(int, double)> analysisId, List<int> femBaseType,
            List<int?> step, bool sumDeformation = false, int start_index = 7, int count = 1, bool set_max_combi = false)
        {


            // Unlike the other readers it has no fbR parameter and always opens and disposes its
            // own wrappers. Values come from all 2D macros at location 0 in the contact stress
            // group.
            double[,] deformation = null;
            var n = System.IO.Path.Combine(folder, name);
            var hFB = new CFemBaseNetW(n, Const.FBW_PLANE_XY());
            var fbR = new CFemBaseResW(hFB.GetPointer());
            

            if (set_max_combi)
            {
                fbR.SetMaxCombi(true);
            }

            SetResults(fbR, analysisId, femBaseType, step);


            fbR.SetSelectionAllMacro(Const.FBW_2D(), true);
            fbR.SetLocation(Const.FBW_2D(), 0);

            fbR.SetActGroup(Const.FBW_2D(), Const.Group.kontaktni_napeti, 1, sumDeformation);
            // The defaults read the single magnitude 7 into one column; start_index and count
            // shift and widen that range as in ReadDeformation.
            for (byte i = 0; i < count; i++)
            {
                fbR.SetActMagnitude(Const.FBW_2D(), checked((byte)(i + start_index)));

                uint iNode = 0, iElem = 0, noRes = 0;
                var res_dp = fbR.GetResult(Const.FBW_2D(),
                    &iNode, &iElem, &noRes, true);
                res_dp += 1; // first item = noRes
                var res = new float[noRes];
                Marshal.Copy((IntPtr)res_dp, res, 0, (int)noRes);

                if (i == 0)
                {
                    deformation = new double[noRes, count];
                }

                for (var j = 0; j < noRes; j++)
                {
                    deformation[j, i] = res[j];
                }
            }

            fbR.Dispose();
            hFB.Dispose();

            return deformation;
        }

        /// <summary>
        /// Vypocte deformaceI x,y,z [RM] v prerujich v lokalni rov. systemu pro jeden prut.
        /// </summary>
        /// <param name="sumDeformation"> 0,1</param>
        public static unsafe double[,] ReadLocalTranslationDeformationInSections(string folder, string name, List<(int, double)> analysisId, List<int> femBaseType,
            List<int?> step, int member_id, bool sumDeformation = false, CFemBaseResW fbR = null)
        {
           
            // Reads magnitudes 0, 1 and 2 of the 1D deformation group with coordinate flag 0 along
            // one member, one row per point; fbR is handled as in ReadDeformation.
            double[,] deformation = null;
            var fb_provided = fbR != null;
            CFemBaseNetW fbN = null;

            if (!fb_provided)
            {
                fbN = new CLI.CFemBaseNetW(System.IO.Path.Combine(folder, name), Const.FBW_PLANE_XY());
                fbR = new CFemBaseResW(fbN.GetPointer());
                SetResults(fbR, analysisId, femBaseType, step);
            }
           

            fbR.SetActGroup(Const.FBW_1D(), Const.Group.deformace, 0, sumDeformation);
            for (byte j = 0; j < 3; j++)
            {
                fbR.SetActMagnitude(Const.FBW_1D(), j);

                uint no_points = 0;
                // The point count is queried again for each magnitude before the values are
                // fetched, and only no_points floats are copied from the returned buffer.
                fbR.GetPointsOnMacro1D((uint)member_id, &no_points);

                var res_dp = fbR.GetValuesForMacro1D((uint)member_id, null, null, null, null, null);
                var res = new float[no_points];
                Marshal.Copy((IntPtr)res_dp, res, 0, (int)no_points);
    

                if (j == 0)
                {
                    // Rows come from the first magnitude's point count, so all three columns share
                    // the member's point layout.
                    deformation = new double[no_points, 3];
                }

                for (var i = 0; i < no_points; i++)
                {
                    deformation[i, j] = res[i];
                }
            }

            if (!fb_provided)
            {
                fbR.Dispose();
                fbN.Dispose();
            }

            return deformation;
        }

        public static unsafe double[,] ReadDeformationInSections(bool local, string folder, string name, List<(int, double)> analysisId, List<int> femBaseType,
            List<int?> step, int member_id, bool sumDeformation = false, CFemBaseResW fbR = null)
        {
            // Reads all six magnitudes 0-5 of the 1D deformation group for one member, one column
            // per magnitude; local selects coordinate flag 0, otherwise 1.
            byte MAX_COUNT = 6;
            double[,] deformation = null;
            var fb_provided = fbR != null;
            CFemBaseNetW fbN = null;

            if (!fb_provided)
            {
                fbN = new CFemBaseNetW(System.IO.Path.Combine(folder, name), Const.FBW_PLANE_XY());
                fbR = new CFemBaseResW(fbN.GetPointer());
                SetResults(fbR, analysisId, femBaseType, step);
            }

            fbR.SetActGroup(CLI.Const.FBW_1D(), CLI.Const.Group.deformace, (byte)(local ? 0 : 1), sumDeformation);
            for (byte j = 0; j < MAX_COUNT; j++)
            {
                fbR.SetActMagnitude(CLI.Const.FBW_1D(), j);

                uint no_points = 0;
                fbR.GetPointsOnMacro1D((uint)member_id, &no_points);

                var res_dp = fbR.GetValuesForMacro1D((uint)member_id, null, null, null, null, null);
                var res = new float[no_points];
                Marshal.Copy((IntPtr)res_dp, res, 0, (int)no_points);

                if (j == 0)
                {
                    deformation = new double[no_points, MAX_COUNT];
                }


                for (var i = 0; i < no_points; i++)
                {
                    deformation[i, j] = res[i];
                }

            }

            if (!fb_provided)
            {
                fbR.Dispose();
                fbN.Dispose();
            }

            return deformation;
        }
        public static unsafe double[,] ReadLocalRotationInSections(string folder, string name, List<(int, double)> analysisId, List<int> femBaseType,
            List<int?> step, int member_id, bool sumDeformation = false, CFemBaseResW fbR = null)
        {
            // Reads magnitudes 3, 4 and 5 into columns 0, 1 and 2 with coordinate flag 0, so
            // column j holds magnitude j + 3.
            double[,] deformation = null;
            var fb_provided = fbR != null;
            CFemBaseNetW fbN = null;

            if (!fb_provided)
            {
                fbN = new CLI.CFemBaseNetW(System.IO.Path.Combine(folder, name), Const.FBW_PLANE_XY());
                fbR = new CFemBaseResW(fbN.GetPointer());
                SetResults(fbR, analysisId, femBaseType, step);
            }
            fbR.SetActGroup(CLI.Const.FBW_1D(), CLI.Const.Group.deformace, 0, sumDeformation);
            for (byte j = 0; j < 3; j++)
            {
                fbR.SetActMagnitude(CLI.Const.FBW_1D(), (byte)(j + 3));

                uint no_points = 0;
                fbR.GetPointsOnMacro1D((uint)member_id, &no_points);

                var res_dp = fbR.GetValuesForMacro1D((uint)member_id, null, null, null, null, null);
                var res = new float[no_points];
                Marshal.Copy((IntPtr)res_dp, res, 0, (int)no_points);


                if (j == 0)
                {
                    deformation = new double[no_points, 3];
                }

                for (var i = 0; i < no_points; i++)
                {
                    deformation[i, j] = res[i];
                }
            }

            if (!fb_provided)
            {
                fbR.Dispose();
                fbN.Dispose();
            }

            return deformation;
        }

        public static unsafe double[,] ReadGlobalRotationInSections(string folder, string name, List<(int, double)> analysisId, List<int> femBaseType,
            List<int?> step, int member_id, bool sumDeformation = false, CFemBaseResW fbR = null)
        {
            // Same as ReadLocalRotationInSections, but with coordinate flag 1.
            double[,] deformation = null;
            var fb_provided = fbR != null;
            CFemBaseNetW fbN = null;

            if (!fb_provided)
            {
                fbN = new CLI.CFemBaseNetW(System.IO.Path.Combine(folder, name), Const.FBW_PLANE_XY());
                fbR = new CFemBaseResW(fbN.GetPointer());
                SetResults(fbR, analysisId, femBaseType, step);
            }
            fbR.SetActGroup(CLI.Const.FBW_1D(), CLI.Const.Group.deformace, 1, sumDeformation);
            for (byte j = 0; j < 3; j++)
            {
                fbR.SetActMagnitude(CLI.Const.FBW_1D(), (byte)(j + 3));

                uint no_points = 0;
                fbR.GetPointsOnMacro1D((uint)member_id, &no_points);

                var res_dp = fbR.GetValuesForMacro1D((uint)member_id, null, null, null, null, null);
                var res = new float[no_points];
                Marshal.Copy((IntPtr)res_dp, res, 0, (int)no_points);


                if (j == 0)
                {
                    deformation = new double[no_points, 3];
                }

                for (var i = 0; i < no_points; i++)
                {
                    deformation[i, j] = res[i];
                }
            }

            if (!fb_provided)
            {
                fbR.Dispose();
                fbN.Dispose();
            }

            return deformation;
        }

        /// <summary>
        /// Vypocte vnitrni sily Fx,Fy,Fz,Mx,My,Mz v prerujich v lokalni rov. systemu pro jeden prut.
        /// </summary>
        /// <param name="sumDeformation"> 0,1</param>
        public static unsafe double[,] ReadLocalInternalForcesInSections(string folder, string name, List<(int, double)> analysisId, List<int> femBaseType,
            List<int?> step, int member_id, bool sumDeformation = false, CFemBaseResW fbR = null)
        {
            // Reads six magnitudes 0-5 of the 1D internal force group with coordinate flag 0 along
            // one member, one row per point and one column per magnitude.
            byte MAX_COUNT = 6;
            double[,] res_array = null;
            var fb_provided = fbR != null;
            CFemBaseNetW fbN = null;

            if (!fb_provided)
            {
                fbN = new CFemBaseNetW(System.IO.Path.Combine(folder, name), Const.FBW_PLANE_XY());
                fbR = new CFemBaseResW(fbN.GetPointer());
                SetResults(fbR, analysisId, femBaseType, step);
            }

            fbR.SetActGroup(CLI.Const.FBW_1D(), CLI.Const.Group.vnitrni_sily, 0, sumDeformation);
            for (byte j = 0; j < MAX_COUNT; j++)
            {
                fbR.SetActMagnitude(CLI.Const.FBW_1D(), j);

                uint no_points = 0;
                fbR.GetPointsOnMacro1D((uint)member_id, &no_points);

                var res_dp = fbR.GetValuesForMacro1D((uint)member_id, null, null, null, null, null);
                var res = new float[no_points];
                Marshal.Copy((IntPtr)res_dp, res, 0, (int)no_points);

                if (j == 0)
                {
                    res_array = new double[no_points, MAX_COUNT];
                }

                for (var i = 0; i < no_points; i++)
                {
                    res_array[i, j] = res[i];
                }
            }

            if (!fb_provided)
            {
                fbR.Dispose();
                fbN.Dispose();
            }

            return res_array;
        }

        /// <summary>
        /// Vypocita vzdaleost jednotlivych bodu od prvniho bodu v prutu
        /// </summary>
        /// <returns>[m]</returns>
        public static unsafe double[] ReadOrdinatesForSections(string folder, string name, List<(int, double)> analysisId, List<int> femBaseType,
            List<int?> step, int member_id, CFemBaseResW fbR = null)
        {
            
            // Reads the per-point ordinates of one 1D member as doubles; no group or magnitude is
            // set before the call.
            double[] res_array;
            var fb_provided = fbR != null;
            CFemBaseNetW fbN = null;

            if (!fb_provided)
            {
                fbN = new CFemBaseNetW(System.IO.Path.Combine(folder, name), Const.FBW_PLANE_XY());
                fbR = new CFemBaseResW(fbN.GetPointer());
                SetResults(fbR, analysisId, femBaseType, step);
            }

            uint no_points = 0;
            // no_points is written by the native call and sizes both copies; the native array is
            // copied into managed memory before the wrappers are disposed.
            var dp = fbR.GetOrdinatesOnMacro1D((uint)member_id, &no_points);
            var arr = new double[no_points];
            Marshal.Copy((IntPtr)dp, arr, 0, (int)no_points);

            res_array = new double[no_points];
            for (var i = 0; i < no_points; i++)
            {
                 res_array[i] = arr[i];
            }

            if (!fb_provided)
            {
                fbR.Dispose();
                fbN.Dispose();
            }

            return res_array;
        }

        public static double[,] ReadLocalDeformationInSections(CFemBaseResW fbR, int member_id, bool sumDeformation = false)
        {
           // Overload for an already configured fbR. All file and analysis arguments are null, so
           // fbR must not be null; otherwise the null folder reaches Path.Combine and throws
           // ArgumentNullException.
           return ReadLocalTranslationDeformationInSections(null, null, null, null, null, member_id, sumDeformation, fbR);
        }

        public static double[,] ReadLocalInternalForcesInSections(CFemBaseResW fbR, int member_id, bool sumDeformation = false)
        {
            // Same pattern, delegating to the internal-force reader with a configured fbR that
            // must not be null.
            return ReadLocalInternalForcesInSections(null, null, null, null, null, member_id, sumDeformation, fbR);
        }

        public static double[] ReadOrdinatesForSections(CFemBaseResW fbR, int member_id)
        {
            // Same pattern for ordinates; a null fbR fails in Path.Combine as above.
            return ReadOrdinatesForSections(null, null, null, null, null, member_id, fbR);
        }

        /// <summary>
        /// Vrati frekvence z lin. dyn. anl
        /// </summary>
        public static unsafe void ReadFrequencies(string folder, string name, int analysisId, out List<double> freq)
        {
            // The whole open-read-dispose sequence runs under lock_fembase, so two ReadFrequencies
            // calls never overlap.
            lock (lock_fembase)
            {

                var n = System.IO.Path.Combine(folder, name);
                var o = new CFemBaseNetW(n, Const.FBW_PLANE_XY());
                var fbR = new CFemBaseResW(o.GetPointer());

                freq = new List<double>();

                // GetFrequencies writes the count into num and a pointer to its double array into
                // res through p; freq receives num values and stays empty when num is 0.
                uint num = 0; double* res = (double*)IntPtr.Zero; double** p = &res;
                fbR.GetFrequencies(Convert.ToUInt32(analysisId), 1, &num, p);
                for (int i = 0; i < num; i++)
                {
                    freq.Add((double)(*p)[i]);
                }

                fbR.Dispose();
                o.Dispose();

            }


        }

        public static unsafe void StartMinCurvature(string folder, string name, int size, double x, double y, out float[] ven)
        {
           
            // Builds a CMinCurvatureW for the file, reads the values at (x, y) into a float buffer
            // of size entries, and disposes it again. For repeated points, MinCurvatureAllocate,
            // MinCurvatureGetValues and MinCurvatureDeAllocare keep one instance alive instead.
            var n = System.IO.Path.Combine(folder, name);
            int all_active = 0;
            bool no_loaded_results =false;
            // false.GetHashCode() is 0 (true would give 1), so the constructor receives the
            // integer 0 for both flags.
            var o = new CMinCurvatureW(n, all_active, no_loaded_results.GetHashCode());
            float[] data = new float[size];
            // data is pinned while the native side writes into it; size must cover every value
            // GetValues writes, since nothing here limits the write.
            fixed (float* ptr = data)
            {
                o.GetValues(x, y, ptr);
            }
            o.Dispose();
            ven = data;
        }

        /// <summary>
        /// Vypocita minimalni krivost do slozitejsich tvaru.
        /// </summary>
        public static void MinCurvatureAllocate(string folder, string name,  out CMinCurvatureW min_curvature)
        {
            
            var n = System.IO.Path.Combine(folder, name);
            int all_active = 0;
            bool no_loaded_results = false;
            // Creates an instance with the same arguments as StartMinCurvature; the caller owns it
            // and must release it with MinCurvatureDeAllocare after its MinCurvatureGetValues
            // calls.
            min_curvature = new CMinCurvatureW(n, all_active, no_loaded_results.GetHashCode());

        }

        /// <summary>
        /// Provede alokaci a vratic promennou 
        /// </summary>
        /// <param name="size">velikost pro vraceni dat</param>
        /// <param name="x">souradice bodu</param>
        /// <param name="y">souradice bodu</param>
        /// <param name="ven">vraci data z vypoctu</param>
        public static unsafe void MinCurvatureGetValues(CMinCurvatureW min_curvature, int size, double x, double y, out double[] ven)
        {
           
            // Reads the values at (x, y) from an allocated instance into size floats and returns
            // them widened to doubles.
            float[] data = new float[size];
            fixed (float* ptr = data)
            {
                min_curvature.GetValues(x, y, ptr);
            }
            ven = Functions.ConvertArrayFloatToArrayDouble(data);

        }

        /// <summary>
        /// Uvoni pamet 
        /// </summary>
        public static void MinCurvatureDeAllocare(CMinCurvatureW ven)
        {
            // Disposes the instance; it must not be passed to MinCurvatureGetValues afterwards.
            ven.Dispose();
        }
        

        public static unsafe void Try(string name)
        {
            
            var b=System.Text.Encoding.Unicode.GetBytes(name);
            // Opens name directly as the model path, with no folder combined, and disposes both
            // wrappers at the end.
            var hFB = new CFemBaseNetW(name, Const.FBW_PLANE_XY());
            var fbR = new CFemBaseResW(hFB.GetPointer());

            fbR.SetRequestedResults(3, 20);

            fbR.SetSelectionAllNode(true);
            fbR.SetActGroup(CLI.Const.FBW_2D(), CLI.Const.Group.deformace);
            fbR.SetActMagnitude(CLI.Const.FBW_2D(), 3);
            uint iNode = 0, iElem = 0, noRes = 0;
            var res_dp = fbR.GetResult(CLI.Const.FBW_2D(),
                &iNode, &iElem, &noRes, true);
            var res = new float[noRes];
            Marshal.Copy((IntPtr)res_dp, res, 0, (int)noRes);


            fbR.Dispose();
            hFB.Dispose();
        }

        #region Moving section

        public static unsafe double[] ReadResultsFromMovingPoint(CFemBaseNetW fbN, CFemBaseResW fbR, double[] point, double[] vector,
            byte result_type = 6, byte coord_type = 0, bool sumDeformation = false)
        {
            // Always has six slots. With result_type 6 all magnitudes 0-5 are read in turn;
            // otherwise only slot result_type is filled and the others stay 0, and a result_type
            // above 6 throws IndexOutOfRangeException when stored.
            double[] mtx_result = new double[6];

            fbR.SetActGroup(CLI.Const.FBW_2D(), CLI.Const.Group.deformace, coord_type, sumDeformation);

            // The moving section is placed once from point and vector, and every magnitude read
            // below uses that same section.
            fixed (double* ps = point, pv = vector)
            {
                fbR.SetMovingPointSection(ps, pv, false);
            }

            // loc_vect is a three-double output buffer for GetResultForPointSection; its contents
            // are not returned.
            double[] loc_vect = new double[3];
            float result = 0;
            if (result_type == 6) // all components
            {
                for (byte index = 0; index < 6; index++)
                {
                    fbR.SetActMagnitude(CLI.Const.FBW_2D(), index);
                    // The native call writes one value through result_dp into the local result,
                    // which is copied into its slot before the next magnitude overwrites it.
                    float* result_dp = &result;
                    fixed (double* pv_loc = loc_vect)
                        fbR.GetResultForPointSection(-1, pv_loc, null, result_dp,null,null,CLI.Const.FBW_2D());

                    mtx_result[index] = result;
                }
            }
            else
            {
                fbR.SetActMagnitude(CLI.Const.FBW_2D(), result_type);
                float* result_dp = &result;
                fixed (double* pv_loc = loc_vect)
                    fbR.GetResultForPointSection(-1, pv_loc, null, result_dp,null,null,CLI.Const.FBW_2D());

                mtx_result[result_type] = result;
            }

            return mtx_result;
        }

        public static unsafe double[] ReadResultsFromPoint(CFemBaseNetW fbN, CFemBaseResW fbR, double[] point, double[] vector,
            byte result_type, List<int> ids, bool local, bool sumDeformation = false)
        {
            // Values are appended in loop order, ids outer and elements inner, so ids [4,9] with
            // three elements give six values.
            List<double> result = new List<double>();

            // local selects coordinate flag 0, otherwise 1, matching the other readers.
            fbR.SetActGroup(CLI.Const.FBW_2D(), CLI.Const.Group.deformace, local ? (byte)0 : (byte)1, sumDeformation);
            fbR.SetActMagnitude(CLI.Const.FBW_2D(), result_type);

            fixed (double* ps = point, pv = vector)
            {

                uint iLine = fbR.NewLineSection(ps, pv);
                // The element count is taken once, before any macro is selected, and reused for
                // every id.
                int no_LPs = fbR.GetNoElementsInLineSection(CLI.Const.FBW_2D(), iLine);
                foreach (var i in ids)
                {
                    fbR.SetSelectionSingleMacro(CLI.Const.FBW_2D(), (uint)i, true);

                    for (int j = 0; j < no_LPs; j++)
                    {
                        // Only the first float at each returned pointer is kept.
                        float* ptr = fbR.GetLineSectionOnElement(CLI.Const.FBW_2D(), iLine, (uint)j);
                        result.Add(*ptr);
                    }
                }
            }

            return result.ToArray();
        }

        public static unsafe List<double> ReadResultsFromLine(CFemBaseNetW fbN, CFemBaseResW fbR, double[] point1, double[] point2, double[] vector,
            byte result_type, List<int> ids, byte coord_type = 0, bool sumDeformation = false)
        {
            List<double> result = new List<double>();

            fbR.SetActGroup(CLI.Const.FBW_2D(), CLI.Const.Group.deformace, coord_type, sumDeformation);
            fbR.SetActMagnitude(CLI.Const.FBW_2D(), result_type);

            fixed (double* p1 = point1, p2 = point2, pv = vector)
            {
                // Creates a section between point1 and point2 with direction vector; its element
                // count is read once and reused for every id.
                uint iSection = fbR.NewSection(p1, p2, pv, 0, null);
                int noPoints = fbR.GetNoElementsInSection(iSection);
                foreach (var i in ids)
                {
                    fbR.SetSelectionSingleMacro(CLI.Const.FBW_2D(), (uint)i, true);
                    for (int j = 0; j < noPoints; j++)
                    {
                        // Two floats are taken per element, so the list holds 2 × noPoints ×
                        // ids.Count values: 3 elements and 2 ids give 12.
                        float* p = fbR.GetSectionOnElement(iSection, (uint)j, 0, true);
                        double[] points = { *p, p[1] };
                        result.AddRange(points);
                    }
                }
            }

            return result;
        }

        public static unsafe List<double> ReadOrdinatesFromLine(CFemBaseNetW fbN, CFemBaseResW fbR, double[] point1, double[] point2, double[] vector,
            List<int> ids)
        {
            List<double> result = new List<double>();

            

            fixed (double* p1 = point1, p2 = point2, pv = vector)
            {
                // Same section and loops as ReadResultsFromLine, but no group or magnitude is set
                // and each element yields two doubles.
                uint iSection = fbR.NewSection(p1, p2, pv, 0, null);
                int noPoints = fbR.GetNoElementsInSection(iSection);
                foreach (var i in ids)
                {
                    fbR.SetSelectionSingleMacro(CLI.Const.FBW_2D(), (uint)i, true);
                    for (int j = 0; j < noPoints; j++)
                    {
                        double* p = fbR.GetOrdinateForElementInSection(iSection, (uint)j);
                        double[] point = new double[2];
                        // A null pointer yields the pair (0, 0), so the result keeps two entries
                        // per element and stays aligned with ReadResultsFromLine.
                        if ((IntPtr)p != IntPtr.Zero)
                        {
                            point[0] = *p;
                            point[1] = p[1];
                        }
                        result.AddRange(point);
                    }
                }
            }

            return result;
        }

        public static unsafe List<ElemInPoly> ReadResultFromPolygon(CFemBaseNetW fbN, CFemBaseResW fbR, double[] points, double[] vector,
            byte result_type, List<int> ids, byte coord_type = 0, bool sumDeformation = false)
        {
            List<ElemInPoly> res = new List<ElemInPoly>();

            fbR.SetActGroup(CLI.Const.FBW_2D(), CLI.Const.Group.deformace, coord_type, sumDeformation);
            fbR.SetActMagnitude(CLI.Const.FBW_2D(), result_type);

            fixed (double* pp = points, pv = vector)
            {
                // All ids are selected before the projection is built, and the projection is built
                // once for the whole selection.
                foreach (var i in ids)
                {
                    fbR.SetSelectionSingleMacro(CLI.Const.FBW_2D(), (uint)i, true);
                }
                // points is a flat x, y, z list, and its length divided by 3 (integer division) is
                // passed as the vertex count, so 9 doubles give 3 vertices and a trailing partial
                // triple is left out.
                uint iSection = fbR.SetPolygonProjection((uint)points.Length / 3, pp, pv, 1, null);
                res.AddRange(fbR.GetResultPolygonProjection(iSection));
            }

            return res;
        }

        /// <summary>
        /// Vypocita prvky v ploe.
        /// </summary>
        /// <param name="surface_id">id macro prvku na ktery vezme projekci</param>
        /// <param name="poly_points">Jednotlive body bruchove plochy</param>
        /// <param name="type">Jakym zpisobem se zjisti prvk v plose: Metoda podil prvku a prek se zjisti jestli pokrik aspon cas elemntu v plose.
        /// Metoda whter jen jestli jeho projekce je v polygonu.</param>
        /// <returns>Vrati seznam prvku v ploe</returns>
        public static unsafe List<int> GetFiniteElementsUnderPolygon(string folder, string name, int surface_id, double[] poly_points, double[] vector,
            bool type = false)
        {
           // Returns the element numbers of one surface macro found by projecting poly_points
           // along vector and applying the chosen test to each projected element; both wrappers
           // are created and disposed here.
           List<int> res = new List<int>();
            List<ElemInPoly> all_projection = new List<ElemInPoly>();
            var n = System.IO.Path.Combine(folder, name);
            var fbN = new CFemBaseNetW(n, Const.FBW_PLANE_XY());
            var fbR = new CFemBaseResW(fbN.GetPointer());
            fbR.SetLocation(CLI.Const.FBW_2D(), 1); // set to center
            fbR.SetSelectionSingleMacro(CLI.Const.FBW_2D(), (uint)surface_id, true);
            fixed (double* pp = poly_points, pv = vector)
            {
                uint iSection = fbR.SetPolygonProjection((uint)poly_points.Length / 3, pp, pv, 1, null);
                all_projection.AddRange(fbR.GetResultPolygonProjection(iSection));
            }

            foreach (var item in all_projection)
            {
                var e = item;
                var len = e.elemPart.Count();
                // An element with no parts is added as it is, without either test.
                if (len == 0) // odpovida test prvek/prut
                {
                    res.Add((int)e.iElem);
                }
                else
                {
                    if (type) // Projkecni metoda
                    {
                        // Area test: the element is kept when its parts' summed projected area is
                        // at least half its own. For example, projArea 1.0 with parts 0.3 and 0.25
                        // (sum 0.55) is kept, since 1.0 <= 1.1, while a sum of 0.4 is not.
                        double sum = 0;
                        foreach (var part in e.elemPart)
                        {
                            sum += part.projArea;
                        }
                        if (e.elem.projArea <= 2 * sum)
                        {
                            res.Add((int)e.iElem);
                        }
                    }
                    else if (!type) // Polygonova
                    {
                        // Centre test: the element's projected centre, with z forced to 0, must
                        // lie inside the polygon; the vertex list is rebuilt from poly_points for
                        // each element tested.
                        var f = ConvertToPointList(poly_points);
                        var point = new double[] { e.elem.projCenter.x, e.elem.projCenter.y, 0 };
                        bool is_inside = Functions.IsPointInsidePolygon(f, point, true);
                        if (is_inside)
                        {
                            res.Add((int)e.iElem);
                        }
                    }
                }

            }


            fbR.Dispose();
            fbN.Dispose();

            return res;

            // Groups the flat coordinates into x, y, z triples; a length that is not a multiple of
            // 3 throws IndexOutOfRangeException on the last partial triple.
            List<double[]> ConvertToPointList(double[] coords)
            {
                List<double[]> points = new List<double[]>();
                for (int k = 0; k < coords.Length; k += 3)
                {
                    points.Add(new double[] { coords[k], coords[k + 1], coords[k + 2] });
                }
                return points;
            }
        }

        #endregion


    }
}
