/*
 * Wraps one row of the viewComplexity view as a read-only object. Init registers Name,
 * Description, Sequence and MandantID on top of what the base class registers, and the properties
 * read and write those attributes by name. Update and Delete always throw NotSupportedException,
 * so changes are never written through this class. AttribComplexity looks up the object's
 * complexity attribute through the database once, builds a new one for the ObjectID when the
 * lookup returns null, and keeps the result in a field for later reads.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    //-------------------------------------------------------------------------
    /// <summary>
    /// Klasse CViewComplexity für tabViewComplexity<br>
    /// </summary>
    /// <remarks>
    /// V => 2,05
    /// </remarks>
    public class CViewComplexity: CDbTableExMandant
	{
        /// <summary>
        /// Cache behind AttribComplexity. It stays null until the getter first runs or a value is
        /// assigned through the setter.
        /// </summary>
        CAttribComplexity _attribComplexity;

        //---------------------------------------------------------------------
        /// <remarks>
        /// Konstruktor (Guid)<br>
        /// Member Database = db (Referenz zu Allgemeine Datenbasis)<br>
        /// Lese Datensatz (besonders üblich ist Init())!<br>
        /// </remarks>
        public CViewComplexity (CDatabase Database, System.Guid ObjectID):
                                    base ( Database  )
        {            
            GetAttrib("ObjectID").Guid = ObjectID;
        }

        /// <summary>
        /// Builds the object from an existing DataRow. CViewComplexitySet.GetObject calls this with
        /// bPopulate true for each indexed row.
        /// </summary>
        public CViewComplexity (CDatabase Database, DataRow row, bool bPopulate) : 
                                    base ( Database, row, bPopulate ) {}

        //---------------------------------------------------------------------
        /// <remarks>
        /// Überladene Methode im CDbTableEx  (nicht Supported)<br>
        /// </remarks>
        public override void Update () 
        {
            // The object maps a view, so writing back is refused with NotSupportedException
            // instead of being attempted.
            throw new NotSupportedException ("This is read only object!");
        }

        //---------------------------------------------------------------------
        /// <remarks>
        /// Überladene Methode im CDbTable<br>
        /// </remarks>
        public override void Delete ()
        {
            throw new NotSupportedException ("This is read only object!");
        }

        //---------------------------------------------------------------------
        /// <remarks>
        /// V => 2,03
        /// </remarks>        
        public int Sequence
        {
            // Sequence is registered in Init as SqlDbType.Int, which matches the Int accessor used
            // here.
            get
            { return GetAttrib("Sequence").Int;}
            set
            {GetAttrib("Sequence").Int = value;}
        }

        #region private Methoden
        ///<summary>
        /// Initialisierung
        ///</summary>
        /// <remarks>
        /// Überladene Methode im CDbTable<br>
        /// V => 2,03
        /// </remarks>
        protected override void Init() 
        {
            base.Init();

            TableName = "viewComplexity";

            AddAttrib ( new CDbAttrib("Name", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false ));
            AddAttrib ( new CDbAttrib("Description", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false ));
            AddAttrib ( new CDbAttrib("Sequence", SqlDbType.Int, CDbAttrib.ATTRIB, false ));
            // MandantID is registered as a plain attribute, not as a key, so it takes no part in
            // identifying the row.
            AddAttrib(new CDbAttrib("MandantID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
        }

        public override CAttribComplexity AttribComplexity
        {
            get
            {
                if (_attribComplexity == null)
                {
                    // The database is asked only while the cache is empty. For example, on the
                    // first read with no stored complexity, the lookup returns null, a new
                    // CAttribComplexity is built for this ObjectID and cached, and later reads
                    // return that same instance without querying again.
                    _attribComplexity = Database.GetAttribComplexity(ObjectID);

                    if (_attribComplexity == null)
                    {
                        _attribComplexity = new CAttribComplexity(Database, ObjectID);										
                    }
                }

                return _attribComplexity;
            }

            set
            {
                // Assigning null empties the cache, so the next get queries the database again.
                _attribComplexity = value;
            }
        }
        #endregion
	}
}
