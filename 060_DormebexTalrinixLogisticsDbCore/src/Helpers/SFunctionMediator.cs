/*
 * Loads the ID and general-attribute name of each object whose ObjectName is 'SFunction' into the
 * inherited DataSet, once, when the object is built. After that, lookups are answered from this
 * in-memory table. The constructor calls FillData, which queries the database only when a Session
 * exists. GetSFunctionIDs and GetSFunctionName both read DataSet.Tables[0], so they depend on a
 * fill having produced that table. Clear empties the loaded rows, and Populate is not supported.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Dormebex.Talrinix.Logistics.Resources;
using Dormebex.Talrinix.Logistics.DbTools;
namespace Dormebex.Talrinix.Logistics.DbCore.Helpers
{
    public sealed class SFunctionMediator : CDbSet
    {
        public SFunctionMediator(CDatabase database)
            : base(database)
        {
            FillData();
        }

        public void Clear()
        {
            if (DataSet != null)
            {
                DataSet.Clear();
            }

        }

        internal override void Populate()
        {
            throw new NotSupportedException();
        }

        private void FillData()
        {
            if (Session != null)
            {
                // Drops tables left from an earlier fill, so Fill builds one fresh table at index
                // 0 instead of adding rows to an old one.
                if (DataSet.Tables.Count > 0)
                {
                    DataSet.Tables.Clear();
                }
                try
                {
                    Database.Connect();
                    sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                    sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand();
                    sqlDataAdapter.Fill(DataSet);
                }
                catch (Exception e)
                {
                    // A failure while connecting, building the command or filling is handed to
                    // CDbTools.DelegateException with this message. The finally block still runs.
                    CDbTools.DelegateException(e, "SFunctionMediator initialization failed!");
                }
                finally
                {
                    // Errors from Disconnect are swallowed, so they cannot replace an exception
                    // raised in the try block.
                    try
                    {
                        Database.Disconnect();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private string CreateSelectCommand()
        {
            // Ordering by Name makes GetSFunctionIDs return IDs in name order.
            string strSelect = "SELECT tabObject.ObjectID, tabAttribGeneral.Name " +
                "FROM tabObject INNER JOIN " +
                "tabAttribGeneral ON tabAttribGeneral.ObjectID = tabObject.ObjectID " +
                "WHERE (tabObject.ObjectName = 'SFunction') " +
                "ORDER BY Name";
            return strSelect;
        }

        public List<Guid> GetSFunctionIDs
        {
            get { return DataSet.Tables[0].Rows.Cast<System.Data.DataRow>().Select(row => row.Field<Guid>("ObjectID")).ToList(); }
        }

        public string GetSFunctionName(Guid ID)
        {
            // The Guid is inserted as quoted text into a DataTable filter expression. Only exactly
            // one match returns a name; zero or several matches fall through to the exception.
            System.Data.DataRow[] items = DataSet.Tables[0].Select("(ObjectID = '" + ID.ToString() + "')");
            if (items.Length == 1)
            {
                return items[0]["Name"].GetSafeStringEmpty();
            }
            throw new InvalidOperationException("Unknown 'S-Function' ID");
        }
    }
}
