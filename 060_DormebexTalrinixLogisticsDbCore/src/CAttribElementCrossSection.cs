/*
 * Maps a row of tabAttribElementCrossSection, which ties an object to a geometry command and a
 * material element object together with a placement matrix. Init registers the columns, marking
 * ObjectID, AttribGeometryCommandID and MaterialElementObjectID as PKEY and
 * AttribElementCrossSectionID as FKEY. The Matrix property caches a CMatrix over the stored binary
 * in the same way as CAttribElement.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribElementCrossSection:CDbTable
    {
        /// <summary>
        /// Created only by the Matrix getter. It stays null until the first read, and the
        /// constructors write the column directly without touching it.
        /// </summary>
        private CMatrix dbMatrix;
        public System.Guid AttribElementCrossSectionID
        {
            get { return GetAttrib("AttribElementCrossSectionID").Guid; }
            set { GetAttrib("AttribElementCrossSectionID").Guid = value; }
        }
        public System.Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }
        public System.Guid AttribGeometryCommandID
        {
            get { return GetAttrib("AttribGeometryCommandID").Guid; }
            set { GetAttrib("AttribGeometryCommandID").Guid = value; }
        }
        public System.Guid MaterialElementObjectID
        {
            get { return GetAttrib("MaterialElementObjectID").Guid; }
            set { GetAttrib("MaterialElementObjectID").Guid = value; }
        }
        public CMatrix Matrix
        {
            get
            {
                // Once built, the wrapper is returned on every later read, so a direct write to
                // GetAttrib("Matrix").Binary is not seen through this property; only the setter
                // updates both.
                if (dbMatrix == null)
                {
                    dbMatrix = new CMatrix(GetAttrib("Matrix").Binary);
                }
                return dbMatrix;
            }
            set
            {
                // Null clears the column and empties an existing wrapper's BinData instead of
                // dropping the wrapper, so references already handed out reflect the change.
                if (value == null)
                {
                    GetAttrib("Matrix").Binary = null;
                    if (dbMatrix != null)
                    {
                        dbMatrix.BinData = null;
                    }

                }
                else
                {
                    GetAttrib("Matrix").Binary = value.BinData;
                    if (dbMatrix != null)
                    {
                        dbMatrix.BinData = value.BinData;
                    }
                }
            }
        }
        public Int32 Revision
        { 
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }
        public CAttribElementCrossSection(CDatabase Database, DataRow row, Boolean bPopulate) : base(Database, row, bPopulate) { }
        /// <summary>
        /// Sets only the ID column; the object, command, material and matrix columns stay
        /// unassigned.
        /// </summary>
        public CAttribElementCrossSection(CDatabase Database, Guid AttribElementCrossSectionID)
        : base(Database)
        {
            GetAttrib("AttribElementCrossSectionID").Guid = AttribElementCrossSectionID;
        }
        /// <summary>
        /// Generates a new AttribElementCrossSectionID. A null matrix leaves the Matrix column
        /// unassigned, and Revision is not set.
        /// </summary>
        public CAttribElementCrossSection(CDatabase Database, Guid objectID, Guid AttribGeometryCommandID, Guid MaterialElementObjectID, CMatrix matrix)
        : base(Database)
        {
            GetAttrib("AttribElementCrossSectionID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = objectID;
            GetAttrib("AttribGeometryCommandID").Guid = AttribGeometryCommandID;
            GetAttrib("MaterialElementObjectID").Guid = MaterialElementObjectID;
            if (matrix != null)
            {
                GetAttrib("Matrix").Binary = matrix.BinData;
            }
        }
        protected override void Init()
        {
            base.Init();
            // Name of table attribute in database
            TableName = "tabAttribElementCrossSection";
            // Instantiate Table attributes
            AddAttrib(new CDbAttrib("AttribElementCrossSectionID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("AttribGeometryCommandID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("MaterialElementObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Matrix", SqlDbType.Binary,  CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
