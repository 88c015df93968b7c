/*
 * Maps one row of tabAttribFileExportElementGeometry onto typed properties: eight on/off export
 * options for an owning object, plus its key, owner and Revision. Each property reads or writes
 * its Bit or Int column through GetAttrib, using the column name that Init registers. The creating
 * constructor sets all eight options to false and Revision to 0. GetCopyObjectsAttribute lists
 * those eight option columns without the keys and Revision.
 */
namespace Dormebex.Talrinix.Logistics.DbCore {
    using System;
    using System.Data;
    using System.Data.SqlTypes;

    using Dormebex.Talrinix.Logistics.DbTools;

    public class CAttribFileExportElementGeometry : CDbTable {
        #region Properties
        public Guid AttribFileExportElementGeometryID
        {
            get { return GetAttrib("AttribFileExportElementGeometryID").Guid; }
            set { GetAttrib("AttribFileExportElementGeometryID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public bool RemovePoints
        { 
			get { return GetAttrib("RemovePoints").Bit; }
			set { GetAttrib("RemovePoints").Bit = value; }
		}

		public bool RecessesAtEdges { 
			get { return GetAttrib("RecessesAtEdges").Bit; }
			set { GetAttrib("RecessesAtEdges").Bit = value; }
		}

        public bool Fixtures
        {
			get { return GetAttrib("Fixtures").Bit; }
			set { GetAttrib("Fixtures").Bit = value; }
		}

		public bool BasicReinforcement { 
			get { return GetAttrib("BasicReinforcement").Bit; }
			set { GetAttrib("BasicReinforcement").Bit = value; }
		}

		public bool LatticeGirders { 
			get { return GetAttrib("LatticeGirders").Bit; }
			set { GetAttrib("LatticeGirders").Bit = value; }
		}

		public bool AdditionalBars { 
			get { return GetAttrib("AdditionalBars").Bit; }
			set { GetAttrib("AdditionalBars").Bit = value; }
		}

		public bool Stirrups { 
			get { return GetAttrib("Stirrups").Bit; }
			set { GetAttrib("Stirrups").Bit = value; }
		}

		public bool Meshes { 
			get { return GetAttrib("Meshes").Bit; }
			set { GetAttrib("Meshes").Bit = value; }
		}

        public int Revision 
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }
        #endregion

        /// <summary>
        /// Passes no database to the base constructor.
        /// </summary>
        public CAttribFileExportElementGeometry() : base()
        {
            
        }

        #region Constructors
        public CAttribFileExportElementGeometry(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Every option starts false and Revision at 0, so a new row gets explicit values in all
        /// eleven columns rather than leaving any unset.
        /// </summary>
        public CAttribFileExportElementGeometry(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            GetAttrib("AttribFileExportElementGeometryID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid=ObjectID;
            GetAttrib("RemovePoints").Bit = false;
            GetAttrib("RecessesAtEdges").Bit = false;
            GetAttrib("Fixtures").Bit = false;
            GetAttrib("BasicReinforcement").Bit = false;
            GetAttrib("LatticeGirders").Bit = false;
            GetAttrib("AdditionalBars").Bit = false;
            GetAttrib("Stirrups").Bit = false;
            GetAttrib("Meshes").Bit = false;
            GetAttrib("Revision").Int=0;
        }
        #endregion

        #region Init

        protected override void Init()
        {
            base.Init();

			this.TableName="tabAttribFileExportElementGeometry";

            // Eleven columns in all: the two IDs, eight Bit options and Revision. Adding an option
            // needs a column here, a property, a default in the creating constructor and an entry
            // in GetCopyObjectsAttribute.
            AddAttrib(new CDbAttrib("AttribFileExportElementGeometryID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("RemovePoints", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RecessesAtEdges", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Fixtures", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("BasicReinforcement", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("LatticeGirders", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("AdditionalBars", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Stirrups", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Meshes", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
        #endregion

        /// <summary>
        /// Builds a fresh array on each call with all eight option names, in the order Init
        /// registers them.
        /// </summary>
        public static string[] GetCopyObjectsAttribute()
        {
            return new string[] { "RemovePoints", "RecessesAtEdges", "Fixtures", "BasicReinforcement", "LatticeGirders",
                                  "AdditionalBars", "Stirrups", "Meshes" };
        }
    }
}
