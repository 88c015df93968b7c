namespace EvleNor;

/// <summary>
/// Minimum and maximum of one result component over the sections of a beam.
/// </summary>
public sealed record BeamComponentExtremes(double Min, double Max);
