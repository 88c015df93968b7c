using System.Runtime.InteropServices;

namespace SolverMc
{
    /// <summary>
    /// The section calculation (torsion, shear and the other section properties of a meshed section) through the native
    /// FemTors engine (FemTors64.dll, export FemTorsW). Its files are named by the section number (S and seven digits,
    /// e.g. S0000012), the mesh (.GEO/.DIV) in and the characteristics (.CSCHARB, IData) out.
    /// </summary>
    public static class FemTors
    {
        public static string CreateName(int id) => "S" + id.ToString("0000000");

        /// <summary>
        /// The characteristics of a calculated section (its .CSCHARB file): the 100 values of the section info (area,
        /// moments of inertia, centroid at 6 and 7, the principal angle at 24 ...), the eccentricity and the angle the
        /// section was turned by before its calculation; doubles, little-endian, in that order.
        /// </summary>
        public class IData
        {
            public enum e_file { Output }

            private static string Extension(e_file file) => "." + Manager.Files.Section.cscharb;

            private readonly double[] prurez_info = new double[100];
            public (double, double) ecc;
            public double transformed_alfa { get; private set; }

            public double[] GetPrurezInfo() => prurez_info;

            public void SetTransformation(double? alfa) => transformed_alfa = alfa ?? 0;

            /// <summary>data is null when the file is missing or too short.</summary>
            public static bool CreateIData(string name, e_file file, out IData data)
            {
                data = null;
                string path = name + Extension(file);
                if (!File.Exists(path) || new FileInfo(path).Length < 103 * sizeof(double))
                    return false;
                using var br = new BinaryReader(File.OpenRead(path));
                data = new IData();
                for (int i = 0; i < data.prurez_info.Length; i++)
                    data.prurez_info[i] = br.ReadDouble();
                data.ecc = (br.ReadDouble(), br.ReadDouble());
                data.transformed_alfa = br.ReadDouble();
                return true;
            }

            public void WriteToFile(string name, e_file file)
            {
                using var bw = new BinaryWriter(File.Create(name + Extension(file)));
                foreach (double d in prurez_info)
                    bw.Write(d);
                bw.Write(ecc.Item1);
                bw.Write(ecc.Item2);
                bw.Write(transformed_alfa);
            }
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void FemTorsW(byte[] name, double* prurezInfo, double userDelta, int typPrurezu, void* fibres, void* setProgressPos, int* err);

        /// <summary>
        /// Calculates the section whose files are named by file (a path without extension) and reads its
        /// characteristics into prurezInfo and res. typPrurezu 6 marks a circular section. error takes the engine's code.
        /// </summary>
        public static unsafe bool DirectCall(string programFolder, string file, ref int error, double[] prurezInfo, out IData res, bool phased, int typPrurezu,
            double[] fibres, double userDelta, bool progress)
        {
            res = null;
            IntPtr library = NativeLib.Load("FemTors64.dll");
            if (library == IntPtr.Zero)
                library = NativeLib.Load(Path.Combine(programFolder, "FemTors64.dll"));
            IntPtr export = NativeLib.GetExport(library, "FemTorsW");
            if (export == IntPtr.Zero)
                throw new Exception("Unable to load FemTors in FemTors64.dll.");
            try
            {
                // The name goes as UTF-16 in a zeroed buffer of 260 characters.
                byte[] name = new byte[260 * 2];
                System.Text.Encoding.Unicode.GetBytes(file, 0, Math.Min(file.Length, 259), name, 0);
                double[] info = new double[100];
                int err = 0;
                fixed (double* pInfo = info)
                fixed (double* pFibres = fibres)
                    Marshal.GetDelegateForFunctionPointer<FemTorsW>(export)(name, pInfo, userDelta, typPrurezu, pFibres, null, &err);
                error = err;
            }
            finally
            {
                NativeLib.Free(library);
            }
            if (error != 0 || !IData.CreateIData(file, IData.e_file.Output, out res))
                return false;
            if (prurezInfo != null)
                Array.Copy(res.GetPrurezInfo(), prurezInfo, Math.Min(prurezInfo.Length, 100));
            return true;
        }

        /// <summary>The section call of a manager started with -fem_base_section or -manager_section: the section named name in workingFolder.</summary>
        public static Task<bool> CallWithFile(string workingFolder, string programFolder, string name)
            => Task.Run(() =>
            {
                int error = 0;
                return DirectCall(programFolder, Path.Combine(workingFolder, name), ref error, null, out _, false, 0, null, 0, false);
            });

        /// <summary>
        /// A section task, run beside the others: the section id in workingFolder. A phased section keeps the
        /// eccentricity it is given (its parent's) in its characteristics.
        /// </summary>
        public static Task<bool> ParallelFemTorsExe(string id, string workingFolder, string programFolder, double[] prurezInfo, bool phased, int typPrurezu,
            (double, double)? ecc, double userDelta)
            => Task.Run(() =>
            {
                int error = 0;
                string file = Path.Combine(workingFolder, id);
                if (!DirectCall(programFolder, file, ref error, prurezInfo, out IData res, phased, typPrurezu, null, userDelta, false))
                    return false;
                if (phased && ecc.HasValue)
                {
                    res.ecc = ecc.Value;
                    res.WriteToFile(file, IData.e_file.Output);
                }
                return true;
            });
    }
}
