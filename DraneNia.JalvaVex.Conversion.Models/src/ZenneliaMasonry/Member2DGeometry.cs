using System.Collections.Generic;
using Infrastructure.Geometry;

namespace DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry
{
    /// <summary>
    /// The role of a 2D member in a masonry link export: the link is made for one wall, the selected one, with the
    /// slabs, roofs and diagonals around it.
    /// </summary>
    public enum Member2DType
    {
        Selected,
        Wall = Selected,
        Slab,
        Roof,
        Diagonal,
    }

    /// <summary>
    /// How the masonry program opens an exported model.
    /// </summary>
    public enum ZenneliaMasonryExportType
    {
        ViewAndEdit,
        View,
    }

    /// <summary>
    /// The new outline (strip) of a named 2D member, as the masonry link hands it in.
    /// </summary>
    public class Member2DGeometry
    {
        public string Name { get; set; }

        public Member2DType Type { get; set; }

        public IReadOnlyList<Point> Strip { get; set; }
    }
}
