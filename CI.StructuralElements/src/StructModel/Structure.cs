/*
 * Describes a structural model of one-dimensional members. A Member1D holds an ordered list of
 * Element1D pieces, its polyline geometry, optional begin and end hinges and its torsion-check
 * settings. Each element carries its begin and end cross sections, a 3D segment, a rotation and
 * six end eccentricities. InitialImperfectionOfPoint ties a point to a displacement vector built
 * from three deltas.
 */
using System.Collections.Generic;
using CI.DataModel;
using CI.Geometry3D;
using CI.StructModel.Libraries.CrossSection;

namespace CI.Common
{
  /// <summary>An object that attributes can be attached to.</summary>
  public interface IMemberAttributes
  {
    void AddAttribute(object attribute);
    bool HasAttribute<T>();
    T GetAttribute<T>();
  }
}

namespace CI.StructModel.Structure
{
  public enum MemberTorsionCheck { No, Automatic }

  public enum UsedTorsionCheck { No, Yes }

  public interface IElement1D : IModelItem
  {
    string Name { get; set; }
    ICrossSection CrossSectionBegin { get; set; }
    ICrossSection CrossSectionEnd { get; set; }
    ISegment3D LineSegment { get; set; }
    double RotationRx { get; set; }
  }

  /// <summary>A straight or curved piece of a member, with its sections and eccentricities.</summary>
  public class Element1D : ElementBase, IElement1D
  {
    public ICrossSection CrossSectionBegin { get; set; }
    public ICrossSection CrossSectionEnd { get; set; }
    public ISegment3D LineSegment { get; set; }
    public double RotationRx { get; set; }
    public double EccentricityBeginX { get; set; }
    public double EccentricityBeginY { get; set; }
    public double EccentricityBeginZ { get; set; }
    public double EccentricityEndX { get; set; }
    public double EccentricityEndY { get; set; }
    public double EccentricityEndZ { get; set; }
  }

  /// <summary>An element whose section changes from CrossSectionBegin to CrossSectionEnd.</summary>
  public class TaperedElement : Element1D
  {
  }

  /// <summary>
  /// An empty interface. HingeBegin and HingeEnd on Member1D are typed by it, so any model item
  /// that implements it can serve as a hinge.
  /// </summary>
  public interface IHingeElement1D : IModelItem
  {
  }

  public interface IMember1D : IModelItem
  {
    string Name { get; set; }
    /// <summary>
    /// The interface gives only a getter, so callers change the elements through the list itself
    /// rather than by swapping in a new list.
    /// </summary>
    IList<Element1D> Elements1D { get; }
    IPolyLine3D Geometry { get; set; }
  }

  public class Member1D : AttributedElement, IMember1D
  {
    public Member1D()
    {
      // The list is created here, so Elements1D is non-null on every new member. The private
      // setter keeps outside code from replacing it.
      Elements1D = new List<Element1D>();
    }

    public SyneLin.OpenModel.Model.Member1DType Member1DType { get; set; }
    public MemberTorsionCheck MemberTorsionCheck { get; set; }
    public UsedTorsionCheck UsedTorsionCheck { get; set; }
    public IHingeElement1D HingeBegin { get; set; }
    public IHingeElement1D HingeEnd { get; set; }
    public IList<Element1D> Elements1D { get; private set; }
    public IPolyLine3D Geometry { get; set; }
  }

  public interface IInitialImperfectionOfPoint : IModelItem
  {
    IPoint3D Point { get; set; }
    Vector3D Displacement { get; }
  }

  /// <summary>The initial sway of a point, by its displacements along the global axes.</summary>
  public class InitialImperfectionOfPoint : ElementBase, IInitialImperfectionOfPoint
  {
    public IPoint3D Point { get; set; }
    public double DeltaX { get; set; }
    public double DeltaY { get; set; }
    public double DeltaZ { get; set; }

    public Vector3D Displacement
    {
      // Builds a new vector from the three deltas on each read. For example, DeltaX 0.01, DeltaY 0
      // and DeltaZ -0.005 give (0.01, 0, -0.005). To change the displacement, set the deltas.
      get { return new Vector3D(DeltaX, DeltaY, DeltaZ); }
    }
  }
}
