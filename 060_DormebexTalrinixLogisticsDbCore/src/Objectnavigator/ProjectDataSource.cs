using System;
using System.Data;
using System.Data.SqlClient;

using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.Resources;


namespace Dormebex.Talrinix.Logistics.DbCore.Objectnavigator
{
	/// <summary>
	/// Klasa zawierająca informację o danej strukturze danych.
	/// </summary>
	public class ProjectDataSource : BaseObjectDataSource
	{
		#region Constructors
		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="database">Baza danych.</param>
		/// <param name="viewName">Nazwa widoku z danymi obiektu.</param>
		/// <param name="objectName">Nazwa obiektu.</param>
		/// <param name="onlyColumns">Wskazuje czy pobierane są tylko informacje o kolumnach.</param>
		/// <param name="columnsFilter">Lista kolumn do załadowania z viewName</param>
		public ProjectDataSource(CDatabase database, string viewName,
									string sortColumns, bool onlyColumns, string[] columnsFilter, string objectName)
			: base(database, sortColumns)
		{
			// Only the Project object is accepted, and only full loads; anything else throws.
			if (objectName != "Project") throw new ArgumentOutOfRangeException("Only Project!");
			if (onlyColumns) throw new ArgumentOutOfRangeException("Only Data & Columns!");

			this.viewName = viewName;
			ObjectName = objectName;
			// Allowed projects come from the database's project set; each one adds one ObjectID
			// row to the parameter table.
			CProjectSet prSet = Database.GetProjectSet();
			DataTable dtemp = new DataTable();
			dtemp.Columns.Add("ObjectID", typeof(Guid));

			for(int i = 0; i < prSet.Count; i++)
				dtemp.Rows.Add(prSet[i].ObjectID);

			GrantedProjectsTable = dtemp;
			// The table is always non-null, so the parameter path is taken. An empty project list
			// still sends an empty table, unless ExistTempTable rejects it and an exception is
			// thrown and reported.
			FillData(GrantedProjectsTable, columnsFilter);
		}
		#endregion Constructors

		#region Properties
		private DataTable GrantedProjectsTable { get; set; }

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
							sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
							sqlDataAdapter.SelectCommand.CommandTimeout = 180;
							//Table Valued Parameter (TVP)
							sqlDataAdapter.SelectCommand.CommandText = "SELECT " +
																	   CreateSelectColumns(viewName, columnsFilter) + " " +
																	   "FROM " + viewName + " INNER JOIN " +
																	   "@TVPIDS tt ON " + viewName + ".ObjectID = tt.ObjectID ";

							SqlParameter param =
								new SqlParameter("@TVPIDS", SqlDbType.Structured);
							param.Direction = ParameterDirection.Input;
							// This type must exist on the server with an ObjectID column that
							// matches dtemp.
							param.TypeName = "[dbo].[TVP_IDs]";
							param.Value = tempTable;
							sqlDataAdapter.SelectCommand.Parameters.Add(param);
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
					// Errors are reported, not rethrown, so the instance can end up with no rows.
					CDbTools.DelegateException(e, "ProjectDataSource.FillData() method failed");
				}
				finally
				{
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
			// Sorting by the grouped column keeps equal values next to each other, which the
			// counting loop needs.
			view.Sort = string.IsNullOrEmpty(sort) ? column : sort; //sortowanie wg kolumm SortComaprer musi byc wskazana w sort;
			string[] columns = new string[] { column };
			DataTable unsortedTable = view.ToTable(false, columns);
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
				// Counts consecutive runs. For sorted values P, P, Q the result is P=2, Q=1.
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
			// A reload uses the project list taken at construction; projects granted later are not
			// included.
			FillData(GrantedProjectsTable, null);
		}
		#endregion IObjectDataSource_implementation
	}
}
