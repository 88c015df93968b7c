/*
 * Maps rows of tabAttribPlanningLevelContractRule to CAttribPlanningLevelContractRule objects;
 * each row pairs an owning object with a contract rule and a quantity.
 * CAttribPlanningLevelContractRuleSet runs a select over the same table and turns each row of its
 * DataSet into a new entity when indexed. Properties and Init share column names as plain strings,
 * so renaming only one side breaks the mapping.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribPlanningLevelContractRule : CDbTable
	{
		public System.Guid AttribPlanningLevelContractRuleID
		{
			get { return GetAttrib("AttribPlanningLevelContractRuleID").Guid; }
			set { GetAttrib("AttribPlanningLevelContractRuleID").Guid = value; }
		}

		public System.Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}

        public System.Guid ContractRuleID
        {
            get { return GetAttrib("ContractRuleID").Guid; }
            set { GetAttrib("ContractRuleID").Guid = value; }
        }

		public double Quantity
		{
			get { return GetAttrib("Quantity").Double; }
			set { GetAttrib("Quantity").Double = value; }
		}

		public int Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}
		
		//----------------------------------------------------------
		public CAttribPlanningLevelContractRule(CDatabase Database, System.Data.DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}
		//----------------------------------------------------------
		public CAttribPlanningLevelContractRule(CDatabase Database, System.Guid objectID, System.Guid contractRuleID)
			: base(Database)
		{
			// New rows get a fresh key, while ObjectID and ContractRuleID come from the caller.
			// Quantity starts at 0, and Revision is left unassigned.
			this.AttribPlanningLevelContractRuleID = System.Guid.NewGuid();
			this.ObjectID = objectID;
            this.ContractRuleID = contractRuleID;
			this.Quantity = 0;
		}
		//----------------------------------------------------------
		protected override void Init()
		{
			base.Init();

			TableName = "tabAttribPlanningLevelContractRule";

			AddAttrib(new CDbAttrib("AttribPlanningLevelContractRuleID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("ContractRuleID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Quantity", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
	}

    public class CAttribPlanningLevelContractRuleSet : CDbSet
	{
        /// <summary>
        /// No entity is cached, so two reads of the same index return two different objects.
        /// </summary>
        new public CAttribPlanningLevelContractRule this[int nIndex]
		{
			get
			{
                return (CAttribPlanningLevelContractRule)GetObject(nIndex);
			}
		}
		//----------------------------------------------
		internal override CDbTable GetObject(int nIndex)
		{
            CAttribPlanningLevelContractRule attribPlanningLevelContractRule = new CAttribPlanningLevelContractRule(Database, DataSet.Tables[TableName].Rows[nIndex], true);

            return attribPlanningLevelContractRule;
		}
		//----------------------------------------------
		internal CAttribPlanningLevelContractRuleSet(CDatabase Database, string csSqlCommand)
			: base(Database)
		{
			CommandText = csSqlCommand;
		}
		//----------------------------------------------
		public CAttribPlanningLevelContractRuleSet(CDatabase Database)
			: base(Database)
		{
			// The query text uses TableName, which Init sets. An empty table name would leave the
			// statement without its table.
			CommandText = @"SELECT * FROM " + this.TableName;
		}
		//----------------------------------------------
		internal CAttribPlanningLevelContractRuleSet(CDatabase Database, int nCount)
			: base(Database)
		{
			// nCount is formatted exactly as passed, so 5 gives "SELECT TOP 5 * FROM
			// tabAttribPlanningLevelContractRule". A value of 0 or below is written into the text
			// unchanged.
			CommandText = string.Format(@"SELECT TOP {0} * FROM " + this.TableName, nCount);
		}
		//----------------------------------------------
		internal CAttribPlanningLevelContractRuleSet(CDatabase Database, IDbCommand cmd)
			: base(Database)
		{
			// The given command is used as is, and CommandText is left unset.
			objSelectCommand = cmd;
		}
		//----------------------------------------------
		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribPlanningLevelContractRule";
		}

	}
}
