/*
 * Holds two classes for tabAttribMaterialListElement: CAttribMaterialListElement maps one row's
 * eleven columns to typed properties, and CAttribMaterialListElementSet selects rows and wraps
 * each one as that type. Reads and writes go through GetAttrib by column name, so Init must
 * register every name a property uses. Each row stores MaterialElementID and
 * ParentMaterialListElementID as plain GUIDs; no lookup or check on them happens here.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribMaterialListElement : CDbTable
    {
        public Guid AttribMaterialListElementID
        {
            get { return GetAttrib("AttribMaterialListElementID").Guid; }
            set { GetAttrib("AttribMaterialListElementID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public Guid MaterialElementID
        {
            get { return GetAttrib("MaterialElementID").Guid; }
            set { GetAttrib("MaterialElementID").Guid = value; }
        }

        public Guid ParentMaterialListElementID
        {
            get { return GetAttrib("ParentMaterialListElementID").Guid; }
            set { GetAttrib("ParentMaterialListElementID").Guid = value; }
        }

        public double Parameter1Value
        {
            get { return GetAttrib("Parameter1Value").Double; }
            set { GetAttrib("Parameter1Value").Double = value; }
        }

        public double Parameter2Value
        {
            get { return GetAttrib("Parameter2Value").Double; }
            set { GetAttrib("Parameter2Value").Double = value; }
        }

        public double Parameter3Value
        {
            get { return GetAttrib("Parameter3Value").Double; }
            set { GetAttrib("Parameter3Value").Double = value; }
        }

        public double Quantity
        {
            get { return GetAttrib("Quantity").Double; }
            set { GetAttrib("Quantity").Double = value; }
        }

        public double ReturnedQuantity
        {
            get { return GetAttrib("ReturnedQuantity").Double; }
            set { GetAttrib("ReturnedQuantity").Double = value; }
        }

        public double UnitWeight
        {
            get { return GetAttrib("UnitWeight").Double; }
            set { GetAttrib("UnitWeight").Double = value; }
        }

        public double TotalWeight
        {
            get { return GetAttrib("TotalWeight").Double; }
            set { GetAttrib("TotalWeight").Double = value; }
        }

        /// <summary>
        /// Takes float arguments but stores them in double attributes; widening keeps only float
        /// precision, so 0.1f is stored as about 0.100000001490116 rather than 0.1. TotalWeight is
        /// taken as given and is not computed from Quantity and UnitWeight.
        /// </summary>
        public CAttribMaterialListElement(CDatabase database, Guid objectID, Guid materialElementID, Guid parentMaterialListElementID, float parameter1Value, float parameter2Value, float parameter3Value, float quantity, float returnedQuantity, float unitWeight, float totalWeight)
            : base(database)
        {
            // A fresh GUID per call, so each construction starts a distinct record.
            GetAttrib("AttribMaterialListElementID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = objectID;
            GetAttrib("MaterialElementID").Guid = materialElementID;
            GetAttrib("ParentMaterialListElementID").Guid = parentMaterialListElementID;
            GetAttrib("Parameter1Value").Double = parameter1Value;
            GetAttrib("Parameter2Value").Double = parameter2Value;
            GetAttrib("Parameter3Value").Double = parameter3Value;
            GetAttrib("Quantity").Double = quantity;
            GetAttrib("ReturnedQuantity").Double = returnedQuantity;
            GetAttrib("UnitWeight").Double = unitWeight;
            GetAttrib("TotalWeight").Double = totalWeight;
        }

        /// <summary>
        /// Binds to an existing DataRow; bPopulate is passed to the base unchanged.
        /// </summary>
        public CAttribMaterialListElement(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribMaterialListElement";

            AddAttrib(new CDbAttrib("AttribMaterialListElementID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("MaterialElementID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ParentMaterialListElementID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            // SqlDbType.Float is a 64-bit value, matching the double properties above.
            AddAttrib(new CDbAttrib("Parameter1Value", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Parameter2Value", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Parameter3Value", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Quantity", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ReturnedQuantity", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("UnitWeight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("TotalWeight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
        }
    }

    /// <summary>
    /// Wraps query results for tabAttribMaterialListElement; the indexer returns a new
    /// CAttribMaterialListElement over the loaded row each time, so two reads of one index give
    /// separate objects over the same DataRow.
    /// </summary>
    public class CAttribMaterialListElementSet : CDbSet
    {
        public CAttribMaterialListElement this[int nIndex]
        {
            get
            {
                return (CAttribMaterialListElement)GetObject(nIndex);
            }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // Requires the set to be filled so DataSet has a table named TableName; an index past
            // the last row fails in DataRowCollection.
            CAttribMaterialListElement o = new CAttribMaterialListElement(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return o;
        }

        internal CAttribMaterialListElementSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            // The caller's SQL is used unchanged; its result must carry the columns the element
            // reads by name.
            CommandText = csSqlCommand;
        }

        public CAttribMaterialListElementSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribMaterialListElementSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // For nCount 10 the text becomes SELECT TOP 10 * FROM tabAttribMaterialListElement.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribMaterialListElementSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            // CommandText is not set on this path; the supplied command selects the rows.
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            // Uses the same table name as the element class, and GetObject looks up the loaded
            // table by this name.
            TableName = "tabAttribMaterialListElement";
        }
    }
}
