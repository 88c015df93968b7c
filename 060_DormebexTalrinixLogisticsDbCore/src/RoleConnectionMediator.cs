/*
 * Tracks the role assigned to a production facility through its "ProductionFacility-Role" relation
 * and writes changes back. The constructor takes the first such relation's target as the current
 * role; callers change it with SetRoleId and persist it with SaveObjects, where an empty role ID
 * removes the relations and a set role ID creates or retargets the first relation.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class RoleConnectionMediator
	{
		private readonly CDatabase _database;
		private Guid _productionFacilityId = System.Guid.Empty;
		private Guid _roleId = System.Guid.Empty;

		public RoleConnectionMediator(CDatabase database, Guid productionFacilityId)
		{
			_database = database;
			_productionFacilityId = productionFacilityId;

			// get RoleID
			CRelationSet roleRelationSet = database.GetRelationSet(productionFacilityId, "ProductionFacility-Role");
			// With no relation the role stays Guid.Empty, which SaveObjects treats as having no
			// role.
			if (roleRelationSet != null && roleRelationSet.Count > 0)
			{
				SetRoleId(roleRelationSet[0].RelationObjectID);
			}
		}

        public Guid GetRoleId()
        {
            return _roleId;
        }
        public void SetRoleId(Guid roleId)
        {
            _roleId = roleId;
        }
        public void SaveObjects()
        {
            CRelationSet roleRelationSet = _database.GetRelationSet(_productionFacilityId, "ProductionFacility-Role");
            PLADbHelper helper = new PLADbHelper(_database);

            // An empty role with no existing relation returns before anything is written, so the
            // capacity step at the end is skipped as well.
            if (_roleId == Guid.Empty)
            {
                if (roleRelationSet == null || roleRelationSet.Count == 0)
                    return;
                CRelationSet set = _database.GetRelationSet(_productionFacilityId, "ProductionFacility-Role");
                if (set != null)
                {
                    for (int i = 0; i < set.Count; i++)
					{
						var relation = set[i];
                        relation.Delete();
					}
                }
                roleRelationSet[0].Delete();
                roleRelationSet = null;
            }
            else
            {
                CRelation roleRelation;
                if (roleRelationSet == null || roleRelationSet.Count == 0)
                {
                    roleRelation = new CRelation(_database, _productionFacilityId, _roleId, "ProductionFacility-Role");
                }
                else
                {
                    // Only the first relation is retargeted; any further relations keep their
                    // targets.
                    roleRelation = roleRelationSet[0];
                    roleRelation.RelationObjectID = _roleId;
                }
                roleRelation.Update();
                List<Guid> dtc_resource_guids = helper.Database.ResourceMediator.GetRoleResourcesWithDayTypeCalendar(_roleId);
                // A capacity of 100 is created only when this facility is the single resource with
                // a day type calendar for the role, that is, the list holds exactly one ID and it
                // is this facility's.
                if (dtc_resource_guids != null && dtc_resource_guids.Count == 1 && dtc_resource_guids[0] == _productionFacilityId)
                    helper.CreateResourceCapacity(_productionFacilityId, _roleId, 100);
            }

            helper.DeleteResourceCapacity(_productionFacilityId, _roleId);
        }
	}
}
