/*
 * A point on a grid line, with its position, value and kind.
 */
using System.Windows;
using ZalraVan.Model.Infrastructure;

namespace ZalraVan.Model.Abstract.GridLines {
    public interface IXEP_GridPoint {
        Point Position { get; set; }
        double Value { get; set; }
        XEP_eGridPointType PointType { get; set; }
    }
}
