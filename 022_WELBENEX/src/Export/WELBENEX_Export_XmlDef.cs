/*
 * Holds the fixed names used to read and write XML. DefXml names the tags and attributes of the
 * definition section, DataXml those of the data section, and the enums below give byte codes for
 * structural options. The two structs share some attribute texts ("x", "t", "v") but differ on
 * others, such as the name attribute and the boolean words, so each section must use its own set.
 * Nothing here holds state or runs. Constants are inlined where they are used, and every enum is
 * backed by byte, so a cast from a number is not checked against the named members.
 */
using System;

namespace WELBENEX.Export
{
    #region XML Def structs
    /// <summary>
    /// Every tag name starts with "def_" except ENUM_ITEM_TAG ("it_enum"), so code that picks tags
    /// by that prefix will not catch enum items.
    /// </summary>
    internal struct DefXml
    {
        public const string PROJECT_TAG = "def_project";
        public const string CONTAINER_TAG = "def_container";
        public const string TABLE_TAG = "def_table";
        public const string SUBTABLE_TAG = "def_subtable";
        public const string PROPERTY_TAG = "def_property";
        public const string REFERENCE_TAG = "def_ref";
        public const string ENUM_TAG = "def_enum";
        public const string ENUM_ITEM_TAG = "it_enum";
        public const string NAMESPACE_ATR = "xmlns";
        public const string ID_ATR = "id";
        public const string CLSID_ATR = "clsid";
        public const string NAME_ATR = "name";
        public const string TYPE_ATR = "type";
        /// <summary>
        /// Same text as DataXml.INDEX_ATR, so index attributes read alike in both sections.
        /// </summary>
        public const string INDEX_ATR = "x";
        public const string SIZE_ATR = "size";
        public const string LIBRARY_ATR = "library";
        public const string HETERO_ATR = "hetero";
        public const string PROGID_ATR = "progid";
        public const string FLAG_ATR = "flag";
        public const string COMMENT_ATR = "t";
        public const string VALUE_ATR = "v";
        public const string READONLY_ATR = "readonly";

        /// <summary>
        /// Booleans in the definition section are written as these words, while DataXml uses "1"
        /// and "0"; a reader must use the pair that matches the section it parses.
        /// </summary>
        public const string YES_VALUE = "yes";
        public const string NO_VALUE = "no";

        /// <summary>
        /// This namespace string equals DataXml.TORTETRA_NAMESPACE, so changing one without the
        /// other makes the two sections disagree.
        /// </summary>
        public const string ESA_NAMESPACE = "http://www.tortetra.cz";
    }

    internal struct DataXml
    {
        public const string PROJECT_TAG = "project";
        public const string DEF_TAG = "def";
        public const string CONTAINER_TAG = "container";
        public const string OBJECT_TAG = "obj";

        public const string TABLE_TAG = "table";
        public const string HEADER_TAG = "h";
        public const string ROW_TAG = "row";

        public const string PARAM_TAG_PREFIX = "p";
        public const string HEADER_TAG_PREFIX = "h";

        public const string NAMESPACE_ATR = "xmlns";
        public const string URI_ATR = "uri";
        public const string ID_ATR = "id";
        public const string COMMENT_ATR = "t";
        public const string VALUE_ATR = "v";
        /// <summary>
        /// The data section has three separate name attributes: "i" for the internal object name,
        /// "n" for the object name and "nm" for NAME_ATR, which INTERNAL_OBJNAME_QUERY filters on.
        /// DefXml.NAME_ATR is "name", not "nm".
        /// </summary>
        public const string INTERNAL_OBJECT_NAME_ATR = "i";
        public const string OBJECT_NAME_ATR = "n";
        public const string NAME_ATR = "nm";
        public const string INDEX_ATR = "x";

        public const string TORTETRA_NAMESPACE = "http://www.tortetra.cz";
        public const string TORTETRA_NM_PREFIX = "tortetra";

        public const string TRUE_VALUE = "1";
        public const string FALSE_VALUE = "0";

        public const string INTERNAL_OBJNAME_QUERY = "/project/container/table/obj[@nm='{0}']";

    }

    internal interface IXmlIndex
    {
        /// <summary>
        /// One settable int position on each implementing type; nothing here limits its range.
        /// </summary>
        int index { get; set; }
    }
    #endregion

    #region ESA Support Enums

    //Definition of line support align type
    public enum Alignment : byte
    {
        Default = 0,
        centre_line = 1,
        top_surface = 2,
        bottom_surface = 3,
        left_surface = 4,
        right_surface = 5
    }

