/*
 * Constant table and column names for hand-built SQL against the core tables. Table names come
 * from DatabaseNames, so a change there moves both VDatabase and CDbSetDefinition together. Column
 * names are literals here and must match the schema by hand.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Table and column names of the core tables for hand-built SQL: per table its name (TABLENAME), its row id
    /// column (THIS) and its columns.
    /// </summary>
    public static class VDatabase
    {
        /// <summary>
        /// These are const fields, so their values are compiled into every assembly that uses them;
        /// after a change, dependent assemblies need rebuilding or they keep the old names.
        /// </summary>
        public static class FN_TABOBJECT
        {
            public const string TABLENAME = DatabaseNames.TabObject;
            /// <summary>
            /// Other tables name their ObjectID column with the same literal as this key column.
            /// </summary>
            public const string THIS = "ObjectID";
            public const string OBJECT_NAME = "ObjectName";
        }

        public static class FN_TABRELATION
        {
            public const string TABLENAME = DatabaseNames.TabRelation;
            public const string THIS = "RelationID";
            /// <summary>
            /// A relation row ties two objects: ObjectID and RelationObjectID hold the two ends,
            /// and RelationName tells which kind of link it is.
            /// </summary>
            public const string OBJECTID = "ObjectID";
            public const string RELATION_OBJECT_ID = "RelationObjectID";
            public const string RELATION_NAME = "RelationName";
            /// <summary>
            /// The RELATION_NAME_* constants are values stored in the RelationName column, not
            /// column names. They are taken from RelationNames, so SQL filters match the rows
            /// written through that class.
            /// </summary>
            public const string RELATION_NAME_PROJECT_PHASE = RelationNames.Project_Phase;
            public const string RELATION_NAME_PHASE_PHASE = RelationNames.Phase_Phase;
            public const string RELATION_NAME_PHASE_ELEMENT = RelationNames.PhaseElement_Phase;
            public const string RELATION_NAME_PHASE_ELEMENT_ELEMENT = RelationNames.PhaseElement_Element;
        }

        public static class FN_TABATTRIBGENERAL
        {
            public const string TABLENAME = DatabaseNames.AttribGeneral;
            public const string THIS = "AttribGeneralID";
            public const string OBJECTID = "ObjectID";
            public const string NAME = "Name";
            public const string DESCRIPTION = "Description";
            public const string USER_ROLE_ID = "UserRoleID";
            public const string USER_ID = "UserID";
            public const string APP_ID = "AppID";
        }

        public static class FN_TABATTRIBPHASE
        {
            public const string TABLENAME = DatabaseNames.AttribPhase;
            public const string THIS = "AttribPhaseID";
            public const string OBJECTID = "ObjectID";
            public const string NR = "Nr";
            public const string START_DATE = "StartDate";
            public const string END_DATE = "EndDate";
            public const string PRODUCTION_DATE = "ProductionDate";
            public const string PHASE_TYPE_ID = "PhaseTypeID";
            public const string COLOR = "Color";
        }

        public static class FN_TABATTRIBPHASEELEMENT
        {
            public const string TABLENAME = DatabaseNames.AttribPhaseElement;
            public const string THIS = "AttribPhaseElementID";
            public const string OBJECTID = "ObjectID";
            public const string PROGRESS = "Progress";
            public const string DATE = "Date";
        }
    }

    /// <summary>The table names that the data sets fill and write.</summary>
    public static class CDbSetDefinition
    {
        /// <summary>
        /// Because these share DatabaseNames with VDatabase, Table_Object and Table_Relation equal
        /// FN_TABOBJECT.TABLENAME and FN_TABRELATION.TABLENAME.
        /// </summary>
        public const string Table_Object = DatabaseNames.TabObject;
        public const string Table_Relation = DatabaseNames.TabRelation;
        public const string Table_AttribElement = DatabaseNames.AttribElement;
        public const string Table_AttribPicture = DatabaseNames.AttribPicture;
        public const string Table_AttribObjectLog = DatabaseNames.AttribObjectLog;
    }
}
