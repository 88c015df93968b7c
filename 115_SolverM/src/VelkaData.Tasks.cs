using System;
using System.Collections.Generic;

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

            /// <summary>The tasks of the input in their order, each indexed by its id and guid.</summary>
            public void Load(SolverMi.XML.solver_input si, VelkaData VD)
            {
                if (si.tasks == null) return;
                for (int i = 0; i < si.tasks.Length; i++)
                {
                    task.Add(CreateTask(si.tasks[i], VD, i, si));
                    IndexTask(i);
                }
            }
        }
    }
}
