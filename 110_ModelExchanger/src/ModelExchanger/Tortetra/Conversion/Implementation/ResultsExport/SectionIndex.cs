using System.Diagnostics;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
  /// <summary>
  /// Part of SurfaceEdge, represents a position of a given result.
  /// </summary>
  public sealed class SectionIndex
  {
    public SectionIndex(Length section)
    {
      Section = section;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int? _position;
    /// <summary>
    /// Index starts null and is assigned after construction; Section is fixed when the instance is
    /// created.
    /// </summary>
    public int? Index
    {
      get => _position;
      set => _position = value;
    }
    /// <summary>
    ///   The position in meters.
    /// </summary>
    public Length Section { get; }
  }
}
