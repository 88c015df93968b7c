/*
 * Names the elements, attributes and XPath strings of a mapping XML. Under a root Database element
 * it holds a detail part and separate parts for cross-section and material mappings. Byte enums
 * give the database kind and the application kind. The Q_ strings are built from DATABASE_TAG and
 * a child tag, so renaming either constant needs the paths changed too.
 */
using System;

namespace WELBENEX.Mapping
{
    #region XML Mapping defs
    public struct XmlMapDef
    {
        public const string DATABASE_TAG = "Database";
        public const string DATABASE_DETAIL_TAG = "DatabaseDetail";
        public const string CROSSSECTIONS_MAPPING_TAG = "CrossSectionsMapping";
        public const string MATERIALS_MAPPING_TAG = "MaterialsMapping";
        public const string NAME_TAG = "Name";
        public const string TYPE_TAG = "Type";
        public const string APPLICATION_TAG = "Application";
        public const string CROSSSECTION_TAG = "CrossSection";
        public const string MATERIAL_TAG = "Material";

        public const string SECTION_NAME_TAG = "EsaSectionName";
        public const string CATALOG_NAME_TAG = "EsaCatalogName";
        public const string CATALOG_ID_TAG = "EsaCatalogId";

        public const string MATERIAL_NAME_TAG = "EsaMaterial";
        public const string NATIONAL_NAME_TAG = "NationalCode";
        public const string MATERIAL_TYPE_TAG = "MaterialType";

        public const string TEKLAMATERIAL_NAME = "TeklaMaterial";
        public const string TEKLACSS_NAME = "TeklaName";
        public const string TEKLACSSTYPE_NAME = "TeklaType";

        public const string ETABSCSS_NAME = "EtabsName";

        public const string SDNFCSS_NAME = "SdnfName";
        public const string SDNFMTRL_NAME = "SdnfName";

        public const string VERSION_ATR = "version";
        public const string MINOR_VERSION_ATR = "minorVersion";
        public const string MAJOR_VERSION_ATR = "majorVersion";

        public const string ID_ATR = "id";
        public const string DBTYPE_ATR = "dbType";
        public const string TYPE_ATR = "type";

        /// <summary>
        /// These texts are the MappingDbType member names in lower case: "master" for MASTER and
        /// "user" for USER.
        /// </summary>
        public const string MASTER_VALUE = "master";
        public const string USER_VALUE = "user";

        /// <summary>
        /// Relative paths: evaluated from the document node, Q_DBDETAIL selects the DatabaseDetail
        /// children of the root Database element. From any other node it finds only a Database
        /// child of that node.
        /// </summary>
        public const string Q_DBDETAIL = "Database/DatabaseDetail";
        public const string Q_MATERIALS = "Database/MaterialsMapping";
        public const string Q_CROSSECTIONS = "Database/CrossSectionsMapping";

    }

    public enum MappingDbType : byte
    {
        MASTER = 0,
        USER = 1,
    }
    public enum MappingDbAppType : byte
    {
        /// <summary>
        /// EMPTY is 0, so a default MappingDbAppType reads as no application.
        /// </summary>
        EMPTY = 0,
        ETABS = 1,
        TEKLA = 2,
        SDNF = 3,
    }
    #endregion
}
