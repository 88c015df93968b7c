/*
 * Deletes and checks the files a solver run leaves under a model's root folder, selected by a
 * numeric action code. RunMec converts the raw uint arguments into an e_action and chooses the
 * AnalysesInfo.e_type to act on. It then usually hands them through Run_ to Run, and finally
 * reports the outcome as 1 or 0. Run locates its targets through AnalysesInfo info files and
 * removes their folders or numbered files, then the info file itself. Exceptions thrown in Run are
 * rethrown wrapped, and Run_ turns every exception into false.
 */
using static SolverM.Manager;
using Newtonsoft.Json;
using Serilog;
using Serilog.Sinks.File;
using SolverMi;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;


namespace SolverMc
{
    public class ManageFiles
    {

        private static object _fileLock = new object();

        public static void WriteToLog(string workingFolder, string str)
        {
        }

        //---------------------------------------------------------------------------
        //---------------------------------------------------------------------------
        public enum e_action
        {
            /// <summary>
            /// The numeric values are the codes callers pass as action to RunMec, so changing them
            /// changes what a caller's code means. Codes in the gaps (5 to 9, 12 to 14) or above 20
            /// reach RunMec's default case and yield 0.
            /// </summary>
            FB_DEL_AFTER_SOLVER = 0,
            FB_DEL_TEMPORARY = 1,
            FB_DEL_RESULTS = 2,
            FB_DEL_ALL = 3,
            FB_DEL_SPRUT = 4,
            FB_TEST_RESULTS = 10,
            FB_TEST_SPRUT = 11,
            FB_DEL_SECTIONS = 15,
            FB_DEL_MESH = 16,
            FB_TEST_MANAGER_VERSION = 17,
            FB_TEST_MANAGER_REVISION = 18,
            FB_TEST_INSTABILITY_RESULTS = 19,
            FB_DEL_MESH_NAPRE = 20,
        }
        //---------------------------------------------------------------------------
        public static uint RunMec(string rootFolder, string name, uint action, uint num, uint numLenght)
        {
            // Returns 1 for success and 0 for failure or an unknown action. Convert.ToInt32 throws
            // OverflowException for num, numLenght or action above int.MaxValue. That happens
            // here, outside Run_'s catch, so the exception reaches the caller.
            string folder = rootFolder;
          
            string name_ = name;
            // Nullable so that 0 can be turned into null below, which Run reads as "every item of
            // this type" rather than one numbered item.
            int? num_ = Convert.ToInt32(num);
            var num_Lenght = Convert.ToInt32(numLenght);
            // Casting an unlisted number still succeeds; it simply matches no case and falls to
            // default.
            e_action action_ = (e_action)Convert.ToInt32(action);

            AnalysesInfo.e_type typ;
            switch (action_)
            {
                // These three report success at once without touching any file.
                case e_action.FB_DEL_AFTER_SOLVER:
                case e_action.FB_DEL_TEMPORARY:
                case e_action.FB_DEL_SPRUT:
                    return 1;                
                case e_action.FB_DEL_SECTIONS:
                    typ = AnalysesInfo.e_type.Section;
                    // For sections and results a number of 0 means all of them: Run then lists
                    // every info file of the type instead of loading a single one.
                    if (num_ == 0) 
                        num_ = null;
                    break;
                // For meshes the number is kept as given, so 0 is looked up as an ordinary mesh
                // number.
                case e_action.FB_DEL_MESH:
                    typ = AnalysesInfo.e_type.Mesh;
                    break;
                case e_action.FB_DEL_RESULTS:
                    typ = AnalysesInfo.e_type.Analysis;
                    if (num_ == 0)
                        num_ = null;
                    break;
                // FB_DEL_ALL uses neither typ nor num in Run. The three test actions look up an
                // Analysis info with the number as given, where 0 is treated like any other
                // number.
                case e_action.FB_DEL_ALL:
                case e_action.FB_TEST_RESULTS:
                case e_action.FB_TEST_SPRUT:
                case e_action.FB_TEST_INSTABILITY_RESULTS:
                    typ = AnalysesInfo.e_type.Analysis;
                    break;
                case e_action.FB_TEST_MANAGER_VERSION:
                    typ = AnalysesInfo.e_type.Version;
                    break;
                case e_action.FB_TEST_MANAGER_REVISION:
                    typ = AnalysesInfo.e_type.Revision;
                    break;
                // FB_DEL_MESH_NAPRE and every code not named above end here, so RunMec never
                // forwards them to Run_.
                default:
                    return 0;
            }

            // Run_ does not throw, so an exception raised inside Run arrives here as false and
            // becomes 0.
            if (Run_(folder, name_, action_, typ, num_, num_Lenght))
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public static uint RunTest(string rootFolder, string name, uint action, uint num, uint numLenght)
        {
            // All arguments are ignored and success is reported.
            return 1;
        }

        //---------------------------------------------------------------------------
        public static bool Run_(string rootFolder, string name, e_action action, AnalysesInfo.e_type typ, int? num = null, int numLenght = 6)
        {
            // Wraps Run so that every exception, including the wrapped one Run rethrows after a
            // failed delete, becomes false. Callers therefore see the same result for an I/O error
            // and for a test that simply did not pass.
            bool ok = false;
            try
            {
                ok = Run(rootFolder, name, action, typ, num, numLenght);
            }
            catch (Exception)
            {
                ok = false;
            }
            return ok;
        }




        //---------------------------------------------------------------------------
        private static bool Run(string rootFolder, string name, e_action action, AnalysesInfo.e_type typ, int? num, int numLenght)
        {
            // Starts false, so any case that breaks without setting it reports failure to the
            // caller.
            bool ok = false;

            // Standard numeric format for zero-padded numbers: numLenght 6 turns 12 into "000012".
            // That text is the suffix of the per-analysis file names built below.
            string num_form = "D" + numLenght.ToString();

            try
            {
                switch (action)
                {
                    // Passes only if a Version info file for this name loads, carries a number,
                    // and that number equals the fixed constant compared here. Otherwise ok stays
                    // false.
                    case e_action.FB_TEST_MANAGER_VERSION:
                        // test version
                        if (AnalysesInfo.AnInfo.TryLoadAnInfo(rootFolder, AnalysesInfo.e_type.Version, name, null, out AnalysesInfo.AnInfo iv, false) && iv.num.HasValue)
                            ok = iv.num.Value == 20260720;
                            break;

                    case e_action.FB_TEST_MANAGER_REVISION:
                        // test solver revision
                        if (AnalysesInfo.AnInfo.TryLoadAnInfo(rootFolder, AnalysesInfo.e_type.Revision, name, null, out AnalysesInfo.AnInfo ir, false) && ir.num.HasValue)
                        {
                            int iv_ = ir.num.Value;
                            var solverVersion = typeof(ManageFiles).Assembly.GetName().Version;
                            var solverRevision = solverVersion.Revision;
                            ok = iv_ == solverRevision ;
                        }
                        break;

                    // Empties rootFolder but keeps the folder itself: top-level files go first,
                    // then each subdirectory recursively. A missing folder still counts as
                    // success. A file that cannot be deleted throws, which the catch at the end
                    // rethrows.
                    case e_action.FB_DEL_ALL:
                        // del folder
                        string folder_ = System.IO.Path.Combine(rootFolder);
                        DirectoryInfo di = new DirectoryInfo(folder_);
                        if (System.IO.Directory.Exists(folder_))
                        {
                            foreach (FileInfo file in di.GetFiles("*.*", SearchOption.TopDirectoryOnly))
                            {
                                file.Delete();
                            }
                            foreach (DirectoryInfo subDirectory in di.GetDirectories())
                            {
                                subDirectory.Delete(true);
                            }
                        }
                        // Success is reported once the deletion finished without an exception.
                        ok = true;
                        break;

                    // With a number, one item of typ is removed. With null, which RunMec passes
                    // for 0, every item of typ under this name is removed.
                    case e_action.FB_DEL_RESULTS:
                    case e_action.FB_DEL_SECTIONS:
                        if (num != null)
                        {
                            if (AnalysesInfo.AnInfo.TryLoadAnInfo(rootFolder, typ, name, num, out AnalysesInfo.AnInfo it))
                            {
                                switch (typ)
                                {
                                    // Nothing is deleted for these types in the numbered branch.
                                    case AnalysesInfo.e_type.Mesh:
                                    case AnalysesInfo.e_type.Discontinuity:
                                    case AnalysesInfo.e_type.TransMatrices:
                                        break;

                                    case AnalysesInfo.e_type.Analysis:
                                        // Analyses can share one folder, whose DirTaskInfo lists
                                        // the analysis numbers stored there. If that list cannot
                                        // be loaded, nothing for this analysis is deleted, not
                                        // even its info file.
                                        if (AnalysesInfo.DirTaskInfo.TryLoadInfo(it.folder, name, out AnalysesInfo.DirTaskInfo itd))
                                        {
                                            if (Directory.Exists(it.folder))
                                            {
                                                // When this number is the folder's only analysis,
                                                // the whole folder goes. Otherwise only this
                                                // number's files are deleted and the reduced list is
                                                // written back, so the remaining analyses keep their
                                                // folder and stay listed.
                                                if (itd.analysesList.Count == 1 && itd.analysesList.Contains((int)num))
                                                {
                                                    // remove directory
                                                    Directory.Delete(it.folder, true);
                                                }
                                                else
                                                {
                                                    // remove analysis files
                                                    itd.analysesList.Remove((int)num);
                                                    // Each extension in Manager.Files.SM.Analyses is
                                                    // combined with the padded number. Name "beam",
                                                    // extension "ext" and num 12 with length 6 give
                                                    // "beam.ext000012" in the analysis folder.
                                                    for (int i = 0; i < Manager.Files.SM.Analyses.Count; i++)
                                                    {
                                                        var file = name + "." + Manager.Files.SM.Analyses[i] + ((int)num).ToString(num_form);

                                                        file = System.IO.Path.Combine(it.folder, file);
                                                        if (System.IO.File.Exists(file))
                                                            File.Delete(file);
                                                    }
                                                    itd.Write(it.folder, name);
                                                }
                                            }
                                            // Deleted after the folder or files, so an exception
                                            // above leaves the info file in place and the analysis
                                            // can still be found and retried.
                                            it.DeleteAnInfoFile();

                                            // remove files in substructures
                                            if (AnalysesInfo.TryGetInfoFiles(rootFolder, out List<AnalysesInfo.AnInfo> substrList, AnalysesInfo.e_type.SubStructure, name))
                                            {
                                                foreach (AnalysesInfo.AnInfo si in substrList)
                                                {
                                                    // Substructures are matched by folder path,
                                                    // case-insensitively. Appending the separator stops
                                                    // a sibling such as "...\A10\x" from matching the
                                                    // folder "...\A1".
                                                    if (si.folder.StartsWith(it.folder + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        if (System.IO.Directory.Exists(si.folder))
                                                            Directory.Delete(si.folder, true);
                                                        si.DeleteAnInfoFile();
                                                    }
                                                }
                                            }
                                        }
                                        break;

                                    // The folder is kept while it still holds results for other
                                    // numbers. If it contains at least two files whose extension
                                    // starts with ".NoCo", only this number's result file is
                                    // deleted; with one or none, the whole folder is removed.
                                    case AnalysesInfo.e_type.NodalConstraints:
                                    {
                                        var fias = new DirectoryInfo(it.folder).GetFiles();
                                        int ncCount = 0;
                                        // Counting is skipped when the folder holds one file or
                                        // fewer, and it stops as soon as a second match is found.
                                        if (fias.Length > 1)
                                        {
                                            foreach (var fi in fias)
                                            {
                                                if (fi.Extension.StartsWith(".NoCo"))
                                                {
                                                    ncCount++;
                                                }
                                                if (ncCount > 1)
                                                    break;
                                            }
                                        }
                                        if (ncCount > 1)
                                        {
                                            var file = System.IO.Path.Combine(it.folder, it.name + "." + Manager.Files.NodalConstraint.GetResultExt((int)num));
                                            if (System.IO.File.Exists(file))
                                                File.Delete(file);
                                        }
                                        else
                                        {
                                            Directory.Delete(it.folder, true);
                                        }

                                        it.DeleteAnInfoFile();
                                    }
                                    break;

                                    case AnalysesInfo.e_type.CurveFitting:
                                        // remove directory
                                        if (System.IO.Directory.Exists(it.folder))
                                            Directory.Delete(it.folder);
                                        it.DeleteAnInfoFile();
                                        break;
                                    case AnalysesInfo.e_type.GeotechnicSurfaces:
                                        // remove directory
                                        if (System.IO.Directory.Exists(it.folder))
                                            Directory.Delete(it.folder);
                                        it.DeleteAnInfoFile();
                                        break;
                                    // A section may record reference folders as pairs: Item2 is a
                                    // path relative to rootFolder, and Item1.Item2 is a number
                                    // used to look up an info file of the same type.
                                    case AnalysesInfo.e_type.Section:
                                        // remove section (reference)
                                        if (it.references != null)
                                        {
                                            foreach (var refi in it.references)
                                            {
                                                var tupleRefi = refi;
                                                var refFolder = System.IO.Path.Combine(rootFolder, tupleRefi.Item2);
                                                if (AnalysesInfo.AnInfo.TryLoadAnInfo(rootFolder, typ, name, tupleRefi.Item1.Item2, out AnalysesInfo.AnInfo inRef, false))
                                                {
                                                    // The looked-up info file is deleted only when it
                                                    // points at exactly this reference folder, so an
                                                    // unrelated item with the same number keeps its
                                                    // info.
                                                    if (inRef.folder == refFolder)
                                                    {
                                                        // mesh ref to section
                                                        inRef.DeleteAnInfoFile();
                                                    }
                                                }
                                                // The reference folder is removed even when no
                                                // matching info file was found for it.
                                                if (System.IO.Directory.Exists(refFolder))
                                                    Directory.Delete(refFolder, true);
                                            }
                                        }
                                        if (System.IO.Directory.Exists(it.folder))
                                            Directory.Delete(it.folder, true);
                                        it.DeleteAnInfoFile();
                                        break;
                                    default: 
                                        break;
                                }

                            }
                            // Set whether or not the info file loaded, so asking to delete a
                            // number that has no info file also counts as success.
                            ok = true;
                        }
                        else
                        {
                            // delete 
                            if (AnalysesInfo.TryGetInfoFiles(rootFolder, out var itsl, typ, name))
                            {
                                // Without a number, every listed item has its folder deleted
                                // before its info file. If the listing itself fails, ok stays
                                // false.
                                switch (typ)
                                {
                                    case AnalysesInfo.e_type.Analysis:
                                        foreach (var it in itsl)
                                        {
                                            if (System.IO.Directory.Exists(it.folder))
                                                Directory.Delete(it.folder, true);
                                            it.DeleteAnInfoFile();
                                        }
                                        ok = true;
                                        break;

                                    case AnalysesInfo.e_type.NodalConstraints:
                                        {
                                            // Besides each listed item, the shared
                                            // NodalConstraints working folder under rootFolder is
                                            // deleted as well.
                                            foreach (var it in itsl)
                                            {
                                                if (System.IO.Directory.Exists(it.folder))
                                                    Directory.Delete(it.folder, true);
                                                it.DeleteAnInfoFile();
                                            }
                                            // remove parameters
                                            var nc = Path.Combine(rootFolder, Manager.WorkingFolders.NodalConstraints);
                                            if (System.IO.Directory.Exists(nc))
                                                Directory.Delete(nc, true);
                                        }
                                        break;

                                    case AnalysesInfo.e_type.CurveFitting:
                                        foreach (var it in itsl)
                                        {
                                            if (System.IO.Directory.Exists(it.folder))
                                                Directory.Delete(it.folder);
                                            it.DeleteAnInfoFile();
                                        }
                                        ok = true;
                                        break;
                                    case AnalysesInfo.e_type.GeotechnicSurfaces:
                                        foreach (var it in itsl)
                                        {
                                            if (System.IO.Directory.Exists(it.folder))
                                                Directory.Delete(it.folder, true);
                                            it.DeleteAnInfoFile();
                                        }
                                        ok = true;
                                        break;
                                    case AnalysesInfo.e_type.Section:
                                        foreach (var it in itsl)
                                        {
                                            if (System.IO.Directory.Exists(it.folder))
                                                Directory.Delete(it.folder, true);
                                            it.DeleteAnInfoFile();
                                        }
                                        ok = true;
                                        break;
                                    case AnalysesInfo.e_type.Discontinuity:
                                        foreach (var it in itsl)
                                        {
                                            if (System.IO.Directory.Exists(it.folder))
                                                Directory.Delete(it.folder, true);
                                            it.DeleteAnInfoFile();
                                        }
                                        ok = true;
                                        break;
                                    case AnalysesInfo.e_type.TransMatrices:
                                        foreach (var it in itsl)
                                        {
                                            if (System.IO.Directory.Exists(it.folder))
                                                Directory.Delete(it.folder, true);
                                            it.DeleteAnInfoFile();
                                        }
                                        ok = true;
                                        break;
                                    default:
                                        break;
                                }

                            }
                        }
                        break;
                    case e_action.FB_DEL_MESH_NAPRE:
                        // Only the mesh of this number (a cutting pattern's); the matrices and constraints of the
                        // model's mesh stay.
                        if (AnalysesInfo.AnInfo.TryLoadAnInfo(rootFolder, typ, name, num, out AnalysesInfo.AnInfo itn))
                        {
                            if (System.IO.Directory.Exists(itn.folder))
                                Directory.Delete(itn.folder, true);
                            itn.DeleteAnInfoFile();
                        }
                        break;
                    case e_action.FB_DEL_MESH:
                    {
                        // Removes the mesh of this number together with the TransMatrices and
                        // NodalConstraints items stored under the same number, each folder before
                        // its info file. Any of the three may be missing without failing the
                        // action.
                        if (AnalysesInfo.AnInfo.TryLoadAnInfo(rootFolder, typ, name, num, out AnalysesInfo.AnInfo itm))
                        {
                            if (System.IO.Directory.Exists(itm.folder))
                                Directory.Delete(itm.folder, true);
                            itm.DeleteAnInfoFile();
                        }
                        // itm is reused as the out variable for each of the three lookups.
                        if (AnalysesInfo.AnInfo.TryLoadAnInfo(rootFolder, AnalysesInfo.e_type.TransMatrices, name, num, out itm))
                        {
                            // trans matrices
                            if (System.IO.Directory.Exists(itm.folder))
                                Directory.Delete(itm.folder, true);
                            itm.DeleteAnInfoFile();
                        }
                        if (AnalysesInfo.AnInfo.TryLoadAnInfo(rootFolder, AnalysesInfo.e_type.NodalConstraints, name, num, out itm))
                        {
                            // nodal constraints
                            if (System.IO.Directory.Exists(itm.folder))
                                Directory.Delete(itm.folder, true);
                            itm.DeleteAnInfoFile();
                        }
                        // In the info folder, files whose extension starts with ".NoCo" or ".CuFi"
                        // are deleted whatever number they belong to. The NodalConstraints working
                        // folder is removed only when that info folder exists.
                        var infoFolder = Path.Combine(rootFolder, AnalysesInfo.GetInfoFolderName(false));
                        var dirInfo = new DirectoryInfo(infoFolder);
                        if (dirInfo.Exists)
                        {
                            foreach (var fi in dirInfo.GetFiles().Where(x => x.Extension.StartsWith(".NoCo") || x.Extension.StartsWith(".CuFi")).ToList())
                            {
                                fi.Delete();
                            }
                            var nc = Path.Combine(rootFolder, Manager.WorkingFolders.NodalConstraints);
                            if (System.IO.Directory.Exists(nc))
                                Directory.Delete(nc, true);
                        }
                        // These mesh folders are removed unconditionally.
                        var mesh_independent_err = Path.Combine(rootFolder, Manager.WorkingFolders.Mesh_independent_err);
                        if (System.IO.Directory.Exists(mesh_independent_err))
                            Directory.Delete(mesh_independent_err, true);
                        var mesh_unit = Path.Combine(rootFolder, Manager.WorkingFolders.Mesh_org);
                        if (System.IO.Directory.Exists(mesh_unit))
                            Directory.Delete(mesh_unit, true);
                        var mesh_nounit = Path.Combine(rootFolder, Manager.WorkingFolders.Mesh_org_not);
                        if (System.IO.Directory.Exists(mesh_nounit))
                            Directory.Delete(mesh_nounit, true);
                        // True whenever no exception occurred, even when none of the items
                        // existed.
                        ok = true;
                    }
                        break;
                    case e_action.FB_TEST_RESULTS:
                        // Results count as valid only if every check holds: the info file loads,
                        // carries neither the error nor the singularity_ParDNsFile flag, the
                        // folder's DirTaskInfo loads, the folder exists, and its list contains
                        // this number. RunMec passes 0 through unchanged here, so num is never
                        // null on that path.
                        if (num != null)
                        {
                            if (AnalysesInfo.AnInfo.TryLoadAnInfo(rootFolder, typ, name, num, out AnalysesInfo.AnInfo it))
                            {
                                // last analysis
                                if (!it.error 
                                    && !it.singularity_ParDNsFile 
                                    && AnalysesInfo.DirTaskInfo.TryLoadInfo(it.folder, name, out AnalysesInfo.DirTaskInfo itd)
                                    && Directory.Exists(it.folder)
                                    && itd.analysesList.Contains((int)num)
                                    )
                                    ok = true;
                            }
                        }
                        break;

                    // Same checks as the results test, except that singularity_ParDNsFile must be
                    // set and the error flag is not looked at.
                    case e_action.FB_TEST_INSTABILITY_RESULTS:
                        if (num != null)
                        {
                            if (AnalysesInfo.AnInfo.TryLoadAnInfo(rootFolder, typ, name, num, out AnalysesInfo.AnInfo it))
                            {
                                // last analysis
                                if (it.singularity_ParDNsFile                                    
                                    && AnalysesInfo.DirTaskInfo.TryLoadInfo(it.folder, name, out AnalysesInfo.DirTaskInfo itd)
                                    && Directory.Exists(it.folder)
                                    && itd.analysesList.Contains((int)num)
                                    )
                                    ok = true;
                            }
                        }
                        break;

                    case e_action.FB_TEST_SPRUT:
                        // After the results checks (error flag clear, list loaded, folder present,
                        // number listed), success needs at least one file from
                        // Manager.Files.Sprut.Output for this number. Name "beam", extension "ext"
                        // and num 3 with length 6 give "beam.ext000003"; the loop stops at the
                        // first file found.
                        if (num != null)
                        {
                            if (AnalysesInfo.AnInfo.TryLoadAnInfo(rootFolder, typ, name, num, out AnalysesInfo.AnInfo it))
                            {
                                if (!it.error && AnalysesInfo.DirTaskInfo.TryLoadInfo(it.folder, name, out AnalysesInfo.DirTaskInfo itd)
                                    && Directory.Exists(it.folder)
                                    && itd.analysesList.Contains((int)num))
                                {
                                    for (int i = 0; i < Manager.Files.Sprut.Output.Count; i++)
                                    {
                                        var file = name + "." + Manager.Files.Sprut.Output[i] + ((int)num).ToString(num_form);
                                        file = System.IO.Path.Combine(it.folder, file);
                                        if (System.IO.File.Exists(file))
                                        {
                                            ok = true;
                                            break;
                                        }
                                    }
                                }

                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ok = false;
                // Every failure, in the test actions as well as the deletions, is rethrown with
                // the original exception as InnerException. Run_ then converts it to false.
                throw new Exception("Error during deleting.", ex);
            }
            return ok;
        }
    }
}
