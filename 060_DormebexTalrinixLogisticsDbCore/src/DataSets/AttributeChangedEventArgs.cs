/*
 * Carries the row ID, table name and changed column name of an attribute change, set once in the
 * constructor and exposed read-only.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
    public class AttributeChangedEventArgs : EventArgs
    {
        string table, column;
        Guid row;
        public Guid ObjectID 
        {
            get { return row; }
        }
        public string TableName
        {
            get { return table; }
        }
        public string ChangedValueName
        {
            get { return column; }
        }

        /// <summary>
        /// Values are stored without checks, so a null name or Guid.Empty comes back unchanged from
        /// the getters.
        /// </summary>
        public AttributeChangedEventArgs(Guid objectID, string tableName, string changedValueName)
        {
            table = tableName;
            column = changedValueName;
            row = objectID;
        }
    }
}
