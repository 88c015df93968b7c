/*
 * Builds Predicate delegates for finding cross sections and their mappings in lists. Each
 * predicate reads one field of this instance: the Etabs, Tekla or plain name string, or a
 * reference CrossSection. It asserts through DBCCond.Require that the field is set before
 * comparing. Type-specific predicates first check the candidate's runtime mapping class, so
 * entries of other mapping types return false. The properties create a new delegate on every get,
 * bound to this instance.
 */
using System;
using WELBENEX.Mapping;
using WELBENEX.Structure;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Helpers
{
    public class CssMapPredicate
    {
        public CssMapPredicate()
        { }

        public CssMapPredicate(String _etabsName)
        {
            m_etabsName = _etabsName;
        }

        /// <summary>
        /// Sets only the reference cross section used by the two ESA-mapping predicates; the name
        /// fields stay null.
        /// </summary>
        public CssMapPredicate(CrossSection _css)
        {
            m_esaCss = _css;
        }

        #region Functs

        /// <summary>
        /// Matches only TeklaCrossSection entries whose teklaName equals teklaName exactly;
        /// requires teklaName to be set.
        /// </summary>
        public bool isTeklaCss(CrossSectionMapImpl _compCss)
        {
            DBCCond.Require(m_teklaName != null, "Etabs name is not set");
            if (_compCss is TeklaCrossSection && m_teklaName == ((TeklaCrossSection)_compCss).teklaName)
                return true;
            return false;
        }

        public bool isEtabsCss(CrossSectionMapImpl _compCss)
        {
            DBCCond.Require(m_etabsName != null, "Etabs name is not set");
            if (_compCss is EtabsCrossSection && m_etabsName == ((EtabsCrossSection)_compCss).etabsName)
                return true;
            return false;
        }

        public bool isCssSameName(CrossSection _compCss)
        {
            DBCCond.Require(m_cssName != null, "CrossSection name is not set");
            return m_cssName.Equals(_compCss.name);
        }

        /// <summary>
        /// Compares cssName, not a separate SDNF field, with the entry's sdnfName while ignoring
        /// case, so 'HEA200' matches 'hea200'; non-SDNF entries give false.
        /// </summary>
        public bool isSdnfName(CrossSectionMapImpl _compCss)
        {
            DBCCond.Require(m_cssName != null, "CrossSection name is not set");

            if (_compCss is SdnfCrossSection && m_cssName.Equals(((SdnfCrossSection)_compCss).sdnfName, StringComparison.OrdinalIgnoreCase))
                return true;
            return false;
        }

        /// <summary>
        /// Only an EtabsCrossSection can match. Its section name, catalog id and catalog item must
        /// all equal those of the reference section's own mapping, and a reference without a
        /// mapping never matches.
        /// </summary>
        public bool isEsaCss(CrossSectionMapImpl _compCss)
        {
            DBCCond.Require(m_esaCss != null, "CrossSection object is not set");

            if (_compCss is EtabsCrossSection &&
                m_esaCss.crossSectionMap != null &&
                m_esaCss.crossSectionMap.esaSectionName == _compCss.esaSectionName &&
                m_esaCss.crossSectionMap.esaCatalogId == _compCss.esaCatalogId &&
                m_esaCss.crossSectionMap.esaCatalogItem == _compCss.esaCatalogItem)
                return true;

            return false;
        }

        /// <summary>
        /// Uses the same three-field test as isEsaCss but for TeklaCrossSection entries, and a null
        /// candidate returns false.
        /// </summary>
        public bool isEsaCssTekla(CrossSectionMapImpl _compCss)
        {
            DBCCond.Require(m_esaCss != null, "CrossSection object is not set");

            if (_compCss != null &&
                _compCss is TeklaCrossSection &&
                m_esaCss.crossSectionMap != null &&
                m_esaCss.crossSectionMap.esaSectionName == _compCss.esaSectionName &&
                m_esaCss.crossSectionMap.esaCatalogId == _compCss.esaCatalogId &&
                m_esaCss.crossSectionMap.esaCatalogItem == _compCss.esaCatalogItem)
                return true;

            return false;
        }
        #endregion

        #region Properties
        public Predicate<CrossSectionMapImpl> esaCssTekla { get { return new Predicate<CrossSectionMapImpl>(isEsaCssTekla); } }
        public Predicate<CrossSectionMapImpl> teklaCss { get { return new Predicate<CrossSectionMapImpl>(isTeklaCss); } }
        public Predicate<CrossSectionMapImpl> etabsCss { get { return new Predicate<CrossSectionMapImpl>(isEtabsCss); } }
        public Predicate<CrossSection> byName { get { return new Predicate<CrossSection>(isCssSameName); } }
        public Predicate<CrossSectionMapImpl> sdnfName { get { return new Predicate<CrossSectionMapImpl>(isSdnfName); } }
        public Predicate<CrossSectionMapImpl> esaMapCss { get { return new Predicate<CrossSectionMapImpl>(isEsaCss); } }

        public String etabsName { get { return m_etabsName; } set { m_etabsName = value; } }
        public String teklaName { get { return m_teklaName; } set { m_teklaName = value; } }

        public String cssName { get { return m_cssName; } set { m_cssName = value; } }
        public CrossSection esaCss { get { return m_esaCss; } set { m_esaCss = value; } }
        #endregion

        private String m_etabsName;
        private String m_cssName;
        private String m_teklaName;
        private CrossSection m_esaCss;
    }
}
