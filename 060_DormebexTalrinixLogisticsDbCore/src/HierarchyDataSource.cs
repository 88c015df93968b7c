using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.Resources;
using Dormebex.Talrinix.Logistics.DataSets;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Klasa z danymi zawierającymi informacje o hierarchiach obiektu.
	/// Wraz z pobraną listą zdefiniowanych hierarchii, jest domyślnie pobierany <b>'Primary'</b> widok
	/// aktualnego obiektu.
	/// </summary>
	public sealed class HierarchyDataSource : UserSettingsDataSet
	{
		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="moduleID">Nazwa modułu programu.</param>
		/// <param name="userID">Identyfikator użytkownika.</param>
		/// <param name="userSettingsID"><b>ID</b> widoku ustawień,gdy konstruktor jest
		/// wywołany niestandardowo (SQL).</param>
		/// <param name="dTables"><see cref="List{DataTable}"/> tablic, składowych ustawień użytkownika.</param>
		public HierarchyDataSource(string moduleID, Guid userID, Guid userSettingsID,
									List<DataTable> dTables)
			: base(moduleID, userID, "ObjectNavigator", userSettingsID, dTables)
		{
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="database">Baza danych.</param>
		/// <param name="moduleID">Nazwa modułu programu.</param>
		/// <param name="userID">Identyfikator użytkownika.</param>
		/// <param name="category">Nazwa kategorii przechowywanych danych.</param>
		public HierarchyDataSource(CDatabase database, string moduleID, Guid userID, string category)
			: base(database, moduleID, userID, category)
		{
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="database">Baza danych.</param>
		/// <param name="settinglist">Lista <see cref="Guid"/>współrzędnych poszczególnych
		/// ustawień użytkownika przechowywanych w bazie. </param>
		public HierarchyDataSource(CDatabase database, List<Guid> settinglist)
			: base(database, settinglist)
		{
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="database">Baza danych.</param>
		/// <param name="moduleID">Nazwa modułu programu.</param>
		/// <param name="userID">Identyfikator użytkownika.</param>
		public HierarchyDataSource(CDatabase database, string moduleID, Guid userID)
			: base(database, moduleID, userID, "ObjectNavigator")
		{
		}

		#region Methods
		#region public_methods
		/// <summary>
		/// Czyści pozycje po pobranych hierarchiach.
		/// </summary>
		public void Clear()
		{
			// Only the rows are removed; the table structure stays in place.
			DataSet.Clear();
		}

		/// <summary>
		/// Pobiera listę kolumn z hierarchii <paramref name="filterName"/> dla widoku <paramref name="viewName"/>
		/// </summary>
		/// <param name="viewName">Nazwa widoku.</param>
		/// <param name="filterName">Nazwa filtra.</param>
		/// <returns>Lista kolumn.</returns>
		public string[] GetColumnsFilter(string viewName, string filterName)
		{
			// The key is the view name in square brackets. For the view "V", the key is "[V]".
			string viewKey = '[' + viewName + ']';
			string name = filterName;
			string columns = string.Empty;
			// While UserSettingsDataSetExist is true, no lookup is made and null is returned.
			if (UserSettingsDataSetExist) return null;

			Guid id = GetValue(viewKey, name, out columns);
			if (id != Guid.Empty)
			{
				// Columns are stored as one string joined with "[I]"; empty items are dropped when
				// it is split.
				string[] qresult = columns.Split(QueryItemDelimiter, StringSplitOptions.RemoveEmptyEntries);
				return qresult;
			}
			else return null;
		}

		/// <summary>
		/// Ustawia listę kolumn z hierarchii <paramref name="filterName"/> dla widoku <paramref name="viewName"/>
		/// </summary>
		/// <param name="viewName">Nazwa widoku.</param>
		/// <param name="filterName">Nazwa filtra.</param>
		/// <param name="columns">Lista kolumn.</param>
		public void SetColumnsFilter(string viewName, string filterName, List<string> columns)
		{
			string viewKey = '[' + viewName + ']';
			string name = filterName;
			string separator = string.Empty;
			string join = string.Empty;
			foreach (string item in columns)
			{
				// Joins with "[I]" between items and none at the ends. For A and B the result is
				// "A[I]B".
				join += separator; join += item;
				separator = QueryItemDelimiter[0] + "";
			}
			if (UserSettingsDataSetExist) return;
			SetValue(viewKey, name, join);
		}

		/// <summary>
		/// Dodaje nową hierarchię, na podstawie wskazanego nazwą widoku i nazwy filtra.
		/// </summary>
		/// <param name="target">Widok dla którego dodana zostaje nowa definicja hierarchii.</param>
		/// <param name="copyFrom">Identyfikator hierarchi, która jest kopiowana.
		/// Gdy <see cref="Guid.Empty"/> , to dodawana zostaje domyślna hierarchia.</param>
		/// <returns>Identyfikator dodanej hierarchii.</returns>
		public Guid AddHierarchy(string target, Guid copyFrom)
		{
			// The view name also serves as the filter, so the key becomes "[target]target".
			return AddHierarchy(target, target, copyFrom);
		}

		private string GetValueKey(string target, string filter)
		{
			// For target "V" and filter "F", the key is "[V]F".
			return '[' + target + ']' + filter;
		}

		/// <summary>
		/// Dodaje nową hierarchię, na podstawie wskazanego nazwą widoku i nazwy filtra.
		/// </summary>
		/// <param name="target">Widok dla którego dodana zostaje nowa definicja hierarchii.</param>
		/// <param name="filter">Nazwa filtra.</param>
		/// <param name="copyFrom">Identyfikator hierarchi, która jest kopiowana.
		/// Gdy <see cref="Guid.Empty"/> , to dodawana zostaje domyślna hierarchia.</param>
		/// <returns>Identyfikator dodanej hierarchii.</returns>
		private Guid AddHierarchy(string target, string filter, Guid copyFrom)
		{
			string newName = string.Empty;
			string hierarchy = string.Empty;

			if (copyFrom != Guid.Empty)
			{ //copy
				// Copying is skipped, and Guid.Empty returned, while UserSettingsDataSetExist is
				// true.
				if (UserSettingsDataSetExist) return Guid.Empty;

				string viewKey = GetValueKey(target, filter);
				DataRow[] rows = DataSet.Tables["tabAttribUserSetting"].Select(
					  "(ValueKey='" + viewKey + "') AND (AttribUserSettingID='" + copyFrom.ToString() + "')");

				// Exactly one row must match the key and ID together; either zero or several
				// matching rows throw.
				if (rows.Length == 1)
				{
					newName = CDbTools.GetSafeStringEmpty(rows[0]["ValueName"]);
					hierarchy = CDbTools.GetSafeStringEmpty(rows[0]["Value"]);
				}
				else throw new InvalidOperationException();
			}

			string name  = string.Empty;
			short order  = -1;
			// The copied name becomes the base for a unique name, and the new hierarchy goes after
			// the highest existing order.
			GetUniqueNameOrder(target, filter,  newName, out name, out order);
			return SetNewHierarchy(target, filter, name, hierarchy, order);
		}

		/// <summary>
		/// Usuwa hierarchię o wskazanym identyfikatorze.
		/// </summary>
		/// <param name="hierarchyID">Identyfikator hierarchii.</param>
		public void DeleteHierarchy(Guid hierarchyID)
		{
			Guid objectID = Guid.Empty;
			if (UserSettingsDataSetExist)
			{
				return;
			}

			DataRow[] rows = DataSet.Tables["tabAttribUserSetting"].Select("(AttribUserSettingID='" + hierarchyID.ToString() + "')");
			if (rows.Length == 1)
			{
				objectID = CDbTools.GetSafeGuid(rows[0]["ObjectID"]);
				// The object row is kept when it is the data set's own ObjectID; only an object
				// row belonging to this hierarchy alone is removed.
				if (objectID == ObjectID) objectID = Guid.Empty;
				// Delete only marks the row; the change reaches the database when
				// UpdateHierarchies runs.
				rows[0].Delete();
			}
			else throw new InvalidOperationException();

			if (objectID != Guid.Empty)
			{
				rows = DataSet.Tables["tabObject"].Select("(ObjectID='" + objectID.ToString() + "')");
				if (rows.Length == 1)
				{
					rows[0].Delete();
				}
				else throw new InvalidOperationException();
			}

		}

		/// <summary>
		/// Ustawia nową nazwę dla hierarchii
		/// </summary>
		/// <param name="hierarchyID">Identyfikator hierarchii.</param>
		/// <param name="name">Nowa nazwa hierarchii.</param>
		public void SetHierarchyName(Guid hierarchyID, string name)
		{
			// Both null and an empty name are rejected with ArgumentNullException.
			if (string.IsNullOrEmpty(name)) throw new ArgumentNullException();
			if (UserSettingsDataSetExist)
			{
				return;
			}

			DataRow[] rows = DataSet.Tables["tabAttribUserSetting"].Select("(AttribUserSettingID='" + hierarchyID.ToString() + "')");
			if (rows.Length == 1)
			{
				rows[0]["ValueName"] = name;
			}
			else throw new InvalidOperationException();

		}

		/// <summary>
		/// Ustawia nową zawartość hierarchii
		/// </summary>
		/// <param name="hierarchyID">Identyfikator hierarchii.</param>
		/// <param name="hierarchy">Nowa zawartość hierarchii.</param>
		public void SetHierarchyDefinition(Guid hierarchyID, string hierarchy)
		{
			if (UserSettingsDataSetExist)
			{
				return;
			}

			DataRow[] rows = DataSet.Tables["tabAttribUserSetting"].Select("(AttribUserSettingID='" + hierarchyID.ToString() + "')");
			if (rows.Length == 1)
			{
				// An empty definition is stored as DBNull rather than an empty string.
				if (string.IsNullOrEmpty(hierarchy)) rows[0]["Value"] = DBNull.Value;
				else rows[0]["Value"] = hierarchy;
			}
			else throw new InvalidOperationException();

		}

		/// <summary>
		/// Aktualizuje zmiany w pozycjach tablicy hierarchii.
		/// </summary>
		/// <param name="target">Widok wskazujący daną hierarchię.</param>
		/// <param name="newOrder">Lista identyfikatorów konkretnych definicji
		/// hierarchii <seealso cref="Guid"/>.</param>
		/// <param name="startFrom">Pierwszy element, od którego operacja się rozpoczyna.</param>
		public void ReorderTargetHierarchies(string target, List<Guid> newOrder, int startFrom)
		{
			ReorderTargetHierarchies(target, target, newOrder, startFrom);
		}

		/// <summary>
		/// Aktualizuje zmiany w pozycjach tablicy hierarchii.
		/// </summary>
		/// <param name="target">Widok wskazujący daną hierarchię.</param>
		/// <param name="filter">Nazwa filtra.</param>
		/// <param name="newOrder">Lista identyfikatorów konkretnych definicji
		/// hierarchii <seealso cref="Guid"/>.</param>
		/// <param name="startFrom">Pierwszy element, od którego operacja się rozpoczyna.</param>
		private void ReorderTargetHierarchies(string target, string filter, List<Guid> newOrder, int startFrom)
		{
			if (UserSettingsDataSetExist) return;

			// Orders are given in list order starting at startFrom. For startFrom 1 and IDs X, Y,
			// the result is X=1, Y=2. An ID with no matching row throws, and rows handled before
			// it keep their new order.
			foreach (Guid newOrderID in newOrder)
			{
				string viewKey = GetValueKey(target, filter);
				DataRow[] rows = DataSet.Tables["tabAttribUserSetting"].Select(
					  "(ValueKey='" + viewKey + "') AND (AttribUserSettingID='" + newOrderID.ToString() + "')");

				if (rows.Length == 1)
				{
					rows[0]["DataSmallInt"] = startFrom++;
				}
				else throw new InvalidOperationException();
			}
		}


        private void GetUniqueNameOrder(string targetView, string filter, string fromName, 
                                        out string name, out short order)
        {
            // With no source name, the localized "Hierarchy" text is the base name.
            string baseName = string.IsNullOrEmpty(fromName) ?
                ResourceManagerObjectNavigator.GetText("Hierarchy") :
                fromName;

            DataTable table = GetTableNameOrderNr(targetView, filter);
            if (table == null || table.Rows.Count == 0) //first name
            {
                name = baseName;
                order = 1;
                return;
            }


            bool found = true;
            name = baseName;

            int count = 0;
            while (found)
            {
                found = false;
                foreach (DataRow row in table.Rows)
                {
                    // Names are compared case-insensitively in the current culture, so "hierarchy"
                    // clashes with "Hierarchy".
                    if (CDbTools.GetSafeStringEmpty(row["ValueName"]).Equals(name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        found = true;
                        break;
                    }
                }

                if(found)
                    name = baseName + " (" + (++count).ToString() + ")";
            }

            // The order is one more than the highest existing order. If any row has a null
            // DataSmallInt, Compute returns DBNull and this cast throws.
            order = (short)table.Compute("MAX(DataSmallInt)", String.Empty);
            order += 1;

            // The table is a copy made by ToTable, so clearing it leaves the data set unchanged.
            table.Clear();
			
        }

		/// <summary>
		/// Pobiera liczbę zdefiniowanych hierarchii dla wskazanego widoku.
		/// </summary>
		/// <param name="target">Nazwa widoku.</param>
		/// <returns>Liczba zdefiniowanch hierarchii.</returns>
		public int GetCount(string target)
		{
			return GetCount(target, target);
		}

		/// <summary>
		/// Pobiera liczbę zdefiniowanych hierarchii dla wskazanego widoku.
		/// </summary>
		/// <param name="target">Nazwa widoku.</param>
		/// <param name="filter">Dodatkowa nazwa filtra.</param>
		/// <returns>Liczba zdefiniowanch hierarchii.</returns>
		private int GetCount(string target, string filter)
		{
			string key = GetValueKey(target, filter);
			string filterExpresion = "(ValueKey='" + key + "')";
			int count = 0;

			if (UserSettingsDataSetExist) return count;

			DataView view = DataSet.Tables["tabAttribUserSetting"].DefaultView;
			string filterTemp = view.RowFilter;
			// The shared default view is filtered temporarily and then restored.
			view.RowFilter = filterExpresion;
			count = view.Count;

			view.RowFilter = filterTemp;
			return count;

		}

		/// <summary>
		/// Returns null while UserSettingsDataSetExist is true; callers must allow for that.
		/// </summary>
		private DataRow[] Select(string filterExpresion, string sort)
		{
			if (UserSettingsDataSetExist) return null;

			if (string.IsNullOrEmpty(sort))
			{
				if (string.IsNullOrEmpty(filterExpresion))
					return DataSet.Tables["tabAttribUserSetting"].Select();
				else
					return DataSet.Tables["tabAttribUserSetting"].Select(filterExpresion);
			}

			return DataSet.Tables["tabAttribUserSetting"].Select(filterExpresion, sort);
		}


		/// <summary>
		/// Metoda pobiera definicje hierarchi przypisanych do widoku.
		/// </summary>
		/// <param name="target">Nazwa widoku.</param>
		/// <param name="columnsDataSource">Definicja wszystkich kolumn widoku.</param>
		/// <param name="factory">Fabryka obiektów <see cref="IObjectNavigatorFactory"/>.</param>
		/// <returns>Lista definicji hierarchi.</returns>
		public List<IHierarchyObject> CreateHierarchies(ITargetObject target,
														IObjectDataSource columnsDataSource,
														IObjectNavigatorFactory factory)
		{
			return CreateHierarchies(target, target.ViewName, columnsDataSource, factory);
		}

		/// <summary>
		/// Metoda pobiera definicje hierarchi przypisanych do widoku.
		/// </summary>
		/// <param name="target">Nazwa widoku.</param>
		/// <param name="filter">Nazwa filtra.</param>
		/// <param name="columnsDataSource">Definicja wszystkich kolumn widoku.</param>
		/// <param name="factory">Fabryka obiektów <see cref="IObjectNavigatorFactory"/>.</param>
		/// <returns>Lista definicji hierarchi.</returns>
		private List<IHierarchyObject> CreateHierarchies(ITargetObject target, 
														 string filter,
														 IObjectDataSource columnsDataSource,
														 IObjectNavigatorFactory factory)
		{
			List<IHierarchyObject> hierarchies = null;

			if (UserSettingsDataSetExist) return hierarchies;

			DataRow[] rows = Select("(ValueKey='" + GetValueKey(target.ViewName, filter) + "')", "DataSmallInt");
			// When no rows exist, the result is null, not an empty list.
			if (rows.Length > 0)
			{
				hierarchies = new List<IHierarchyObject>(rows.Length);
				foreach (DataRow row in rows)
				{
					Guid id = CDbTools.GetSafeGuid(row["AttribUserSettingID"]);
					IHierarchyObject hierarchy = factory.CreateHierarchyObject(id,
										CDbTools.GetSafeStringEmpty(row["ValueName"]));
					try
					{
						string stringHierarchy = CDbTools.GetSafeStringEmpty(row["Value"]);
						// A stored text "null" in any letter case counts as an empty definition.
						if (stringHierarchy.ToLower() == "null") stringHierarchy = string.Empty;
						hierarchy.Init(stringHierarchy, columnsDataSource);
					}
					catch (Exception)
					{
						// A definition that fails Init is marked deleted and left out of the list;
						// the deletion is saved on the next UpdateHierarchies.
						DeleteHierarchy(id);
						continue;
					}

					hierarchies.Add(hierarchy);
				}
			}
			
			return hierarchies;
		}

		/// <summary>
		/// Pobiera nazwę i inne wartości z definicji hierarchii.
		/// </summary>
		/// <param name="target">Nazwa widoku.</param>
		/// <param name="filter">Dodatkowa nazwa filtra.</param>
		private DataTable GetTableNameOrderNr(string target, string filter)
		{
			if (UserSettingsDataSetExist) return null;

			DataView view = DataSet.Tables["tabAttribUserSetting"].DefaultView;
			string oldFilterExpresion = view.RowFilter;

			view.RowFilter = "(ValueKey='" + GetValueKey(target, filter) + "')";

			string[] columns = new string[] { "ValueName", "DataSmallInt" };
			DataTable table = view.ToTable(false, columns);
			view.RowFilter = oldFilterExpresion;
			return table;
		}

		/// <summary>
		/// Tworzy definicję nowej hierarchii.
		/// </summary>
		/// <param name="target">Nazwa widoku.</param>
		/// <param name="filter">Dodatkowa nazwa filtra.</param>
		/// <param name="name">Nazwa (etykieta hierarchii).</param>
		/// <param name="hierarchy">Zawartość definicji.</param>
		/// <param name="order">Pozycja na liście hierarchii.</param>
		private Guid SetNewHierarchy(string target, string filter, string name, string hierarchy, short order)
		{
			return SetNewValue(GetValueKey(target, filter), name, hierarchy, order);
		}

		/// <summary>
		/// Synchronizuje bieżącą <see cref="System.Data.DataSet.Tables"/> z bazą danych.
		/// </summary>
		/// <returns>Liczba pozycji, które zostały zaktualizowane.</returns>
		public int UpdateHierarchies()
		{
			if (Database == null || DataSet == null)
			{
				throw new ArgumentNullException("dataSet");
			}

			if (!DataSet.HasChanges())
			{
				return 0;
			}

			// Deleted rows are sent first, and within them, setting rows before object rows. Added
			// and modified rows then go object first, so that a setting row goes in after its
			// object.
			DataSet subDeleteTable = DataSet.GetChanges(DataRowState.Deleted);
			DataSet subUpdateTable = DataSet.GetChanges(DataRowState.Added | DataRowState.Modified);
			int numberUpdated = 0;

			if ((subDeleteTable != null) || (subUpdateTable != null))
			{
				try
				{
					Database.Connect();
					// All changes share one transaction, so the database keeps either all of them
					// or none.
					Database.BeginTransaction();
					if (subDeleteTable != null)
					{
						numberUpdated += DeleteAttribUserSettingDataAdapter.Update(subDeleteTable.Tables["tabAttribUserSetting"]);
						numberUpdated += DeleteObjectDataAdapter.Update(subDeleteTable.Tables["tabObject"]);
					}

					if (subUpdateTable != null)
					{
						numberUpdated += InsertObjectDataAdapter.Update(subUpdateTable.Tables["tabObject"]);
						numberUpdated += UpdateAttribUserSettingDataAdapter.Update(subUpdateTable.Tables["tabAttribUserSetting"]);
					}

					Database.Commit();
					Database.Disconnect();
					// Changes are accepted only after the commit, so a failure leaves nothing
					// marked as saved.
					DataSet.AcceptChanges();
				}
				catch (Exception ex)
				{
					Database.Abort();
					Database.Disconnect();
					// After a failure, every pending local change is thrown away, and -1 tells the
					// caller the save failed.
					DataSet.RejectChanges();
					CDbTools.DelegateException(ex, "UserSettingsDataSet.UpdateAll(): Update Database failed");
					numberUpdated = -1;
				}
			}

			return numberUpdated;
		}
		#endregion public_methods
		#endregion Methods

		#region Variables
		/// <summary>
		/// The delimiter is several characters long, so column names may contain single brackets,
		/// though not the whole "[I]".
		/// </summary>
		private static string[] QueryItemDelimiter = new string[] { "[I]" };
		#endregion Variables
	}
}
