/*
 * Maps rows of the Communication table to objects and builds queries that load sets of them.
 * CCommunication wraps a single row. Each property reads or writes a named attribute through
 * GetAttrib, and Init declares those attributes with their SQL types and key roles.
 * CCommunicationSet holds the SELECT text or command for a query, and its indexer wraps each
 * result row in a fresh CCommunication. Both classes depend on Init having set TableName and, for
 * the row class, registered the attributes before their constructor bodies run.
 */
using System;
using System.Data;
using System.Web.Services.Protocols;
using Newtonsoft.Json.Linq;
namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// One Communication row. The key is composite: Init marks both CommunicationId and SenderId as
    /// PKEY, and every other column as ATTRIB.
    /// </summary>
    public class CCommunication : CDbTable
    {
        /// <summary>
        /// Every property follows this pattern: the string passed to GetAttrib must match a name
        /// added in Init. Each of the 21 properties here has a matching AddAttrib entry.
        /// </summary>
        public int CommunicationId
        {
            get { return  GetAttrib ("CommunicationId").Int; }
            set { GetAttrib ("CommunicationId").Int = value; }
        }
        public int SenderId
        {
            get { return  GetAttrib ("SenderId").Int; }
            set { GetAttrib ("SenderId").Int = value; }
        }
        public int ReceiverId
        {
            get { return  GetAttrib ("ReceiverId").Int; }
            set { GetAttrib ("ReceiverId").Int = value; }
        }
        public int InterfaceVersion
        {
            get { return  GetAttrib ("InterfaceVersion").Int; }
            set { GetAttrib ("InterfaceVersion").Int = value; }
        }
        /// <summary>
        /// Short properties use the .Short accessor because Init declares their columns as
        /// SmallInt. Int columns use .Int, and VarChar columns use .String.
        /// </summary>
        public short CommandId
        {
            get { return  GetAttrib ("CommandId").Short; }
            set { GetAttrib ("CommandId").Short = value; }
        }
        public short CommandState
        {
            get { return  GetAttrib ("CommandState").Short; }
            set { GetAttrib ("CommandState").Short = value; }
        }
        public DateTime CommandTime
        {
            get { return  GetAttrib ("CommandTime").DateTime; }
            set { GetAttrib ("CommandTime").DateTime = value; }
        }
        public String CommissNr
        {
            get { return  GetAttrib ("CommissNr").String; }
            set { GetAttrib ("CommissNr").String = value; }
        }
        public short ElementNr
        {
            get { return  GetAttrib ("ElementNr").Short; }
            set { GetAttrib ("ElementNr").Short = value; }
        }
        public int SubDirId
        {
            get { return  GetAttrib ("SubDirId").Int; }
            set { GetAttrib ("SubDirId").Int = value; }
        }
        public int CADDataFormat
        {
            get { return  GetAttrib ("CADDataFormat").Int; }
            set { GetAttrib ("CADDataFormat").Int = value; }
        }
        public int CADIFVersion
        {
            get { return  GetAttrib ("CADIFVersion").Int; }
            set { GetAttrib ("CADIFVersion").Int = value; }
        }
        public int InsertMode
        {
            get { return  GetAttrib ("InsertMode").Int; }
            set { GetAttrib ("InsertMode").Int = value; }
        }
        public int ElmFormType
        {
            get { return  GetAttrib ("ElmFormType").Int; }
            set { GetAttrib ("ElmFormType").Int = value; }
        }
        public DateTime ProdStart
        {
            get { return  GetAttrib ("ProdStart").DateTime; }
            set { GetAttrib ("ProdStart").DateTime = value; }
        }
        public DateTime ProdEnd
        {
            get { return  GetAttrib ("ProdEnd").DateTime; }
            set { GetAttrib ("ProdEnd").DateTime = value; }
        }
        public short StackNr
        {
            get { return  GetAttrib ("StackNr").Short; }
            set { GetAttrib ("StackNr").Short = value; }
        }
        public short SlabNr
        {
            get { return  GetAttrib ("SlabNr").Short; }
            set { GetAttrib ("SlabNr").Short = value; }
        }
        public int DefinitionScope
        {
            get { return  GetAttrib ("DefinitionScope").Int; }
            set { GetAttrib ("DefinitionScope").Int = value; }
        }
        public short State
        {
            get { return  GetAttrib ("State").Short; }
            set { GetAttrib ("State").Short = value; }
        }
        public String CADUniqueId
        {
            get { return  GetAttrib ("CADUniqueId").String; }
            set { GetAttrib ("CADUniqueId").String = value; }
        }

        /// <summary>
        /// Wraps an existing DataRow, such as one from a CCommunicationSet result. bPopulate is
        /// handed to the base unchanged, and the set's GetObject always passes true.
        /// </summary>
        public CCommunication (CDatabase Database, DataRow row, bool bPopulate)
            :
            base (Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Only CommunicationId is filled in. SenderId, the second key column declared in Init, is
        /// left for its property to set.
        /// </summary>
        public CCommunication (CDatabase Database, int CommunicationId)
            :
            base (Database)
        {
            GetAttrib ("CommunicationId").Int = CommunicationId;
        }

        /// <summary>
        /// The parameter order differs from the column order in Init: DefinitionScope comes right
        /// after CommandTime, and SlabNr comes before StackNr. Positional callers must follow this
        /// signature, not the table layout.
        /// </summary>
        public CCommunication (CDatabase Database, 
                             int CommunicationId
                             , 
                             int SenderId
                             , 
                             int ReceiverId
                             , 
                             int InterfaceVersion
                             , 
                             short CommandId
                             , 
                             short CommandState
                             , 
                             DateTime CommandTime
                             , 
                             int DefinitionScope
                             , 
                             String CommissNr
                             , 
                             short ElementNr
                             , 
                             short SlabNr
                             , 
                             short StackNr
                             , 
                             short State
                             , 
                             String CADUniqueId
)
                                  : base (Database)
        {
            // The constructor body assumes the attributes registered in Init already exist when it
            // runs. SubDirId, CADDataFormat, CADIFVersion, InsertMode, ElmFormType, ProdStart and
            // ProdEnd are not assigned here; set them through their properties.
            GetAttrib ("CommunicationId").Int = CommunicationId;
            GetAttrib ("SenderId").Int = SenderId;
            GetAttrib ("ReceiverId").Int = ReceiverId;
            GetAttrib ("InterfaceVersion").Int = InterfaceVersion;
            GetAttrib ("CommandId").Short = CommandId;
            GetAttrib ("CommandState").Short = CommandState;
            GetAttrib ("CommandTime").DateTime = CommandTime;
            GetAttrib ("DefinitionScope").Int = DefinitionScope;
            GetAttrib ("CommissNr").String = CommissNr;
            GetAttrib ("ElementNr").Short = ElementNr;
            GetAttrib ("SlabNr").Short = SlabNr;
            GetAttrib ("StackNr").Short = StackNr;
            GetAttrib ("State").Short = State;
            GetAttrib ("CADUniqueId").String = CADUniqueId;
        }

        /// <summary>
        /// base.Init runs first, and the table name and attribute list are added after it.
        /// </summary>
        protected override void Init ()
        {
            base.Init ();
			
			TableName = "Communication";
			
            // Each attribute is built from a column name, an SqlDbType, a role constant (PKEY or
            // ATTRIB) and a final flag, which is false for every column here.
            AddAttrib (new CDbAttrib ("CommunicationId", SqlDbType.Int, CDbAttrib.PKEY , false));
            AddAttrib (new CDbAttrib ("SenderId", SqlDbType.Int, CDbAttrib.PKEY , false));
            AddAttrib (new CDbAttrib ("ReceiverId", SqlDbType.Int, CDbAttrib.ATTRIB , false));
            AddAttrib (new CDbAttrib ("InterfaceVersion", SqlDbType.Int, CDbAttrib.ATTRIB , false));
            AddAttrib (new CDbAttrib ("CommandId", SqlDbType.SmallInt, CDbAttrib.ATTRIB , false));
            AddAttrib (new CDbAttrib ("CommandState", SqlDbType.SmallInt, CDbAttrib.ATTRIB , false));
            AddAttrib (new CDbAttrib ("CommandTime", SqlDbType.DateTime, CDbAttrib.ATTRIB , false));
            // CommissNr and CADUniqueId are declared as VarChar with no length given here.
            AddAttrib (new CDbAttrib ("CommissNr", SqlDbType.VarChar, CDbAttrib.ATTRIB , false));
            AddAttrib (new CDbAttrib ("ElementNr", SqlDbType.SmallInt, CDbAttrib.ATTRIB , false));
            AddAttrib (new CDbAttrib ("SubDirId", SqlDbType.Int, CDbAttrib.ATTRIB , false));
            AddAttrib (new CDbAttrib ("CADDataFormat", SqlDbType.Int, CDbAttrib.ATTRIB , false));
            AddAttrib (new CDbAttrib ("CADIFVersion", SqlDbType.Int, CDbAttrib.ATTRIB , false));
            AddAttrib (new CDbAttrib ("InsertMode", SqlDbType.Int, CDbAttrib.ATTRIB , false));
            AddAttrib (new CDbAttrib ("ElmFormType", SqlDbType.Int, CDbAttrib.ATTRIB , false));
            AddAttrib (new CDbAttrib ("ProdStart", SqlDbType.DateTime, CDbAttrib.ATTRIB , false));
            AddAttrib (new CDbAttrib ("ProdEnd", SqlDbType.DateTime, CDbAttrib.ATTRIB , false));
            AddAttrib (new CDbAttrib ("StackNr", SqlDbType.SmallInt, CDbAttrib.ATTRIB , false));
            AddAttrib (new CDbAttrib ("SlabNr", SqlDbType.SmallInt, CDbAttrib.ATTRIB , false));
            AddAttrib (new CDbAttrib ("DefinitionScope", SqlDbType.Int, CDbAttrib.ATTRIB , false));
            AddAttrib (new CDbAttrib ("State", SqlDbType.SmallInt, CDbAttrib.ATTRIB , false));
            AddAttrib (new CDbAttrib ("CADUniqueId", SqlDbType.VarChar, CDbAttrib.ATTRIB , false));
        }
    }

    /// <summary>
    /// Query wrapper for Communication rows. Each constructor only stores the query, as text or as
    /// a ready command, for the base class to run.
    /// </summary>
    public class CCommunicationSet : CDbSet
    {
        /// <summary>
        /// Read-only typed indexer that casts the GetObject result back to CCommunication.
        /// </summary>
        public CCommunication this [int nIndex] {
            get { return (CCommunication) GetObject (nIndex); }
        }

        /// <summary>
        /// Builds a new CCommunication on every call. Reading the same index twice gives two
        /// separate objects over the same DataRow. An index outside the loaded rows throws from the
        /// DataRowCollection indexer.
        /// </summary>
        internal override CDbTable GetObject (int nIndex)
        {
            return new CCommunication (Database, DataSet.Tables[TableName].Rows [nIndex], true);
        }

        /// <summary>
        /// Uses the caller's SQL unchanged. The result table is still looked up by TableName in
        /// GetObject.
        /// </summary>
        internal CCommunicationSet (CDatabase Database, string csSqlCommand)
            :
            base (Database)
        {
            CommandText = csSqlCommand;
        }

        /// <summary>
        /// Selects every column of every row.
        /// </summary>
        internal CCommunicationSet (CDatabase Database)
            :
            base (Database)
        {
            // TableName is read here, so it must already be set by Init when this body runs.
            CommandText = "SELECT * FROM " + TableName;
        }

        /// <summary>
        /// Limits the result to the first nCount rows, in whatever order the server returns them,
        /// because no ORDER BY is added.
        /// </summary>
        internal CCommunicationSet (CDatabase Database, int nCount)
            :
            base (Database)
        {
            // TableName is concatenated into the format string before formatting. For example,
            // nCount 10 gives "SELECT TOP 10 * FROM Communication".
            CommandText = string.Format ("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        /// <summary>
        /// For callers that have already built an IDbCommand, for example one with parameters.
        /// </summary>
        internal CCommunicationSet (CDatabase Database, IDbCommand cmd)
            :
            base (Database)
        {
            // Stores the command itself instead of CommandText, so the text-based constructors'
            // query building is bypassed.
            objSelectCommand = cmd;
        }

        protected override void Init ()
        {
            base.Init ();

            // Must match the TableName set in CCommunication.Init, because GetObject looks up the
            // loaded rows under this name.
            TableName = "Communication";
        }

    }
}
