using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public partial class Tasks
        {
            /// <summary>
            /// Private setters keep each collection instance fixed; callers can still add, remove
            /// or clear entries through it.
            /// </summary>
            public List<VelkaData.Task> task { get; private set; } = new List<VelkaData.Task>();

            /// <summary>
            /// Maps a task number to its Guid; tableGuid holds the reverse, so both must be updated
            /// together.
            /// </summary>
            public Dictionary<int, Guid> tableId { get; private set; } = new Dictionary<int, Guid>();

            public Dictionary<Guid, int> tableGuid { get; private set; } = new Dictionary<Guid, int>();

            /// <summary>
            /// The tasks of the input in their order, each indexed by its id and guid, and with analyses the task of the
            /// transformation matrices that their input files take (Input.XTRANS).
            /// </summary>
            public void Load(SolverMi.XML.solver_input si, VelkaData VD)
            {
                if (si.tasks == null) return;
                for (int i = 0; i < si.tasks.Length; i++)
                {
                    task.Add(CreateTask(si.tasks[i], VD, i, si));
                    IndexTask(i);
                }
                if (task.Any(t => t is AnalysisTask))
                {
                    task.Add(new TransMatricesTask(task.Count));
                    IndexTask(task.Count - 1);
                }
                LinkTasks();
            }

            /// <summary>
            /// The transformation matrices are made on the mesh and the sections; an analysis runs on them and on the
            /// results of the analyses it depends on. So each task gets those tasks as predecessors, and they get it as
            /// a successor.
            /// </summary>
            private void LinkTasks()
            {
                foreach (VelkaData.Task t in task)
                {
                    if (t is not AnalysisTask && t is not TransMatricesTask)
                        continue;
                    foreach (VelkaData.Task pre in task)
                    {
                        if (pre == t)
                            continue;
                        bool before = pre is MeshTask || pre is SectionTask || t is AnalysisTask at && (pre is TransMatricesTask
                            || pre is AnalysisTask preAt && at.analysis.dependency.Any(d => d.analysisId.Any(a => a.analysis == preAt.analysis.id)));
                        if (before)
                        {
                            t.preList.Add(pre.guid);
                            pre.postList.Add(t.guid);
                        }
                    }
                }
            }
        }
    }
}
