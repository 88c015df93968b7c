/*
 * Maps one row of tabAttribGeometryTemplate onto a CDbTable. Init registers the table name and
 * sixteen typed columns. Each property reads or writes the attribute of the same name through
 * GetAttrib, so no value is held in a field of this class. Geometry and UVmapping hold raw byte
 * arrays, six doubles hold a bounding box, and GeometryType is stored as a SmallInt and cast to
 * and from PictureType. The constructors either wrap an existing DataRow, set only the row key, or
 * build a new record with a fresh Guid and a default material.
 */
namespace Dormebex.Talrinix.Logistics.DbCore {
    using System;
    using System.Data;

    public class CAttribGeometryTemplate : CDbTable {

	public Guid AttribGeometryTemplateID {	
	    get { return GetAttrib("AttribGeometryTemplateID").Guid; }
	    set { GetAttrib("AttribGeometryTemplateID").Guid = value; }
	}

	public Guid ObjectID {	
	    get { return GetAttrib("ObjectID").Guid; }
	    set { GetAttrib("ObjectID").Guid = value; }
	}

	public byte[] Geometry {	
	    get { return GetAttrib("Geometry").Binary; }
	    set { GetAttrib("Geometry").Binary = value; }
	}

	/// <summary>
	/// The enum travels through a short column, so the setter casts to short and the getter casts
	/// back; a stored number with no matching PictureType member still comes back as that raw enum
	/// value.
	/// </summary>
	public PictureType GeometryType {	
           
	     get { return (PictureType)GetAttrib("GeometryType").Short; }
	     set { GetAttrib("GeometryType").Short = (short)value; }
	}

	public short LevelOfDetail {	
	    get { return GetAttrib("LevelOfDetail").Short; }
	    set { GetAttrib("LevelOfDetail").Short = value; }
	}

	/// <summary>
	/// MinX through MaxZ are six separate columns, and nothing here checks that each Min is at most
	/// its Max.
	/// </summary>
	public double MinX {	
	    get { return GetAttrib("MinX").Double; }
	    set { GetAttrib("MinX").Double = value; }
	}

	public double MinY {	
	    get { return GetAttrib("MinY").Double; }
	    set { GetAttrib("MinY").Double = value; }
	}

	public double MinZ {	
	    get { return GetAttrib("MinZ").Double; }
	    set { GetAttrib("MinZ").Double = value; }
	}

	public double MaxX {	
	    get { return GetAttrib("MaxX").Double; }
	    set { GetAttrib("MaxX").Double = value; }
	}

	public double MaxY {	
	    get { return GetAttrib("MaxY").Double; }
	    set { GetAttrib("MaxY").Double = value; }
	}

	public double MaxZ {	
	    get { return GetAttrib("MaxZ").Double; }
	    set { GetAttrib("MaxZ").Double = value; }
	}


	public byte[] UVmapping {	
	    get { return GetAttrib("UVmapping").Binary; }
	    set { GetAttrib("UVmapping").Binary = value; }
	}

	/// <summary>
	/// Compress is a single byte stored as TinyInt, written as given with no range check here.
	/// </summary>
	public byte Compress {	
	    get { return GetAttrib("Compress").Byte; }
	    set { GetAttrib("Compress").Byte = value; }
	}

	public int Revision {
	    get { return GetAttrib("Revision").Int; }
	    set { GetAttrib("Revision").Int = value; }
	}

	public Guid MaterialSurfaceID {
	    get { return GetAttrib("MaterialSurfaceID").Guid; }
	    set { GetAttrib("MaterialSurfaceID").Guid = value; }
	}

	public String Identifier {
	    get { return GetAttrib("Identifier").String; }
	    set { GetAttrib("Identifier").String = value; }
	}


	public CAttribGeometryTemplate() {
	}

	/// <summary>
	/// Wraps an existing DataRow and generates no new ID; what bPopulate controls is left to the
	/// base class.
	/// </summary>
	public CAttribGeometryTemplate(CDatabase database, DataRow row, bool bPopulate)
	    : base(database, row, bPopulate) {
	}

	/// <summary>
	/// Sets only the row key and assigns no other attribute, for an instance that is identified by
	/// its ID alone.
	/// </summary>
	public CAttribGeometryTemplate(CDatabase database, Guid attribGeometryTemplateID)
	    : base(database) {
	    GetAttrib("AttribGeometryTemplateID").Guid = attribGeometryTemplateID;
	}

	/// <summary>
	/// Builds a new template. Each call draws a fresh Guid, LevelOfDetail starts at 0 and
	/// MaterialSurfaceID at a fixed value. The bounds, UVmapping, Revision and Identifier are not
	/// assigned here and keep whatever value the attribute already holds.
	/// </summary>
	public CAttribGeometryTemplate(CDatabase database, Guid objectID, byte[] geometry, PictureType geometryType, byte compress)
	    : base(database) {
	    GetAttrib("AttribGeometryTemplateID").Guid = Guid.NewGuid();
	    GetAttrib("ObjectID").Guid = objectID;
        
            GetAttrib("Geometry").Binary = geometry;
            GetAttrib("GeometryType").Short = (short)geometryType;
	    GetAttrib("LevelOfDetail").Short = 0;

	    GetAttrib("Compress").Byte = compress;

        //Initalize with Default Material
	    GetAttrib("MaterialSurfaceID").Guid = new Guid("CDBD7FBC-0D02-4BE5-ADB3-04B7F0B2A638");
	}

	/// <summary>
	/// Registers the schema, and every name passed to GetAttrib in the properties and constructors
	/// must match one of these strings exactly. The row's own ID is added with the FKEY flag and
	/// ObjectID with PKEY, and every column passes false as its last argument.
	/// </summary>
	protected override void Init() {
	    base.Init();
	    TableName = "tabAttribGeometryTemplate";
            AddAttrib(new CDbAttrib("AttribGeometryTemplateID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
	    AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
	    AddAttrib(new CDbAttrib("Geometry", SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("GeometryType", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("LevelOfDetail", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("MinX", SqlDbType.Float, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("MinY", SqlDbType.Float, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("MinZ", SqlDbType.Float, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("MaxX", SqlDbType.Float, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("MaxY", SqlDbType.Float, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("MaxZ", SqlDbType.Float, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("UVmapping", SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("Compress", SqlDbType.TinyInt, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MaterialSurfaceID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("Identifier", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
	}
    }
    
}
