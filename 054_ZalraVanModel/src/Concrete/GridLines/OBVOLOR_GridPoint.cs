using System.Windows;
using ZalraVan.Model.Abstract.GridLines;
using ZalraVan.Model.Infrastructure;

namespace ZalraVan.Model.Concrete.GridLines
{
    /// <summary>
    /// Class used to store grid line point distance and real value
    /// </summary>
    public class OBVOLOR_GridPoint : IXEP_GridPoint
    {
        public OBVOLOR_GridPoint()
        {
            // A new point sits at the origin with value 0 and is an inner point until the builder
            // marks it as an end point.
            Position = new Point();
            Value = 0.0;
            PointType = XEP_eGridPointType.ePointInner;
        }

        #region IXEP_GridPoint Members

        public Point Position { get; set; }

        public double Value { get; set; }

        public XEP_eGridPointType PointType { get; set; }

        #endregion
    }
}
