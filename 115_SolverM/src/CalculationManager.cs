/*
 * Runs a list of ManagerTask groups, each holding CalcTask items whose RunProcess calls are
 * awaited one after another. DoWork either runs the groups serially and stops at the first
 * failure, or runs them in parallel on up to one thread per processor. In the parallel case, the
 * success of each group is read back afterwards from its processes' GetResult.
 */
namespace SolverM
{
    public class CalculationManager
    {
        public enum eRun
        {
            Serial = 0,
            Parallel = 1
        }
        private eRun runTest = eRun.Serial;

        public List<ManagerTask> list;

        public CalculationManager(eRun p_runTest = eRun.Serial)
        {
            runTest = p_runTest;
            list = [];
        }
        /// <summary>
        /// Awaits each CalcTask in list order and returns false at the first failed RunProcess, so
        /// later ones in the group never start; an empty group yields true.
        /// </summary>
        private async Task<bool> RunTaskList(ManagerTask manager_task)
        {
            foreach (CalcTask ct in manager_task.list)
            {
                if (!await ct.RunProcess().ConfigureAwait(false))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// After a parallel run, checks each process's own GetResult and fails on the first false.
        /// </summary>
        private bool GetResult(ManagerTask manager_task)
        {
            List<ProcessProperties> all_result = [];
            foreach (CalcTask ct in manager_task.list)
            {
                if (!ct.processProperties.GetResult())
                {
                    return false;
                }
            }
            return true;
        }
        private List<ProcessProperties> GetListProcessProperties(ManagerTask manager_task)
        {
            List<ProcessProperties> all_pp = [];
            foreach (CalcTask ct in manager_task.list)
            {
                all_pp.Add(ct.processProperties);
            }
            return all_pp;
        }
        public async Task<bool> DoWork()
        {
            switch (runTest)
            {
                // Serial and any unrecognised eRun value take this branch.
                default:
                    for (int index = 0; index < list.Count; index++)
                    {
                        if (! await RunTaskList(list[index]).ConfigureAwait(false))
                        {
                            return false;
                        } 
                    }
                    break;
                case eRun.Parallel:
                    int num_cpu = Environment.ProcessorCount;
                    // Each iteration blocks on its group. Break stops new higher-index iterations,
                    // but lower indexes still run, so the GetResult pass below decides the
                    // outcome.
                    System.Threading.Tasks.Parallel.For(0, list.Count, new ParallelOptions() { MaxDegreeOfParallelism = num_cpu }, (index, loopState) =>
                    {
                        if (! RunTaskList(list[index]).GetAwaiter().GetResult())
                        {
                            loopState.Break();
                        }

                    });
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (! GetResult(list[i]))
                        {
                            return false;
                        }
                    }
                    break;
            }
            return true;
        }
    }
}
