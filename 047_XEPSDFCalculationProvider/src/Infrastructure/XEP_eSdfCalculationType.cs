/*
 * Calculation modes; the parallel-tasks entry is zero, the enum's default.
 */
namespace XEP_SDFCalculationProvider.Infrastructure
{
    public enum XEP_eSdfCalculationType
    {
        eDefaultRunAll_RunAll_Parallel_Tasks = 0,
        eRunAll_Serial_FastUpdate,
        eRunAll_Serial_Speedup,
    }
}
