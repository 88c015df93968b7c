using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Types;
using System.Xml.Serialization;
using Dormebex.NUtilLibrary;

namespace Dormebex.BimPlus.CSG
{
  #region CSG Comparer

  /// <summary>
  /// Comparer for CSG trees. 
  /// This comparer can be used with the generic list type List<CSGComponent>
  /// </summary>
  public class CSGDefinitionComparer : IComparer<CSGComponent>
  {
    /// <summary>
    /// Two nulls are equal, and null sorts before any component. Otherwise the order follows
    /// SqlHierarchyId, which places a parent before its descendants. Each call parses both
    /// hierarchy strings.
    /// </summary>
    public int Compare(CSGComponent x, CSGComponent y)
    {
      // Checking whether x or y could be null
      if (x == null)
      {
        if (y == null)
        {
          return 0;
        }
        return -1;
      }
      if (y == null)
        return 1;

      // Comparing X and Y
      return x.Hierarchy.CompareTo(y.Hierarchy);
    }
  }
  #endregion CSG Comparer

  /// <summary>
  /// Composition class for CSG
  /// </summary>

  [Serializable()]
  public class CSGComposit : CSGComponent, ICloneable
  {
    #region construction

    private List<CSGComponent> m_Childs = new List<CSGComponent>();

    public CSGComposit(string CSGHierarchy, 
                       eCSGOperator op, 
                       Guid ObjectID, 
                       Guid GeomObjectID, 
                       eGeometryObjects gt, 
                       double[] Matrix)
    : base(CSGHierarchy, 
           op,
           ObjectID, 
           GeomObjectID, 
           gt, 
           Matrix)
    {}

    /// <summary>
    /// Copies only this node's own fields, with a fresh matrix array. The child list starts empty;
    /// Clone fills it.
    /// </summary>
    public CSGComposit(CSGComposit csgobj)
      :base(csgobj.m_CSGHierarchy,
            csgobj.m_operator,
            csgobj.m_Object_ID,
            csgobj.m_GeometryObjectID,
            csgobj.Geometry_Type,
            csgobj.m_Matrix)
    {
    }

    /// <summary>
    /// down Construktor need default in clone
    /// </summary>
    public CSGComposit()
    {}

    #endregion

    #region interface

    public List<CSGComponent> Childs
    {
      get { return m_Childs; }
    }

    public override void AddChild(CSGComponent component)
    {
      m_Childs.Add(component);
    }

    public override CSGComponent GetChild(int i)
    {
      return m_Childs[i];
    }

    /// <summary>
    /// Any node without children counts as a leaf, even though the type is a composite.
    /// </summary>
    public override bool isLeaf()
    {
      // If there are no children, then it is a leaf
      if (m_Childs.Count == 0)
        return true;
      else
        return false;
    }

    /// <summary>
    /// Copies this node, then clones each child recursively, so the copy shares no child nodes with
    /// the source. Failures come back as PPAttribPictureType7Exception.
    /// </summary>
    public object Clone()
    {
      CSGComposit newcsg = null;
      try
      {
        newcsg = new CSGComposit(this);
        foreach (CSGComposit csg in m_Childs)
          newcsg.m_Childs.Add((CSGComponent)csg.Clone());
      }
      catch (Exception ex)
      {
        throw new PPAttribPictureType7Exception("Exception by class CSGComposit clone", ex);
      }
      return newcsg;
    }


    #endregion
  }
}
