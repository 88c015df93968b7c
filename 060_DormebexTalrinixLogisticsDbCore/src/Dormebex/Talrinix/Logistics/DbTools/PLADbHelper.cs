using System;
using Dormebex.Talrinix.Logistics.DbCore;

namespace Dormebex.Talrinix.Logistics.DbTools
{
    /// <summary>
    /// Lookups of the resource planning (planning levels, their parents and the capacities of resources per role)
    /// over one database.
    /// </summary>
    public class PLADbHelper
    {
        public PLADbHelper(CDatabase database)
        {
            Database = database;
        }

        public CDatabase Database { get; private set; }

        /// <summary>
        /// The type of an object: the element type of an element (projects, parts, topologies), else the planning
        /// level type of a planning level (task, milestone, template); Guid.Empty for neither.
        /// </summary>
        public Guid ElementObjectType(Guid objectID)
        {
            CAttribElement element = Database.GetAttribElement(objectID);
            if (element != null)
                return element.ElementTyp;
            CAttribPlanningLevel level = Database.GetAttribPlanningLevel(objectID);
            return level != null ? level.PlanningLevelType : Guid.Empty;
        }

        /// <summary>
        /// The start and end of the planning level that holds this one ("PlanningLevel-PlanningLevel"). Without a
        /// parent level the interval is left open (DateTime.MinValue to DateTime.MaxValue).
        /// </summary>
        public void GetParentDateInterval(Guid objectID, ref DateTime startDate, ref DateTime endDate)
        {
            startDate = DateTime.MinValue;
            endDate = DateTime.MaxValue;
            CRelationSet parents = Database.GetOppositeRelationSet(objectID, RelationNames.PlanningLevelPlanningLevel);
            if (parents == null || parents.Count == 0)
                return;
            CAttribPlanningLevel parent = Database.GetAttribPlanningLevel(parents[0].ObjectID);
            if (parent == null)
                return;
            startDate = parent.StartDate.Date;
            endDate = parent.EndDate.Date;
        }

        /// <summary>
        /// Gives the resource a capacity (in percent) for the role: a capacity object linked from the role
        /// ("Role-ResourceCapacity") and from the resource ("Resource-ResourceCapacity"), with its attribute row.
        /// </summary>
        public void CreateResourceCapacity(Guid resourceID, Guid roleID, int percent)
        {
            CObject capacityObject = new CObject(Database, ObjectNames.ResourceCapacity);
            capacityObject.Update();
            new CRelation(Database, roleID, capacityObject.ObjectID, RelationNames.Role_ResourceCapacity).Update();
            new CRelation(Database, resourceID, capacityObject.ObjectID, RelationNames.Resource_ResourceCapacity).Update();
            CAttribResourceCapacity capacity = new CAttribResourceCapacity(Database, capacityObject.ObjectID);
            capacity.Capacity = percent / 100.0;
            capacity.Update();
        }

        /// <summary>
        /// Removes the capacities of the resource that belong to any other role than roleID (all of them for
        /// Guid.Empty): both links and the attribute row.
        /// </summary>
        public void DeleteResourceCapacity(Guid resourceID, Guid roleID)
        {
            CRelationSet capacities = Database.GetRelationSet(resourceID, RelationNames.Resource_ResourceCapacity);
            for (int i = 0; i < capacities.Count; i++)
            {
                CRelation resourceLink = capacities[i];
                CRelationSet roleLinks = Database.GetOppositeRelationSet(resourceLink.RelationObjectID, RelationNames.Role_ResourceCapacity);
                if (roleLinks.Count > 0 && roleLinks[0].ObjectID == roleID)
                    continue;
                for (int j = 0; j < roleLinks.Count; j++)
                    roleLinks[j].Delete();
                resourceLink.Delete();
                CAttribResourceCapacity capacity = Database.GetAttribResourceCapacity(resourceLink.RelationObjectID);
                if (capacity != null)
                    capacity.Delete();
            }
        }
    }
}
