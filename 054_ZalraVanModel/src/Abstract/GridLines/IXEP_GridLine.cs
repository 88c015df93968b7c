/*
 * One named grid line of a given kind, holding its ordered grid points and an index.
 */
using System;
using System.Collections.Generic;
using ZalraVan.Model.Infrastructure;

namespace ZalraVan.Model.Abstract.GridLines {
    public interface IXEP_GridLine {
        XEP_eGridLinesType LineType { get; set; }
        string Name { get; set; }
        IList<IXEP_GridPoint> GridLinePoints { get; set; }
        int Index { get; set; }
    }
}
