/*
 * Maps one row of tabAttribCSGObjectDefinition onto typed Guid properties. Init registers the five
 * UniqueIdentifier columns with their key flags, and every property reads or writes the attribute
 * of the same name through GetAttrib. Objects come either from an existing DataRow or from the
 * value constructor, which creates a fresh key. TableSelectObjects and TableSelectColumns return a
 * matching pair of arrays that pick out a row by ObjectID and GeometryType.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribCSGObjectDefinition : CDbTable
    {
        public System.Guid AttribCSGObjectDefinitionID
        {
            // The key string spells "CSGobject" with a lowercase o, unlike the property name; it
            // must stay identical to the string registered in Init and used in the value
            // constructor.
            get { return GetAttrib ("AttribCSGobjectDefinitionID").Guid; }
            set { GetAttrib ("AttribCSGobjectDefinitionID").Guid = value; }
        }

        public System.Guid ObjectID
        {
            get { return GetAttrib ("ObjectID").Guid; }
            set { GetAttrib ("ObjectID").Guid = value; }
        }

        public System.Guid GeometryType
        {
            get { return GetAttrib ("GeometryType").Guid; }
            set { GetAttrib ("GeometryType").Guid = value; }
        }

        public System.Guid Geometry3DID
        {
            get { return GetAttrib ("Geometry3DID").Guid; }
            set { GetAttrib ("Geometry3DID").Guid = value; }
        }

        public System.Guid ParemeterObjectID
        {
            get { return GetAttrib ("ParemeterObjectID").Guid; }
            set { GetAttrib ("ParemeterObjectID").Guid = value; }
        }

        public CAttribCSGObjectDefinition (CDatabase Database, System.Data.DataRow row, bool bPopulate)
            : base (Database, row, bPopulate)
        {
        }

        public CAttribCSGObjectDefinition (CDatabase Database, Guid ObjectID, System.Guid GeometryType, System.Guid Geometry3DID, System.Guid ParemeterObjectID)
            : base (Database)
        {
            // A new Guid is generated on every call, so two definitions built from the same
            // arguments still get distinct primary keys.
            GetAttrib ("AttribCSGobjectDefinitionID").Guid = System.Guid.NewGuid ();
            GetAttrib ("ObjectID").Guid = ObjectID;
            GetAttrib ("GeometryType").Guid = GeometryType;
            GetAttrib ("Geometry3DID").Guid = Geometry3DID;
            GetAttrib ("ParemeterObjectID").Guid = ParemeterObjectID;
        }
        override protected void Init ()
        {
            base.Init ();
            TableName = "tabAttribCSGObjectDefinition";
            AddAttrib (new CDbAttrib ("AttribCSGobjectDefinitionID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib (new CDbAttrib ("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib (new CDbAttrib ("GeometryType", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("Geometry3DID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("ParemeterObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
        }

        /// <summary>
        /// Values come back in the same order as the names from TableSelectColumns: index 0 is
        /// ObjectID and index 1 is GeometryType. An edit to one of these methods must be mirrored
        /// in the other so the positions keep pairing up.
        /// </summary>
        public override object[] TableSelectObjects ()
        {
            return new object[] { GetAttrib ("ObjectID").Value, GetAttrib ("GeometryType").Value };
        }
        public override string[] TableSelectColumns ()
        {
            return new string[] { "ObjectID","GeometryType" };
        }
    }
}
