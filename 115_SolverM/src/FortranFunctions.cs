using System;
using System.IO;
using System.Runtime.InteropServices;
using SolverM;
using Functions = SolverMc.Functions;

/// <summary>
/// The routines of the Fortran library For64.dll that the manager calls: the rheology of concrete and
/// prestressing steel (DCE), the pushover load file and the Pardiso memory estimate are exports of the
/// library, loaded once by <see cref="LoadFortranFunctions"/>; the member frames (TransB, TransF) and the
/// MKL matrix description are computed here.
/// </summary>
public static class FortranFunctions
{
    private const string DLL = "For64.dll";

    private static IntPtr _library = IntPtr.Zero;

    /// <summary>Minimum age of concrete (days) handed to the rheology routines, when the input gives one.</summary>
    public static long? min_age { get; set; }

    /// <summary>How the local y/z axes of a member are fixed.</summary>
    public enum e_rotation_def { Angle = 0, Y_by_point = 1, Z_by_point = 2 }

    /// <summary>How the local x axis of a plane element is fixed.</summary>
    public enum e_plane_cs_x_type { Horizontal = 0, FirstEdge = 1 }

    /// <summary>The axis turned toward the help point: y or z; any other axis counts as an angle.</summary>
    public static e_rotation_def axis_rotation(VelkaData.direction axis) => axis switch
    {
        VelkaData.direction.y => e_rotation_def.Y_by_point,
        VelkaData.direction.z => e_rotation_def.Z_by_point,
        _ => e_rotation_def.Angle,
    };

    #region Library

    /// <summary>Loads For64.dll from the program folder, else from the search path. False when it cannot be had.</summary>
    public static bool LoadFortranFunctions(string programFolder)
    {
        if (_library != IntPtr.Zero) return true;
        _library = SolverMc.NativeLib.Load(Path.Combine(programFolder ?? string.Empty, DLL));
        if (_library == IntPtr.Zero) _library = SolverMc.NativeLib.Load(DLL);
        return _library != IntPtr.Zero;
    }

