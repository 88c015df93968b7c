/*
 * Loads the CommunicationID of each communication app whose connection accepts a given input state
 * and keeps the result in the inherited DataSet as viewCommunicationApp. The constructor builds
 * the SELECT on the database's connection and current transaction, then reads at once. The read
 * runs only when Session is set, drops earlier tables, and disconnects in a finally block that
 * ignores disconnect errors.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CCommunicationAppDataSet : CDbSet
    {
        private IDbCommand dbCommand;

        public CCommunicationAppDataSet(CDatabase database, int state) : base(database)
        {
            dbCommand = new SqlCommand();
            dbCommand.Connection = this.Database.SqlConnection;
            dbCommand.Transaction = this.Database.Transaction;

            // A connection matches when StatusInputFrom <= state <= StatusInputTo, both ends
            // included; for state 3 a range of 2..3 matches and 4..6 does not.
            dbCommand.CommandText = "SELECT v1.CommunicationID FROM viewCommunicationApp v1 " +
                "INNER JOIN viewCommConnection v2 ON v1.ObjectID = v2.CommunicationAppID " +
                "WHERE (v2.StatusInputFrom <= " + state + ") AND (v2.StatusInputTo >= " + state + ")";
            TableName = "viewCommunicationApp";

            ReadData();
        }

        private void ReadData()
        {
            if (Session != null) {
                if (DataSet.Tables.Count > 0) 
                {
                    DataSet.Tables.Clear(); 
                }
                try
                {
                    Database.Connect();
                    sqlDataAdapter.SelectCommand = dbCommand;
                    TIMStackFrame.WriteLine(this.sqlDataAdapter.SelectCommand.CommandText);
                    sqlDataAdapter.Fill(DataSet);
                    // Fill names its first result "Table"; renaming it lets lookups by TableName
                    // find it.
                    DataSet.Tables[0].TableName = TableName;
                }
                catch (Exception ex)
                {
                    CDbTools.DelegateException(ex, "CDbSet.Populate() method failed");
                }
                finally
                {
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
    }
}
