/*
 * Groups string constants: values for folder names under the c_layout prefix, and values for XML
 * element and attribute names under the c_xml prefixes. Each is a const, so any assembly that uses
 * one copies the value in at compile time and must be rebuilt when that value changes.
 */
namespace ZalraVanProperties.Model.Infrastructure
{
    public static class XEP_Constants
    {
        /// <summary>
        /// Beam, Column, BeamAsSlab and Rectangle also appear as element-name values below. They
        /// are separate constants, so changing the folder value leaves the matching element value
        /// unchanged.
        /// </summary>
        public const string c_layoutSectionCheckFolderName = "SectionCheck";
        public const string c_layoutNameUnrecognized = "Unrecognized";
        public const string c_layoutLayoutsFolderName = "Layouts";
        public const string c_layoutBeamFolderName = "Beam";
        public const string c_layoutColumnFolderName = "Column";
        public const string c_layoutBeamAsSlabFolderName = "BeamAsSlab";
        public const string c_layoutRectangleFolderName = "Rectangle";

        public const string c_xmlElemNameLongitudinalReinforcementLayoutsDataCache = "LongitudinalReinforcementLayoutsDataCache";
        public const string c_xmlElemNameShearReinforcementLayoutsDataCache = "ShearReinforcementLayoutsDataCache";
        public const string c_xmlElemNameFreeLayoutsDataCache = "FreeLayoutsDataCache";
        public const string c_xmlElemNameBeam = "Beam";
        public const string c_xmlElemNameColumn = "Column";
        public const string c_xmlElemNameBeamAsSlab = "BeamAsSlab";
        public const string c_xmlElemNameRectangle = "Rectangle";
        public const string c_xmlElemNameFreeLayouts = "FreeLayouts";
        public const string c_xmlElemNameIcons = "Icons";
        public const string c_xmlElemNameShearReinforcementLayouts = "ShearReinforcementLayouts";
        public const string c_xmlElemNameFreeLayout = "FreeLayout";
        /// <summary>
        /// CrossSectionType and Name sit among the element names but carry the c_xmlAtt prefix.
        /// </summary>
        public const string c_xmlAttCrossSectionType = "CrossSectionType";
        public const string c_xmlAttName = "Name";
        public const string c_xmlElemNameCSS = "CSS";
        public const string c_xmlElemNameShape = "Shape";
        public const string c_xmlElemNameShapePoint = "ShapePoint";
    }
}
