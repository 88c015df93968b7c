/*
 * Maps one row of tabAttribReinforcementResults onto typed properties and supplies a set class
 * that reads such rows back as objects. Scalar properties go straight to attributes registered in
 * Init. The two level lists, L and Q, are each stored as a CDbSerialize binary of GUIDs. The
 * length of each list sits in a separate SmallInt count column, and the getters read exactly that
 * many items. ReinforcementLayer is kept as a short and cast to and from eReinforcementLayer.
 * TableSelectColumns and TableSelectObjects report ObjectID and ReinforcementLayer as paired
 * column names and values to the base class.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore.Converters;
using System.Collections.Generic;
using Microsoft.SqlServer.Types;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribReinforcementResults : CDbTable
    {
#region Properties
        public Guid AttribReinforcementResultsID
        {
            get { return GetAttrib("AttribReinforcementResultsID").Guid; }
            set { GetAttrib("AttribReinforcementResultsID").Guid = value; }
        }
        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }
        public string ReinforcementType
        {
            get { return GetAttrib("ReinforcementType").String; }
            set { GetAttrib("ReinforcementType").String = value; }
        }
        public Guid MeshType1ID
        {
            get { return GetAttrib("MeshType1ID").Guid; }
            set { GetAttrib("MeshType1ID").Guid = value; }
        }
        public Guid MeshType2ID
        {
            get { return GetAttrib("MeshType2ID").Guid; }
            set { GetAttrib("MeshType2ID").Guid = value; }
        }
        public double As_needed_L
        {
            get { return GetAttrib("As_needed_L").Double; }
            set { GetAttrib("As_needed_L").Double = value; }
        }
        public double As_needed_Q
        {
            get { return GetAttrib("As_needed_Q").Double; }
            set { GetAttrib("As_needed_Q").Double = value; }
        }
        public double As_existing_L
        {
            get { return GetAttrib("As_existing_L").Double; }
            set { GetAttrib("As_existing_L").Double = value; }
        }
        public double As_existing_Q
        {
            get { return GetAttrib("As_existing_Q").Double; }
            set { GetAttrib("As_existing_Q").Double = value; }
        }
        public string StaticPosition
        {
            get { return GetAttrib("StaticPosition").String; }
            set { GetAttrib("StaticPosition").String = value; }
        }
        /// <summary>
        /// Number of GUIDs held in ReinforcementLevels_L; the getter decodes exactly this many, so
        /// it has to agree with the stored bytes.
        /// </summary>
        public short CountOfLevels_L
        {
            get { return GetAttrib("CountOfLevels_L").Short; }
            set { GetAttrib("CountOfLevels_L").Short = value; }
        }
        /// <summary>
        /// Cached list handed out by ReinforcementLevels_L; the same instance is refilled from the
        /// binary on each get.
        /// </summary>
        private List<Guid> m_ReinforcementLevels_L;
        public List<Guid> ReinforcementLevels_L
        {
            // Reads CountOfLevels_L GUIDs from the stored bytes. When the cached list already
            // holds that many, entries are overwritten by index; any other length clears it and it
            // is refilled with Add. Example: count 2 with a cached list of 2 rewrites [0] and [1];
            // count 2 with a cached list of 3 clears it and adds two.
            get
            {
                int count = this.CountOfLevels_L;
                byte[] value = GetAttrib("ReinforcementLevels_L").Binary;
                if (m_ReinforcementLevels_L == null)
                {
                    m_ReinforcementLevels_L = new List<Guid>();
                }
                else if (m_ReinforcementLevels_L.Count != count)
                {
                    m_ReinforcementLevels_L.Clear();
                }
                // No bytes or a zero count leaves the list as the steps above left it, which is
                // empty after a clear or on first use.
                if (value != null && count != 0)
                {
                    // Starting value only; each Read overwrites it before it is stored.
                    Guid valueItem = Guid.Empty;
                    CDbSerialize ser = new CDbSerialize(value, false);
                    if (m_ReinforcementLevels_L.Count == 0)
                    {
                        for (int idx = 0; idx < count; idx++)
                        {
                            ser.Read(ref valueItem);
                            m_ReinforcementLevels_L.Add(valueItem);
                        }
                    }
                    else
                    {
                        for (int idx = 0; idx < count; idx++)
                        {
                            ser.Read(ref valueItem);
                            m_ReinforcementLevels_L[idx] = valueItem;
                        }
                    }
                }
                return m_ReinforcementLevels_L;
            }
            // Changes made to the returned list are stored only when a list is assigned here,
            // which rewrites both the count and the binary.
            set
            {
                // Assigning null or an empty list zeroes the count and clears the binary, so the
                // getter then yields an empty list.
                if (value == null || value.Count == 0)
                {
                    this.CountOfLevels_L = 0;
                    GetAttrib("ReinforcementLevels_L").Binary = null;
                    return;
                }
                if (value != null)
                {
                    if (value.Count > 0)
                    {
                        // The cast matches the SmallInt count column; the count is set just before
                        // the bytes so both describe this list.
                        this.CountOfLevels_L = (short)value.Count;
                        CDbSerialize ser = new CDbSerialize();
                        for (int idx = 0; idx < value.Count; idx++)
                        {
                            // GUIDs are written in list order, which is the order the getter reads
                            // them back.
                            ser.Write(value[idx]);
                        }
                        GetAttrib("ReinforcementLevels_L").Binary = ser.GetBuffer();
                    }
                }
            }
        }
        public short CountOfLevels_Q
        {
            get { return GetAttrib("CountOfLevels_Q").Short; }
            set { GetAttrib("CountOfLevels_Q").Short = value; }
        }
        private List<Guid> m_ReinforcementLevels_Q;
        /// <summary>
        /// Works exactly like ReinforcementLevels_L, using CountOfLevels_Q and the
        /// ReinforcementLevels_Q column.
        /// </summary>
        public List<Guid> ReinforcementLevels_Q
        {
            get
            {
                int count = this.CountOfLevels_Q;
                byte[] value = GetAttrib("ReinforcementLevels_Q").Binary;
                if (m_ReinforcementLevels_Q == null)
                {
                    m_ReinforcementLevels_Q = new List<Guid>();
                }
                else if (m_ReinforcementLevels_Q.Count != count)
                {
                    // A length mismatch, for example after CountOfLevels_Q was set directly, drops
                    // the old entries before the list is read again.
                    m_ReinforcementLevels_Q.Clear();
                }
                if (value != null && count != 0)
                {
                    Guid valueItem = Guid.Empty;
                    CDbSerialize ser = new CDbSerialize(value, false);
                    if (m_ReinforcementLevels_Q.Count == 0)
                    {
                        for (int idx = 0; idx < count; idx++)
                        {
                            ser.Read(ref valueItem);
                            m_ReinforcementLevels_Q.Add(valueItem);
                        }
                    }
                    else
                    {
                        for (int idx = 0; idx < count; idx++)
                        {
                            ser.Read(ref valueItem);
                            m_ReinforcementLevels_Q[idx] = valueItem;
                        }
                    }
                }
                return m_ReinforcementLevels_Q;
            }
            set
            {
                if (value == null || value.Count == 0)
                {
                    // Zeroing the count here is what lets the getter return an empty list
                    // afterwards.
                    this.CountOfLevels_Q = 0;
                    GetAttrib("ReinforcementLevels_Q").Binary = null;
                    return;
                }
                if (value != null)
                {
                    if (value.Count > 0)
                    {
                        this.CountOfLevels_Q = (short)value.Count;
                        CDbSerialize ser = new CDbSerialize();
                        for (int idx = 0; idx < value.Count; idx++)
                        {
                            ser.Write(value[idx]);
                        }
                        GetAttrib("ReinforcementLevels_Q").Binary = ser.GetBuffer();
                    }
                }
            }
        }

        public int GirderCount
        {
            get { return GetAttrib("GirderCount").Int; }
            set { GetAttrib("GirderCount").Int = value; }
        }

        public double As_Girder
        {
            get { return GetAttrib("As_Girder").Double; }
            set { GetAttrib("As_Girder").Double = value; }
        }

        public Guid GirderLevel
        {
            get { return GetAttrib("GirderLevel").Guid; }
            set { GetAttrib("GirderLevel").Guid = value; }
        }

        /// <summary>
        /// These values are persisted as short codes in the ReinforcementLayer column, so
        /// renumbering a member changes how stored rows are read.
        /// </summary>
        public enum eReinforcementLayer
        {
            Undefined = 0,
            Bottom = 1,
            Top = 2,
            Visible = 3,
            Unvisible = 4,
            Inside = 5,
            Outside = 6,
            OnElemSymbolSide = 7,
            OppositeOfElemSymbolSide = 8,
        }

        public eReinforcementLayer ReinforcementLayer
        {
            // Any stored short is cast without a range check, so a code outside 0 to 8 comes back
            // as an unnamed enum value.
            get { return (eReinforcementLayer)GetAttrib("ReinforcementLayer").Short; }
            set { GetAttrib("ReinforcementLayer").Short = (short)value; }
        }

        public string UnitName
        {
            get { return GetAttrib("UnitName").String; }
            set{GetAttrib("UnitName").String = value;}
        }

        public double ConcreteCover
        { 
            get { return GetAttrib("ConcreteCover").Double; }
            set { GetAttrib("ConcreteCover").Double = value; }
        }

        public double SpanDirection
        {
            get { return GetAttrib("SpanDirection").Double; }
            set { GetAttrib("SpanDirection").Double = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }
#endregion

        // Constructors
        public CAttribReinforcementResults() : base() { }
        public CAttribReinforcementResults(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) { }
        // constructor with delayed fetch
        public CAttribReinforcementResults(CDatabase Database, Guid attribreinforcementresultsid) : base(Database)
        {
            GetAttrib("AttribReinforcementResultsID").Guid = attribreinforcementresultsid;
        }

        /// <summary>
        /// Creates a new row with a fresh ID. The level counts are stored as passed, not derived
        /// from the lists, so callers should pass each list's Count; a null or empty list writes a
        /// null binary whatever count is given. UnitName, SpanDirection and Revision are not set
        /// here.
        /// </summary>
        public CAttribReinforcementResults(CDatabase Database,
                                Guid objectid,
                                string reinforcementtype,
                                Guid meshtype1ID,
                                Guid meshtype2ID,
                                double as_needed_l,
                                double as_needed_q,
                                double as_existing_l,
                                double as_existing_q,
                                string staticposition,
                                short countoflevels_l,
                                List<Guid> reinforcementlevels_l,
                                short countoflevels_q,
                                List<Guid> reinforcementlevels_q,
                                int girdercount,
                                double as_girder,
                                Guid girderlevel,
                                eReinforcementLayer reinforcementLayer,
                                double concreteCover)
            : base(Database)
        {
            GetAttrib("AttribReinforcementResultsID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = objectid;
            GetAttrib("ReinforcementType").String = reinforcementtype;
            GetAttrib("MeshType1ID").Guid = meshtype1ID;
            GetAttrib("MeshType2ID").Guid = meshtype2ID;
            GetAttrib("As_needed_L").Double = as_needed_l;
            GetAttrib("As_needed_Q").Double = as_needed_q;
            GetAttrib("As_existing_L").Double = as_existing_l;
            GetAttrib("As_existing_Q").Double = as_existing_q;
            GetAttrib("StaticPosition").String = staticposition;
            GetAttrib("CountOfLevels_L").Short = countoflevels_l;
            if (reinforcementlevels_l == null || reinforcementlevels_l.Count == 0)
            {
                GetAttrib("ReinforcementLevels_L").Binary = null;
            }
            else
            {
                // Serialized the same way the ReinforcementLevels_L setter does, so the getter can
                // decode it.
                CDbSerialize ser = new CDbSerialize();
                for (int idx = 0; idx < reinforcementlevels_l.Count; idx++)
                {
                    ser.Write(reinforcementlevels_l[idx]);
                }
                GetAttrib("ReinforcementLevels_L").Binary = ser.GetBuffer();
            }
            GetAttrib("CountOfLevels_Q").Short = countoflevels_q;
            if (reinforcementlevels_q == null || reinforcementlevels_q.Count == 0)
            {
                GetAttrib("ReinforcementLevels_Q").Binary = null;
            }
            else
            {
                CDbSerialize ser = new CDbSerialize();
                for (int idx = 0; idx < reinforcementlevels_q.Count; idx++)
                {
                    ser.Write(reinforcementlevels_q[idx]);
                }
                GetAttrib("ReinforcementLevels_Q").Binary = ser.GetBuffer();
            }
            GetAttrib("GirderCount").Int = girdercount;
            GetAttrib("As_Girder").Double = as_girder;
            GetAttrib("GirderLevel").Guid = girderlevel;
            // The enum is stored as its short code; for example Top is written as 2.
            GetAttrib("ReinforcementLayer").Short = (short)reinforcementLayer;
            GetAttrib("ConcreteCover").Double = concreteCover;
        }

        /// <summary>
        /// Extends the shorter constructor with UnitName and SpanDirection; the chained call runs
        /// first, so the new ID and all other fields are already set when the body runs.
        /// </summary>
        public CAttribReinforcementResults(CDatabase Database,
                                Guid objectid,
                                string reinforcementtype,
                                Guid meshtype1ID,
                                Guid meshtype2ID,
                                double as_needed_l,
                                double as_needed_q,
                                double as_existing_l,
                                double as_existing_q,
                                string staticposition,
                                short countoflevels_l,
                                List<Guid> reinforcementlevels_l,
                                short countoflevels_q,
                                List<Guid> reinforcementlevels_q,
                                int girdercount,
                                double as_girder,
                                Guid girderlevel,
                                eReinforcementLayer reinforcementLayer,
                                string unitName,
                                double concreteCover,
                                double spanDirection)
            : this(Database, objectid, reinforcementtype, meshtype1ID, meshtype2ID, as_needed_l, as_needed_q, as_existing_l, as_existing_q, staticposition, countoflevels_l, reinforcementlevels_l, countoflevels_q, reinforcementlevels_q, girdercount, as_girder, girderlevel, reinforcementLayer, concreteCover)
        {
            // UnitName is written to its attribute directly and SpanDirection through its
            // property; both end in the same attribute store.
            this.GetAttrib("UnitName").String = unitName;
            this.SpanDirection = spanDirection;
        }

        // initialize the table & row
        protected override void Init()
        {
            // Column names here must match the strings used by the properties and by
            // TableSelectColumns.
            base.Init();
            TableName = "tabAttribReinforcementResults";

            AddAttrib(new CDbAttrib("AttribReinforcementResultsID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            // As in the level table, ObjectID has the PKEY flag and the results ID the FKEY flag.
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ReinforcementType", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MeshType1ID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MeshType2ID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("As_needed_L", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("As_needed_Q", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("As_existing_L", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("As_existing_Q", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StaticPosition", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CountOfLevels_L", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ReinforcementLevels_L", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CountOfLevels_Q", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ReinforcementLevels_Q", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("GirderCount", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("As_Girder", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("GirderLevel", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            // Layer is kept as SmallInt, matching the short cast in the ReinforcementLayer
            // property.
            AddAttrib(new CDbAttrib("ReinforcementLayer", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("UnitName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ConcreteCover", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("SpanDirection", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }

        /// <summary>
        /// Values come back in the same order as TableSelectColumns, ObjectID first and then
        /// ReinforcementLayer, read through Value rather than the typed accessors.
        /// </summary>
        public override object[] TableSelectObjects()
        {
            return new object[] { GetAttrib("ObjectID").Value, GetAttrib("ReinforcementLayer").Value };
        }
        /// <summary>
        /// Pairs index for index with TableSelectObjects; reordering one array without the other
        /// mismatches names and values.
        /// </summary>
        public override string[] TableSelectColumns()
        {
            return new string[] { "ObjectID", "ReinforcementLayer" };
        }
    }

    /// <summary>
    /// Loads rows of tabAttribReinforcementResults and wraps the row at a requested index as a
    /// CAttribReinforcementResults.
    /// </summary>
    public class CAttribReinforcementResultsSet : CDbSet
    {
        public CAttribReinforcementResults this[int nIndex]
        {
            get
            {
                return (CAttribReinforcementResults)GetObject(nIndex);
            }
        }
        /// <summary>
        /// A new wrapper is built on every call, so level list caches are not shared between two
        /// reads of the same index.
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CAttribReinforcementResults temp = new CAttribReinforcementResults(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return temp;
        }

        /// <summary>
        /// The caller's SQL text is used as the select command unchanged.
        /// </summary>
        internal CAttribReinforcementResultsSet(CDatabase Database, string csSqlCommand) : base (Database)
        {
            CommandText = csSqlCommand;
        }
        // constructor with select all
        public CAttribReinforcementResultsSet(CDatabase Database) : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }
        internal CAttribReinforcementResultsSet(CDatabase Database, int nCount) : base(Database)
        {
            // For example nCount 10 yields SELECT TOP 10 * FROM tabAttribReinforcementResults.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        internal CAttribReinforcementResultsSet(CDatabase Database, IDbCommand cmd) : base(Database)
        {
            // Takes a ready command object instead of building CommandText.
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            // Sets the table name used by GetObject and by the SELECT text of the all-rows and
            // count constructors.
            TableName = "tabAttribReinforcementResults";
        }
    }

}
