/*
 * Loads the user right types once, at construction, and answers lookups from the loaded DataSet. A
 * type can be found by its ObjectID or by a UserRightType enum value, which is stored in the
 * PreviousType column. FillData builds its own join of tabObject and tabAttribType, limited to
 * objects named UserRightType with PreviousType above 2. It runs that query through the data
 * adapter only when a Session exists, and Populate is overridden to throw. Names and image IDs are
 * resolved through ResourceManagerType from the ResourceNameID and IconID columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.Resources;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <remarks>V => 2.07
    /// </remarks>
    public class UserRightTypeMediator : CDbSet
    {
        // Global
        public static Guid Project = new Guid( "CC49128E-9416-4BFC-A695-B17365DC7A5E" );        
        public static Guid Model = new Guid( "2863C350-F495-4607-BD1E-EBB32CF5E6F7" );
        public static Guid Global = new Guid("9DAE8BB5-77C1-47A6-A916-D4948583B0B9");

        public UserRightTypeMediator(CDatabase database): base(database)
        {
            // The only load happens here. FillData is private, and Clear empties the rows without
            // refilling them.
            this.FillData();
        }

        public List<Guid> UserRightTypeIDs
        {
            get
            {
                // IDs are ordered by PreviousType, which is the enum order. With no loaded table,
                // Tables[0] throws.
                return this.DataSet.Tables[0].Rows.Cast<DataRow>().OrderBy(row => row.Field<int>("PreviousType")).Select(row => row.Field<Guid>("ObjectID")).ToList();
            }
        }

        private DataRow GetDataRow(Guid UserRightTypeID)
        {
            // First throws InvalidOperationException when no row has the given ObjectID.
            return this.DataSet.Tables[0].Rows.Cast<DataRow>().Where(row => row.Field<Guid>("ObjectID") == UserRightTypeID).First();
        }

        private DataRow GetDataRow(UserRightType UserRightType)
        {
            // The enum is compared through its integer value. For example, value 3 matches the row
            // whose PreviousType is 3. Values of 2 or lower never match because of the query's
            // filter, so First throws.
            int previousType = (int)UserRightType;
            return this.DataSet.Tables[0].Rows.Cast<DataRow>().Where(row => row.Field<int>("PreviousType") == previousType).First();
        }

        public string GetName(Guid UserRightTypeID)
        {
            DataRow dr = this.GetDataRow(UserRightTypeID);
            return this.GetName(dr);
        }

        public string GetName(UserRightType UserRightType)
        {
            DataRow dr = this.GetDataRow(UserRightType);
            return this.GetName(dr);
        }

        private string GetName(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentOutOfRangeException();
            }

            // A null ResourceNameID becomes an empty string before the resource text is looked up.
            return ResourceManagerType.GetText(CDbTools.GetSafeStringEmpty(row["ResourceNameID"]));
        }

        public string GetImageID(Guid UserRightTypeID)
        {
            DataRow dr = this.GetDataRow(UserRightTypeID);
            return this.GetImageID(dr);
        }

        private string GetImageID(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentOutOfRangeException();
            }

            // The IconID column is also passed through the resource lookup, so the returned image
            // ID is resource text.
            return ResourceManagerType.GetText(CDbTools.GetSafeStringEmpty(row["IconID"]));
        }

        public Guid GetUserRightTypeID(UserRightType UserRightType)
        {
            DataRow dr = this.GetDataRow(UserRightType);
            // Reads ObjectID from the row found by the enum value; a missing row throws inside
            // GetDataRow.
            return CDbTools.GetSafeGuid(dr["ObjectID"]);
        }

        private Guid GetUserRightTypeID(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentOutOfRangeException();
            }

            return CDbTools.GetSafeGuid(row["ObjectID"]);
        }

        public UserRightType GetUserRightType(Guid UserRightTypeID)
        {
            DataRow dr = this.GetDataRow(UserRightTypeID);
            return this.GetUserRightType(dr);
        }

        private UserRightType GetUserRightType(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Converts the integer PreviousType back into the enum.
            return (UserRightType)CDbTools.GetSafeInt(row["PreviousType"]);
        }

        internal override void Populate()
        {
            // Loading runs only through FillData, so the base loading path is disabled.
            throw new NotSupportedException();
        }

        private void FillData()
        {
            // Without a Session nothing is loaded, and the DataSet keeps whatever it already held.
            if (Session != null)
            {
                if (this.DataSet.Tables.Count > 0)
                {
                    // Old tables are removed so the fill starts from an empty DataSet.
                    this.DataSet.Tables.Clear();
                }

                try
                {
                    Database.Connect();

                    this.sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand( Database );
                    this.sqlDataAdapter.SelectCommand.CommandText = this.CreateSelectCommand(this.TableName);

                    // Maps the adapter's default "Table" name to TableName. The lookups still read
                    // the result as Tables[0].
                    this.sqlDataAdapter.TableMappings.Add("Table", this.TableName);
                    this.sqlDataAdapter.Fill(this.DataSet);
                }
                catch (Exception DelException)
                {
                    // Errors are passed to CDbTools.DelegateException with a message, not rethrown
                    // from this block.
                    CDbTools.DelegateException(DelException, "CommunicationDataSet initialization failed");
                }
                finally
                {
                    try
                    {
                        // Disconnect is always attempted, and its own exceptions are swallowed so
                        // they do not replace the outcome of the fill.
                        Database.Disconnect();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private string CreateSelectCommand(String tableName)
        {
            StringBuilder sb = new StringBuilder(string.Empty);
            sb.Append("SELECT tabAttribType.AttribTypeID, tabAttribType.ObjectID, tabAttribType.IconID, tabAttribType.ResourceNameID, tabAttribType.PreviousType, tabAttribType.PreviousSubType, ");
            sb.Append("tabAttribType.AppFlag, tabAttribType.VisibilityFlag, tabAttribType.AttributeFlag FROM tabObject INNER JOIN ");
            sb.Append("tabAttribType ON tabObject.ObjectID = tabAttribType.ObjectID ");
            // Keeps only attribute types whose object is named UserRightType and whose
            // PreviousType is above 2.
            sb.Append("WHERE (tabObject.ObjectName = 'UserRightType') AND (tabAttribType.PreviousType > 2) ");
            return sb.ToString();
        }

        internal void Clear()
        {
            // Empties the rows but keeps the table structure; nothing reloads the data afterwards.
            this.DataSet.Clear();
        }
    }
}
