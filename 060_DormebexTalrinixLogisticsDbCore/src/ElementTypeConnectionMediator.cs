/*
 * Tracks one "ProductType-ElementType" relation. The constructor reads the element type linked to
 * the given ID, the two IDs can then be changed, and SaveObject writes the pair as a new relation
 * only if no such relation exists yet.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class ElementTypeConnectionMediator
    {
        private Guid _productTypeId = Guid.Empty;
        public Guid ProductTypeId
        {
            get { return _productTypeId; }
            set { _productTypeId = value; }
        }

        private Guid _elementTypeId = Guid.Empty;
        public Guid ElementTypeId
        {
            get { return _elementTypeId; }
            set { _elementTypeId = value; }
        }

        private readonly CDatabase _database;

        public ElementTypeConnectionMediator(CDatabase database, Guid productionFacilityId)
        {
            _database = database;
            _productTypeId = productionFacilityId;

            CRelationSet relationSet = database.GetRelationSet(productionFacilityId, "ProductType-ElementType");

            // Only the first relation found is used. If none is found, ElementTypeId stays
            // Guid.Empty.
            if (relationSet != null && relationSet.Count > 0)
                _elementTypeId = relationSet[0].RelationObjectID;
        }

        public void SaveObject()
        {
            CRelationSet relationSet = _database.GetRelationSet(_productTypeId, _elementTypeId, "ProductType-ElementType");

            // An existing relation for this exact pair stops the write, so repeated calls create
            // no duplicates.
            if (relationSet != null && relationSet.Count > 0)
                return;

            CRelation newRelation = new CRelation(_database, _productTypeId, _elementTypeId, "ProductType-ElementType");
            newRelation.Update();
        }
    }
}
