/*
 * Maps one row of tabAttribMaterialSurface, 24 columns, to typed properties: colours as int,
 * Transparency, Reflection and TrColorTolerance as bytes, scale, translation, rotation and
 * refraction as doubles, and six status flags as bools. Each property reads or writes its column
 * through GetAttrib by name, and Init registers every column with its SQL type. Objects come from
 * a loaded DataRow, from an ID alone, or as a new surface with a fresh GUID, an ObjectID, a
 * diffuse colour and a transparency.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribMaterialSurface : CDbTable
	{
		
        public Guid AttribMaterialSurfaceID
		{  
			get { return GetAttrib("AttribMaterialSurfaceID").Guid; }
			set { GetAttrib("AttribMaterialSurfaceID").Guid = value; }
		}
		
		public Guid ObjectID
		{  
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}

        /// <summary>
        /// Colour columns are stored as plain 32-bit ints; no conversion to a colour type happens
        /// here.
        /// </summary>
        public int DiffuseColor
		{  
			get { return GetAttrib("DiffuseColor").Int; }
			set { GetAttrib("DiffuseColor").Int = value; }
		}

        public int SpecularColor
		{  
			get { return GetAttrib("SpecularColor").Int; }
			set { GetAttrib("SpecularColor").Int = value; }
		}

        public int TrColor
		{  
			get { return GetAttrib("TrColor").Int ; }
			set { GetAttrib("TrColor").Int = value; }
		}

        /// <summary>
        /// TinyInt holds 0 to 255, the same range as byte, so every byte value round-trips.
        /// </summary>
        public byte Transparency
		{  
			get { return GetAttrib("Transparency").Byte; }
			set { GetAttrib("Transparency").Byte = value; }
		}

        public byte Reflection
		{  
			get { return GetAttrib("Reflection").Byte; }
			set { GetAttrib("Reflection").Byte = value; }
		}

        public byte TrColorTolerance
		{  
			get { return GetAttrib("TrColorTolerance").Byte; }
			set { GetAttrib("TrColorTolerance").Byte = value; }
		}

        public double Refraction
		{  
			get { return GetAttrib("Refraction").Double; }
			set { GetAttrib("Refraction").Double = value; }
		}

        public double ScaleX
		{  
			get { return GetAttrib("ScaleX").Double; }
			set { GetAttrib("ScaleX").Double = value; }
		}

        public double ScaleY
		{  
			get { return GetAttrib("ScaleY").Double; }
			set { GetAttrib("ScaleY").Double = value; }
		}

        /// <summary>
        /// SmallInt matches short, -32768 to 32767.
        /// </summary>
        public short SpecularPower
		{  
			get { return GetAttrib("SpecularPower").Short; }
			set { GetAttrib("SpecularPower").Short = value; }
		}

        public double TranslateX
		{  
			get { return GetAttrib("TranslateX").Double; }
			set { GetAttrib("TranslateX").Double = value; }
		}

        public double TranslateY
		{  
			get { return GetAttrib("TranslateY").Double; }
			set { GetAttrib("TranslateY").Double = value; }
		}

        public double Rotation
		{  
			get { return GetAttrib("Rotation").Double; }
			set { GetAttrib("Rotation").Double = value; }
		}

        public bool RepeatStatus
		{  
			get { return GetAttrib("RepeatStatus").Bit; }
			set { GetAttrib("RepeatStatus").Bit = value; }
		}

        public bool ActiveStatus
		{  
			get { return GetAttrib("ActiveStatus").Bit; }
			set { GetAttrib("ActiveStatus").Bit = value; }
		}

        public bool MetricStatus
		{  
			get { return GetAttrib("MetricStatus").Bit; }
			set { GetAttrib("MetricStatus").Bit = value; }
		}

        public bool EnvironmentStatus
		{  
			get { return GetAttrib("EnvironmentStatus").Bit; }
			set { GetAttrib("EnvironmentStatus").Bit = value; }
		}

        public bool TrColorStatus
		{  
			get { return GetAttrib("TrColorStatus").Bit; }
			set { GetAttrib("TrColorStatus").Bit = value; }
		}

        public bool ColoredStatus
		{  
			get { return GetAttrib("ColoredStatus").Bit; }
			set { GetAttrib("ColoredStatus").Bit = value; }
		}

        /// <summary>
        /// Stored as a plain GUID; no lookup of the attachment happens here.
        /// </summary>
        public Guid AttachmentID
		{  
			get { return GetAttrib("AttachmentID").Guid; }
			set { GetAttrib("AttachmentID").Guid = value; }
		}

        public int Revision
		{  
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}

        /// <summary>
        /// Stored as an int like DiffuseColor; nothing here keeps it in step with the other colour
        /// columns.
        /// </summary>
        public int ColorARGB
		{  
			get { return GetAttrib("ColorARGB").Int; }
			set { GetAttrib("ColorARGB").Int = value; }
		}


        /// <summary>
        /// Binds to an existing DataRow and leaves loading to the base according to bPopulate.
        /// </summary>
        public CAttribMaterialSurface(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
		{
		}

        /// <summary>
        /// Sets only the ID; the other 23 attributes keep base defaults until assigned or loaded.
        /// </summary>
        public CAttribMaterialSurface(CDatabase Database, Guid AttribMaterialSurfaceID)
            : base(Database)
		{
			GetAttrib("AttribMaterialSurfaceID").Guid = AttribMaterialSurfaceID;
		}

        /// <summary>
        /// Starts a new surface with four attributes set; the remaining 20, including Revision and
        /// every status flag, are left at base defaults.
        /// </summary>
        public CAttribMaterialSurface(CDatabase Database, Guid ObjectID, int DiffuseColor, byte Transparency)
            : base(Database)
		{
			// Drawn fresh per call, so two surfaces for one ObjectID get different IDs.
			GetAttrib("AttribMaterialSurfaceID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("DiffuseColor").Int = DiffuseColor;
			GetAttrib("Transparency").Byte = Transparency;
		}

		protected override void Init()
		{
            base.Init();

			// Set after base.Init so this name is the one kept.
			TableName = "tabAttribMaterialSurface";
			
            // Names here must match the property strings exactly; the registration order differs
            // from the property order, with SpecularPower before ScaleX.
            AddAttrib(new CDbAttrib("AttribMaterialSurfaceID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("DiffuseColor", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("SpecularColor", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("TrColor", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            // Transparency, Reflection and TrColorTolerance are declared TinyInt to fit their byte
            // properties.
            AddAttrib(new CDbAttrib("Transparency", SqlDbType.TinyInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Reflection", SqlDbType.TinyInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("TrColorTolerance", SqlDbType.TinyInt, CDbAttrib.ATTRIB, false));
            // Refraction, scale, translation and rotation use Float, which carries a full double.
            AddAttrib(new CDbAttrib("Refraction", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("SpecularPower", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ScaleX", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ScaleY", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("TranslateX", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("TranslateY", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Rotation", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            // The six status columns are Bit, read and written as bool.
            AddAttrib(new CDbAttrib("RepeatStatus", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ActiveStatus", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MetricStatus", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("EnvironmentStatus", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("TrColorStatus", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ColoredStatus", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("AttachmentID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ColorARGB", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
	}
}
