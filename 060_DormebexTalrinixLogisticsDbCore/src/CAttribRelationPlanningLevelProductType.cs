/*
 * Maps rows of tabAttribRelationPlanningLevelProductType to
 * CAttribRelationPlanningLevelProductType objects; each row gives a quantity and a complexity for
 * one relation. The constructor for a new row fills in the key, the relation and default values,
 * and Init lists the columns that GetAttrib can resolve by name.
 * CAttribRelationPlanningLevelProductTypeSet selects rows of the same table and creates a new
 * entity for each indexed row.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribRelationPlanningLevelProductType : CDbTable
	{
		public System.Guid AttribRelationPlanningLevelProductTypeID
		{
			get { return GetAttrib("AttribRelationPlanningLevelProductTypeID").Guid; }
			set { GetAttrib("AttribRelationPlanningLevelProductTypeID").Guid = value; }
		}

        /// <summary>
        /// RelationID is the FKEY column tying this row to its relation.
        /// </summary>
        public System.Guid RelationID
		{
            get { return GetAttrib("RelationID").Guid; }
            set { GetAttrib("RelationID").Guid = value; }
		}

		public double Quantity
		{
			get { return GetAttrib("Quantity").Double; }
			set { GetAttrib("Quantity").Double = value; }
		}

        /// <summary>
        /// A GUID column, defaulted to Guid.Empty by the key constructor.
        /// </summary>
        public System.Guid Complexity
        {
            get { return GetAttrib("Complexity").Guid; }
            set { GetAttrib("Complexity").Guid = value; }
        }

		public int Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}
		
		//----------------------------------------------------------
        public CAttribRelationPlanningLevelProductType(CDatabase Database, System.Data.DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}
		//----------------------------------------------------------
        public CAttribRelationPlanningLevelProductType(CDatabase Database, System.Guid relationID)
			: base(Database)
		{
			// New rows get a fresh key. Quantity starts at 0 and Complexity at Guid.Empty, while
			// Revision and the ProductTypeID column are not set here.
			this.AttribRelationPlanningLevelProductTypeID = System.Guid.NewGuid();
            this.RelationID = relationID;
			this.Quantity = 0;
            this.Complexity = System.Guid.Empty;
		}
		//----------------------------------------------------------
		protected override void Init()
		{
			base.Init();

            TableName = "tabAttribRelationPlanningLevelProductType";

			AddAttrib(new CDbAttrib("AttribRelationPlanningLevelProductTypeID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("RelationID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            // ProductTypeID has no typed property in this class, so code that needs it has to go
            // through GetAttrib with this name.
            AddAttrib(new CDbAttrib("ProductTypeID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Quantity", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Complexity", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
	}

    public class CAttribRelationPlanningLevelProductTypeSet : CDbSet
	{
        new public CAttribRelationPlanningLevelProductType this[int nIndex]
		{
			get
			{
                // Casts the entity built by GetObject, which is always a
                // CAttribRelationPlanningLevelProductType here.
                return (CAttribRelationPlanningLevelProductType)GetObject(nIndex);
			}
		}
		//----------------------------------------------
		internal override CDbTable GetObject(int nIndex)
		{
            // Each call wraps the row at nIndex in a new entity with bPopulate true. Nothing is
            // cached between calls.
            CAttribRelationPlanningLevelProductType attribPlanningLevelContractRule = new CAttribRelationPlanningLevelProductType(Database, DataSet.Tables[TableName].Rows[nIndex], true);

            return attribPlanningLevelContractRule;
		}
		//----------------------------------------------
		internal CAttribRelationPlanningLevelProductTypeSet(CDatabase Database, string csSqlCommand)
			: base(Database)
		{
			CommandText = csSqlCommand;
		}
		//----------------------------------------------
		public CAttribRelationPlanningLevelProductTypeSet(CDatabase Database)
			: base(Database)
		{
			// Selects every row of the table whose name Init sets.
			CommandText = @"SELECT * FROM " + this.TableName;
		}
		//----------------------------------------------
		internal CAttribRelationPlanningLevelProductTypeSet(CDatabase Database, int nCount)
			: base(Database)
		{
			// nCount 25 gives "SELECT TOP 25 * FROM tabAttribRelationPlanningLevelProductType".
			// The table name is joined into the format string before string.Format runs.
			CommandText = string.Format(@"SELECT TOP {0} * FROM " + this.TableName, nCount);
		}
		//----------------------------------------------
		internal CAttribRelationPlanningLevelProductTypeSet(CDatabase Database, IDbCommand cmd)
			: base(Database)
		{
			// The given command replaces the generated query, so CommandText is left unset.
			objSelectCommand = cmd;
		}
		//----------------------------------------------
		protected override void Init()
		{
			base.Init();
            TableName = "tabAttribRelationPlanningLevelProductType";
		}

	}
}
