/*
 * Abstract base for the nodes of a CSG tree. Each node carries its place in the tree as a
 * hierarchy path string, a CSG operator, an object Guid, a geometry object Guid with its geometry
 * type, a 4x4 transform stored as 16 doubles, and a geometry-template flag. Derived classes supply
 * child handling through isLeaf, AddChild and GetChild. The path is kept as a string and parsed
 * into a SqlHierarchyId only when read, so XML serialization sees just the string.
 */
using System;
using Microsoft.SqlServer.Types;
using Dormebex.NUtilLibrary;


namespace Dormebex.BimPlus.CSG
{
  [Serializable()]
  [System.Xml.Serialization.XmlInclude( typeof(CSGComposit) )]
  public abstract class CSGComponent
  {
    protected string m_CSGHierarchy;
    protected eCSGOperator m_operator;
    protected Guid m_GeometryObjectID;
    protected Guid m_Object_ID;
    /// <summary>
    /// Identity matrix by default, laid out as four rows of four; a node built without a matrix
    /// keeps it.
    /// </summary>
    protected double[] m_Matrix = new double[]  { 1.0, 0.0, 0.0, 0.0, 
                                                  0.0, 1.0, 0.0, 0.0, 
                                                  0.0, 0.0, 1.0, 0.0, 
                                                  0.0, 0.0, 0.0, 1.0};
    protected eGeometryObjects m_eGeometryType;
    protected bool m_geometryTemplateExist = false;
    #region lifetime
    public CSGComponent()
    {
      this.m_CSGHierarchy       = String.Empty;
      this.m_operator           = eCSGOperator.Unknown;
      this.m_Object_ID          = Guid.Empty;
      this.m_GeometryObjectID   = Guid.Empty;
      this.m_eGeometryType      = eGeometryObjects.UnknownGeometry;
      this.m_geometryTemplateExist = false;
    }

    public CSGComponent( string CSGHierarchy, 
                         eCSGOperator op,
                         Guid ObjectID, 
                         Guid GeomObjectID, 
                         eGeometryObjects gt, 
                         double[] Matrix)
    {
      this.m_CSGHierarchy = CSGHierarchy;
      this.m_operator     = op;
      this.m_Object_ID    = ObjectID;
      this.m_GeometryObjectID = GeomObjectID;
      this.m_eGeometryType = gt;
      // A given matrix is copied element by element, so later changes to the caller's array do not
      // reach this node. It must hold at least 16 values or the copy throws; null keeps the
      // identity.
      if (Matrix != null)
      {
        this.m_Matrix = new double[16];
        for (int i = 0; i < 16; i++)
          this.m_Matrix[i] = Matrix[i];
      }
      // Both constructors start with the flag false; only the property setter raises it.
      this.m_geometryTemplateExist = false;
    }

    #endregion

    #region interface

    [System.Xml.Serialization.XmlIgnore]
    public SqlHierarchyId Hierarchy
    {
      // Parsed anew on every read; a string that is not a valid hierarchy path makes the getter
      // throw.
      get { return SqlHierarchyId.Parse(new System.Data.SqlTypes.SqlString(m_CSGHierarchy)); }
    }

    public string HierarchyAsString
    {
      get { return m_CSGHierarchy; }
      set { m_CSGHierarchy = value; }
    }

    public eCSGOperator OperatorCSG
    {
      get { return m_operator; }
      set { m_operator = value; }
    }


    public Guid GeometryObjectID
    {
      get { return m_GeometryObjectID; }
      set { m_GeometryObjectID = value; }
    }

    public Guid Object_ID
    {
      get { return m_Object_ID; }
      set { m_Object_ID = value; }
    }

    public eGeometryObjects Geometry_Type
    {
      get { return m_eGeometryType; }
      set { m_eGeometryType = value; }
    }

    /// <summary>
    /// Returns and stores the array itself, unlike the constructor, so writing into it changes this
    /// node.
    /// </summary>
    public double[] Matrix
    {
      get { return m_Matrix; }
      set { m_Matrix = value; }
    }

    /// <summary>
    /// The flag shows if there is talrinix a CSGObject in State of the 
    /// Geometry Element wich will be transport as needed geometry template
    /// in CAD apppication
    /// </summary>
    public bool GeometryTemplateExist
    {
      get { return m_geometryTemplateExist; }
      set { m_geometryTemplateExist = value; }
    }

    #endregion

    public abstract bool isLeaf();
    public abstract void AddChild(CSGComponent c);
    public abstract CSGComponent GetChild(int i);
  }

}
