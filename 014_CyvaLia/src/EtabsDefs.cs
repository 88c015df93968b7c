/*
 * Collects the string and character constants for a line-based model text format. Section headers
 * start with a dollar sign and a space, and value lines start with a two-space indent. Fields are
 * split on spaces and double quotes. Every member is a compile-time const, so the values can serve
 * as switch case labels and can be joined into new constants without runtime setup, as UNITS and
 * TITLE are.
 */
namespace CyvaLia {
    struct EtabsDefs {
        public const string EMPTY_LINE = "";

        /// <summary>
        /// Every header constant below begins with this two-character prefix. A line can therefore
        /// be sorted as a header or a value line before its full text is compared.
        /// </summary>
        public const string PREFIX_CONTR = "$ ";
        /// <summary>
        /// This is two spaces. UNITS and TITLE further down put it in front of an entity keyword,
        /// giving "  UNITS", for example.
        /// </summary>
        public const string PREFIX_VALUE = "  ";
        /// <summary>
        /// A tokenizer needs both separators: spaces split a value line into fields, and double
        /// quotes mark the bounds of a quoted field.
        /// </summary>
        public const char   SEPARATOR_WS = ' ';
        public const char   SEPARATOR_QU = '"';

        public const string CSS_FILE_PATH = "FILE";

        //ETABS control entities
        public const string FILE_CONTR = "$ File";
        /// <summary>
        /// Headers only match when the exact text matches, including case and inner words. A line
        /// reading just "$ STORIES" is not equal to STORIES_CONTR, whose full value carries " - IN
        /// SEQUENCE FROM TO".
        /// </summary>
        public const string PROGRAM_CONTR = "$ PROGRAM INFORMATION";
        public const string CONTROLS_CONTR = "$ CONTROLS";
        public const string STORIES_CONTR = "$ STORIES - IN SEQUENCE FROM TO";
        public const string DIAPHRAGM_CONTR = "$ DIAPHRAGM NAMES";
        public const string GRIDS_CONTR = "$ GRIDS";
        public const string MATERIAL_CONTR = "$ MATERIAL PROPERTIES";
        public const string FRAME_SECTIONS_CONTR = "$ FRAME SECTIONS";
        public const string AUTOSECTION_CONTR = "$ AUTO SELECT SECTION LISTS";
        public const string NONPRISMATIC_SECTIONS_CONTR = "$ NONPRISMATIC SECTIONS";
        public const string REBARDEFINITION_CONTR = "$ REBAR DEFINITIONS";
        public const string CONCRETESECTION_CONTR = "$ CONCRETE SECTIONS";
        public const string SHELLPROP_CONTR = "$ WALL/SLAB/DECK PROPERTIES";
        public const string LINKPROP_CONTR = "$ LINK PROPERTIES";
        public const string PIER_SPANDREL_CONTR = "$ PIER/SPANDREL NAMES";
        public const string POINT_COORDINATES_CONTR = "$ POINT COORDINATES";
        public const string LINE_CONNECTIVITIES_CONTR = "$ LINE CONNECTIVITIES";
        public const string AREA_CONNECTIVITIES_CONTR = "$ AREA CONNECTIVITIES";
        public const string GROUPS_CONTR = "$ GROUPS";
        public const string POINT_ASSIGNS_CONTR = "$ POINT ASSIGNS";
        public const string LINE_ASSIGNS_CONTR = "$ LINE ASSIGNS";
        public const string AREA_ASSIGNS_CONTR = "$ AREA ASSIGNS";
        public const string STATIC_LOADS_CONTR = "$ STATIC LOADS";
        public const string POINT_OBJECT_LOADS_CONTR = "$ POINT OBJECT LOADS";
        public const string LINE_OBJECT_LOADS_CONTR = "$ LINE OBJECT LOADS";
        public const string AREA_OBJECT_LOADS_CONTR = "$ AREA OBJECT LOADS";
        public const string ANALYSIS_OPTIONS_CONTR = "$ ANALYSIS OPTIONS";
        /// <summary>
        /// This name has no _CONTR suffix, but its value has the same dollar-space header form as
        /// its neighbours.
        /// </summary>
        public const string FUNCTIONS = "$ FUNCTIONS";
        public const string RESPONSE_SPECTRUM_CASES_CONTR = "$ RESPONSE SPECTRUM CASES";
        public const string STATIC_NONLINEAR_CASES_CONTR = "$ STATIC NONLINEAR CASES";
        public const string LOAD_COMBINATIONS_CONTR = "$ LOAD COMBINATIONS";
        public const string STEEL_DESIGN_PREFERENCES_CONTR = "$ STEEL DESIGN PREFERENCES";
        public const string STEEL_DESIGN_OVERWRITES_CONTR = "$ STEEL DESIGN OVERWRITES";
        public const string CONCRETE_DESIGN_PREFERENCES_CONTR = "$ CONCRETE DESIGN PREFERENCES";
        public const string COMPOSITE_DESIGN_PREFERENCES_CONTR = "$ COMPOSITE DESIGN PREFERENCES";
        public const string WALL_DESIGN_PREFERENCES_CONTR = "$ WALL DESIGN PREFERENCES";
        public const string PIER_DESIGN_OVERWRITES_CONTR = "$ PIER DESIGN OVERWRITES";
        public const string SPANDREL_DESIGN_OVERWRITES_CONTR = "$ SPANDREL DESIGN OVERWRITES";
        public const string DIMENSION_LINES_CONTR = "$ DIMENSION LINES";
        public const string DEVELOPED_ELEVATIONS_CONTR = "$ DEVELOPED ELEVATIONS";
        public const string LOG_CONTR = "$ LOG";
        public const string END_OF_MODEL_FILE_CONTR = "$ END OF MODEL FILE";

