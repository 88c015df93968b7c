/*
 * Creates the input files for a list of tasks asynchronously and returns their success flag,
 * logging any failure to each attached logger before rethrowing it wrapped.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Serilog;

namespace SolverM
{
    [System.Serializable]
    public class InputTask
    {
        public static async Task<bool> Run(MinorTask.TaskInfo taskInfo, List<VelkaData.Task> tasks, VelkaData VD)
        {
            bool ok = false;
            Input fin = new Input();
            try
            {
                // ConfigureAwait(false) lets the rest run without returning to the caller's
                // synchronization context.
                ok = await fin.CreateFiles(tasks, taskInfo, VD).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // When the logger list is null, logging is skipped; the rethrown exception keeps
                // the original as its inner exception.
                taskInfo.logger?.ForEach(lg => lg.Error(e, "Error in InputTask.Run()"));
                throw new Exception("Error in InputTask.Run()", e);
            }
            return ok;
        }
    }
}
