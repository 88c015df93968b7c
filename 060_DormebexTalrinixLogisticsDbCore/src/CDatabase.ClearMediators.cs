/*
 * Hands out lazily created, cached mediators for this database and resets them so they are rebuilt
 * on next use. Each getter builds its mediator with this database on first read and keeps it in a
 * field. ClearMediators calls Clear on most cached mediators and nulls their fields, so the next
 * getter read builds a new instance. The file also checks, once per instance, whether the export
 * attribute table has a bending definition column and maps that column's type to a SqlDbType. It
 * also holds two nested data sets: one runs a caller-supplied select, the other stores the current
 * TIM mandant per user.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using Dormebex.Talrinix.Logistics.DataSets;
    using Dormebex.Talrinix.Logistics.DbCore.Catalogs;
    using Dormebex.Talrinix.Logistics.DbCore.Helpers;
    using Dormebex.Talrinix.Logistics.DbTools;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public partial class CDatabase : CDbConnection
    {
        /// <summary>
        /// Built on first read with this database and cached until ClearMediators nulls the field.
        /// The other getters in this file work the same way.
        /// </summary>
        public MaterialDiameterMediator MaterialDiameterMediator
        {
            get
            {
                if (materialDiameterMediator == null)
                    materialDiameterMediator = new MaterialDiameterMediator(this);

                return materialDiameterMediator;
            }
        }

        public MaterialReinforcingMeshMediator MaterialReinforcingMeshMediator
        {
            get
            {
                if (materialReinforcingMeshMediator == null)
                    materialReinforcingMeshMediator = new MaterialReinforcingMeshMediator(this);

                return materialReinforcingMeshMediator;
            }
        }

        public MaterialInsulationMaterialMediator MaterialInsulationMaterialMediator
        {
            get
            {
                if (materialInsulationMaterialMediator == null)
                    materialInsulationMaterialMediator = new MaterialInsulationMaterialMediator(this);

                return materialInsulationMaterialMediator;
            }
        }

        public MaterialBrickMediator MaterialBrickMediator
        {
            get
            {
                if (materialBrickMediator == null)
                    materialBrickMediator = new MaterialBrickMediator(this);

                return materialBrickMediator;
            }
        }

        public MaterialFixtureMediator MaterialFixtureMediator
        {
            get
            {
                if (materialFixtureMediator == null)
                    materialFixtureMediator = new MaterialFixtureMediator(this);

                return materialFixtureMediator;
            }
            // Only null is accepted, and any other value throws ArgumentException. Null clears and
            // drops the cached mediator, so the next get builds a new one. Null with nothing
            // cached does nothing.
            set
            {
                if (value != null)
                {
                    throw new ArgumentException("Only null to reset mediator!");

                }
                if (materialFixtureMediator != null)
                {
                    materialFixtureMediator.Clear();
                    materialFixtureMediator = null;
                }
            }
        }

        public MaterialPlacementPatternMediator MaterialPlacementPatternMediator
        {
            get
            {
                if (materialPlacementPatternMediator == null)
                    materialPlacementPatternMediator = new MaterialPlacementPatternMediator(this);

                return materialPlacementPatternMediator;
            }
        }

        public CollisionTypeMediator CollisionTypeMediator
        {
            get
            {
                if (collisionTypeMediator == null)
                    collisionTypeMediator = new CollisionTypeMediator(this);

                return collisionTypeMediator;
            }
        }

        public PlanningLevelTypeMediator PlanningLevelTypeMediator
        {
            get
            {
                // Cached in the field taskTypeMediator. ClearMediators does not reset that field,
                // so this instance stays cached across it.
                if (taskTypeMediator == null)
                    taskTypeMediator = new PlanningLevelTypeMediator(this);

                return taskTypeMediator;
            }
        }

        public bool TortetraProtEnabled
        {
            get
            {
                return _tortetraProtEnabled;
            }

            set
            {
                _tortetraProtEnabled = value;
            }
        }

        public Font2DMediator Font2DMediator
        {
            get
            {
                // ClearMediators does not reset font2DMediator, so the same instance stays cached
                // across it.
                if (font2DMediator == null)
                    font2DMediator = new Font2DMediator(this);
                return font2DMediator;
            }
        }

        public UserRightMediator UserRightMediator
        {
            get
            {
                if (userRightMediator == null)
                    userRightMediator = new UserRightMediator(this);
                return userRightMediator;
            }
        }

        public UserRightTypeMediator UserRightTypeMediator
        {
            get
            {
                if (userRightTypeMediator == null)
                    userRightTypeMediator = new UserRightTypeMediator(this);
                return userRightTypeMediator;
            }
        }

        public UserRoleMediator UserRoleMediator
        {
            get
            {
                if (userRoleMediator == null)
                    userRoleMediator = new UserRoleMediator(this);
                return userRoleMediator;
            }
        }

        /// <summary>
        /// Drops cached lookup data so the next getter read reloads it from the database. Each step
        /// checks for null first, so calling this twice, or before anything was loaded, is
        /// harmless.
        /// </summary>
        public void ClearMediators()
        {
            // projectMediator and userSettingsDataSet are only dropped, with no Clear call.
            if (projectMediator != null)
                projectMediator = null;

            // Element types and states are reset through their own public methods, which callers
            // can also use alone.
            ClearElementTypeMediator();

            if (sFunctionMediator != null)
            {
                sFunctionMediator.Clear();
                sFunctionMediator = null;
            }

            if (materialTypeMediator != null)
            {
                materialTypeMediator.Clear();
                materialTypeMediator = null;
            }

            if (objectTypeMediator != null)
            {
                objectTypeMediator.Clear();
                objectTypeMediator = null;
            }

            ClearStateMediator();

            if (relationTypeMediator != null)
            {
                relationTypeMediator.Clear();
                relationTypeMediator = null;
            }

            if (ppModuleMediator != null)
            {
                ppModuleMediator.Clear();
                ppModuleMediator = null;
            }

            if (ppReportsMediator != null)
            {
                ppReportsMediator.Clear();
                ppReportsMediator = null;
            }

            if (materialSteelGradeMadiator != null)
            {
                materialSteelGradeMadiator.Clear();
                materialSteelGradeMadiator = null;
            }

            if (materialLatticeGirderMadiator != null)
            {
                materialLatticeGirderMadiator.Clear();
                materialLatticeGirderMadiator = null;
            }

            if (materialConcreteGradeMediator != null)
            {
                materialConcreteGradeMediator.Clear();
                materialConcreteGradeMediator = null;
            }

            if (materialDiameterMediator != null)
            {
                materialDiameterMediator.Clear();
                materialDiameterMediator = null;
            }

            if (materialReinforcingMeshMediator != null)
            {
                materialReinforcingMeshMediator.Clear();
                materialReinforcingMeshMediator = null;
            }

            if (materialInsulationMaterialMediator != null)
            {
                materialInsulationMaterialMediator.Clear();
                materialInsulationMaterialMediator = null;
            }

            if (materialBrickMediator != null)
            {
                materialBrickMediator.Clear();
                materialBrickMediator = null;
            }

            if (materialFixtureMediator != null)
            {
                materialFixtureMediator.Clear();
                materialFixtureMediator = null;
            }

            if (materialPlacementPatternMediator != null)
            {
                materialPlacementPatternMediator.Clear();
                materialPlacementPatternMediator = null;
            }

            if (addressMediator != null)
            {
                addressMediator.Clear();
                addressMediator = null;
            }

            if (userSettingsDataSet != null)
                userSettingsDataSet = null;

            if (cadMandantMediator != null)
            {
                cadMandantMediator.Clear();
                cadMandantMediator = null;
            }

            // Reset through the property setter rather than the field, so that setter's own
            // handling of null runs here.
            TIMMandantMediator = null;

            if (collisionTypeMediator != null)
            {
                collisionTypeMediator.Clear();
                collisionTypeMediator = null;
            }

            // This holder is emptied with ClearPropertySettings instead of Clear.
            if (propertySettingsColumns != null)
            {
                propertySettingsColumns.ClearPropertySettings();
                propertySettingsColumns = null;
            }

            ClearUserManagementMediators();

            // Cached startup SQL, the path for extra files and the report server URL are reset
            // last by their own helpers.
            ClearInitSQLFileStream();
            ClearPathForExtraFiles();
            ClearUrlForReportServer();
        }

        public void ClearElementTypeMediator()
        {
            if (elementTypeMediator != null)
            {
                elementTypeMediator.Clear();
                elementTypeMediator = null;
            }
        }

        public void ClearStateMediator()
        {
            if (statusMediator != null)
            {
                statusMediator.Clear();
                statusMediator = null;
            }
        }

        /// <summary>
        /// Set all user management dataSets to null, so they get reloaded. 
        /// </summary>
        public void ClearUserManagementMediators()
        {
            if (userRightMediator != null)
            {
                userRightMediator.Clear();
                userRightMediator = null;
            }
            if (userRightTypeMediator != null)
            {
                userRightTypeMediator.Clear();
                userRightTypeMediator = null;
            }
            if (userRoleMediator != null)
            {
                userRoleMediator.Clear();
                userRoleMediator = null;
            }
        }

        /// <summary>
        /// Checks once whether tabAttribFileExportReinforcementSystem has a
        /// BendingDefForStirrupCages column. The answer is cached in bTab…, and iTab… marks that
        /// the check has run.
        /// </summary>
        internal bool TabAttribFileExportReinforcementSystemWithBendingDef
        {
            get
            {
                if (!iTabAttribFileExportReinforcementSystemWithBendingDef)
                {
                    // Defaults to false, so any failure below leaves the answer false.
                    bTabAttribFileExportReinforcementSystemWithBendingDef = false;
                    // A SqlException, for example when the column or table does not exist, is
                    // swallowed and leaves the result false. Other exceptions go to
                    // DelegateException. Disconnect runs in every case and its own errors are
                    // ignored.
                    try
                    {
                        DataSet ds = new DataSet();
                        Connect();
                        SqlDataAdapter da = new SqlDataAdapter();
                        da.SelectCommand = (SqlCommand)NewSqlCommand(this);
                        // TOP(1) still returns the column schema when the table is empty, so the
                        // column check below works even with no rows.
                        da.SelectCommand.CommandText = "SELECT TOP(1) BendingDefForStirrupCages FROM tabAttribFileExportReinforcementSystem";
                        da.Fill(ds);
                        // Exactly one table with one column means the select succeeded. Its .NET
                        // type is kept for the type property below.
                        if (ds.Tables.Count == 1 && ds.Tables[0].Columns.Count == 1)
                        {
                            bTabAttribFileExportReinforcementSystemWithBendingDef = true;
                            tBendingDefType = ds.Tables[0].Columns[0].DataType;
                        }
                    }
                    catch (SqlException) { } // Attribute does not exist?
                    catch (Exception e) { CDbTools.DelegateException(e, "TabAttribFileExportReinforcement initialization failed"); }
                    finally { try { Disconnect(); } catch (Exception) { } }

                    // Set once the try block ends or its exception is caught, so a failed check is
                    // not repeated on later reads.
                    iTabAttribFileExportReinforcementSystemWithBendingDef = true;
                }
                return bTabAttribFileExportReinforcementSystemWithBendingDef;
            }
        }

        /// <summary>
        /// Maps the stored column type: bool becomes Bit and int becomes Int. It does not run the
        /// check itself, so read TabAttribFileExportReinforcementSystemWithBendingDef first.
        /// </summary>
        internal SqlDbType TabAttribFileExportReinforcementSystemWithBendingDefType
        {
            get
            {
                if (iTabAttribFileExportReinforcementSystemWithBendingDef)
                {
                    if (tBendingDefType == typeof(bool))
                        return SqlDbType.Bit;
                    else if (tBendingDefType == typeof(int))
                    {
                        return SqlDbType.Int;
                    }
                }
                // Reached when the check has not run yet, or when the stored type is neither bool
                // nor int.
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Data set whose select command is supplied by the caller rather than built by the
        /// subclass.
        /// </summary>
        internal class BaseDataSetForTempSet : CDbSet
        {
            public BaseDataSetForTempSet(CDatabase Database, IDbCommand cmd) : base (Database)
            {
                // Stores the given command as the inherited select command used when the set is
                // filled.
                objSelectCommand = cmd;
            }
        }

        private class PersistMandantDataSet : UserSettingsDataSet
        {
            /// <summary>
            /// Settings are stored per user under the fixed keys "PP-Manager" and "Mandant".
            /// </summary>
            public PersistMandantDataSet(CDatabase database, Guid userID) : base(database, "PP-Manager", userID, "Mandant") { }

            public Guid CurrentTIMMandant
            {
                get
                {
                    string s;
                    // The stored string is parsed only when GetValue returns a non-empty Guid. A
                    // null, empty or malformed string gives Guid.Empty instead of an exception.
                    if (GetValue("TIM", "Current", out s) != Guid.Empty)
                    {
                        try
                        {
                            if (!String.IsNullOrEmpty(s))
                                return new Guid(s);
                        }
                        catch (FormatException) { }
                        catch (OverflowException) { }
                    }
                    return Guid.Empty;
                }
                set
                {
                    // Guid.Empty is stored as null, which the getter reads back as Guid.Empty.
                    SetValue("TIM", "Current", value == Guid.Empty ? null : value.ToString());
                }
            }

            public void Save()
            {
                // Writes all pending setting changes back through UpdateAll.
                UpdateAll();
            }
        }
    }
}
