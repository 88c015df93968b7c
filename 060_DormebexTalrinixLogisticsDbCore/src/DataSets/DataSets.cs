using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
    #region TabObjectNames
    /// <summary>
    /// Names of the columns in the DataTable tabObjectNames.
    /// </summary>
    public class TabObjectNames
    {
        #region namespacePublikKontstanten
        /// <summary>
        /// Name of the TABLE column "ObjectName".
        /// </summary>
        public const String ObjectName = "ObjectName";
        #endregion
    }
    #endregion
    #region TabAttribGeometryNames
    /// <summary>
    /// Names of the columns in the DataTable tabAttribGeometry.
    /// </summary>
    public class TabAttribGeometryNames
    {
        #region namespacePublikKontstanten
        /// <summary>
        /// Name of the TABLE column "Length".
        /// </summary>
        public const String Length = "Length";
        /// <summary>
        /// Name of the TABLE column "Width".
        /// </summary>
        public const String Width = "Width";
        /// <summary>
        /// Name of the TABLE column "Height".
        /// </summary>
        public const String Height = "Height";
        /// <summary>
        /// Name of the TABLE column "Thickness".
        /// </summary>
        public const String Thickness = "Thickness";
        #endregion
    }
    #endregion
    #region TabAttribGeneralNames
    /// <summary>
    /// Names of the columns in the DataTable tabAttribGeneral.
    /// </summary>
    public class TabAttribGeneralNames
    {
        #region namespacePublikKontstanten
        /// <summary>
        /// Name of the TABLE column "Name".
        /// </summary>
        public const String Name = "Name";
        /// <summary>
        /// Name of the TABLE column "Description".
        /// </summary>
        public const String Description = "Description";
        /// <summary>
        /// Name of the TABLE column "UserID".
        /// </summary>
        public const String UserID = "UserID";
        /// <summary>
        /// Name of the TABLE column "UserRoleID".
        /// </summary>
        public const String UserRoleID = "UserRoleID";
        /// <summary>
        /// Name of the TABLE column "AppID".
        /// </summary>
        public const String AppID = "AppID";
        /// <summary>
        /// Name of the TABLE column "Length".
        /// </summary>
        public const String Length = "Length";
        /// <summary>
        /// Name of the TABLE column "Width".
        /// </summary>
        public const String Width = "Width";
        /// <summary>
        /// Name of the TABLE column "Height".
        /// </summary>
        public const String Height = "Height";
        /// <summary>
        /// Name of the TABLE column "Thickness".
        /// </summary>
        public const String Thickness = "Thickness";
        #endregion
    }
    #endregion
    #region TabAttribPhaseNames
    /// <summary>
    /// Names of the columns in the DataTable tabAttribPhase.
    /// </summary>
    public class TabAttribPhaseNames
    {
        #region namespacePublikKontstanten
        /// <summary>
        /// Name of the TABLE column "Nr".
        /// </summary>
        public const String Nr = "Nr";
        /// <summary>
        /// Name of the TABLE column "StartDate".
        /// </summary>
        public const String StartDate = "StartDate";
        /// <summary>
        /// Name of the TABLE column "EndDate".
        /// </summary>
        public const String EndDate = "EndDate";
        /// <summary>
        /// Name of the TABLE column "ProductionDate".
        /// </summary>
        public const String ProductionDate = "ProductionDate";
        /// <summary>
        /// Name of the TABLE column "PhaseTypeID".
        /// </summary>
        public const String PhaseTypeID = "PhaseTypeID";
        /// <summary>
        /// Name of the TABLE column "Color".
        /// </summary>
        public const String Color = "Color";
        #endregion
    }
    #endregion
    #region TabAttribPhaseElementNames
    /// <summary>
    /// Names of the columns in the DataTable tabAttribPhaseElement.
    /// </summary>
    public class TabAttribPhaseElementNames
    {
        #region namespacePublikKontstanten
        /// <summary>
        /// Name of the TABLE column "Progress".
        /// </summary>
        public const String Progress = "Progress";
        /// <summary>
        /// Name of the TABLE column "Date" -- set in database view PlanningPresentationSet.viewTimes.
        /// </summary>
        public const String Date = "Date";
        #endregion
    }
    #endregion
    #region TabAttribStateNames
    /// <summary>
    /// Names of the columns in the DataTable tabAttribState.
    /// </summary>
    public class TabAttribStateNames
    {
        #region namespacePublikKontstanten
        /// <summary>
        /// Name of the TABLE column "Lock".
        /// </summary>
        public const String Lock = "Lock";
        /// <summary>
        /// Name of the TABLE column "State".
        /// </summary>
        public const String State = "State";
        /// <summary>
        /// Name of the TABLE column "Color".
        /// </summary>
        public const String Color = "Color";
        /// <summary>
        /// Name of the TABLE column "Valid".
        /// </summary>
        public const String Valid = "Valid";
        /// <summary>
        /// Name of the TABLE column "FileExportValid".
        /// </summary>
        public const String FileExportValid = "FileExportValid";
        /// <summary>
        /// Name of the TABLE column "ReportValid".
        /// </summary>
        public const String ReportValid = "ReportValid";
        /// <summary>
        /// Name of the TABLE column "DesignValid".
        /// </summary>
        public const String DesignValid = "DesignValid";
        /// <summary>
        /// Name of the TABLE column "WeightFactor".
        /// </summary>
        public const String WeightFactor = "WeightFactor";
        /// <summary>
        /// Name of the TABLE column "SetStateMode".
        /// </summary>
        public const String SetStateMode = "SetStateMode";
        #endregion
    }
    #endregion
    #region TabAttribElementState
    /// <summary>
    /// Name of the column in the DataTable used by several states.
    /// </summary>
    public class TabAttribElementState
    {
        #region namespacePublikKontstanten
        /// <summary>
        /// Name of the TABLE column "State".
        /// </summary>
        public const String State = "State";
        #endregion
    }
    #endregion
    #region TabAttribAddressNames
    /// <summary>
    /// Names of the columns in the DataTable tabAttribAddress.
    /// </summary>
    public class TabAttribAddressNames
    {
        #region namespacePublikKontstanten
        /// <summary>
        /// Name of the TABLE column "Name".
        /// </summary>
        public const String Name = "Name";
        /// <summary>
        /// Name of the TABLE column "Address".
        /// </summary>
        public const String Address = "Address";
        /// <summary>
        /// Name of the TABLE column "Street".
        /// </summary>
        public const String Street = "Street";
        /// <summary>
        /// Name of the TABLE column "Country".
        /// </summary>
        public const String Country = "Country";
        /// <summary>
        /// Name of the TABLE column "Phone1".
        /// </summary>
        public const String Phone1 = "Phone1";
        /// <summary>
        /// Name of the TABLE column "Phone2".
        /// </summary>
        public const String Phone2 = "Phone2";
        /// <summary>
        /// Name of the TABLE column "Phone3".
        /// </summary>
        public const String Phone3 = "Phone3";
        /// <summary>
        /// Name of the TABLE column "Email".
        /// </summary>
        public const String Email = "Email";
        /// <summary>
        /// Name of the TABLE column "Fax".
        /// </summary>
        public const String Fax = "Fax";
        /// <summary>
        /// Name of the TABLE column "Zip".
        /// </summary>
        public const String Zip = "Zip";
        /// <summary>
        /// Name of the TABLE column "Web".
        /// </summary>
        public const String Web = "Web";
        /// <summary>
        /// Name of the TABLE column "City".
        /// </summary>
        public const String City = "City";
        #endregion
    }
    #endregion
    #region TabAttribContractRuleNames
    /// <summary>
    /// Names of the columns in the DataTable tabAttribContractRule.
    /// </summary>
    public class TabAttribContractRuleNames
    {
        #region namespacePublikKontstanten
        /// <summary>
        /// Name of the TABLE column "Quantity".
        /// </summary>
        public const String Quantity = "Quantity";
        /// <summary>
        /// Name of the TABLE column "PRUType".
        /// </summary>
        public const String PRUType = "PRUType";
        #endregion
    }
    #endregion
    #region TabAttribPlanningLevelNames
    /// <summary>
    /// Names of the columns in the DataTable tabAttribPlanningLevel.
    /// </summary>
    public class TabAttribPlanningLevelNames
    {
        #region namespacePublikKontstanten
        /// <summary>
        /// Name of the TABLE column "Priority".
        /// </summary>
        public const String Priority = "Priority";
        /// <summary>
        /// Name of the TABLE column "StartDate".
        /// </summary>
        public const String StartDate = "StartDate";
        /// <summary>
        /// Name of the TABLE column "EndDate".
        /// </summary>
        public const String EndDate = "EndDate";
        /// <summary>
        /// Name of the TABLE column "EmployeeID".
        /// </summary>
        public const String EmployeeID = "EmployeeID";
        /// <summary>
        /// Name of the TABLE column "Division".
        /// </summary>
        public const String Division = "Division";
        /// <summary>
        /// Name of the TABLE column "Progress".
        /// </summary>
        public const String Progress = "Progress";
        /// <summary>
        /// Name of the TABLE column "Complexity".
        /// </summary>
        public const String Complexity = "Complexity";
        /// <summary>
        /// Name of the TABLE column "ID" -- ID on plan.
        /// </summary>
        public const String ID = "ID";
        /// <summary>
        /// Name of the TABLE column "BuildingLevel".
        /// </summary>
        public const String BuildingLevel = "BuildingLevel";
        /// <summary>
        /// Name of the TABLE column "ProgressState".
        /// </summary>
        public const String ProgressState = "ProgressState";
        /// <summary>
        /// Name of the TABLE column "PlanningLevelStatus".
        /// </summary>
        public const String PlanningLevelStatus = "PlanningLevelStatus";

        #endregion
    }
    #endregion
    #region TabAttribPlanningUnitNames
    /// <summary>
    /// Names of the columns in the DataTable tabAttribPlanningUnit.
    /// </summary>
    public class TabAttribPlanningUnitNames
    {
        #region namespacePublikKontstanten
        /// <summary>
        /// Name of the TABLE column "DeliveryDate".
        /// </summary>
        public const String DeliveryDate = "DeliveryDate";
        /// <summary>
        /// Name of the TABLE column "LoadingDate".
        /// </summary>
        public const String LoadingDate = "LoadingDate";
        #endregion
    }
    #endregion

	#region BytePoly
	/// <summary>
	/// Represents a byte array containing the compressed polygon where the highest bit
	/// of the byte is set.
	/// </summary>
	public class BytePoly
	{
		/// <summary>
		/// Compressed polygon bytes. The summary states that the highest bit of each byte is set.
		/// </summary>
		public Byte [] Picture { get; set; } // Picture as byte array
		public Byte Compress { get; set; } // Compression rate
		public PictureType GeomType { get; set; } // Type of geometry
		public Guid ParentID { get; set; } // ObjectID of parent
	}
	#endregion

    #region LabelTextDataSet
    /// <summary>
    /// Class to process label text data set objects.
    /// </summary>
    public class LabelTextDataSet : CDbSet
    {
        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="LabelTextDataSet"/> class.
        /// </summary>
        /// <param name="database">The database.</param>
        public LabelTextDataSet ( CDatabase database )
            : base ( database )
        {
            // The label data for every ID currently held in Database.TempTORFlagTable is loaded
            // once at construction. That table must be filled before this object is created.
            FillData ();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Populates the specified dataset object.
        /// </summary>
        internal override void Populate ()
        {
            // This set is filled only through its constructor, so the generic Populate path is not
            // supported.
            throw new NotSupportedException ();
        }
        #endregion

        #region Private Methods

        #region Fill Data
        /// <summary>
        /// Fills the DataTable object with elements information from the database.
        /// </summary>
        private void FillData ()
        {
            // Nothing is loaded when Session is null. In that case the dataset keeps no tables.
            if ( Session != null )
            {
                // Old tables are dropped so a repeated fill does not leave stale rows alongside
                // the new ones.
                if ( DataSet.Tables.Count > 0 )
                    DataSet.Tables.Clear ();

                try
                {
                    Database.Connect ();
                    sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand ( Database );
                    sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand ();
                    // TempTORFlagTable is passed as a table-valued parameter. It is read here but
                    // never cleared, so its contents are left to whoever fills it.
                    sqlDataAdapter.SelectCommand.Parameters.Add ( CDbConnection.NewSqlParameter ( "@tempTable", SqlDbType.Structured, Database.TempTORFlagTable ) );
                    ( ( SqlParameter ) sqlDataAdapter.SelectCommand.Parameters [ "@tempTable" ] ).TypeName = "dbo.tempTORFlag";
                    // The generated SQL text is traced before execution.
                    TIMStackFrame.WriteLine ( sqlDataAdapter.SelectCommand.CommandText );
                    // No table mapping is added, so the result lands in the first table of the
                    // DataSet. GetValueProvider reads it by index 0.
                    sqlDataAdapter.Fill ( DataSet );
                }
                catch ( Exception exc )
                {
                    CDbTools.DelegateException ( exc, "CDbSet.Populate() method failed" );
                }
                finally
                {
                    try
                    {
                        // Disconnect runs even after a failure. Exceptions raised during cleanup
                        // are swallowed.
                        Database.Disconnect ();
                    }
                    catch ( Exception )
                    {
                    }
                }
            }
        }

        private string CreateSelectCommand ()
        {
            // Each column is aliased to an ArgumentsProviderNames constant, so ValueProvider can
            // look up the column by argument name. Renaming a constant renames the result column
            // with it. Weight keeps its own column name, which matches ELEMENT_WEIGHT_ARG.
            return "SELECT g.ObjectID, g.Name, e.Nr AS " + ArgumentsProviderNames.MARK_NUMBER_ARG +
                   ", e.ElementTyp AS " + ArgumentsProviderNames.TYPE_ARG +
                   ", eg.Production_X AS " + ArgumentsProviderNames.PRODUCTION_X_ARG +
                   ", eg.Production_Y AS " + ArgumentsProviderNames.PRODUCTION_Y_ARG +
                   ", eg.Production_Z AS " + ArgumentsProviderNames.PRODUCTION_Z_ARG + ", " +
                   "eg.Delivery_X AS " + ArgumentsProviderNames.DELIVERY_X_ARG +
                   ", eg.Delivery_Y AS " + ArgumentsProviderNames.DELIVERY_Y_ARG +
                   ", eg.Delivery_Z AS " + ArgumentsProviderNames.DELIVERY_Z_ARG + ", " +
                   "de.Nr AS " + ArgumentsProviderNames.ARG_DRAWING_NR +
                   ", dg.Name AS " + ArgumentsProviderNames.ARG_DRAWING_NAME + " " +
                   ", tabAttribGeometry.Weight " +
                   "FROM         tabAttribGeneral AS g RIGHT OUTER JOIN " +
                   "tabAttribElement AS e INNER JOIN " +
                   "tabAttribGeometry ON e.ObjectID = tabAttribGeometry.ObjectID RIGHT OUTER JOIN " +
                   "tabAttribElement AS de INNER JOIN " +
                   "tabAttribDormerio AS da INNER JOIN " +
                   "tabAttribDormerio AS ta ON da.Dormerio_GUID = ta.Dormerio_GUID ON de.ObjectID = da.ObjectID INNER JOIN " +
                   "tabAttribGeneral AS dg ON de.ObjectID = dg.ObjectID RIGHT OUTER JOIN " +
                   "@tempTable AS t ON ta.ObjectID = t.ObjectID ON e.ObjectID = t.ObjectID ON " +
                   "g.ObjectID = t.ObjectID LEFT OUTER JOIN tabAttribElementGeometry AS eg ON " +
                   "t.ObjectID = eg.ObjectID " +
                   "WHERE (de.ElementTyp = 'D72696E0-6F5E-4883-A54D-F36CCB3B5F3B')";
        }

        /// <summary>
        /// Retrieves the argument value provider associated with specified element&apos;s object ID.
        /// </summary>
        /// <param name="objectID">The element&apos;s object ID.</param>
        /// <returns>Argument value provider related to specified element&apos;s object ID; null if no related argument value provider were found.</returns>
        public IArgumentsValueProvider GetValueProvider ( Guid objectID )
        {
            // This uses a DataTable.Select filter expression on ObjectID, built from the Guid
            // string form. If several rows match, only the first is used.
            DataRow[] drows = this.DataSet.Tables [ 0 ].Select ( "ObjectID='" + objectID.ToString () + "'" );
            if ( drows.Length > 0 )
            {
                return new ValueProvider ( drows [ 0 ] );
            }
            // null means the element had no row in the label result, for example when it was
            // filtered out by the WHERE clause.
            return null;
        }
        #endregion
        #endregion

        #region Value provider
        /// <summary>
        /// Provides information about argument values according to passed data row.
        /// </summary>
        private class ValueProvider : IArgumentsValueProvider
        {
            /// <summary>
            /// The provider holds a reference to the row and reads column values at call time.
            /// </summary>
            private DataRow dataRow;

            /// <summary>
            /// Initializes a new instance of the <see cref="ValueProvider"/> class.
            /// </summary>
            /// <param name="dataRow">The data row containing information used to retrieve argument values.</param>
            public ValueProvider ( DataRow dataRow )
            {
                this.dataRow = dataRow;
            }

            /// <summary>
            /// Gets the argument value.
            /// </summary>
            /// <param name="argumentName">Name of the argument.</param>
            /// <returns>The argument value, or an empty string if the value is null.</returns>
            public object GetArgumentValue ( string argumentName )
            {
                // The argument name must be an existing column. An unknown name makes the DataRow
                // indexer throw.
                Object value = this.dataRow [ argumentName ];
                if ( !CDbTools.IsNull ( value ) )
                {
                    return value;
                }
                // A null or DBNull value is returned as String.Empty, so callers never receive a
                // null value.
                return String.Empty; // otherwise Label editor does not read data in properly on Mark by ObjectID change
            }
        }
        #endregion
    }
    #endregion
}
