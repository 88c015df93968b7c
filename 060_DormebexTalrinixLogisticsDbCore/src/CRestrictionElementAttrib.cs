/*
 * Maps one row of the viewRestrictionElement view onto a read-only object. The constructors pass a
 * fetched row or an object ID to the base. Init sets the view name and registers the five columns
 * with their SQL types, and each property reads or writes its column through GetAttrib by name.
 * Update and Delete throw, so values changed through the setters are not written back by this
 * class. AttribRestrictionElement looks up the related attribute record by this object's ObjectID
 * on first read and then keeps it.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CRestrictionElementAttrib : CDbTableEx
    {
        /// <summary>
        /// Cached related record. It stays null until AttribRestrictionElement is first read, and
        /// nothing in this class clears it afterwards.
        /// </summary>
        private CAttribRestrictionElement attribRestrictionElement;

        /// <summary>
        /// Wraps a DataRow already fetched by a set such as CRestrictionElementAttribSet; bPopulate
        /// is handed to the base unchanged.
        /// </summary>
        public CRestrictionElementAttrib(CDatabase Database,DataRow row,bool bPopulate)
            : base(Database,row,bPopulate)
        {
        }
        /// <summary>
        /// Builds the object from its identifier alone; the base decides how the ID is used.
        /// </summary>
        public CRestrictionElementAttrib(CDatabase Database, Guid ObjectID)
            : base(Database, ObjectID)
        {
        }

        public override void Update()
        {
            // Every call throws NotSupportedException, so no change made through the setters
            // reaches the database through this object.
            throw new NotSupportedException("This is read only object!");
        }
        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }

        // properties mapping one-to-one to the database schema's attributes

        public Guid RestrictionElementObjectID
        {
            // The name passed to GetAttrib selects the attribute registered in Init; the getter
            // and setter both use restrictionElementObjectID.
            get { return GetAttrib("restrictionElementObjectID").Guid; }
            set { GetAttrib("restrictionElementObjectID").Guid = value; }
        }

        public string RestrictionElementName
        {
            get { return GetAttrib("restrictionElementName").String; }
            set { GetAttrib("RestrictionElementName").String = value; }
        }

        public int RestrictionElementDays
        {
            // Int column read as a 32-bit int; this class applies no range check to the day count.
            get { return GetAttrib("restrictionElementDays").Int; }
            set { GetAttrib("RestrictionElementDays").Int = value; }
        }

        public string RestrictionElementDescription
        {
            get { return GetAttrib("restrictionElementDescription").String; }
            set { GetAttrib("RestrictionElementDescription").String = value; }
        }

        public byte RestrictionElementPattern
        {
            // The column is registered as TinyInt, so the value travels as a byte in the range 0
            // to 255.
            get { return GetAttrib("restrictionElementPattern").Byte; }
            set { GetAttrib("restrictionElementPattern").Byte = value;  }
        }

        protected override void Init()
        {
            base.Init();

            // The object is backed by a view rather than a table, which matches Update and Delete
            // refusing to write.
            TableName = "viewRestrictionElement";
            
            AddAttrib(
                new CDbAttrib
                     (
                         "restrictionElementObjectID",
                         SqlDbType.UniqueIdentifier,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );

            AddAttrib(
                new CDbAttrib
                     (
                         "restrictionElementDays",
                         SqlDbType.Int,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );
            // The pattern column is the only one flagged PKEY here; the other four are registered
            // as plain attributes.
            AddAttrib(
                new CDbAttrib
                     (
                         "restrictionElementPattern",
                         SqlDbType.TinyInt,
                         CDbAttrib.PKEY,
                         false
                     )
                );
            AddAttrib(
                new CDbAttrib
                     (
                         "restrictionElementName",
                         SqlDbType.NVarChar,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );
            AddAttrib(
                new CDbAttrib
                     (
                         "restrictionElementDescription",
                         SqlDbType.NVarChar,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );
            
           

          

        }

        // CAttribRestrictionElement related members
        // CAttribRestrictionElement this not only buffers the result but also
        // kind of own  CAttribRestrictionElement too.
        public override CAttribRestrictionElement AttribRestrictionElement
        {
            get
            {
                // Only the first read queries the database; later reads return the cached object
                // without a new query.
                if (attribRestrictionElement == null)
                {
                    CAttribRestrictionElementSet Set = Database.GetAttribRestrictionElementSet(ObjectID);
                    // If the set holds several records, only the first is kept.
                    if (Set.Count > 0)
                    {
                        attribRestrictionElement = Set[0];
                    }
                    else
                    {
                        // When nothing is stored for this ObjectID, a new record is built with
                        // both remaining arguments set to zero, so callers still get an object.
                        attribRestrictionElement = new CAttribRestrictionElement(Database, ObjectID, 0, 0);
                    }
                }
                return attribRestrictionElement;
            }
        }


    }
}
