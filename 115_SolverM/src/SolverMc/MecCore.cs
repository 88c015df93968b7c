using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using SolverM;
using System.Linq;


namespace SolverMc
{
    /// <summary>
    /// 
    /// </summary>
    public static class MecCore
    {
        /// <summary>
        /// Main function for C++ API
        /// </summary>
        /// <param name="rootFolder"></param>
        /// <param name="name"></param>
        /// <param name="action"></param>
        /// <param name="num"></param>
        /// <param name="numLenght"></param>
        /// <returns></returns>
        public static unsafe uint ManageFiles(char* rootFolder, char* name, uint action, uint num, uint numLenght)
        {
            // Declared outside the try block so the catch can still log when the second string
            // conversion or the run itself throws. If the first conversion fails, folder stays
            // null and Log writes nothing.
            string folder = null;
            try
            {
                folder = new string(rootFolder);
                string _name = new string(name);
                
                // The native caller gets the run result as a uint. 0 is also what the catch
                // returns after any exception, so callers cannot tell a failed call from a run
                // that returned 0.
                return SolverMc.ManageFiles.RunMec(folder, _name, action, num, numLenght);
            }
            catch (Exception e)
            {
                Log(folder, "CATCH! ManageFiles: " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// C-API: zapise linearni kombinaci mesicnich FBS souboru do vysledneho souboru lx.
        /// Cesty k FBS a vahy se predavaji z nativni C# knihovny VacatkoNet.dll.
        /// </summary>
        public static unsafe uint TryCombineAndWriteLx(
            char** lxPaths,
            double* coefs,
            uint count,
            char* resultLxPath)
        {
            // folder stays null until the output path has been read, so a failure that early is
            // not logged.
            string folder = null;
            try
            {
                string outPath = new string(resultLxPath);
                // The log file goes next to the result file, because this call has no separate
                // working folder. If the result path has no directory part, GetDirectoryName
                // returns null or empty and Log skips writing.
                folder = System.IO.Path.GetDirectoryName(outPath); 

                // count is trusted as the length of both native arrays. A count larger than either
                // array reads past its end, and count 0 passes two empty arrays through.
                var paths = new string[count];
                var cs = new double[count];
                for (int i = 0; i < (int)count; i++)
                {
                    paths[i] = new string(lxPaths[i]);
                    cs[i] = coefs[i];
                }

                // The combination itself is done here on managed copies, so the native buffers are
                // only read during the copy loop above. Any exception becomes the 0 return in the
                // catch.
                return SolverM.FileLX.TryCombineAndWriteLx(paths, cs, outPath);
            }
            catch (Exception e)
            {
                Log(folder, "CATCH! TryCombineAndWriteLx: " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Vypočet matice C_total laminátu pro zatížení v ohybu nebo membráně.
        /// Navazuje na FemPnLin.Laminate_C_total_orto_modif (SolverM.dll), které bylo exportováno odsud.
        /// </summary>
        /// <param name="type_bending_membrane">1 = ohyb, 2 = membrána</param>
        /// <param name="type_shear">1 = shear, 2 = no shear</param>
        /// <param name="length_beam">Délka nosníku nebo destičky (m), jen pro symetrii a souřadnice</param>
        /// <param name="number_layers">Počet vrstev</param>
        /// <param name="height_layer">Tloušťky vrstev v kódu mm, [number_layers]</param>
        /// <param name="z_ordinate_layer">Z vzorové souřadnice vrstev v kódu mm, [number_layers]</param>
        /// <param name="alfa_c">Úhly vrstev ve stupních, [number_layers]</param>
        /// <param name="mi_xy">Posteriční poměry, [number_layers]</param>
        /// <param name="mi_yx">Posteriční poměry, [number_layers]</param>
        /// <param name="Ex">Elastické modely, [number_layers]</param>
        /// <param name="Ey">Elastické modely, [number_layers]</param>
        /// <param name="Gxy">Elastické modely, [number_layers]</param>
        /// <param name="Gyz">Elastické modely, [number_layers]</param>
        /// <param name="Gxz">Elastické modely, [number_layers]</param>
        /// <param name="dmp">1 nebo 2; jiná hodnota způsobí chybu</param>
        /// <param name="stiffness">Výstup, 21 souřadnic C matice, [22]</param>
        /// <param name="dir_main_stiffness">Výstup, hlavní směr tuhosti v radiánech</param>
        /// <returns>1 = bezchybně, 0 = chyba</returns>
        public static unsafe uint Laminate_C_total_orto_modif(uint type_bending_membrane, uint type_shear, double length_beam, uint number_layers, double* height_layer, double* z_ordinate_layer, double* alfa_c, double* mi_xy, double* mi_yx, double* Ex, double* Ey, double* Gxy, double* Gyz, double* Gxz, uint dmp, double* stiffness, double* dir_main_stiffness)
        {
            // Any failure, including a bad layer pointer, a null pointer or a layer count that
            // does not match the arrays, is reported only as 0, with nothing logged.
            try
            {
                // number_layers sets the length of all ten input arrays. Each native pointer must
                // hold at least that many doubles, and 0 layers passes empty arrays on.
                int size = (int)number_layers;
                double[] height = new double[size], z_ord = new double[size], alfa = new double[size], mixy = new double[size], miyx = new double[size], ex = new double[size], ey = new double[size], gxy = new double[size], gyz = new double[size], gxz = new double[size];

                for (int i = 0; i < size; i++)
                {
                    height[i] = height_layer[i];
                    z_ord[i] = z_ordinate_layer[i];
                    alfa[i] = alfa_c[i];
                    mixy[i] = mi_xy[i];
                    miyx[i] = mi_yx[i];
                    ex[i] = Ex[i];
                    ey[i] = Ey[i];
                    gxy[i] = Gxy[i];
                    gyz[i] = Gyz[i];
                    gxz[i] = Gxz[i];
                }

                // The output buffer has 22 slots, matching the size the native caller documents
                // for stiffness. The whole buffer is copied back, so the native array must hold
                // all 22 values.
                double[] stiff = new double[22];
                // The callee takes a ref array, so a one-element array carries back the single
                // main-stiffness direction value.
                double[] dmsd = new double[1];

                bool ok = FemPnLin.Laminate_C_total_orto_modif(
                    (int)type_bending_membrane,
                    (int)type_shear,
                    length_beam,
                    size,
                    height, z_ord, alfa, mixy, miyx,
                    ex, ey, gxy, gyz, gxz,
                    (int)dmp,
                    ref dmsd,
                    ref stiff);

                // The results are copied back even when ok is false, so after a 0 return the
                // native buffers still hold whatever the callee left in them.
                for (int i = 0; i < 22; i++)
                    stiffness[i] = stiff[i];
                *dir_main_stiffness = dmsd[0];

                return (uint)(ok ? 1 : 0);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Vypočítá soulad povrchu plechu se specifikovaným povrchem.
        /// Povrch plechu je zadán na vstupu ssB souboru - volba čistého oplechování nebo 
        /// trojrozměrného ohýbání.
        /// Specifikovaný povrch je a.) ohýbací povrch nebo b.) ohýbací křivky.
        /// 
        /// </summary>
        /// <param name="rootFolder"></param>
        /// <param name="name"></param>
        /// <param name="xmlString"></param>
        /// <param name="calcDir"></param>
        /// <returns></returns>
        public static unsafe uint MinCurvatureSurface1(char* rootFolder, char* name, char* xmlString, char* calcDir)
        {
            try
            {
                String rootFolderStr = new string(rootFolder);
                String nameStr = new string(name);
                String xmlStringStr = new string(xmlString);
                MinCurvature.RunMinCurvature(rootFolderStr, nameStr, xmlStringStr, (IntPtr)calcDir);

                // The result is read from calcDir, after the call has been given that same
                // pointer. A blank or whitespace string there counts as failure and returns
                // uint.MaxValue, and anything else returns 0. This inverts the 1-for-success
                // convention used by the other entry points.
                return string.IsNullOrWhiteSpace(new string(calcDir)) ? uint.MaxValue : 0;
            }
            catch
            {
                // Any exception is reported as uint.MaxValue, the same value as an empty calcDir
                // result.
                return uint.MaxValue;
            }
        }
        #region XmlReader

        /// <summary>
        /// 
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="error"></param>
        public static unsafe void XmlDocumentOpen(byte* filePath, int* error)
        {
            try
            {
                // The XML wrappers report failure through *error. The callee may set it itself,
                // and an exception forces it to 1. The error pointer must be valid, otherwise
                // writing to it in the catch throws again past this method.
                XmlReader.DocumentOpen(Ansi(filePath), error);
            }
            catch
            {
                *error = 1;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="error"></param>
        public static unsafe void XmlDocumentClose(int* error)
        {
            try
            {
                XmlReader.DocumentClose(error);
            }
            catch
            {
                *error = 1;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xPath"></param>
        /// <param name="nodeCharacter"></param>
        /// <param name="error"></param>
        public static unsafe void XmlGetNodeCharacter(byte* xPath, byte* nodeCharacter, int* error)
        {
            try
            {
                XmlReader.GetNodeCharacter(Ansi(xPath), nodeCharacter, error);
            }
            catch
            {
                *error = 1;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xPath"></param>
        /// <param name="nodeInteger"></param>
        /// <param name="error"></param>
        public static unsafe void XmlGetNodeInteger(byte* xPath, int* nodeInteger, int* error)
        {
            try
            {
                XmlReader.GetNodeInteger(Ansi(xPath), nodeInteger, error);
            }
            catch
            {
                *error = 1;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xPath"></param>
        /// <param name="nodeReal"></param>
        /// <param name="error"></param>
        public static unsafe void XmlGetNodeReal(byte* xPath, double* nodeReal, int* error)
        {
            try
            {
                XmlReader.GetNodeReal(Ansi(xPath), nodeReal, error);
            }
            catch
            {
                *error = 1;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xPath"></param>
        /// <param name="separator"></param>
        /// <param name="nodeRealArrayCount"></param>
        /// <param name="error"></param>
        public static unsafe void XmlGetNodeRealArrayCount(byte* xPath, byte* separator, int* nodeRealArrayCount, int* error)
        {
            try
            {
                XmlReader.GetNodeRealArrayCount(Ansi(xPath), Ansi(separator), nodeRealArrayCount, error);
            }
            catch
            {
                *error = 1;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xPath"></param>
        /// <param name="separator"></param>
        /// <param name="nodeRealArrayCount"></param>
        /// <param name="nodeRealArray"></param>
        /// <param name="error"></param>
        public static unsafe void XmlGetNodeRealArray(byte* xPath, byte* separator, int* nodeRealArrayCount, double* nodeRealArray, int* error)
        {
            try
            {
                XmlReader.GetNodeRealArray(Ansi(xPath), Ansi(separator), nodeRealArrayCount, nodeRealArray, error);
            }
            catch
            {
                *error = 1;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xPath"></param>
        /// <param name="nodesCount"></param>
        /// <param name="error"></param>
        public static unsafe void XmlGetNodesCount(byte* xPath, int* nodesCount, int* error)
        {
            try
            {
                XmlReader.GetNodesCount(Ansi(xPath), nodesCount, error);
            }
            catch
            {
                *error = 1;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xPath"></param>
        /// <param name="nodesRealCount"></param>
        /// <param name="nodesReal"></param>
        /// <param name="error"></param>
        public static unsafe void XmlGetNodesReal(byte* xPath, int* nodesRealCount, double* nodesReal, int* error)
        {
            try
            {
                XmlReader.GetNodesReal(Ansi(xPath), nodesRealCount, nodesReal, error);
            }
            catch
            {
                *error = 1;
            }
        }

        /// <summary>
        /// Native strings are read as null-terminated ANSI text in the process code page. A null
        /// pointer maps to null instead of throwing, which leaves the null handling to XmlReader.
        /// </summary>
        private static unsafe string Ansi(byte* p)
        {
            if (p == null)
            {
                return null;
            }

            return Marshal.PtrToStringAnsi((IntPtr)p);
        }
        #endregion
        #region info dialogs for -fem caller
        /// <summary>
        /// Pro VacatkoNet: načte vacatko.json a vrátí JSON pole VacatkoInfo (jako MoistureLoadingInfoList).
        /// </summary>
        public static unsafe IntPtr VacatkoGetInfoListJson(char* name, char* examplesFolder, char* workingFolder)
        {
            // The examples folder doubles as the log folder, so failures are logged there.
            string folder = null;
            try
            {
                folder = new string(examplesFolder);
                string nameStr = new string(name);
                string wfStr = new string(workingFolder);

                return VacatkoGetInfoListJsonCore(nameStr, folder, wfStr);
            }
            catch (Exception e)
            {
                Log(folder, "CATCH! VacatkoGetInfoListJson: " + e.Message);
                // IntPtr.Zero tells the caller that no JSON was produced, so there is nothing to
                // free.
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Statické zachování typu VacatkoInfo a jeho fieldů proti AOT/ILC IL stripping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DynamicDependency(DynamicallyAccessedMemberTypes.All, typeof(ManageFilesE.VacatkoInfo))]
        private static IntPtr VacatkoGetInfoListJsonCore(string name, string examplesFolder, string workingFolder)
        {
            var list = ManageFilesE.GetVacatkoInfoList(name, examplesFolder, workingFolder);
            var json = JsonConvert.SerializeObject(list);
            // The JSON is returned in COM task memory as UTF-16 text. The native caller owns the
            // buffer and must free it with CoTaskMemFree, or the memory leaks.
            return Marshal.StringToCoTaskMemUni(json);
        }

        /// <summary>
        /// Pred SolverM pro VacatkoNet: zkopiruje EXM pro YEARS a MODIFICATIONS (po ManageFiles UPDATE_INPUT, stejne jako v MainWindow.InitVacatkoProcess).
        /// </summary>
        public static unsafe uint VacatkoCopyFilesBeforeSolverM(char* examplesFolder, char* workingFolder)
        {
            string folder = null;
            try
            {
                // The examples folder is converted first so that a failure with the working folder
                // path can still be logged.
                folder = new string(examplesFolder);
                ManageFilesE.CopyFilesForVacatkoBeforeSolverM(folder, new string(workingFolder));
                return 1;
            }
            catch (Exception e)
            {
                Log(folder, "CATCH! VacatkoCopyFilesBeforeSolverM: " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Po ulozeni modifikace cele konstrukce (XML): prepise EXM/PRO z examplesFolder do working_folder0 (stejne jako v SchedulerE).
        /// </summary>
        public static unsafe uint VacatkoPrepisCelehoPrikladu(char* examplesFolder, char* workingFolder)
        {
            string folder = null;
            try
            {
                // As in the call above, the examples folder is converted first so it is available
                // as the log folder if a later step fails.
                folder = new string(examplesFolder);
                ManageFilesE.PrepisCelehoPrikladuProVacatkoSolverM(folder, new string(workingFolder));
                return 1;
            }
            catch (Exception e)
            {
                Log(folder, "CATCH! VacatkoPrepisCelehoPrikladu: " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Writes one line per call to a per-day file in folder, and does nothing for a null or
        /// empty folder. Any I/O error is swallowed so that logging never turns a handled failure
        /// into a new exception thrown across the native boundary.
        /// </summary>
        internal static void Log(string folder, string msg)
        {
            try
            {
                if (String.IsNullOrEmpty(folder))
                {
                    return;
                }

                // The file name uses the local date, so messages from one day go to one file, for
                // example log_2024-05-01.txt. The line timestamp uses dashes instead of colons in
                // the time.
                string path = System.IO.Path.Combine(folder, "log_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt");
                string text = DateTime.Now.ToString("yyyy-MM-dd---HH-mm-ss") + "\t" + msg + "\n";
                System.IO.File.AppendAllText(path, text);
            }
            catch
            {
                // ignore logging fail
            }
        }
        #endregion
    }
}
