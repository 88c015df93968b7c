/*
 * Finds, for one product type paired with either a role or a resource, which complexity instance
 * applies to each complexity, and writes those pairings back as objects and relations. The
 * constructor walks every complexity known to the database's complexity mediator. It keeps an
 * instance only when that instance is linked to the complexity, the product type and the role or
 * resource all at once. Callers can then read or replace instances by complexity ID and call
 * SaveObjects to persist them. The per-complexity relation sets are cached in a static dictionary
 * that every instance shares until Clear empties it.
 */
using System;
using System.Collections.Generic;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class ProductType_ComplexityConnectionMediator
    {
        /// <summary>
        /// Keyed by complexity ID, with at most one instance per complexity: the first matching one
        /// the constructor finds. Only the constructor adds keys.
        /// </summary>
        private Dictionary<Guid, CAttribComplexityInstance> m_ComplexityInstances;
        public Dictionary<Guid, CAttribComplexityInstance> ComplexityInstances
        {
            get { return m_ComplexityInstances; }
        }

        private CDatabase m_Database;

        /// <summary>
        /// When roleID is not Guid.Empty, the role is used for both lookup and saving and
        /// resourceID is ignored; otherwise the resource is used.
        /// </summary>
        private Guid roleID;
        private Guid resourceID;
        private Guid productTypeID;

        /// <summary>
        /// Maps a complexity ID to its Complexity-ComplexityInstance relation set. Because it is
        /// static, every mediator reuses sets loaded by earlier ones, and entries stay until Clear
        /// is called.
        /// </summary>
        private static Dictionary<Guid, CRelationSet> relSet = new Dictionary<Guid, CRelationSet>();

        /// <summary>
        /// Empties the shared relation-set cache, so the next constructor reloads each set from the
        /// database.
        /// </summary>
        public static void Clear()
        {
            relSet.Clear();
        }

        public ProductType_ComplexityConnectionMediator(CDatabase Database, Guid _roleID, Guid _resourceID, Guid _productTypeID)
        {
            m_Database = Database;

            roleID = _roleID;
            resourceID = _resourceID;
            productTypeID = _productTypeID;

            // Both link sets are loaded once up front, and each candidate instance must appear in
            // both to be kept.
            CRelationSet productTypeSet = m_Database.GetRelationSet(_productTypeID, "ProductType-ComplexityInstance");
            CRelationSet roleOrResourceSet;
            if (roleID != Guid.Empty)
                roleOrResourceSet = m_Database.GetRelationSet(_roleID, "Role-ComplexityInstance");
            else
                roleOrResourceSet = m_Database.GetRelationSet(_resourceID, "Resource-ComplexityInstance");

            // Capacity is the number of complexities, which is the most entries the loop can add.
            m_ComplexityInstances = new Dictionary<Guid, CAttribComplexityInstance>(m_Database.ComplexityMediator.TablesEx.Count);
            foreach (CDbTableEx table in m_Database.ComplexityMediator.GetSortedItems())
            {
                CRelationSet relations;
                // A missing key leaves relations null, which triggers a database load whose result
                // is then cached for later mediators.
                relSet.TryGetValue(table.ObjectID, out relations);
                if (relations == null)
                {
                    relations = m_Database.GetRelationSet(table.ObjectID, "Complexity-ComplexityInstance");
                    relSet[table.ObjectID] = relations;
                }
                // Each candidate needs two linear scans, so the cost grows with the number of
                // instances times the sizes of the two link sets.
                for (int i = 0; i < relations.Count; i++)
                {
                    Boolean foundInProductTypeSet = false;
                    for (int j = 0; j < productTypeSet.Count; j++)
                    {
                        if (productTypeSet[j].RelationObjectID == relations[i].RelationObjectID)
                        {
                            foundInProductTypeSet = true;
                            break;
                        }
                    }
                    Boolean foundInSpecificValuesSet = false;
                    for (int j = 0; j < roleOrResourceSet.Count; j++)
                    {
                        if (roleOrResourceSet[j].RelationObjectID == relations[i].RelationObjectID)
                        {
                            foundInSpecificValuesSet = true;
                            break;
                        }
                    }
                    // Example: complexity C links instances I1 and I2, the product type links I1
                    // and I2, and the role links only I2, so C maps to I2. If both qualified, I1
                    // would be kept because it is met first and the ContainsKey check skips later
                    // matches.
                    if (foundInProductTypeSet && foundInSpecificValuesSet)
                    {
                        CAttribComplexityInstance compInstance = Database.GetAttribComplexityInstance(relations[i].RelationObjectID);
                        if (!m_ComplexityInstances.ContainsKey(table.ObjectID))
                        {
                            m_ComplexityInstances.Add(table.ObjectID, compInstance);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a complexity that has no matching instance.
        /// </summary>
        public CAttribComplexityInstance GetAttribComplexityInstance(Guid complexityID)
        {
            CAttribComplexityInstance table = null;
            if (m_ComplexityInstances.TryGetValue(complexityID, out table))
            {
                return table;
            }

            return null;
        }

        /// <summary>
        /// Replaces the instance only for a complexity that already has one. An unknown
        /// complexityID is ignored, so this method cannot add entries.
        /// </summary>
        public void SetAttribComplexityInstance(Guid complexityID, CAttribComplexityInstance attCompInstance)
        {
            CAttribComplexityInstance table = null;
            if (m_ComplexityInstances.TryGetValue(complexityID, out table))
            {
                m_ComplexityInstances.Remove(complexityID);
                m_ComplexityInstances.Add(complexityID, attCompInstance);
            }
        }

        /// <summary>
        /// For each kept instance, makes sure its object row exists and saves its attributes. It
        /// then ensures the three links the constructor matched on: complexity, product type, and
        /// role or resource.
        /// </summary>
        public void SaveObjects()
        {
            foreach (Guid complexityID in m_ComplexityInstances.Keys)
            {
                CAttribComplexityInstance attribCompInst = GetAttribComplexityInstance(complexityID);
                if (attribCompInst != null)
                {
                    // A missing object row is created under the name ComplexityInstance before the
                    // attributes are saved.
                    CObject obj = m_Database.GetObject(attribCompInst.ObjectID);
                    if (obj == null)
                    {
                        obj = new CObject(m_Database, attribCompInst.ObjectID);
                        obj.ObjectName = "ComplexityInstance";
                        obj.Update();
                    }

                    attribCompInst.Update();

                    CRelationSet relCompInstSet = m_Database.GetOppositeRelationSet(attribCompInst.ObjectID, "Complexity-ComplexityInstance");
                    // Only the first opposite relation is compared. A new relation is created when
                    // there is none or when the first one points to another complexity, and
                    // existing relations are left as they are.
                    if (relCompInstSet == null || relCompInstSet.Count == 0 || relCompInstSet[0].ObjectID != complexityID)
                    {
                        CRelation relation = new CRelation(m_Database, complexityID, attribCompInst.ObjectID, "Complexity-ComplexityInstance");
                        relation.Update();
                    }

                    CRelationSet relProductTypeSet = m_Database.GetOppositeRelationSet(attribCompInst.ObjectID, "ProductType-ComplexityInstance");
                    if (relProductTypeSet == null || relProductTypeSet.Count == 0 || relProductTypeSet[0].ObjectID != productTypeID)
                    {
                        CRelation relation = new CRelation(m_Database, productTypeID, attribCompInst.ObjectID, "ProductType-ComplexityInstance");
                        relation.Update();
                    }

                    // Uses the same role-or-resource choice as the constructor, so the saved link
                    // matches the one that was searched for.
                    if (roleID != Guid.Empty)
                    {
                        CRelationSet relRoleSet = m_Database.GetOppositeRelationSet(attribCompInst.ObjectID, "Role-ComplexityInstance");
                        if (relRoleSet == null || relRoleSet.Count == 0 || relRoleSet[0].ObjectID != roleID)
                        {
                            CRelation relation = new CRelation(m_Database, roleID, attribCompInst.ObjectID, "Role-ComplexityInstance");
                            relation.Update();
                        }
                    }
                    else
                    {
                        CRelationSet relResSet = m_Database.GetOppositeRelationSet(attribCompInst.ObjectID, "Resource-ComplexityInstance");
                        if (relResSet == null || relResSet.Count == 0 || relResSet[0].ObjectID != resourceID)
                        {
                            CRelation relation = new CRelation(m_Database, resourceID, attribCompInst.ObjectID, "Resource-ComplexityInstance");
                            relation.Update();
                        }
                    }
                }
            }
        }
    }
}
