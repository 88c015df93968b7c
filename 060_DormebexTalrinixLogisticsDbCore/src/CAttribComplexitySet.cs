/*
 * Loads rows of tabAttribComplexity as CAttribComplexity objects, with the select command chosen
 * by the constructor: caller SQL, all rows or the first nCount rows. Every constructor is
 * internal, so only this assembly can create the set.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribComplexitySet : CDbSet
    {

        new public CAttribComplexity this [int nIndex]
        {
            get { return (CAttribComplexity)GetObject (nIndex); }
        }
        override internal CDbTable GetObject (int nIndex)
        {
            // Builds a new wrapper on each read, populated from the row at nIndex.
            CAttribComplexity obj = new CAttribComplexity (Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return obj;
        }

        internal CAttribComplexitySet (CDatabase Database, string csSqlCommand)
            : base (Database)
        {
            CommandText = csSqlCommand;
        }

        internal CAttribComplexitySet (CDatabase Database)
            : base (Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribComplexitySet (CDatabase Database, int nCount)
            : base (Database)
        {
            // nCount 3 gives "SELECT TOP 3 * FROM tabAttribComplexity".
            CommandText = String.Format ("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        override protected void Init ()
        {
            base.Init ();
            TableName = "tabAttribComplexity";
        }
    }
}
