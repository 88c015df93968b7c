/*
 * Maps one row of tabAttribMandant, which links an object to a MandantID, onto typed properties.
 * One constructor sets only the key of a known record; the other creates a new link with a fresh
 * key and sets both Guids.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
        public class CAttribMandant : CDbTable
        {
            #region Public Properties

            public Guid AttribMandantID
            {
                get { return GetAttrib("AttribMandantID").Guid; }
                set { GetAttrib("AttribMandantID").Guid = value; }
            }
            public Guid ObjectID
            {
                get { return GetAttrib("ObjectID").Guid; }
                set { GetAttrib("ObjectID").Guid = value; }
            }
            /// <summary>
            /// The property is named Mandant but reads and writes the MandantID column.
            /// </summary>
            public Guid Mandant
            {
                get { return GetAttrib("MandantID").Guid; }
                set { GetAttrib("MandantID").Guid = value; }
            }
            #endregion
            #region Con/Destructors

            public CAttribMandant()
            { }

            public CAttribMandant(CDatabase Database, DataRow row, Boolean bPopulate)
                : base(Database, row, bPopulate)
            { }

            public CAttribMandant(CDatabase Database, Guid attribmandantid) :
                base(Database)
            {
                // Only the key is set; ObjectID and MandantID keep their defaults until they are
                // assigned.
                GetAttrib("AttribMandantID").Guid = attribmandantid;

            }

            public CAttribMandant(CDatabase Database, Guid objectid, Guid mandantid) :
                base(Database)
            {
                // Each new link gets a fresh key, so calling this twice with the same pair makes
                // two separate records.
                GetAttrib("AttribMandantID").Guid = Guid.NewGuid();
                GetAttrib("ObjectID").Guid = objectid;
                GetAttrib("MandantID").Guid = mandantid;
            }

            #endregion
            #region DB functions

            protected override void Init()
            {
                base.Init();

                TableName = "tabAttribMandant";

                // The column names must match the strings in the accessors, including MandantID
                // for the Mandant property.
                AddAttrib(new CDbAttrib("AttribMandantID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
                AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
                AddAttrib(new CDbAttrib("MandantID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            }
            #endregion
        }
    
}
