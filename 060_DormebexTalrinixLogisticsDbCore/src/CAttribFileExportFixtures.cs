/*
 * Maps each row of tabAttribFileExportFixtures to a typed object and loads or writes sets of such
 * rows. CAttribFileExportFixtures registers its columns in Init and exposes each one through a
 * property that reads or writes the attribute of the same name. A property, its AddAttrib entry
 * and its constructor default must therefore all use the same spelling.
 * CAttribFileExportFixturesSet holds the SQL that selects the rows and builds a fresh row object
 * for each index. Its Update sends every row through that object's own Update and then accepts all
 * changes on the DataSet.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribFileExportFixtures : CDbTable
    {
        #region Properties
        /// <summary>
        /// Each property passes straight through to the attribute registered under the same string
        /// in Init, using the typed view that matches its SQL type: Guid for UniqueIdentifier, Bit
        /// for Bit, Int for Int, String for NVarChar, Double for Float. Renaming a column means
        /// changing the string here, in Init, in the new-row constructor and in
        /// GetCopyObjectsAttribute.
        /// </summary>
        public Guid AttribFileExportFixturesID
        {
            get { return GetAttrib("AttribFileExportFixturesID").Guid; }
            set { GetAttrib("AttribFileExportFixturesID").Guid = value; }
        }
        /// <summary>
        /// A new row takes ObjectID from the constructor argument, while AttribFileExportFixturesID
        /// gets a fresh Guid. In Init, ObjectID carries the PKEY flag and the ID column carries
        /// FKEY.
        /// </summary>
        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }
        public bool CreateFixtureData
        {
            get { return GetAttrib("CreateFixtureData").Bit; }
            set { GetAttrib("CreateFixtureData").Bit = value; }
        }
        /// <summary>
        /// Registered as SqlDbType.Int and read through the Int view, not as text. The per-fixture
        /// name columns below are the NVarChar ones.
        /// </summary>
        public int FixtureName
        {
            get { return GetAttrib("FixtureName").Int; }
            set { GetAttrib("FixtureName").Int = value; }
        }
        public bool CreateWallUpstandsFixture
        {
            get { return GetAttrib("CreateWallUpstandsFixture").Bit; }
            set { GetAttrib("CreateWallUpstandsFixture").Bit = value; }
        }
        public string NameWallUpstandsFixture
        {
            get { return GetAttrib("NameWallUpstandsFixture").String; }
            set { GetAttrib("NameWallUpstandsFixture").String = value; }
        }
        /// <summary>
        /// Each of the five fixture groups has three columns: a Create flag, a Name string and a
        /// Guid. In the new-row constructor each Guid starts through Value = null rather than
        /// through the Guid view.
        /// </summary>
        public Guid WallUpstandsFixture
        {
            get { return GetAttrib("WallUpstandsFixture").Guid; }
            set { GetAttrib("WallUpstandsFixture").Guid = value; }
        }
        public bool CreatePouredJointsFixture
        {
            get { return GetAttrib("CreatePouredJointsFixture").Bit; }
            set { GetAttrib("CreatePouredJointsFixture").Bit = value; }
        }
        public string NamePouredJointsFixture
        {
            get { return GetAttrib("NamePouredJointsFixture").String; }
            set { GetAttrib("NamePouredJointsFixture").String = value; }
        }
        public Guid PouredJointsFixture
        {
            get { return GetAttrib("PouredJointsFixture").Guid; }
            set { GetAttrib("PouredJointsFixture").Guid = value; }
        }
        public bool CreateFormworkFixture
        {
            get { return GetAttrib("CreateFormworkFixture").Bit; }
            set { GetAttrib("CreateFormworkFixture").Bit = value; }
        }
        public string NameFormworkFixture
        {
            get { return GetAttrib("NameFormworkFixture").String; }
            set { GetAttrib("NameFormworkFixture").String = value; }
        }
        public Guid FormworkFixture
        {
            get { return GetAttrib("FormworkFixture").Guid; }
            set { GetAttrib("FormworkFixture").Guid = value; }
        }
        public bool CreateStirrupCagesFixture
        {
            get { return GetAttrib("CreateStirrupCagesFixture").Bit; }
            set { GetAttrib("CreateStirrupCagesFixture").Bit = value; }
        }
        public string NameStirrupCagesFixture
        {
            get { return GetAttrib("NameStirrupCagesFixture").String; }
            set { GetAttrib("NameStirrupCagesFixture").String = value; }
        }
        public Guid StirrupCagesFixture
        {
            get { return GetAttrib("StirrupCagesFixture").Guid; }
            set { GetAttrib("StirrupCagesFixture").Guid = value; }
        }
        public bool CreateLatticeGirdersFixture
        {
            get { return GetAttrib("CreateLatticeGirdersFixture").Bit; }
            set { GetAttrib("CreateLatticeGirdersFixture").Bit = value; }
        }
        public string NameLatticeGirdersFixture
        {
            get { return GetAttrib("NameLatticeGirdersFixture").String; }
            set { GetAttrib("NameLatticeGirdersFixture").String = value; }
        }
        public Guid LatticeGirdersFixture
        {
            get { return GetAttrib("LatticeGirdersFixture").Guid; }
            set { GetAttrib("LatticeGirdersFixture").Guid = value; }
        }
        /// <summary>
        /// SqlDbType.Float is SQL Server's 64-bit float, so it maps to the double returned here.
        /// New rows start at 0.
        /// </summary>
        public double GirderMarkerLength
        {
            get { return GetAttrib("GirderMarkerLength").Double; }
            set { GetAttrib("GirderMarkerLength").Double = value; }
        }
        public bool IndicateGirderWidth
        {
            get { return GetAttrib("IndicateGirderWidth").Bit; }
            set { GetAttrib("IndicateGirderWidth").Bit = value; }
        }
        public bool CreateInSecondLeaf
        {
            get { return GetAttrib("CreateInSecondLeaf").Bit; }
            set { GetAttrib("CreateInSecondLeaf").Bit = value; }
        }
        /// <summary>
        /// New rows start at 0. Unlike every setting above, Revision is absent from
        /// GetCopyObjectsAttribute.
        /// </summary>
        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        #endregion

        #region Construtctors / Destructors
        /// <summary>
        /// Takes no database, and nothing in this body assigns attribute values.
        /// </summary>
        public CAttribFileExportFixtures()
            : base()
        {
        }
        /// <summary>
        /// Wraps an existing DataRow. The set's GetObject calls this with bPopulate true for each
        /// indexed row.
        /// </summary>
        public CAttribFileExportFixtures(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {

        }
        /// <summary>
        /// Seeds a new row for ObjectID so that every registered attribute gets an explicit
        /// starting value. The ID is a new Guid, flags are false, names are empty, numbers are 0,
        /// and the five fixture Guid columns have no value.
        /// </summary>
        public CAttribFileExportFixtures(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            GetAttrib("AttribFileExportFixturesID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("CreateFixtureData").Bit = false;
            GetAttrib("FixtureName").Int = 0;
            GetAttrib("CreateWallUpstandsFixture").Bit = false;
            GetAttrib("NameWallUpstandsFixture").String = string.Empty;
            // Assigned through Value instead of the Guid view, so the column starts without a
            // value rather than holding a Guid.
            GetAttrib("WallUpstandsFixture").Value = null;
            GetAttrib("CreatePouredJointsFixture").Bit = false;
            GetAttrib("NamePouredJointsFixture").String = string.Empty;
            GetAttrib("PouredJointsFixture").Value = null;
            GetAttrib("CreateFormworkFixture").Bit = false;
            GetAttrib("NameFormworkFixture").String = string.Empty;
            GetAttrib("FormworkFixture").Value = null;
            GetAttrib("CreateStirrupCagesFixture").Bit = false;
            GetAttrib("NameStirrupCagesFixture").String = string.Empty;
            GetAttrib("StirrupCagesFixture").Value = null;
            GetAttrib("CreateLatticeGirdersFixture").Bit = false;
            GetAttrib("NameLatticeGirdersFixture").String = string.Empty;
            GetAttrib("LatticeGirdersFixture").Value = null;
            GetAttrib("GirderMarkerLength").Double = 0;
            GetAttrib("IndicateGirderWidth").Bit = false;
            GetAttrib("CreateInSecondLeaf").Bit = false;
            GetAttrib("Revision").Int = 0;
        }
        #endregion
        /// <summary>
        /// base.Init runs first, then TableName and the column list are set. The names registered
        /// here are the strings every property, the constructor and the copy list look up.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribFileExportFixtures";
            AddAttrib(new CDbAttrib("AttribFileExportFixturesID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("CreateFixtureData", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("FixtureName", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CreateWallUpstandsFixture", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("NameWallUpstandsFixture", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("WallUpstandsFixture", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CreatePouredJointsFixture", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("NamePouredJointsFixture", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PouredJointsFixture", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CreateFormworkFixture", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("NameFormworkFixture", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("FormworkFixture", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CreateStirrupCagesFixture", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("NameStirrupCagesFixture", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StirrupCagesFixture", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CreateLatticeGirdersFixture", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("NameLatticeGirdersFixture", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("LatticeGirdersFixture", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("GirderMarkerLength", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("IndicateGirderWidth", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CreateInSecondLeaf", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));

        }
        #region CopyAttributes
        /// <summary>
        /// Builds a new array on each call listing the twenty setting columns.
        /// AttribFileExportFixturesID, ObjectID and Revision are left out.
        /// </summary>
        public static string[] GetCopyObjectsAttribute()
        {
            return new string[]{ "CreateFixtureData",
                                 "FixtureName",
                                 "CreateWallUpstandsFixture",
                                 "NameWallUpstandsFixture",
                                 "WallUpstandsFixture",
                                 "CreatePouredJointsFixture",
                                 "NamePouredJointsFixture",
                                 "PouredJointsFixture",
                                 "CreateFormworkFixture",
                                 "NameFormworkFixture",
                                 "FormworkFixture",
                                 "CreateStirrupCagesFixture",
                                 "NameStirrupCagesFixture",
                                 "StirrupCagesFixture",
                                 "CreateLatticeGirdersFixture",
                                 "NameLatticeGirdersFixture",
                                 "LatticeGirdersFixture",
                                 "GirderMarkerLength",
                                 "IndicateGirderWidth",
                                 "CreateInSecondLeaf"
            };

        }

        #endregion
    }
    public class CAttribFileExportFixturesSet : CDbSet
    {
        #region Properties
        /// <summary>
        /// Each read builds a new CAttribFileExportFixtures through GetObject, so two reads of the
        /// same index give separate objects built from the same DataRow. Keep the result in a local
        /// when you use it more than once, as Update does.
        /// </summary>
        public new CAttribFileExportFixtures this[int nIndex]
        {
            get
            {
                return (CAttribFileExportFixtures)GetObject(nIndex);
            }
        }
        #endregion

        #region Contructors
        /// <summary>
        /// Finds the row in the DataSet table named by TableName, so the DataSet must already hold
        /// that table. An index outside 0 to Count-1 fails inside Rows[nIndex].
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CAttribFileExportFixtures pro = new CAttribFileExportFixtures(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return pro;
        }
        /// <summary>
        /// Uses the caller's SQL text unchanged as the select statement.
        /// </summary>
        internal CAttribFileExportFixturesSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }
        /// <summary>
        /// Selects every row and column. TableName is concatenated in this body, so it must already
        /// be set when the body runs.
        /// </summary>
        public CAttribFileExportFixturesSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        /// <summary>
        /// TableName is joined into the format string first, then nCount fills the {0} slot. For
        /// example, nCount 5 gives "SELECT TOP 5 * FROM tabAttribFileExportFixtures".
        /// </summary>
        internal CAttribFileExportFixturesSet(CDatabase Database, int nCount)
            : base(Database)
        {
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        /// <summary>
        /// Takes a prepared command in place of CommandText.
        /// </summary>
        internal CAttribFileExportFixturesSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }
        /// <summary>
        /// Uses the same table name as the row class, and GetObject relies on it to find the table
        /// in DataSet.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribFileExportFixtures";
        }
        #endregion

        #region Methods

        /// <summary>
        /// When IsNewTable is true, every row takes the IsPopulated = false path. Otherwise only
        /// rows whose DataRow is in the Added state take that path. Every other row is marked
        /// changed whether or not it was edited, and each row object then runs its own Update.
        /// </summary>
        public void Update(bool IsNewTable)
        {
            for (int i = 0; i < Count; i++)
            {
                CAttribFileExportFixtures obj = this[i];
                if (IsNewTable || GetDataRow(obj).RowState == DataRowState.Added)
                    obj.IsPopulated = false;
                else
                    obj.SetChangedStatus(true);
                obj.Update();
            }
            // As in the sibling sets, changes are accepted only after the loop, so every new row
            // still reports the Added state when its turn comes.
            DataSet.AcceptChanges();
        }

        /// <summary>
        /// Searches the first table of DataSet for the first row whose ObjectID equals objectID and
        /// returns its Name column through GetSafeStringEmpty. First throws
        /// InvalidOperationException when no row matches.
        /// </summary>
        public string GetName(Guid objectID)
        {
            return (from row in DataSet.Tables[0].Rows.Cast<DataRow>()
                    where row.Field<Guid>("ObjectID") == objectID
                    select CDbTools.GetSafeStringEmpty(row["Name"])).First();
        }
        #endregion
    }
}
