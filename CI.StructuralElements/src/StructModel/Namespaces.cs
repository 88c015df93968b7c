namespace CI.StructModel.Primitive3D.Geometry
{
  /// <summary>
  /// How a construction stage acts on a member's local time axis: the stage in which the member is cast, the stages
  /// it is loaded in, and the stage in which it is prestressed.
  /// </summary>
  public enum lcpType
  {
    Casting,
    Loading,
    Prestressing,
  }
}
