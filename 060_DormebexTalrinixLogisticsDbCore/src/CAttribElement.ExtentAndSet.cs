/*
 * Extends the element record with a CAD factory ID and two extent corners, Min and Max, each
 * stored as 3D point binary. It also adds a set type that reads rows of tabAttribElement and wraps
 * each row when it is requested. The set's constructors only pick the query text or command;
 * running the query and reaching rows go through the CDbSet base.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public partial class CAttribElement
    {
        public Guid CADFactoryID
        {
            get { return GetAttrib("CADFactoryID").Guid; }
            set { GetAttrib("CADFactoryID").Guid = value; }
        }

        public byte[] Min
        {
            get { return GetAttrib("Min").GeoPointAs3DBinary; }
            set { GetAttrib("Min").GeoPointAs3DBinary = value; }
        }

        public byte[] Max
        {
            get { return GetAttrib("Max").GeoPointAs3DBinary; }
            set { GetAttrib("Max").GeoPointAs3DBinary = value; }
        }

        /// <summary>
        /// Builds a new record and generates a fresh AttribElementID on every call, so two records
        /// made from the same arguments still get distinct IDs.
        /// </summary>
        public CAttribElement(CDatabase Database, Guid ObjectID, Guid cadfactoryID, byte[] min, byte[] max)
            : base(Database)
		{
			GetAttrib("AttribElementID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("CADFactoryID").Guid = cadfactoryID;
            GetAttrib("Min").GeoPointAs3DBinary = min;
            GetAttrib("Max").GeoPointAs3DBinary = max;
		}
	}

    public class CAttribElementSet : CDbSet
    {
        /// <summary>
        /// Each read calls GetObject, which wraps the row in a new object, so two reads of one
        /// index return different instances.
        /// </summary>
        public CAttribElement this[int nIndex]
        {
            get { return (CAttribElement)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            CAttribElement Res = new CAttribElement(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return Res;
        }

        internal CAttribElementSet(CDatabase Database, string csSqlCommand): base(Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribElementSet(CDatabase Database)
            : base(Database)
        {
            // Uses TableName inside the constructor body, so it depends on Init having already set
            // the name by the time this line runs.
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribElementSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // TableName is joined into the format string before formatting, so only nCount fills
            // {0}: nCount 10 gives SELECT TOP 10 * FROM tabAttribElement.
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribElementSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribElement";
        }
    }
}
