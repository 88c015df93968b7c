/*
 * Maps one row of tabAttribIFCWindowDoorPset onto a CDbTable. Init registers five columns, and
 * each property reads or writes the attribute of the same name through GetAttrib. A row holds a
 * security rating, a smoke-stop value and a Revision for one ObjectID.
 */
namespace Dormebex.Talrinix.Logistics.DbCore {
    using System;
    using System.Data;

    public class CAttribIFCWindowDoorPset : CDbTable {

	public Guid AttribIFCWindowDoorPsetID {	
	    get { return GetAttrib("AttribIFCWindowDoorPsetID").Guid; }
	    set { GetAttrib("AttribIFCWindowDoorPsetID").Guid = value; }
	}

	public Guid ObjectID {	
	    get { return GetAttrib("ObjectID").Guid; }
	    set { GetAttrib("ObjectID").Guid = value; }
	}

	/// <summary>
	/// SecurityRating is free text stored as NVarChar, and SmokeStop is an int. Neither value is
	/// checked here.
	/// </summary>
	public String SecurityRating {	
	    get { return GetAttrib("SecurityRating").String; }
	    set { GetAttrib("SecurityRating").String = value; }
	}

	public int SmokeStop {	
	    get { return GetAttrib("SmokeStop").Int; }
	    set { GetAttrib("SmokeStop").Int = value; }
	}

	public int Revision {
	    get { return GetAttrib("Revision").Int; }
	    set { GetAttrib("Revision").Int = value; }
	}


	public CAttribIFCWindowDoorPset() {
	}

	/// <summary>
	/// Wraps an existing DataRow and generates no new ID.
	/// </summary>
	public CAttribIFCWindowDoorPset(CDatabase Database, System.Data.DataRow row, bool bPopulate)
	    : base(Database, row, bPopulate) {
	}

	/// <summary>
	/// Draws a fresh Guid on each call, so repeated construction for the same objectID yields
	/// distinct rows.
	/// </summary>
	public CAttribIFCWindowDoorPset(CDatabase Database, System.Guid objectID) : base(Database) {
	    AttribIFCWindowDoorPsetID = Guid.NewGuid();
	    ObjectID = objectID;
	}

	/// <summary>
	/// Leaves ObjectID for the caller to assign.
	/// </summary>
	public CAttribIFCWindowDoorPset(CDatabase Database) : base(Database) {
	    AttribIFCWindowDoorPsetID = Guid.NewGuid();
	}

	/// <summary>
	/// Column strings must match those used by the properties. The ID column is flagged FKEY and
	/// ObjectID is flagged PKEY.
	/// </summary>
	protected override void Init() {
	    base.Init();
	    TableName = "tabAttribIFCWindowDoorPset";
	    AddAttrib(new CDbAttrib("AttribIFCWindowDoorPsetID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
	    AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
	    AddAttrib(new CDbAttrib("SecurityRating", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("SmokeStop", SqlDbType.Int, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
	}
    }
    
}
