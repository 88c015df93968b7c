using System;
using System.Collections.Generic;
using System.Linq;
using static SolverM.VelkaData;

namespace SolverM
{
    public partial class Input
    {
        /// <summary>
        /// The .IR file of a time analysis lists its load cases with their time functions, in
        /// the key = values form of the .PRO file: TCASE_N (count), TCASE (case numbers from 1),
        /// TFUNC (function of each case: the first diagram of the load, 0 without one) and TCOEF
        /// (1.0 each; the result reader multiplies these by the coefficients of the RT file).
        /// One file per time analysis task, named name.IR + analysis id; tasks whose loads have
        /// no load case write nothing.
        /// </summary>
        public void CreateIrFile(VelkaData VD, List<VelkaData.Task> tasks, MinorTask.TaskInfo taskInfo)
        {
            foreach (var task in tasks)
            {
                if (task is not AnalysisTask analysisTask || analysisTask.analysis?.settings is not TimeAnalysis) continue;
                int count = 0;
                var cases = new SolverMc.Functions.StringProValues("TCASE = ", 79);
                var funcs = new SolverMc.Functions.StringProValues("TFUNC = ", 79);
                var coefs = new SolverMc.Functions.StringProValues("TCOEF = ", 79);
                foreach (Loads load in analysisTask.analysis.loads)
                {
                    if (load?.lc == null || load.lc.Count == 0) continue;
                    count++;
                    cases.AddValue(count);
                    funcs.AddValue((load.lc_diagram != null && load.lc_diagram.Count > 0) ? (load.lc_diagram[0] ?? 0) : 0);
                    coefs.AddValue(1.0);
                }
                if (count == 0) continue;
                var lines = new List<string>
                {
                    "TCASE_N = " + count + Environment.NewLine,
                    cases + Environment.NewLine,
                    funcs + Environment.NewLine,
                    coefs + Environment.NewLine,
                };
                Files.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".IR" + analysisTask.analysis.id.ToString(taskInfo.nDigitsFormat), lines));
            }
        }
    }
}
