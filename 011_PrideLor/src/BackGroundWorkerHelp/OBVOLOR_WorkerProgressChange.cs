/*
 * Progress report that starts with empty activity text, zero percent, and ActResult at default(T).
 */
namespace PrideLor.BackGroundWorkerHelp
{
    public class OBVOLOR_WorkerProgressChange<T> : IXEP_WorkerProgressChange<T>
    {
        public OBVOLOR_WorkerProgressChange()
        {
            ActWork = "";
            PercentageWork = 0;
        }

        public string ActWork { get; set; }

        public T ActResult { get; set; }

        public int PercentageWork { get; set; }
    }
}
