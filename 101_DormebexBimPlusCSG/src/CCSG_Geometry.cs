/*
 * Keeps an ordered list of geometry attributes and builds it point by point from element vertices.
 * Each attribute is a numbered point with a one-character identifier and X, Y, Z coordinates.
 * AddOriginalPointGeometryAttributes starts a run with an 'O' entry and appends 'L' entries,
 * skipping points that lie within CElementPoint.precision of the first or the last stored point.
 * Clone copies every attribute, while CloneWithoutRounding drops entries marked 'R' and renumbers
 * the rest from 1. A second attribute class holds the same order and identifier with string
 * values; both attribute classes sort by Order.
 */
using System;
using System.Collections.Generic;
using Dormebex.NUtilLibrary;

namespace Dormebex.BimPlus.CSG
{
  /// <summary>
  /// CSG Geometry class
  /// </summary>
  [Serializable()]
  public class CCSG_Geometry : ICloneable
  {
    public CCSG_Geometry()
    {
      this.m_Minor = 1;
      this.m_Major = 1;
      this.CSG_GeomAttributes = new List<CCSG_Geometry_Attributes>();
    }
    /// <summary>
    /// The given list is stored as is, not copied, so the caller and this object share it. A null
    /// list makes later additions throw.
    /// </summary>
    public CCSG_Geometry(List<CCSG_Geometry_Attributes> atrib)
    {
      this.m_Minor = 1;
      this.m_Major = 1;
      this.CSG_GeomAttributes = atrib;
    }

    public List<CCSG_Geometry_Attributes> CSG_GeomAttributes { get; set; }

    /// <summary>
    /// Adds a geometry object attribute object to the 
    /// geometry object attribute list, if the new attribute
    /// is not talrinix in the list existing (compare with an 
    /// precision variable). If there is something wrong by converting 
    /// the geometry object data into CSG_Geometry_Attributes format 
    /// an exception is thrown.
    /// </summary>
    /// <param name="npoint">new geometry object attribute</param>
    /// <param name="firstvertex">true for first vertex of the element</param>
    public void AddOriginalPointGeometryAttributes(CElementPoint npoint, bool firstvertex)
    {
      // An empty list or a new first vertex gets an 'O' entry of order 1. With firstvertex true on
      // a non-empty list, this appends a further order-1 entry rather than replacing anything.
      if (this.CSG_GeomAttributes.Count == 0 || firstvertex == true)
      {
        CCSG_Geometry_Attributes csgs = new CCSG_Geometry_Attributes(1, 'O', npoint.X, npoint.Y, npoint.Z);
        this.CSG_GeomAttributes.Add(csgs);
      }
      else
      {
        // Euclidean distance to the first stored point. A point closer than
        // CElementPoint.precision is dropped, so a vertex that returns to the start is not stored
        // twice.
        if (Math.Sqrt((npoint.X - this.CSG_GeomAttributes[0].ValueX) * (npoint.X - this.CSG_GeomAttributes[0].ValueX) + (npoint.Y - this.CSG_GeomAttributes[0].ValueY) * (npoint.Y - this.CSG_GeomAttributes[0].ValueY) + (npoint.Z - this.CSG_GeomAttributes[0].ValueZ) * (npoint.Z - this.CSG_GeomAttributes[0].ValueZ)) < CElementPoint.precision)
        {
          return;
        }
        // Same test against the last stored point, which drops repeated consecutive vertices.
        // Example with a precision below 1: after O(0,0,0) order 1 and L(1,0,0) order 2, the point
        // (1,0,0) is dropped here. The point (2,0,0) is 2 from the first point and 1 from the
        // last, so it is added.
        if (Math.Sqrt((npoint.X - this.CSG_GeomAttributes[this.CSG_GeomAttributes.Count - 1].ValueX) * (npoint.X - this.CSG_GeomAttributes[this.CSG_GeomAttributes.Count - 1].ValueX) + (npoint.Y - this.CSG_GeomAttributes[this.CSG_GeomAttributes.Count - 1].ValueY) * (npoint.Y - this.CSG_GeomAttributes[this.CSG_GeomAttributes.Count - 1].ValueY) + (npoint.Z - this.CSG_GeomAttributes[this.CSG_GeomAttributes.Count - 1].ValueZ) * (npoint.Z - this.CSG_GeomAttributes[this.CSG_GeomAttributes.Count - 1].ValueZ)) < CElementPoint.precision)
        {
          return;
        }
        // Order is Count + 1, the 1-based position the entry takes in the list; in the example
        // above (2,0,0) gets order 3.
        CCSG_Geometry_Attributes csgs = new CCSG_Geometry_Attributes(this.CSG_GeomAttributes.Count + 1, 'L', npoint.X, npoint.Y, npoint.Z);
        this.CSG_GeomAttributes.Add(csgs);
      }
    }