        //ETABS entities
        public const string PROGRAM_ENT = "PROGRAM";
        /// <summary>
        /// Entity keywords have no prefix. On a value line they follow the two-space indent, which
        /// is why UNITS and TITLE join PREFIX_VALUE to a keyword.
        /// </summary>
        public const string UNITS_ENT = "UNITS";
        public const string TITLE1_ENT = "TITLE1";
        public const string TITLE2_ENT = "TITLE2";
        public const string PREFERENCE_ENT = "PREFERENCE";
        public const string RLLF_ENT = "RLLF";
        public const string STORY_ENT = "STORY";
        public const string DIAPHRAGM_ENT = "DIAPHRAGM";
        public const string COORDSYSTEM_ENT = "COORDSYSTEM";
        public const string GRID_ENT = "GRID";
        public const string REFERENCEPLANE_ENT = "REFERENCEPLANE";
        public const string MATERIAL_ENT = "MATERIAL";
        public const string FRAMESECTION_ENT = "FRAMESECTION";
        public const string AUTOSECTION_ENT = "AUTOSECTION";
        public const string REBARDEFINITION_ENT = "REBARDEFINITION";
        public const string CONCRETESECTION_ENT = "CONCRETESECTION";
        public const string SHELLPROP_ENT = "SHELLPROP";
        public const string LINKPROP_ENT = "LINKPROP";
        public const string PIERNAME_ENT = "PIERNAME";
        public const string SPANDRELNAME_ENT = "SPANDRELNAME";
        /// <summary>
        /// POINT, LINE and AREA are each the start of longer keywords such as POINTASSIGN, LINELOAD
        /// and AREAASSIGN, so a starts-with test for "LINE" would also hit "LINELOAD".
        /// </summary>
        public const string POINT_ENT = "POINT";
        public const string LINE_ENT = "LINE";
        public const string AREA_ENT = "AREA";
        public const string GROUP_ENT = "GROUP";
        public const string POINTASSIGN_ENT = "POINTASSIGN";
        public const string LINEASSIGN_ENT = "LINEASSIGN";
        public const string AREAASSIGN_ENT = "AREAASSIGN";
        public const string LOADCASE_ENT = "LOADCASE";
        public const string SEISMIC_ENT = "SEISMIC";
        public const string WIND_ENT = "WIND";
        public const string POINTLOAD_ENT = "POINTLOAD";
        public const string LINELOAD_ENT = "LINELOAD";
        public const string AREALOAD_ENT = "AREALOAD";
        public const string ACTIVEDOF_ENT = "ACTIVEDOF";
        public const string DYNAMICS_ENT = "DYNAMICS";
        public const string PDELTA_ENT = "PDELTA";
        public const string MASSOPTIONS_ENT = "MASSOPTIONS";
        public const string FUNCTION_ENT = "FUNCTION";
        public const string RSCASE_ENT = "RSCASE";
        public const string STATICNLCASE_ENT = "STATICNLCASE";
        public const string COMBO_ENT = "COMBO";
        public const string STEELPREFERENCE_ENT = "STEELPREFERENCE";
        public const string STEELDATA_ENT = "STEELDATA";
        public const string CONCRETEPREFERENCE_ENT = "CONCRETEPREFERENCE";
        public const string COMPOSITEPREFERENCE_ENT = "COMPOSITEPREFERENCE";
        public const string WALLPREFERENCE_ENT = "WALLPREFERENCE";
        public const string PIERDATA_ENT = "PIERDATA";
        public const string SPANDRELDATA_ENT = "SPANDRELDATA";
        public const string DIMENSIONLINE_ENT = "DIMENSIONLINE";
        public const string ELEVATION_ENT = "ELEVATION";
        public const string STARTCOMMENTS_ENT = "STARTCOMMENTS";
        public const string ETABS_ENT = "ETABS";
        public const string ENDCOMMENTS_ENT = "ENDCOMMENTS";
        /// <summary>
        /// END is the start of ENDCOMMENTS in the same way, so it must be compared as a whole
        /// token.
        /// </summary>
        public const string END_ENT = "END";

        /// <summary>
        /// TITLE is built from TITLE1_ENT only, giving "  TITLE1", so a line starting "  TITLE2"
        /// does not begin with it.
        /// </summary>
        public const string UNITS = PREFIX_VALUE + UNITS_ENT;
        public const string TITLE = PREFIX_VALUE + TITLE1_ENT;

        /// <summary>
        /// These beam type values are bare upper-case words with no prefix. BEAMTYPE_LINE_VALUE has
        /// the same text as LINE_ENT, so only the position of the token in a line tells them apart.
        /// </summary>
        public const string BEAMTYPE_COLUMN_VALUE = "COLUMN";
        public const string BEAMTYPE_BEAM_VALUE = "BEAM";
        public const string BEAMTYPE_BRACE_VALUE = "BRACE";
        public const string BEAMTYPE_LINE_VALUE = "LINE";
    }
}
