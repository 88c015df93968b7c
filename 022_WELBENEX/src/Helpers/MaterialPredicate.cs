/*
 * Supplies Predicate<MaterialMapImpl> delegates that find a material mapping by ESA, Tekla or SDNF
 * name. Each check asserts with DBCCond.Require that the candidate is not null and that the
 * matching name property was set beforehand. The comparison is then exact string equality.
 */
using System;
using WELBENEX.Mapping;
using WELBENEX.Structure;
using WELBENEX.Tools.DBC;


namespace WELBENEX.Helpers
{
    public class MaterialPredicate
    {
        public MaterialPredicate()
        { }

        #region funct
        /// <summary>
        /// Works on any mapping type because esaMaterial is read from the base mapping class.
        /// </summary>
        private bool isEsaParamEqual(MaterialMapImpl _material)
        {
            DBCCond.Require(_material != null, "Invalid material object");
            DBCCond.Require(m_esaMaterialName != null, "Tortetra Eng. material name is not set");
            return _material.esaMaterial == m_esaMaterialName;
        }

        /// <summary>
        /// Requires every candidate to be an SdnfMaterialMap, so searching a list that holds other
        /// mapping types fails the assertion rather than returning false.
        /// </summary>
        private bool isSdnfMtrl(MaterialMapImpl _material)
        {
            DBCCond.Require(_material != null, "Invalid material object");
            DBCCond.Require(m_sdnfName != null, "SDNF name is not set");
            DBCCond.Require(_material is SdnfMaterialMap, "Incorrect SDNF material");
            return ((SdnfMaterialMap)_material).sdnfName == m_sdnfName;
        }

        /* Metoda porovnava parametry materialu */
        private bool isTeklaParamEqual(MaterialMapImpl _material)
        {
            DBCCond.Require(_material != null, "Invalid material object");
            DBCCond.Require(m_teklaMaterialName != null, "Tekla name is not set");
            // As with the SDNF check, a non-Tekla candidate breaks the precondition instead of
            // simply not matching.
            DBCCond.Require(_material is TeklaMaterialMap, "Incorrect tekla material");
            return ((TeklaMaterialMap)_material).teklaName == m_teklaMaterialName;
        }
        #endregion

        #region Propertie

        /// <summary>
        /// Each get builds a new delegate over this instance, so setting a name after taking the
        /// delegate still affects its result.
        /// </summary>
        public Predicate<MaterialMapImpl> findByEsa { get { return new Predicate<MaterialMapImpl>(isEsaParamEqual); } }
        public Predicate<MaterialMapImpl> findByTeklaName { get { return new Predicate<MaterialMapImpl>(isTeklaParamEqual); } }
        public Predicate<MaterialMapImpl> findBySdnfName { get { return new Predicate<MaterialMapImpl>(isSdnfMtrl); } }

        public String teklaMaterialName { get { return m_teklaMaterialName; } set { m_teklaMaterialName = value; } }
        public Material material { get { return m_material; } set { m_material = value; } }
        public String esaMaterialName { get { return m_esaMaterialName; } set { m_esaMaterialName = value; } }
        public String sdnfMtrlName { get { return m_sdnfName; } set { m_sdnfName = value; } }
        #endregion

        private string m_teklaMaterialName;
        private Material m_material;
        private string m_esaMaterialName;
        private string m_sdnfName;
    }
}
