/*
 * Maps one row of tabAttribIFCStoreyPset onto a CDbTable. Init registers six columns, and each
 * property reads or writes the attribute of the same name through GetAttrib. A row holds the
 * storey flags and a Revision for one ObjectID.
 */
namespace Dormebex.Talrinix.Logistics.DbCore {
    using System;
    using System.Data;

    public class CAttribIFCStoreyPset : CDbTable {

	public Guid AttribIFCStoreyPsetID {	
	    get { return GetAttrib("AttribIFCStoreyPsetID").Guid; }
	    set { GetAttrib("AttribIFCStoreyPsetID").Guid = value; }
	}

	public Guid ObjectID {	
	    get { return GetAttrib("ObjectID").Guid; }
	    set { GetAttrib("ObjectID").Guid = value; }
	}

	/// <summary>
	/// EntranceLevel is a Bit column read as a bool. AboveGround and SprinklerProtection are plain
	/// ints with no range enforced here.
	/// </summary>
	public bool EntranceLevel {	
	    get { return GetAttrib("EntranceLevel").Bit; }
	    set { GetAttrib("EntranceLevel").Bit = value; }
	}

	public int AboveGround {	
	    get { return GetAttrib("AboveGround").Int; }
	    set { GetAttrib("AboveGround").Int = value; }
	}

	public int SprinklerProtection {	
	    get { return GetAttrib("SprinklerProtection").Int; }
	    set { GetAttrib("SprinklerProtection").Int = value; }
	}

	public int Revision {
	    get { return GetAttrib("Revision").Int; }
	    set { GetAttrib("Revision").Int = value; }
	}


	public CAttribIFCStoreyPset() {
	}

	/// <summary>
	/// Wraps an existing DataRow and generates no new ID.
	/// </summary>
	public CAttribIFCStoreyPset(CDatabase Database, System.Data.DataRow row, bool bPopulate)
	    : base(Database, row, bPopulate) {
	}

	/// <summary>
	/// Creates a new row with a fresh Guid on each call and ties it to the given object.
	/// </summary>
	public CAttribIFCStoreyPset(CDatabase Database, System.Guid objectID) : base(Database) {
	    AttribIFCStoreyPsetID = Guid.NewGuid();
	    ObjectID = objectID;
	}

	/// <summary>
	/// Leaves ObjectID for the caller to assign and only generates the row ID.
	/// </summary>
	public CAttribIFCStoreyPset(CDatabase Database) : base(Database) {
	    AttribIFCStoreyPsetID = Guid.NewGuid();
	}

	/// <summary>
	/// Property names must match these column strings. The ID column is flagged FKEY and ObjectID
	/// is flagged PKEY.
	/// </summary>
	protected override void Init() {
	    base.Init();
	    TableName = "tabAttribIFCStoreyPset";
	    AddAttrib(new CDbAttrib("AttribIFCStoreyPsetID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
	    AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
	    AddAttrib(new CDbAttrib("EntranceLevel", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("AboveGround", SqlDbType.Int, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("SprinklerProtection", SqlDbType.Int, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
	}
    }
    
}
