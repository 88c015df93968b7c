/*
 * Wraps one row of viewProductType as a read-only object with Name, Description and MandantID
 * attributes. It also supplies its CAttribProductType lazily: it asks Database first and creates a
 * new one for the same ObjectID when Database returns null.
 */
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Klasse für ProductType
	/// </summary>
    public class CViewProductType : CDbTableExMandant
    {
        /// <summary>
        /// Cache for AttribProductType; it stays null until the getter first runs.
        /// </summary>
        private CAttribProductType attribProductType;

        public CViewProductType(CDatabase Database, System.Guid ObjectID)
            : base(Database)
        {
            // This Init does not register ObjectID, so this assignment depends on the attribute
            // being registered during base setup.
            GetAttrib("ObjectID").Guid = ObjectID;
        }

        public CViewProductType(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Both write paths throw NotSupportedException, so the object cannot be saved or deleted
        /// through this class.
        /// </summary>
        public override void Update() { throw new System.NotSupportedException("This is read only object!"); }
        public override void Delete() { throw new System.NotSupportedException("This is read only object!"); }

        protected override void Init()
        {
            base.Init();

            //---
            TableName = "viewProductType";

            AddAttrib(new CDbAttrib("Name", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Description", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MandantID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
        }

        public override CAttribProductType AttribProductType
        {
            get
            {
                if (attribProductType == null)
                {
                    // The first read looks the object up in Database by this row's ObjectID, and
                    // the result is cached for later reads.
                    attribProductType = Database.GetAttribProductType(ObjectID);
                    if (attribProductType == null)
                    {
                        // Fallback when Database has none: a new CAttribProductType for the same
                        // ObjectID, which is cached so later reads reuse it.
                        attribProductType = new CAttribProductType(Database, ObjectID);
                    }
                }

                return attribProductType;
            }
            // The setter is empty, so assignments are discarded and each read returns the object
            // the getter cached.
            set
            {
            }
        }
	}
}
