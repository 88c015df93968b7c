using System;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Contains all rework reasons of the project.
    /// </summary>
    public class ReworkReasonMediator : AttribGeneralMediator
    {
        /// <summary>
        /// Initialize the mediator.
        /// </summary>
        /// <param name="database">database instance</param>
        public ReworkReasonMediator(CDatabase database)
            :base(database, "ReworkReason", TypeReasonRework, System.Guid.Empty)
        {
            // nothing to do here.
        }

        /// <summary>
        /// Removes the desired rework item from internal dictionary.
        /// </summary>
        /// <param name="objectID">The object identification of the desired rework reason.</param>
        public override void RemoveValue(Guid objectID)
        {
            // Only the in-memory entry is dropped; nothing is written until a save.
            TablesEx.Remove(objectID);
        }
    }

    /// <summary>
    /// Contains all reapir reasons of the project.
    /// </summary>
    public class RepairReasonMediator : AttribGeneralMediator
    {
        /// <summary>
        /// Initialize the mediator.
        /// </summary>
        /// <param name="database">database instance</param>
        public RepairReasonMediator(CDatabase database)
            : base(database, "RepairReason", TypeReasonRework, System.Guid.Empty)
        {
            // nothing to do here.
        }

        /// <summary>
        /// Removes the desired repair item from internal dictionary.
        /// </summary>
        /// <param name="objectID">The object identification of the desired repair reason.</param>
        public override void RemoveValue(Guid objectID)
        {
            TablesEx.Remove(objectID);
        }
    }
}
