/*
 * Maps the core model tables tabObject, tabRelation, tabObjectType and tabRelationType to row
 * classes, each paired with a set that reads its rows by a query. Each row class declares its
 * columns in Init and reaches them through GetAttrib by the same names. Each set fixes its
 * TableName in Init, and its GetObject wraps the row at an index in a new row object on every
 * read. The object and relation sets take command text, a row count or a ready command. The two
 * type sets build SELECT * FROM their table, and CAttrib__Set<T> serves any row class T through
 * reflection.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// One row of tabObject, the root of every object of the model: its id and name. Attributes of an object live in
    /// the tabAttrib* tables under its ObjectID, and its links to other objects in tabRelation.
    /// </summary>
    public class CObject : CDbTable
    {
        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public string ObjectName
        {
            get { return GetAttrib("ObjectName").String; }
            set { GetAttrib("ObjectName").String = value; }
        }

        public CObject()
            : base()
        {
        }

        public CObject(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        public CObject(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            // Only the key is set, so the object can be addressed by its id. This constructor
            // leaves ObjectName unset.
            GetAttrib("ObjectID").Guid = ObjectID;
        }

        /// <summary>
        /// A new object of the given name (the object's type name, e.g. "Element"), with a new id.
        /// </summary>
        public CObject(CDatabase Database, string ObjectName)
            : base(Database)
        {
            // Every call makes a new Guid, so two objects with the same name are still separate
            // rows. The key is ObjectID, not the name.
            GetAttrib("ObjectID").Guid = Guid.NewGuid();
            GetAttrib("ObjectName").String = ObjectName;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabObject";
            // Only ObjectID is the key. ObjectName is a plain attribute, so this declaration
            // allows one name on many rows.
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ObjectName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
        }
    }

    public class CObjectSet : CDbSet
    {
        public new CObject this[int nIndex]
        {
            get { return (CObject)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // A new CObject is built on every read, so changes made to one returned object are not
            // seen through another read of the same index.
            return new CObject(Database, DataSet.Tables[TableName].Rows[nIndex], true);
        }

        internal CObjectSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CObjectSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // The count goes into the TOP clause. With nCount = 10 the text reads SELECT TOP 10 *
            // FROM followed by TableName.
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CObjectSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            // The given command is stored as the select command as it is, and CommandText is not
            // set at all.
            this.objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabObject";
        }
    }

    /// <summary>
    /// One row of tabRelation: a named, directed link from ObjectID to RelationObjectID, e.g. "Project-Element".
    /// </summary>
    public class CRelation : CDbTable
    {
        public Guid RelationID
        {
            get { return GetAttrib("RelationID").Guid; }
            set { GetAttrib("RelationID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public Guid RelationObjectID
        {
            get { return GetAttrib("RelationObjectID").Guid; }
            set { GetAttrib("RelationObjectID").Guid = value; }
        }

        public string RelationName
        {
            get { return GetAttrib("RelationName").String; }
            set { GetAttrib("RelationName").String = value; }
        }

        public CRelation()
            : base()
        {
        }

        public CRelation(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// A new relation with a new id from ObjectID to RelationObjectID.
        /// </summary>
        public CRelation(CDatabase Database, Guid ObjectID, Guid RelationObjectID, string RelationName)
            : base(Database)
        {
            // The link is directed from ObjectID to RelationObjectID, so swapping the two
            // arguments gives the reverse relation. A new RelationID is made on every call.
            GetAttrib("RelationID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("RelationObjectID").Guid = RelationObjectID;
            GetAttrib("RelationName").String = RelationName;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabRelation";
            AddAttrib(new CDbAttrib("RelationID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            // Both ends are foreign keys. RelationName is a plain attribute, so one pair of
            // objects may be linked under several names.
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("RelationObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("RelationName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
        }
    }

    public class CRelationSet : CDbSet
    {
        public new CRelation this[int nIndex]
        {
            get { return (CRelation)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // As with the other sets, every read wraps the row in a new CRelation.
            return new CRelation(Database, DataSet.Tables[TableName].Rows[nIndex], true);
        }

        internal CRelationSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CRelationSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // With nCount = 5 the text reads SELECT TOP 5 * FROM followed by TableName.
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CRelationSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            // The command is kept as given instead of being built from CommandText.
            this.objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabRelation";
        }
    }

    /// <summary>
    /// One row of tabObjectType: an object name that the model knows, with its attribute flags, the resource id of
    /// its display name and its bit number among the free attributes.
    /// </summary>
    public class CObjectType : CDbTable
    {
        public string AttributeFlag
        {
            // AttributeFlag, ResourceNameID and FreeAttribBitNumber have getters only, so through
            // this class only ObjectName can be assigned.
            get { return GetAttrib("AttributeFlag").String; }
        }

        public string ResourceNameID
        {
            get { return GetAttrib("ResourceNameID").String; }
        }

        public int FreeAttribBitNumber
        {
            get { return GetAttrib("FreeAttribBitNumber").Int; }
        }

        public string ObjectName
        {
            get { return GetAttrib("ObjectName").String; }
            set { GetAttrib("ObjectName").String = value; }
        }

        public CObjectType()
            : base()
        {
        }

        public CObjectType(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabObjectType";
            // A type is keyed by its name string, not by a Guid. It is the same kind of value that
            // CObject.ObjectName holds.
            AddAttrib(new CDbAttrib("ObjectName", SqlDbType.NVarChar, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("AttributeFlag", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ResourceNameID", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("FreeAttribBitNumber", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }

    public class CObjectTypeSet : CDbSet
    {
        public new CObjectType this[int nIndex]
        {
            get { return (CObjectType)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // Every read builds a new CObjectType over the row at nIndex.
            return new CObjectType(Database, DataSet.Tables[TableName].Rows[nIndex], true);
        }

        public CObjectTypeSet(CDatabase Database)
            : base(Database)
        {
            // Unlike the object and relation sets, this constructor is public and takes no query.
            // It always reads every row of the table.
            CommandText = "SELECT * FROM " + TableName;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabObjectType";
        }
    }

    /// <summary>One row of tabRelationType: a relation name "From-To" that the model knows, with its kind.</summary>
    public class CRelationType : CDbTable
    {
        public byte Relationship
        {
            // The value comes from a TinyInt column, so it lies in the range 0 to 255.
            get { return GetAttrib("Relationship").Byte; }
        }

        public string RelationName
        {
            get { return GetAttrib("RelationName").String; }
            set { GetAttrib("RelationName").String = value; }
        }

        public CRelationType()
            : base()
        {
        }

        public CRelationType(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabRelationType";
            // Relation types are keyed by RelationName, the same string that
            // CRelation.RelationName holds.
            AddAttrib(new CDbAttrib("RelationName", SqlDbType.NVarChar, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Relationship", SqlDbType.TinyInt, CDbAttrib.ATTRIB, false));
        }
    }

    public class CRelationTypeSet : CDbSet
    {
        public new CRelationType this[int nIndex]
        {
            get { return (CRelationType)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            return new CRelationType(Database, DataSet.Tables[TableName].Rows[nIndex], true);
        }

        public CRelationTypeSet(CDatabase Database)
            : base(Database)
        {
            // Like the object type set, this reads the whole table without a filter.
            CommandText = "SELECT * FROM " + TableName;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabRelationType";
        }
    }

    /// <summary>
    /// The set of any table class T, read with the given command; T supplies the table name and the columns.
    /// </summary>
    public class CAttrib__Set<T> : CDbSet where T : CDbTable, new()
    {
        public new T this[int nIndex]
        {
            get { return (T)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // The new() constraint only promises a parameterless constructor. This reflective call
            // also needs T to have a public constructor taking (CDatabase, DataRow, bool), and
            // without one it throws MissingMethodException at run time.
            return (T)Activator.CreateInstance(typeof(T), Database, DataSet.Tables[TableName].Rows[nIndex], true);
        }

        public CAttrib__Set(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        protected override void Init()
        {
            base.Init();
            // A throwaway T is built only to read the table name its own Init sets. That is why T
            // must have a parameterless constructor.
            TableName = new T().TableName;
        }
    }
}
