/*
 * Maps rows of tabAttribEdge, which store per-edge settings for an object, keyed by an edge index.
 * The settings include widths, overlaps, profile shortenings, chamfer offsets, a profile type, two
 * flags, an integer of edge attributes and a revision. CAttribEdge exposes each column as a
 * property over GetAttrib, and IsValueOf reports whether a named column holds a non-null value.
 * CAttribEdgeSet loads rows through SQL and wraps each on request. The key and owner properties
 * have private setters, so outside code can fix them only through a constructor.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
public class CAttribEdge : CDbTable
{
    /// <summary>
    /// The private setter means only this class's constructors assign the key through the property;
    /// other code cannot replace it.
    /// </summary>
    public Guid AttribEdgeID
    {
        get { return GetAttrib("AttribEdgeID").Guid; }
        private set { GetAttrib("AttribEdgeID").Guid = value; }
    }
    public Guid ObjectID
    {
        get { return GetAttrib("ObjectID").Guid; }
        private set { GetAttrib("ObjectID").Guid = value; }
    }
    public int EdgeIndex
    {
        get { return GetAttrib("EdgeIndex").Int; }
        set { GetAttrib("EdgeIndex").Int = value; }
    }
    public double SupportWidth
    {
        get { return GetAttrib("SupportWidth").Double; }
        set { GetAttrib("SupportWidth").Double = value; }
    }
    public double BarOverlapBottom
    {
        get { return GetAttrib("BarOverlapBottom").Double; }
        set { GetAttrib("BarOverlapBottom").Double = value; }
    }
    public double BarOverlapTop
    {
        get { return GetAttrib("BarOverlapTop").Double; }
        set { GetAttrib("BarOverlapTop").Double = value; }
    }
    public double GirderOverlap
    {
        get { return GetAttrib("GirderOverlap").Double; }
        set { GetAttrib("GirderOverlap").Double = value; }
    }
    public string ProfileType
    {
        get { return GetAttrib("ProfileType").String; }
        set { GetAttrib("ProfileType").String = value; }
    }
    public bool PlateContact
    {
        get { return GetAttrib("PlateContact").Bit; }
        set { GetAttrib("PlateContact").Bit = value; }
    }

/// <summary>
/// The stored bit is exposed as bool through the Bit accessor.
/// </summary>
public bool ClearEdge
{
    get { return GetAttrib("ClearEdge").Bit; }
    set { GetAttrib("ClearEdge").Bit = value; }
        
}
	/// <summary>
	/// A plain int column; the code here gives no meaning to its bits or values.
	/// </summary>
	public int EdgeAttribs 
	{
		get { return GetAttrib("EdgeAttribs").Int; }
		set { GetAttrib("EdgeAttribs").Int = value; }
	}

	public double ProfilShorteningBottom
	{
		get { return GetAttrib("ProfilShorteningBottom").Double; }
		set { GetAttrib("ProfilShorteningBottom").Double = value; }
	}

	public double ProfilShorteningTop
	{
		get { return GetAttrib("ProfilShorteningTop").Double; }
		set { GetAttrib("ProfilShorteningTop").Double = value; }
	}

	/// <summary>
	/// Chamfer offsets come in Dx/Dz pairs, one pair for the bottom and one for the top, each
	/// stored as its own float column.
	/// </summary>
	public double ChamferBottomDx
	{
		get { return GetAttrib("ChamferBottomDx").Double; }
		set { GetAttrib("ChamferBottomDx").Double = value; }
	}

	public double ChamferBottomDz
	{
		get { return GetAttrib("ChamferBottomDz").Double; }
		set { GetAttrib("ChamferBottomDz").Double = value; }
	}

	public double ChamferTopDx
	{
		get { return GetAttrib("ChamferTopDx").Double; }
		set { GetAttrib("ChamferTopDx").Double = value; }
	}

	public double ChamferTopDz
	{
		get { return GetAttrib("ChamferTopDz").Double; }
		set { GetAttrib("ChamferTopDz").Double = value; }
	}

    public int Revision
    {
        get { return GetAttrib("Revision").Int; }
        set { GetAttrib("Revision").Int = value; }
    }

    /// <summary>
    /// Creates an instance without a database or row, unlike the other constructors.
    /// </summary>
    public CAttribEdge() { }

    public CAttribEdge(CDatabase Database, DataRow row, bool bPopulate)
        : base(Database, row, bPopulate)
    {
    }

    /// <summary>
    /// Sets only the key, for referring to an existing edge row by ID; all other columns keep what
    /// the base class gave them.
    /// </summary>
    public CAttribEdge(CDatabase Database, Guid attribEdgeID)
        : base(Database)
    {
        GetAttrib("AttribEdgeID").Guid = attribEdgeID;
    }
    /// <summary>
    /// Minimal new edge: a generated key, the owner and the edge index set through the properties,
    /// whose private setters this class may use; every setting column is left unassigned.
    /// </summary>
    public CAttribEdge(CDatabase database, Guid objectID, int edgeindex)
        : base(database)
    {
        AttribEdgeID = Guid.NewGuid();
        ObjectID = objectID;
        EdgeIndex = edgeindex;
    }

    /// <summary>
    /// Creates a fully specified new edge with a generated key; Revision is the only column not
    /// given here.
    /// </summary>
    public CAttribEdge(
        CDatabase Database, 
        Guid objectID, int edgeindex,
	    double supportwidth, double baroverlapbottom, double baroverlaptop, double girderoverlap, 
	    string profiletype, bool platecontact, bool clearedge, int edgeattribs, 
	    double profilshorteningbottom, double profilshorteningtop, 
	    double chamferbottomdx, double chamferbottomdz, double chamfertopdx, double chamfertopdz)
        : base(Database)
    {
        GetAttrib("AttribEdgeID").Guid = Guid.NewGuid();
        GetAttrib("ObjectID").Guid = objectID;
        GetAttrib("EdgeIndex").Int = edgeindex;

	    GetAttrib("SupportWidth").Double = supportwidth;
	    // Assigning through the property or through GetAttrib by name has the same effect, since
	    // each property wraps the same GetAttrib call.
	    BarOverlapBottom = baroverlapbottom;
	    BarOverlapTop = baroverlaptop;
	    GetAttrib("GirderOverlap").Double = girderoverlap;
        GetAttrib("ProfileType").String = profiletype;
	    GetAttrib("PlateContact").Bit = platecontact;
	    GetAttrib("ClearEdge").Bit = clearedge;
	    EdgeAttribs= edgeattribs;
	    GetAttrib("ProfilShorteningBottom").Double = profilshorteningbottom;
        GetAttrib("ProfilShorteningTop").Double = profilshorteningtop;
        GetAttrib("ChamferBottomDx").Double = chamferbottomdx;
        GetAttrib("ChamferBottomDz").Double = chamferbottomdz;
        GetAttrib("ChamferTopDx").Double = chamfertopdx;
        GetAttrib("ChamferTopDz").Double = chamfertopdz;
    }

    protected override void Init()
    {
        base.Init();
        // Table Iformation
        TableName = "tabAttribEdge";
        AddAttrib(new CDbAttrib("AttribEdgeID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
        AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
        AddAttrib(new CDbAttrib("EdgeIndex", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("SupportWidth", SqlDbType.Float, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("BarOverlapBottom", SqlDbType.Float, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("BarOverlapTop", SqlDbType.Float, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("GirderOverlap", SqlDbType.Float, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("ProfileType", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("PlateContact", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("ClearEdge", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("EdgeAttribs", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("ProfilShorteningBottom", SqlDbType.Float, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("ProfilShorteningTop", SqlDbType.Float, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("ChamferBottomDx", SqlDbType.Float, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("ChamferBottomDz", SqlDbType.Float, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("ChamferTopDx", SqlDbType.Float, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("ChamferTopDz", SqlDbType.Float, CDbAttrib.ATTRIB, false));
        AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
    }


    /// <summary>
    /// Returns true when the named column holds a non-null value; a row loaded with SupportWidth
    /// NULL gives IsValueOf("SupportWidth") == false, so callers can tell "not set" from a stored
    /// 0.0.
    /// </summary>
    public bool IsValueOf(String attribName)
    {
        return !GetAttrib(attribName).IsNull;
    }
}

public class CAttribEdgeSet : CDbSet
{
    public CAttribEdge this[int nIndex]
    {
        get
        {
            return (CAttribEdge)GetObject(nIndex);
        }
    }
    internal override CDbTable GetObject(int nIndex)
    {
        // Builds a new populated wrapper over row nIndex of the loaded table on every call, so
        // changes made through one wrapper object are not held by another wrapper object.
        CAttribEdge AttribEdge = new CAttribEdge(Database, DataSet.Tables[TableName].Rows[nIndex], true);
        return AttribEdge;
    }

    internal CAttribEdgeSet(CDatabase Database, string csSqlCommand)
        : base(Database)
    {
        CommandText = csSqlCommand;
    }

    public CAttribEdgeSet(CDatabase Database)
        : base(Database)
    {
        CommandText = "SELECT * FROM " + TableName;
    }
    internal CAttribEdgeSet(CDatabase Database, int nCount)
        : base(Database)
    {
        // With TableName set to tabAttribEdge, nCount 4 gives SELECT TOP 4 * FROM tabAttribEdge.
        CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
    }
    internal CAttribEdgeSet(CDatabase Database, IDbCommand cmd)
        : base(Database)
    {
        objSelectCommand = cmd;
    }
    protected override void Init()
    {
        base.Init();
        // Table Iformation
        TableName = "tabAttribEdge";
    }
}
}
