/*
 * Maps one row of tabAttribIFCStairPset onto a CDbTable. Init registers the table and eight
 * columns, and each property reads or writes the attribute of the same name through GetAttrib. A
 * row holds riser and tread counts, three double measurements and a Revision for one ObjectID.
 */
namespace Dormebex.Talrinix.Logistics.DbCore {
    using System;
    using System.Data;

    public class CAttribIFCStairPset : CDbTable {

	public Guid AttribIFCStairPsetID {	
	    get { return GetAttrib("AttribIFCStairPsetID").Guid; }
	    set { GetAttrib("AttribIFCStairPsetID").Guid = value; }
	}

	public Guid ObjectID {	
	    get { return GetAttrib("ObjectID").Guid; }
	    set { GetAttrib("ObjectID").Guid = value; }
	}

	/// <summary>
	/// The riser and tread counts are separate int columns, and nothing here keeps them consistent
	/// with each other or with RiserHeight.
	/// </summary>
	public int NumberOfRiser {	
	    get { return GetAttrib("NumberOfRiser").Int; }
	    set { GetAttrib("NumberOfRiser").Int = value; }
	}

	public int NumberOfTreads {	
	    get { return GetAttrib("NumberOfTreads").Int; }
	    set { GetAttrib("NumberOfTreads").Int = value; }
	}

	public double RiserHeight {	
	    get { return GetAttrib("RiserHeight").Double; }
	    set { GetAttrib("RiserHeight").Double = value; }
	}

	public double TreadLength {	
	    get { return GetAttrib("TreadLength").Double; }
	    set { GetAttrib("TreadLength").Double = value; }
	}

	public double RequiredHeadroom {	
	    get { return GetAttrib("RequiredHeadroom").Double; }
	    set { GetAttrib("RequiredHeadroom").Double = value; }
	}

	public int Revision {
	    get { return GetAttrib("Revision").Int; }
	    set { GetAttrib("Revision").Int = value; }
	}


	public CAttribIFCStairPset() {
	}

	/// <summary>
	/// Wraps an existing DataRow and generates no new ID.
	/// </summary>
	public CAttribIFCStairPset(CDatabase Database, System.Data.DataRow row, bool bPopulate)
	    : base(Database, row, bPopulate) {
	}

	/// <summary>
	/// Creates a new row for the given object. A fresh Guid is drawn on each call, so two instances
	/// built for the same objectID get different IDs.
	/// </summary>
	public CAttribIFCStairPset(CDatabase Database, System.Guid objectID) : base(Database) {
	    AttribIFCStairPsetID = Guid.NewGuid();
	    ObjectID = objectID;
	}

	/// <summary>
	/// Same as the constructor above but leaves ObjectID for the caller to assign.
	/// </summary>
	public CAttribIFCStairPset(CDatabase Database) : base(Database) {
	    AttribIFCStairPsetID = Guid.NewGuid();
	}

	/// <summary>
	/// The column names here must match the strings used by the properties. The ID column gets FKEY
	/// and ObjectID gets PKEY, the same layout as the other property-set tables.
	/// </summary>
	protected override void Init() {
	    base.Init();
	    TableName = "tabAttribIFCStairPset";
	    AddAttrib(new CDbAttrib("AttribIFCStairPsetID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
	    AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
	    AddAttrib(new CDbAttrib("NumberOfRiser", SqlDbType.Int, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("NumberOfTreads", SqlDbType.Int, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("RiserHeight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("TreadLength", SqlDbType.Float, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("RequiredHeadroom", SqlDbType.Float, CDbAttrib.ATTRIB, false));
	    AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
	}
    }
    
}
