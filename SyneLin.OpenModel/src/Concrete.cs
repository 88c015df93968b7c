using System.Collections.Generic;
using System.Xml.Serialization;

namespace SyneLin.OpenModel.Concrete
{
  public enum NationalAnnexCode { NoAnnex, Austria, CzechRepublic, France, UnitedKingdom, Germany, Netherlands, Norway7, Turkey, Other }

  /// <summary>A section of a check member where the concrete checks are made.</summary>
  [XmlInclude(typeof(StandardCheckSection))]
  [XmlInclude(typeof(StagedCheckSection))]
  public abstract class CheckSection : OpenElementId
  {
    public string Description { get; set; }
    public ReferenceElement CheckMember { get; set; }
    public ReferenceElement ReinfSection { get; set; }
  }

  public class StandardCheckSection : CheckSection
  {
  }

  public class StagedCheckSection : CheckSection
  {
  }

  [XmlInclude(typeof(ConcreteMemberDataEc2))]
  public abstract class ConcreteMemberData : OpenElementId
  {
  }

  public class ConcreteMemberDataEc2 : ConcreteMemberData
  {
  }

  public class ReinforcedSectionDataEc2 : OpenElementId
  {
  }

  public abstract class ProjectDataConcrete : OpenObject
  {
  }

  public abstract class ConcreteSetup : OpenObject
  {
  }

  public class Tendon : OpenElementId
  {
    public string Name { get; set; }
  }

  public class Reinforcement : OpenElementId
  {
    public string Name { get; set; }
  }
}

namespace SyneLin.OpenModel
{
  using SyneLin.OpenModel.Concrete;
  using SyneLin.OpenModel.Connection;
  using SyneLin.OpenModel.CrossSection;
  using SyneLin.OpenModel.Detail;
  using SyneLin.OpenModel.Geometry3D;
  using SyneLin.OpenModel.Loading;
  using SyneLin.OpenModel.Material;
  using SyneLin.OpenModel.Model;

  public partial class OpenModel
  {
    public List<Point3D> Point3D { get; set; }
    public List<LineSegment3D> LineSegment3D { get; set; }
    public List<ArcSegment3D> ArcSegment3D { get; set; }
    public List<PolyLine3D> PolyLine3D { get; set; }
    public List<Region3D> Region3D { get; set; }
    public List<MatConcrete> MatConcrete { get; set; }
    public List<MatReinforcement> MatReinforcement { get; set; }
    public List<MatSteel> MatSteel { get; set; }
    public List<MatPrestressSteel> MatPrestressSteel { get; set; }
    public List<CrossSection.CrossSection> CrossSection { get; set; }
    public List<ReinforcedCrossSection> ReinforcedCrossSection { get; set; }
    public List<HingeElement1D> HingeElement1D { get; set; }
    public List<Opening> Opening { get; set; }
    public List<DappedEnd> DappedEnd { get; set; }
    public List<PatchDevice> PatchDevice { get; set; }
    public List<Element1D> Element1D { get; set; }
    public List<Beam> Beam { get; set; }
    public List<Member1D> Member1D { get; set; }
    public List<Element2D> Element2D { get; set; }
    public List<Wall> Wall { get; set; }
    public List<Member2D> Member2D { get; set; }
    public List<RigidLink> RigidLink { get; set; }
    public List<PointOnLine3D> PointOnLine3D { get; set; }
    public List<PointSupportNode> PointSupportNode { get; set; }
    public List<LineSupportSegment> LineSupportSegment { get; set; }
    public List<LoadInPoint> LoadsInPoint { get; set; }
    public List<LoadOnLine> LoadsOnLine { get; set; }
    public List<StrainLoadOnLine> StrainLoadsOnLine { get; set; }
    public List<PointLoadOnLine> PointLoadsOnLine { get; set; }
    public List<LoadOnSurface> LoadsOnSurface { get; set; }
    public List<Settlement> Settlements { get; set; }
    public List<TemperatureLoadOnLine> TemperatureLoadsOnLine { get; set; }
    public List<LoadGroup> LoadGroup { get; set; }
    public List<LoadCase> LoadCase { get; set; }
    public List<CombiInput> CombiInput { get; set; }
    public List<OpenAttribute> Attribute { get; set; }
    public List<ConnectionPoint> ConnectionPoint { get; set; }
    public List<ConnectionData> Connections { get; set; }
    public List<InitialImperfectionOfPoint> InitialImperfectionOfPoint { get; set; }
    public List<Tendon> Tendon { get; set; }
    public List<Reinforcement> Reinforcement { get; set; }
    public List<ISDModel> ISDModel { get; set; }
    public List<ResultClass> ResultClass { get; set; }
    public List<CheckMember> CheckMember { get; set; }
    public List<CheckSection> ConcreteCheckSection { get; set; }
    public ProjectData ProjectData { get; set; }
    public ProjectDataConcrete ProjectDataConcrete { get; set; }
    public ConcreteSetup ConcreteSetup { get; set; }
  }
}