    private static T Export<T>(string name) where T : Delegate
    {
        if (_library == IntPtr.Zero)
            throw new Exception("FortranFunctions are not loaded!");
        IntPtr p = SolverMc.NativeLib.GetExport(_library, name);
        if (p == IntPtr.Zero)
            throw new Exception("Unable to load function " + name + " from " + DLL);
        return Marshal.GetDelegateForFunctionPointer<T>(p);
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate double d_creep(ref double t, ref double t0, ref double t_table, ref double fi_table, ref double ubsm, ref int cement_class, ref double age, ref double dfi, ref double v05m, ref double v05, ref long min_age);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate double d_ecm(ref double E, ref int cement_class, ref double fcm28, ref long t, ref double age, ref int concrete);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate double d_shrinkage(ref double t, ref long curing_time, ref double perimeter, ref double area, ref double rel_humidity, ref int cement_class, ref double fck, ref double t_ref, ref double fcm);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate double d_relax_formula(ref double sigma_0, ref double sigma_1000, ref double ro1000, ref double fp01, ref double ubsm, ref double factor);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate double d_relax_table(ref double sigma_0, ref double sigma_1000, ref double fpk, ref double fp01s, ref double fp01, ref double ubsm, double[] loss, ref int n_loss, double[] decrease, ref int n_decrease);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate int d_pushover(byte[] path, ref int n_digits, byte[] file_name, ref int mode, ref int direction, ref int mode_count, ref int node, ref int error);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate long d_pardiso(ref int mtype, ref int n, int[] ia, int[] ja, ref int cores);

    private static byte[] Ascii(string s) => System.Text.Encoding.ASCII.GetBytes((s ?? string.Empty) + "\0");

    private static double[] ColumnMajor(double[,] a)
    {
        double[] r = new double[a.Length];
        int rows = a.GetLength(0), cols = a.GetLength(1);
        for (int j = 0; j < cols; j++)
            for (int i = 0; i < rows; i++)
                r[j * rows + i] = a[i, j];
        return r;
    }

    #endregion

    #region Rheology (DCE)

    /// <summary>Creep coefficient at time t of a load applied at t0.</summary>
    public static double DCERheology_CalculateCreepCoeffFi(double t, double t0, double t_table, double fi_table, double ubsm, int cement_class, double age, double dfi, double v05m, double v05)
    {
        long minAge = min_age ?? 0;
        return Export<d_creep>("DCERHEOLOGY_CALCULATECREEPCOEFFFI")(ref t, ref t0, ref t_table, ref fi_table, ref ubsm, ref cement_class, ref age, ref dfi, ref v05m, ref v05, ref minAge);
    }

    /// <summary>Modulus of elasticity of concrete at the age t.</summary>
    public static double DCERheology_CalculateEcm_t(double E, int cement_class, double fcm28, long t, double age, bool concrete)
    {
        int c = concrete ? 1 : 0;
        return Export<d_ecm>("DCERHEOLOGY_CALCULATEECM_T")(ref E, ref cement_class, ref fcm28, ref t, ref age, ref c);
    }

    /// <summary>Shrinkage strain at time t.</summary>
    public static double DCERheology_CalculateShrinkage(double t, long curing_time, double perimeter, double area, double rel_humidity, int cement_class, double fck, double t_ref, double fcm)
        => Export<d_shrinkage>("DCERHEOLOGY_CALCULATESHRINKAGE")(ref t, ref curing_time, ref perimeter, ref area, ref rel_humidity, ref cement_class, ref fck, ref t_ref, ref fcm);

    /// <summary>Relaxation loss of prestressing steel by the code formula.</summary>
    public static double DCERheology_CalculateRelaxationFromFormula(double sigma_0, double sigma_1000, double ro1000, double fp01, double ubsm, double relaxation_factor)
        => Export<d_relax_formula>("DCERHEOLOGY_CALCULATERELAXATIONFROMFORMULA")(ref sigma_0, ref sigma_1000, ref ro1000, ref fp01, ref ubsm, ref relaxation_factor);

    /// <summary>Relaxation loss of prestressing steel from the tables of loss by stress level and of decrease by time.</summary>
    public static double DCERheology_CalculateRelaxationFromTable(double sigma_0, double sigma_1000, double fpk, double fp01s, double fp01, double ubsm, double[,] loss, double[,] decrease)
    {
        int nLoss = loss.GetLength(0), nDecrease = decrease.GetLength(0);
        return Export<d_relax_table>("DCERHEOLOGY_CALCULATERELAXATIONFROMTABLE")(ref sigma_0, ref sigma_1000, ref fpk, ref fp01s, ref fp01, ref ubsm, ColumnMajor(loss), ref nLoss, ColumnMajor(decrease), ref nDecrease);
    }

    #endregion

    /// <summary>Writes the pushover load file &lt;path&gt;.&lt;fileName&gt; from the mode shape; false with the routine's error code.</summary>
    public static bool Pushover_CreateLX(string path, int nDigits, string fileName, int mode, int direction, int modeCount, int node, out int error)
    {
        error = 0;
        int dir = direction;
        int ok = Export<d_pushover>("PUSHOVER_CREATELX")(Ascii(path), ref nDigits, Ascii(fileName), ref mode, ref dir, ref modeCount, ref node, ref error);
        return ok != 0 && error == 0;
    }

    /// <summary>Memory in bytes Pardiso needs to factorise the matrix described by the MKL structure.</summary>
    public static long GetPardisoSize(ref MKL mkl)
    {
        int mtype = mkl.MTYPE, n = mkl.N, cores = mkl.Cores;
        return Export<d_pardiso>("GET_PARDISO_SIZE")(ref mtype, ref n, mkl.IA, mkl.JA, ref cores);
    }

    /// <summary>The sparse matrix as MKL/Pardiso takes it: its type (2 symmetric, 11 unsymmetric), the compressed rows and the cores.</summary>
    public struct MKL
    {
        public int MTYPE;
        public int N;
        public int IndexBase;
        public int Cores;
        public int[] IA;
        public int[] JA;

        public MKL(bool symmetric)
        {
            MTYPE = symmetric ? 2 : 11;
            N = 0;
            IndexBase = 1;
            Cores = 0;
            IA = null;
            JA = null;
        }

        public static bool GetSym(ref MKL mkl) => mkl.MTYPE != 11;

        public static void SetSym(ref MKL mkl, bool symmetric) => mkl.MTYPE = symmetric ? 2 : 11;

        public static void SetCoreNum(ref MKL mkl, int cores) => mkl.Cores = cores;

        public static void SetIndexes(ref MKL mkl, int[] ia, int[] ja, int n, int indexBase)
        {
            mkl.IA = ia;
            mkl.JA = ja;
            mkl.N = n;
            mkl.IndexBase = indexBase;
        }
    }

    #region Frames

    /// <summary>
    /// The frame of a member segment along axis: rows local x, y, z in global coordinates (row-major 3x3).
    /// Local y lies horizontal (perpendicular to global Z), or along global Y for a vertical member, and the
    /// frame is then turned about x by angle (degrees), or y or z is turned toward vector (rotate). The
    /// eccentricity matrices at the start and end (w_transf, rw_transf) carry the moments of the offsets,
    /// given in eccCoord, into the frame.
    /// </summary>
    public static (double[] transf, double[] w_transf, double[] rw_transf) TransB(double[] axis, double[] eccStart, double[] eccEnd, VelkaData.coordinete_system eccCoord,
        double angle, double[] vector, double? length, VelkaData.coordinete_system transCoord, e_rotation_def rotate)
    {
        double[] x = Functions.Mathematical.NormVectorToOne(axis);
        double[] y, z;
        double[] Z = { 0, 0, 1 };
        if (Math.Abs(Functions.ScalarProduct(x, Z)) > 1 - 1e-10)
        {
            y = new double[] { 0, 1, 0 };
            z = Functions.Mathematical.NormVectorToOne(Functions.VectorSoucin(x, y));
            y = Functions.VectorSoucin(z, x);
        }
        else
        {
            y = Functions.Mathematical.NormVectorToOne(Functions.VectorSoucin(Z, x));
            z = Functions.VectorSoucin(x, y);
        }
        if (vector != null && rotate != e_rotation_def.Angle && Functions.CalcLenghtOfVector(Functions.VectorSoucin(x, vector)) > 1e-12)
        {
            double[] p = Functions.CreateVectorAB(Functions.MultiplyVector(Functions.ScalarProduct(vector, x), x), vector);
            p = Functions.Mathematical.NormVectorToOne(p);
            if (rotate == e_rotation_def.Y_by_point)
            {
                y = p;
                z = Functions.VectorSoucin(x, y);
            }
            else
            {
                z = p;
                y = Functions.VectorSoucin(z, x);
            }
        }
        if (!double.IsNaN(angle) && angle != 0)
        {
            double[] r = Functions.Rodrigues(x, angle);
            y = Functions.MatrixXVector(r, y);
            z = Functions.MatrixXVector(r, z);
        }
        double[] transf = { x[0], x[1], x[2], y[0], y[1], y[2], z[0], z[1], z[2] };
        return (transf, EccentricityMatrix(transf, eccStart, eccCoord), EccentricityMatrix(transf, eccEnd, eccCoord));
    }

    /// <summary>(Tᵀ·[e]ₓ)ᵀ of the offset e in local coordinates; zero without an offset.</summary>
    private static double[] EccentricityMatrix(double[] transf, double[] ecc, VelkaData.coordinete_system coord)
    {
        if (ecc == null) return new double[9];
        double[] local = coord == VelkaData.coordinete_system.Local ? ecc : Functions.MatrixXVector(transf, ecc);
        Functions.TryMatrixTransformation(transf, out double[] tt);
        Functions.TryMatrixMultiplication(tt, FileTR.BTRI.ConvertEccVectorToMatrix3D(local, false), out double[] m);
        return Functions.MatrixTransformation(m);
    }

    /// <summary>
    /// The x axis of a plane outline (x, y): the direction of its first non-degenerate edge. FR1 is that unit
    /// vector, alfa its angle to the global x axis (radians), ndegen the number of edges of zero length skipped
    /// before it; F gets the edge lengths.
    /// </summary>
    public static void TransF(double[] x, double[] y, double[] F, out double[] FR1, out double alfa, out int ndegen)
    {
        int n = x.Length;
        ndegen = 0;
        FR1 = new double[] { 1, 0 };
        alfa = 0;
        bool found = false;
        for (int i = 0; i < n; i++)
        {
            int j = (i + 1) % n;
            double dx = x[j] - x[i], dy = y[j] - y[i];
            double l = Math.Sqrt(dx * dx + dy * dy);
            if (F != null && i < F.Length) F[i] = l;
            if (found) continue;
            if (l < 1e-12)
            {
                ndegen++;
                continue;
            }
            FR1 = new[] { dx / l, dy / l };
            alfa = Math.Atan2(dy, dx);
            found = true;
        }
    }

    #endregion
}