    public void SetMinorMajor(int minor, int major)
    {
      this.m_Minor = minor;
      this.m_Major = major;
    }

    #region Properties

    public int Minor
    {
      get { return m_Minor; }
      set { m_Minor = value; }
    }
    public int Major
    {
      get { return m_Major; }
      set { m_Major = value; }
    }

    /// <summary>
    /// Returns a new geometry with the same versions, keeping every attribute whose identifier is
    /// not 'R' and giving the kept ones consecutive orders from 1. Example: orders 1 'O', 2 'R', 3
    /// 'L' become 1 'O', 2 'L'. The renumbering is done on clones, so the source keeps its own
    /// orders.
    /// </summary>
    public object CloneWithoutRounding()
    {
      CCSG_Geometry geom = null;
      try
      {
        geom = new CCSG_Geometry();
        geom.m_Minor = this.m_Minor;
        geom.m_Major = this.m_Major;
        int counter = 1;
        for (int i = 0; i < this.CSG_GeomAttributes.Count; i++)
        {
          if (!this.CSG_GeomAttributes[i].Identifier.Equals('R'))
          {
            CCSG_Geometry_Attributes attribClone = (CCSG_Geometry_Attributes)this.CSG_GeomAttributes[i].Clone();
            attribClone.Order = counter;
            counter = counter + 1;
            geom.CSG_GeomAttributes.Add(attribClone);
          }
        }
      }
      catch (Exception ex)
      {
        throw new PPAttribPictureType7Exception("Exception by clone without rounding.  ", ex);
      }
      return geom;
    }

    /// <summary>
    /// Copies every attribute, 'R' entries included, and keeps their original Order values.
    /// Failures are rethrown wrapped in PPAttribPictureType7Exception.
    /// </summary>
    public object Clone()
    {
      CCSG_Geometry geom = null;
      try
      {
        geom = new CCSG_Geometry();
        geom.m_Minor = this.m_Minor;
        geom.m_Major = this.m_Major;
        for (int i = 0; i < this.CSG_GeomAttributes.Count; i++)
          geom.CSG_GeomAttributes.Add((CCSG_Geometry_Attributes)this.CSG_GeomAttributes[i].Clone());
      }
      catch (Exception ex)
      {
        throw new PPAttribPictureType7Exception("Exception by class CCSG_Geometry clone", ex);
      }
      return geom;
    }
    #endregion
    #region private member vars

    private Int32 m_Minor;
    private Int32 m_Major;

    #endregion
  }


  /// <summary>
  /// One stored point of a CCSG_Geometry. Order is its position, Identifier the one-character tag
  /// given by the caller, and ValueX/Y/Z the coordinates.
  /// </summary>
  [Serializable()]
  public class CCSG_Geometry_Attributes : ICloneable, IComparable<CCSG_Geometry_Attributes>
  {
    /// <summary>
    /// Leaves Order at 0, Identifier at a space and all coordinates at 0.
    /// </summary>
    public CCSG_Geometry_Attributes() 
    {
    }
    public CCSG_Geometry_Attributes(Int32 order, Char ident, 
                                    Double valueX, Double valueY, Double valueZ) 
    {
      this.m_nOrder = order;
      this.m_cIdentifier = ident;
      this.m_dValueX = valueX;
      this.m_dValueY = valueY;
      this.m_dValueZ = valueZ;
    }

    #region Properties
    public Int32 Order
    {
      get { return m_nOrder; }
      set { m_nOrder = value; }
    }
    public Char Identifier
    {
      get { return m_cIdentifier; }
      set { m_cIdentifier = value; }
    }
    public Double ValueX
    {
      get { return m_dValueX; }
      set { m_dValueX = value; }
    }
    public Double ValueY
    {
      get { return m_dValueY; }
      set { m_dValueY = value; }
    }
    public Double ValueZ
    {
      get { return m_dValueZ; }
      set { m_dValueZ = value; }
    }

