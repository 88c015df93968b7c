using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    //-------------------------------------------------------------------------
    /// <remarks>
    /// Klasse CApplication für tabViewApplication<br>
    /// </remarks>
    public class CApplication:CDbTable
    {
        #region internal Methoden
        //---------------------------------------------------------------------
        /// <remarks>
        /// Konstruktor (row)<br>
        /// Member Database = db (Referenz zu Allgemeine Datenbasis)<br>
        /// Initialisierung durch Init()<br>
        /// internal, d.h. nur direkt von DbSet ausserhalb geschützt<br>
        /// </remarks>
        internal CApplication (CDatabase Database, DataRow row, bool bPopulate) : 
                    base ( Database, row, bPopulate ) {}
                        
        //---------------------------------------------------------------------
        /// <remarks>
        /// Konstruktor (Guid)<br>
        /// Member Database = db (Referenz zu Allgemeine Datenbasis)<br>
        /// Lese Datensatz (besonders üblich ist Init())!<br>
        /// </remarks>
        internal CApplication (CDatabase Database, System.Guid ObjectID): 
                    base ( Database  )
        {
          // The key must be set after the base constructor has run Init, which registers the
          // ObjectID attribute.
          GetAttrib("ObjectID").Guid = ObjectID;
        }
        #endregion

        //---------------------------------------------------------------------
        /// <remarks>
        /// Überladene Methode im CDbTable wird nicht supported<br>
        /// </remarks>
        public override void Update ()
        {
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

        public System.Guid ObjectID
        {
          get
          {return GetAttrib("ObjectID").Guid;}
          set
          {GetAttrib("ObjectID").Guid = value;}
        }

        public string Name
        {
          get
          {return GetAttrib("Name").String;}
          set
          {GetAttrib("Name").String = value;}
        }

        public string Description
        {
          get
          {return GetAttrib("Description").String;}
          set
          {GetAttrib("Description").String = value;}
        }

        #region private Methoden
        //---------------------------------------------------------------------
        /// <remarks>
        /// Initialisierung<br>
        /// </remarks>
        /// <remarks>
        /// Überladene Methode im CDbTable<br>
        /// </remarks>
        protected override void Init () 
        {
            base.Init ();

            TableName = "viewApplication";

            AddAttrib ( new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false ));
            AddAttrib ( new CDbAttrib("Name", SqlDbType.VarChar, CDbAttrib.ATTRIB, false ));
            AddAttrib ( new CDbAttrib("Description", SqlDbType.VarChar, CDbAttrib.ATTRIB, false ));
        }
        #endregion
    }

    //-------------------------------------------------------------------------
    /// <remarks>
    /// Klasse CApplicationSet für tabViewApplication<br>
    /// </remarks>
    public class CApplicationSet:CDbSet
    {
        #region public Methoden
        //---------------------------------------------------------------------
        /// <remarks>
        /// Member von CDbSet<br>
        /// </remarks>
        public CApplication this[int nIndex] 
        {
            get { return (CApplication) GetObject(nIndex); }
        }
        #endregion

        //---------------------------------------------------------------------
        /// <remarks>
        /// Ermittlung der nIndex CApplication aus tabViewApplication<br>
        /// Member von CDbSet<br>
        /// </remarks>
        internal override CDbTable GetObject ( int nIndex )
        {
            CApplication Object = new CApplication ( Database, 
             DataSet.Tables[TableName].Rows[nIndex],true);
            return Object;
        }

        //---------------------------------------------------------------------
        /// <remarks>
        /// Konstruktoren<br>
        /// </remarks>
        internal CApplicationSet ( CDatabase Database, string csSqlCommand ) : base ( Database )
        {
            CommandText = csSqlCommand; 
        }

        internal CApplicationSet ( CDatabase Database ) : base ( Database ) 
        {CommandText = "SELECT * FROM " + TableName;}

        internal CApplicationSet ( CDatabase Database, int nCount ) : base ( Database ) 
        {CommandText = "SELECT TOP " + nCount + " * FROM " + TableName;}

        #region private Methoden
        //---------------------------------------------------------------------
        /// <remarks>
        /// Member von CDbSet<br>
        /// </remarks>
        protected override void Init() 
        {
            base.Init();

            TableName = "viewApplication";
        }
        #endregion
    }
}
