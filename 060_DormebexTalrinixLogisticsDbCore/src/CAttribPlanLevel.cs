/*
 * Maps rows of the tabAttribPlanLevel table to CAttribPlanLevel objects and loads them in bulk
 * through CAttribPlanLevelSet. Each property reads or writes one named column through GetAttrib,
 * so a property only works if its string matches a name registered in Init. The Matrix property
 * keeps a lazily built CMatrix wrapper around the binary column. The set turns each row of its
 * loaded DataSet into a fresh entity on demand.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribPlanLevel : CDbTable
	{
		/// <summary>
		/// Cached wrapper for the Matrix column. It stays null until the first Matrix get, so code
		/// that never reads the matrix never builds one.
		/// </summary>
		private CMatrix dbMatrix;

		public System.Guid AttribPlanLevelID
		{
			get { return GetAttrib("AttribPlanLevelID").Guid; }
			set { GetAttrib("AttribPlanLevelID").Guid = value; }
		}
		
		public System.Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}
		
		public double Level
		{
			get { return GetAttrib("Level").Double; }
			set { GetAttrib("Level").Double = value; }
		}
		
		public CMatrix Matrix
		{
			get 
			{
				// The wrapper is built once from the stored bytes. Later gets return the same
				// instance, so every caller holding it sees the same object.
				if (dbMatrix == null)
				{
					dbMatrix = new CMatrix(GetAttrib("Matrix").Binary);
				}
				
				return dbMatrix;
			}
			set 
			{
				if (value == null)
				{
					this.GetAttrib("Matrix").Binary = null;
					// -> nicht neu erzeugen, erst beim nächsten mal mit Get
					if (dbMatrix != null)
						dbMatrix.BinData = null;
				}
				else
				{
					// Only the bytes of the passed matrix are stored. An existing cached wrapper
					// takes the same bytes instead of being replaced by value, so wrappers already
					// handed out by the getter stay current.
					this.GetAttrib("Matrix").Binary = value.BinData;
					if (dbMatrix != null)
						dbMatrix.BinData = value.BinData;
				}
			}
		}
		
			
		public int Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}

        public CAttribPlanLevel(CDatabase Database, System.Data.DataRow row, bool bPopulate) : base(Database, row, bPopulate)
        {

        }

        /// <summary>
        /// Creates a new row with a fresh GUID key. A null matrix leaves the Matrix column
        /// unassigned, and Revision is not set here.
        /// </summary>
        public CAttribPlanLevel(CDatabase Database, System.Guid ObjectID, CMatrix matrix, double Level) : base(Database)
        {
            GetAttrib("AttribPlanLevelID").Guid = System.Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;

            if (matrix != null)
            {
                GetAttrib("Matrix").Binary = matrix.BinData;
            }

            GetAttrib("Level").Double = Level;
        }

        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribPlanLevel";

            AddAttrib(new CDbAttrib("AttribPlanLevelID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Matrix", System.Data.SqlDbType.Binary, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Level", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }

    public class CAttribPlanLevelSet : CDbSet
    {
        /// <summary>
        /// Each index read calls GetObject, which wraps the row in a new entity. Reading the same
        /// index twice therefore yields two distinct objects for the same DataRow.
        /// </summary>
        new public CAttribPlanLevel this[int nIndex]
        {
            get
            {
                return (CAttribPlanLevel)GetObject(nIndex);
            }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            CAttribPlanLevel PlanLevel = new CAttribPlanLevel(Database, DataSet.Tables[TableName].Rows[nIndex], true);

            return PlanLevel;
        }

        internal CAttribPlanLevelSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribPlanLevelSet(CDatabase Database) : base(Database)
        {
            // TableName must already hold the value set in Init when this runs; otherwise the
            // query would lack its table.
            CommandText = @"SELECT * FROM " + this.TableName;
        }

        internal CAttribPlanLevelSet(CDatabase Database, int nCount) : base(Database)
        {
            // The table name is joined into the format string before formatting, so only nCount
            // fills {0}. For example, nCount 20 gives "SELECT TOP 20 * FROM tabAttribPlanLevel".
            CommandText = string.Format(@"SELECT TOP {0} * FROM " + this.TableName, nCount);
        }

        internal CAttribPlanLevelSet(CDatabase Database, IDbCommand cmd) : base(Database)
        {
            // CommandText stays unset, and the supplied command is used as the select command
            // instead.
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribPlanLevel";
        }
    }
}
