/*
 * Maps rows of tabAttribCSGTreeDefinition, where each row places one node for an object in a tree
 * through a SQL Server hierarchyid value. CAttribCSGTreeDefinition reads and writes its columns
 * through GetAttrib by name. The Hierarchy column is registered as a user-defined type so that it
 * can carry a SqlHierarchyId. CAttribCSGTreeDefinitionSet loads rows by SQL text, row count or a
 * prepared command and wraps a row on demand. Two properties convert between the stored smallint
 * and other forms: GeomType casts to and from PictureType, and Hierarchy_ID renders the hierarchy
 * as text.
 */
using System;
using System.Data;

using Microsoft.SqlServer.Types;

namespace Dormebex.Talrinix.Logistics.DbCore
{
public class CAttribCSGTreeDefinition : CDbTable
    {
        public Guid AttribCSGTreeDefinitionID
        {
            get { return GetAttrib("AttribCSGTreeDefinitionID").Guid; }
            set { GetAttrib("AttribCSGTreeDefinitionID").Guid = value; }
        }
        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }
        public short NodeType
        {
            get { return GetAttrib("NodeType").Short; }
            set { GetAttrib("NodeType").Short = value; }
        }
        public SqlHierarchyId Hierarchy
        {
            get { return GetAttrib("Hierarchy").HierarchyId; }
            set { GetAttrib("Hierarchy").HierarchyId = value; }
        }
        /// <summary>
        /// Read-only text form of Hierarchy from SqlHierarchyId.ToString, which is a slash path
        /// such as /1/3/ for the third child of the first child of the root.
        /// </summary>
        public string Hierarchy_ID
        {
            get { return Hierarchy.ToString(); }
        }
        /// <summary>
        /// The property name differs from its column: Geometry_ID reads and writes the GeometryID
        /// column.
        /// </summary>
        public Guid Geometry_ID
        {
            get { return GetAttrib("GeometryID").Guid; }
            set { GetAttrib("GeometryID").Guid = value; }
        }
       
        /// <summary>
        /// Stored as smallint and cast both ways, so a stored number with no PictureType member
        /// still comes back as that number typed as PictureType.
        /// </summary>
        public PictureType GeomType
        {
            get { return (PictureType)(GetAttrib("GeomType").Short); }
            set { GetAttrib("GeomType").Short = (short)value; }
        }

       
        public CAttribCSGTreeDefinition(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Creates a node record with a new Guid key; the PictureType argument is narrowed to short
        /// before storing.
        /// </summary>
        public CAttribCSGTreeDefinition(CDatabase Database, Guid ObjectID, short NodeType, SqlHierarchyId Hierarchy, Guid Geometry_ID, PictureType GeomType) : base(Database)
        {
            GetAttrib("AttribCSGTreeDefinitionID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("NodeType").Short = NodeType;
            GetAttrib("Hierarchy").HierarchyId = Hierarchy;
            GetAttrib("GeometryID").Guid = Geometry_ID;
            GetAttrib("GeomType").Short = (short)GeomType;
        }
        
        protected override void Init()
        {
            base.Init();
            // Table Iformation
            TableName = "tabAttribCSGTreeDefinition";
            AddAttrib(new CDbAttrib("AttribCSGTreeDefinitionID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("NodeType", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            // Udt columns need the extra SqlDbTypeEx.HierarchyId argument to name which
            // user-defined type the column holds.
            AddAttrib(new CDbAttrib("Hierarchy", SqlDbType.Udt, CDbAttrib.ATTRIB,SqlDbTypeEx.HierarchyId, false));
            AddAttrib(new CDbAttrib("GeometryID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("GeomType", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
        }
    }

    public class CAttribCSGTreeDefinitionSet : CDbSet
    {
        public CAttribCSGTreeDefinition this[int nIndex]
        {
            get
            {
                return (CAttribCSGTreeDefinition)GetObject(nIndex);
            }
        }
        internal override CDbTable GetObject(int nIndex)
        {
            // Wraps the row at nIndex of the loaded table; an index past the loaded row count
            // fails in the DataRowCollection lookup.
            CAttribCSGTreeDefinition Definition = new CAttribCSGTreeDefinition(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return Definition;
        }

        internal CAttribCSGTreeDefinitionSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribCSGTreeDefinitionSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }
        internal CAttribCSGTreeDefinitionSet(CDatabase Database, int nCount)
            : base(Database)
        {
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        internal CAttribCSGTreeDefinitionSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }
        protected override void Init()
        {
            base.Init();
            // Table Iformation
            TableName = "tabAttribCSGTreeDefinition";
        }
    }
}
