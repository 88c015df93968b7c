/*
 * Keeps per-user lists of property column names, grouped by value key, on top of the user setting
 * rows of a fixed module and category. The base class supplies the tabAttribUserSetting table.
 * FillPropertySettings groups its rows into a ValueKey-to-ValueNames dictionary, which
 * GetPropertySettings serves and rebuilds when needed. SetPropertySettings edits the rows by
 * comparing them with the incoming lists. Save writes the changes through the base class and drops
 * the cached dictionary, and GetDefaultPropertyList asks a stored procedure for defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dormebex.Talrinix.Logistics.DataSets;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
    public class PropertySettingsColumns : UserSettingsDataSet
    {
        #region Constants

        private const string MODULE = "BimPlusPropertySettings";
        private const string CATEGORY = "ConfigPG";

        #endregion

        #region Members

        /// <summary>
        /// Cache mapping ValueKey to its ValueNames; null means it must be rebuilt from the table,
        /// the state left by Save and ClearPropertySettings.
        /// </summary>
        private Dictionary<string, List<string>> m_PropertiesDictionary;

        #endregion

        #region Constructor

        public PropertySettingsColumns(CDatabase database, System.Guid userID)
            : base(database, MODULE, userID, CATEGORY, false)
        {
            FillPropertySettings();
        }

        #endregion

        #region Methods

        public Dictionary<string, List<string>> GetPropertySettings()
        {
            // Rebuilds lazily after Save or ClearPropertySettings; the cached instance itself is
            // returned, not a copy.
            if (this.m_PropertiesDictionary == null)
            {
                FillPropertySettings();
            }
            return m_PropertiesDictionary;
        }

        public void SetPropertySettings(Dictionary<string, List<string>> propertSettings)
        {
            DataTable table;
            // Only keys present in the argument are touched, and rows of other keys stay as they
            // are. Example: stored A, B and new B, C for one key delete A, add C and leave B
            // unchanged.
            foreach (string valueKey in propertSettings.Keys)
            {
                //Get properties for the current valueKey
                List<string> List = propertSettings[valueKey];

                //Get properties in the database for the current valueKey
                table = this.DataSet.Tables["tabAttribUserSetting"].GetChanges(DataRowState.Added | DataRowState.Modified | DataRowState.Unchanged);
                // GetChanges with Unchanged included returns a copy of every row not marked
                // deleted, or null when there is none, hence the empty-list fallback.
                List<string> oldList;
                if (table != null)
                {
                    oldList = table.AsEnumerable().Where(AttribUserSettings => CDbTools.GetSafeString(AttribUserSettings["ValueKey"]) == valueKey).Select(AttribUserSettings => CDbTools.GetSafeString(AttribUserSettings["ValueName"])).ToList();
                }
                else
                {
                    oldList = new List<string>();
                }

                //Elements in the database which are not in the new properties
                IEnumerable<string> columnsToDelete = oldList.Except(List);
                // Except is a set difference, so a repeated name counts once; each removed name
                // goes through DeleteProperty, which throws if it finds more than one row for it.
                foreach (string displayColumn in columnsToDelete)
                {
                    this.DeleteProperty(valueKey, displayColumn);

                }

                //Elements in the new properties which are not in the database
                IEnumerable<string> columnsToInsert = List.Except(oldList);
                foreach (string displayColumn in columnsToInsert)
                {
                    // A new name is stored through the base SetValue with String.Empty as its
                    // value; this class reads back only the key and the name.
                    this.SetValue(valueKey, displayColumn, String.Empty);
                }
            }
        }

        public void Save()
        {
            // The base UpdateAll and DeleteAll write the changes, then the cache is dropped so the
            // next GetPropertySettings reads the saved state.
            this.UpdateAll();
            this.DeleteAll();
            ClearPropertySettings();

        }

        public void ClearPropertySettings()
        {
            if (this.m_PropertiesDictionary != null)
            {
                this.m_PropertiesDictionary.Clear();
                this.m_PropertiesDictionary = null;
            }
        }

        public void FillPropertySettings()
        {
            // Rebuilds from scratch: rows (K1, A), (K1, B), (K2, C) become {K1: [A, B], K2: [C]}.
            // Every row is read, including ones marked Deleted, whose values cannot be read, so it
            // throws while deletions are pending.
            ClearPropertySettings();
            this.m_PropertiesDictionary = new Dictionary<string, List<string>>();

            DataTable table = this.DataSet.Tables["tabAttribUserSetting"];
            List<string> valueKeys = table.AsEnumerable().Select(AttribUserSettings => CDbTools.GetSafeString(AttribUserSettings["ValueKey"])).Distinct().ToList();
            foreach (string name in valueKeys)
            {
                List<string> columns = table.AsEnumerable().Where(AttribUserSettings => CDbTools.GetSafeString(AttribUserSettings["ValueKey"]) == name).Select(AttribUserSettings => CDbTools.GetSafeString(AttribUserSettings["ValueName"])).ToList();
                this.m_PropertiesDictionary.Add(name, columns);
            }
        }

        public void DeletePropertySettings(string valueKey)
        {
            string stringFilter = "(valueKey = '" + EscapeFilterValue(valueKey) + "')";
            // Select returns only current rows, so rows already deleted are not hit again; Delete
            // removes an added row at once and marks any other row for deletion on save.
            DataRow[] rows = this.DataSet.Tables["tabAttribUserSetting"].Select(stringFilter);
            foreach (DataRow row in rows)
            {
                row.Delete();
            }
        }

        private void DeleteProperty(string valueKey, string valueName)
        {
            string stringFilter = "(valueKey = '" + EscapeFilterValue(valueKey) + "') AND (valueName = '" + EscapeFilterValue(valueName) + "')";
            DataRow[] rows = this.DataSet.Tables["tabAttribUserSetting"].Select(stringFilter);
            // Zero matches do nothing and one match is deleted; two or more reach the default
            // branch and throw InvalidOperationException.
            switch (rows.Length)
            {
                case (1):
                    rows[0].Delete();
                    break;
                default:
                    throw new InvalidOperationException("Multiple values with the same identification!");
                case (0):
                    break;
            }
        }

        private static string EscapeFilterValue(string value)
        {
            // Doubles single quotes so the value stays one literal inside the filter expression:
            // a'b becomes a''b.
            return value == null ? null : value.Replace("'", "''");
        }

        public List<string> GetDefaultPropertyList(string ObjectName)
        {
            //cut part of adress before type
            if (ObjectName.LastIndexOf(".") > 0)
            {
                // Drops the last dot and everything after it, so A.B.C becomes A.B; a name without
                // a dot, or whose only dot is its first character, is used as given.
                ObjectName = ObjectName.Remove(ObjectName.LastIndexOf("."));
            }

            //Execute stored procedure with Database
            List<string> properties = CStoredProcedures.GetDefaultPropertySettings(this.Database, ObjectName);

            //Error catcher
            if (properties == null)
            {
                // A null result from the stored procedure is treated like an empty one.
                properties = new List<string>();
            }
            // When the database supplies no defaults, the Name and Description columns of
            // tabAttribGeneral are returned instead.
            if (properties.Count == 0)
            {
                properties.Add("tabAttribGeneral.Name");
                properties.Add("tabAttribGeneral.Description");
            }
            return properties;
        }

        #endregion
    }
}