    //Definition of coordinate definition (absolute or relative)
    public enum CoordDef : byte
    {
        /// <summary>
        /// Same 0/1 codes as Geometry.CoordinateDefinition, so a cast between the two maps Abso to
        /// Absolute and Rela to Relative.
        /// </summary>
        Abso = 0,
        Rela = 1
    }

    //Definition of CSS parameter type (ParamType)
    public enum CssParamType : byte
    {
        from_DB = 0,
        variable = 1
    }

    //Definition of CSS type (TypeExp)
    public enum CssTypeExp : byte
    {
        prismatic = 0,
        param_haunch = 1,
        two_Css = 2
    }

    //Definition of fem (fem_type)
    public enum Fem : byte
    {
        standard = 0,
        axial_force_only = 1
    }

    //Thickness in mm, data base
    public enum DbThickness : byte
    {
        /// <summary>
        /// Values are list positions, not millimetres. (byte)DbThickness.th20 is 5 and th100 is 14,
        /// so code that needs the thickness must map each name to its size itself.
        /// </summary>
        th6 = 0,
        th8 = 1,
        th10 = 2,
        th12 = 3,
        th15 = 4,
        th20 = 5,
        th25 = 6,
        th30 = 7,
        th35 = 8,
        th40 = 9,
        th45 = 10,
        th50 = 11,
        th60 = 12,
        th75 = 13,
        th100 = 14
    }

    //Definition of element type
    public enum ElementType : byte
    {
        /// <summary>
        /// general is 0, so default(ElementType) and an unset field read as general.
        /// </summary>
        general = 0,
        beam = 1,
        column = 2,
        gable_column = 3,
        secondary_column = 4,
        rafter = 5,
        purling = 6,
        roof_brasing = 7,
        wall_bracing = 8,
        girt = 9,
        truss_chord = 10,
        truss_diagonal = 11,
        plate_rib = 12,
        beam_slab = 13
    }

    //Type of FEM model
    public enum FemModel : byte
    {
        Isotropic = 0,
        Orthotropic = 1,
        Membrane = 2,
        Load_panel = 3,
        Isotropic_with_beam = 4,
        Isotropic_from_beam = 5,
        Orthotropic_from_beam = 6,
        Membrane_with_beam = 7,
        Load_panel_with_beam = 8,
        Orthotropic_with_beam = 9
    }

    //Haunch or tapper position in the element (Position_absol)
    public enum HaunchPosition : byte
    {
        End_total_length = 0,
        Begin_total_length = 1,
        End = 2,
        Begin = 3,
        Both_total_length = 4,
        Both = 5
    }
    public enum EdgeIndex : byte
    {
        Edge1 = 0
    }
    //Definition of edge type
    public enum EdgeType : byte
    {
        /// <summary>
        /// Codes 3 and 8 have no member, so casting those numbers gives an unnamed value that no
        /// case label for a member will match.
        /// </summary>
        Line = 0,
        Circle_arc = 1,
        Circle_by_centre_and_vertex = 2,
        Circle_by_3_pts = 4,
        Parabolic_arc = 5,
        Bezier = 6,
        Spline = 7,
        Linestrip = 9
    }

    //Position of hinge in the element
    public enum HingePosition : byte
    {
        /// <summary>
        /// Both is 2, not Begin | End (0 | 1 = 1), so these codes are plain choices and cannot be
        /// combined as bits.
        /// </summary>
        Begin = 0,
        End = 1,
        Both= 2
    }
    //Hinge force type
    public enum HingeForceType: byte
    {
        Rigid = 0,
        Fixed = 1,
        Flexible = 2
    }
    //Definition of element coordinate system
    public enum ElementCoordSys : byte
    {
        /// <summary>
        /// Values work as bit masks: upper_left 10 is upper 2 | left 8, and bottom_right 20 is
        /// bottom 4 | right 16, so a side can be tested with &amp;. No member is 0, so
        /// default(ElementCoordSys) has no name.
        /// </summary>
        center = 1,
        upper = 2,
        bottom = 4,
        left = 8,
        upper_left = 10,
        bottom_left = 12,
        right = 16,
        upper_right = 18,
        bottom_right = 20
    }
    //Local direction of line member
    public enum Lcs : byte
    {
        standard = 0,
        y_by_vector = 1,
        z_by_vector = 2,
        y_by_point = 3,
        z_by_point = 4,
        z_from_UCS = 5
    }
    public enum MemberSysBeam: byte
    {
        /// <summary>
        /// Same 1, 2, 4 codes as MemberSysPlat and as center, upper and bottom in ElementCoordSys.
        /// No member is 0.
        /// </summary>
        centre = 1,
        top = 2,
        bottom = 4
    }
    public enum MemberSysPlat : byte
    {
        centre = 1,
        top = 2,
        bottom = 4
    }
    //Definition of nonlinear initial stress
    public enum NonLinInitStress : byte
    {
        Press_only = 0,
        Tension_only = 1,
        Limit_force = 2,
        Gap = 3
    }
    public enum PointDefinition : byte
    {
        Standart = 0,
        Linear_Combination = 1,
        Distance_from_node = 2
    }
    public struct ReportId
    {
        /// <summary>
        /// In declaration order the codes rise by one from 11 up to REPID_POINTMOMENTLINE_LOADED at
        /// 48.
        /// </summary>
        public const uint REPID_LAYER_LOADED = 11;
        public const uint REPID_MATERIALS_LOADED = 12;
        public const uint REPID_CROSSSECTION_LOADED = 13;
        public const uint REPID_ARBIT_PROFIL_LOADED = 14;

