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
        }
    }
}
