/*
 * Holds the fixed configuration section names and a file attribute name, shared as constant lookup
 * keys.
 */
namespace CyvaLia {
    struct CfgDefs {
        public const string CONFIG_TAG = "Configuration";
        public const string MAPINFO_TAG = "MappingInfo";
        public const string CSSMAP_TAG = "CssMap";
        public const string LOGGER_TAG = "Logger";
        public const string FILENAME_ATR = "file";
    }
}
