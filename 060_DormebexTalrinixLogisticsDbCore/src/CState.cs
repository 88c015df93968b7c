/*
 * Represents one read-only status entry from viewState: a numeric State, a Color value and five
 * validity flags, keyed by the StateID column flagged PKEY. Properties read and write the
 * registered columns through GetAttrib. StateLabel builds display text from the inherited Name and
 * Description and from State. AttribState loads the first related attribute record for ObjectID on
 * first read, or builds a zero-filled one. CommConnections creates a mediator bound to StateID on
 * first use. Update and Delete throw.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CState : CDbTableExMandant
    {
        #region Properties

        public Guid StateID
        {
            // StateID is the column flagged PKEY in Init, separate from the inherited ObjectID.
            get { return GetAttrib("StateID").Guid; }
            set { GetAttrib("StateID").Guid = value; }
        }
        public int State
        {
            // Int column holding the numeric state; StateLabel falls back to it when there is no
            // text.
            get { return GetAttrib("State").Int; }
            set { GetAttrib("State").Int = value; }
        }
        public int Color
        {
            // Colour stored as a plain Int; this class does not convert it.
            get { return GetAttrib("Color").Int; }
            set { GetAttrib("Color").Int = value; }
        }

        public bool FileExportValid
        {
            // Bit columns surface as bool through the Bit accessor.
            get { return GetAttrib("FileExportValid").Bit; }
            set { GetAttrib("FileExportValid").Bit = value; }
        }
        public bool ProductionValid
        {
            get { return GetAttrib("ProductionValid").Bit; }
            set { GetAttrib("ProductionValid").Bit = value; }
        }
        public bool DeliveryValid
        {
            get { return GetAttrib("DeliveryValid").Bit; }
            set { GetAttrib("DeliveryValid").Bit = value; }
        }
        public bool AssemblyValid
        {
            get { return GetAttrib("AssemblyValid").Bit; }
            set { GetAttrib("AssemblyValid").Bit = value; }
        }
        public bool Valid
        {
            // A separate Bit column, not combined from the four specific validity flags.
            get { return GetAttrib("Valid").Bit; }
            set { GetAttrib("Valid").Bit = value; }
        }
        public string StateLabel
        {
            get
            {
                // Falls back in order: Name, then Description, then the State number in
                // parentheses. Null and empty strings both trigger the fallback; for example, with
                // both empty and State 3 the label is (3).
                string s = Name;
                if (string.IsNullOrEmpty(s))
                {
                    s = Description;
                    if (string.IsNullOrEmpty(s))
                        s = "(" + State + ")";
                }
                return s;
            }
        }

        #endregion

        #region Constructors and Abstract Metods

        /// <summary>
        /// Wraps a DataRow fetched from viewState; bPopulate is handed to the base unchanged.
        /// </summary>
        public CState(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        public CState(CDatabase Database, Guid objectID)
            : base(Database)
        {
            // Sets ObjectID through the property; StateID is not set by this constructor.
            ObjectID = objectID;
        }

        public override void Update()
        {
            // Every call throws NotSupportedException; the state is not saved through this object.
            throw new NotSupportedException("This is read only object!");
        }
        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }

        protected override void Init()
        {
            base.Init();

            // View name used for these rows; Init adds this class's columns after those registered
            // by base.Init.
            TableName = "viewState";

            // StateID is the only column flagged PKEY here; all the others are plain attributes.
            AddAttrib(
                new CDbAttrib
                     (
                        "StateID",
                        SqlDbType.UniqueIdentifier,
                        CDbAttrib.PKEY,
                        false
                     )
                 );
            AddAttrib(
                new CDbAttrib
                     (
                        "State",
                        SqlDbType.Int,
                        CDbAttrib.ATTRIB,
                        false
                    )
                );
            AddAttrib(
                new CDbAttrib
                     (
                        "Color",
                        SqlDbType.Int,
                        CDbAttrib.ATTRIB,
                        false
                    )
                );
            AddAttrib(
                new CDbAttrib
                     (
                        "FileExportValid",
                        SqlDbType.Bit,
                        CDbAttrib.ATTRIB,
                        false)
                 );

            AddAttrib(
                new CDbAttrib
                      (
                        "ProductionValid",
                        SqlDbType.Bit,
                        CDbAttrib.ATTRIB,
                        false)
                  );

            AddAttrib(
                new CDbAttrib
                      (
                        "DeliveryValid",
                        SqlDbType.Bit,
                        CDbAttrib.ATTRIB,
                        false
                       )
                   );

            AddAttrib(
                new CDbAttrib
                      (
                        "AssemblyValid",
                        SqlDbType.Bit,
                        CDbAttrib.ATTRIB,
                        false
                       )
                   );

            AddAttrib(
                new CDbAttrib
                     (
                        "Valid",
                        SqlDbType.Bit,
                        CDbAttrib.ATTRIB,
                        false)
                 );
        }
        #endregion

        // CAttribState related members
        CAttribState attribState;
        /// <summary>
        /// Related attribute record for this state, fetched once and then cached.
        /// </summary>
        public override CAttribState AttribState
        {
            get
            {
                if (attribState == null)
                {
                    // Queries by ObjectID only while the cache is empty.
                    CAttribStateSet Set = Database.GetAttribStateSet(ObjectID);
                    if (Set.Count > 0)
                    {
                        // When several records exist, only the first is kept.
                        attribState = Set[0];
                    }
                    else
                    {
                        // With no stored record, a new one is built for this ObjectID with each of
                        // the six remaining arguments set to zero.
                        attribState = new CAttribState(Database, ObjectID, 0, 0, 0, 0, 0, 0);
                    }
                }
                return attribState;
            }
        }


        /// <summary>
        /// Created on first access to CommConnections and then reused.
        /// </summary>
        CommConnectionMediator mediator;

        public CommConnectionMediator CommConnections
        {
            get
            {
                if (mediator == null)
                {
                    // Bound to StateID at creation. A later change to StateID does not rebuild the
                    // mediator, so it keeps the first ID it saw.
                    mediator = new CommConnectionMediator(Database, StateID);
                }
                return mediator;
            }
        }

    }
}
