/*
 * Loads, names and edits the version-1 Unicode info files in a task's Info folder, and reads or
 * patches the binary result files they point to. Each info file describes an analysis, section,
 * mesh or similar item by a type code and an optional number in its extension. TryLoadAnInfo
 * classifies an extension and ReadFile reads the type-specific lines; TryGetInfoFiles and the
 * typed overloads drive them and prefix the task root to each folder. Result accessors address
 * header fields at byte 4 * (field - 1). WriteRNFile builds such a file through ResultsWriter, and
 * DirTaskInfo keeps a binary list of analysis ids.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using static SolverMc.AnalysesInfo;
using static SolverMc.FemBase;

namespace SolverMc
{
    public class AnalysesInfo
    {
        public const int VersionNumber = 20260720;

        /// <summary>
        /// Marker words that ReadFile looks for in the optional tag line of a section info file;
        /// DecodeAnInfoSectionString strips all three before splitting the rest on underscores.
        /// </summary>
        public const string SectionModified = "MODIFIED";
        public const string SectionInterpolated = "INTERPOLATED";
        public const string SectionCalc = "SectionOrgCalc";

        /// <summary>
        /// After a dot, the Ext* codes form the info file's extension, optionally followed by a
        /// number. ExtError, ExtErrorSing and ExtLog are instead appended to a complete info file
        /// path to name sibling marker files, e.g. Model.AN3_ERR.
        /// </summary>
        public static class InfoFolder
        {
            public const string Dir = "Info";

            public const string ExtAnalysis = "AN";
            public const string ExtMesh = "ME";
            public const string ExtDiscontinuity = "DI";
            public const string ExtNodalConstraint = "NoCo";
            public const string ExtCurveFitting = "CuFi";
            public const string ExtGeotechnicSurfaces = "GeSu";
            public const string ExtSection = "SE";
            /// <summary>
            /// Ends in an underscore, so its leading letters alone (SUBS) do not equal the
            /// constant; TryLoadAnInfo therefore tests it with StartsWith before its letter-based
            /// switch.
            /// </summary>
            public const string ExtSubStructure = "SUBS_";
            public const string ExtTransMatrices = "TR";

            public const string ExtError = "_ERR";
            public const string ExtErrorSing = "_ERR_SING";

            public const string ExtLog = "_LOG";
            public const string ExtVersion = "VERSION";
        }

        /// <summary>
        /// Calculation kinds as stored in header field 36 of a binary result file;
        /// ConvertToNexxCalc maps any other stored value, including 6 to 10, to none.
        /// </summary>
        public enum e_nexxCalc
        {
            none = 0,
            STAT_LIN = 1,
            STAT_NONLIN = 2,
            STAB_LIN = 3,
            STAB_NONLIN = 4,
            DYNAM_LIN = 5,
            DYNRELAX_NONLIN = 11,
            EXPLIC_NONLIN = 12,
            NEWMARK_LIN = 13,
            NEWMARK_NONLIN = 14,
        }

        /// <summary>
        /// Kind of info file. The extension-based loader can produce every value except Revision,
        /// ModifiedSection and CuttingPattern. Revision is only reached through the typed loaders,
        /// where it shares the VERSION file with Version but is parsed differently.
        /// </summary>
        public enum e_type
        {
            Analysis,
            Section,
            Mesh,
            Discontinuity,
            TransMatrices,
            NodalConstraints,
            CurveFitting,
            Version,
            Revision,
            ModifiedSection,
            CuttingPattern,
            GeotechnicSurfaces,
            SubStructure
        }

        /// <summary>
        /// Stored as a plain int in AnInfo.femBaseType, so values with no member here, such as 15,
        /// can still occur and are handled by explicit cases below.
        /// </summary>
        public enum e_femBaseType
        {
            STAT_LIN = 1,          // static linear
            COMBINATION = 2,       // combinations
            STAT_NONLIN = 3,       // static geometrically nonlinear
            INFLUENCE_AREAS = 4,   // influence areas
            SOILIN = 5,            // estimate of soil-structure interaction
            SUPERLOAD = 6,         // superimposed loads
            MODAL = 7,             // symmetric matrix
            LIN_STABILITY = 8,     // buckling
            TIME = 11,             // dynamic
            STAT_NONLIN_INCREMENTS = 16, // incremental approach to solving a geometrically nonlinear problem
            SPECTRAL = 17,         // spectral density
        }

        /// <summary>
        /// Gate for every binary result reader below: a file is only opened for these types. Each
        /// of them has a case in GetNexxResultExt, so that call cannot throw for them.
        /// </summary>
        private static HashSet<int> femBaseTypeR = new HashSet<int>() {          // femBaseType range
                (int)e_femBaseType.STAT_LIN,
                (int)e_femBaseType.STAT_NONLIN,
                (int)e_femBaseType.INFLUENCE_AREAS,
                (int)e_femBaseType.SUPERLOAD,
                (int)e_femBaseType.MODAL,
                (int)e_femBaseType.LIN_STABILITY,
                (int)e_femBaseType.TIME,
                15,
                (int)e_femBaseType.STAT_NONLIN_INCREMENTS
        };

        /// <summary>
        /// Casting any int to the enum never fails, so the switch works as a whitelist: e.g. 4
        /// gives STAB_NONLIN, while 0, 7 or 99 fall through to none.
        /// </summary>
        public static e_nexxCalc ConvertToNexxCalc(int i)
        {
            var ret = (SolverMc.AnalysesInfo.e_nexxCalc)i switch {
                e_nexxCalc.STAT_LIN => e_nexxCalc.STAT_LIN,
                e_nexxCalc.STAT_NONLIN => e_nexxCalc.STAT_NONLIN,
                e_nexxCalc.STAB_LIN => e_nexxCalc.STAB_LIN,
                e_nexxCalc.STAB_NONLIN => e_nexxCalc.STAB_NONLIN,
                e_nexxCalc.DYNAM_LIN => e_nexxCalc.DYNAM_LIN,
                e_nexxCalc.DYNRELAX_NONLIN => e_nexxCalc.DYNRELAX_NONLIN,
                e_nexxCalc.EXPLIC_NONLIN => e_nexxCalc.EXPLIC_NONLIN,
                e_nexxCalc.NEWMARK_LIN => e_nexxCalc.NEWMARK_LIN,
                e_nexxCalc.NEWMARK_NONLIN => e_nexxCalc.NEWMARK_NONLIN,
                _ => e_nexxCalc.none,
            };
            return ret;
        }

        /// <summary>
        /// Returns Info, or InfoVac when the flag is set; only the typed loaders pass the flag, and
        /// the relative path builders below always use the plain Info folder.
        /// </summary>
        public static string GetInfoFolderName(bool vacatko = false)
        {
            string infoFolderName = InfoFolder.Dir;
            if (vacatko)
            {
                infoFolderName += "Vac";
            }
            return infoFolderName;
        }

        /// <summary>
        /// Names are name + '.' + type code + number, e.g. name Model and num 3 give Model.AN3;
        /// TryLoadAnInfo(filePath) reverses this by splitting the extension into its leading
        /// letters and its digits.
        /// </summary>
        public static string GetAnalysisInfoFileName(string name, int num)
        {
            return name + "." + InfoFolder.ExtAnalysis + num;
        }

        public static string GetSectionInfoFileName(string name, int num)
        {
            return name + "." + InfoFolder.ExtSection + num;
        }

        /// <summary>
        /// Mesh, curve fitting, version and transformation matrix names carry no number, e.g.
        /// Model.ME.
        /// </summary>
        public static string GetMeshInfoFileName(string name)
        {
            return name + "." + InfoFolder.ExtMesh;
        }

        /// <summary>
        /// The code already ends in an underscore, so num 3 gives Model.SUBS_3.
        /// </summary>
        public static string GetSubStructureInfoFileName(string name, int num)
        {
            return name + "." + InfoFolder.ExtSubStructure + num;
        }

        public static string GetDiscontinuityInfoFileName(string name, int num)
        {
            return name + "." + InfoFolder.ExtDiscontinuity + num;
        }

        public static string GetNodalConstraintInfoFileName(string name, int num)
        {
            return name + "." + InfoFolder.ExtNodalConstraint + num;
        }

        public static string GetCurveFittingInfoFileName(string name)
        {
            return name + "." + InfoFolder.ExtCurveFitting;
        }

        public static string GetVersionInfoFileName(string name)
        {
            return name + "." + InfoFolder.ExtVersion;
        }

        public static string GetTransMatricesInfoFileName(string name)
        {
            return name + "." + InfoFolder.ExtTransMatrices;
        }

        public static string GetGeotechnicSurfacesInfoFileName(string name, int num)
        {
            return name + "." + InfoFolder.ExtGeotechnicSurfaces + num;
        }

        /// <summary>
        /// Relative paths start at the plain Info folder and must be combined with the task root
        /// folder by the caller.
        /// </summary>
        public static string GetRelativeAnalysisInfoFilePath(string name, int num)
        {
            return Path.Combine(InfoFolder.Dir, GetAnalysisInfoFileName(name, num));
        }

        public static string GetRelativeSectionInfoFilePath(string name, int num)
        {
            return Path.Combine(InfoFolder.Dir, GetSectionInfoFileName(name, num));
        }

        public static string GetRelativeMeshInfoFilePath(string name)
        {
            return Path.Combine(InfoFolder.Dir, GetMeshInfoFileName(name));
        }

        public static string GetRelativeDiscontinuityInfoFilePath(string name, int num)
        {
            return Path.Combine(InfoFolder.Dir, GetDiscontinuityInfoFileName(name, num));
        }

        public static string GetRelativeNodalConstraintInfoFilePath(string name, int num)
        {
            return Path.Combine(InfoFolder.Dir, GetNodalConstraintInfoFileName(name, num));
        }

        public static string GetRelativeCurveFittingInfoFilePath(string name)
        {
            return Path.Combine(InfoFolder.Dir, GetCurveFittingInfoFileName(name));
        }

        public static string GetRelativeVersiongInfoFilePath(string name)
        {
            return Path.Combine(InfoFolder.Dir, GetVersionInfoFileName(name));
        }

        public static string GetRelativeTransMatricesFilePath(string name)
        {
            return Path.Combine(InfoFolder.Dir, GetTransMatricesInfoFileName(name));
        }

        /// <summary>
        /// Lists and loads the info files under path/Info. Files that fail to load are skipped
        /// silently. The result is false with a null list when path or its Info folder is missing,
        /// or when any exception escapes, including one thrown while reading a single file.
        /// </summary>
        public static bool TryGetInfoFiles(string path, out List<AnInfo>? list, e_type? specificTypeOnly = null, string name = null)
        {
            bool ok = false; list = null;

            if (Directory.Exists(path))
            {
                try
                {
                    string xInfoDir = Path.Combine(path, InfoFolder.Dir);
                    if (Directory.Exists(xInfoDir))
                    {
                        // Base-name part of the search pattern: the given name, or * to match
                        // every name.
                        string secondExt = string.IsNullOrEmpty(name) ? "*" : name;
                        
                        // Version, Revision, ModifiedSection and CuttingPattern have no code here
                        // and, like null, yield an empty code, so the pattern becomes *.* and
                        // every file is tried.
                        string type = specificTypeOnly switch
                        {
                            e_type.Analysis => InfoFolder.ExtAnalysis,
                            e_type.Discontinuity => InfoFolder.ExtDiscontinuity,
                            e_type.Mesh => InfoFolder.ExtMesh,
                            e_type.Section => InfoFolder.ExtSection,
                            e_type.TransMatrices => InfoFolder.ExtTransMatrices,
                            e_type.NodalConstraints => InfoFolder.ExtNodalConstraint,
                            e_type.CurveFitting => InfoFolder.ExtCurveFitting,
                            e_type.GeotechnicSurfaces => InfoFolder.ExtGeotechnicSurfaces,
                            e_type.SubStructure => InfoFolder.ExtSubStructure,

                            _ => string.Empty
                        };

                        // The code is matched as a prefix, so e.g. Model.AN* also returns sibling
                        // files like Model.AN3_ERR; TryGetAnInfo rejects extensions ending in
                        // _ERR.
                        var files = Directory.EnumerateFiles(xInfoDir + Path.DirectorySeparatorChar, secondExt + "." + type + "*", SearchOption.TopDirectoryOnly);
                        // Filled sequentially here. ConcurrentBag is an unordered collection, so
                        // callers should not rely on the list order matching the directory
                        // enumeration.
                        ConcurrentBag<AnInfo> lst = new();
                        foreach (var file in files)
                        {
                            // rootPath is the task folder, which ReadFile needs for sections and
                            // which TryGetAnInfo prefixes to each loaded folder.
                            if (AnalysesInfo.AnInfo.TryGetAnInfo(file, out var info, rootPath: path))
                            {
                                lst.Add(info);
                            }
                        }

                        list = lst.ToList();
                        ok = true;
                    }
                }
                catch (Exception)
                {
                    ok = false;
                    list = null;
                }

            }
            return ok;
        }

        /// <summary>
        /// Parsed content of one info file, plus accessors that open the analysis result files it
        /// points to. The private constructor means instances only come from the static loaders.
        /// TryGetAnInfo and the typed TryLoadAnInfo overloads prefix the task root to folder;
        /// TryLoadAnInfo(filePath) and TryLoadAnInfo_SeRe leave it relative.
        /// </summary>
        public class AnInfo
        {
            /// <summary>
            /// Path of the info file itself. It stays empty until a loader has classified the file,
            /// and only ChangeSectionNumber changes it after loading.
            /// </summary>
            public string filePath
            {
                get;
                private set;
            }

            /// <summary>
            /// Result folder read from the info file's second line. It is stored without a leading
            /// directory separator, so Path.Combine with a root does not discard the root.
            /// </summary>
            public string folder = string.Empty;
            /// <summary>
            /// Last text line of the file. For sections it is kept only when it contains
            /// INTERPOLATED or MODIFIED; for Version and Revision it holds the version text.
            /// </summary>
            public string tag = string.Empty;
            public string name = "";
            public e_type typ;
            /// <summary>
            /// Set by ReadFile when the sibling file path + _ERR exists; singularity_ParDNsFile is
            /// set likewise for path + _ERR_SING, which WriteSingCheckFile creates.
            /// </summary>
            public bool error;
            public bool singularity_ParDNsFile;
            /// <summary>
            /// Format number from the first line; ReadFile only accepts 1.
            /// </summary>
            public int version;
            public int femBaseType;
            /// <summary>
            /// Taken from the extension digits or the loader argument. For Version it is
            /// overwritten by the number on the file's second line, and for Revision by the
            /// revision part of a version string.
            /// </summary>
            public int? num;
            /// <summary>
            /// Filled only for sections, with one entry per usable file in the section's SeRe
            /// folder: the decoded tag, that file's own folder line and its extension without the
            /// dot. It stays null when there are none.
            /// </summary>
            public List<((int sectionNumber, int order, bool contentModification, (int strainUsed, double scaleUsed)?), string, string)>? references;

            private AnInfo()
            {

            }

            /// <summary>
            /// Loads a file from a SeRe folder and always treats it as a section, without parsing a
            /// number from its extension; name becomes the file name before the last extension.
            /// Extensions ending in _ERR and names with no base part are refused.
            /// </summary>
            public static bool TryLoadAnInfo_SeRe(string rootFolder, string filePath, out AnalysesInfo.AnInfo? ai, out Exception e)
            {
                // ai is allocated up front, so callers get a non-null object even when the result
                // is false.
                bool ok = false; e = null; ai = new AnalysesInfo.AnInfo();
                ai.filePath = filePath;
                string fileName = Path.GetFileName(filePath);
                string ext = Path.GetExtension(fileName);

                if (!ext.EndsWith(AnalysesInfo.InfoFolder.ExtError))
                {
                    int extIx = fileName.LastIndexOf(ext);

                    // extIx >= 1 needs at least one character before the dot, so a name like .SE1
                    // is refused.
                    if (extIx >= 1)
                    {
                        ext = ext.Remove(0, 1);
                        fileName = fileName.Substring(0, extIx);

                        ai.typ = AnalysesInfo.e_type.Section;
                        ai.name = fileName;
                        ai.filePath = filePath;

                        if (File.Exists(ai.filePath))
                        {
                            // Reading the file as a section means ReadFile also scans this file's
                            // own SeRe folder, built from the folder line inside it.
                            ok = ReadFile(ai, out e, rootFolder);
                        }
                    }
                }

                return ok;
            }

            /// <summary>
            /// Example: MODIFIED_4_2 loses its marker, becomes _4_2, splits into 4 and 2, and gives
            /// (4, 2, true, null). When INTERPOLATED is present, the fourth and fifth parts are
            /// parsed as strain and scale, so at least five parts are needed; the third part is
            /// never read. Non-numeric parts throw FormatException, and the double is parsed with
            /// the current culture's number format.
            /// </summary>
            public static (int sectionNumber, int order, bool contentModification, (int straingUsed, double scaleUsed)?) DecodeAnInfoSectionString(string str)
            {
                bool isInterpolated = str.Contains(AnalysesInfo.SectionInterpolated);
                bool isModified = str.Contains(AnalysesInfo.SectionModified);

                string[] strs = str.Replace(AnalysesInfo.SectionModified, "").Replace(AnalysesInfo.SectionInterpolated, "").Replace(AnalysesInfo.SectionCalc, "").Trim().Split('_', StringSplitOptions.RemoveEmptyEntries);

                (int strainUsed, double scaleUsed)? scaleUsed_nl = null;
                if (isInterpolated)
                {
                    scaleUsed_nl = (int.Parse(strs[3]), double.Parse(strs[4]));
                }

                return (int.Parse(strs[0]), int.Parse(strs[1]), isModified, scaleUsed_nl);
            }

            /// <summary>
            /// Classifies an info file by its extension and reads it. Example: Model.AN12 gives the
            /// code AN and num 12, so the type is Analysis, and Model.SUBS_3 is recognised by its
            /// prefix. Analysis, Section, Discontinuity and SubStructure require digits; the other
            /// codes accept a missing number. Unknown codes and _ERR files return false with e
            /// null. Exceptions thrown by ReadFile are not caught here.
            /// </summary>
            public static bool TryLoadAnInfo(string filePath, out AnalysesInfo.AnInfo ai, out Exception? e, string rootPath = "")
            {
                bool ok = false; e = null; ai = new AnalysesInfo.AnInfo();
                ai.filePath = string.Empty;
                string fileName = Path.GetFileName(filePath);
                string ext = Path.GetExtension(fileName);

                if (!ext.EndsWith(AnalysesInfo.InfoFolder.ExtError))
                {
                    int extIx = fileName.LastIndexOf(ext);

                    if (extIx >= 1)
                    {
                        ext = ext.Remove(0, 1);
                        fileName = fileName.Substring(0, extIx);

                        // Leading letters of the extension, e.g. NoCo from NoCo2. The switch
                        // compares case-sensitively, so lower-case codes such as an3 fall to the
                        // default case.
                        string extT = string.Concat(ext.TakeWhile(Char.IsLetter));
                        if (ext.StartsWith(extT))
                        {
                            // Digits anywhere in the extension are joined, not only trailing ones,
                            // so AN3_1 would give 31; too many digits overflow TryParse and leave
                            // num null.
                            int? num = int.TryParse(string.Concat(ext.Where(Char.IsDigit)), out int n) ? n : null;
                            AnalysesInfo.e_type typ;
                            if (ext.StartsWith(AnalysesInfo.InfoFolder.ExtSubStructure))
                            {
                                typ = AnalysesInfo.e_type.SubStructure;
                                if (!num.HasValue)
                                {
                                    e = new Exception("Missing number in substructure.");
                                    goto E;
                                }
                            }
                            else
                            {
                                switch (extT)
                                {
                                    case AnalysesInfo.InfoFolder.ExtAnalysis:
                                        typ = AnalysesInfo.e_type.Analysis;
                                        if (!num.HasValue)
                                        {
                                            e = new Exception("Missing number in analysis.");
                                            goto E;
                                        }
                                        break;

                                    case AnalysesInfo.InfoFolder.ExtSection:
                                        typ = AnalysesInfo.e_type.Section;
                                        if (!num.HasValue)
                                        {
                                            e = new Exception("Missing number in section.");
                                            goto E;
                                        }
                                        break;

                                    case AnalysesInfo.InfoFolder.ExtMesh:
                                        typ = AnalysesInfo.e_type.Mesh;
                                        break;

                                    case AnalysesInfo.InfoFolder.ExtDiscontinuity:
                                        typ = AnalysesInfo.e_type.Discontinuity;
                                        if (!num.HasValue)
                                        {
                                            e = new Exception("Missing number in discontinuity.");
                                            goto E;
                                        }
                                        break;

                                    case AnalysesInfo.InfoFolder.ExtTransMatrices:
                                        typ = AnalysesInfo.e_type.TransMatrices;
                                        break;

                                    case AnalysesInfo.InfoFolder.ExtNodalConstraint:
                                        typ = AnalysesInfo.e_type.NodalConstraints;
                                        break;

                                    case AnalysesInfo.InfoFolder.ExtCurveFitting:
                                        typ = AnalysesInfo.e_type.CurveFitting;
                                        break;

                                    case AnalysesInfo.InfoFolder.ExtVersion:
                                        typ = AnalysesInfo.e_type.Version;
                                        break;

                                    case AnalysesInfo.InfoFolder.ExtGeotechnicSurfaces:
                                        typ = AnalysesInfo.e_type.GeotechnicSurfaces;
                                        break;

                                    // Unrecognised code: the method returns false with e still
                                    // null and filePath empty.
                                    default:
                                        goto E;
                                }
                            }

                            ai.typ = typ;
                            ai.num = num;
                            ai.name = fileName;
                            // filePath is only set once the type is known, so a rejected file
                            // leaves it empty.
                            ai.filePath = filePath;

                            if (File.Exists(ai.filePath))
                            {
                                ok = ReadFile(ai, out e, rootPath);
                            }
                        }
                    }
                }
                E:
                return ok;
            }

            /// <summary>
            /// Builds the info file path from type, name and number under rootFolder/Info or
            /// InfoVac, then reads it. The argument order here is name, typ, while the public
            /// overloads take typ, name. ModifiedSection and CuttingPattern have no case: filePath
            /// stays empty, the combined path is the folder itself, and File.Exists returns false
            /// for a directory, so the call returns false.
            /// </summary>
            private static bool TryLoadAnInfo(string rootFolder, string name, AnalysesInfo.e_type typ, int? num, out AnInfo? ai, out Exception? e, bool vacInfoFolder = false)
            {
                bool ok = false; e = null; ai = new AnalysesInfo.AnInfo();

                ai.typ = typ;
                ai.num = num;
                ai.name = name;
                ai.filePath = string.Empty;

                switch (typ)
                {
                    case AnalysesInfo.e_type.Analysis:
                        if (!num.HasValue)
                        {
                            e = new Exception("Missing number in analysis.");
                            goto E;
                        }
                        ai.filePath = AnalysesInfo.GetAnalysisInfoFileName(name, (int)num);
                        break;

                    case AnalysesInfo.e_type.Section:
                        if (!num.HasValue)
                        {
                            e = new Exception("Missing number in section.");
                            goto E;
                        }
                        ai.filePath = AnalysesInfo.GetSectionInfoFileName(name, (int)num);
                        break;

                    case AnalysesInfo.e_type.Mesh:
                        ai.filePath = AnalysesInfo.GetMeshInfoFileName(name);
                        break;

                    case AnalysesInfo.e_type.Discontinuity:
                        if (!num.HasValue)
                        {
                            e = new Exception("Missing number in discontinuity.");
                            goto E;
                        }
                        ai.filePath = AnalysesInfo.GetDiscontinuityInfoFileName(name, (int)num);
                        break;

                    case AnalysesInfo.e_type.TransMatrices:
                        ai.filePath = AnalysesInfo.GetTransMatricesInfoFileName(name);
                        break;

                    // Here a nodal constraint needs a number, while the extension-based loader
                    // accepts NoCo without digits.
                    case AnalysesInfo.e_type.NodalConstraints:
                        if (!num.HasValue)
                        {
                            e = new Exception("Missing number in nodal constraint.");
                            goto E;
                        }
                        ai.filePath = AnalysesInfo.GetNodalConstraintInfoFileName(name, (int)num);
                        break;

                    case AnalysesInfo.e_type.CurveFitting:
                        ai.filePath = AnalysesInfo.GetCurveFittingInfoFileName(name);
                        break;

                    // Unlike the other numbered types, a null num is not reported through e: the
                    // forced cast throws InvalidOperationException, which the list overload
                    // catches.
                    case AnalysesInfo.e_type.GeotechnicSurfaces:
                        ai.filePath = AnalysesInfo.GetGeotechnicSurfacesInfoFileName(name, (int)num!);
                        break;

                    case AnalysesInfo.e_type.SubStructure:
                        if (!num.HasValue)
                        {
                            e = new Exception("Missing number in substructure.");
                            goto E;
                        }
                        ai.filePath = AnalysesInfo.GetSubStructureInfoFileName(name, (int)num);
                        break;

                    // Both kinds read the same VERSION file; ReadFile tells them apart by typ.
                    case AnalysesInfo.e_type.Version:
                    case AnalysesInfo.e_type.Revision:
                        ai.filePath = AnalysesInfo.GetVersionInfoFileName(name);
                        break;
                }

                ai.filePath = Path.Combine(rootFolder, AnalysesInfo.GetInfoFolderName(vacInfoFolder), ai.filePath);
                if (File.Exists(ai.filePath))
                {
                    ok = ReadFile(ai, out e, rootFolder);
                }

                E: return ok;
            }

            private static bool ReadFile(AnInfo an, out Exception e, string rootFolder)
            {
                bool ok = false; e = null;
                // The flags come from sibling marker files and are set before opening, even when
                // the version check later fails.
                an.error = File.Exists(an.filePath + InfoFolder.ExtError);
                an.singularity_ParDNsFile = File.Exists(an.filePath + InfoFolder.ExtErrorSing);

                // FileShare.ReadWrite lets the file be read while another handle has it open for
                // writing.
                using var fs = new FileStream(an.filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                using var sr = new StreamReader(fs, Encoding.Unicode);

                string row1 = sr.ReadLine();
                string row2;
                // int.TryParse writes straight into the field, so version is 0 when the first line
                // is missing or not a number.
                if (int.TryParse(row1, out an.version))
                {
                    if (an.version == 1)
                    {
                        switch (an.typ)
                        {
                            case AnalysesInfo.e_type.Analysis:
                                // Analysis layout: folder line, femBaseType as an integer, then
                                // tag. A non-numeric second line throws from int.Parse, and a
                                // missing tag line leaves tag null.
                                an.folder = sr.ReadLine();
                                row2 = sr.ReadLine();
                                an.femBaseType = int.Parse(row2);
                                an.tag = sr.ReadLine();
                                break;

                            case AnalysesInfo.e_type.Section:
                                an.folder = sr.ReadLine();
                                // The section's third line holds its number, which
                                // ChangeSectionNumber rewrites; it is read here only to skip it,
                                // and num stays as taken from the extension.
                                row2 = sr.ReadLine();
                                // An optional fourth line is kept as tag only when it carries one
                                // of the two markers; otherwise tag stays empty.
                                if (sr.Peek() > -1)
                                {
                                    row2 = sr.ReadLine();
                                    if (row2.Contains(AnalysesInfo.SectionInterpolated) || row2.Contains(AnalysesInfo.SectionModified))
                                    {
                                        an.tag = row2.Trim();
                                    }
                                }

                                // This check runs after the lines are read and before the SeRe
                                // scan, and it throws rather than returning false.
                                // TryLoadAnInfo(filePath) and TryGetAnInfo with their default
                                // empty rootPath therefore throw for every version-1 section.
                                if (string.IsNullOrWhiteSpace(rootFolder))
                                {
                                    throw new Exception("Wrong rootFolder in SolverMc.AnalysesInfo.Info.ReadFile!");
                                }

                                // The folder line is trimmed of its leading separator here because
                                // the final trim below has not run yet; without it, Path.Combine
                                // would drop rootFolder.
                                string SeReFolder = Path.Combine(rootFolder, an.folder.TrimStart(Path.DirectorySeparatorChar), "SeRe");
                                if (Directory.Exists(SeReFolder))
                                {
                                    // Matches name.* in the SeRe folder. Files whose extension
                                    // ends in _ERR are refused by TryLoadAnInfo_SeRe, and load
                                    // failures are skipped.
                                    var files = Directory.GetFiles(SeReFolder, an.name + ".*", SearchOption.TopDirectoryOnly);
                                    if (files != null)
                                    {
                                        foreach (string file in files)
                                        {
                                            if (TryLoadAnInfo_SeRe(rootFolder, file, out var info, out _))
                                            {
                                                // A SeRe file is listed only if it has no _ERR
                                                // sibling and its tag survived the marker check, so
                                                // every entry comes from a tag containing
                                                // INTERPOLATED or MODIFIED.
                                                if (!info.error)
                                                {
                                                    if (!string.IsNullOrWhiteSpace(info.tag))
                                                    {
                                                        var tagData = DecodeAnInfoSectionString(info.tag);

                                                        if (an.references == null)
                                                        {
                                                            an.references = new();
                                                        }
                                                        var fInfo = new FileInfo(file);
                                                        // Entries are appended in Directory.GetFiles order,
                                                        // which the platform does not guarantee to be
                                                        // sorted.
                                                        an.references.Add((tagData, info.folder, fInfo.Extension.TrimStart('.')));
                                                    }
                                                }
                                                else
                                                { 
                                                    _ = info.error;
                                                }
                                            }
                                        }
                                    }
                                }

                                break;

                            case AnalysesInfo.e_type.Mesh:
                                // These types have only a folder line; any further lines are
                                // ignored.
                                an.folder = sr.ReadLine();
                                break;

                            case AnalysesInfo.e_type.Discontinuity:
                                an.folder = sr.ReadLine();
                                break;

                            case AnalysesInfo.e_type.TransMatrices:
                                an.folder = sr.ReadLine();
                                break;

                            case AnalysesInfo.e_type.NodalConstraints:
                                an.folder = sr.ReadLine();
                                break;

                            case AnalysesInfo.e_type.CurveFitting:
                                an.folder = sr.ReadLine();
                                break;

                            case AnalysesInfo.e_type.GeotechnicSurfaces:
                                an.folder = sr.ReadLine();
                                break;

                            // Folder line plus an optional tag line.
                            case AnalysesInfo.e_type.SubStructure:
                                an.folder = sr.ReadLine();
                                if (sr.Peek() > -1)
                                {
                                    an.tag = sr.ReadLine();
                                }
                                break;

                            // The second line must be an integer and replaces num. On failure
                            // control jumps to the end, skipping the folder trim, and the method
                            // returns false with e null. The third line becomes tag.
                            case AnalysesInfo.e_type.Version:
                                row2 = sr.ReadLine();
                                if (int.TryParse(row2, out int i_v))
                                {
                                    an.num = i_v;
                                }
                                else
                                {
                                    goto E;
                                }
                                an.tag = sr.ReadLine();
                                break;

                            case AnalysesInfo.e_type.Revision:
                                row2 = sr.ReadLine();
                                if (!int.TryParse(row2, out int i_r))
                                {
                                    goto E;
                                }
                                row2 = sr.ReadLine();
                                Version v = new Version(row2);
                                an.num = v.Revision;
                                an.tag = row2;
                                break;
                        }

                        // Runs for every accepted type; for Version and Revision, folder keeps its
                        // initial empty value.
                        an.folder = an.folder.TrimStart(Path.DirectorySeparatorChar);
                        ok = true;
                    }
                    else
                    {
                        e = new Exception("Unknown version of file \"" + an.filePath + "\".");
                    }
                }
                else
                {
                    e = new Exception("Unable to read version of file \"" + an.filePath + "\".");
                }

                E:
                return ok;
            }

            /// <summary>
            /// Replaces every _old_ occurrence with _new_, e.g. MODIFIED_4_2 with 4 to 7 gives
            /// MODIFIED_7_2. A number not bounded by underscores on both sides, such as one at the
            /// very end, is left unchanged. Any other underscore-bounded field equal to the old
            /// number is changed too.
            /// </summary>
            public static string AnInfoSectionStringChangeNumber(string str, int numOld, int numNew)
            {
                var strNe = str.Replace($"_{numOld}_", $"_{numNew}_");

                return strNe;
            }

            /// <summary>
            /// Extension-based load that also prefixes rootPath to folder. With the default empty
            /// rootPath, folder stays relative, and a section file throws because ReadFile needs a
            /// root.
            /// </summary>
            public static bool TryGetAnInfo(string filePath, out AnInfo? anInfo, string rootPath = "")
            {
                bool ok = false;
                anInfo = null;
                if (File.Exists(filePath))
                {
                    ok = TryLoadAnInfo(filePath, out anInfo, out _, rootPath);
                    if (ok)
                    {
                        anInfo.folder = Path.Combine(rootPath, anInfo.folder);
                    }
                }
                return ok;
            }

            /// <summary>
            /// Creates the empty path + _ERR_SING marker when a numbered analysis of a listed type
            /// already has its _ERR marker and a PARDNS file exists in its result folder. Example:
            /// name Model, num 5, format 000 and STAT_NONLIN look for Model.PARDNS005, while
            /// STAT_LIN looks for Model.PARDNS. folder is used as is, so it resolves against the
            /// working directory unless a loader prefixed the root. An existing marker is left
            /// untouched.
            /// </summary>
            public void WriteSingCheckFile(string nDigitsFormat)
            {
                string filePath = this.filePath + InfoFolder.ExtError;

                if (this.num.HasValue &&
                    this.typ == e_type.Analysis &&
                    femBaseTypeR.Contains(this.femBaseType) &&
                    File.Exists(filePath))
                {
                    filePath = Path.Combine(this.folder, this.name + ".PARDNS" + (this.femBaseType == (int)e_femBaseType.STAT_LIN ? "" : this.num.Value.ToString(nDigitsFormat)));
                    
                    if (File.Exists(filePath))
                    {
                        filePath = this.filePath + InfoFolder.ExtErrorSing;
                        if(!File.Exists(filePath))
                            File.Create(filePath).Dispose();
                    }
                }
            }

            /// <summary>
            /// Removes the info file and its _ERR, _LOG and _ERR_SING siblings, each only if
            /// present; the result files in folder are not touched.
            /// </summary>
            public void DeleteAnInfoFile()
            {
                if (File.Exists(this.filePath))
                {
                    File.Delete(this.filePath);
                }

                string filePath = this.filePath + InfoFolder.ExtError;
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                filePath = this.filePath + InfoFolder.ExtLog;
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                filePath = this.filePath + InfoFolder.ExtErrorSing;
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }

            /// <remarks>
            /// Helper method to be used with only modified Section. 
            /// It enables changing of analysis numbers for which multiple files of corresponding calculations are available.
            /// </remarks>
            public void ChangeSectionNumber(int newNumber)
            {
                // Only sections are renamed and rewritten; other types return unchanged. Example:
                // Info/Model.SE3 with newNumber 7 becomes Info/Model.SE7. Each target is checked
                // just before its own move, so a conflict on _ERR or _LOG throws after the earlier
                // files were already moved. num must be set, because the tag rewrite uses it.
                if (this.typ == e_type.Section)
                {
                    // GetFileNameWithoutExtension strips only the last extension, recovering the
                    // base name, e.g. Model from Model.SE3.
                    string newFilePath = Path.Combine(Path.GetDirectoryName(filePath), AnalysesInfo.GetSectionInfoFileName(Path.GetFileNameWithoutExtension(filePath), newNumber));

                    if (File.Exists(newFilePath))
                    {
                        throw new Exception("File " + newFilePath + " already exists!");
                    }

                    if (File.Exists(filePath))
                    {
                        File.Move(filePath, newFilePath);
                    }

                    string filePathA = this.filePath + AnalysesInfo.InfoFolder.ExtError;
                    string newFilePathA = newFilePath + AnalysesInfo.InfoFolder.ExtError;

                    if (File.Exists(newFilePathA))
                    {
                        throw new Exception("File " + newFilePathA + " already exists!");
                    }

                    if (File.Exists(filePathA))
                    {
                        File.Move(filePathA, newFilePathA);
                    }

                    filePathA = this.filePath + AnalysesInfo.InfoFolder.ExtLog;
                    newFilePathA = newFilePath + AnalysesInfo.InfoFolder.ExtLog;

                    if (File.Exists(newFilePathA))
                    {
                        throw new Exception("File " + newFilePathA + " already exists!");
                    }

                    if (File.Exists(filePathA))
                    {
                        File.Move(filePathA, newFilePathA);
                    }

                    using (FileStream fs = new FileStream(newFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        List<string> strs = new();

                        using (StreamReader sr = new StreamReader(fs, Encoding.Unicode))
                        {
                            using (StreamWriter sw = new StreamWriter(fs, Encoding.Unicode))
                            {
                                string row1 = sr.ReadLine();
                                if (int.TryParse(row1, out int version))
                                {
                                    strs.Add(row1);

                                    if (version == 1)
                                    {
                                        string row2 = sr.ReadLine();
                                        strs.Add(row2);
                                        row2 = sr.ReadLine();
                                        strs.Add($"{newNumber}");
                                        if (sr.Peek() > -1)
                                        {
                                            row2 = sr.ReadLine();
                                            strs.Add(AnalysesInfo.AnInfo.AnInfoSectionStringChangeNumber(row2, this.num.Value, newNumber));
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("Unknown version of file \"" + newFilePath + "\".");
                                    }
                                }
                                else
                                {
                                    throw new Exception("Unable to read version of file \"" + newFilePath + "\".");
                                }

                                // Writing restarts at the beginning of the same stream that the
                                // reader consumed.
                                fs.Position = 0;
                                foreach (string str in strs)
                                {
                                    sw.WriteLine(str);
                                }
                                fs.SetLength(fs.Position);
                            }
                        }
                    }

                    // In-memory state is updated only after the file work succeeded; an exception
                    // above leaves filePath and num at their old values.
                    this.filePath = newFilePath;
                    this.num = newNumber;
                }
            }

            /// <summary>
            /// Compares the value from GetOrder with 3. Files written by WriteRNFile hold 3 at that
            /// position (field 15, Ix.Rad), so they report true.
            /// </summary>
            public bool IsThirdOrder(string nDigitsFormat)
            {
                return this.GetOrder(nDigitsFormat) == 3;
            }

            /// <summary>
            /// Opens the binary result file in folder named by GetNexxResultExt and tests the int
            /// at byte 48 (1-based field 13, Ix.Ngeom) for 1; WriteRNFile sets that field to 1.
            /// Other types, a missing file or a short read give false. GetNexxResultExt runs
            /// outside the try, so a null num throws.
            /// </summary>
            public bool IsGeomNonlinear(string nDigitsFormat)
            {
                bool isIt = false;

                if (this.typ == e_type.Analysis &&
                    femBaseTypeR.Contains(this.femBaseType))
                {
                    string filePath = Path.Combine(this.folder, this.name + "." + this.GetNexxResultExt(nDigitsFormat));
                    try
                    {
                        using (Stream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            using (BinaryReader reader = new BinaryReader(fs))
                            {
                                fs.Seek(48, SeekOrigin.Begin); // POPGEOM
                                isIt = reader.ReadInt32() == 1;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                return isIt;
            }

            /// <summary>
            /// Same pattern at byte 52, field 14 (Ix.Nphys). WriteRNFile leaves that field 0, so
            /// its files report false.
            /// </summary>
            public bool IsPhysicalNonlinear(string nDigitsFormat)
            {
                bool isIt = false;

                if (this.typ == e_type.Analysis &&
                    femBaseTypeR.Contains(this.femBaseType))
                {
                    string filePath = Path.Combine(this.folder, this.name + "." + this.GetNexxResultExt(nDigitsFormat));
                    try
                    {
                        using (Stream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            using (BinaryReader reader = new BinaryReader(fs))
                            {
                                fs.Seek(52, SeekOrigin.Begin); // POPMAT
                                isIt = reader.ReadInt32() == 1;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                return isIt;
            }

            /// <summary>
            /// GetOrder defaults to 1, so non-analysis infos, unlisted types and unreadable files
            /// all count as linear.
            /// </summary>
            public bool IsLinear(string nDigitsFormat)
            {
                int order = this.GetOrder(nDigitsFormat);
                return order == 1;
            }

            /// <summary>
            /// Byte 56 is field 15 in the 1-based numbering of ResultsWriter.Ix. The value is
            /// returned as stored, with no range check.
            /// </summary>
            private int GetOrder(string nDigitsFormat)
            {
                int order = 1; // Linear.

                if (this.typ == e_type.Analysis &&
                    femBaseTypeR.Contains(this.femBaseType))
                {
                    string filePath = Path.Combine(this.folder, this.name + "." + this.GetNexxResultExt(nDigitsFormat));
                    try
                    {
                        using (Stream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            using (BinaryReader reader = new BinaryReader(fs))
                            {
                                fs.Seek(56, SeekOrigin.Begin); // NMOMENT
                                order = reader.ReadInt32();
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                return order;
            }

            /// <summary>
            /// Returns the fincr value only when header field 36 decodes to STAB_NONLIN (stored 4),
            /// otherwise 0; the result file is opened once for each of the two reads.
            /// </summary>
            public double TryReadScaleForNonlinStab(string nDigitsFormat)
            {
                double r = 0d;

                e_nexxCalc calcType = this.GetNexxCalcType(nDigitsFormat);

                if (calcType == e_nexxCalc.STAB_NONLIN)
                {
                    r = this.GetFincrTot(nDigitsFormat);
                }

                return r;
            }

            /// <summary>
            /// Byte 140 is field 36 (Ix.Calc). WriteRNFile stores 2 there, which ConvertToNexxCalc
            /// maps to STAT_NONLIN; unreadable files give none.
            /// </summary>
            public e_nexxCalc GetNexxCalcType(string nDigitsFormat)
            {
                e_nexxCalc t = e_nexxCalc.none;

                if (this.typ == e_type.Analysis &&
                    femBaseTypeR.Contains(this.femBaseType))
                {
                    string filePath = Path.Combine(this.folder, this.name + "." + this.GetNexxResultExt(nDigitsFormat));
                    try
                    {
                        using (Stream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            using (BinaryReader reader = new BinaryReader(fs))
                            {
                                fs.Seek(140, SeekOrigin.Begin); // NVARIA
                                t = ConvertToNexxCalc(reader.ReadInt32());
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }

                return t;
            }

            /// <summary>
            /// Reads four header fields at 4 * (k - 1): field 160 is a base offset, field 48 a
            /// 1-based record index, field 50 the record length in bytes and field 68 a count. It
            /// then reads that many floats from base + (index - 1) * length, widened to double.
            /// Example: base 4000, index 3, length 200 and count 2 read two floats starting at byte
            /// 4400.
            /// </summary>
            public List<double>? GetRTFinalIncrRHSCoefs(string nDigitsFormat)
            {
                List<double>? coeffs = null;

                if (this.typ == e_type.Analysis &&
                    femBaseTypeR.Contains(this.femBaseType))
                {
                    string filePath = Path.Combine(this.folder, this.name + "." + this.GetNexxResultExt(nDigitsFormat));
                    try
                    {
                        using (Stream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            using (BinaryReader reader = new BinaryReader(fs))
                            {
                                fs.Seek(4 * (160 - 1), SeekOrigin.Begin);
                                int IOFINB = reader.ReadInt32();
                                fs.Seek(4 * (48 - 1), SeekOrigin.Begin);
                                int ISUMYP = reader.ReadInt32(); // ZS1 pointer
                                fs.Seek(4 * (50 - 1), SeekOrigin.Begin);
                                int IDIMZS = reader.ReadInt32(); // ZS1 dim
                                fs.Seek(4 * (68 - 1), SeekOrigin.Begin);
                                int Number = reader.ReadInt32(); // number of coefficients

                                coeffs = new List<double>(Number);
                                fs.Seek(IOFINB + (ISUMYP - 1) * IDIMZS, SeekOrigin.Begin);
                                for (int i = 0; i < Number; i++)
                                {
                                    float coef = reader.ReadSingle();
                                    coeffs.Add(coef);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception, such as a negative count rejected by the List constructor
                        // or a read past the end, discards partial results and returns null.
                        coeffs = null;
                    }
                }

                return coeffs;
            }

            /// <summary>
            /// Locates the fincr float inside the current SUMY record. Fields 47 and 48 give the
            /// table offset and the 1-based record index, field 50 the record length, and field 57
            /// a count used in the inner offset (3 * idimfl + 4) * 4. For a file from WriteRNFile,
            /// idimfl is 3 and the index 1, so the float sits 52 bytes in, at names2[13], which
            /// holds 1.
            /// </summary>
            public double GetFincrTot(string nDigitsFormat)
            {
                double fincr = 0d;

                if (this.typ == e_type.Analysis &&
                    femBaseTypeR.Contains(this.femBaseType))
                {
                    string filePath = Path.Combine(this.folder, this.name + "." + this.GetNexxResultExt(nDigitsFormat));
                    try
                    {
                        using (Stream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            using (BinaryReader reader = new BinaryReader(fs))
                            {
                                fs.Seek(4 * (47 - 1), SeekOrigin.Begin); // SUMY
                                int itab = reader.ReadInt32(); // rmUY pointer
                                int izac = reader.ReadInt32(); // rmUY Izac
                                fs.Seek(4 * (50 - 1), SeekOrigin.Begin); // ZS1
                                int idimz = reader.ReadInt32(); // ZS1 dim
                                fs.Seek(4 * (57 - 1), SeekOrigin.Begin);
                                int idimfl = reader.ReadInt32(); // format float point

                                fs.Seek(itab + (izac - 1) * idimz + (3 * idimfl + 4) * 4, SeekOrigin.Begin); // fincr
                                fincr = reader.ReadSingle();
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                return fincr;
            }

            /// <summary>
            /// Writes coef at the same position GetFincrTot reads. ok becomes true if at least one
            /// file was patched. Failures such as a missing file are ignored, and the loop simply
            /// moves on.
            /// </summary>
            public bool SetFincrTot(float coef, string nDigitsFormat)
            {
                bool ok = false;

                if (this.typ == e_type.Analysis &&
                    femBaseTypeR.Contains(this.femBaseType))
                {
                    // Random access for RNC before RN.

                    string ext = GetNexxResultExt(nDigitsFormat);
                    while (true)
                    {
                        string filePath = Path.Combine(this.folder, this.name + "." + ext);
                        try
                        {
                            using (Stream fs = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                            {
                                using (BinaryReader reader = new BinaryReader(fs))
                                {
                                    using (BinaryWriter writer = new BinaryWriter(fs))
                                    {
                                        fs.Seek(4 * (47 - 1), SeekOrigin.Begin); // SUMY
                                        int itab = reader.ReadInt32();
                                        int izac = reader.ReadInt32();
                                        fs.Seek(4 * (50 - 1), SeekOrigin.Begin); // ZS1
                                        int idimz = reader.ReadInt32();
                                        fs.Seek(4 * (57 - 1), SeekOrigin.Begin);
                                        int idimfl = reader.ReadInt32();

                                        fs.Seek(itab + (izac - 1) * idimz + (3 * idimfl + 4) * 4, SeekOrigin.Begin); // fincr
                                        writer.Write(coef);
                                        reader.ReadSingle();
                                        ok = true;
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }

                        // Only an RNC extension loops again: replacing RNC with RN turns e.g.
                        // RNC005 into RN005, and that file's own attempt then ends the loop.
                        if (!ext.StartsWith("RNC"))
                        {
                            break;
                        }

                        ext = ext.Replace("RNC", "RN");
                    }
                }

                return ok;
            }

            /// <summary>
            /// Builds a binary result file in memory: 256 header ints, then the macro table ints,
            /// then the data blocks in the order they were added. It keeps no offsets itself, so
            /// the offsets a caller stores in header fields must match the sizes and order of the
            /// blocks it adds. Ints are written little-endian by BinaryWriter, and float blocks are
            /// copied in the machine's byte order.
            /// </summary>
            public class ResultsWriter
            {
                /// <summary>
                /// HeaderBytes (1024) is where the macro table starts; each macro row is MakroDim
                /// ints, i.e. 128 bytes.
                /// </summary>
                public const int HeaderInts = 256;
                public const int HeaderBytes = 4 * HeaderInts;
                public const int SolverVer = 601;
                public const int MakroDim = 32;
                /// <summary>
                /// Matches the 8 * 32 bytes that WriteRNFile reserves and writes for the SUMY
                /// record.
                /// </summary>
                public const int SumyRecBytes = 256;
                public const int AuthorSolverManager = 10;

                // 1-based field indices (1..256)
                public static class Ix
                {
                    /// <summary>
                    /// Field k lives at byte 4 * (k - 1), the same addressing the AnInfo readers
                    /// use, e.g. Calc (36) at byte 140.
                    /// </summary>
                    public const int Verzia = 1;
                    public const int Model = 2;
                    public const int Ndim = 3;
                    public const int Jf = 4;
                    public const int Nn = 5;
                    public const int Nbeam = 6;
                    public const int Nelem = 7;
                    public const int Nbrik = 8;
                    public const int Ngeom = 13;
                    public const int Nphys = 14;
                    public const int Rad = 15;
                    public const int Calc = 36;
                    public const int SumyTab = 47;
                    public const int ZsPoc = 48;
                    public const int ZsZac = 49;
                    public const int Dim1Zs = 50;
                    public const int Nincr = 51;
                    public const int Format = 55;
                    public const int Dimix = 56;
                    public const int Psil = 57;
                    public const int Ir = 68;
                    public const int Makro = 109;
                    public const int Nnc = 112;
                    public const int MakTab = 114;
                    public const int MakPoc = 115;
                    public const int DefTab = 116;
                    public const int ReaTab = 117;
                    public const int ReaPoc = 118;
                    public const int DefsumTab = 119;
                    public const int Stress1dTab = 151;
                    public const int Eps1dTab = 157;
                    public const int Stress2dTab = 161;
                    public const int Eps2dTab = 164;
                    public const int Stress3dTab = 171;
                    public const int Eps3dTab = 172;
                    public const int VelTab = 173;
                    public const int AccTab = 174;
                    public const int Author = 186;
                    public const int Dminmax = 200;
                    public const int Fyz = 231;
                    public const int Jfm = 251;
                    public const int Date = 256;
                }

                /// <summary>
                /// Table offset fields preset to -1. WriteRNFile replaces all of them except
                /// DefsumTab, VelTab and AccTab, so GetMaxTranslationDeformation, which needs field
                /// 119 above 0, returns null for its files.
                /// </summary>
                private static readonly int[] absent_block_slots = new int[]
                {
                    Ix.DefTab, Ix.DefsumTab, Ix.ReaTab, Ix.Stress1dTab, Ix.Eps1dTab, Ix.Stress2dTab,
                    Ix.Eps2dTab, Ix.Stress3dTab, Ix.Eps3dTab, Ix.VelTab, Ix.AccTab, Ix.SumyTab
                };

                /// <summary>
                /// Zero-filled apart from the constructor defaults; the 1-based indexes exist only
                /// in Set and Get.
                /// </summary>
                private readonly int[] _header = new int[HeaderInts];
                private readonly List<byte[]> _blocks = new();
                /// <summary>
                /// Empty by default, so Write then places the first block right after the header.
                /// </summary>
                private int[] _macro_table = new int[0];

                /// <summary>
                /// Presets the absent table slots to -1 and writes fixed defaults. ZsPoc is 1, and
                /// the readers use field 48 as the 1-based current record index.
                /// </summary>
                public ResultsWriter()
                {
                    foreach (int c in absent_block_slots)
                    {
                        Set(c, -1);
                    }

                    Set(Ix.Verzia, SolverVer);
                    Set(Ix.Ndim, 3);
                    Set(Ix.Dimix, HeaderInts);
                    Set(Ix.Psil, 3);
                    Set(Ix.Makro, MakroDim);
                    Set(Ix.ZsPoc, 1);
                    Set(Ix.Format, 0);
                    Set(Ix.Author, AuthorSolverManager);
                    Set(Ix.Fyz, 1);
                }

                /// <summary>
                /// Index 0 or anything above 256 throws IndexOutOfRangeException.
                /// </summary>
                public void Set(int ix_1based, int value)
                {
                    _header[ix_1based - 1] = value;
                }

                public int Get(int ix_1based)
                {
                    return _header[ix_1based - 1];
                }

                /// <summary>
                /// The array is stored by reference, not copied; null becomes an empty table.
                /// </summary>
                public void SetMacroTable(int[] macro_table)
                {
                    _macro_table = macro_table ?? new int[0];
                }

                /// <summary>
                /// Copies the floats' raw bytes, so a block of n floats takes 4 * n bytes in the
                /// file.
                /// </summary>
                public void AddBlock(float[] data)
                {
                    byte[] bytes = new byte[data.Length * sizeof(float)];
                    System.Buffer.BlockCopy(data, 0, bytes, 0, bytes.Length);
                    _blocks.Add(bytes);
                }

                public void AddRawBlock(byte[] data)
                {
                    _blocks.Add(data ?? new byte[0]);
                }

                /// <summary>
                /// FileMode.Create overwrites an existing file; nothing is padded or aligned
                /// between header, table and blocks.
                /// </summary>
                public void Write(string file_path)
                {
                    using (var stream = new FileStream(file_path, FileMode.Create))
                    using (var writer = new BinaryWriter(stream))
                    {
                        for (int i = 0; i < HeaderInts; i++)
                        {
                            writer.Write(_header[i]);
                        }

                        for (int i = 0; i < _macro_table.Length; i++)
                        {
                            writer.Write(_macro_table[i]);
                        }

                        foreach (byte[] b in _blocks)
                        {
                            writer.Write(b);
                        }
                    }
                }
            }

            public enum e_sing
            {
                No = 0,
                ParDNs = 1,
                FullResults = 2
            }

            /// <summary>
            /// Single-number wrapper over the list overload; ai is the first loaded item, or null
            /// when loading failed.
            /// </summary>
            public static bool TryLoadAnInfo(string rootFolder, e_type typ, string name, int? num, out AnInfo? ai, bool vacInfoFolder = false)
            {
                bool ok = TryLoadAnInfo(rootFolder, typ, name, new List<int?>() { num }, out List<AnInfo>? ais, vacInfoFolder);
                ai = ok && ais != null ? ais[0] : null;
                return ok;
            }

            /// <summary>
            /// Loads one info per number under rootFolder/Info or InfoVac and prefixes rootFolder
            /// to each folder. A null list loads one unnumbered item. Any failed item makes the
            /// call return false with ai null, because the thrown exception is caught here. Outside
            /// InfoVac, a missing result folder returns false at once, while ai still holds the
            /// items loaded before it.
            /// </summary>
            public static bool TryLoadAnInfo(string rootFolder, e_type typ, string name, List<int?>? num, out List<AnInfo>? ai, bool vacInfoFolder = false)
            {
                ai = new();
                bool ok = false;
                if (!Directory.Exists(Path.Combine(rootFolder, AnalysesInfo.GetInfoFolderName(vacInfoFolder))))
                {
                    return ok;
                }

                if (num == null)
                {
                    num = new List<int?>() { null };
                }

                try
                {
                    for (int i = 0; i < num.Count; i++)
                    {
                        int? n = num[i];
                        if (AnInfo.TryLoadAnInfo(rootFolder, name, typ, n, out AnalysesInfo.AnInfo a, out Exception e, vacInfoFolder))
                        {
                            a.folder = Path.Combine(rootFolder, a.folder);
                            // The InfoVac variant skips the folder existence check.
                            if (!vacInfoFolder && !Directory.Exists(a.folder))
                            {
                                return ok;
                            }

                            ai.Add(a);
                        }
                        else
                        {
                            // Throwing turns any single failure into the catch below, which
                            // discards the items already loaded.
                            throw new Exception("Error in task looking.");
                        }
                    }

                    ok = true;
                }
                catch (Exception)
                {
                    ai = null;
                }

                return ok;
            }

            /// <summary>
            /// Writes a minimal RN result file for one increment, with nodal deformations from def
            /// and zeroed stress, strain and reaction blocks. Header offsets are computed first, in
            /// the same order the blocks are added afterwards: nodal, element, beam, solid, node
            /// ids, SUMY record and extremes. Example used below: SHELL, 10 nodes, 4 elements, no
            /// beams or solids, no macro input.
            /// </summary>
            public static void WriteRNFile(
                double[,] def, int n_nodes, int n_beam, int n_elem, int n_brik,
                int model_type, int[] macro_typ, int[] macro_zac, int[] macro_kon,
                string n_digits_format, string dest_folder, string name, int analysis_id)
            {
                // jf is the number of values per node. An unknown model type throws before
                // anything is written.
                int jf = model_type switch
                {
                    (int)SolverM.VelkaData.model_type.MEMBRANE => 3,
                    (int)SolverM.VelkaData.model_type.SHELL => 6,
                    (int)SolverM.VelkaData.model_type.WARPING => 7,
                    _ => throw new Exception("Unknown model_type for RN jf (expected MEMBRANE/SHELL/WARPING).")
                };

                // Component counts for element results, beam stress and beam strain. WARPING uses
                // 8 for beam stress but 7 for beam strain, so the two beam blocks differ in size.
                int nfi_e = model_type switch
                {
                    (int)SolverM.VelkaData.model_type.MEMBRANE => 3,
                    (int)SolverM.VelkaData.model_type.SHELL => 8,
                    (int)SolverM.VelkaData.model_type.WARPING => 8,
                    _ => throw new Exception("Unknown model_type for RN result blocks (expected MEMBRANE/SHELL/WARPING).")
                };

                int nfi_b = model_type switch
                {
                    (int)SolverM.VelkaData.model_type.MEMBRANE => 3,
                    (int)SolverM.VelkaData.model_type.SHELL => 6,
                    (int)SolverM.VelkaData.model_type.WARPING => 8,
                    _ => throw new Exception("Unknown model_type for RN result blocks (expected MEMBRANE/SHELL/WARPING).")
                };

                int nfi_b7 = model_type switch
                {
                    (int)SolverM.VelkaData.model_type.MEMBRANE => 3,
                    (int)SolverM.VelkaData.model_type.SHELL => 6,
                    (int)SolverM.VelkaData.model_type.WARPING => 7,
                    _ => throw new Exception("Unknown model_type for RN result blocks (expected MEMBRANE/SHELL/WARPING).")
                };

                // Per-item block widths in floats: elements carry four sets (SHELL: 4 * 8 = 32),
                // beams two sets (SHELL: 2 * 6 = 12 for both stress and strain).
                int nspp_e = 4 * nfi_e;
                int nspp_b = 2 * nfi_b;
                int nspp_b7 = 2 * nfi_b7;

                ResultsWriter writer = new ResultsWriter();
                writer.Set(ResultsWriter.Ix.Model, model_type);
                writer.Set(ResultsWriter.Ix.Jf, jf);
                writer.Set(ResultsWriter.Ix.Jfm, jf);
                writer.Set(ResultsWriter.Ix.Nn, n_nodes);
                writer.Set(ResultsWriter.Ix.Nbeam, n_beam);
                writer.Set(ResultsWriter.Ix.Nelem, n_elem);
                writer.Set(ResultsWriter.Ix.Nbrik, n_brik);
                writer.Set(ResultsWriter.Ix.Ngeom, 1);
                writer.Set(ResultsWriter.Ix.Rad, 3);
                // Field 36 = 2 makes GetNexxCalcType report STAT_NONLIN; Nnc stores the analysis
                // id that also names the file.
                writer.Set(ResultsWriter.Ix.Calc, 2);
                writer.Set(ResultsWriter.Ix.Nnc, analysis_id);

                // One increment; field 68 is also the count that GetRTFinalIncrRHSCoefs reads.
                writer.Set(ResultsWriter.Ix.Nincr, 1);
                writer.Set(ResultsWriter.Ix.Ir, 1);

                // compact (typ,zac,kon) enumeration: elements first, then beam, then solid
                var enumeration = new List<(int typ, int zac, int kon)>();
                // macro_zac and macro_kon must be at least as long as macro_typ; a null macro_typ
                // means no input ranges.
                int enum_count = macro_typ != null ? macro_typ.Length : 0;
                for (int i = 0; i < enum_count; i++)
                {
                    enumeration.Add((macro_typ[i], macro_zac[i], macro_kon[i]));
                }

                // Each kind present in the counts but missing from the input gets one row covering
                // all its items, e.g. (1, 1, 4) for the 4 elements of the example.
                if (!enumeration.Any(m => m.typ == 1) && n_elem > 0)
                {
                    enumeration.Add((1, 1, n_elem));
                }
                if (!enumeration.Any(m => m.typ == 2) && n_beam > 0)
                {
                    enumeration.Add((2, 1, n_beam));
                }
                if (!enumeration.Any(m => m.typ == 3) && n_brik > 0)
                {
                    enumeration.Add((3, 1, n_brik));
                }

                // Rows with kon < zac or zac < 1 are dropped, and the rest are sorted by kind and
                // start so the rows of one kind are contiguous.
                enumeration = enumeration
                    .Where(m => m.kon >= m.zac && m.zac >= 1)
                    .OrderBy(m => m.typ)
                    .ThenBy(m => m.zac)
                    .ToList();

                // unit-record region (1024B header + optional MAKRO table)
                int unitOffset = ResultsWriter.HeaderBytes + enumeration.Count * ResultsWriter.MakroDim * 4;
                // In the example one macro row gives unitOffset 1024 + 1 * 32 * 4 = 1152. MakTab
                // points at the table right after the header, and ZsZac at the first record.
                writer.Set(ResultsWriter.Ix.MakTab, ResultsWriter.HeaderBytes);
                writer.Set(ResultsWriter.Ix.MakPoc, enumeration.Count);
                writer.Set(ResultsWriter.Ix.ZsZac, unitOffset);

                int rec1Offset = unitOffset;
                // checked throws OverflowException on a huge node count; the later size products
                // are unchecked. Example: 10 * 6 = 60 floats, so unitOffset moves from 1152 to
                // 1392.
                int nYzs = checked(n_nodes * jf);
                writer.Set(ResultsWriter.Ix.DefTab, rec1Offset);
                unitOffset += nYzs * sizeof(float);

                int macro_field_offset_1 = -1;
                int macro_field_offset_2 = -1;
                int b_stress = -1;
                int b_strain = -1;
                int s1_stress = -1;
                int s1_strain = -1;

                // Each kind's stress and strain tables are reserved only when it has items; the
                // others stay at -1. Example: the elements take 4 * 32 * 4 = 512 bytes twice, with
                // stress at 1392 and strain at 1904, ending at 2416.
                if (n_elem > 0)
                {
                    macro_field_offset_1 = unitOffset;
                    unitOffset += n_elem * nspp_e * sizeof(float);
                    macro_field_offset_2 = unitOffset;
                    unitOffset += n_elem * nspp_e * sizeof(float);
                }
                if (n_beam > 0)
                {
                    b_stress = unitOffset;
                    unitOffset += n_beam * nspp_b * sizeof(float);
                    b_strain = unitOffset;
                    unitOffset += n_beam * nspp_b7 * sizeof(float);
                }
                if (n_brik > 0)
                {
                    s1_stress = unitOffset;
                    // Solids use a fixed 6 * 8 = 48 floats per item for both tables.
                    unitOffset += n_brik * 6 * 8 * sizeof(float);
                    s1_strain = unitOffset;
                    unitOffset += n_brik * 6 * 8 * sizeof(float);
                }

                writer.Set(ResultsWriter.Ix.Stress2dTab, macro_field_offset_1);
                writer.Set(ResultsWriter.Ix.Eps2dTab, macro_field_offset_2);
                writer.Set(ResultsWriter.Ix.Stress1dTab, b_stress);
                writer.Set(ResultsWriter.Ix.Eps1dTab, b_strain);
                writer.Set(ResultsWriter.Ix.Stress3dTab, s1_stress);
                writer.Set(ResultsWriter.Ix.Eps3dTab, s1_strain);

                int olds_offset = unitOffset;
                // Reaction table: one int id plus jf floats per node, e.g. 10 * 7 * 4 = 280 bytes,
                // from 2416 to 2696.
                writer.Set(ResultsWriter.Ix.ReaTab, olds_offset);
                writer.Set(ResultsWriter.Ix.ReaPoc, n_nodes);
                unitOffset += n_nodes * (1 + jf) * sizeof(float);

                int names2_offset = unitOffset;
                // The 256-byte SUMY record follows, at 2696 in the example; GetFincrTot and
                // GetIterNum read inside it.
                writer.Set(ResultsWriter.Ix.SumyTab, names2_offset);
                unitOffset += 8 * 32;

                int extremes_offset = unitOffset;
                // Extremes take 24 bytes per column (two doubles and two ints), e.g. 6 * 24 = 144
                // bytes, from 2952 to 3096.
                writer.Set(ResultsWriter.Ix.Dminmax, extremes_offset);
                unitOffset += jf * 24;

                // Length of the whole record, from the nodal block to the end: 3096 - 1152 = 1944
                // in the example. Readers multiply it by (index - 1), which is 0 for index 1.
                writer.Set(ResultsWriter.Ix.Dim1Zs, unitOffset - rec1Offset);

                // MAKRO table: per row {index, zac, kon, typ, ..., stress record, ..., strain record, ...}
                int table_size = enumeration.Count;
                // Every slot starts at -1; slot 15 and slots 18 to 31 are never filled.
                int[] table = new int[table_size * ResultsWriter.MakroDim];
                for (int i = 0; i < (table_size * ResultsWriter.MakroDim); i++)
                {
                    table[i] = -1;
                }

                // Each row points at its first item inside the kind's stress and strain tables.
                // Example row (1, 1, 4) gives rec2 = 1392 and rec3 = 1904; a row starting at item
                // 3 would add 2 * 32 * 4 = 256 bytes to each.
                for (int i = 0; i < table_size; i++)
                {
                    (int typ, int zac, int kon) = enumeration[i];
                    int rec2 = -1;
                    int rec3 = -1;
                    // A kind whose count is zero keeps -1 pointers, even when the input listed
                    // rows for it.
                    if (typ == 1 && macro_field_offset_1 >= 0)
                    {
                        rec2 = macro_field_offset_1 + (zac - 1) * nspp_e * sizeof(float);
                        rec3 = macro_field_offset_2 + (zac - 1) * nspp_e * sizeof(float);
                    }
                    else if (typ == 2 && b_stress >= 0)
                    {
                        rec2 = b_stress + (zac - 1) * nspp_b * sizeof(float);
                        rec3 = b_strain + (zac - 1) * nspp_b7 * sizeof(float);
                    }
                    else if (typ == 3 && s1_stress >= 0)
                    {
                        rec2 = s1_stress + (zac - 1) * 48 * sizeof(float);
                        rec3 = s1_strain + (zac - 1) * 48 * sizeof(float);
                    }

                    int b = i * ResultsWriter.MakroDim;
                    // The row holds its 1-based number, then range and kind; rec2 and rec3 sit in
                    // slots 7 and 9.
                    table[b + 0] = i + 1;
                    table[b + 1] = zac;
                    table[b + 2] = kon;
                    table[b + 3] = typ;
                    table[b + 4] = 0;
                    table[b + 5] = 0;
                    table[b + 6] = 0;
                    table[b + 7] = rec2;
                    table[b + 8] = -1;
                    table[b + 9] = rec3;
                    table[b + 10] = -1;
                    table[b + 11] = 1;
                    table[b + 12] = 0;
                    table[b + 13] = 0;
                    table[b + 14] = 0;
                    table[b + 16] = 0;
                    table[b + 17] = 0;
                }

                writer.SetMacroTable(table);

                // def may be null, or have more or fewer rows or columns than n_nodes and jf; only
                // the overlap is copied, narrowed to float, and the rest is zero.
                int def_dim = def?.GetLength(0) ?? 0;
                int def_jf = def?.GetLength(1) ?? 0;

                float[] nodal = new float[nYzs];
                for (int i_nd = 0; i_nd < n_nodes; i_nd++)
                {
                    for (int k_jf = 0; k_jf < jf; k_jf++)
                    {
                        nodal[i_nd * jf + k_jf] = (i_nd < def_dim && k_jf < def_jf) ? (float)def[i_nd, k_jf] : 0f;
                    }
                }

                // From here on, blocks must be added in the same order as their offsets were
                // computed above.
                writer.AddBlock(nodal);

                // stress and strain blocks per element kind
                if (n_elem > 0)
                {
                    writer.AddBlock(new float[n_elem * nspp_e]);
                    writer.AddBlock(new float[n_elem * nspp_e]);
                }

                if (n_beam > 0)
                {
                    writer.AddBlock(new float[n_beam * nspp_b]);
                    writer.AddBlock(new float[n_beam * nspp_b7]);
                }

                if (n_brik > 0)
                {
                    writer.AddBlock(new float[n_brik * 48]);
                    writer.AddBlock(new float[n_brik * 48]);
                }

                // node-id block: node id followed by jf zeros
                using (MemoryStream ms = new MemoryStream(n_nodes * (1 + jf) * 4))
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    // Node ids are 1-based ints, each followed by jf zero floats, matching the
                    // size reserved for ReaTab.
                    for (int i_nd = 1; i_nd <= n_nodes; i_nd++)
                    {
                        bw.Write(i_nd);
                        for (int k_jf = 0; k_jf < jf; k_jf++)
                        {
                            bw.Write(0f);
                        }
                    }

                    writer.AddRawBlock(ms.ToArray());
                }

                // SUMY record: fixed 256 bytes
                using (MemoryStream ms = new MemoryStream(8 * 32))
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    // SUMY record: 32 floats followed by 32 ints. names2[13] lands at byte 52,
                    // which GetFincrTot reads as fincr (1) for this layout. jo_info[4] lands at
                    // byte 144, which GetIterNum reads as the iteration count (1).
                    float[] names2 = new float[8 * 4];
                    names2[13] = 1f;
                    for (int i = 0; i < names2.Length; i++)
                    {
                        bw.Write(names2[i]);
                    }

                    int[] jo_info = new int[8 * 4];
                    jo_info[3] = 1;
                    jo_info[4] = 1;
                    for (int i = 0; i < jo_info.Length; i++)
                    {
                        bw.Write(jo_info[i]);
                    }

                    writer.AddRawBlock(ms.ToArray());
                }

                // extremes per result column: {min, 1-based index of min node, max, index of max node}
                using (MemoryStream ms = new MemoryStream(jf * 24))
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    for (int k_jf = 0; k_jf < jf; k_jf++)
                    {
                        // Columns without data keep min = max = 0 and index 1. Otherwise every row
                        // of def is scanned, not only the first n_nodes, and ties keep the first
                        // node. Example column {2, -1, 5}: min -1 at node 2, max 5 at node 3.
                        double dmin = 0d;
                        double dmax = 0d;
                        int imin = 1;
                        int imax = 1;
                        if (k_jf < def_jf && def_dim > 0)
                        {
                            dmin = double.MaxValue;
                            dmax = double.MinValue;
                            for (int i_nd = 0; i_nd < def_dim; i_nd++)
                            {
                                double v = def[i_nd, k_jf];
                                if (v < dmin) { dmin = v; imin = i_nd + 1; }
                                if (v > dmax) { dmax = v; imax = i_nd + 1; }
                            }
                        }

                        bw.Write(dmin);
                        bw.Write(imin);
                        bw.Write(dmax);
                        bw.Write(imax);
                    }

                    writer.AddRawBlock(ms.ToArray());
                }

                // The file name uses the analysis id formatted with n_digits_format, e.g. id 5 and
                // format 000 give name.RN005 in dest_folder.
                string file_path = Path.Combine(dest_folder, name + ".RN" + analysis_id.ToString(n_digits_format));
                writer.Write(file_path);
            }

            /// <summary>
            /// Returns the int right after field 47, i.e. field 48, which the other readers use as
            /// the 1-based record index. It is 1 for files from WriteRNFile and 0 when the file is
            /// unreadable.
            /// </summary>
            public int GetIncrNum(string nDigitsFormat)
            {
                int ir = 0;

                if (this.typ == e_type.Analysis &&
                    femBaseTypeR.Contains(this.femBaseType))
                {
                    string filePath = Path.Combine(this.folder, this.name + "." + this.GetNexxResultExt(nDigitsFormat));
                    try
                    {
                        using (Stream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            using (BinaryReader reader = new BinaryReader(fs))
                            {
                                fs.Seek(4 * (47 - 1), SeekOrigin.Begin); // SUMY
                                reader.ReadInt32(); // rmUY pointer
                                ir = reader.ReadInt32(); // rmUY Izac
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }

                return ir;
            }

            /// <summary>
            /// Reads the int 144 bytes into the current SUMY record; WriteRNFile puts 1 there
            /// through jo_info[4].
            /// </summary>
            public int GetIterNum(string nDigitsFormat)
            {
                int ir = 0;

                if (this.typ == e_type.Analysis &&
                    femBaseTypeR.Contains(this.femBaseType))
                {
                    string filePath = Path.Combine(this.folder, this.name + "." + this.GetNexxResultExt(nDigitsFormat));
                    try
                    {
                        using (Stream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            using (BinaryReader reader = new BinaryReader(fs))
                            {
                                fs.Seek(4 * (47 - 1), SeekOrigin.Begin); // SUMY
                                int itab = reader.ReadInt32(); // rmUY pointer
                                int izac = reader.ReadInt32(); // rmUY Izac
                                fs.Seek(4 * (50 - 1), SeekOrigin.Begin); // ZS1
                                int idimz = reader.ReadInt32(); // ZS1 dim

                                fs.Seek(itab + (izac - 1) * idimz + 36 * 4, SeekOrigin.Begin); // iter
                                ir = reader.ReadInt32();
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }

                return ir;
            }

            /// <summary>
            /// Fields 166 and 167 give a table offset and a count. Only when the offset is above 0
            /// and the count is at least 2 is the double 8 bytes into the table returned.
            /// WriteRNFile leaves both fields 0, so its files give null.
            /// </summary>
            public double? GetExternalWork(string nDigitsFormat)
            {
                double? work = null;

                if (this.typ == e_type.Analysis &&
                    femBaseTypeR.Contains(this.femBaseType))
                {
                    string filePath = Path.Combine(this.folder, this.name + "." + this.GetNexxResultExt(nDigitsFormat));
                    try
                    {
                        using (Stream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            using (BinaryReader reader = new BinaryReader(fs))
                            {
                                fs.Seek(4 * (166 - 1), SeekOrigin.Begin); // kSILYVON
                                int itab = reader.ReadInt32(); // kSILYVON pointer
                                int izac = reader.ReadInt32(); // kSILYVON Izac

                                if (itab > 0 && izac >= 2)
                                {
                                    fs.Seek(itab + 8, SeekOrigin.Begin); // n = 1, kSILYVON
                                    work = reader.ReadDouble();
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                return work;
            }

            /// <summary>
            /// Largest Euclidean length of the first min(3, jf) values per node, over the node
            /// count in field 5. Values are read from the table at field 119 in the current record,
            /// and bit 0 of field 55 selects 8-byte doubles over 4-byte floats. Example node (3, 4,
            /// 0) has length 5. Returns null when any of those fields is not positive.
            /// </summary>
            public double? GetMaxTranslationDeformation(string nDigitsFormat)
            {
                double? maxRes = null;

                if (this.typ == e_type.Analysis &&
                    femBaseTypeR.Contains(this.femBaseType))
                {
                    string filePath = Path.Combine(this.folder, this.name + "." + this.GetNexxResultExt(nDigitsFormat));
                    try
                    {
                        using (Stream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            using (BinaryReader reader = new BinaryReader(fs))
                            {
                                fs.Seek(4 * (5 - 1), SeekOrigin.Begin); // NEQ
                                int neq = reader.ReadInt32();
                                fs.Seek(4 * (4 - 1), SeekOrigin.Begin); // JF
                                int jf = reader.ReadInt32();
                                fs.Seek(4 * (48 - 1), SeekOrigin.Begin);
                                int izac = reader.ReadInt32(); // rmUY Izac
                                fs.Seek(4 * (50 - 1), SeekOrigin.Begin); // ZS1
                                int idimz = reader.ReadInt32(); // ZS1 dim
                                fs.Seek(4 * (55 - 1), SeekOrigin.Begin); // FORMAT
                                int jformat = reader.ReadInt32(); // jformat

                                fs.Seek(4 * (119 - 1), SeekOrigin.Begin);
                                int ioffs1 = reader.ReadInt32();

                                if (ioffs1 > 0 && neq > 0 && izac > 0 && jf > 0)
                                {
                                    int jfl = (jformat & 1) == 1 ? 8 : 4;
                                    int nt = Math.Min(3, jf);
                                    // Starting from -1 lets any real squared length, even 0,
                                    // replace it.
                                    double max = -1d;

                                    for (int ix = 1; ix <= neq; ix++)
                                    {
                                        double l2 = 0d;
                                        for (int k = 0; k < nt; k++)
                                        {
                                            // Positions are computed in long so large tables do
                                            // not overflow int, and each value is sought
                                            // individually.
                                            long def_k = ioffs1 + (long)(izac - 1) * idimz + (long)(ix - 1) * jf * jfl + (long)k * jfl;
                                            fs.Seek(def_k, SeekOrigin.Begin);
                                            double r = jfl == 8 ? reader.ReadDouble() : reader.ReadSingle();
                                            l2 += r * r;
                                        }

                                        if (l2 > max) { max = l2; }
                                    }

                                    if (max >= 0d)
                                    {
                                        maxRes = Math.Sqrt(max);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                return maxRes;
            }

            /// <summary>
            /// Appends one semicolon-separated row to folder/name.FOSGRF plus the number, writing
            /// the column header first when the file does not exist yet. Values use the invariant
            /// culture, and a null value leaves an empty cell, e.g. 1.25, 3.5 and null give
            /// 1.25;3.5;. Returns false for non-analysis or unnumbered infos and when writing
            /// throws.
            /// </summary>
            public bool AppendFosGrfRow(string nDigitsFormat, double safety_factor, double? external_work,
                double? max_translation_deformation)
            {
                bool ok = false;

                if (this.typ == e_type.Analysis &&
                    this.num != null)
                {
                    try
                    {
                        string ext = "FOSGRF" + this.num.Value.ToString(nDigitsFormat);
                        string filePath = Path.Combine(this.folder, this.name + "." + ext);
                        const string sep = ";";
                        var ci = System.Globalization.CultureInfo.InvariantCulture;

                        StringBuilder sb = new StringBuilder();
                        if (!File.Exists(filePath))
                        {
                            sb.Append("safety_factor")
                            .Append(sep).Append("external_work")
                            .Append(sep).Append("max_translation_deformation")
                            .Append(Environment.NewLine);
                        }

                        sb.Append(safety_factor.ToString(ci))
                        .Append(sep).Append(external_work.HasValue ? external_work.Value.ToString(ci) : "")
                        .Append(sep).Append(max_translation_deformation.HasValue ? max_translation_deformation.Value.ToString(ci) : "")
                        .Append(Environment.NewLine);

                        Functions.WriteAllText(filePath, sb.ToString(), Encoding.UTF8, 4096, FileMode.Append, FileShare.Read);

                        ok = true;
                    }
                    catch (Exception)
                    {
                    }
                }

                return ok;
            }

            /// <summary>
            /// Result extension from FemBase.GetResFileExt for the stored type, followed by the
            /// formatted number. It is empty for non-analysis infos or when that method gives an
            /// empty code; num must be set for analyses.
            /// </summary>
            public string GetResultExt(string nDigitsFormat)
            {
                string ext = "";
                if (this.typ == e_type.Analysis)
                {
                    string num = this.num.Value.ToString(nDigitsFormat);
                    string femRes = FemBase.GetResFileExt(this.femBaseType);
                    if (!string.IsNullOrEmpty(femRes))
                    {
                        ext = femRes + num;
                    }
                }

                return ext;
            }

            /// <summary>
            /// Only MODAL, TIME and type 15 have mass result files, listed as GD and GDF with the
            /// formatted number, e.g. GD005 and GDF005; other types give an empty list.
            /// </summary>
            public List<string> GetResultMassExt(string nDigitsFormat)
            {
                List<string> list = new();
                if (this.typ == e_type.Analysis)
                {
                    string num = this.num.Value.ToString(nDigitsFormat);
                    switch (this.femBaseType)
                    {
                        case (int)(e_femBaseType.MODAL):
                            list.Add("GD" + num);
                            list.Add("GDF" + num);
                            break;
                        case (int)(e_femBaseType.TIME):
                            list.Add("GD" + num);
                            list.Add("GDF" + num);
                            break;
                        case 15:
                            list.Add("GD" + num);
                            list.Add("GDF" + num);
                            break;

                    }
                }

                return list;
            }

            /// <summary>
            /// Extension of the binary result file that the readers above open, e.g. STAT_NONLIN
            /// with num 5 and format 000 gives RN005. Analysis types without a case throw, and
            /// non-analysis infos get an empty string.
            /// </summary>
            public string GetNexxResultExt(string nDigitsFormat)
            {
                string ext = "";
                if (this.typ == e_type.Analysis)
                {
                    string num = this.num.Value.ToString(nDigitsFormat);
                    string ext1;

                    switch (this.femBaseType)
                    {
                        case (int)(e_femBaseType.STAT_LIN): ext1 = "RO"; break;
                        case (int)(e_femBaseType.STAT_NONLIN): ext1 = "RN"; break;
                        case (int)(e_femBaseType.INFLUENCE_AREAS): ext1 = "ROI"; break;
                        case (int)(e_femBaseType.SUPERLOAD): ext1 = "ROM"; break;
                        case (int)(e_femBaseType.MODAL): ext1 = "RM"; break;
                        case (int)(e_femBaseType.LIN_STABILITY): ext1 = "RS"; break;
                        case (int)(e_femBaseType.TIME): ext1 = "RT"; break;
                        case 15: ext1 = "RM"; break;
                        case (int)(e_femBaseType.STAT_NONLIN_INCREMENTS): ext1 = "RNC"; break;
                        default: throw new Exception("Unknown Analysis Ext type.");
                    }

                    ext = ext1 + num;
                }

                return ext;
            }

            /// <summary>
            /// Same pattern with FemBase.GetSprutResFileExt; unlike GetResultExt, an empty code
            /// still yields the bare number.
            /// </summary>
            public string GetSprutResultExt(string nDigitsFormat)
            {
                string ext = "";
                if (this.typ == e_type.Analysis)
                {
                    string num = this.num.Value.ToString(nDigitsFormat);
                    ext = FemBase.GetSprutResFileExt(this.femBaseType) + num;
                }

                return ext;
            }
        }

        /// <summary>
        /// List of analysis ids kept per task in the binary file name.xSMN: an int version (only
        /// 1), an int count, then count ints. WriteDirTaskInfo merges new ids into an existing
        /// file.
        /// </summary>
        public class DirTaskInfo
        {
            const string extNum = "xSMN";
            const string extStrings = "xSMS";
            /// <summary>
            /// The list is replaced, not changed in place, when AddAnalysisIds deduplicates, so
            /// references obtained earlier may no longer reflect it.
            /// </summary>
            public List<int> analysesList { get; private set; } = new List<int>();

            /// <summary>
            /// Private and set only by the file constructor, so a new instance writes version 1.
            /// </summary>
            private int version { get; set; } = 1;

            /// <summary>
            /// Reads the file eagerly and throws on a missing file or an unknown version; a file
            /// too short for its two header ints throws from ReadInt32.
            /// </summary>
            private DirTaskInfo(string filePath)
            {
                if (!File.Exists(filePath))
                {
                    throw new Exception("Missing file \"" + filePath + "\".");
                }

                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (BinaryReader reader = new BinaryReader(fs))
                    {
                        this.version = reader.ReadInt32();
                        if (this.version == 1)
                        {
                            int num = reader.ReadInt32();
                            this.analysesList = Functions.ConvertByteToListInt(reader.ReadBytes(num * 4));
                        }
                        else
                        {
                            throw new Exception("Unknown version of file \"" + filePath + "\".");
                        }
                    }
                }
            }

            private DirTaskInfo()
            {
            }

            public void AddAnalysisId(int id)
            {
                this.analysesList.Add(id);
            }

            /// <summary>
            /// Duplicates are removed only when the list already had entries: existing [1] plus [1,
            /// 2] gives [1, 2], but an empty list plus [3, 3] keeps [3, 3]. A null argument is
            /// ignored.
            /// </summary>
            public void AddAnalysisIds(List<int> ids)
            {
                if (ids != null)
                {
                    this.analysesList.AddRange(ids);
                    if (this.analysesList.Count > ids.Count)
                    {
                        this.analysesList = this.analysesList.Distinct().ToList();
                    }
                }
            }

            /// <summary>
            /// Uses the same file name that TryLoadInfo and WriteDirTaskInfo use.
            /// </summary>
            public void Write(string dirPath, string name)
            {
                string filePath = Path.Combine(dirPath, name + "." + extNum);
                this.Write(filePath);
            }
            /// <summary>
            /// FileMode.Create truncates the file on open, before the count check, so an empty list
            /// leaves a zero-length file. All exceptions are swallowed.
            /// </summary>
            public void Write(string filePath)
            {
                try
                {
                    using (Stream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite, 65536))
                    {
                        using (BinaryWriter writer = new BinaryWriter(stream))
                        {
                            int count = this.analysesList.Count;
                            if (count < 1)
                            {
                                return;
                            }

                            writer.Write(this.version);
                            writer.Write(count);
                            writer.Write(Functions.ConvertListIntToByteArray(this.analysesList));

                            stream.Flush();
                        }
                    }
                }
                catch (Exception)
                {

                }
            }

            /// <summary>
            /// Returns false with ti null when the file is missing; a file that exists but fails to
            /// load throws, wrapping the original exception.
            /// </summary>
            public static bool TryLoadInfo(string dirPath, string name, out DirTaskInfo ti)
            {
                ti = null;
                bool ok = false;
                string filePath = Path.Combine(dirPath, name + "." + extNum);
                if (File.Exists(filePath))
                {
                    try
                    {
                        ti = new DirTaskInfo(filePath);
                        ok = true;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("Error during " + name + "." + extNum + "loading.", e);
                    }
                }

                return ok;
            }

            /// <summary>
            /// With null or no ids nothing is touched and false is returned. Otherwise an existing
            /// file is loaded (a load failure throws), the ids are merged through AddAnalysisIds
            /// and the file is rewritten. A true result does not confirm the write, since Write
            /// swallows its errors.
            /// </summary>
            public static bool WriteDirTaskInfo(string dirPath, string name, List<int> analysisIds)
            {
                bool ok = false;
                DirTaskInfo? dirTaskInfo = null;
                if (analysisIds != null && analysisIds.Count > 0)
                {
                    string filePath = Path.Combine(dirPath, name + "." + extNum);
                    if (File.Exists(filePath))
                    {
                        try
                        {
                            dirTaskInfo = new DirTaskInfo(filePath);
                        }
                        catch (Exception e)
                        {
                            throw new Exception("Error during " + name + "." + extNum + "loading.", e);
                        }
                    }

                    if (dirTaskInfo == null)
                    {
                        dirTaskInfo = new DirTaskInfo();
                    }

                    dirTaskInfo.AddAnalysisIds(analysisIds);
                    dirTaskInfo.Write(filePath);
                    ok = true;
                }

                return ok;
            }
        }
    }
}
