/*
 * Wraps a select on tabAttribLayerSubelement given by the caller and returns each result row as a
 * CAttribLayerSubelement.
 */
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribLayerSubelementSet : CDbSet
    {
        public CAttribLayerSubelement this[int nIndex]
        {
            get { return (CAttribLayerSubelement)GetObject(nIndex);}
        }
        internal override CDbTable GetObject(int nIndex)
        {
            // A new populated object is made on each access, so repeated reads give separate
            // instances.
            CAttribLayerSubelement dummy = new CAttribLayerSubelement(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return dummy;
        }
        internal CAttribLayerSubelementSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }
        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribLayerSubelement";
        }
    }
}
