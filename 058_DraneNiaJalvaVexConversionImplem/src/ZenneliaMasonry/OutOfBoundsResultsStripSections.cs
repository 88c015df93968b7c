/*
 * Holds a start and an end position, as UnitsNet lengths, of one strip section.
 */
using UnitsNet;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

public sealed record OutOfBoundsResultsStripSections(Length StartPosition, Length EndPosition);
