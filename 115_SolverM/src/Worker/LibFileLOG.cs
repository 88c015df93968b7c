/*
 * Writes diagnostic text files into the work directory that describe the solver installation under
 * ProgPath. WriteSolverVersion appends a run banner to NAME.LOG. Only when it creates that file
 * does it first write a header listing the known modules for the current platform, each with its
 * timestamp and file version. WriteSolverVersion_VER writes NAME.LOG_VER once, with tables of
 * every .exe and .dll in ProgPath produced through SEARCH_VER and DateTimeVersionFromDLL_NEW.
 * ProgPath is static, so it is shared by all instances, and the static helper reads whatever path
 * the most recent constructor stored. Columns are aligned with the two padding helpers, which pad
 * but never cut.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Solver;

namespace SolverM.Worker
{
    public class LibFileLOG
    {
        private string WorkPath { get; set; }
        private string name { get; set; }
        /// <summary>
        /// Static, so each constructor call replaces it for every instance. The static helper
        /// DateTimeVersionFromDLL reads it, so all instances use the path given to the most
        /// recently constructed one.
        /// </summary>
        private static string ProgPath { get; set; }
        private eLang lang { get; set; }
        public LibFileLOG(string p_WorkPath, string p_name, string p_ProgPath, eLang p_lang)
        {
            WorkPath = p_WorkPath;
            name = p_name;
            ProgPath = p_ProgPath;
            lang = p_lang;
        }
        /// <summary>
        /// Prepends spaces until the text is at least p_length long, right-aligning it; longer text
        /// is returned unchanged. Example: "ESA.exe" with 20 gives 13 spaces followed by the 7
        /// characters.
        /// </summary>
        private static string min_len_name_left(string p_name, int p_length)
        {
            string text;
            for (text = p_name; text.Length < p_length; text = " " + text)
            {
            }
            return text;
        }
        /// <summary>
        /// Appends spaces until the text is at least p_length long, left-aligning it. For example,
        /// "FILE" with 20 becomes "FILE" plus 16 spaces, while text of 20 or more characters is
        /// left as is.
        /// </summary>
        private static string min_len_name_right(string p_name, int p_length)
        {
            string text;
            for (text = p_name; text.Length < p_length; text += " ")
            {
            }
            return text;
        }
        /// <summary>
        /// Looks for the module in ProgPath, not in the work directory.
        /// </summary>
        private bool FileExists(string name_Modul)
        {
            string p_PathFileName = Path.Combine(ProgPath, name_Modul);
            return File.Exists(p_PathFileName);
        }
        /// <summary>
        /// Returns "UNDEFINED" when the module file is missing, and "ERROR" if reading or
        /// processing its version throws, for example when it carries no file version. Otherwise
        /// the pieces that LibMyConvert.AfterSplit returns for the space-split FileVersion are
        /// concatenated with no separator, and commas become dots.
        /// </summary>
        private string GetFileVersion(string name_Modul)
        {
            string text = "UNDEFINED";
            try
            {
                string fileName;
                string[] array;
                fileName = Path.Combine(ProgPath, name_Modul);
                if (!File.Exists(fileName))
                {
                    return text;
                }
                array = LibMyConvert.AfterSplit(FileVersionInfo.GetVersionInfo(fileName).FileVersion.Split(' '));
                text = "";
                foreach (string part in array)
                {
                    text += part;
                }
                text = text.Replace(',', '.');
            }
            catch
            {
                text = "ERROR";
            }
            return text;
        }
        /// <summary>
        /// Writes one aligned line for a module in ProgPath: two spaces, the name right-aligned to
        /// 20, its last write time padded to 19, then the version text built as in GetFileVersion.
        /// A missing module yields a "Modul wasn't found" line only when is_mesage is true, and
        /// nothing otherwise. Returns the version text, or an empty string if the module is
        /// missing. Any exception is swallowed, so a module whose version cannot be read may leave
        /// no line at all.
        /// </summary>
        private static string DateTimeVersionFromDLL(StreamWriter f, string name_Modul, bool is_mesage = true)
        {
            string text = "";
            try
            {
                string line;
                string fileName = Path.Combine(ProgPath, name_Modul);
                if (!File.Exists(fileName))
                {
                    if (!is_mesage)
                    {
                        return text;
                    }
                    line = $"  {min_len_name_left(name_Modul, 20)} ... {"Modul wasn't found"}";
                    f.WriteLine(line);
                    return text;
                }
                string[] array = LibMyConvert.AfterSplit(FileVersionInfo.GetVersionInfo(fileName).FileVersion.Split(' '));
                foreach (string part in array)
                {
                    text += part;
                }
                text = text.Replace(',', '.');
                // File.GetLastWriteTime gives local time, and ToString formats it with the current
                // culture.
                DateTime lastWriteTime = File.GetLastWriteTime(fileName);
                line = "  ";
                line += min_len_name_left(name_Modul, 20);
                line += " ... ";
                line += min_len_name_right(lastWriteTime.ToString(), 19);
                line += " ... ";
                line += text;
                f.WriteLine(line);
            }
            catch
            {
            }
            return text;
        }
        /// <summary>
        /// Opens NAME.LOG in WorkPath for appending when it already exists. As a result, only the
        /// first call for that file writes the module header, and every call adds a fresh banner
        /// plus the spec line.
        /// </summary>
        public void WriteSolverVersion(string spec)
        {
            bool flag;
            string ss = Path.Combine(WorkPath, name + ".LOG");
            flag = File.Exists(ss);
            try
            {
                using (StreamWriter streamWriter = new StreamWriter(ss, flag, Encoding.UTF8))
                {
                    try
                    {
                        string value;
                        if (!flag)
                        {
                            // Only x86 and x64 produce a header; for any other platform value a
                            // new log starts directly with the banner.
                            switch (LibGlob.GetPlatform())
                            {
                                case ePlatform.x86:
                                    value = "SOLVER_VERSION = 5.5 - x32";
                                    streamWriter.WriteLine(value);
                                    value = string.Format("Solver directory = {0}", ProgPath);
                                    streamWriter.WriteLine(value);
                                    streamWriter.WriteLine();
                                    // These entries pass is_mesage false, so they appear only when
                                    // the file exists; the entries after them write an explicit
                                    // not-found line for a missing file.
                                    DateTimeVersionFromDLL(streamWriter, "ESA.exe", false);
                                    DateTimeVersionFromDLL(streamWriter, "RFEM.exe", false);
                                    DateTimeVersionFromDLL(streamWriter, "RFEM64.exe", false);
                                    DateTimeVersionFromDLL(streamWriter, "RFEMD.exe", false);
                                    DateTimeVersionFromDLL(streamWriter, "RFEMD64.exe", false);
                                    DateTimeVersionFromDLL(streamWriter, "SolverM.exe", false);
                                    DateTimeVersionFromDLL(streamWriter, "SolverMec.dll", false);
                                    DateTimeVersionFromDLL(streamWriter, "Solver.exe");
                                    // Checked beforehand so that no "not found" line is written
                                    // for this file when it is absent.
                                    if (FileExists("SolverDeve.exe"))
                                    {
                                        DateTimeVersionFromDLL(streamWriter, "SolverDeve.exe");
                                    }
                                    DateTimeVersionFromDLL(streamWriter, "SolverExeLib.dll");
                                    DateTimeVersionFromDLL(streamWriter, "For.dll");
                                    DateTimeVersionFromDLL(streamWriter, "NEPR10.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "NEPR14.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "NEPR15.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "NEXX.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "SOLVELIB.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "SOILIN.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "SPRUT.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "FEMDYNAM.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "FEMDYNAM_SM.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "NEWMARK.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "NEWMARK_SM.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "FemPnLin.dll ");
                                    DateTimeVersionFromDLL(streamWriter, "FemPnLinGeo.dll ");
                                    DateTimeVersionFromDLL(streamWriter, "FemTors.dll");
                                    DateTimeVersionFromDLL(streamWriter, "FemStages.dll");
                                    break;
                                // Same layout as the x86 case, but with the 64-bit module names
                                // and an extra FemBridge.dll entry.
                                case ePlatform.x64:
                                    value = "SOLVER_VERSION = 5.5 - x64";
                                    streamWriter.WriteLine(value);
                                    value = string.Format("Solver directory = {0}", ProgPath);
                                    streamWriter.WriteLine(value);
                                    streamWriter.WriteLine();
                                    DateTimeVersionFromDLL(streamWriter, "ESA.exe", false);
                                    DateTimeVersionFromDLL(streamWriter, "RFEM.exe", false);
                                    DateTimeVersionFromDLL(streamWriter, "RFEM64.exe", false);
                                    DateTimeVersionFromDLL(streamWriter, "RFEMD.exe", false);
                                    DateTimeVersionFromDLL(streamWriter, "RFEMD64.exe", false);
                                    DateTimeVersionFromDLL(streamWriter, "SolverM.exe", false);
                                    DateTimeVersionFromDLL(streamWriter, "SolverMec.dll", false);
                                    DateTimeVersionFromDLL(streamWriter, "Solver64.exe");
                                    if (FileExists("SolverDeve64.exe"))
                                    {
                                        DateTimeVersionFromDLL(streamWriter, "SolverDeve64.exe");
                                    }
                                    DateTimeVersionFromDLL(streamWriter, "SolverExeLib64.dll");
                                    DateTimeVersionFromDLL(streamWriter, "For64.dll");
                                    DateTimeVersionFromDLL(streamWriter, "FemBridge.dll");
                                    DateTimeVersionFromDLL(streamWriter, "NEPR1064.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "NEPR1464.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "NEPR1564.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "NEXX64.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "SOLVELIB64.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "SOILIN64.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "SPRUT64.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "FEMDYNAM64.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "FEMDYNAM_SM64.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "NEWMARK64.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "NEWMARK_SM64.DLL");
                                    DateTimeVersionFromDLL(streamWriter, "FemPnLin64.dll");
                                    DateTimeVersionFromDLL(streamWriter, "FemPnLinGeo64.dll");
                                    DateTimeVersionFromDLL(streamWriter, "FemTors64.dll");
                                    DateTimeVersionFromDLL(streamWriter, "FemStages64.dll");
                                    break;
                            }
                        }
                        streamWriter.WriteLine();
                        value = "********************************************************************************";
                        streamWriter.WriteLine(value);
                        value = "*******                                                                  *******";
                        streamWriter.WriteLine(value);
                        value = "****                                                                        ****";
                        streamWriter.WriteLine(value);
                        streamWriter.WriteLine();
                        value = "Vstup do FORTRANovskych modulu";
                        streamWriter.WriteLine(value);
                        streamWriter.WriteLine();
                        // An empty spec writes a single newline; otherwise the module line is
                        // followed by a blank line. Write is used because the text carries its own
                        // newlines.
                        value = ((!(spec != "")) ? "\n" : $"Solver modul : {spec}\n\n");
                        streamWriter.Write(value);
                    }
                    catch (Exception e)
                    {
                        // Errors while writing are shown to the user instead of thrown; the outer
                        // handler catches failures to open the file.
                        LibGlob.MessageBoxShowException("Chyba při zápisu do souboru '" + ss + "':\n", e);
                    }
                }
            }
            catch (Exception e)
            {
                LibGlob.MessageBoxShowException("Chyba při zápisu do souboru '" + ss + "':\n", e);
            }
        }
        /// <summary>
        /// Writes NAME.LOG_VER only if it does not exist yet, so the inventory is taken once per
        /// work directory and name, and later calls return at once. Uses the language-dependent
        /// encoding from LibMyConvert.GetEncoding instead of UTF-8.
        /// </summary>
        public void WriteSolverVersion_VER()
        {
            string ss = Path.Combine(WorkPath, name + ".LOG_VER");
            try
            {
                if (File.Exists(ss))
                {
                    return;
                }
                using (StreamWriter sw = new StreamWriter(ss, false, LibMyConvert.GetEncoding(lang)))
                {
                    string value = "*********************************************************************************************************";
                    sw.WriteLine(value);
                    value = "FILE VERSION && PRODUCT VERSION";
                    sw.WriteLine(value);
                    value = "DIRECTORY = " + ProgPath;
                    sw.WriteLine(value);
                    sw.WriteLine();
                    value = "*********************************************************************************************************";
                    sw.WriteLine(value);
                    value = "";
                    // Column widths 30, 19, 20 and 20 match the widths DateTimeVersionFromDLL_NEW
                    // uses for each row.
                    value += min_len_name_right("EXE VERSION", 30);
                    value += " ... ";
                    value += min_len_name_left("DATE TIME", 19);
                    value += " ... ";
                    value += min_len_name_right("FILE", 20);
                    value += " ... ";
                    value += min_len_name_right("PRODUCT", 20);
                    sw.WriteLine(value);
                    value = "=========================================================================================================";
                    sw.WriteLine(value);
                    SEARCH_VER(sw, "*.exe", ProgPath);
                    sw.WriteLine();
                    value = "*********************************************************************************************************";
                    sw.WriteLine(value);
                    value = "";
                    value += min_len_name_right("DLL VERSION", 30);
                    value += " ... ";
                    value += min_len_name_left("DATE TIME", 19);
                    value += " ... ";
                    value += min_len_name_right("FILE", 20);
                    value += " ... ";
                    value += min_len_name_right("PRODUCT", 20);
                    sw.WriteLine(value);
                    value = "=========================================================================================================";
                    sw.WriteLine(value);
                    SEARCH_VER(sw, "*.dll", ProgPath);
                    value = "*********************************************************************************************************";
                    sw.WriteLine(value);
                }
            }
            catch (Exception e)
            {
                LibGlob.MessageBoxShowException("Chyba při zápisu do souboru '" + ss + "':\n", e);
            }
        }
        /// <summary>
        /// Lists only files directly in the given directory that match the pattern, since GetFiles
        /// searches the top directory by default. If listing fails, for example for a missing
        /// directory, the exception message and a blank line are written into the log in place of
        /// rows, and the caller goes on to the next section.
        /// </summary>
        private static void SEARCH_VER(StreamWriter f, string search_pattern, string ProgPath)
        {
            try
            {
                string[] files = Directory.GetFiles(ProgPath, search_pattern);
                foreach (string path in files)
                {
                    DateTimeVersionFromDLL_NEW(f, path);
                }
            }
            catch (Exception ex)
            {
                f.WriteLine(ex.Message);
                f.WriteLine();
            }
        }
        /// <summary>
        /// Writes one row per file: file name, last write time, FileVersion and ProductVersion,
        /// each padded to its column; a null version leaves its column blank. A file that throws
        /// while being read writes its exception message and a blank line instead, so one bad file
        /// does not stop the listing.
        /// </summary>
        private static void DateTimeVersionFromDLL_NEW(StreamWriter f, string PathFileName)
        {
            string empty = "";
            string empty2 = "";
            try
            {
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(PathFileName);
                if (versionInfo.FileVersion != null)
                {
                    empty = versionInfo.FileVersion.ToString();
                }
                if (versionInfo.ProductVersion != null)
                {
                    empty2 = versionInfo.ProductVersion.ToString();
                }
                DateTime lastWriteTime = File.GetLastWriteTime(PathFileName);
                string value = "";
                value += min_len_name_right(Path.GetFileName(PathFileName), 30);
                value += " ... ";
                value += min_len_name_right(lastWriteTime.ToString(), 19);
                value += " ... ";
                value += min_len_name_right(empty, 20);
                value += " ... ";
                value += min_len_name_right(empty2, 20);
                f.WriteLine(value);
            }
            catch (Exception ex)
            {
                f.WriteLine(ex.Message);
                f.WriteLine();
            }
        }
    }
}
