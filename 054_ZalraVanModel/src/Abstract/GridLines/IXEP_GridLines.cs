/*
 * The drawing grid: its lines grouped by kind, grid size and subdivision settings, a grid ratio,
 * and drawing limits on each side with overall bounds.
 */
using System.Collections.Generic;
using System.Windows;
using ZalraVan.Model.Infrastructure;

namespace ZalraVan.Model.Abstract.GridLines {
    public interface IXEP_GridLines {
        double GridRatio { get; }
        double Limit4DrawXL { get; }
        double Limit4DrawXR { get; }
        double Limit4DrawYT { get; }
        double Limit4DrawYB { get; }
        Rect Bounds { get; }
        IDictionary<XEP_eGridLinesType, IXEP_GridLine> Lines { get; }
        double GridSize { get; set; }
        double GridDivide { get; set; }

        /// <summary>
        /// Takes the rectangle the grid is to be laid over.
        /// </summary>
        void Calculate(Rect bounds);
    }
}
