using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.Resources;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Klasa zawierająca informację o danej strukturze danych.
	/// </summary>
	public class ObjectDataSource : BaseObjectDataSource
	{
		#region Constructors
		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="ViewName">Nazwa widoku z danymi obiektu.</param>
		/// <param name="sortColumns">Nazwy kolumn sortujących ml. <see cref="CHeaderType.Name"/>;
		/// kolumny muszą być oddzielone znakiem ';'.</param>
		/// <param name="objectName">Nazwa obiektu.</param>
		/// <param name="dTable">Tablica danych w postaci DataTable.</param>
		public ObjectDataSource(string ViewName, string sortColumns, string objectName,
							DataTable dTable)
			: base(null, sortColumns)
		{
			viewName = ViewName;
			this.objectName = objectName;
			temporaryTable = null;
			activeProjects = null;
			// No database is used here; the given table becomes the columns table, and it is
			// renamed for that purpose.
			TableName = TABLE_OBJECTS;

			if (dTable != null)
			{
				dTable.TableName = TABLE_COLUMNS;
				DataSet.Tables.Add(dTable);
			}
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="ViewName">Nazwa widoku z danymi obiektu.</param>
		/// <param name="sortColumns">Nazwy kolumn sortujących ml. <see cref="CHeaderType.Name"/>;
		/// kolumny muszą być oddzielone znakiem ';'.</param>
		/// <param name="objectName">Nazwa obiektu.</param>
		/// <param name="dTable">Tablica danych w postaci ListList<DataTable>.</param>
		public ObjectDataSource(string ViewName, string sortColumns, string objectName,
							List<DataTable> dTable)
			: this(null, null, ViewName, sortColumns, objectName, dTable)
		{
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="actProjects">Aktywne projekty.</param>
		/// <param name="tempTable">Tblica zawierająca indentyfikatory projektów, z których
		/// filtrowane są dane.</param>
		/// <param name="ViewName">Nazwa widoku z danymi obiektu.</param>
		/// <param name="sortColumns">Nazwy kolumn sortujących ml. <see cref="CHeaderType.Name"/>;
		/// kolumny muszą być oddzielone znakiem ';'.</param>
		/// <param name="objName">Nazwa obiektu.</param>
		/// <param name="dTable">Tablica danych w postaci ListList<DataTable>.</param>
		public ObjectDataSource(List<Guid> actProjects, DataTable tempTable, string ViewName, string sortColumns,
								string objName,
								List<DataTable> dTable)
			: base(null, sortColumns)
		{
			viewName = ViewName;
			objectName = objName;
			temporaryTable = tempTable;
			activeProjects = actProjects;
			TableName = TABLE_OBJECTS;

			if (dTable != null)
			{
				foreach (DataTable table in dTable)
				{
					// The tables are added as given, with no renaming, so their names must already
					// be the ones the data source looks up.
					DataSet.Tables.Add(table);
				}
			}
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="database">Bazadanych.</param>
		/// <param name="ViewName">Nazwa widoku z danymi obiektu.</param>
		/// <param name="sortColumns">Nazwy kolumn sortujących ml. <see cref="CHeaderType.Name"/>;
		/// kolumny muszą być oddzielone znakiem ';'.</param>
		/// <param name="objectName">Nazwa obiektu.</param>
		/// <param name="onlyColumns">Wskazuje czy pobierane są tylko informacje o kolumnach.</param>
		/// <param name="columnsFilter">Lista kolumn do załadowania z viewName</param>
		public ObjectDataSource(CDatabase database, string ViewName,
				string sortColumns, bool onlyColumns, string[] columnsFilter,
				string objectName)
			: this(database, null, null, ViewName, sortColumns, onlyColumns, columnsFilter, objectName) { }

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="database">Bazadanych.</param>
		/// <param name="actProjects">Aktywne projekty.</param>
		/// <param name="tempTable">Tablica zawierająca indentyfikatory projektów, z których
		/// filtrowane są dane.</param>
		/// <param name="ViewName">Nazwa widoku z danymi obiektu.</param>
		/// <param name="sortColumns">Nazwy kolumn sortujących ml. <see cref="CHeaderType.Name"/>;
		/// kolumny muszą być oddzielone znakiem ';'.</param>
		/// <param name="onlyColumns">Wskazuje czy pobierane są tylko informacje o kolumnach.</param>
		/// <param name="columnsFilter">Lista kolumn do załadowania z viewName</param>
		/// <param name="_objectName">Nazwa obiektu.</param>
		public ObjectDataSource(CDatabase database, List<Guid> actProjects, DataTable tempTable, string ViewName,
								string sortColumns, bool onlyColumns, string[] columnsFilter,
								string _objectName)
			: base(database, sortColumns)
		{
			viewName = ViewName;
			objectName = _objectName;
			temporaryTable = tempTable;
			activeProjects = actProjects;
			CommandText = "SELECT * FROM " + ViewName;
			TableName = TABLE_OBJECTS;
			// Loading runs inside the constructor, so a new instance already holds data when
			// construction ends.
			FillData(activeProjects, temporaryTable, onlyColumns, columnsFilter);
		}
		#endregion Constructors

		#region Properties
		private string objectName = string.Empty;
		private DataTable temporaryTable;
		private List<Guid> activeProjects;

		private string viewName = string.Empty;
		#endregion Properties

		#region Methods

		private void Populate()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Metoda ładuje dane z bazy, ograniczone projektami z listy <paramref name="actProjects"/>.
		/// </summary>
		/// <param name="actProjects">Aktywne projekty.</param>
		/// <param name="tempTable">Lista indentyfikatorów obiektów, z których
		/// filtrowane są dane.</param>
		/// <param name="onlyColumns">Wskazuje czy pobierane są tylko informacje o kolumnach.</param>
		/// <param name="columnsFilter">Lista kolumn do załadowania z viewName</param>
		private void FillData(List<Guid> actProjects, DataTable tempTable, bool onlyColumns, string[] columnsFilter)
		{
			// Stays 1 unless the temporary table is created (0); the finally block drops the table
			// only when it is 0.
			int withIDs = 1; //0 - createtable and insert ids;
			string tempTableName = string.Empty;
			if (Session != null)
			{
				if (DataSet.Tables.Count > 0)
				{
					DataSet.Tables.Clear();
				}

				try
				{
					#region try_code
					Database.Connect();

					FillColumns(viewName);

					if (!onlyColumns)
					{
						if (tempTable != null)
						{
							if (ExistTempTable(tempTable))
							{
								sqlDataAdapter.SelectCommand =
									CDbConnection.NewSqlCommand(Database);
								sqlDataAdapter.SelectCommand.CommandTimeout = 180;
								sqlDataAdapter.SelectCommand.CommandText = "SELECT " +
																		   CreateSelectColumns(viewName, columnsFilter) + " " +
																		   "FROM " + viewName + " INNER JOIN " +
																		   "@tempTable tt ON " + viewName + ".ObjectID = tt.ObjectID ";
								// The structured parameter is passed through tempTable; its type
								// name has to be set after Add.
								sqlDataAdapter.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@tempTable", SqlDbType.Structured, tempTable));
								((SqlParameter)sqlDataAdapter.SelectCommand.Parameters["@tempTable"]).TypeName = "dbo.tempTORFlag";
                                TIMStackFrame.WriteLine(sqlDataAdapter.SelectCommand.CommandText);
                                sqlDataAdapter.Fill(DataSet);
								// Index 1, because FillColumns has already put the columns table
								// at index 0.
								DataSet.Tables[1].TableName = TableName;
							}
						}
						else if (actProjects != null)
						{
							// A GUID is added to the table name so that concurrent loads do not
							// collide on a temporary table.
							tempTableName = ViewName + System.Guid.NewGuid().ToString();
							withIDs = CStoredProcedures.CreateTableOfIDs(Database, tempTableName);
							if (withIDs == 0)
							{
								DataSet dsTemp = new DataSet();
								dsTemp.Tables.Add(tempTableName);
								dsTemp.Tables[tempTableName].Columns.Add("ObjectID", typeof(Guid));
								foreach (Guid temp in actProjects)
								{
									// Each project ID becomes one row, and each row is inserted
									// into the server table by the adapter below.
									dsTemp.Tables[tempTableName].Rows.Add(new object[] { temp });
								}

								SqlDataAdapter tempAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
								tempAdapter.TableMappings.Add("Table", tempTableName);
								tempAdapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
								tempAdapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + tempTableName + "] ([ObjectID]) " +
																		"VALUES (@ObjectID)";
								tempAdapter.InsertCommand.Parameters.Add(
												  new SqlParameter("@ObjectID",
																   System.Data.SqlDbType.UniqueIdentifier,
																   0,
																   System.Data.ParameterDirection.Input,
																   0, 0,
																   "ObjectID",
																   System.Data.DataRowVersion.Current,
																   false,
																   null, "", "", ""));
								tempAdapter.Update(dsTemp);
								// Accepting changes marks the inserted rows as saved, so they are
								// not sent again.
								dsTemp.AcceptChanges();
								tempAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
								tempAdapter.SelectCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
								tempAdapter.SelectCommand.CommandText =
									"SELECT " + CreateSelectColumns(viewName, columnsFilter) + " " +
									"FROM " + viewName +
									" INNER JOIN [" + tempTableName + "] ON " + viewName + ".ProjectID = [" + tempTableName + "].ObjectID ";
                                TIMStackFrame.WriteLine(tempAdapter.SelectCommand.CommandText);
                                tempAdapter.Fill(DataSet);
								DataSet.Tables[1].TableName = TableName;
							}
						}
						else
						{
							sqlDataAdapter.SelectCommand =
								CDbConnection.NewSqlCommand(Database);
							sqlDataAdapter.SelectCommand.CommandText = "SELECT " + CreateSelectColumns(viewName, columnsFilter) +
							  " FROM " + viewName;
                            TIMStackFrame.WriteLine(sqlDataAdapter.SelectCommand.CommandText);
                            sqlDataAdapter.Fill(DataSet);
							DataSet.Tables[1].TableName = TableName;
						}
					}
					#endregion try_code
				}
				catch (Exception e)
				{
					CDbTools.DelegateException(e, "CDbSet.Populate() method failed");
				}
				finally
				{
					try
					{
						if (withIDs == 0)
						{
							// The connection is opened again to drop the temporary table, even
							// after a failed load.
							Database.Connect();
							withIDs = CStoredProcedures.DropExistingTable(Database, tempTableName);
						}

						Database.Disconnect();
					}
					catch (Exception)
					{
					}
				}
			}
		}
		#endregion Methods

		#region IObjectDataSource_implementation

		public override string ViewName
		{
			get
			{ return viewName; }
		}

		/// <summary>
		/// Pobiera nazwę obiektu. 
		/// Niebezpieczna operacja - w przypadku <see cref="TTreeDataSource"/> wykonuje dodatkowe zapytanie,
		/// szczególnie przy niepoprawnej nazwie widoku.
		/// </summary>
		public override string ObjectName
		{
			get
			{
				// Fetched lazily, and only once a database is present; an empty name causes a
				// query each time it is read.
				if (string.IsNullOrEmpty(objectName) && Database != null)
				{
					objectName = FetchObjectName(Database, viewName);
				}
				return objectName;
			}

			set
			{
				objectName = value;
			}
		}
		
		/// <summary>
		/// Wykonuje operację SelectDistinct na wybranej kolumnie.
		/// </summary>
		/// <param name="column">Nazwa kolumny sortowanej.</param>
		/// <param name="criterion">Kryterium - wyrażenie filtra DataView.</param>
		/// <param name="sort">Nazwa kolumny sortującej, wybierana jest z <paramref name="sort"/></param>
		/// <returns>Zaktualizowaną tablicę danych.</returns>
		public override DataTable SelectDistinct(string column, string criterion, string sort)
		{
			DataView view = DataSet.Tables[TableName].DefaultView;

			// A table with no columns returns an empty group table without columns, so callers
			// must not expect the Count column.
			if (view == null || view.Table == null || view.Table.Columns.Count == 0)
			{
				DataTable groupTable1 = new DataTable("GroupBy");
				return groupTable1;
			}

			string oldFilter = view.RowFilter, oldSort = view.Sort;
			view.RowFilter = criterion;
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

		public override DataTable GetDataTable(string tname)
		{
			return DataSet.Tables[tname];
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
			// A reload keeps the original project and ID filters but loads all columns.
			FillData(activeProjects, temporaryTable, false, null);
		}
		#endregion IObjectDataSource_implementation
	}
}
