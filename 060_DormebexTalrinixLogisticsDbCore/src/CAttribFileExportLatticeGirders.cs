/*
 * Maps rows of tabAttribFileExportLatticeGirders, each holding three produce flags, a transfer
 * flag, two free-text lists and a revision number for one ObjectID. The row class registers its
 * columns in Init. Its new-row constructor seeds every attribute and then calls DefaultValues,
 * which resets the same six settings that GetCopyObjectsAttribute lists. The set class loads rows
 * by SQL, builds an object per index and writes every row back in Update before accepting changes
 * on the DataSet.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribFileExportLatticeGirders : CDbTable
    {
        #region Properties
        /// <summary>
        /// Every property reads or writes the attribute registered under the identical string in
        /// Init, through the view matching its SQL type.
        /// </summary>
        public Guid AttribFileExportLatticeGirdersID
        {
            get { return GetAttrib("AttribFileExportLatticeGirdersID").Guid; }
            set { GetAttrib("AttribFileExportLatticeGirdersID").Guid = value; }
        }
        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }
        public bool ProduceStandardGirders
        {
            get { return GetAttrib("ProduceStandardGirders").Bit; }
            set { GetAttrib("ProduceStandardGirders").Bit = value; }
        }
        public bool ProduceShearGirders
        {
            get { return GetAttrib("ProduceShearGirders").Bit; }
            set { GetAttrib("ProduceShearGirders").Bit = value; }
        }
        public bool ProduceSecondaryGirders
        {
            get { return GetAttrib("ProduceSecondaryGirders").Bit; }
            set { GetAttrib("ProduceSecondaryGirders").Bit = value; }
        }
        /// <summary>
        /// The property and column are spelled TansferDominatingType. The property, the AddAttrib
        /// entry, the constructor, DefaultValues and the copy list all use this exact string and
        /// must stay in step.
        /// </summary>
        public bool TansferDominatingType
        {
            get { return GetAttrib("TansferDominatingType").Bit; }
            set { GetAttrib("TansferDominatingType").Bit = value; }
        }
        /// <summary>
        /// Stored as NVarChar free text, and nothing shown here parses it. New rows start with an
        /// empty string, as does NonProducibleLengths.
        /// </summary>
        public string ProducibleHeights
        {
            get { return GetAttrib("ProducibleHeights").String; }
            set { GetAttrib("ProducibleHeights").String = value; }
        }
        public string NonProducibleLengths
        {
            get { return GetAttrib("NonProducibleLengths").String; }
            set { GetAttrib("NonProducibleLengths").String = value; }
        }
        /// <summary>
        /// New rows start at 0, and Revision is neither reset by DefaultValues nor listed for
        /// copying.
        /// </summary>
        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        #endregion

        #region Construtctors / Destructors
        public CAttribFileExportLatticeGirders()
            : base()
        {
        }
        /// <summary>
        /// Wraps an existing DataRow. GetObject calls this with bPopulate true.
        /// </summary>
        public CAttribFileExportLatticeGirders(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {

        }
        /// <summary>
        /// Seeds every attribute of a new row: the ID gets a fresh Guid, ObjectID comes from the
        /// argument, flags are false, strings are empty and Revision is 0. DefaultValues then runs
        /// over the six settings.
        /// </summary>
        public CAttribFileExportLatticeGirders(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            GetAttrib("AttribFileExportLatticeGirdersID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("ProduceStandardGirders").Bit = false;
            GetAttrib("ProduceShearGirders").Bit = false;
            GetAttrib("ProduceSecondaryGirders").Bit = false;
            GetAttrib("TansferDominatingType").Bit = false;
            GetAttrib("ProducibleHeights").String = string.Empty;
            GetAttrib("NonProducibleLengths").String = string.Empty;
            GetAttrib("Revision").Int = 0;
            DefaultValues();
        }
        /// <summary>
        /// Resets the six settings to false or empty, setting them through the properties. The ID,
        /// ObjectID and Revision stay as they are, so on a loaded row it clears only the settings.
        /// </summary>
        public void DefaultValues()
        {

            ProduceStandardGirders = false;
            ProduceShearGirders = false;
            ProduceSecondaryGirders = false;
            TansferDominatingType = false;
            ProducibleHeights = string.Empty;
            NonProducibleLengths = string.Empty;

        }
        #endregion
        /// <summary>
        /// base.Init runs before TableName and the nine columns are set. ObjectID carries PKEY and
        /// the ID column carries FKEY, as in the sibling tables.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribFileExportLatticeGirders";
            AddAttrib(new CDbAttrib("AttribFileExportLatticeGirdersID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ProduceStandardGirders", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ProduceShearGirders", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ProduceSecondaryGirders", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("TansferDominatingType", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ProducibleHeights", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("NonProducibleLengths", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
        #region CopyAttributes
        /// <summary>
        /// Builds a new array on each call with the same six names that DefaultValues resets. The
        /// ID, ObjectID and Revision are left out.
        /// </summary>
        public static string[] GetCopyObjectsAttribute()
        {
            return new string[]{ "ProduceStandardGirders",
                                 "ProduceShearGirders",
                                 "ProduceSecondaryGirders",
                                 "TansferDominatingType",
                                 "ProducibleHeights",
                                 "NonProducibleLengths"
            };

        }

        #endregion
    }
    public class CAttribFileExportLatticeGirdersSet : CDbSet
    {
        #region Properties
        /// <summary>
        /// Each read builds a new row object through GetObject, so two reads of one index give
        /// separate objects.
        /// </summary>
        public new CAttribFileExportLatticeGirders this[int nIndex]
        {
            get
            {
                return (CAttribFileExportLatticeGirders)GetObject(nIndex);
            }
        }
        #endregion

        #region Contructors
        internal override CDbTable GetObject(int nIndex)
        {
            // The DataSet must already hold the table named by TableName. An index outside 0 to
            // Count-1 fails in Rows[nIndex].
            CAttribFileExportLatticeGirders pro = new CAttribFileExportLatticeGirders(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return pro;
        }
        internal CAttribFileExportLatticeGirdersSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }
        public CAttribFileExportLatticeGirdersSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribFileExportLatticeGirdersSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // For example, nCount 3 gives "SELECT TOP 3 * FROM tabAttribFileExportLatticeGirders".
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        internal CAttribFileExportLatticeGirdersSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribFileExportLatticeGirders";
        }
        #endregion

        #region Methods

        /// <summary>
        /// Added rows, or every row when IsNewTable is true, take the IsPopulated = false path.
        /// Every other row is marked changed, each row runs its own Update, and the DataSet accepts
        /// changes only after the loop.
        /// </summary>
        public void Update(bool IsNewTable)
        {
            for (int i = 0; i < Count; i++)
            {
                CAttribFileExportLatticeGirders obj = this[i];
                if (IsNewTable || GetDataRow(obj).RowState == DataRowState.Added)
                    obj.IsPopulated = false;
                else
                    obj.SetChangedStatus(true);
                obj.Update();
            }
            DataSet.AcceptChanges();
        }

        /// <summary>
        /// Returns the Name column of the first row in the first table whose ObjectID matches, read
        /// through GetSafeStringEmpty. First throws InvalidOperationException when no row matches.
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
