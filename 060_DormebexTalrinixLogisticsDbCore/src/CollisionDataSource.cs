using System;
using System.Data;
using System.Data.SqlClient;

using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.Resources;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Klasa zawierająca informację o danej strukturze danych.
	/// </summary>
	public class CollisionDataSource : BaseObjectDataSource
	{
		#region Constructors
		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="database">Baza danych.</param>
		/// <param name="viewName">Nazwa widoku z danymi obiektu.</param>
		/// <param name="objectName">Nazwa obiektu.</param>
		/// <param name="tempTable">Wskazuje czy obiekt jest host'em tabeli tymczasowej.</param>
		/// <param name="onlyColumns">Wskazuje czy pobierane są tylko informacje o kolumnach.</param>
		/// <param name="columnsFilter">Lista kolumn do załadowania z viewName</param>
		public CollisionDataSource(CDatabase database, string viewName,
									string objectName, DataTable tempTable,
									bool onlyColumns, string sortColumns, string[] columnsFilter) :
									base(database, sortColumns)
		{
			// Only the Collision object is accepted, and only full loads (not column-only loads)
			// with a non-null ID table; any other input throws before anything is queried.
			if (objectName != "Collision") throw new ArgumentOutOfRangeException("Only Collision!");
			if (onlyColumns) throw new ArgumentOutOfRangeException("Only Data & Columns!");
			if (tempTable == null) throw new ArgumentNullException("TempTable is missing!");
			this.viewName = viewName;
			ObjectName = objectName;
			TemporaryTable = tempTable;
			// Loading runs inside the constructor, so a new instance already holds its rows or has
			// already reported the failure.
			FillData(TemporaryTable, columnsFilter);
		}
		#endregion Constructors

		#region Properties
		private DataTable TemporaryTable { get; set; }

		private string viewName;
		#endregion Properties

		#region Methods
		#region internal_methods
		internal override void Populate()
		{
			throw new NotSupportedException();
		}
		#endregion internal_methods

		
		#region private_methods
		/// <summary>
		/// Metoda ładuje dane z bazy, ograniczone listą '<paramref name="tempTable"/>'.
		/// </summary>
		/// <param name="tempTable">The temp table.</param>
		/// <param name="columnsFilter">The columns filter.</param>
		private void FillData(DataTable tempTable, string[] columnsFilter)
		{
			if (Session != null)
			{
				// Earlier results are removed first, so a reload does not leave old tables next to
				// the new ones.
				if (DataSet.Tables.Count > 0) DataSet.Tables.Clear();

				try
				{
					#region try_code
					Database.Connect();

					FillColumns(viewName);

					if (tempTable != null)
					{
						if (ExistTempTable(tempTable))
						{
							// Two steps: the first query turns the selected element IDs into the
							// IDs of collisions tied to them through shared relation objects; the
							// second loads those collisions from the view.
							DataSet dsCollisions = new DataSet();
							SqlDataAdapter CollisionAdapter = 
								(SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

							CollisionAdapter.SelectCommand =
								(SqlCommand)CDbConnection.NewSqlCommand(Database);
							CollisionAdapter.SelectCommand.CommandText =
								//Table Valued Parameter (TVP)
								"SELECT DISTINCT r2.ObjectID " +
								"FROM @TVPIDS  ids INNER JOIN " +
								"     tabRelation r1 ON ids.ObjectID = r1.ObjectID INNER JOIN " +
								"     tabRelation r2 ON r1.RelationObjectID = r2.RelationObjectID " +
								"WHERE (r1.RelationName = 'Element-Element' AND " +
								"	  r2.RelationName = 'Collision-Element')";

							SqlParameter param = new SqlParameter("@TVPIDS", SqlDbType.Structured);
							param.Direction = ParameterDirection.Input;
							// This table type must exist on the server and match the columns of
							// tempTable, or the call fails.
							param.TypeName = "[dbo].[tempTORFlag]";
							param.Value = tempTable;
							CollisionAdapter.SelectCommand.Parameters.Add(param);
							// DISTINCT makes each collision appear once here, even when several
							// selected elements share it.
							CollisionAdapter.Fill(dsCollisions);


                            sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
							// 180 seconds, because joining a view against a table-valued parameter
							// can run longer than the default timeout.
							sqlDataAdapter.SelectCommand.CommandTimeout = 180;
							//Table Valued Parameter (TVP)
							sqlDataAdapter.SelectCommand.CommandText = "SELECT " +
																	   CreateSelectColumns(viewName, columnsFilter) + " " +
																	   "FROM " + viewName + " INNER JOIN " +
																	   "@TVPIDS tt ON " + viewName + ".ObjectID = tt.ObjectID ";

							SqlParameter queryParam =
								new SqlParameter("@TVPIDS", SqlDbType.Structured);
							queryParam.Direction = ParameterDirection.Input;
							// The second query uses a different table type from the first; its
							// column must match the single ObjectID column returned by the first
							// query.
							queryParam.TypeName = "[dbo].[TVP_IDs]";
							queryParam.Value = dsCollisions.Tables[0];
							sqlDataAdapter.SelectCommand.Parameters.Add(queryParam);
							
							sqlDataAdapter.Fill(DataSet);
							// Returning inside try still runs the finally block, so the connection
							// is always closed.
							return;
						}
						else throw new InvalidOperationException();
					}
					#endregion try_code
				}
				catch (Exception e)
				{
					// Errors are passed on rather than rethrown, so the caller gets an instance
					// whose data may be empty.
					CDbTools.DelegateException(e, "CollisionDataSource.FillData() method failed");
				}
				finally
				{
					// A failure while disconnecting is ignored so that it cannot hide the outcome
					// of the load.
					try { Database.Disconnect(); }
					catch (Exception) { }
				}
			}
		}
		#endregion private_methods
		#endregion Methods

		#region IObjectDataSource_implementation
		public override string ViewName
		{
			get
			{ return viewName; }
		}

		public override string ObjectName
		{ get; set; }

		/// <summary>
		/// Wykonuje operację SelectDistinct na wybranej kolumnie.
		/// </summary>
		/// <param name="column">Nazwa kolumny sortowanej.</param>
		/// <param name="criterion">Kryterium - wyrażenie filtra DataView.</param>
		/// <param name="sort">Nazwa kolumny używana do sortowania, wybierana jest z <paramref name="sort"/></param>
		/// <returns>Zaktualizowaną tablicę danych.</returns>
		public override DataTable SelectDistinct(string column, string criterion, string sort)
		{
			DataView view = DataSet.Tables[TableName].DefaultView;
			string oldFilter = view.RowFilter, oldSort = view.Sort;
			view.RowFilter = criterion;
			// When no sort is given, the rows are sorted on the grouped column itself; the
			// counting loop below depends on equal values being next to each other.
			view.Sort = string.IsNullOrEmpty(sort) ? column : sort; //sortowanie wg kolumm SortComaprer musi byc wskazana w sort;
			string[] columns = new string[] { column };
			DataTable unsortedTable = view.ToTable(false, columns);
			// The shared default view is put back to its earlier filter and sort, so other users
			// of it see no change.
			view.Sort = oldSort;
			view.RowFilter = oldFilter;

			DataTable groupTable = new DataTable("GroupBy");
			DataColumn sourceColumn = DataSet.Tables[TableName].Columns[column];
			DataColumn column1 = new DataColumn(sourceColumn.ColumnName, sourceColumn.DataType);
			groupTable.Columns.Add(column1);
			groupTable.Columns.Add(new DataColumn("Count", typeof(int)));
			object value = null;
			bool first = true;
			DataRow newRow = null;

			//key comparer ? no!
			object tableValue;
			foreach (DataRow row in unsortedTable.Rows)
			{
				tableValue = row[column];
				// Counts consecutive runs. For sorted values A, A, B the result is A=2, B=1. If
				// the rows are not sorted, the same value can appear in several rows.
				if (first || !value.Equals(tableValue))
				{
					value = tableValue;
					first = false;
					newRow = groupTable.NewRow();
					newRow[column] = tableValue;
					newRow["Count"] = 1;
					groupTable.Rows.Add(newRow);
				}
				else
				{
					newRow["Count"] = (int)newRow["Count"] + 1;
				}
			}
			return groupTable;
		}

		/// <summary>
		/// Wykonuje operację zliczania rekordów spełniających kryterium.
		/// </summary>
		/// <param name="criterion">Kryterium filtra.</param>
		/// <returns>Liczba rekordów spełniających kryterium.</returns>
		public override int SelectCount(string criterion)
		{
			int count = 0;
			DataView tableView = DataSet.Tables[TableName].DefaultView;
			string oldFilter = tableView.RowFilter;
			// This temporarily changes the shared default view and restores its filter afterward.
			tableView.RowFilter = criterion;
			count = tableView.Count;
			tableView.RowFilter = oldFilter;
			return count;
		}

		/// <summary>
		/// Pobiera rekordy na podstawie kryterium.
		/// </summary>
		/// <param name="filter">Kryterium pobrania.</param>
		/// <returns>Tablica rekordów.</returns>
		public override DataRow[] GetRows(string filter)
		{
			return DataSet.Tables[TableName].Select(filter);
		}

		public override void ReloadData()
		{
			// A reload uses the same ID table as the constructor, but always loads all columns,
			// because the column filter is null.
			FillData(TemporaryTable, null);
		}
		#endregion IObjectDataSource_implementation
	}
}
