/*
 * Contract for progress reports: activity text, intermediate result and percentage.
 */
namespace PrideLor.BackGroundWorkerHelp
{
    public interface IXEP_WorkerProgressChange<T>
    {
        string ActWork { get; set; }

        T ActResult { get; set; }
            
        int PercentageWork { get; set; }
    }
}
