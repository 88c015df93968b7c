/*
 * Maps one row of tabAttribReinforcementLevel onto typed properties and provides a set class that
 * loads such rows. Each scalar property reads or writes a named attribute registered in Init, so
 * property strings and column names must agree. The two list properties are kept as binary
 * columns. Distances is serialized with CDbSerialize as a run of doubles whose length lives in
 * CountOfDistances. DistancesCat is decoded through Converter_DoubleList when read.
 * CAttribReinforcementLevelSet builds the SELECT text and wraps the DataRow at a requested index
 * in a new CAttribReinforcementLevel.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore.Converters;
using System.Collections.Generic;
using Microsoft.SqlServer.Types;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribReinforcementLevel : CDbTable
    {
        public Guid AttribReinforcementLevelID
        {
            get { return GetAttrib("AttribReinforcementLevelID").Guid; }
            set { GetAttrib("AttribReinforcementLevelID").Guid = value; }
        }
        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }
        public short LevelDirection
        {
            get { return GetAttrib("LevelDirection").Short; }
            set { GetAttrib("LevelDirection").Short = value; }
        }
        public short LevelNumber
        {
            get { return GetAttrib("LevelNumber").Short; }
            set { GetAttrib("LevelNumber").Short = value; }
        }
        public Guid DiameterID
        {
            get { return GetAttrib("DiameterID").Guid; }
            set { GetAttrib("DiameterID").Guid = value; }
        }
        public int Count
        {
            get { return GetAttrib("Count").Int; }
            set { GetAttrib("Count").Int = value; }
        }
        public int CountOfDistances
        {
            get { return GetAttrib("CountOfDistances").Int; }
            set { GetAttrib("CountOfDistances").Int = value; }
        }
        /// <summary>
        /// Cached list handed out by Distances; the getter refills this same instance from the
        /// binary column on every read instead of allocating a new one.
        /// </summary>
        private List<double> m_Distances;
        public List<double> Distances
        {
            // Decodes CountOfDistances doubles from the Distances bytes. If the cached list
            // already holds that many entries they are overwritten by index; any other length
            // empties it and it is rebuilt with Add. Example: with count 3 on a fresh object a new
            // list of three is built; reading again with count still 3 rewrites indices 0 to 2;
            // after the count becomes 2 the list is cleared and two items are added.
            get
            {
                int count = this.CountOfDistances;
                byte[] value = GetAttrib("Distances").Binary;
                if (m_Distances == null)
                {
                    m_Distances = new List<double>();
                }
                else if (m_Distances.Count != count)
                {
                    m_Distances.Clear();
                }
                // With no stored bytes or a zero count nothing is decoded, and the list is
                // returned as the steps above left it.
                if (value != null && count != 0)
                {
                    double valueItem = 0.0;
                    // A new reader over the stored bytes on each call, so decoding starts from the
                    // first item in the order the setter wrote them.
                    CDbSerialize ser = new CDbSerialize(value, false);
                    if (m_Distances.Count == 0)
                    {
                        for (int idx = 0; idx < count; idx++)
                        {
                            ser.Read(ref valueItem);
                            m_Distances.Add(valueItem);
                        }
                    }
                    else
                    {
                        for (int idx = 0; idx < count; idx++)
                        {
                            ser.Read(ref valueItem);
                            m_Distances[idx] = valueItem;
                        }
                    }
                }
                return m_Distances;
            }
            // Editing the list returned by the getter does not touch the stored bytes; only
            // assigning a list here rewrites the count and the whole binary.
            set
            {
                // Null and empty lists both clear the column and set the count to zero, so the
                // getter then decodes nothing.
                if (value == null || value.Count == 0)
                {
                    this.CountOfDistances = 0;
                    GetAttrib("Distances").Binary = null;
                    return;
                }
                if (value != null)
                {
                    if (value.Count > 0)
                    {
                        // The count is written just before the bytes, so it matches the list being
                        // serialized.
                        this.CountOfDistances = (short)value.Count;
                        CDbSerialize ser = new CDbSerialize();
                        for (int idx = 0; idx < value.Count; idx++)
                        {
                            ser.Write(value[idx]);
                        }
                        GetAttrib("Distances").Binary = ser.GetBuffer();
                    }
                }
            }
        }
        /// <summary>
        /// Cache for DistancesCat; filled on first read and reset to null by the setter so the next
        /// read decodes the newly stored bytes.
        /// </summary>
        private List<double> distancesCat;
        public List<double> DistancesCat
        {
            get
            {
                if (distancesCat == null)
                {
                    // Converter_DoubleList turns the stored bytes into a list once; later reads
                    // return this same list until the setter runs.
                    distancesCat = Converter_DoubleList.VarBinaryConvertTo(GetAttrib("DistancesCat").Binary);
                }
                return distancesCat;
            }
            set
            {
                if (value == null || value.Count == 0)
                {
                    // A null or empty list clears the column through Value rather than Binary.
                    GetAttrib("DistancesCat").Value = null;
                }
                else
                {
                    GetAttrib("DistancesCat").Binary = Converter_DoubleList.VarBinaryConvertFrom(value);
                }
                // Dropping the cache makes the next get decode what was just stored instead of
                // returning the old list.
                distancesCat = null;
            }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        // Constructors
        public CAttribReinforcementLevel() : base() { }
        /// <summary>
        /// Wraps an existing DataRow; bPopulate is handed to the base class unchanged.
        /// </summary>
        public CAttribReinforcementLevel(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) { }
        // constructor with delayed fetch
        public CAttribReinforcementLevel(CDatabase Database, Guid attribreinforcementlevelid) : base(Database)
        {
            // Only the ID is set here; every other attribute is left as the base constructor made
            // it.
            GetAttrib("AttribReinforcementLevelID").Guid = attribreinforcementlevelid;
        }
        /// <summary>
        /// Builds a new row with a fresh ID. countofdistances is stored as given rather than taken
        /// from distances.Count, so callers must pass the matching length for the Distances getter
        /// to read every item. Revision is not set.
        /// </summary>
        public CAttribReinforcementLevel(CDatabase Database,
                                Guid objectid,
                                short leveldirection,
                                short levelnumber,
                                Guid diameterID,
                                int count,
                                int countofdistances,
                                List<double> distances,
                                List<double> distances_cat)
            : base(Database)
        {
            GetAttrib("AttribReinforcementLevelID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = objectid;
            GetAttrib("LevelDirection").Short = leveldirection;
            GetAttrib("LevelNumber").Short = levelnumber;
            GetAttrib("DiameterID").Guid = diameterID;
            GetAttrib("Count").Int = count;
            GetAttrib("CountOfDistances").Int = countofdistances;
            if (distances == null || distances.Count == 0)
            {
                GetAttrib("Distances").Binary = null;
            }
            else
            {
                // Serialized item by item in list order, the same way the Distances setter does.
                CDbSerialize ser = new CDbSerialize();
                for (int idx = 0; idx < distances.Count; idx++)
                {
                    ser.Write(distances[idx]);
                }
                GetAttrib("Distances").Binary = ser.GetBuffer();
            }
            if (distances_cat == null || distances_cat.Count == 0)
            {
                GetAttrib("DistancesCat").Binary = null;
                // This early return skips nothing, since DistancesCat is the last attribute filled
                // by this constructor.
                return;
            }
            CDbSerialize serializer = new CDbSerialize();
            for (int idx = 0; idx < distances_cat.Count; idx++)
            {
                serializer.Write(distances_cat[idx]);
            }
            GetAttrib("DistancesCat").Binary = serializer.GetBuffer();
        }

        // initialize the table & row
        protected override void Init()
        {
            // The properties look up exactly these column names through GetAttrib, so a rename
            // here has to be mirrored in the property strings.
            base.Init();
            TableName = "tabAttribReinforcementLevel";

            // ObjectID carries the PKEY flag and the row's own ID the FKEY flag.
            AddAttrib(new CDbAttrib("AttribReinforcementLevelID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("LevelDirection", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("LevelNumber", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DiameterID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Count", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CountOfDistances", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Distances", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DistancesCat", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }

    /// <summary>
    /// Loads rows of tabAttribReinforcementLevel and exposes them by position through the indexer.
    /// </summary>
    public class CAttribReinforcementLevelSet : CDbSet
    {
        public CAttribReinforcementLevel this[int nIndex]
        {
            get
            {
                return (CAttribReinforcementLevel)GetObject(nIndex);
            }
        }
        /// <summary>
        /// Each call constructs a new CAttribReinforcementLevel over the DataRow at nIndex, so two
        /// reads of the same index give separate objects with separate list caches.
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CAttribReinforcementLevel temp = new CAttribReinforcementLevel(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return temp;
        }

        /// <summary>
        /// The caller's SQL text is used as the select command unchanged.
        /// </summary>
        internal CAttribReinforcementLevelSet(CDatabase Database, string csSqlCommand) : base (Database)
        {
            CommandText = csSqlCommand;
        }
        // constructor with select all
        public CAttribReinforcementLevelSet(CDatabase Database) : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }
        internal CAttribReinforcementLevelSet(CDatabase Database, int nCount) : base(Database)
        {
            // nCount limits the row count; for example 5 gives SELECT TOP 5 * FROM
            // tabAttribReinforcementLevel.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        internal CAttribReinforcementLevelSet(CDatabase Database, IDbCommand cmd) : base(Database)
        {
            // Uses a prepared command object instead of CommandText.
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            // The table name set here is what GetObject and the SELECT-building constructors read.
            TableName = "tabAttribReinforcementLevel";
        }
    }

}
