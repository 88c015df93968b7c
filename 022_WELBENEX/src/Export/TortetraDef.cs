namespace WELBENEX.Export
{
    /// <summary>
    /// Tag and attribute names of the exchange data file.
    /// </summary>
    internal static class TortetraDef
    {
        public const string CONTAINER_CONTAINER = "container";
        public const string XML_TABLE = "table";
        public const string OBJ_TAG = "obj";
        public const string PROP_TAG = "p";
        public const string ID_ATTR = "id";
        public const string T_ATTR = "t";
        public const string NAME_ATTR = "nm";
        public const string V_ATTR = "v";
        public const string I_ATTR = "i";
        public const string N_ATTR = "n";
    }

    internal static class DefTag
    {
        public const string CONTAINER = "container";
        public const string TABLE = "table";
        public const string OBJECT = "obj";
        public const string ROW = "row";
        public const string PROPERTY = "p";
        public const string ATTR_ID = "id";
        public const string ATTR_TYPE = "t";
        public const string ATTR_VALUE = "v";
        public const string ATTR_INDEX = "i";
    }

    internal static class XmlTag
    {
        public static class Name
        {
            public const string obj = "obj";
        }

        public static class Attribute
        {
            public const string value = "v";
            public const string name = "n";
        }
    }

    /// <summary>
    /// Text shown after a referenced cross-section name.
    /// </summary>
    internal static class def
    {
        public const string LOOKUP_DELMITER = "";
    }

    internal static class DefProgId
    {
        public const string PROJECT = "project";
    }

    /// <summary>
    /// A cross-section of this kind takes its catalogue data from its map entry
    /// (crossSectionMap) instead of the parametric catalogue (GeometricCssDb).
    /// </summary>
    internal static class Css
    {
        public const Structure.CrossSection.CssGeometryType rectangle = Structure.CrossSection.CssGeometryType.Library;
    }
}
