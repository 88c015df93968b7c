/*
 * Maps one row of tabAttribCondition onto typed properties: an ObjectID link, a SetMode stored as
 * a small integer, a Sequence and a Revision. New records get a generated key and Sequence 0
 * through DefaultValues. Loaded rows are wrapped as they are, and the parameterless constructor
 * assigns nothing.
 */
using System;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribCondition : CDbTable
    {
        public System.Guid AttribConditionID
        {
            get { return GetAttrib ("AttribConditionID").Guid; }
            set { GetAttrib ("AttribConditionID").Guid = value; }
        }

        public System.Guid ObjectID
        {
            get { return GetAttrib ("ObjectID").Guid; }
            set { GetAttrib ("ObjectID").Guid = value; }
        }

        public eSetStateMode SetMode
        {
            // SetMode is a SmallInt column. The getter casts the stored short to eSetStateMode and
            // the setter casts back, so any enum value written must fit in a short.
            get { return (eSetStateMode)GetAttrib ("SetMode").Short; }
            set { GetAttrib ("SetMode").Short = (short)value; }
        }

        public int Sequence
        {
            get { return GetAttrib ("Sequence").Int; }
            set { GetAttrib ("Sequence").Int = value; }
        }

        public int Revision
        {
            get { return GetAttrib ("Revision").Int; }
            set { GetAttrib ("Revision").Int = value; }
        }
        public CAttribCondition ()
        {
        }
        public CAttribCondition (CDatabase Database, Guid ObjectID)
            : base (Database)
        {
            GetAttrib ("AttribConditionID").Guid = System.Guid.NewGuid ();
            GetAttrib ("ObjectID").Guid = ObjectID;
            // Applied only here and not in the DataRow constructor, so a stored Sequence is never
            // overwritten when a row is loaded.
            DefaultValues ();
        }

        public CAttribCondition (CDatabase Database, System.Data.DataRow row, bool bPopulate)
            : base (Database, row, bPopulate)
        {
        }
        public void DefaultValues ()
        {
            Sequence = 0;
        }

        override protected void Init ()
        {
            base.Init ();
            TableName = "tabAttribCondition";
            AddAttrib (new CDbAttrib ("AttribConditionID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            // ObjectID is the PKEY column and AttribConditionID the FKEY column, the same
            // arrangement as in tabAttribComplexity.
            AddAttrib (new CDbAttrib ("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib (new CDbAttrib ("SetMode", System.Data.SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("Sequence", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("Revision", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
