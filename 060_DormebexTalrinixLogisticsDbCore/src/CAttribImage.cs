/*
 * Maps one row of tabAttribImage, an image tied to an object and a report, onto typed properties,
 * and keeps a decoded Image next to the stored bytes. The insert and update hooks encode the Image
 * into the Image column in the chosen ImageFormat, but only when dbImageChanged shows it was
 * replaced since the last load. The populate hook decodes the column back into a Bitmap and clears
 * that flag. The property setter, the constructors and the three hooks registered in Init all
 * share dbImage and dbImageChanged.
 */
using System;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribImage : CDbTable
	{
        public Guid AttribImageID
        {
			get		{ return GetAttrib("AttribImageID").Guid; }
			set		{ GetAttrib("AttribImageID").Guid = value; }
		}
		public Guid ObjectID
		{
			get		{ return GetAttrib("ObjectID").Guid; }
			set		{ GetAttrib("ObjectID").Guid = value; }
		}
		
		/// <summary>
		/// Decoded picture: OnEndPopulate fills it from the Image column, and only SaveImage writes
		/// it back.
		/// </summary>
		private Image dbImage;
		/// <summary>
		/// True once Image has been given a different object since the last populate; while it is
		/// false SaveImage does nothing, so the stored bytes stay untouched.
		/// </summary>
		private Boolean dbImageChanged;
		public Image Image
		{
			get		{ return dbImage; }
			set
			{
				// Only references are compared, so drawing into the current Image and assigning
				// the same object again does not mark it changed, and that edit is not saved.
				if (dbImage != value)
				{
					dbImage = value;
					dbImageChanged = true;
				}
			}
		}

		private ImageFormat imageFormat;
		public ImageFormat ImageFormat
		{
			get 
			{ 
				// Built lazily from the stored format Guid and then cached; the setter updates
				// both the column and the cache so they stay in step.
				if (imageFormat == null)
					imageFormat = new ImageFormat(GetAttrib("ImageFormat").Guid);
				return imageFormat; 
			}
			set
			{
				GetAttrib("ImageFormat").Guid = value.Guid;
				imageFormat = value;
			}
		}

        public ImageUnitType ImageUnitType
        {
            get { return (ImageUnitType)GetAttrib("ImageUnitType").Short; }
            set { GetAttrib("ImageUnitType").Short = (Int16)value; }
        }

		public Double Width
		{
			get		{ return GetAttrib("Width").Double; }
			set		{ GetAttrib("Width").Double = value; }
		}
		public Double Height
		{
			get		{ return GetAttrib("Height").Double; }
			set		{ GetAttrib("Height").Double = value; }
		}
		public Guid ReportID
		{
			get		{ return GetAttrib("ReportID").Guid; }
			set		{ GetAttrib("ReportID").Guid = value; }
		}
			
		public Int32 Revision
		{
			get		{ return GetAttrib("Revision").Int; }
			set		{ GetAttrib("Revision").Int = value; }
		}

		public CAttribImage()
		{ }

		public CAttribImage(CDatabase Database, DataRow row, Boolean bPopulate) :
			base(Database, row, bPopulate)
		{}

		public CAttribImage(
			CDatabase Database,
			Guid ObjectID, 
			Image Image, 
			ImageFormat format) :
			base(Database)
		{
			GetAttrib("AttribImageID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;

			// Assigning through the property sets dbImageChanged when Image is not null, so the
			// first insert encodes it in the given format.
			this.Image = Image;
			GetAttrib("ImageFormat").Guid = format.Guid;
		}

		internal CAttribImage(CDatabase Database, Guid ObjectID, CAttribImage copyFrom)
			:base(Database)
		{
			this.GetAttrib("AttribImageID").Guid = Guid.NewGuid();
			this.GetAttrib("ObjectID").Guid = ObjectID;

			// An unsaved image is copied as an object and encoded again on insert. Otherwise the
			// raw bytes are copied and OnEndPopulate decodes them; it leaves the flag false, so
			// the bytes are saved as they are instead of being re-encoded.
			if(copyFrom.dbImageChanged)
			{
				this.Image = copyFrom.Image;
			}			
			else
			{
				this.GetAttrib("Image").Binary = copyFrom.GetAttrib("Image").Binary;
				OnEndPopulate();
			}
			// The key is not copied and neither is Revision; the copy keeps the new AttribImageID
			// and the ObjectID it was given.
			this.ImageFormat = copyFrom.ImageFormat;
            this.ImageUnitType = copyFrom.ImageUnitType;
			this.Width = copyFrom.Width;
			this.Height = copyFrom.Height;
			this.ReportID = copyFrom.ReportID;


		}

		protected override void Init()
		{
			base.Init ();

			TableName = "tabAttribImage";
			
			// SaveImage must run before each insert and update so the Image column already holds
			// the encoded bytes when the row is written.
			BeginInsert += new CDbConnection.DbOperation(OnBeginInsert);
			BeginUpdate += new CDbConnection.DbOperation(OnBeginUpdate);
			EndPopulate += new CDbConnection.DbOperation(OnEndPopulate);

			AddAttrib(new CDbAttrib("AttribImageID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier,CDbAttrib.FKEY,false));
			AddAttrib(new CDbAttrib("Image", SqlDbType.Image,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("ImageFormat", SqlDbType.UniqueIdentifier,CDbAttrib.ATTRIB,false));
            AddAttrib(new CDbAttrib("ImageUnitType", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Width", SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Height", SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("ReportID", SqlDbType.UniqueIdentifier,CDbAttrib.PKEY,false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int,CDbAttrib.ATTRIB,false));
		}

		/// <summary>
		/// These values line up by position with TableSelectColumns: ObjectID first, ReportID
		/// second.
		/// </summary>
		public override object[] TableSelectObjects()
		{
			return new object[] {GetAttrib("ObjectID").Value, GetAttrib("ReportID").Value};
		}
		
		public override string[] TableSelectColumns()
		{
			return new string[] {"ObjectID","ReportID"};
		}

		private void OnBeginInsert()
		{
			SaveImage();
		}

		private void OnBeginUpdate()
		{
			SaveImage();
		}

		private void SaveImage()
		{
			// A null Image, or one whose encoding yields no bytes, stores null in the Image
			// column.
			if(!dbImageChanged)
				return;

			byte[] safeBin = null;

			if(this.Image != null)
			{
				MemoryStream memStr = new MemoryStream();

				this.Image.Save(memStr, this.ImageFormat);

				if (memStr != null)
				{
					if (memStr.Length > 0)
					{
						safeBin = new byte[memStr.Length];
						safeBin = memStr.ToArray();
					}
				
					memStr.Close();
				}
			}
            GetAttrib("Image").Binary = safeBin;
		}

		private void OnEndPopulate()
		{
			dbImage = null;

			byte[] safeBin = CDbTools.GetSafeBinary(GetAttrib("Image").Value);
			if (safeBin != null)
			{
				MemoryStream memStr = new MemoryStream(safeBin);

				// Copying into a new Bitmap lets the stream be closed, because an Image from
				// Image.FromStream needs its stream to stay open for as long as the Image lives.
				using (Image loaded = Image.FromStream(memStr))
					dbImage = new Bitmap(loaded);
				
				memStr.Close();
			}

			// Cleared last so the picture just loaded is not encoded again by the next update.
			dbImageChanged = false;
		}


	}
}
