/*
 * Holds one record of tabAttribIFCCoveringPset for a referenced object, with typed properties that
 * read and write named column attributes through GetAttrib. Init fixes the table name and
 * registers six columns, and each property's name string must match one of them. A new record gets
 * a generated Guid as its ID, and the constructor taking objectID also stores the link to that
 * object. The DataRow constructor loads from an existing row through the base class.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribIFCCoveringPset : CDbTable
    {
        //////////////////////////////////////////////////////////////
        /// <summary>
        /// AttribIFCCoveringPsetID
        /// </summary>
        public System.Guid AttribIFCCoveringPsetID
        {
            get { return (System.Guid)(GetAttrib("AttribIFCCoveringPsetID").Guid); }
            set { GetAttrib("AttribIFCCoveringPsetID").Guid = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// ObjectID
        /// </summary>
        public System.Guid ObjectID
        {
            get { return (System.Guid)(GetAttrib("ObjectID").Guid); }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// Flammability
        /// </summary>
        public string Flammability
        {
            // Kept as free text in an NVarChar column, so this class enforces no fixed set of
            // values.
            get { return (string)(GetAttrib("Flammability").String); }
            set { GetAttrib("Flammability").String = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// TotalThickness
        /// </summary>
        public double TotalThickness
        {
            // A Float column exposed as double; the number is passed through as given, with no
            // unit or range check.
            get { return (double)(GetAttrib("TotalThickness").Double); }
            set { GetAttrib("TotalThickness").Double = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// Finish
        /// </summary>
        public string Finish
        {
            get { return (string)(GetAttrib("Finish").String); }
            set { GetAttrib("Finish").String = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// Revision
        /// </summary>
        public int Revision
        {
            get { return (int)(GetAttrib("Revision").Int); }
            set { GetAttrib("Revision").Int = value; }
        }

        #region constructors


        /// <summary>
        /// Assigns nothing, so AttribIFCCoveringPsetID is not generated on this path.
        /// </summary>
        public CAttribIFCCoveringPset()
        {
            // do nothing
        }

        //----------------------------------------------------
        public CAttribIFCCoveringPset(CDatabase Database,
			DataRow row, bool bPopulate) : base(Database, row, bPopulate)
        {
        }

        //----------------------------------------------------
		public CAttribIFCCoveringPset(CDatabase Database, System.Guid objectID) : base(Database)
        {
            // Generates the record's own ID first, then ties the record to the given object;
            // objectID is stored without any check here.
            this.AttribIFCCoveringPsetID = System.Guid.NewGuid();
            this.ObjectID = objectID; //rel
        }

        //----------------------------------------------------
		public CAttribIFCCoveringPset(CDatabase Database) : base(Database)
		{	
			// Without objectID, ObjectID is not set here and has to be assigned separately before
			// the record refers to any object.
			this.AttribIFCCoveringPsetID = System.Guid.NewGuid();
		}

        #endregion

        //----------------------------------------------------
        protected override void Init()
        {
            // Base initialisation runs before the table name and columns are set, so the base
            // setup comes first.
            base.Init();

            this.TableName = "tabAttribIFCCoveringPset";
            // Registration order follows the property order; the properties look attributes up by
            // name, so the order does not affect them.
            AddAttrib(new CDbAttrib("AttribIFCCoveringPsetID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Flammability", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("TotalThickness", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Finish", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
