/*
 * Treats two lengths as equal when their values in meters differ by less than 1e-05, for use in
 * hashed collections.
 */
using System;
using System.Collections.Generic;
using UnitsNet;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

internal sealed class LengthEqualityComparer : IEqualityComparer<Length>
{
    public bool Equals(Length x, Length y) => Math.Abs(x.Meters - y.Meters) < 1e-05;

    public int GetHashCode(Length obj) => Math.Round(obj.Meters,2).GetHashCode();
}
