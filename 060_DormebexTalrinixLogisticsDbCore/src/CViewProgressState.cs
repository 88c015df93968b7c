/*
 * Wraps one row of viewProgressState as a read-only object with Valid and Sequence properties. It
 * lazily supplies a CAttribProgressState for its ObjectID, taken from Database or created new when
 * Database has none. The companion set builds a SELECT on the same view, fills its DataSet through
 * FillData and wraps each row on demand as a new object.
 */
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Klasse für das Arbeitsgang-Status
	/// </summary>
    public class CviewProgressState : CDbTableExMandant
    {
		/// <summary>
		/// Cache for AttribProgressState; null means not yet fetched, or cleared by the setter.
		/// </summary>
		private CAttribProgressState _attribProgressState;

        /// <summary>
        /// Assigns through the inherited ObjectID property; this class's Init registers ObjectID as
        /// UniqueIdentifier.
        /// </summary>
        public CviewProgressState(CDatabase Database, System.Guid objectID) : base(Database)
        {
            ObjectID = objectID;
        }

        public CviewProgressState(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Throws NotSupportedException, so the object cannot be saved; Delete below does the same.
        /// </summary>
        public override void Update()
        {
            throw new System.NotSupportedException("This is read only object!");
        }

        public override void Delete()
        {
            throw new System.NotSupportedException("This is read only object!");
        }

        public override CAttribProgressState AttribProgressState
        {
            get
            {
                if (_attribProgressState == null)
                {
                    // The first read asks Database by ObjectID; later reads return the cached
                    // object.
                    _attribProgressState = Database.GetAttribProgressState(ObjectID);
                    if (_attribProgressState == null)
                    {
                        // When Database returns null, a new CAttribProgressState for this ObjectID
                        // is created and cached.
                        _attribProgressState = new CAttribProgressState(Database, ObjectID);
                    }
                }

                return _attribProgressState;
            }
            // The setter stores whatever it is given; assigning null clears the cache, so the next
            // read asks Database again.
            set { _attribProgressState = value; }
        }

        public bool Valid
        {
            // A Bit column read as bool.
            get { return GetAttrib("Valid").Bit; }
            set { GetAttrib("Valid").Bit = value; }
        }

        public int Sequence
        {
            // An Int column; this class does not sort by it, so any ordering has to come from the
            // SQL passed to the set.
            get { return GetAttrib("Sequence").Int; }
            set { GetAttrib("Sequence").Int = value; }
        }

        //---------------------------------------
        protected override void Init()
        {
            base.Init();

            //---
            TableName = "viewProgressState";

            // This list registers ObjectID explicitly, together with Name, Description and
            // MandantID, although only Valid and Sequence have properties here.
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Name", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Description", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Valid", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MandantID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Sequence", SqlDbType.Int, CDbAttrib.ATTRIB, false));

        }
    }


	// Enhält die Collection für die ProgressState Strukturen
    public class CviewProgressStateSet : CDbSet
    {
        //--------------------------------------------------
        public CviewProgressState this[int nIndex]
        {
            // GetObject builds a new CviewProgressState on each call, so repeated reads of one
            // index give separate objects.
            get { return (CviewProgressState)GetObject(nIndex); }
        }
        //--------------------------------------------------
        internal override CDbTable GetObject(int nIndex)
        {
            // Row nIndex of the DataSet table named TableName is wrapped with bPopulate true; the
            // index must be inside the row range.
            CviewProgressState cTmp = new CviewProgressState(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return (CDbTable)cTmp;
        }
        //--------------------------------------------------
        public CviewProgressStateSet(CDatabase Database, string csSqlCommand) : base(Database)
        {
            CommandText = csSqlCommand;
        }
        //--------------------------------------------------
        public CviewProgressStateSet(CDatabase Database) : base(Database)
        {
            // Relies on TableName being set by Init before this body runs.
            CommandText = "SELECT * FROM " + TableName;
        }
        //--------------------------------------------------
        public CviewProgressStateSet(CDatabase Database, int nCount) : base(Database)
        {
            // For nCount 3 the command becomes "SELECT TOP 3 * FROM viewProgressState".
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }


        //--------------------------------------------------
        public void FillData()
        {
            // Call before the indexer, which reads rows from DataSet.
            Populate();
        }

        //--------------------------------------------------
        protected override void Init()
        {
            // Must match the view name in CviewProgressState.Init for the table lookup in
            // GetObject.
            base.Init();
            //---
            TableName = "viewProgressState";

        }

    }
}
