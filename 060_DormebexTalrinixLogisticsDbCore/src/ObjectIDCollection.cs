/*
 * Loads a single column of object IDs into a table named ObjectIDs, from a prepared command or
 * from SQL text, and offers membership tests, indexed access and a list copy of those IDs.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using Dormebex.Talrinix.Logistics.DbTools;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class ObjectIDCollection : CDbSet
    {
        private const String TABLE_NAME = "ObjectIDs";

        public ObjectIDCollection(CDatabase Database, IDbCommand cmd) : base(Database)
        {
            this.objSelectCommand = cmd;
            // TableName is assigned before Populate; Contains, the indexer and ToList all read the
            // rows under TABLE_NAME.
            TableName = TABLE_NAME;
            Populate();
        }

        public ObjectIDCollection(CDatabase Database, String sqlCommandText)
            : base(Database)
        {
            CommandText = sqlCommandText;
            TableName = TABLE_NAME;
            Populate();
        }

        public Boolean Contains(Guid id)
        {
            // Builds a DataTable filter expression from the ID text; the result is true only when
            // exactly one row matches, so duplicate rows count as absent.
            DataRow[] theRow = DataSet.Tables[TABLE_NAME].Select("ObjectID='" + id.ToString() + "'");
            return theRow != null && theRow.Length == 1;
        }

        public Guid this[int index]
        {
            get
            {
                return CDbTools.GetSafeGuid(DataSet.Tables[TABLE_NAME].Rows[index]["ObjectID"]);
            }
        }

        public List<Guid> ToList()
        {
            // Preallocated to Count, and each row is converted with GetSafeGuid just as the
            // indexer does.
            List<Guid> guidlist = new List<Guid>(Count);
            foreach (DataRow dR in DataSet.Tables[TABLE_NAME].Rows)
            {
                guidlist.Add(CDbTools.GetSafeGuid(dR["ObjectID"]));
            }

            return guidlist;
        }
    }
}
