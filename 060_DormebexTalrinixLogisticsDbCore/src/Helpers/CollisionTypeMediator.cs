/*
 * Read-only lookup over collision types, loaded once in the constructor by a direct SQL query into
 * the inherited DataSet. Each row's PreviousType doubles as the integer value of the CollisionType
 * enum, so types can be looked up by ObjectID or by enum value and mapped between the two. Display
 * names and icon IDs are resolved from stored resource keys through ResourceManagerType. Populate
 * is unsupported, so the data is only refreshed by constructing a new instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.Resources;
using Dormebex.Talrinix.PPManager.Resource;

namespace Dormebex.Talrinix.Logistics.DbCore.Helpers
{
    public class CollisionTypeMediator : CDbSet
    {
        public CollisionTypeMediator(CDatabase database) : base(database)
        {
            FillData();
        }

        public List<Guid> CollisionTypeIDs
        {
            get
            {
                // Under one specific TIM short name, only types with PreviousType above 4 are
                // listed; otherwise all loaded types are returned. Both lists are sorted by
                // PreviousType.
                if (PPResource.TIMShortName == "bim+ Teamworks")
                    return DataSet.Tables[0].Rows.Cast<DataRow>().Where(row => row.Field<int>("PreviousType") > 4).OrderBy(row => row.Field<int>("PreviousType")).Select(row => row.Field<Guid>("ObjectID")).ToList();

                return DataSet.Tables[0].Rows.Cast<DataRow>().OrderBy(row => row.Field<int>("PreviousType")).Select(row => row.Field<Guid>("ObjectID")).ToList();
            }
        }

        private DataRow GetDataRow(Guid collisionTypeID)
        {
            // First throws InvalidOperationException when no row matches, so an unknown ID fails
            // here rather than returning null.
            return DataSet.Tables[0].Rows.Cast<DataRow>().Where(row => row.Field<Guid>("ObjectID") == collisionTypeID).First();
        }

        private DataRow GetDataRow(CollisionType collisionType)
        {
            // The enum value is matched against PreviousType; for example, a member with value 7
            // finds the row whose PreviousType is 7, and First throws if there is none.
            var typeInt = (int) collisionType;
            return DataSet.Tables[0].Rows.Cast<DataRow>().Where(row => row.Field<int>("PreviousType") == typeInt).First();
        }

        public string GetName(Guid collisionTypeID)
        {
            var row = GetDataRow(collisionTypeID);
            return GetName(row);
        }

        public string GetName(CollisionType collisionType)
        {
            var row = GetDataRow(collisionType);
            return GetName(row);
        }

        private string GetName(DataRow row)
        {
            if (row == null)
                throw new ArgumentOutOfRangeException();
            // The column holds a resource key; the text shown comes from
            // ResourceManagerType.GetText.
            return ResourceManagerType.GetText(row["ResourceNameID"].GetSafeStringEmpty());
        }

        public string GetImageID(Guid collisionTypeID)
        {
            var row = GetDataRow(collisionTypeID);
            return GetImageID(row);
        }

        private string GetImageID(DataRow row)
        {
            if (row == null)
                throw new ArgumentOutOfRangeException();
            // The icon ID is also passed through the text resources rather than returned as
            // stored.
            return ResourceManagerType.GetText(row["IconID"].GetSafeStringEmpty());
        }

        public Guid GetCollisionTypeID(CollisionType collisionType)
        {
            var row = GetDataRow(collisionType);
            return row["ObjectID"].GetSafeGuid();
        }

        private Guid GetCollisionTypeID(DataRow row)
        {
            if (row == null)
                throw new ArgumentOutOfRangeException();
            return row["ObjectID"].GetSafeGuid();
        }

        public CollisionType GetCollisionType(Guid collisionTypeID)
        {
            var row = GetDataRow(collisionTypeID);
            return GetCollisionType(row);
        }

        private CollisionType GetCollisionType(DataRow row)
        {
            if (row == null)
                throw new ArgumentOutOfRangeException();
            return (CollisionType) row["PreviousType"].GetSafeInt();
        }

        internal override void Populate()
        {
            // Data is loaded only by FillData in the constructor; calling Populate throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        private void FillData()
        {
            // Without a session the query is skipped and DataSet stays as the base class left it.
            if (Session == null) return;
            if (DataSet.Tables.Count > 0)
            {
                DataSet.Tables.Clear();
            }

            try
            {
                Database.Connect();
                sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand(TableName);
                // Maps the adapter's default result name so that the filled table is named
                // TableName.
                sqlDataAdapter.TableMappings.Add("Table", TableName);
                sqlDataAdapter.Fill(DataSet);
            }
            catch (Exception exception)
            {
                // Load failures are handed to CDbTools.DelegateException and not rethrown here.
                // Disconnect is attempted regardless, and its own failures are ignored.
                CDbTools.DelegateException(exception, "CommunicationDataSet initialization failed");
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

        private string CreateSelectCommand(string tableName)
        {
            // Selects the ElementType attribute types whose Type_Id lies at or below hierarchy
            // node /19/ and whose PreviousType is positive. The join to tabObject is there to
            // check the object name. IsDescendantOf counts the node itself as its own descendant.
            string command =
                "SELECT tabAttribType.AttribTypeID, tabAttribType.ObjectID, tabAttribType.IconID, tabAttribType.ResourceNameID, tabAttribType.PreviousType, tabAttribType.PreviousSubType, " +
                "tabAttribType.AppFlag, tabAttribType.VisibilityFlag, tabAttribType.AttributeFlag "
                + "FROM tabObject INNER JOIN "
                + "tabAttribType ON tabObject.ObjectID = tabAttribType.ObjectID "
                + "WHERE (tabObject.ObjectName = 'ElementType') AND (tabAttribType.Type_Id.IsDescendantOf(hierarchyid::Parse('/19/')) = 1) "
                + " AND tabAttribType.PreviousType > 0 ";

            return command;
        }

        /// <summary>
        /// DataSet.Clear removes the rows but keeps the tables, so later lookups find nothing until
        /// a new instance is built.
        /// </summary>
        internal void Clear()
        {
            DataSet.Clear();
        }
    }
}
