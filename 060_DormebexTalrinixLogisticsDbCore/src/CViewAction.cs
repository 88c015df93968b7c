/*
 * Wraps one row of the viewAction table as a read-only object. Init registers the mapped columns,
 * and the constructors either bind an ObjectID or take an existing DataRow; Update and Delete
 * refuse changes. ExecutionMode fills a null mode from whether SFunction is set, and both
 * AttribAction and Image24x24 depend on that mode. AttribAction and AttribImage are fetched from
 * the database on first use, created new when the database has none, and kept in fields for later
 * calls. Image24x24 decodes the stored Image bytes only for tool-execution actions and returns a
 * cached 24 by 24 ARGB bitmap.
 */
using System;
using System.Xml.XPath;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using System.Data;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Summary description for CViewAction.
    /// </summary>
    public class CViewAction : CDbTableExMandant
    {
        /// <summary>
        /// Cached result of AttribAction; null until the first get, and the setter can replace it
        /// directly.
        /// </summary>
        private CAttribAction _attribAction;
        private CAttribImage attribImage;
        /// <summary>
        /// Cached result of Image24x24, built on the first get and reused afterwards.
        /// </summary>
        private Image image24x24;

        #region Constructors+Destructors
        public CViewAction( CDatabase Database, Guid ObjectID  ) 
           : base( Database )
        {
            this.ObjectID = ObjectID;
        }

        public CViewAction(CDatabase Database, DataRow row, bool bPopulate)
           : base( Database, row, bPopulate )
        {
        }
        #endregion

        #region override CDbTable methods
        public override void Update()
        {
            // Writes are refused with NotSupportedException; Delete below does the same.
            throw new NotSupportedException("This is read only object!");
        }
        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }
        #endregion

        #region Properties

        public int Sequence
        {
            get { return GetAttrib("Sequence").Int; }
        }

        public ActionExecutionMode ExecutionMode
        {
            get
            {
                // A null mode is derived and written back into the attribute: a null SFunction
                // gives 0, a set SFunction gives 1, and later reads see the stored value.
                if (GetAttrib("ExecutionMode").IsNull)
                    GetAttrib("ExecutionMode").Int = GetAttrib("SFunction").IsNull ? 0 : 1;
                return (ActionExecutionMode)GetAttrib("ExecutionMode").Int; 
            }
        }

        public Guid SFunction
        {
            get { return GetAttrib("SFunction").Guid;  }
        }

        public bool IsObjectValid
        {
            get { return GetAttrib("IsObjectValid").Bit; }
        }
        #endregion

        #region Initializer
        protected override void Init()
        {
            base.Init();

            // ObjectID is the only key column; all other columns are registered as plain
            // attributes.
            TableName = "viewAction";
            AddAttrib(new CDbAttrib("Sequence",			SqlDbType.Int,				CDbAttrib.ATTRIB,	false));
            AddAttrib(new CDbAttrib("ExecutionMode",	SqlDbType.Int,				CDbAttrib.ATTRIB,	false));
            AddAttrib(new CDbAttrib("SFunction",		SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB,	false));
            AddAttrib(new CDbAttrib("Image",			SqlDbType.Binary,			CDbAttrib.ATTRIB,	false));
            AddAttrib(new CDbAttrib("IsObjectValid",	SqlDbType.Bit,				CDbAttrib.ATTRIB,	false));
            AddAttrib(new CDbAttrib("ObjectID",			SqlDbType.UniqueIdentifier, CDbAttrib.PKEY,     false));
            AddAttrib(new CDbAttrib("Name",				SqlDbType.VarChar,			CDbAttrib.ATTRIB,	false));
            AddAttrib(new CDbAttrib("Description",		SqlDbType.VarChar,			CDbAttrib.ATTRIB,	false));
            AddAttrib(new CDbAttrib("MandantID",        SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
        }

        #endregion Initializer

        public override CAttribAction AttribAction
        {
            get
            {
 	            // The database lookup runs only while the cache is empty. A missing entry yields a
 	            // new CAttribAction for this ObjectID. A found entry takes this row's
 	            // ExecutionMode only if it has not initialized its own, so a mode already set
 	            // there is kept.
 	            if(this._attribAction == null)
                {
                    _attribAction = this.Database.GetAttribAction(this.ObjectID);
                    if (_attribAction == null)
                    {
                        _attribAction = new CAttribAction( Database, ObjectID );
                    }
                    else
                        if (!_attribAction.ExecutionModeInitialized)
                            _attribAction.ExecutionMode = ExecutionMode;
                }
                return _attribAction;
            }
            set
            {
                _attribAction = value;
            }
        }

        /// <summary>
        /// Gets image field.
        /// </summary>
        public override CAttribImage AttribImage
        {
            get
            {
                if (attribImage == null)
                {
                    // Lookup by ObjectID; when nothing is stored, a new CAttribImage is made with
                    // a null image and PNG format, so callers get an object either way.
                    attribImage = Database.GetAttribImage(ObjectID);
                    // image doesn't exist -> create new CAttribImage for database, no ToolImage available!
                    if (attribImage == null)
                        attribImage = new CAttribImage(Database, ObjectID, null, ImageFormat.Png );
                }

                return attribImage;
            }
        }

        /// <summary>
        /// Gets image field from db.
        /// </summary>
        public Image Image24x24
        {
            get
            {
                if (image24x24 == null)
                {
                    
                    Image image = null;
                    // Stored bytes are read only in ToolExecution mode; any other mode, or a null
                    // Image column, leaves image null and the result blank.
                    if (ExecutionMode == ActionExecutionMode.ToolExecution)
                    {
                        byte[] b = CDbTools.GetSafeBinary(GetAttrib("Image").Value);
                        if (b != null)
                        {
                            // The decoded image is copied into a new Bitmap inside the using
                            // block, so the copy no longer needs the stream, which is closed
                            // afterwards.
                            MemoryStream msStream = new MemoryStream(b);
                            using (Image streamImage = Image.FromStream(msStream))
                                image = new Bitmap(streamImage);
                            msStream.Close();
                        }
                    }

                    // The result is 24x24 in 32-bit ARGB; a source of any size is scaled into it,
                    // and with no source it stays fully transparent.
                    Bitmap bitmap = new Bitmap(24, 24, PixelFormat.Format32bppArgb);
                    if (image != null)
                    using (Graphics grfx = Graphics.FromImage(bitmap))
                    {
                        grfx.DrawImage(image, 0, 0, 24, 24);
                    }

                    image24x24 = bitmap;

                }
                return image24x24;
            }
            
        }
    }
}