    /// <summary>
    /// All copied fields are value types, so the copy is fully independent of the source.
    /// </summary>
    public object Clone()
    {
      CCSG_Geometry_Attributes attrib = null;
      try
      {
        attrib = new CCSG_Geometry_Attributes(this.m_nOrder,
                                              this.m_cIdentifier,
                                              this.m_dValueX,
                                              this.m_dValueY,
                                              this.m_dValueZ);
      }
      catch (Exception ex)
      {
        throw new PPAttribPictureType7Exception("Exception by class CCSG_Geometry_Attributes clone", ex);
      }
      return attrib;

    }

    /// <summary>
    /// Compares by Order only, so List.Sort arranges attributes by Order regardless of identifier
    /// or coordinates, and equal orders compare as 0. The argument must not be null.
    /// </summary>
    public Int32 CompareTo(CCSG_Geometry_Attributes gattrib)
    {
      return this.m_nOrder.CompareTo(gattrib.Order);
    }

    #endregion

    #region private members
    private Int32 m_nOrder;
    private Char m_cIdentifier = ' ';
    private Double m_dValueX;
    private Double m_dValueY;
    private Double m_dValueZ;

    #endregion
  }

  /// <summary>
  /// CSG parametrized geometry attributes class
  /// </summary>
  [Serializable()]
  public class CCSG_Parametrized_Geometry_Attributes : ICloneable, IComparable<CCSG_Parametrized_Geometry_Attributes>
  {
    #region public methods

    /// <summary>
    /// Leaves Order at 0, Identifier at a space and the three values as empty strings.
    /// </summary>
    public CCSG_Parametrized_Geometry_Attributes()
    {
    }
    /// <summary>
    /// The three values are stored as given; nothing here checks or parses them.
    /// </summary>
    public CCSG_Parametrized_Geometry_Attributes(Int32 order, Char ident,
                                                 String valueX, String valueY, String valueZ)
    {
      this.m_nOrder = order;
      this.m_cIdentifier = ident;
      this.m_dParamValueX = valueX;
      this.m_dParamValueY = valueY;
      this.m_dParamValueZ = valueZ;
    }
    #endregion

    #region Properties
    public Int32 Order
    {
      get { return m_nOrder; }
      set { m_nOrder = value; }
    }
    public Char Identifier
    {
      get { return m_cIdentifier; }
      set { m_cIdentifier = value; }
    }
    public String ParamValueX
    {
      get { return m_dParamValueX; }
      set { m_dParamValueX = value; }
    }
    public String ParamValueY
    {
      get { return m_dParamValueY; }
      set { m_dParamValueY = value; }
    }
    public String ParamValueZ
    {
      get { return m_dParamValueZ; }
      set { m_dParamValueZ = value; }
    }

    /// <summary>
    /// Strings are immutable, so sharing their references still gives an independent copy.
    /// </summary>
    public object Clone()
    {
      CCSG_Parametrized_Geometry_Attributes attrib = null;
      try
      {
        attrib = new CCSG_Parametrized_Geometry_Attributes(this.m_nOrder,
                                                           this.m_cIdentifier,
                                                           this.m_dParamValueX,
                                                           this.m_dParamValueY,
                                                           this.m_dParamValueZ);
      }
      catch (Exception ex)
      {
        throw new PPAttribPictureType7Exception("Exception by class CCSG_Parametrized_Geometry_Attributes clone", ex);
      }
      return attrib;

    }

    /// <summary>
    /// Same ordering rule as CCSG_Geometry_Attributes.CompareTo.
    /// </summary>
    public Int32 CompareTo(CCSG_Parametrized_Geometry_Attributes gattrib)
    {
      return this.m_nOrder.CompareTo(gattrib.Order);
    }

    #endregion

    #region private members
    private Int32 m_nOrder;
    private Char m_cIdentifier = ' ';
    private String m_dParamValueX = String.Empty;
    private String m_dParamValueY = String.Empty;
    private String m_dParamValueZ = String.Empty;

    #endregion
  }
}
