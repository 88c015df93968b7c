/*
 * Stores bar positions as point lists keyed by integer, built by CreateFrom from a list of point
 * lists.
 */
namespace ZalraVanProperties.Model.Abstract.ReinfPositions
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    public interface IXEP_BarPositions
    {
        void CreateFrom(IList<List<Point>> source);
        IDictionary<Int32, List<Point>> Items { get; }
    }
}
