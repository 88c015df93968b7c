// Member kinds of the structural model and the section characteristics the RCS engine reports.
namespace CI.Geometry2D
{
  public partial interface ISectModelCalcChar
  {
    double A { get; set; }
    double Sy { get; set; }
    double Sz { get; set; }
    double Iy { get; set; }
    double Iz { get; set; }
    double Dyz { get; set; }
    double Cgy { get; set; }
    double Cgz { get; set; }
    double Rgy { get; set; }
    double Rgz { get; set; }
    double E { get; set; }
    double Wely { get; set; }
    double Welz { get; set; }
    double Wply { get; set; }
    double Wplz { get; set; }
    double Iw { get; set; }
    double It { get; set; }
    double y0 { get; set; }
    double z0 { get; set; }
    double Ay { get; set; }
    double Az { get; set; }
  }

}

namespace CI.StructModel.Structure
{
  /// <summary>
  /// Normal is the first member, with value 0, so a default MemberImportance is Normal.
  /// </summary>
  public enum MemberImportance
  {
    Normal,
    High,
  }

  /// <summary>
  /// Members take values by order from 0 (cGenColumn is 0, up to cGenOpenSection at 7), so
  /// inserting or reordering them changes what any stored integer value means.
  /// </summary>
  public enum MemberType
  {
    cGenColumn,
    cGenBeam,
    cGenSlab,
    cGenCircle,
    cGenWall,
    cGenLBeam,
    cGenThinWall,
    cGenOpenSection,
  }

  /// <summary>
  /// A default TwoWaySlabType is BothDirectionBendingModelCom, the first member.
  /// </summary>
  public enum TwoWaySlabType
  {
    BothDirectionBendingModelCom,
    BothDirectionBendingModelCod,
    BothDirectionBendingModelBox,
    SimpleSpanX,
    SimpleSpanY,
  }

}