        public const uint REPID_NODES_LOADED = 15;
        public const uint REPID_POINTSUPPORT_LOADED = 16;
        public const uint REPID_BEAMS_LOADED = 17;
        public const uint REPID_HINGES_LOADED = 18;
        public const uint REPID_HINGES2DMEMBER_LOADED = 19;
        public const uint REPID_LINESUPPORTLINE_LOADED = 20;
        public const uint REPID_POINTSUPPORTLINE_LOADED = 21;
        public const uint REPID_SLABS_LOADED = 22;
        public const uint REPID_SUBREGION_LOADED = 23;
        public const uint REPID_OPENING_LOADED = 24;
        public const uint REPID_INTERNAL_EDGES_LOADED = 25;
        public const uint REPID_LINESUPPORTEDGE_LOADED = 26;
        public const uint REPID_LOADGROUPS_LOADED = 27;
        public const uint REPID_LOADCASES_LOADED = 28;
        public const uint REPID_LOADCOMBINATION_LOADED = 29;
        public const uint REPID_LINEFORCEEDGE_LOADED = 30;
        public const uint REPID_LINEFORCEFREE_LOADED = 31;
        public const uint REPID_LINEFORCELINE_LOADED = 32;
        public const uint REPID_LINEMOMENTEDGE_LOADED = 33;
        public const uint REPID_LINEMOMENTLINE_LOADED = 34;
        public const uint REPID_LINEROTATIONLINE_LOADED = 35;
        public const uint REPID_LINETHERMAL_LOADED = 36;
        public const uint REPID_LINETRANSLATIONLINE_LOADED = 37;
        public const uint REPID_POINTFORCEFREE_LOADED = 38;
        public const uint REPID_POINT_FORCELINE_LOADED = 39;
        public const uint REPID_POINTFORCEPOINT_LOADED = 40;
        public const uint REPID_POINTMOMENTFREE_LOADED = 41;
        public const uint REPID_POINTMOMENTPOINT_LOADED = 42;
        public const uint REPID_POINTROATIONLINE_LOADED = 43;
        public const uint REPID_POINTTRANSLATIONLINE_LOADED = 44;
        public const uint REPID_SURFACEFORCEFREE_LOADED = 45;
        public const uint REPID_SURFACEFORCESURFACE_LOADED = 46;
        public const uint REPID_SURFACETHERMALSURFACE_LOADED = 47;
        public const uint REPID_POINTMOMENTLINE_LOADED = 48;
        public const uint REPID_HAUNCH_LOADED = 48;
    }
    //Definition of element shape
    public enum Shape : byte
    {
        Line = 0,
        Arc = 1,
        Parabolic_arc = 2,
        Bezier_curve = 3,
        Spline = 4,
        Polyline = 5,
        POINT = 6
    }
    //Type of slab
    public enum SlabType : byte
    {
        plate = 0,
        wall = 1,
        shell = 2
    }
    //Force distribution (List_FCDistributionType)
    public enum SupportForceType : byte
    {
        Free = 0,
        Rigid = 1,
        Flexible = 2,
        StaticMove = 3
    }
    //Definition of support line type
    public enum SupportLineType : byte
    {
        /// <summary>
        /// Code 1 has no member.
        /// </summary>
        Line = 0,
        Wall = 2
    }
    //Support types that are not imported on beams
    public enum SupportType : byte
    {
        /// <summary>
        /// Starts at 1, so the default value 0 names no support type.
        /// </summary>
        Mte = 1,
        OffSet = 2
    }
    //Definition of support node type
    public enum SupportNodeType : byte
    {
        Standard = 0,
        Column = 1
    }
    public enum ThicknessType : byte
    {
        constant = 0,
        variable = 1
    }
    //Definition of UCS type
    public enum UcsType : byte
    {
        vector = 0,
        angle = 1
    }
        #endregion
}
