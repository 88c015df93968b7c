using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
	/// <summary>
	/// Class to process free text attributes of specified elements
	/// </summary>
	public class FreeTextAttributesDataSet : CDbSet
	{
		#region Private members
		/// <summary>
		/// This is both the database view name and the DataTable name used for the TableMappings
		/// entry and the lookup in GetRows.
		/// </summary>
		private const String TABLE_ELEMENT_DESCRIPTION = "PrecastData.viewFreeTextAttributes";
		#endregion

		#region constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="FreeTextAttributesDataSet"/> class.
		/// </summary>
		/// <param name="database">The database.</param>
		/// <param name="elementIDs">The element I ds.</param>
		public FreeTextAttributesDataSet (CDatabase database, List<Guid> elementIDs)
			: base (database)
		{
			// The rows for all listed elements are loaded in one query. GetRows then filters them
			// per element in memory.
			FillData (elementIDs);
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

		/// <summary>
		/// Returns the all element free text attributes with the specified object ID
		/// </summary>
		/// <param name="objectID">The object ID.</param>
		/// <returns>List of DataRow objects containing specified element free text attributes data</returns>
		public List<DataRow> GetRows ( Guid objectID )
		{
			// The table exists only after a successful fill under this mapped name.
			DataTable dataTable = DataSet.Tables [ FreeTextAttributesDataSet.TABLE_ELEMENT_DESCRIPTION ];
			// GetSafeGuid is applied to ObjectID before comparing. The rows for one element come
			// back sorted by the Number column, and an unknown ID gives an empty list.
			IOrderedEnumerable<DataRow> rows = from DataRow dr in dataTable.Rows.Cast<DataRow>()
											   where CDbTools.GetSafeGuid ( dr [ "ObjectID" ] ).Equals ( objectID )
											   orderby dr [ "Number" ]
											   select dr;
			return rows.ToList ();
		}
		#endregion

		#region Private Methods

		#region Fill Data
		/// <summary>
		/// Fills the DataTable object with elements information from the database.
		/// </summary>
		/// <param name="elementIDs">The object IDs of the required elements.</param>
		private void FillData ( List<Guid> elementIDs )
		{
			// Nothing is loaded when Session is null. In that case the dataset keeps no tables.
			if ( Session != null )
			{
				if ( DataSet.Tables.Count > 0 )
					DataSet.Tables.Clear ();

				Int32 connectionIsOpen = 0;
				// TempElementStatusTable is shared through Database, so it is emptied before the
				// IDs of this request are added. Otherwise IDs left from an earlier call would
				// widen the join.
				Database.TempElementStatusTable.Clear ();

				try
				{
					Database.Connect ();
					foreach ( Guid objectID in elementIDs )
					{
						// Each element ID becomes one row of the table-valued parameter. A
						// duplicate ID adds a second row, which repeats the matching view rows in
						// the join result.
						Database.TempElementStatusTable.Rows.Add ( objectID );
					}

					sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand ( Database );
					sqlDataAdapter.SelectCommand.CommandText = this.CreateSelectCommandFromIDs ();
					// The IDs are sent as a Structured parameter instead of a long IN list.
					// TypeName must name the server-side table type whose column the join reads as
					// ObjectID.
					sqlDataAdapter.SelectCommand.Parameters.Add ( CDbConnection.NewSqlParameter ( "@tempTable", SqlDbType.Structured, Database.TempElementStatusTable ) );
					( ( SqlParameter ) sqlDataAdapter.SelectCommand.Parameters [ "@tempTable" ] ).TypeName = "dbo.tempObjectNameTable";
					// The adapter fills the result into a table named "Table" by default. This
					// mapping renames it to the view name used by GetRows.
					sqlDataAdapter.TableMappings.Add ( "Table", FreeTextAttributesDataSet.TABLE_ELEMENT_DESCRIPTION );
					sqlDataAdapter.Fill ( DataSet );

					TableName = FreeTextAttributesDataSet.TABLE_ELEMENT_DESCRIPTION;
				}
				catch ( Exception exc )
				{
					CDbTools.DelegateException ( exc, "FreeTextAttributesDataSet initialization failed" );
				}
				finally
				{
					try
					{
						if ( connectionIsOpen == 0 )
						{
							// The shared temp table is emptied again after the query, so its rows
							// do not carry over to the next user of Database.
							Database.TempElementStatusTable.Clear ();
						}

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

		private string CreateSelectCommandFromIDs ()
		{
			// The inner join keeps only view rows whose ObjectID was passed in. Because of SELECT
			// *, the result also carries the temp table's columns.
			return "SELECT * " +
				"FROM " + FreeTextAttributesDataSet.TABLE_ELEMENT_DESCRIPTION + " AS t1 INNER JOIN " +
				"@tempTable tT ON t1.ObjectID = tT.ObjectID ";
		}
		#endregion
		#endregion

		#region Clear

		/// <summary>
		/// Releases all resource.
		/// </summary>
		public void Clear ()
		{
			// The DataSet is cleared and then released. A second call finds it null and does
			// nothing.
			if ( DataSet != null )
			{
				DataSet.Clear ();
				DataSet = null;
			}
		}
		#endregion
	}
}
