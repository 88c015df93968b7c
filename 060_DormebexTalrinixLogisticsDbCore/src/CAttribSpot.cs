/*
 * Maps a row of tabAttribSpot to a spot with a position, details text, a timestamp and a picture.
 * The picture lives in memory as an Image. It is encoded into the Picture column on the
 * BeginInsert and BeginUpdate events when it has been replaced, and decoded back from that column
 * on EndPopulate. TableSelectColumns and TableSelectObjects name the ObjectID and Timestamp
 * columns together with their current values. CAttribSpotSet selects rows and wraps each indexed
 * row in a new CAttribSpot.
 */
using System;
using System.Drawing;
using System.Data;
using System.IO;

using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Attributklasse für Spot Attribute
	/// </summary>
	public class CAttribSpot : CDbTable
	{
        /// <summary>
        /// Decoded picture. It reaches the Picture column only through SaveImage.
        /// </summary>
        private Image dbImage;
        /// <summary>
        /// Set when Image has been replaced since the last populate, so that SaveImage knows to
        /// rewrite Picture.
        /// </summary>
        private bool dbImageChanged = false;

		public Guid AttribSpotID
		{
			get { return GetAttrib("AttribSpotID").Guid; }
			set { GetAttrib("AttribSpotID").Guid = value; }
		}

		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}

		public string Details 
		{
			get { return GetAttrib("Details").String; }
			set { GetAttrib("Details").String = value; }
		}

		public int X 
		{
			get { return GetAttrib("X").Int; }
			set { GetAttrib("X").Int = value; }
		}

		public int Y 
		{ 
			get { return GetAttrib("Y").Int; }
			set { GetAttrib("Y").Int = value; }
		}

		public Image Image 
		{
			get { return dbImage; }
			set
			{
				// The comparison is by reference: assigning the same Image object again does not
				// mark it as changed, and drawing into the current image is not detected.
				if(dbImage != value)
				{
					dbImage = value;
					dbImageChanged = true;
				}
			}
		}

		public DateTime Timestamp
		{
			get { return GetAttrib("Timestamp").DateTime; }
			set { GetAttrib("Timestamp").DateTime = value; }
		}

		public int Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}

		public CAttribSpot(CDatabase Database, DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}

		public CAttribSpot(CDatabase Database, Guid AttribSpotID)
			: base(Database)
		{
			GetAttrib("AttribSpotID").Guid = AttribSpotID;
		}

		public CAttribSpot(CDatabase Database, Guid ObjectID, string details, int x, int y, Image image, DateTime timestamp)
			: base(Database)
		{
			GetAttrib("AttribSpotID").Guid = System.Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("Details").String = details;
			// Goes through the property, so a non-null image sets dbImageChanged and is encoded on
			// insert.
			Image = image;
			GetAttrib("X").Int = x;
			GetAttrib("Y").Int = y;
			GetAttrib("Timestamp").DateTime = timestamp;
		}

		#region Init
		protected override void Init()
		{
			base.Init();

			TableName = "tabAttribSpot";
			// Subscribed in Init, so every instance encodes its picture before writes and decodes
			// it after loading.
			BeginInsert	+= this.OnBeginInsert;
			BeginUpdate += this.OnBeginUpdate;
			EndPopulate += this.OnEndPopulate;

			AddAttrib(new CDbAttrib("AttribSpotID",SqlDbType.UniqueIdentifier,CDbAttrib.FKEY,false));
			AddAttrib(new CDbAttrib("ObjectID",SqlDbType.UniqueIdentifier,CDbAttrib.PKEY,false));
			AddAttrib(new CDbAttrib("Details",SqlDbType.NVarChar,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("X",SqlDbType.Int,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Y",SqlDbType.Int,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Picture",SqlDbType.Image,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Timestamp", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
		#endregion

		#region OnBeginInsert/OnBeginUpdate
		private void OnBeginInsert()
		{
			this.SaveImage();
		}
		private void OnBeginUpdate()
		{
			this.SaveImage();
		}
		private void SaveImage()
		{
			// When nothing has changed, Picture keeps the bytes it held. The flag is not reset
			// here, so each later insert or update encodes the image again.
			if(dbImageChanged)
			{
				System.IO.MemoryStream mem = null;
				byte[] buffer = null;
				if(this.Image != null)
				{
					mem = new System.IO.MemoryStream();
					// Stored as JPEG whatever the source format, so the bytes read back are a
					// lossy re-encoding.
					this.Image.Save(mem, System.Drawing.Imaging.ImageFormat.Jpeg);
					if(mem != null)
					{
						if(mem.Length > 0)
						{
							buffer = new byte[mem.Length];
							buffer = mem.ToArray();
						}
						mem.Close();
					}
				}
				// A null Image, or a stream that stays empty, writes null to Picture.
				GetAttrib("Picture").Binary = buffer;
			}
		}
		#endregion

		#region OnEndPopulate
		private void OnEndPopulate()
		{
			// Cleared first, so a row without picture bytes gives a null Image.
			this.dbImage = null;
			byte[] image = CDbTools.GetSafeBinary(GetAttrib("Picture").Value);
			if(image != null)
			{
				System.IO.MemoryStream mem = new System.IO.MemoryStream(image);
				// Image.FromStream needs its stream for the life of the image, so the image is
				// copied into a Bitmap before the stream is closed.
				using(Image tmp = Image.FromStream(mem))
				{
					dbImage = new Bitmap(tmp);
				}
				mem.Close();
			}
			// A freshly loaded picture counts as unchanged, so a following update leaves Picture
			// as it was read.
			dbImageChanged = false;
		}
		#endregion

		public override object[] TableSelectObjects()
		{
			// The values come in the same order as the names returned by TableSelectColumns.
			return new object[]{GetAttrib("ObjectID").Value,GetAttrib("Timestamp").Value};
		}
		public override string[] TableSelectColumns()
		{
			return new string[] { "ObjectID", "Timestamp" };
		}
	}

	/// <summary>
	/// Attributklasse für alle CAttribSpot Instanzen
	/// </summary>
	public class CAttribSpotSet : CDbSet
	{
		#region Indexer
		public CAttribSpot this[int nIndex]
		{
			get { return (CAttribSpot) GetObject(nIndex); }
		}
		#endregion
		#region GetObject
		internal override CDbTable GetObject(int nIndex)
		{
			// A new CAttribSpot is built from the DataSet row on every call.
			CAttribSpot obj = new CAttribSpot(Database, DataSet.Tables[this.TableName].Rows[nIndex], true);

			return obj;
		}
		#endregion

		internal CAttribSpotSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			this.CommandText = csSqlCommand;
		}
		public CAttribSpotSet(CDatabase Database) : base(Database)
		{
			this.CommandText = "SELECT * FROM " + this.TableName;
		}
		internal CAttribSpotSet(CDatabase Database, int nCount) : base(Database)
		{
			// With nCount 20 this gives "SELECT TOP 20 * FROM tabAttribSpot".
			this.CommandText = String.Format("SELECT TOP {0} * FROM " + this.TableName, nCount);
		}
		internal CAttribSpotSet(CDatabase Database, IDbCommand cmd) : base(Database)
		{
			// The given command is used as is, and CommandText is left unset.
			objSelectCommand = cmd;
		}

		#region Init
		protected override void Init()
		{
			base.Init();
			this.TableName = "tabAttribSpot";
		}
		#endregion
	}
}
