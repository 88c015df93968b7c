/*
 * Declares the data classes of the open model, which are exchanged through XML serialization.
 * Elements refer to one another through ReferenceElement values that hold a type name and an Id
 * rather than object links, and OpenModel.GetObject resolves them. Where present, OpenModelClass
 * names the structural model class and the container a class converts to.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SyneLin.OpenModel.Model
{
  /// <summary>
  /// XmlSerializer writes these enums by member name, so renaming a member changes the XML it reads
  /// and writes.
  /// </summary>
  public enum Member1DType { Beam, Column, Truss, Rib }
  public enum MemberTorsionCheck { No, Automatic }
  public enum UsedTorsionCheck { No, Yes }

  /// <summary>
  /// Refers to a segment and to a cross-section at each end. The six eccentricities are stored per
  /// end and per axis as plain doubles, with no conversion here.
  /// </summary>
  [OpenModelClass("CI.StructModel.Structure.Element1D,CI.StructuralElements", "CI.StructModel.Structure.IElement1D,CI.StructuralElements")]
  public class Element1D : OpenElementId
  {
    public string Name { get; set; }
    public ReferenceElement Segment { get; set; }
    public ReferenceElement CrossSectionBegin { get; set; }
    public ReferenceElement CrossSectionEnd { get; set; }
    public double RotationRx { get; set; }
    public double EccentricityBeginX { get; set; }
    public double EccentricityBeginY { get; set; }
    public double EccentricityBeginZ { get; set; }
    public double EccentricityEndX { get; set; }
    public double EccentricityEndY { get; set; }
    public double EccentricityEndZ { get; set; }
  }

  [OpenModelClass("CI.StructModel.Structure.Member1D,CI.StructuralElements", "CI.StructModel.Structure.IMember1D,CI.StructuralElements")]
  public class Member1D : OpenElementId
  {
    /// <summary>
    /// Elements1D starts as an empty list, so callers can add references without a null check.
    /// </summary>
    public Member1D()
    {
      Elements1D = new List<ReferenceElement>();
    }

    public string Name { get; set; }
    public Member1DType Member1DType { get; set; }
    public MemberTorsionCheck MemberTorsionCheck { get; set; }
    public UsedTorsionCheck UsedTorsionCheck { get; set; }
    public ReferenceElement HingeBegin { get; set; }
    public ReferenceElement HingeEnd { get; set; }
    public List<ReferenceElement> Elements1D { get; set; }
  }

  /// <summary>
  /// Like the other classes that carry only an Id and a Name, it has no OpenModelClass attribute.
  /// </summary>
  public class HingeElement1D : OpenElementId
  {
    public string Name { get; set; }
  }

  public class Beam : OpenElementId
  {
    public string Name { get; set; }
  }

  public class Element2D : OpenElementId
  {
    public string Name { get; set; }
  }

  public class Wall : OpenElementId
  {
    public string Name { get; set; }
  }

  public class Member2D : OpenElementId
  {
    public string Name { get; set; }
  }

  public class RigidLink : OpenElementId
  {
    public string Name { get; set; }
  }

  public class PointSupportNode : OpenElementId
  {
    public string Name { get; set; }
  }

  public class LineSupportSegment : OpenElementId
  {
    public string Name { get; set; }
  }

  public class ResultClass : OpenElementId
  {
    public string Name { get; set; }
  }

  public class ISDModel : OpenElementId
  {
    public string Name { get; set; }
  }

  /// <summary>
  /// Holds a reference to a point and three offsets along X, Y and Z.
  /// </summary>
  [OpenModelClass("CI.StructModel.Structure.InitialImperfectionOfPoint,CI.StructuralElements", "CI.StructModel.Structure.IInitialImperfectionOfPoint,CI.StructuralElements")]
  public class InitialImperfectionOfPoint : OpenElementId
  {
    public ReferenceElement Point { get; set; }
    public double DeltaX { get; set; }
    public double DeltaY { get; set; }
    public double DeltaZ { get; set; }
  }

  /// <summary>A member that is checked; the concrete check sections refer to it.</summary>
  [XmlInclude(typeof(CheckMember1D))]
  public abstract class CheckMember : OpenElementId
  {
    public string Name { get; set; }
  }

  /// <summary>
  /// The attribute names the same type as both class and container. A ReferenceElement built from
  /// this object gets the TypeName "CheckMember1D", the concrete type's name, not "CheckMember".
  /// </summary>
  [OpenModelClass("CI.StructModel.Structure.CheckMember.CheckMember1D,CI.StructuralElements", "CI.StructModel.Structure.CheckMember.CheckMember1D,CI.StructuralElements")]
  public class CheckMember1D : CheckMember
  {
    /// <summary>
    /// Typed as a ReferenceElement, so the reference itself does not restrict which kind of element
    /// it names.
    /// </summary>
    public ReferenceElement Member { get; set; }
  }
}

namespace SyneLin.OpenModel.Geometry3D
{
  /// <summary>
  /// Position is a single double, and IsRelative and IsFromStart say how to read it along the
  /// referenced Geometry.
  /// </summary>
  [OpenModelClass("CI.Geometry3D.PointOnLine,CI.StructuralElements", "CI.Geometry3D.PointOnLine,CI.StructuralElements")]
  public class PointOnLine3D : OpenElementId
  {
    public ReferenceElement Geometry { get; set; }
    public bool IsRelative { get; set; }
    public bool IsFromStart { get; set; }
    public double Position { get; set; }
  }
}

namespace SyneLin.OpenModel.Detail
{
  public class Opening : OpenElementId
  {
    public string Name { get; set; }
  }

  public class DappedEnd : OpenElementId
  {
    public string Name { get; set; }
  }

  public class PatchDevice : OpenElementId
  {
    public string Name { get; set; }
  }
}

namespace SyneLin.OpenModel.Connection
{
  public class ConnectionPoint : OpenElementId
  {
    public string Name { get; set; }
  }

  public class ConnectionData : OpenElementId
  {
    public string Name { get; set; }
  }
}

