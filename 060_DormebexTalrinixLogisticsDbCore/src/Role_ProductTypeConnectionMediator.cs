/*
 * Builds, for one role and resource pair, a ProductType_ComplexityConnectionMediator for each
 * product type known to the database's ProductTypeMediator, kept in a dictionary keyed by product
 * type ID. A lookup for an unknown product type creates and stores a new child mediator on demand,
 * and SaveObjects asks every stored child to save its own objects.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class Role_ProductTypeConnectionMediator
    {
        private CDatabase m_Database;
        private Guid m_RoleID;
        private Guid m_ResourceID;

        private Dictionary<Guid, ProductType_ComplexityConnectionMediator> m_ProductType_ComplexityConnections;
        public Dictionary<Guid, ProductType_ComplexityConnectionMediator> ProductType_ComplexityConnections { get { return m_ProductType_ComplexityConnections; } }

        public Role_ProductTypeConnectionMediator(CDatabase Database, Guid RoleID, Guid ResourceID)
        {
            m_Database = Database;
            m_RoleID = RoleID;
            m_ResourceID = ResourceID;

            // The capacity is the product type count; the ContainsKey check means a product type
            // ID listed twice by GetSortedItems keeps its first mediator.
            m_ProductType_ComplexityConnections = new Dictionary<Guid, ProductType_ComplexityConnectionMediator>(m_Database.ProductTypeMediator.TablesEx.Count);
            foreach (CDbTableEx tableEx in m_Database.ProductTypeMediator.GetSortedItems())
            {
                if (!m_ProductType_ComplexityConnections.ContainsKey(tableEx.ObjectID))
                {
                    m_ProductType_ComplexityConnections.Add(tableEx.ObjectID, new ProductType_ComplexityConnectionMediator(m_Database, RoleID, ResourceID, tableEx.ObjectID));
                }
            }
        }
        public ProductType_ComplexityConnectionMediator GetProdType_ComplexityConnMediator(Guid productTypeID)
        {
            ProductType_ComplexityConnectionMediator prodType_CompConnMediator;
            // A missing ID gets a new mediator for the same role and resource, and it is stored so
            // later lookups and SaveObjects reuse it.
            if (m_ProductType_ComplexityConnections.TryGetValue(productTypeID, out prodType_CompConnMediator))
                return prodType_CompConnMediator;
            else
            {
                prodType_CompConnMediator = new ProductType_ComplexityConnectionMediator(m_Database, m_RoleID, m_ResourceID, productTypeID);
                m_ProductType_ComplexityConnections.Add(productTypeID, prodType_CompConnMediator);
                return prodType_CompConnMediator;
            }
        }
        public void SaveObjects()
        {
            // Each key was stored earlier, so the lookup always finds its entry and never adds to
            // the dictionary while it is being enumerated.
            foreach (Guid productTypeID in m_ProductType_ComplexityConnections.Keys)
            {
                ProductType_ComplexityConnectionMediator prodType_CompConnMediator = this.GetProdType_ComplexityConnMediator(productTypeID);
                prodType_CompConnMediator.SaveObjects();
            }
        }
    }
}
