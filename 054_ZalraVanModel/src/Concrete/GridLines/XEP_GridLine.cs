/*
 * A plain mutable record for one grid line: its line type, name, ordered list of grid points and
 * index. The constructor gives every property a default, so none starts null.
 */
using System;
using System.Collections.Generic;
using ZalraVan.Model.Abstract.GridLines;
using ZalraVan.Model.Infrastructure;

namespace ZalraVan.Model.Concrete.GridLines
{
    public class XEP_GridLine : IXEP_GridLine
    {
        public XEP_GridLine()
        {
            LineType = XEP_eGridLinesType.eHorLineMain;
            Name = string.Empty;
            // Starts as an empty list rather than null, so callers can add points at once.
            GridLinePoints = new List<IXEP_GridPoint>();
            Index = 0;
        }
        public XEP_eGridLinesType LineType { get; set; }
        public string Name { get; set; }
        public IList<IXEP_GridPoint> GridLinePoints { get; set; }
        public Int32 Index { get; set; }
    }
}
