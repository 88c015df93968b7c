namespace SolverMc
{
    /// <summary>Functions' array helpers in the call form some callers write them in (array.CopyArray(), matrix.MatrixXVector(v)).</summary>
    public static class ArrayExtensions
    {
        public static T[] CopyArray<T>(this T[] a) => a == null ? null : (T[])a.Clone();

        public static double[] MatrixXVector(this double[] m, double[] v) => Functions.MatrixXVector(m, v);
    }
}
